/*
 * Drives the main menu as a player would: each test starts a fresh mainmenu level through
 * Play.Start, clicks buttons drawn in the last frame, and then checks the stored preferences, the
 * loaded level, the time scale and what the following frame draws.
 */
using System.Collections.Generic;
using Facebook;
using UnityEngine;
using Xunit;

/// <summary>
/// Jobs 1 to 5: the main menu.
/// </summary>
public class MainMenuTests
{
	[Fact]
	public void SoundButtonFlipsTheAudioPreferenceTheIconAndTheMusicInTheNextFrame()
	{
		Play.Start("mainmenu");
		AudioSource music = Play.Get<AudioSource>("menu");

		// Click already runs one frame, so the Audio preference changes at once, but the menu
		// music only switches off a frame later.
		Play.Click("soundOn");
		Assert.Equal("false", PlayerPrefs.GetString("Audio"));
		Assert.True(music.enabled);
		Play.Wait(Play.Frame);
		Assert.False(music.enabled);
		Assert.True(Play.Shows("soundOff"));

		Play.Click("soundOff");
		Assert.Equal("true", PlayerPrefs.GetString("Audio"));
		Play.Wait(Play.Frame);
		Assert.True(music.enabled);
		Assert.True(Play.Shows("soundOn"));
	}

	[Theory]
	[InlineData("playButton", "test")]
	[InlineData("howtoplayButton", "tutorial")]
	public void MenuButtonLoadsItsLevel(string button, string level)
	{
		Play.Start("mainmenu");
		Play.Click(button);
		Assert.Equal(level, Application.loadedLevelName);
	}

	[Fact]
	public void HighScoresLogsInShowsTheLeaderboardFrozenAndPostsTheStoredScore()
	{
		Play.Start("mainmenu");
		// This is set after Start, because Start deletes all preferences; exactly this 2.5 should
		// reach the leaderboard as the only posted score.
		PlayerPrefs.SetFloat("High Score", 2.5f);

		Play.Click("highscoresButton");
		Play.Wait(Play.Frame);
		Assert.True(FacebookManager.Instance.LoggedIn);
		Assert.Equal("leaderboard", Application.loadedLevelName);
		Assert.Equal(0, Time.timeScale);
		List<LeaderboardEntry> posted = null;
		FacebookManager.Instance.RequestScores(scores => posted = scores, reason => { });
		Assert.Equal(2.5f, Assert.Single(posted).Score);

		Play.Tap("leaderboard");
		Assert.Equal("mainmenu", Application.loadedLevelName);
	}

	[Fact]
	public void CreditsCoverTheMenuAndHideItsButtonsUntilTheNextClick()
	{
		Play.Start("mainmenu");
		Play.Click("creditsButton");
		Play.Wait(Play.Frame);
		Assert.True(Play.Shows("creditsTex"));
		Assert.True(Play.Shows("creditswide"));
		Assert.False(Play.Shows("playButton") || Play.Shows("howtoplayButton") || Play.Shows("highscoresButton") || Play.Shows("creditsButton"));

		// This click aims at no button, near the top-left corner, yet it still closes the credits
		// one frame later.
		Host.Click(10, 10);
		Play.Wait(Play.Frame);
		Assert.False(Play.Shows("creditsTex"));
		Assert.True(Play.Shows("playButton"));
	}
}
