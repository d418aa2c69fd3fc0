/*
 * Builds Level 2 the same way as Level 1, with its own L2 controller types: the shared coins, the
 * star and power items, three enemies built with false and three positions each, a Fire object,
 * and a gun at (-8, 4).
 */
using UnityEngine;
using static SceneKit;

/// <summary>Level 2: the coins of Level 1, and three enemies that fall from up high.</summary>
public static class Level2
{
	public static void Build()
	{
		var dim = Hero<L2Dim_ControllerScript, L2TouchInput_Script>();
		dim.countText = Text("countText");
		dim.countText2 = Text("countText2");
		dim.countText3 = Text("countText3", parent: Engine.Find("NewHighScorePanel"));

		Coins();
		Timed<L2Star>("Star", "ShowOnTime", -4);
		Timed<L2Power_Script>("Power", "Power", -0.9f);
		Coin<L2PowerLimit>("PowerLimit", 0, 4.5f);

		Enemy<Enemy1_Controller_Script, Enemy1_Script>("Enemy1", false, -6, -6, -7.5f);
		Enemy<Enemy2_Controller_Script, Enemy2_Script>("Enemy2", false, 4, 4, 6);
		Enemy<Enemy2_Controller_Script1, Enemy2_Script1>("Enemy3", false, 7.5f, 7.5f, 3);

		Obj("Fire", 0, 3, "Fire");
		var gun = Obj("Gun", -8, 4).AddComponent<Fire_Script>();
		// The gun is handed the object returned by the Bullet helper and keeps it in its Bullet
		// field.
		gun.Bullet = Bullet<Bullet>("Bullet", 10);
	}
}
