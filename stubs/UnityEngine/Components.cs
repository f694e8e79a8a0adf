// Stand-in for the Unity 4 engine, which cannot be had here: not Unity's code. The built-in
// components and assets that the game's scripts use, with only the members that they call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// A pinhole camera at its position looking along +z, with 60 degrees of vertical field of
	/// view on the screen's size.
	/// </summary>
	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				GameObject first = Host.objects.Find(go => go.active && go.GetComponent<Camera>() != null);
				return first == null ? null : first.GetComponent<Camera>();
			}
		}

		/// <summary>
		/// x and y in pixels from the bottom left, z the depth.
		/// </summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 offset = position - transform.position;
			float focal = Screen.height / 2f / (float)Math.Tan(Math.PI / 6);
			return new Vector3(Screen.width / 2f + offset.x * focal / offset.z, Screen.height / 2f + offset.y * focal / offset.z, offset.z);
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public bool isPlaying { get; private set; }

		/// <summary>
		/// Plays only while the source is enabled.
		/// </summary>
		public void Play()
		{
			if (enabled)
			{
				isPlaying = true;
			}
		}
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, int> integers = new Dictionary<string, int>();

		public void SetInteger(string name, int value)
		{
			integers[name] = value;
		}

		public int GetInteger(string name)
		{
			int value;
			integers.TryGetValue(name, out value);
			return value;
		}
	}

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class TextMesh : Component
	{
		public string text { get; set; }
	}

	public class AudioClip : Object
	{
	}

	public class Texture2D : Object
	{
	}

	public class Font : Object
	{
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public readonly Type type;

		public RequireComponent(Type requiredComponent)
		{
			type = requiredComponent;
		}
	}
}
