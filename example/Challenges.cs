/*
 * Builds the Challenges scene: a player carrying a Challenge_DimController wired to six texts,
 * nine pairs of choose and close buttons with their panels, and then the coins, timed spawners,
 * four balls and cylinder that the round uses. The two delegate arrays are read in step with the
 * loop counter, so button Chg n calls the nth UI_Challenges method and chlg n calls the nth close
 * method on the UI object.
 */
using UnityEngine;
using UnityEngine.UI;
using static SceneKit;

/// <summary>The challenge mode: UIManager starts first, then the player's Start freezes the scene
/// until a challenge is chosen (Chg1 … Chg9) and its panel closed (chlg1 … chlg9).</summary>
public static class Challenges
{
	public static void Build()
	{
		var ui = UI(null);
		Stage();
		var player = Player(0);
		ui.Dim = player;
		var dim = player.AddComponent<Challenge_DimController>();
		Arm(dim, player);
		dim.countText = Text("countText");
		dim.countText1 = Text("countText1");
		dim.timecount = Text("timecount");
		dim.EnemiesCountText = Text("EnemiesCountText");
		dim.CountCountText = Text("CountCountText");
		dim.StarCountText = Text("StarCountText");
		Obj("TouchInput", 0, 0).AddComponent<Challenge_TouchInputScript>();

		var challenges = Obj("UI_Challenges", 0, 0).AddComponent<UI_Challenges>();
		// The order here fixes the wiring: index n - 1 is the handler for button Chg n.
		var choose = new UnityEngine.Events.UnityAction[] { challenges.Chg1, challenges.Chg2, challenges.Chg3, challenges.Chg4,
			challenges.Chg5, challenges.Chg6, challenges.Chg7, challenges.Chg8, challenges.Chg9 };
		var close = new UnityEngine.Events.UnityAction[] { ui.chlg1, ui.chlg2, ui.chlg3, ui.chlg4, ui.chlg5, ui.chlg6, ui.chlg7, ui.chlg8, ui.chlg9 };
		for (int n = 1; n <= 9; n++)
		{
			// For n = 3 this makes a button named "Chg3", calling Chg3 and tagged "Level3"; only
			// the first button keeps the "Untagged" tag.
			var button = Button("Chg" + n, choose[n - 1], tag: n == 1 ? "Untagged" : "Level" + n);
			button.enabled = n == 1;
			button.gameObject.AddComponent<Image>().color = n == 1 ? new Color(1, 1, 1, 1) : new Color(0.5f, 0.5f, 0.5f, 1);
			// Each close button goes with a panel named "Challenge n Panel" made in the same call,
			// whose last argument "Challenge n" is one of the tags that Program.Show reports as
			// shown.
			Button("chlg" + n, close[n - 1], Obj("Challenge" + n + "Panel", 0, 0, "Challenge" + n));
		}
		Obj("LetsPlay", 0, 0, "Let'sPlay");
		Obj("CompletedPanel", 0, 0, "Completed");
		Obj("ObjectSymbol", 0, 0, "ObjectSymbol");
		Obj("UI_Controller", 0, 0).AddComponent<Animator>().gameObject.AddComponent<UI_Controller>();
		Obj("Particles", 0, 0, "Parsys");

		Coins();
		Timed<Star>("Star", "ShowOnTime", -5);
		Timed<Power_Script>("Power", "Power", -0.9f);
		Coin<PowerLimit>("PowerLimit", 0, 4.5f);
		Ball<Challenge_BallMoving>("Ball1", 8, Floor);
		Ball<Challenge_Ball2Moving>("Ball2", -7.5f, Floor);
		var ball3 = Ball<Challenge_BallController>("Ball3", 4);
		// Ball3 and Ball4 each hand their controller a reference to the ball's own object, while
		// Ball1 and Ball2 are given Floor instead.
		ball3.GetComponent<Challenge_BallController>().Ball = ball3;
		var ball4 = Ball<Challenge_Ball2Controller>("Ball4", -4.5f);
		ball4.GetComponent<Challenge_Ball2Controller>().Ball = ball4;
		Solid("Cylinder", 0, -2, 1.5f, 0.5f, "Cylinder").AddComponent<Cylinder_Script2>();
	}
}
