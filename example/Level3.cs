/*
 * Builds Level 3 with the L3 controller and input types: the shared coins plus CoinN4, two stars
 * and a power item, and two enemies that pass true and only two positions, unlike Level 2's calls.
 * It also adds four balls, an Explosion object, three platforms and two cylinders. The two
 * cylinders share the "Cylinder" tag and stand at x -4 and x 4.
 */
using UnityEngine;
using static SceneKit;

/// <summary>Level 3: the coins of Level 1 and CoinN4, two falling enemies, four balls, two
/// cylinders and three moving platforms.</summary>
public static class Level3
{
	public static void Build()
	{
		var dim = Hero<L3Dim_ControllerScript, L3TouchInput_Script>();
		dim.countText = Text("countText");
		dim.countText2 = Text("countText2");
		dim.countText3 = Text("countText3", parent: Engine.Find("NewHighScorePanel"));

		Coins();
		Coin<CoinN4_Script>("CoinN4", -4.5f);
		Timed<L3Star1>("Star1", "ShowOnTime", -5.5f);
		Timed<L3Star2>("Star2", "ShowOnTime", 7.5f);
		Timed<L3Power_Script>("Power", "Power", -6.5f);
		Coin<L3PowerLimit>("PowerLimit", 0, 4.5f);

		// These two enemies differ from Level 2's in two ways: the flag is true, and the third
		// number is left out.
		Enemy<L3Enemy1_Controller_Script, L3Enemy1_Script>("Enemy1", true, -3, -3);
		Enemy<L3Enemy2_Controller_Script, L3Enemy2_Script>("Enemy2", true, 3, 3);
		Ball<L3Ball1Moving_Script>("Ball1", 4);
		Ball<L3Ball2Moving_Script>("Ball2", 5.5f);
		var ball3 = Ball<L3Ball1_Controller_Script>("Ball3", 7);
		ball3.GetComponent<L3Ball1_Controller_Script>().Ball = ball3;
		var ball4 = Ball<L3Ball2_Controller_Script>("Ball4", 8.2f);
		// As in Level 1, only Ball3 and Ball4 receive a reference to their own object.
		ball4.GetComponent<L3Ball2_Controller_Script>().Ball = ball4;
		Obj("Explosion", 0, 0).AddComponent<Explosion>();

		Solid("Platform", -2, 1.5f, 1.5f, 0.3f).AddComponent<L3Platform_Script>();
		Solid("Platform2", 5, 1.5f, 1.5f, 0.3f).AddComponent<L3Platform2_Script>();
		Solid("Platform4", -7.5f, -2.1f, 1.5f, 0.3f).AddComponent<L3Platform4_Script>();
		Solid("Cylinder", -4, -2, 1.5f, 0.5f, "Cylinder").AddComponent<L3Cylinder_Script>();
		Solid("Cylinder2", 4, -2, 1.5f, 0.5f, "Cylinder").AddComponent<L3Cylinder2_Script>();
	}
}
