/*
 * Plays Level 1 through the Play helpers and checks each job: walking, jumping and touch input,
 * scoring coins, stars and bad coins, firing, the power item, dying and the saved high score, the
 * wall and the cylinder, the spawners, and the spinning cube. Every test calls Load first, so no
 * test depends on another's state. Some tests reload the scene partway through to start a new case
 * from a fresh scene.
 */
using UnityEngine;
using Xunit;

/// <summary>Level 1's jobs, played in the host's Level1 scene.</summary>
public class Level1Tests : Play
{
	static Dim_ControllerScript Dim => Find("Player").GetComponent<Dim_ControllerScript>();

	[Fact]
	public void ArrowsWalkAndJumpOnlyFromTheGroundAndTouchControlsMoveTurnAndJump()
	{
		Load("Level1");
		Hold(KeyCode.RightArrow, 0.1f);
		// A tenth of a second of RightArrow puts the player at x 1 to within two decimals.
		Assert.Equal(1f, At("Player").x, 2);
		Hold(KeyCode.LeftArrow, 0.75f);
		Press(KeyCode.UpArrow);
		Run(0.2f);
		float rising = Find("Player").GetComponent<Rigidbody2D>().velocity.y;
		Assert.True(At("Player").y > -2.5f);
		// A second press while airborne gives no new jump: the vertical speed keeps dropping below
		// the value read on the way up.
		Press(KeyCode.UpArrow);
		Run(0.02f);
		Assert.True(Find("Player").GetComponent<Rigidbody2D>().velocity.y < rising);
		Run(2);
		// After landing, the player rests at y -3, the ground height that the later checks also
		// use.
		Assert.Equal(-3f, At("Player").y, 2);
		Assert.Equal(Rise(false), Rise(true), 2);

		float x = At("Player").x, facing = Find("Player").transform.localScale.x;
		Find("TouchInput").SendMessage("MoveMeLeft");
		Run(0.5f);
		Assert.Equal(-facing, Find("Player").transform.localScale.x);
		Assert.True(At("Player").x < x - 0.5f);
		Find("TouchInput").SendMessage("StopMeLeft");
		// StopMeLeft restores the facing at once, without another frame being run.
		Assert.Equal(facing, Find("Player").transform.localScale.x);
		Find("TouchInput").SendMessage("TakeMeUp");
		Run(0.1f);
		Assert.True(At("Player").y > -3f);
	}

