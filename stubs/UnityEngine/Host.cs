// Stand-in for the Unity 4 engine, which cannot be had here: not Unity's code. The host's part,
// which is not Unity's API: levels registered by name and built in code, the frame loop with its
// messages and coroutines, input queued for the next frame, and the screen that GUI drew.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// One GUI call of a frame: a label with its text, a button or texture with its texture's name.
	/// </summary>
	public class Drawn
	{
		public string kind;
		public string text;
		public Rect rect;

		public override string ToString()
		{
			return kind + " \"" + text + "\" " + rect;
		}
	}

	public static class Host
	{
		internal class Routine
		{
			public GameObject owner;
			public IEnumerator body;
			public double resumeAt;
			public int frame;
		}

		static readonly List<KeyValuePair<string, Action>> levels = new List<KeyValuePair<string, Action>>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<GameObject> doomed = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static string requested;
		static double time;
		static int frame;

		static float[] nextClick;
		static string nextTap;
		static KeyCode? nextKey;
		static float[] click;
		internal static bool mouseDown;
		internal static KeyCode? key;

		/// <summary>
		/// What the last frame drew, in the order of the GUI calls.
		/// </summary>
		public static List<Drawn> LastScreen { get; private set; } = new List<Drawn>();

		/// <summary>
		/// Levels are numbered in the order of registration.
		/// </summary>
		public static void AddLevel(string name, Action build)
		{
			levels.Add(new KeyValuePair<string, Action>(name, build));
		}

		internal static string LevelName(int index)
		{
			return levels[index].Key;
		}

		/// <summary>
		/// Destroys every object and runs the level's builder.
		/// </summary>
		public static void Load(string name)
		{
			foreach (GameObject go in objects)
			{
				go.destroyed = true;
			}
			objects.Clear();
			routines.Clear();
			int index = levels.FindIndex(level => level.Key == name);
			Application.loadedLevel = index;
			Application.loadedLevelName = name;
			levels[index].Value();
		}

		/// <summary>
		/// A click at a screen point, in pixels from the top left, in the next frame.
		/// </summary>
		public static void Click(float x, float y)
		{
			nextClick = new float[] { x, y };
		}

		/// <summary>
		/// A click on the named active object in the next frame; false where no active object has
		/// that name.
		/// </summary>
		public static bool Tap(string name)
		{
			if (GameObject.Find(name) == null)
			{
				return false;
			}
			nextTap = name;
			return true;
		}

		public static void Key(KeyCode pressed)
		{
			nextKey = pressed;
		}

		public static void Run(int frames, float length)
		{
			for (int i = 0; i < frames; i++)
			{
				Frame(length);
			}
		}

		static void Frame(float length)
		{
			Time.deltaTime = length * Time.timeScale;
			time += Time.deltaTime;
			frame++;
			click = nextClick;
			key = nextKey;
			string tap = nextTap;
			mouseDown = click != null || tap != null;
			nextClick = null;
			nextKey = null;
			nextTap = null;

			List<GameObject> live = objects.FindAll(go => go.active);
			foreach (GameObject go in live)
			{
				foreach (MonoBehaviour behaviour in Behaviours(go))
				{
					if (!behaviour.started)
					{
						behaviour.started = true;
						Send(behaviour, "Start");
					}
				}
			}
			GameObject tapped = tap == null ? null : GameObject.Find(tap);
			if (tapped != null && tapped.GetComponent<Collider>() != null && tapped.GetComponent<Collider>().enabled)
			{
				Each(new List<GameObject> { tapped }, "OnMouseOver");
			}
			Each(live, "Update");
			foreach (Routine routine in routines.ToArray())
			{
				if (routine.owner.destroyed)
				{
					routines.Remove(routine);
				}
				else if (routine.frame < frame && time >= routine.resumeAt)
				{
					routines.Remove(routine);
					Step(routine);
				}
			}
			LastScreen = new List<Drawn>();
			Each(live, "OnGUI");

			foreach (GameObject go in doomed)
			{
				go.destroyed = true;
				objects.Remove(go);
			}
			doomed.Clear();
			if (requested != null)
			{
				string level = requested;
				requested = null;
				Load(level);
			}
			click = null;
			key = null;
			mouseDown = false;
		}

		static IEnumerable<MonoBehaviour> Behaviours(GameObject go)
		{
			foreach (Component component in go.components.ToArray())
			{
				MonoBehaviour behaviour = component as MonoBehaviour;
				if (behaviour != null && behaviour.enabled)
				{
					yield return behaviour;
				}
			}
		}

		static void Each(List<GameObject> targets, string message)
		{
			foreach (GameObject go in targets)
			{
				foreach (MonoBehaviour behaviour in Behaviours(go))
				{
					if (go.active && !go.destroyed && behaviour.started)
					{
						Send(behaviour, message);
					}
				}
			}
		}

		/// <summary>
		/// Calls the named method, private ones too, where the component has it. An exception is
		/// logged, and the frame goes on.
		/// </summary>
		internal static void Send(Component target, string message)
		{
			Type type = target.GetType();
			string signature = type.FullName + "." + message;
			MethodInfo method;
			if (!methods.TryGetValue(signature, out method))
			{
				method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
				methods[signature] = method;
			}
			if (method == null)
			{
				return;
			}
			try
			{
				method.Invoke(target, null);
			}
			catch (TargetInvocationException e)
			{
				Log(e.InnerException, signature);
			}
		}

		static void Log(Exception e, string where)
		{
			Debug.Log(e.GetType().Name + ": " + e.Message + " (" + where + ")");
		}

		/// <summary>
		/// Runs a coroutine to its next yield, and keeps it until its wait runs out.
		/// </summary>
		internal static void Step(Routine routine)
		{
			try
			{
				if (!routine.body.MoveNext())
				{
					return;
				}
			}
			catch (Exception e)
			{
				Log(e, routine.body.GetType().Name);
				return;
			}
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.resumeAt = time + (wait == null ? 0 : wait.seconds);
			routine.frame = frame;
			routines.Add(routine);
		}

		internal static void Draw(string kind, string text, Rect rect)
		{
			LastScreen.Add(new Drawn { kind = kind, text = text, rect = rect });
		}

		/// <summary>
		/// True where the rect holds the frame's click, which is then spent.
		/// </summary>
		internal static bool Press(Rect rect)
		{
			if (click == null || click[0] < rect.x || click[0] >= rect.x + rect.width || click[1] < rect.y || click[1] >= rect.y + rect.height)
			{
				return false;
			}
			click = null;
			return true;
		}
	}
}
