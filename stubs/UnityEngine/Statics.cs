// Stand-in for the Unity 4 engine, which cannot be had here: not Unity's code. The engine's
// static services that the game's scripts call, with only those members. Host.cs feeds them.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Each call is recorded on the frame's screen, which Host gives.
	/// </summary>
	public static class GUI
	{
		/// <summary>
		/// True for the first button of the frame whose rect holds the frame's click.
		/// </summary>
		public static bool Button(Rect position, Texture2D image, GUIStyle style)
		{
			Host.Draw("button", image == null ? "" : image.name, position);
			return Host.Press(position);
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Host.Draw("label", text, position);
		}

		public static void DrawTexture(Rect position, Texture2D image)
		{
			Host.Draw("texture", image == null ? "" : image.name, position);
		}
	}

	public class GUIStyle
	{
		public Font font;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();

		public static GUIStyle none
		{
			get { return new GUIStyle(); }
		}
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public static class Input
	{
		/// <summary>
		/// True in a frame that has a click or a tap.
		/// </summary>
		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && Host.mouseDown;
		}

		/// <summary>
		/// True in a frame that has a click or a tap: a click is pressed and released in one frame.
		/// </summary>
		public static bool GetMouseButtonUp(int button)
		{
			return GetMouseButtonDown(button);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return Host.key == key;
		}
	}

	public enum KeyCode
	{
		Escape
	}

	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver
	}

	public static class Time
	{
		/// <summary>
		/// The frame's length times timeScale.
		/// </summary>
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1;
	}

	public static class Screen
	{
		public static int width
		{
			get { return 1920; }
		}

		public static int height
		{
			get { return 1080; }
		}
	}

	/// <summary>
	/// Kept in memory for the run.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static bool HasKey(string key)
		{
			return values.ContainsKey(key);
		}

		public static float GetFloat(string key)
		{
			object value;
			return values.TryGetValue(key, out value) && value is float ? (float)value : 0;
		}

		public static void SetFloat(string key, float value)
		{
			values[key] = value;
		}

		public static string GetString(string key)
		{
			object value;
			return values.TryGetValue(key, out value) && value is string ? (string)value : "";
		}

		public static void SetString(string key, string value)
		{
			values[key] = value;
		}

		public static void DeleteAll()
		{
			values.Clear();
		}
	}

	public static class Resources
	{
		/// <summary>
		/// A template object, outside the level, holding a new component of the class of that
		/// name and what it requires; null where no class has that name.
		/// </summary>
		public static Object Load(string path)
		{
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type type = assembly.GetType(path);
				if (type != null && type.IsSubclassOf(typeof(Component)))
				{
					GameObject template = new GameObject(path, false);
					template.AddComponent(type);
					return template;
				}
			}
			return null;
		}
	}

	/// <summary>
	/// A load is carried out at the end of the frame; the levels are the host's.
	/// </summary>
	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }

		public static void LoadLevel(string name)
		{
			Host.requested = name;
		}

		public static void LoadLevel(int index)
		{
			Host.requested = Host.LevelName(index);
		}
	}

	/// <summary>
	/// Counts scaled time, so at timeScale 0 no wait runs out.
	/// </summary>
	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}
}