	[Fact]
	public void CoinsStarsAndBadCoinsScoreAndTheTwentySeventhBadCoinEndsTheGame()
	{
		Load("Level1");
		Hold(KeyCode.RightArrow, 0.1f);
		Assert.Equal("Score:10", Text("countText"));
		Assert.True(Said("sound: Coin"));
		Assert.NotNull(Find("Score10(Clone)"));
		Run(0.5f);
		Assert.Null(Find("Score10(Clone)"));
		Hold(KeyCode.LeftArrow, 0.1f);
		Run(1.5f);
		Assert.True(Shown("Coin(Clone)"));

		Run(5.5f);
		Hold(KeyCode.LeftArrow, 0.5f);
		// The expected 45 is one good coin at 10, three bad coins at 5 off each, and the star's
		// 50.
		Assert.Equal(10 - 3 * 5 + 50, Dim.Sum);
		Assert.True(Said("sound: Star"));

		Hold(KeyCode.RightArrow, 0.35f);
		Dim.Count = 25;
		Run(2.1f);
		// Raising the count to 25 puts the limit two coins away: the 26th leaves time running, the
		// 27th is followed by the freeze and the FinishPanel.
		Assert.Equal(26, Dim.Count);
		Assert.Equal(1f, Time.timeScale);
		Run(2.1f);
		Assert.Equal(27, Dim.Count);
		Run(1.5f);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Shown("FinishPanel"));
		Assert.True(Find("FakeCoinsMessage").GetComponent<UnityEngine.UI.Text>().enabled);
	}

	[Fact]
	public void FFiresFromTheSideFacedAtMostOncePerFireRateAndTheBulletGoesAfterTwoSeconds()
	{
		Load("Level1");
		Press(KeyCode.F);
		// The first bullet appears at about x 0.5, on the side the player faces.
		Assert.Equal(0.5f, At("bullettoright(Clone)").x, 1);
		Run(0.1f);
		Press(KeyCode.F);
		// A second press 0.1 s after the first adds no bullet; the existing one has already moved
		// past x 1.4.
		Assert.Single(Engine.Scene, g => g.name == "bullettoright(Clone)");
		Assert.True(At("bullettoright(Clone)").x > 1.4f);
		Run(2);
		Assert.Null(Find("bullettoright(Clone)"));

		Hold(KeyCode.LeftArrow, 0.02f);
		Press(KeyCode.F);
		Assert.True(At("bullettoleft(Clone)").x < At("Player").x);
	}

	[Fact]
	public void PowerMakesTheBallsHarmlessForFifteenSeconds()
	{
		Load("Level1");
		Run(45.1f);
		Hold(KeyCode.LeftArrow, 0.65f);
		Assert.True(Said("sound: power_1_d"));
		Assert.False(On("Ball1") || On("Ball2") || On("Ball3") || On("Ball4"));
		Assert.True(Shown("PowerLimit(Clone)"));
		Hold(KeyCode.RightArrow, 0.2f);
		Press(KeyCode.UpArrow);
		Run(1.5f);
		// While the power lasts, jumping into a ball does not set _Destroy.
		Assert.False(Dim._Destroy);

		// This brings the time since the power was taken past fifteen seconds, so the balls are
		// active again and the same jump now sets _Destroy.
		Run(13.5f);
		Assert.True(On("Ball1") && On("Ball2") && On("Ball3") && On("Ball4"));
		Assert.Null(Find("PowerLimit(Clone)"));
		Press(KeyCode.UpArrow);
		Run(1);
		Assert.True(Dim._Destroy);
	}

	[Fact]
	public void ABallKillsThePlayerAndABetterScoreIsSavedAndShownAfterAReload()
	{
		Load("Level1");
		Hold(KeyCode.RightArrow, 0.4f);
		Press(KeyCode.UpArrow);
		Run(0.5f);
		Assert.True(Find("Player").GetComponent<Animator>().GetBool("Die"));
		Assert.True(Said("sound: collision") && Said("sound: Die"));
		Run(2.3f);
		// The death leaves 40 saved as the high score; after Restart two frames are run before the
		// texts show it.
		Assert.Equal(40, PlayerPrefs.GetInt("highscore"));
		Assert.Null(GameObject.FindGameObjectWithTag("Player"));
		Assert.True(Shown("FinishPanel"));
		Assert.False(Find("Pause").GetComponent<UnityEngine.UI.Button>().enabled);
		Assert.True(Said("rate prompt shown") && Said("interstitial shown"));

		Click("Restart");
		Engine.Frame();
		Engine.Frame();
		Assert.Equal("HighScore:40", Text("countText1"));
		Assert.Equal("Score:0", Text("countText"));
	}

	[Fact]
	public void TheWallSendsThePlayerBackAndTheCylinderCarriesItUntilItWalksOrJumps()
	{
		Load("Level1");
		Hold(KeyCode.LeftArrow, 0.85f);
		// Walking left for 0.85 s ends with the player between x -1 and 0, where the wall sends it
		// back.
		Assert.InRange(At("Player").x, -1f, 0f);

		Load("Level1");
		Press(KeyCode.UpArrow);
		Run(1.5f);
		Assert.Equal(Find("Cylinder").transform, Find("Player").transform.parent);
		float offset = At("Player").x - At("Cylinder").x;
		Run(1);
		// While the player rides the cylinder, its offset from the cylinder stays the same to
		// three decimals.
		Assert.Equal(offset, At("Player").x - At("Cylinder").x, 3);
		Press(KeyCode.UpArrow);
		Run(0.3f);
		Assert.Null(Find("Player").transform.parent);

		Load("Level1");
		Press(KeyCode.UpArrow);
		Run(1.5f);
		Hold(KeyCode.LeftArrow, 0.15f);
		Run(0.6f);
		Assert.Null(Find("Player").transform.parent);
		// Walking off the cylinder clears the parent, and the player falls back to the ground at y
		// -3.
		Assert.Equal(-3f, At("Player").y, 2);
	}

	[Fact]
	public void StarAndPowerSpawnersTakeTheirItemAwayAndPutANewOneOut()
	{
		Load("Level1");
		Assert.Null(GameObject.FindGameObjectWithTag("ShowOnTime"));
		Assert.Null(GameObject.FindGameObjectWithTag("Power"));
		Run(7.1f);
		Assert.NotNull(Find("Star(Clone)"));
		Run(2);
		Assert.Null(Find("Star(Clone)"));
		Run(5);
		Assert.NotNull(Find("Star(Clone)"));
		Run(31);
		Assert.NotNull(Find("Power(Clone)"));
		Run(5);
		Assert.Null(Find("Power(Clone)"));
	}

	[Fact]
	public void TheCubeSpinsAndItsButtonReversesItAndTheStartingSoundPlays()
	{
		Load("Level1");
		Assert.True(Said("sound: sky_style"));
		float y = Find("SpinningCube").transform.eulerAngles.y;
		Run(1);
		// The cube turns 20 degrees in a second; after the toggle, one more second brings it back
		// to where it started.
		Assert.Equal(y + 20, Find("SpinningCube").transform.eulerAngles.y, 1);
		Click("ToggleRotation");
		Run(1);
		Assert.Equal(y, Find("SpinningCube").transform.eulerAngles.y, 1);
		Assert.True(Said("Toggling rotation direction"));
	}
}
