// Stand-in for the Unity 4 engine, which cannot be had here: not Unity's code. Objects and
// their components, with only the members that the game's scripts call. Host.cs runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>
		/// Makes a new active object with new components of the same types as the original's, at
		/// the given place.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			if (original == null)
			{
				throw new ArgumentException("The Object you want to instantiate is null.");
			}
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			foreach (Component component in source.components)
			{
				if (!(component is Transform))
				{
					copy.AddComponent(component.GetType());
				}
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		/// <summary>
		/// The object goes at the end of the frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			Host.doomed.Add((GameObject)obj);
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> found = new List<T>();
			foreach (GameObject go in Host.objects)
			{
				if (!go.active)
				{
					continue;
				}
				if (go is T)
				{
					found.Add(go as T);
				}
				foreach (Component component in go.components)
				{
					if (component is T)
					{
						found.Add(component as T);
					}
				}
			}
			return found.ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		internal bool destroyed;

		public GameObject(string name) : this(name, true)
		{
		}

		/// <summary>
		/// An object outside the level, such as a template from Resources.Load, gets no messages.
		/// </summary>
		internal GameObject(string name, bool inLevel)
		{
			this.name = name;
			transform = (Transform)AddComponent(typeof(Transform));
			if (inLevel)
			{
				Host.objects.Add(this);
			}
		}

		public Transform transform { get; private set; }

		public void SetActive(bool value)
		{
			active = value;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		/// <summary>
		/// Adds the types that RequireComponent names first, where the object lacks them.
		/// </summary>
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (GetComponent(required.type) == null)
				{
					AddComponent(required.type);
				}
			}
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		Component GetComponent(Type type)
		{
			return components.Find(type.IsInstanceOfType);
		}

		public static GameObject Find(string name)
		{
			return Host.objects.Find(go => go.active && go.name == name);
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			foreach (Component component in components.ToArray())
			{
				Host.Send(component, methodName);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		// Unity 4's shortcuts to the object's own components.
		public AudioSource audio
		{
			get { return GetComponent<AudioSource>(); }
		}

		public Renderer renderer
		{
			get { return GetComponent<Renderer>(); }
		}

		public Collider collider
		{
			get { return GetComponent<Collider>(); }
		}

		public Camera camera
		{
			get { return GetComponent<Camera>(); }
		}
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		/// <summary>
		/// Runs the routine to its first yield at once; Host resumes it in later frames.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Host.Step(new Host.Routine { owner = gameObject, body = routine });
		}
	}

	/// <summary>
	/// Rotation is not modelled: Translate moves along the world axes and LookAt changes nothing.
	/// </summary>
	public class Transform : Component
	{
		public Vector3 position { get; set; }
		public Quaternion rotation { get; set; }

		public void Translate(Vector3 translation)
		{
			position = position + translation;
		}

		public void LookAt(Vector3 worldPosition)
		{
		}
	}
}
