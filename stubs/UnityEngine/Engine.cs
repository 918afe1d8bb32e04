// Stand-in for the Unity engine's player loop and its static services (Time, Application, Input,
// Debug, WaitForSeconds). Engine is the host's side: it registers scene builders, loads scenes
// and runs frames at a fixed step.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject> ();
		static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action> ();
		static bool building;
		static int pendingLevel = -1;
		internal static int frameCount;
		public static float step = 0.02f;

		public static void RegisterScene (int index, Action build) => scenes [index] = build;

		// Destroys the scene's objects (their coroutines stop with them), builds scene index,
		// then wakes its active objects once the builder has wired them all.
		public static void LoadScene (int index)
		{
			foreach (GameObject g in objects) {
				g.destroyed = true;
				g.components.ForEach (c => c.destroyed = true);
			}
			objects = new List<GameObject> ();
			pendingLevel = -1;
			Application.loadedLevel = index;
			Time.timeSinceLevelLoad = 0;
			building = true;
			try {
				scenes [index] ();
			} finally {
				building = false;
			}
			AwakeActive ();
		}

		internal static void RequestLoad (int index) => pendingLevel = index;

		// An object outside the scene, to be copied by Instantiate (a vehicle, say).
		public static GameObject Prefab (string name) => new GameObject (name) { isPrefab = true };

		static GameObject Root (GameObject g) => g.transform.parent == null ? g : Root (g.transform.parent.gameObject);

		internal static IEnumerable<GameObject> Active () => objects.Where (g => !g.destroyed && !Root (g).isPrefab && g.activeInHierarchy);

		internal static void AwakeActive ()
		{
			if (building)
				return;
			foreach (MonoBehaviour script in Object.FindObjectsOfType<MonoBehaviour> ())
				if (!script.awoken) {
					script.awoken = true;
					script.Call ("Awake");
				}
		}

		public static void Run (float seconds)
		{
			for (int i = (int)Math.Round (seconds / step); i > 0; i--)
				Frame ();
		}

		// Start before a script's first Update, then every Update, the coroutines and every
		// LateUpdate; a requested scene loads at the end of the frame.
		static void Frame ()
		{
			frameCount++;
			Time.deltaTime = step * Time.timeScale;
			Time.timeSinceLevelLoad += Time.deltaTime;
			MonoBehaviour[] scripts = Object.FindObjectsOfType<MonoBehaviour> ();
			foreach (MonoBehaviour script in scripts)
				if (script.enabled && !script.started) {
					script.started = true;
					script.Call ("Start");
				}
			foreach (MonoBehaviour script in scripts)
				if (Runs (script))
					script.Call ("Update");
			foreach (GameObject g in objects.ToArray ())
				foreach (MonoBehaviour script in g.components.OfType<MonoBehaviour> ().ToArray ())
					if (!script.destroyed)
						script.StepRoutines ();
			foreach (MonoBehaviour script in scripts)
				if (Runs (script))
					script.Call ("LateUpdate");
			if (pendingLevel >= 0)
				LoadScene (pendingLevel);
		}

		static bool Runs (MonoBehaviour script) => script && script.started && script.enabled && script.gameObject.activeInHierarchy;

		internal static GameObject Copy (GameObject original)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object> ();
			GameObject copy = Clone (original, null, map);
			copy.name = original.name + "(Clone)";
			foreach (Component c in map.Values.OfType<Component> ())
				for (Type t = c.GetType (); t != typeof (Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields (BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
						if (f.GetValue (c) is Object o && map.TryGetValue (o, out Object mapped))
							f.SetValue (c, mapped);
			return copy;
		}

		static GameObject Clone (GameObject g, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject (g.name) { tag = g.tag, active = g.active };
			map [g] = copy;
			map [g.transform] = copy.transform;
			copy.transform.position = g.transform.position;
			copy.transform.localScale = g.transform.localScale;
			copy.transform.parent = parent;
			foreach (Component c in g.components.Where (c => !(c is Transform))) {
				Component cc = c.Clone ();
				copy.Attach (cc);
				map [c] = cc;
			}
			foreach (Transform child in g.transform.children.ToArray ())
				Clone (child.gameObject, copy.transform, map);
			return copy;
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
		public static float timeScale = 1;
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		// The device's network state; the host may set it.
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

		// Takes effect at the end of the frame.
		public static void LoadLevel (int index) => Engine.RequestLoad (index);

		public static void OpenURL (string url) => Console.WriteLine ("OpenURL " + url);
	}

	public static class Input
	{
		// The device's tilt; the host may set it.
		public static Vector3 acceleration { get; set; }
	}

	public static class Debug
	{
		public static void Log (object message) => Console.WriteLine (message);
		public static void LogError (object message) => Console.WriteLine ("Error: " + message);
		public static void LogException (Exception e) => Console.WriteLine ("Exception: " + e);
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds) => this.seconds = seconds;
	}
}
