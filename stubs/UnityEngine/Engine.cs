// Stand-in for the Unity engine: the frame loop, messages, coroutines, destruction and level
// loading, with time, input and the other static services that the game's scripts call. The host
// (example/) builds a level, feeds Input and calls Engine.Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>While true, new objects are prefabs: kept out of the scene, to be cloned.</summary>
		public static bool makingPrefabs;

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<(Object obj, double at)> destroyAt = new List<(Object, double)>();
		static List<(MonoBehaviour owner, IEnumerator routine, double wake, int frame)> routines =
			new List<(MonoBehaviour, IEnumerator, double, int)>();
		internal static double now;
		static int frame;

		internal static List<T> all<T>() => objects.SelectMany(g => g.components.OfType<T>()).ToList();

		/// <summary>Calls the message's method, private or public, on a MonoBehaviour that has one.</summary>
		internal static void send(Component c, string message, params object[] args)
		{
			MethodInfo m = c is MonoBehaviour ? c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) : null;
			m?.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		internal static void sendAll(GameObject g, string message, params object[] args)
		{
			foreach (Component c in g.components.ToList()) send(c, message, args);
		}

		internal static void awake(GameObject g)
		{
			sendAll(g, "Awake");
			foreach (Transform child in g.transform.children.ToList()) awake(child.gameObject);
		}

		internal static GameObject clone(GameObject original, Transform parent)
		{
			GameObject g = new GameObject(original.name) { tag = original.tag };
			g.transform.attach(parent);
			g.transform.localPosition = original.transform.localPosition;
			g.transform.localRotation = original.transform.localRotation;
			foreach (Component c in original.components)
			{
				Component copy = (Component)c.copy();
				copy.gameObject = g;
				if (copy is MonoBehaviour m) m.started = false;
				g.components.Add(copy);
			}
			foreach (Transform child in original.transform.children) clone(child.gameObject, g.transform);
			return g;
		}

		internal static void resume(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext())
				routines.Add((owner, routine, routine.Current is WaitForSeconds w ? now + w.seconds : now, frame));
		}

		static void kill(Object o)
		{
			o.destroyed = true;
			if (o is GameObject g)
			{
				objects.Remove(g);
				g.transform.destroyed = true;
				foreach (Component c in g.components) c.destroyed = true;
				foreach (Transform child in g.transform.children) kill(child.gameObject);
			}
			else if (o is Component c)
			{
				c.gameObject.components.Remove(c);
			}
		}

		/// <summary>
		/// One frame of 0.02 s: Start where due, physics, OnMouseDown, Update, coroutines, then
		/// destruction and a requested level load.
		/// </summary>
		public static void Frame()
		{
			frame++;
			Time.deltaTime = 0.02f * Time.timeScale;
			now += Time.deltaTime;
			foreach (MonoBehaviour b in all<MonoBehaviour>().Where(b => !b.started))
			{
				b.started = true;
				send(b, "Start");
			}
			if (Time.timeScale > 0) Physics.step(Time.deltaTime);
			Camera cam = Camera.main;
			if (Input.GetKeyDown(KeyCode.Mouse0) && cam != null && Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out RaycastHit hit))
				sendAll(hit.collider.gameObject, "OnMouseDown");
			foreach (MonoBehaviour b in all<MonoBehaviour>().Where(b => b.started && b.enabled)) send(b, "Update");
			foreach (var r in routines.ToList().Where(r => r.frame < frame && r.wake <= now + 1e-6))
			{
				routines.Remove(r);
				if (r.owner != null) resume(r.owner, r.routine);
			}
			foreach (var d in destroyAt.ToList().Where(d => d.at <= now + 1e-6))
			{
				destroyAt.Remove(d);
				kill(d.obj);
			}
			Input.down.Clear();
			if (Application.pending >= 0 && Application.pending < Application.levels.Count)
			{
				foreach (GameObject g in objects.ToList()) kill(g);
				routines.Clear();
				destroyAt.Clear();
				Application.loadedLevelName = Application.levels[Application.pending].name;
				Action build = Application.levels[Application.pending].build;
				Application.pending = -1;
				build();
			}
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
		public static float time => (float)Engine.now;
	}

	public enum KeyCode
	{
		None,
		Space,
		D,
		Mouse0
	}

	/// <summary>Fed by the host: the keys held, those pressed this frame, the axes and the pointer.</summary>
	public static class Input
	{
		public static HashSet<KeyCode> held = new HashSet<KeyCode>();
		public static HashSet<KeyCode> down = new HashSet<KeyCode>();
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Vector3 mousePosition;

		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static bool GetKey(string name) => GetKey(Enum.Parse<KeyCode>(name, true));
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0;
		public static float GetAxisRaw(string axisName) => GetAxis(axisName);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.Error.WriteLine(message);

		public static void DrawRay(Vector3 start, Vector3 dir, Color color)
		{
		}
	}

	public class Random
	{
		static System.Random rnd = new System.Random();

		public static int Range(int min, int max) => rnd.Next(min, max);
	}

	public static class Application
	{
		/// <summary>The levels that the host registers, by index and name.</summary>
		public static List<(string name, Action build)> levels = new List<(string, Action)>();
		internal static int pending = -1;

		public static bool isEditor => false;
		public static string loadedLevelName = "";

		/// <summary>At the end of the frame every scene object is destroyed and the level is built.</summary>
		public static void LoadLevel(int index) => pending = index;
		public static void LoadLevel(string name) => pending = levels.FindIndex(l => l.name == name);
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class MissingReferenceException : Exception
	{
		public MissingReferenceException(string message) : base(message)
		{
		}
	}
}

namespace UnityEngine.Networking
{
}

namespace UnityEngine.EventSystems
{
}
