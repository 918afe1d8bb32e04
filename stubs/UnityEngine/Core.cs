// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour,
// MonoBehaviour (messages and coroutines) and Transform. No renderer; Engine.cs runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object
	{
		public string name;
		internal bool destroyed;

		static bool Alive (Object o) => !ReferenceEquals (o, null) && !o.destroyed;

		// Absent and destroyed objects both count as null, as in the engine.
		public static implicit operator bool (Object o) => Alive (o);
		public static bool operator == (Object a, Object b) => Alive (a) || Alive (b) ? ReferenceEquals (a, b) : true;
		public static bool operator != (Object a, Object b) => !(a == b);
		public override bool Equals (object o) => ReferenceEquals (this, o);
		public override int GetHashCode () => base.GetHashCode ();

		// Copies a GameObject with its components and children; fields that point into the
		// original point into the copy. Awake runs at once on the copy.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = Engine.Copy ((GameObject)original);
			copy.transform.position = position;
			Engine.AwakeActive ();
			return copy;
		}

		public static T[] FindObjectsOfType<T> () where T : Object =>
			Engine.Active ().SelectMany (g => g.components.Cast<Object> ().Prepend (g)).OfType<T> ().ToArray ();

		public static T FindObjectOfType<T> () where T : Object => FindObjectsOfType<T> ().FirstOrDefault ();
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component> ();
		internal bool isPrefab;
		internal bool active = true;

		public Transform transform { get; }

		public GameObject (string name = "New Game Object")
		{
			this.name = name;
			transform = new Transform ();
			Attach (transform);
			Engine.objects.Add (this);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive (bool value)
		{
			active = value;
			if (value)
				Engine.AwakeActive ();
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			Attach (component);
			Engine.AwakeActive ();
			return component;
		}

		internal void Attach (Component component)
		{
			component.gameObject = this;
			components.Add (component);
		}

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

		public static GameObject FindGameObjectWithTag (string tag) => Engine.Active ().FirstOrDefault (g => g.tag == tag);

		public static GameObject Find (string name) => Engine.Active ().FirstOrDefault (g => g.name == name);

		// Calls the method on every script of this object that has it.
		public void SendMessage (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour> ().ToArray ())
				received |= script.Call (methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError ("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		internal virtual Component Clone () => (Component)MemberwiseClone ();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		class Routine
		{
			public IEnumerator body;
			public float wait;
			public int frame;
		}

		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();
		List<Routine> routines = new List<Routine> ();
		internal bool awoken, started;

		// Runs the routine up to its first yield; the frame loop resumes it after Update.
		public void StartCoroutine (IEnumerator routine)
		{
			Routine r = new Routine { body = routine };
			if (Advance (r))
				routines.Add (r);
		}

		public void StartCoroutine (string methodName) => StartCoroutine ((IEnumerator)Method (methodName).Invoke (this, null));

		bool Advance (Routine r)
		{
			try {
				if (!r.body.MoveNext ())
					return false;
			} catch (Exception e) {
				Debug.LogException (e);
				return false;
			}
			r.wait = r.body.Current is WaitForSeconds w ? w.seconds : 0;
			r.frame = Engine.frameCount;
			return true;
		}

		// WaitForSeconds counts scaled time, so at timeScale 0 only a wait of 0 ends.
		internal void StepRoutines ()
		{
			foreach (Routine r in routines.ToArray ()) {
				if (r.frame == Engine.frameCount)
					continue;
				r.wait -= Time.deltaTime;
				if (r.wait <= 0.0001f && !Advance (r))
					routines.Remove (r);
			}
		}

		MethodInfo Method (string name)
		{
			if (!methods.TryGetValue ((GetType (), name), out MethodInfo m))
				methods [(GetType (), name)] = m = GetType ().GetMethod (name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			return m;
		}

		// Calls a message method if this script has it; an exception is logged, as the engine does.
		internal bool Call (string name, object value = null)
		{
			MethodInfo m = Method (name);
			if (m == null)
				return false;
			try {
				m.Invoke (this, m.GetParameters ().Length == 0 ? null : new [] { value });
			} catch (TargetInvocationException e) {
				Debug.LogException (e.InnerException);
			}
			return true;
		}

		internal override Component Clone ()
		{
			MonoBehaviour copy = (MonoBehaviour)base.Clone ();
			copy.routines = new List<Routine> ();
			return copy;
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		internal readonly List<Transform> children = new List<Transform> ();
		Transform parentTransform;

		public Transform parent {
			get => parentTransform;
			set {
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
			}
		}
	}
}
