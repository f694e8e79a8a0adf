// Starts the game: registers the four levels, loads "mainmenu" and reads typed commands, one a
// line, until the input ends. After each it prints the level, what the last frame drew on the
// screen and each active object with its place. A click, tap or key runs its own frame and one
// more before the print, so that the print shows what the input did.
using System;
using System.Globalization;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Program
{
	const float frameLength = 1f / 30f;

	public static void Main()
	{
		Levels.Register();
		Host.Load("mainmenu");
		Host.Run(1, frameLength);
		Print();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (Command(line.Trim()))
			{
				Print();
			}
		}
	}

	/// <summary>
	/// click X Y, tap NAME, key Escape or wait S; false, with a one-line answer, for any other
	/// line or a tap on a name that no active object has.
	/// </summary>
	static bool Command(string line)
	{
		string[] words = line.Split(' ', 2);
		string rest = words.Length > 1 ? words[1].Trim() : "";
		string[] point = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float x, y, seconds;
		if (words[0] == "click" && point.Length == 2 && Number(point[0], out x) && Number(point[1], out y))
		{
			Host.Click(x, y);
		}
		else if (words[0] == "tap" && rest != "")
		{
			if (!Host.Tap(rest))
			{
				Console.WriteLine("no active object is named " + rest);
				return false;
			}
		}
		else if (words[0] == "key" && rest == "Escape")
		{
			Host.Key(KeyCode.Escape);
		}
		else if (words[0] == "wait" && Number(rest, out seconds) && seconds >= 0)
		{
			Host.Run((int)Math.Round(seconds / frameLength), frameLength);
			return true;
		}
		else
		{
			Console.WriteLine("cannot read \"" + line + "\": type click X Y, tap NAME, key Escape or wait S");
			return false;
		}
		// The input's frame handles it; the next one draws and sounds what it changed.
		Host.Run(2, frameLength);
		return true;
	}

	static bool Number(string text, out float value)
	{
		return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
	}

	static void Print()
	{
		Console.WriteLine("level " + Application.loadedLevelName);
		Console.WriteLine("screen:");
		foreach (Drawn drawn in Host.LastScreen)
		{
			Console.WriteLine("  " + drawn);
		}
		Console.WriteLine("objects:");
		foreach (GameObject go in Object.FindObjectsOfType<GameObject>())
		{
			TextMesh words = go.GetComponent<TextMesh>();
			Renderer look = go.GetComponent<Renderer>();
			AudioSource sound = go.GetComponent<AudioSource>();
			Console.WriteLine("  " + go.name + " " + go.transform.position + (words == null ? "" : " \"" + words.text + "\"") + (look != null && !look.enabled ? " (hidden)" : "") + (sound != null && !sound.enabled ? " (muted)" : ""));
		}
	}
}
