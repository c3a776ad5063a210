// Stand-in for the Unity engine (a host program, not rebuilt): the scene's objects and components,
// and the frame loop that calls the scripts' Awake, Start and Update by name and runs coroutines.
// Only what the game's scripts call is here, plus the settings the example host sets.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Removes the object at once: a component leaves its GameObject, a GameObject leaves the
		/// scene with all its components, and neither is updated again.
		/// </summary>
		public static void Destroy (Object obj)
		{
			obj.Remove ();
		}

		public static Object FindObjectOfType (Type type)
		{
			return EngineLoop.objects.Select (o => o.GetComponent (type)).FirstOrDefault (c => c != null);
		}

		internal virtual void Remove ()
		{
		}
	}

	public class Component : Object
	{
		internal bool destroyed;

		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		internal override void Remove ()
		{
			destroyed = true;
			gameObject.components.Remove (this);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;

		// No object has a parent here, so the local position is the position.
		public Vector3 localPosition { get { return position; } set { position = value; } }
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		/// <summary>
		/// Runs the named method of this script up to its first yield now, and the rest on later frames.
		/// </summary>
		public void StartCoroutine (string methodName)
		{
			EngineLoop.StartCoroutine (this, (IEnumerator) EngineLoop.Call (this, methodName));
		}

		public static void print (object message)
		{
			Debug.Log (message);
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		private readonly Transform _transform;

		public GameObject (string name)
		{
			this.name = name;
			_transform = AddComponent<Transform> ();
			EngineLoop.objects.Add (this);
		}

		public Transform transform { get { return _transform; } }

		/// <summary>
		/// Adds the component and calls its Awake at once, as Unity does.
		/// </summary>
		public T AddComponent<T> () where T : Component, new ()
		{
			T component = new T ();
			component.name = name;
			component.gameObject = this;
			components.Add (component);
			EngineLoop.Call (component, "Awake");
			return component;
		}

		public Component GetComponent (Type type)
		{
			return components.Find (type.IsInstanceOfType);
		}

		internal override void Remove ()
		{
			foreach (Component component in components.ToArray ())
				component.Remove ();
			EngineLoop.objects.Remove (this);
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString ()
		{
			return string.Format (CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	/// <summary>
	/// The screen the host sets: a 1080x2160 phone at 480 dpi unless told otherwise.
	/// </summary>
	public static class Screen
	{
		public static int width { get; set; } = 1080;
		public static int height { get; set; } = 2160;
		public static float dpi { get; set; } = 480f;
	}

	public enum RuntimePlatform
	{
		OSXEditor,
		Android,
		IPhonePlayer
	}

	public static class Application
	{
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
	}

	/// <summary>
	/// The stand-in's own part, which Unity keeps inside its player: the frame loop, the file that
	/// keeps PlayerPrefs, and a restart of the game that keeps only that file.
	/// </summary>
	public static class EngineLoop
	{
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		private static readonly List<KeyValuePair<MonoBehaviour, IEnumerator>> coroutines = new List<KeyValuePair<MonoBehaviour, IEnumerator>> ();
		private static List<Action> nextFrame = new List<Action> ();

		public static string PlayerPrefsFile = "PlayerPrefs.txt";

		/// <summary>
		/// Lets an ad SDK's stand-in drop what it holds when the game restarts.
		/// </summary>
		internal static event Action Restarted;

		/// <summary>
		/// True when no coroutine runs and nothing waits for the next frame.
		/// </summary>
		public static bool Idle { get { return coroutines.Count == 0 && nextFrame.Count == 0; } }

		/// <summary>
		/// Runs the action at the start of the next frame, as an answer from outside the game arrives.
		/// </summary>
		internal static void Later (Action action)
		{
			nextFrame.Add (action);
		}

		/// <summary>
		/// One frame: what waited for it, then Start for each script not yet started, Update for
		/// each, then each coroutine whose yield is over. What is added during a frame joins the next.
		/// </summary>
		public static void Frame ()
		{
			List<Action> due = nextFrame;
			nextFrame = new List<Action> ();
			foreach (Action action in due)
				Run (action);

			List<MonoBehaviour> scripts = objects.SelectMany (o => o.components).OfType<MonoBehaviour> ().ToList ();
			foreach (MonoBehaviour script in scripts.Where (s => !s.started && !s.destroyed))
			{
				script.started = true;
				Call (script, "Start");
			}
			foreach (MonoBehaviour script in scripts.Where (s => !s.destroyed))
				Call (script, "Update");

			foreach (KeyValuePair<MonoBehaviour, IEnumerator> coroutine in coroutines.ToArray ())
			{
				WWW www = coroutine.Value.Current as WWW;
				if (coroutine.Key.destroyed)
					coroutines.Remove (coroutine);
				else if (www == null || www.isDone)
					Step (coroutine);
			}
		}

		/// <summary>
		/// Ends the game and starts it with an empty scene: only what PlayerPrefs saved stays.
		/// </summary>
		public static void Restart ()
		{
			objects.Clear ();
			coroutines.Clear ();
			nextFrame.Clear ();
			PlayerPrefs.Reload ();
			if (Restarted != null)
				Restarted ();
		}

		internal static void StartCoroutine (MonoBehaviour owner, IEnumerator routine)
		{
			if (routine != null)
				Step (new KeyValuePair<MonoBehaviour, IEnumerator> (owner, routine));
		}

		private static void Step (KeyValuePair<MonoBehaviour, IEnumerator> coroutine)
		{
			bool more = false;
			Run (() => more = coroutine.Value.MoveNext ());
			coroutines.Remove (coroutine);
			if (more)
				coroutines.Add (coroutine);
		}

		/// <summary>
		/// Calls the script's method of that name, private or not, if it has one.
		/// </summary>
		internal static object Call (Component script, string methodName)
		{
			MethodInfo method = script.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			object result = null;
			if (method != null)
				Run (() => result = method.Invoke (script, null));
			return result;
		}

		/// <summary>
		/// As in Unity, an exception in a script is logged and the game goes on.
		/// </summary>
		private static void Run (Action action)
		{
			try
			{
				action ();
			}
			catch (Exception e)
			{
				Debug.Log ("Exception: " + ((e as TargetInvocationException)?.InnerException ?? e));
			}
		}
	}
}
