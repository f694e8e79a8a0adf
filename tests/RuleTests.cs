/*
 * Checks the rules the menu and street tests build on: what a power-up costs and how long it
 * lasts, what a lost fight costs, the health cap, a kept high score, statics reset between runs,
 * how rising text moves, and the time scale after each way back to the menu. Each test starts from
 * Play.Start and follows game statics, drawn text and scene objects frame by frame.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules that the jobs rest on, and the three slips as mended.
/// </summary>
public class RuleTests
{
	[Fact]
	public void EachPowerUpCostsFiveAndWorksForTenSecondsUnderItsOwnLabel()
	{
		Play.Start("test");
		game controller = Play.Get<game>("game");
		// fightTapDecreaseTime is not public, so Iron Fist's effect is read by reflection from the
		// game component on the game object.
		FieldInfo drain = typeof(game).GetField("fightTapDecreaseTime", BindingFlags.NonPublic | BindingFlags.Instance);
		// Each check holds only while its power-up runs: the loop tests it right after buying,
		// again 5 s later, and expects it false after another 5.1 s.
		Dictionary<string, Func<bool>> effects = new Dictionary<string, Func<bool>>
		{
			{ "Lead Belly", () => game.healthDecreaseTime == 10 },
			{ "Iron Fist", () => (float)drain.GetValue(controller) == 6 },
			{ "Puppy Eyes", () => game.pedestrianSlapOrCoinUpper < 10 },
			{ "Beggers Delight", () => game.hotdoghpc == 20 },
			{ "Bin Raider", () => game.hpc == 20 },
			{ "Espresso", () => game.hoboSpeed == 7 },
		};
		HashSet<string> bought = new HashSet<string>();
		while (bought.Count < effects.Count)
		{
			// The offer's name is the button text before " - ", so "Lead Belly - 5c" gives "Lead
			// Belly".
			string offer = ui.btn1text1.Substring(0, ui.btn1text1.IndexOf(" - "));
			Assert.Equal(offer + " - 5c", ui.btn1text1);
			// Exactly the price, so a count of 0 afterwards shows that five were taken; the frame
			// before the click lets the shop redraw the affordable button.
			game.coinCount = 5;
			Play.Wait(Play.Frame);
			Play.Click("upgradebutton");
			Play.Wait(Play.Frame);
			Assert.Equal(0, game.coinCount);
			Assert.True(effects[offer](), offer);

			game.globalHealth = 100;
			Play.Wait(5);
			Assert.Equal("[" + offer + "]", game.activePowerUp);
			Assert.True(effects[offer](), offer);
			Play.Wait(5.1f);
			Assert.Equal("", game.activePowerUp);
			Assert.False(effects[offer](), offer);

			bought.Add(offer);
			// Keeps the hobo alive until the shop text stops ending in "Got", then waits 1.1 s
			// more before reading the next offer.
			Play.Survive(() => !ui.btn1text1.EndsWith("Got"));
			Play.Wait(1.1f);
		}
	}

	[Fact]
	public void AFightLeftAloneIsLostForTwentyHealth()
	{
		Play.Start("test");
		Play.Until(() => game.beginBumFight, 15);
		int health = 0;
		// Health is recorded on each frame of the fight, so after the loop it holds the last value
		// before the loss.
		for (int frames = 0; game.beginBumFight; frames++)
		{
			Assert.True(frames < 600);
			health = game.globalHealth;
			Play.Wait(Play.Frame);
		}
		Assert.Equal(health - 20, game.globalHealth);
		Assert.Equal(0, game.coinCount);
		Play.Wait(0.6f);
		Assert.True(Play.Rises("YOU LOST!"));
	}

	[Fact]
	public void HealthStopsAtOneHundredWhereTheBarShowsItsLastFrame()
	{
		Play.Start("test");
		game.globalHealth = 95;
		game.coinCount = 2;
		Play.Tap("hotdogstand");
		Play.Until(() => Play.Rises("OM NOM NOM"), 3);
		Assert.Equal(100, game.globalHealth);
		Assert.True(Play.Shows("health25"));
	}

	[Fact]
	public void AScoreThatIsNotBetterLeavesTheHighScore()
	{
		Play.Start("test");
		PlayerPrefs.SetFloat("High Score", 9);
		Play.Until(() => Play.Shows("Your Hobo Died!"), 60);
		Play.Wait(0.1f);
		Assert.Equal(9, PlayerPrefs.GetFloat("High Score"));
		Assert.True(Play.Shows("Your best score is 9 Days"));
	}

	[Fact]
	public void TheStaticsArePutBackBeforeTheStreetIsLoadedAgain()
	{
		Play.Start("test");
		// This changes coins, the power-up, the tap target and the counters mid-run, so going
		// through the pause menu to the main menu and Play must restore the values asserted below.
		game.coinCount = 5;
		Play.Wait(Play.Frame);
		Play.Click("upgradebutton");
		Play.Tap("pedestrian1");
		Play.Wait(0.2f);
		Play.Escape();
		Play.Click("endGameHighScores");
		Play.Wait(Play.Frame);
		Play.Click("playButton");
		Play.Wait(Play.Frame);

		Assert.Equal(5, enemyhobo.pedestrianCount);
		Assert.Equal(2, pedestriannew.binCount);
		Assert.Equal(0, game.coinCount);
		Assert.Equal(5f, game.healthDecreaseTime);
		Assert.False(hobo.targetClicked);
		Assert.True(Play.Shows("Lead Belly - 5c"));
		Assert.True(Play.Shows("upgradebutton") || Play.Shows("upgradebuttonGrey"));
		Assert.Equal(24, Play.UpgradeButtonX());
	}

	[Fact]
	public void ARisingTextRisesAUnitASecondAndIsGoneThirtySecondsLater()
	{
		Play.Start("test");
		Play.Tap("hotdogstand");
		Play.Until(() => Play.Rises("YOU NEED 2 COINS!"), 3);
		Transform text = GameObject.Find("RisingTextNoCoin(Clone)").transform;
		float y = text.position.y;
		Play.Wait(1);
		Assert.InRange(text.position.y - y, 0.95f, 1.05f);
		// Survive returns scaled seconds and keeps the hobo fed; adding the second already waited
		// gives the text's full age.
		float seconds = 1 + Play.Survive(() => !Play.Rises("YOU NEED 2 COINS!"));
		Assert.InRange(seconds, 29.9f, 30.1f);
	}

	[Fact]
	public void TimeRunsAgainInTheTutorialAfterEachWayBackToTheMenu()
	{
		Play.Start("leaderboard");
		Assert.Equal(0, Time.timeScale);
		Play.Tap("leaderboard");
		WalkerMovesInTheTutorial();

		Play.Start("test");
		Play.Escape();
		Play.Click("endGameHighScores");
		WalkerMovesInTheTutorial();

		Play.Start("test");
		Play.Until(() => Play.Shows("Your Hobo Died!"), 60);
		Play.Click("endGameMainMenu");
		WalkerMovesInTheTutorial();
	}

	/// <summary>
	/// This shared check follows each way back: the menu must be loaded, and after How to Play the
	/// walker must move more than two units left in one second, which needs the time scale back at
	/// 1.
	/// </summary>
	static void WalkerMovesInTheTutorial()
	{
		Assert.Equal("mainmenu", Application.loadedLevelName);
		Play.Wait(Play.Frame);
		Play.Click("howtoplayButton");
		Transform walker = GameObject.Find("walker").transform;
		float x = walker.position.x;
		Play.Wait(1);
		Assert.Equal(1, Time.timeScale);
		Assert.True(walker.position.x < x - 2);
	}
}
