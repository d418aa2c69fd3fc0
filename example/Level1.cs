/*
 * Builds Level 1: Hero supplies the player's Dim_ControllerScript, which gets three score texts,
 * the third placed under the object named NewHighScorePanel. Next come the shared coins, the star,
 * power and PowerLimit items, four balls, three platforms and a cylinder. Last come a spinning
 * cube whose button reverses it, a star controller, a coin counter and an object with an
 * AudioSource for the starting sound.
 */
using UnityEngine;
using static SceneKit;

/// <summary>Level 1: bad coins to the left of the player's start, good coins to its right, balls up
/// above the right half, the Cylinder above the middle.</summary>
public static class Level1
{
	public static void Build()
	{
		var dim = Hero<Dim_ControllerScript, TouchInput_Script>();
		dim.countText = Text("countText");
		dim.countText1 = Text("countText1");
		dim.countText2 = Text("countText2", parent: Engine.Find("NewHighScorePanel"));

		Coins();
		Timed<Star>("Star", "ShowOnTime", -5);
		Timed<Power_Script>("Power", "Power", -6.5f);
		Coin<PowerLimit>("PowerLimit", 0, 4.5f);

		Ball<BallMoving_Script>("Ball1", 4);
		Ball<Ball2Moving_Script>("Ball2", 5.5f);
		var ball3 = Ball<Ball_Controller_Script>("Ball3", 7);
		// The two controller balls are given a reference to their own object; the two moving balls
		// are not.
		ball3.GetComponent<Ball_Controller_Script>().Ball = ball3;
		var ball4 = Ball<Ball2_Controller_Script>("Ball4", -4.5f);
		ball4.GetComponent<Ball2_Controller_Script>().Ball = ball4;

		Solid("Platform1", -5, 1, 1.5f, 0.3f).AddComponent<Platform1_Script>();
		Solid("Platform3", -1, 1.5f, 1.5f, 0.3f).AddComponent<Platform3_Script>();
		Solid("Platform4", 4, 1, 1.5f, 0.3f).AddComponent<Platform4_Script>();
		Solid("Cylinder", 0, -2, 1.5f, 0.5f, "Cylinder").AddComponent<Cylinder>();

		var cube = Obj("SpinningCube", 0, 3).AddComponent<SpinningCube>();
		// The button's click calls the cube's ToggleRotationDirection, which Level1Tests expects
		// to reverse the spin.
		Button("ToggleRotation", cube.ToggleRotationDirection);
		Obj("Stars", 0, 0).AddComponent<Star_Controller>();
		Obj("CoinCount", 0, 0).AddComponent<CoinN_Script>();
		var sound = Obj("StartingSound", 0, 0);
		sound.AddComponent<AudioSource>();
		sound.AddComponent<Starting_Sound>();
	}
}
