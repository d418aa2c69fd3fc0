/*
 * Plays Levels 2 and 3 through key holds, clicks, touch messages and elapsed time, then checks the
 * resulting scene. The checks cover scores and coin counts on each level's Dim controller,
 * Time.timeScale, which panels show, high scores saved in PlayerPrefs, enemy positions and
 * colliders, and spawned clones. Every test starts with Load, so the seconds passed to Hold and
 * Run add up from a fresh scene to the moment a timed event is expected. Said is checked for the
 * sound and ad events that a step should have caused.
 */
using UnityEngine;
using Xunit;

/// <summary>The jobs of Levels 2 and 3, played in the host's scenes.</summary>
public class Level2And3Tests : Play
{
	/// <summary>
	/// True when the object's Collider2D is disabled; the power tests use it to see colliders
	/// switch off and come back.
	/// </summary>
	static bool Off(Component c) => !c.GetComponent<Collider2D>().enabled;

	[Fact]
	public void Level2CoinsScoreAndTheTwentyThirdBadCoinEndsTheGame()
	{
		Load("Level2");
		// Holding right for 0.1 s makes the score text read 10; the left hold that follows leaves
		// Sum at 5.
		Hold(KeyCode.RightArrow, 0.1f);
		Assert.Equal("Score:10", Text("countText"));
		Hold(KeyCode.LeftArrow, 0.25f);
		var dim = L2Dim_ControllerScript.Instance;
		Assert.Equal(5, dim.Sum);
		// Setting Count to 21 skips ahead. Over the next 4.1 s two more bad coins bring it to 23,
		// yet timeScale stays 1 until the later Run(2), so the game stops some time after the last
		// coin is counted.
		dim.Count = 21;
		Run(4.1f);
		Assert.Equal(23, dim.Count);
		Assert.Equal(1f, Time.timeScale);
		Run(2);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Shown("FinishPanel"));
		Assert.True(Find("FakeCoinsMessage").GetComponent<UnityEngine.UI.Text>().enabled);
	}

	[Fact]
	public void Level2EnemyKillsThePlayerAndABetterScoreIsSavedAndShownAfterAReload()
	{
		Load("Level2");
		Hold(KeyCode.RightArrow, 0.5f);
		Hold(KeyCode.LeftArrow, 1.1f);
		// The moves collect 35, the value later found under L2highscore and shown again after the
		// reload.
		Assert.Equal(35, L2Dim_ControllerScript.Instance.Sum);
		Run(10);
		Assert.Null(GameObject.FindGameObjectWithTag("Player"));
		Assert.Equal(35, PlayerPrefs.GetInt("L2highscore"));
		Assert.True(Shown("FinishPanel"));
		Assert.True(Said("rate prompt shown") && Said("interstitial shown") && Said("sound: fire"));
		Click("Restart");
		// Gives the reloaded scene 0.04 s before its high score text is read.
		Run(0.04f);
		Assert.Equal("HighScore:35", Text("countText2"));
	}

	[Fact]
	public void Level2EnemiesFallFasterAndAreSwappedAtTheirLineAndPowerTurnsTheirCollidersOff()
	{
		Load("Level2");
		Hold(KeyCode.LeftArrow, 0.02f);
		// 0.02 + 4.98 makes five seconds of play, by which Enemy1 has fallen to about y = -1.
		Run(4.98f);
		Assert.Equal(-1f, At("Enemy1").y, 1);
		Run(5);
		Assert.Null(Find("Enemy1"));
		// Once past its line, the object named Enemy1 is gone and the script's Instance sits near
		// the top again, at y 4.5 to 5 and at one of two x positions.
		Assert.InRange(Enemy1_Script.Instance.transform.position.y, 4.5f, 5f);
		Assert.Contains(Enemy1_Script.Instance.transform.position.x, new[] { -6f, -7.5f });
		// By about 15 s of play the controller's speed reads 1.
		Run(5.1f);
		Assert.Equal(1f, Find("Enemy1_Controller_Script").GetComponent<Enemy1_Controller_Script>().speed);

		// At about 45 s the power fires: all three enemies and the controller's Ball lose their
		// colliders and a PowerLimit clone shows. Fifteen seconds later the colliders are back and
		// the clone is destroyed.
		Run(30);
		Assert.True(Said("sound: power_1_d"));
		Assert.True(Off(Enemy1_Script.Instance) && Off(Enemy2_Script.Instance) && Off(Enemy2_Script1.Instance));
		Assert.False(Find("Enemy1_Controller_Script").GetComponent<Enemy1_Controller_Script>().Ball.GetComponent<BoxCollider2D>().enabled);
		Assert.True(Shown("PowerLimit(Clone)"));
		Run(15);
		Assert.False(Off(Enemy1_Script.Instance) || Off(Enemy2_Script.Instance) || Off(Enemy2_Script1.Instance));
		Assert.Null(Find("PowerLimit(Clone)"));
	}

	[Fact]
	public void FireScriptShootsFromTheFireMarkerABulletThatLivesOneSecond()
	{
		Load("Level2");
		Press(KeyCode.F);
		Assert.Equal(At("Fire"), At("Gun"));
		float y = At("Bullet(Clone)").y;
		Run(0.5f);
		// A rise of more than 4 units in half a second shows the bullet travelling up from the
		// gun, and it is destroyed one second after firing.
		Assert.True(At("Bullet(Clone)").y > y + 4);
		Run(0.5f);
		Assert.Null(Find("Bullet(Clone)"));
	}

	[Fact]
	public void Level3CountsCoinN4AndTheEighteenthBadCoinEndsTheGame()
	{
		Load("Level3");
		Hold(KeyCode.LeftArrow, 0.45f);
		var dim = L3Dim_ControllerScript.Instance;
		Assert.Equal(4, dim.Count);
		// Four counted coins give a Sum of -20, so each one took 5 off.
		Assert.Equal(-20, dim.Sum);
		// From 16, two more coins in 4.1 s make 18; as in Level 2, the drop to timeScale 0 comes
		// two seconds later.
		dim.Count = 16;
		Run(4.1f);
		Assert.Equal(18, dim.Count);
		Assert.Equal(1f, Time.timeScale);
		Run(2);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Find("FakeCoinsMessage").GetComponent<UnityEngine.UI.Text>().enabled);
	}

	[Fact]
	public void Level3FallWithABetterScoreSavesItAndReloadShowsIt()
	{
		Load("Level3");
		Hold(KeyCode.RightArrow, 1);
		Run(1);
		// Running right for a second and then falling scores 60, saved under the level's own key
		// L3highscore.
		Assert.Equal(60, PlayerPrefs.GetInt("L3highscore"));
		Assert.True(Shown("NewHighScorePanel") && Shown("FinishPanel"));
		Assert.Equal("60", Text("countText3"));
		Click("Restart");
		Run(0.04f);
		Assert.Equal("HighScore:60", Text("countText2"));
	}

	[Fact]
	public void Level3EnemiesSwapAtTheirLineAndPowerTurnsOffAllEightColliders()
	{
		Load("Level3");
		Hold(KeyCode.LeftArrow, 0.65f);
		// 0.65 + 12.2 brings play to about 12.85 s, past Enemy1's swap line.
		Run(12.2f);
		Assert.Null(Find("Enemy1"));
		Assert.InRange(L3Enemy1_Script.Instance.transform.position.y, 4.5f, 5f);

		// Play reaches about 45.45 s, after the power sound.
		Run(32.6f);
		Assert.True(Said("sound: power_1_d"));
		// A local function, so that each check looks the eight objects up again. Ball3, Ball4 and
		// the controllers' Balls are passed as transforms, which Off can take because it only
		// reads their Collider2D.
		Component[] all() => new Component[] { L3Enemy1_Script.Instance, L3Enemy2_Script.Instance, L3Ball1Moving_Script.Instance, L3Ball2Moving_Script.Instance,
			Find("Ball3").transform, Find("Ball4").transform,
			Find("L3Enemy1_Controller_Script").GetComponent<L3Enemy1_Controller_Script>().Ball.transform,
			Find("L3Enemy2_Controller_Script").GetComponent<L3Enemy2_Controller_Script>().Ball.transform };
		Assert.All(all(), c => Assert.True(Off(c)));
		Run(15);
		Assert.All(all(), c => Assert.False(Off(c)));
	}

	[Fact]
	public void Level3PlatformsAndCylindersMoveBetweenTheirBoundsCarryThePlayerAndSpeedUp()
	{
		Load("Level3");
		Hold(KeyCode.LeftArrow, 0.75f);
		// Steps single frames until Platform4 comes down below -2.05, so the jump starts from a
		// known point in the platform's travel.
		while (At("Platform4").y > -2.05f)
			Engine.Frame();
		Press(KeyCode.UpArrow);
		Run(1.5f);
		for (int i = 0; i < 3; i++)
		{
			Run(0.3f);
			// Three checks 0.3 s apart keep the player 0.65 above Platform4, within 0.15, showing
			// that the platform carries it.
			Assert.Equal(At("Platform4").y + 0.65f, At("Player").y, 0.15f);
		}
		// Starting extremes of 9 and -9 lie outside every expected bound, so the first frame
		// replaces them.
		float minY = 9, maxY = -9, minX = 9, maxX = -9;
		for (int frame = 0; frame < 600; frame++)
		{
			Engine.Frame();
			minY = System.Math.Min(minY, At("Platform").y);
			maxY = System.Math.Max(maxY, At("Platform").y);
			minX = System.Math.Min(minX, At("Cylinder2").x);
			maxX = System.Math.Max(maxX, At("Cylinder2").x);
		}
		// The ±0.03 windows allow for per-frame step size: Platform travels from 1.0 to 2.4 and
		// Cylinder2 from 1.5 to 7.15.
		Assert.InRange(minY, 0.97f, 1.03f);
		Assert.InRange(maxY, 2.37f, 2.43f);
		Assert.InRange(minX, 1.47f, 1.53f);
		Assert.InRange(maxX, 7.12f, 7.18f);
		// After play passes 60 s, both cylinder speeds read 2.
		Run(48);
		Assert.Equal(2f, Find("Cylinder").GetComponent<L3Cylinder_Script>().speed);
		Assert.Equal(2f, Find("Cylinder2").GetComponent<L3Cylinder2_Script>().speed);
	}

	[Theory]
	[InlineData("Level2")]
	[InlineData("Level3")]
	public void TouchControlsMoveTurnAndJumpAndTheLowerCaseOnesKeepTheFacing(string level)
	{
		Load(level);
		Assert.Equal(Rise(false), Rise(true), 2);
		var controls = Find("TouchInput");
		var player = Find("Player").transform;
		controls.SendMessage("MoveMeRight");
		Run(0.5f);
		Assert.True(player.position.x > 0.1f);
		controls.SendMessage("StopMeRight");
		controls.SendMessage("MoveMeLeft");
		// A localScale.x of -1 marks facing left. StopMeLeft turns it back to 1, while the
		// lower-case stopleft below keeps -1.
		Assert.Equal(-1f, player.localScale.x);
		controls.SendMessage("StopMeLeft");
		Assert.Equal(1f, player.localScale.x);
		// TakeMeUp lifts the player above y = -3 within 0.04 s; the following second lets it come
		// down.
		controls.SendMessage("TakeMeUp");
		Run(0.04f);
		Assert.True(player.position.y > -3f);
		Run(1);

		float x = player.position.x;
		controls.SendMessage("moveleft");
		Run(0.5f);
		Assert.True(player.position.x < x);
		controls.SendMessage("stopleft");
		Assert.Equal(-1f, player.localScale.x);
		controls.SendMessage("moveright");
		controls.SendMessage("stopright");
		Assert.Equal(1f, player.localScale.x);
	}

	[Fact]
	public void StarAndPowerSpawnersOfLevels2And3KeepTheirTimersAndExplosionFollowsTheBall()
	{
		Load("Level2");
		// A Star clone is shown at 15.1 s and gone within 2 s; a Power clone appears by 45.1 s and
		// is gone 5 s later.
		Run(15.1f);
		Assert.NotNull(Find("Star(Clone)"));
		Run(2);
		Assert.Null(Find("Star(Clone)"));
		Run(28);
		Assert.NotNull(Find("Power(Clone)"));
		Run(5);
		Assert.Null(Find("Power(Clone)"));

		Load("Level3");
		Run(1);
		// After one second of Level 3, the Explosion stands where Enemy1 is.
		Assert.Equal(At("Enemy1"), At("Explosion"));
		Run(19.1f);
		Assert.NotNull(Find("Star1(Clone)"));
		Assert.NotNull(Find("Star2(Clone)"));
		Run(2);
		// Two seconds after both stars appear, only one object tagged ShowOnTime is left.
		Assert.Single(GameObject.FindGameObjectsWithTag("ShowOnTime"));
		Run(23);
		Assert.NotNull(Find("Power(Clone)"));
		Run(5);
		Assert.Null(Find("Power(Clone)"));
	}
}
