/*
 * Drives Level 1's interface with key presses and button clicks. It checks Time.timeScale, which
 * panels show, the sound and ad events reported by Said, and the saved high score. The game-over
 * tests reach the end by holding right for a second and then running one more second, which scores
 * 60. The extra life and Restart steps need that finished state before they can be tried.
 */
using UnityEngine;
using Xunit;

/// <summary>UIManager's screens and the ad buttons, played in Level 1.</summary>
public class ScreenTests : Play
{
	[Fact]
	public void PPausesAndThePauseButtonShowsAnAdAndTogglesAndResumeGoesOn()
	{
		Load("Level1");
		// PauseControl cannot be clicked at load, while P still opens the pause panel.
		Assert.False(Engine.Click("PauseControl"));
		Press(KeyCode.P);
		Assert.True(Shown("PausePanel"));
		Assert.Equal(0f, Time.timeScale);
		Click("Resume");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Shown("PausePanel"));

		// The Pause button shows a video ad and pauses; a second click resumes play.
		Click("Pause");
		Assert.True(Said("ad shown: video"));
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Shown("PausePanel"));
		Click("Pause");
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void HowToPlayFreezesAndAgainOrCloseGoesOn()
	{
		Load("Level1");
		Click("Howtoplay");
		Assert.True(Shown("HowtoplayPanel"));
		Hold(KeyCode.RightArrow, 0.1f);
		// With the how-to-play panel open, holding right leaves the player at x = 0; once the
		// panel is closed, 0.1 s of right moves it 1 unit.
		Assert.Equal(0f, At("Player").x);
		Click("Howtoplay");
		Assert.False(Shown("HowtoplayPanel"));
		Assert.Equal(1f, Time.timeScale);
		Click("Howtoplay");
		Click("Close");
		Assert.False(Shown("HowtoplayPanel"));
		Hold(KeyCode.RightArrow, 0.1f);
		Assert.Equal(1f, At("Player").x, 2);
	}

	[Fact]
	public void FallingOffTheOpenEndEndsTheGameAndABetterScoreShowsTheNewHighScorePanel()
	{
		Load("Level1");
		Hold(KeyCode.RightArrow, 1);
		Run(1);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Shown("FinishPanel") && Shown("PlayAnAdPanel"));
		Assert.False(Find("Pause").GetComponent<UnityEngine.UI.Button>().enabled);
		Assert.True(Said("interstitial shown") && Said("rate prompt shown") && Said("sound: Gameover"));
		Assert.Equal(60, PlayerPrefs.GetInt("highscore"));
		Assert.True(Shown("NewHighScorePanel"));
		Assert.Equal("60", Text("countText2"));
		Click("NewHighScore");
		Assert.False(Shown("NewHighScorePanel"));
	}

	[Fact]
	public void AWatchedRewardedVideoOffersAnExtraLifeThatPutsThePlayerBackOnce()
	{
		Load("Level1");
		// ExtraLife is not clickable before a rewarded video, and not again after one use.
		Assert.False(Engine.Click("ExtraLife"));
		Hold(KeyCode.RightArrow, 1);
		Run(1);
		Click("RewardedVideo");
		Assert.True(Said("ad shown: rewardedVideo"));
		Assert.True(Shown("ExtraLivesPanel"));
		Assert.False(Shown("FinishPanel") || Shown("PlayAnAdPanel"));

		Click("ExtraLife");
		Assert.Equal(new Vector3(0, -3, 0), At("Player"));
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Said("sound: Spawn"));
		Assert.False(Shown("ExtraLivesPanel"));
		// 0.06 s of left from x = 0 reaches -0.6, the same 10 units a second seen in the
		// how-to-play test.
		Hold(KeyCode.LeftArrow, 0.06f);
		Assert.False(Engine.Click("ExtraLife"));
		Assert.Equal(-0.6f, At("Player").x, 2);
	}

	[Fact]
	public void ReloadRestartsWithTheBestShownLoadLevelLoadsAndExitQuits()
	{
		Load("Level1");
		Hold(KeyCode.RightArrow, 1);
		Run(1);
		Click("Restart");
		// Two frames let the reloaded scene set its texts: the score back to 0 and the best of 60
		// shown.
		Engine.Frame();
		Engine.Frame();
		Assert.Equal("Score:0", Text("countText"));
		Assert.Equal("HighScore:60", Text("countText1"));
		Assert.Equal(1f, Time.timeScale);

		Click("Pause");
		Click("GoLevel2");
		Engine.Frame();
		// GoLevel2 loads scene index 1.
		Assert.Equal(1, Application.loadedLevel);

		Load("Level1");
		Click("Pause");
		Click("Exit");
		Assert.True(Engine.Quit);
	}
}
