using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the player's levels through the stand-in's frames, as a user at the player would:
/// clicks where a button was drawn, taps on objects, keys and waits, in frames of 1/30 s.
/// </summary>
static class Play
{
	public const float Frame = 1f / 30f;

	static Play()
	{
		Levels.Register();
	}

	/// <summary>
	/// Each test's own start: no preferences, a fixed seed, the statics as resetStaticVars puts
	/// them, nobody logged in, and the level loaded and run for one frame.
	/// </summary>
	public static void Start(string level, int seed = 1)
	{
		PlayerPrefs.DeleteAll();
		UnityEngine.Random.seed = seed;
		game.resetStaticVars();
		hobo.resetStaticVars();
		enemyhobo.resetStaticVars();
		pedestriannew.resetStaticVars();
		TrashBin.resetStaticVars();
		ui.resetStaticVars();
		hobo.targetAction = null;
		FacebookManager.Instance = new FacebookManager();
		Time.timeScale = 1;
		Host.Load(level);
		Wait(Frame);
	}

	public static void Wait(float seconds)
	{
		Host.Run((int)Math.Round(seconds / Frame), Frame);
	}

	/// <summary>
	/// Runs frames until the condition holds, for at most the given seconds.
	/// </summary>
	public static void Until(Func<bool> condition, float seconds)
	{
		for (int frames = 0; !condition(); frames++)
		{
			Assert.True(frames < seconds / Frame, "waited " + seconds + " s in vain");
			Wait(Frame);
		}
	}

	/// <summary>
	/// Runs frames, the hobo kept fed, until the condition holds; gives the game seconds passed.
	/// </summary>
	public static float Survive(Func<bool> condition)
	{
		float seconds = 0;
		while (!condition())
		{
			Assert.True(seconds < 600, "survived 600 s in vain");
			game.globalHealth = 100;
			seconds += Time.timeScale * Frame;
			Wait(Frame);
		}
		return seconds;
	}

	/// <summary>
	/// A click on the middle of the last frame's button with that texture.
	/// </summary>
	public static void Click(string texture)
	{
		Rect rect = Host.LastScreen.First(drawn => drawn.kind == "button" && drawn.text == texture).rect;
		Host.Click(rect.x + rect.width / 2, rect.y + rect.height / 2);
		Wait(Frame);
	}

	/// <summary>
	/// Where the last frame drew the shop's upgrade button, grey or not.
	/// </summary>
	public static float UpgradeButtonX()
	{
		return Host.LastScreen.First(drawn => drawn.text.StartsWith("upgradebutton")).rect.x;
	}

	public static void Tap(string name)
	{
		Assert.True(Host.Tap(name));
		Wait(Frame);
	}

	public static void Escape()
	{
		Host.Key(KeyCode.Escape);
		Wait(Frame);
	}

	/// <summary>
	/// Whether the last frame drew a label, button or texture with that text or texture's name.
	/// </summary>
	public static bool Shows(string text)
	{
		return Host.LastScreen.Any(drawn => drawn.text.Trim() == text);
	}

	/// <summary>
	/// Whether a rising text with those words is in the level.
	/// </summary>
	public static bool Rises(string words)
	{
		return UnityEngine.Object.FindObjectsOfType<TextMesh>().Any(text => text.text == words);
	}

	public static T Get<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}
}
