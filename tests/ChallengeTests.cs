/*
 * Plays the Challenges scene through the Play helpers and checks how the challenge mode behaves.
 * The checks cover the freeze before a round, choosing and closing panels, the countdown,
 * completing challenge one and what it saves, unlocking the next challenge, three ways a round
 * ends, and the power item. Choose loads the scene and clicks a challenge's choose button and then
 * its close button, so the round is already running when a test continues.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The challenge mode's jobs, played in the host's Challenges scene.</summary>
public class ChallengeTests : Play
{
	/// <summary>
	/// The controller is read from its static Instance, whereas Level1Tests looks it up on the
	/// Player object.
	/// </summary>
	static Challenge_DimController Dim => Challenge_DimController.Instance;

	static void Choose(int n)
	{
		Load("Challenges");
		Click("Chg" + n);
		Click("chlg" + n);
	}

	[Fact]
	public void ChoosingAChallengeShowsItsPanelFrozenAndClosingItStartsTheCountdown()
	{
		Load("Challenges");
		// The scene loads frozen: the time scale stays 0 through choosing until the panel is
		// closed.
		Assert.Equal(0f, Time.timeScale);
		Click("Chg1");
		Assert.False(Shown("LetsPlay"));
		Assert.True(Shown("Challenge1Panel") && Shown("ObjectSymbol"));
		Run(0.5f);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(new Vector3(0, -3, 0), At("Player"));
		Click("chlg1");
		Assert.False(Shown("Challenge1Panel") || Shown("ObjectSymbol"));
		Run(0.5f);
		Assert.Equal("Time:119", Text("timecount"));
		Assert.Equal(Rise(false), Rise(true), 2);
		// Clicking Chg1 again in the middle of a round only plays the button sound: time keeps
		// running and no panel reopens.
		Engine.Output.Clear();
		Click("Chg1");
		Assert.Equal(new[] { "sound: Button" }, Engine.Output);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Shown("Challenge1Panel"));
	}

	[Fact]
	public void ReachingChallengeOnesTargetsCompletesItAndSavesTheCompletionAndTheBest()
	{
		Choose(1);
		Hold(KeyCode.RightArrow, 0.5f);
		Assert.Equal(":5", Text("CountCountText"));
		for (int shot = 0; shot < 5; shot++)
		{
			Press(KeyCode.F);
			// Each shot is followed by 0.52 s, so no press lands inside the wait that refuses a
			// second shot 0.1 s after the first in Level1Tests.
			Run(0.52f);
		}
		Assert.Equal(":5", Text("EnemiesCountText"));
		Assert.Null(Find("bullettoright(Clone)"));
		Hold(KeyCode.LeftArrow, 1);
		Run(3.5f);
		Assert.Equal(":1", Text("StarCountText"));
		Assert.False(Shown("CompletedPanel"));
		Run(7);
		Assert.True(Shown("CompletedPanel") && Shown("Particles"));
		Assert.False(Shown("Player"));
		Assert.Equal(1, PlayerPrefs.GetInt("Level1"));
		Assert.True(Dim.Sum > 100);
		Assert.Equal(Dim.Sum, PlayerPrefs.GetInt("highscore1"));
		Assert.Equal("Best:" + Dim.Sum, Text("countText1"));
		Assert.True(Find("UI_Controller").GetComponent<Animator>().GetBool("Complete"));
		// This stops 0.06 s short of the point where the UI_Controller's count reaches 3; if count
		// reads 0.5, it runs 2.44 s, and the next 0.2 s crosses that point and freezes time.
		Run(3 - Find("UI_Controller").GetComponent<UI_Controller>().count - 0.06f);
		Assert.Equal(1f, Time.timeScale);
		Run(0.2f);
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void ACompletedChallengeUnlocksTheNextOnReloadAndALockedOneDoesNothing()
	{
		Load("Challenges");
		// Engine.Click returns false on a disabled button, so a locked Chg2 does nothing until
		// Level1 is saved as 1.
		Assert.False(Engine.Click("Chg2"));
		PlayerPrefs.SetInt("Level1", 1);
		Load("Challenges");
		Assert.True(Find("Chg2").GetComponent<Button>().enabled);
		// The unlocked button's Image is expected at 255 in every channel, not at the 1 it was
		// built with in Challenges.Build.
		Assert.Equal(new Color(255, 255, 255, 255), Find("Chg2").GetComponent<Image>().color);
		Assert.False(Engine.Click("Chg3"));
		Click("Chg2");
		Assert.True(Shown("Challenge2Panel"));
	}

	[Fact]
	public void TimeRunningOutTooManyBadCoinsOrABallEndTheRound()
	{
		Choose(1);
		// The round is still running at 119.9 s and frozen by 120.1 s.
		Run(119.9f);
		Assert.Equal(1f, Time.timeScale);
		Run(0.2f);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Shown("FinishPanel"));

		Choose(1);
		// Setting the bad-coin count close to the limit makes the first bad coins to the left end
		// the round.
		Dim.Count = 23;
		Hold(KeyCode.LeftArrow, 0.1f);
		Run(0.04f);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Shown("FinishPanel"));
		Assert.True(Find("FakeCoinsMessage").GetComponent<Text>().enabled);

		Choose(1);
		Hold(KeyCode.RightArrow, 0.4f);
		Press(KeyCode.UpArrow);
		Run(3);
		Assert.Null(GameObject.FindGameObjectWithTag("Player"));
		Assert.True(Shown("FinishPanel"));
		Assert.True(Said("rate prompt shown"));
	}

	[Fact]
	public void PowerMakesTheFourBallsHarmlessAndTheCylinderMovesFasterAfterAMinute()
	{
		Choose(1);
		Hold(KeyCode.LeftArrow, 0.04f);
		float x = At("Cylinder").x;
		Run(45.1f);
		Assert.NotEqual(x, At("Cylinder").x);
		Assert.True(Said("sound: power_1_d"));
		Assert.False(On("Ball1") || On("Ball2") || On("Ball3") || On("Ball4"));
		Run(15);
		Assert.True(On("Ball1") && On("Ball2") && On("Ball3") && On("Ball4"));
		// The cylinder's speed is expected to read 1.8 once the round has run past a minute.
		Assert.Equal(1.8f, Find("Cylinder").GetComponent<Cylinder_Script2>().speed);
	}
}
