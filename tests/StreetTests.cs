/*
 * Plays the street level as a user would, through Play: tapping pedestrians, bins, the hot-dog
 * stand and the rival, clicking shop and pause buttons, and waiting in whole frames. Tests check
 * game statics, the drawn screen, rising texts, sounds and preferences, and use fixed seeds to
 * choose what a random roll gives. Place finds a scene object's transform, and PostedScore reads
 * the single score held by FacebookManager, failing unless exactly one was posted.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Facebook;
using UnityEngine;
using Xunit;

/// <summary>
/// Jobs 6 to 18: the street.
/// </summary>
public class StreetTests
{
	static Transform Place(string name)
	{
		return GameObject.Find(name).transform;
	}

	static float PostedScore()
	{
		List<LeaderboardEntry> posted = null;
		// If the success callback has not run, posted is still null and Assert.Single fails.
		FacebookManager.Instance.RequestScores(scores => posted = scores, reason => { });
		return Assert.Single(posted).Score;
	}

	[Fact]
	public void TheDayRisesEveryTenSecondsAndHealthDropsEveryFive()
	{
		Play.Start("test");
		// The bar image goes down one step for every 5 health: 50 shows health12, 45 shows
		// health11 and 40 shows health10.
		Assert.True(Play.Shows("[DAY 0]"));
		Assert.True(Play.Shows("health12"));

		// 5.1 s rather than 5, so the first drain has surely happened; the day count shows 0.1
		// only after 10 s.
		Play.Wait(5.1f);
		Assert.Equal(45, game.globalHealth);
		Assert.True(Play.Shows("health11"));

		Play.Wait(5);
		Assert.True(Play.Shows("[DAY 0.1]"));
		Assert.Equal(40, game.globalHealth);
		Assert.True(Play.Shows("health10"));
	}

	[Fact]
	public void ACoinFromAPedestrianIsCountedRaisedAndHeardAndTheHoboGoesHome()
	{
		Play.Start("test");
		Vector3 home = Place("hobo").position;

		Play.Tap("pedestrian1");
		// moveForward turns false when the hobo reaches the pedestrian, and by then the coin is
		// counted.
		Play.Until(() => !hobo.moveForward, 3);
		Assert.Equal(1, game.coinCount);
		AudioSource sound = Play.Get<AudioSource>("hobo");
		Assert.Equal("coinAudio", sound.clip.name);
		Assert.True(sound.isPlaying);
		Play.Wait(Play.Frame);
		Assert.True(Play.Shows("1"));
		Assert.True(Play.Rises("1"));

		Play.Until(() => !hobo.targetClicked, 3);
		Assert.True(Vector3.Distance(home, Place("hobo").position) < 0.2f);

		// This seed's roll is 7, the top of the coin's range.
		Play.Start("test", 13);
		Play.Tap("pedestrian1");
		Play.Until(() => !hobo.moveForward, 3);
		Assert.Equal(1, game.coinCount);
	}

	[Fact]
	public void ASlapTakesTenHealthHalfASecondAfterArrivalShakesTheHoboAndSlowsThePedestrian()
	{
		Play.Start("test", 2);
		Play.Tap("pedestrian1");
		Play.Until(() => !hobo.moveForward, 3);
		int health = game.globalHealth;
		Assert.Equal(1f, Play.Get<pedestriannew>("pedestrian1").speed);

		// Health is unchanged 0.4 s after arrival and down by 0.6 s, so the slap lands at about
		// 0.5 s.
		Play.Wait(0.4f);
		Assert.Equal(health, game.globalHealth);
		Play.Wait(0.2f);
		Assert.Equal(health - 10, game.globalHealth);
		Assert.True(hobo.shake);
		Assert.True(Play.Rises("SLAP!!!"));
		Assert.Equal(0, game.coinCount);

		// A second slap while still slowed, then the hobo walks at game.hoboSpeed again.
		Play.Start("test", 29);
		Play.Tap("pedestrian1");
		Play.Until(() => !hobo.moveForward, 3);
		Play.Tap("pedestrian1");
		Play.Until(() => !hobo.targetClicked, 10);
		Assert.Equal(0, game.coinCount);
		Play.Wait(3);
		Play.Tap("hotdogstand");
		// One frame after the hot-dog tap, the hobo should have moved 5 units a second times 1/30
		// s, checked to two decimals.
		float x = Place("hobo").position.x;
		Play.Wait(Play.Frame);
		Assert.Equal(5 * Play.Frame, Place("hobo").position.x - x, 2);
	}

	[Fact]
	public void PedestriansFillBinsAFullBinFeedsTheHoboAnEmptyOneDoesNotAndTheRivalEmptiesThem()
	{
		// With seed 2, bin1 starts empty: visiting it leaves health at 50 and no OM NOM NOM rises.
		Play.Start("test", 2);
		Play.Tap("bin1");
		Play.Until(() => !hobo.targetClicked, 3);
		Assert.Equal(50, game.globalHealth);
		Assert.False(Play.Rises("OM NOM NOM"));

		TrashBin bin2 = Play.Get<TrashBin>("bin2");
		Play.Until(() => bin2.binFull, 5);
		Assert.Contains(UnityEngine.Object.FindObjectsOfType<pedestriannew>(), walker => walker.audio.isPlaying);
		Play.Tap("bin2");
		Play.Until(() => Play.Rises("OM NOM NOM"), 3);
		Assert.Equal(60, game.globalHealth);

		TrashBin bin1 = Play.Get<TrashBin>("bin1");
		// bin1 must fill and then empty again, and afterwards the rival stands within one unit of
		// it.
		Play.Until(() => bin1.binFull, 10);
		Play.Until(() => !bin1.binFull, 10);
		Assert.True(Vector3.Distance(Place("enemyhobo").position, Place("bin1").position) < 1);
	}

	[Fact]
	public void AHotDogCostsTwoCoinsAndFeedsTheHoboAndWithFewerCoinsOnlyTheNoticeRises()
	{
		Play.Start("test");
		game.coinCount = 1;
		Play.Tap("hotdogstand");
		Play.Until(() => !hobo.targetClicked, 3);
		Assert.True(Play.Rises("YOU NEED 2 COINS!"));
		Assert.False(Play.Rises("OM NOM NOM"));
		Assert.Equal(1, game.coinCount);
		Assert.Equal(50, game.globalHealth);

		game.coinCount = 2;
		Play.Tap("hotdogstand");
		Play.Until(() => Play.Rises("OM NOM NOM"), 3);
		Assert.Equal(0, game.coinCount);
		Assert.Equal(60, game.globalHealth);
	}

	[Fact]
	public void TheRivalPicksAFightThatTapsOnItWin()
	{
		Play.Start("test");
		Play.Until(() => game.beginBumFight, 15);
		Play.Wait(Play.Frame);
		Assert.True(Play.Rises("FIGHT! FIGHT! FIGHT!"));
		Assert.False(Play.Get<Renderer>("hobo").enabled);
		Assert.True(Play.Shows("tap the cloud"));
		Assert.True(Play.Shows("tap12"));

		// Each tap also runs a frame, and the fight must end within 12 taps, matching the tap12
		// counter shown at the start.
		for (int taps = 0; game.beginBumFight; taps++)
		{
			Assert.True(taps < 12);
			Play.Tap("enemyhobo");
		}
		Assert.Equal(5, game.coinCount);
		Play.Wait(0.6f);
		Assert.True(Play.Rises("YOU WON!"));
		Assert.True(Play.Get<Renderer>("hobo").enabled);
		Assert.False(Play.Shows("tap the cloud"));
	}

	[Fact]
	public void ThePowerUpOnOfferIsGreyUntilAffordableThenBoughtForTenSecondsAndAnotherIsOfferedLater()
	{
		Play.Start("test");
		game.coinCount = 4;
		Play.Wait(Play.Frame);
		Assert.True(Play.Shows("Lead Belly - 5c"));
		Assert.True(Play.Shows("Less hunger, lose health slower"));
		// The grey button is drawn and can be clicked at 4 coins, but nothing is bought.
		Play.Click("upgradebuttonGrey");
		Play.Wait(Play.Frame);
		Assert.Equal(4, game.coinCount);
		Assert.Equal("", game.activePowerUp);

		game.coinCount = 7;
		Play.Wait(Play.Frame);
		Play.Click("upgradebutton");
		// 7 - 5 leaves 2 coins, and Lead Belly moves healthDecreaseTime from 5 to 10 s.
		Play.Wait(2 * Play.Frame);
		Assert.Equal(2, game.coinCount);
		Assert.Equal(10f, game.healthDecreaseTime);
		Assert.True(Play.Shows("[Lead Belly]"));
		Assert.True(Play.Shows("Lead Belly - Got"));
		Assert.True(Play.Shows("upgradebuttonGrey"));
		Play.Wait(1.1f);
		// After 1.1 s the button lies left of the screen edge; it is back at x 24 once the next
		// offer shows.
		Assert.True(Play.UpgradeButtonX() < 0);

		Play.Wait(9);
		Assert.False(Play.Shows("[Lead Belly]"));
		Assert.Equal(5f, game.healthDecreaseTime);
		Play.Until(() => !ui.btn1text1.EndsWith("Got"), 10);
		Play.Wait(1.1f);
		Assert.Equal(24, Play.UpgradeButtonX());
	}

	[Fact]
	public void EscapePausesAndThePauseMenuFlipsSoundContinuesAndGoesToTheMainMenu()
	{
		Play.Start("test");
		game.coinCount = 3;
		Play.Escape();
		Assert.Equal(0, Time.timeScale);
		Assert.True(Play.Shows("Game Paused!"));

		Play.Click("soundOn");
		Assert.Equal("false", PlayerPrefs.GetString("Audio"));
		// The pause menu's sound button turns audio off in both the preference and game.audioBool
		// at once.
		Assert.False(game.audioBool);

		// In the pause menu endGameShareScore continues the run: the time scale is 1 again at
		// once, and the pause text goes on the next frame.
		Play.Click("endGameShareScore");
		Assert.Equal(1, Time.timeScale);
		Play.Wait(Play.Frame);
		Assert.False(Play.Shows("Game Paused!"));

		Play.Escape();
		Play.Click("endGameHighScores");
		Assert.Equal("mainmenu", Application.loadedLevelName);
		Assert.Equal(0, game.coinCount);
	}

	[Fact]
	public void WhenHealthRunsOutTheRunEndsABetterScoreIsStoredAndNewGameStartsAfresh()
	{
		Play.Start("test");
		// A low stored best, so this run's end score beats it and replaces it.
		PlayerPrefs.SetFloat("High Score", 0.1f);
		Play.Until(() => Play.Shows("Your Hobo Died!"), 60);
		Play.Wait(0.1f);
		Assert.Equal(0, Time.timeScale);
		Assert.True(game.endScore > 0.1f);
		Assert.Equal(game.endScore, PlayerPrefs.GetFloat("High Score"));
		Assert.True(Play.Shows("You Survived " + game.endScore + " Days"));
		Assert.True(Play.Shows("Your best score is " + game.endScore + " Days"));

		Play.Click("endGameNewGame");
		Assert.Equal("test", Application.loadedLevelName);
		Play.Wait(Play.Frame);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(50, game.globalHealth);
		Assert.True(Play.Shows("[DAY 0]"));
		Assert.False(Play.Shows("Your Hobo Died!"));

		Play.Until(() => Play.Shows("Your Hobo Died!"), 60);
		Play.Click("endGameMainMenu");
		Assert.Equal("mainmenu", Application.loadedLevelName);
		Assert.Equal(50, game.globalHealth);
	}

	[Fact]
	public void ShareScoreLogsInAndPostsTheHighScoreAndAWallPost()
	{
		Play.Start("test");
		Play.Until(() => Play.Shows("Your Hobo Died!"), 60);
		// Console output is captured only during the click and is restored even if the click
		// throws; the wall post is then looked for in that text.
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try
		{
			Play.Click("endGameShareScore");
		}
		finally
		{
			Console.SetOut(console);
		}
		Assert.True(FacebookManager.Instance.LoggedIn);
		Assert.Equal(PlayerPrefs.GetFloat("High Score"), PostedScore());
		Assert.Contains("wall post", log.ToString());
	}

	[Fact]
	public void HighScoresAfterTheRunShowsTheFrozenLeaderboardUntilItsBackObjectIsTapped()
	{
		Play.Start("test");
		Play.Until(() => Play.Shows("Your Hobo Died!"), 60);
		Play.Click("endGameHighScores");
		Play.Wait(Play.Frame);
		Assert.NotNull(GameObject.Find("leaderboard"));
		Assert.False(Play.Shows("Your Hobo Died!"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(PlayerPrefs.GetFloat("High Score"), PostedScore());

		// Tapping the leaderboard removes it at once, and the death screen is drawn again on the
		// next frame.
		Play.Tap("leaderboard");
		Assert.Null(GameObject.Find("leaderboard"));
		Play.Wait(Play.Frame);
		Assert.True(Play.Shows("Your Hobo Died!"));
	}

	[Fact]
	public void PastDayFiveTimeSpeedsUpTheBarDrainsEverySixTenthsAndTheRivalWaitsThirtySeconds()
	{
		Play.Start("test");
		// Survive keeps health full and adds up scaled time, so the seconds below are game seconds
		// even as time speeds up.
		Play.Survive(() => game.pastDay5);
		Assert.Equal("[DAY 5.1]", game.dayCountText);
		// The time scale grows with the day: on day 5.1 it is 1 + 5.1 / 13, about 1.39.
		Assert.Equal(1 + 5.1f / 13, Time.timeScale);

		Play.Survive(() => game.beginBumFight);
		int bar = game.fightTap;
		// sinceFight starts with the time to the first bar drop; the drain interval, the rest of
		// the fight and the wait for the next fight are then added to it.
		float sinceFight = Play.Survive(() => game.fightTap != bar);
		bar = game.fightTap;
		float drain = Play.Survive(() => game.fightTap != bar);
		Assert.InRange(drain, 0.6f, 0.7f);
		sinceFight += drain + Play.Survive(() => !game.beginBumFight);
		sinceFight += Play.Survive(() => game.beginBumFight);
		Assert.InRange(sinceFight, 30, 45);
	}

	[Fact]
	public void EachCameraPullsBackInItsFirstSecondUntilItsEdgeMarkerIsInView()
	{
		Play.Start("test");
		Transform view = Place("Main Camera");
		Play.Wait(1);
		Assert.Equal(-9, view.position.z);
		// Once the camera is pulled back to z -9, the edge marker's screen x lies between 14 and
		// 100 pixels.
		Assert.InRange(view.GetComponent<Camera>().WorldToScreenPoint(Place("edge").position).x, 14, 100);

		Play.Start("tutorial");
		view = Place("Main Camera");
		Play.Wait(1);
		Assert.Equal(-9, view.position.z);
		// In the tutorial only depth is checked: the marker sits 9 units in front of the camera.
		Assert.Equal(9, view.GetComponent<Camera>().WorldToScreenPoint(Place("edge").position).z);
	}

	[Fact]
	public void TheStreetSoundFollowsTheSoundSetting()
	{
		Play.Start("mainmenu");
		// Sound turned off in the menu carries into the street through the preference, and the
		// pause menu's soundOff turns it on again.
		Play.Click("soundOn");
		Play.Click("playButton");
		Play.Wait(Play.Frame);
		AudioSource street = Play.Get<AudioSource>("streetaudio");
		Assert.False(street.enabled);

		Play.Escape();
		Play.Click("soundOff");
		Play.Wait(Play.Frame);
		Assert.True(street.enabled);
	}
}
