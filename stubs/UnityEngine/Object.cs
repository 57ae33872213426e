// Stand-in for UnityEngine's object model (Object, GameObject, Component, Transform, Behaviour,
// MonoBehaviour): written from the game's calls, with Unity's null-equality of destroyed objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	[Flags] public enum HideFlags { None = 0, HideInHierarchy = 1, DontSave = 52, HideAndDontSave = 61 }

	public class Object
	{
		string objectName = "";
		public virtual string name { get { return objectName; } set { objectName = value; } }
		public HideFlags hideFlags;
		internal bool destroyed;

		static bool IsNull (Object o) { return ReferenceEquals (o, null) || o.destroyed; }
		public static bool operator == (Object a, Object b)
		{
			if (IsNull (a) || IsNull (b)) return IsNull (a) && IsNull (b);
			return ReferenceEquals (a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return !IsNull (o); }
		public override bool Equals (object other) { return other is Object o ? this == o : other == null && destroyed; }
		public override int GetHashCode () { return base.GetHashCode (); }
		public override string ToString () { return name; }

		public static T Instantiate<T> (T original) where T : Object { return (T)Cloner.Clone (original); }
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object
		{
			T copy = Instantiate (original);
			Transform t = copy is GameObject g ? g.transform : (copy as Component)?.transform;
			if (t != null) { t.position = position; t.rotation = rotation; }
			return copy;
		}
		public static Object Instantiate (Object original) { return Cloner.Clone (original); }
		public static void Destroy (Object obj) { if (!IsNull (obj)) Engine.destroyQueue.Add (obj); }
		public static void DontDestroyOnLoad (Object obj)
		{
			GameObject g = obj as GameObject ?? (obj as Component)?.gameObject;
			if (g != null) g.transform.root.gameObject.keep = true;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool keep;
		internal bool active = true;
		public RectTransform transform { get; }

		public GameObject () : this ("New Game Object") { }
		public GameObject (string name)
		{
			this.name = name;
			// Every object gets a RectTransform in this stub, so GetComponent<RectTransform> finds
			// one on any object; Unity gives a plain Transform to an object made in code.
			transform = new RectTransform { gameObject = this };
			components.Add (transform);
			Engine.roots.Add (transform);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value)
		{
			if (active == value) return;
			bool was = activeInHierarchy;
			active = value;
			Engine.HierarchyChanged (this, was);
		}

		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof (T)); }
		public Component AddComponent (Type type)
		{
			var c = (Component)Activator.CreateInstance (type, true);
			c.gameObject = this;
			components.Add (c);
			if (activeInHierarchy) Engine.Activate (c);
			return c;
		}
		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }
		public T[] GetComponents<T> () { return components.OfType<T> ().ToArray (); }
		public T[] GetComponentsInChildren<T> ()
		{
			var found = new List<T> ();
			Collect (transform, found);
			return found.ToArray ();
		}
		static void Collect<T> (Transform t, List<T> found)
		{
			if (!t.gameObject.activeInHierarchy) return;
			found.AddRange (t.gameObject.components.OfType<T> ());
			foreach (Transform child in t.children.ToList ()) Collect (child, found);
		}

		/// <summary>
		/// A name containing '/' matches only an object literally named so, whereas Unity walks
		/// such a name as a path down from a root.
		/// </summary>
		public static GameObject Find (string name)
		{
			foreach (Transform root in Engine.roots.ToList ()) {
				if (root.gameObject.hideFlags != HideFlags.None) continue;
				GameObject found = FindIn (root, name);
				if (found != null) return found;
			}
			return null;
		}
		static GameObject FindIn (Transform t, string name)
		{
			if (!t.gameObject.activeInHierarchy) return null;
			if (t.name == name) return t.gameObject;
			foreach (Transform child in t.children) {
				GameObject found = FindIn (child, name);
				if (found != null) return found;
			}
			return null;
		}

		/// <summary>
		/// A method that no script on the object declares is skipped silently; Unity's default,
		/// SendMessageOptions.RequireReceiver, logs an error when there is no receiver.
		/// </summary>
		public void SendMessage (string methodName, object value = null)
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToList ())
				b.Call (methodName, value == null ? new object[0] : new[] { value });
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public RectTransform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
		public T[] GetComponentsInChildren<T> () { return gameObject.GetComponentsInChildren<T> (); }
		internal virtual void OnActivated () { }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field in this stub: setting it runs no OnEnable or OnDisable, unlike Unity's
		/// enabled property.
		/// </summary>
		public bool enabled = true;
		public bool isActiveAndEnabled { get { return enabled && gameObject.activeInHierarchy; } }
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform> ();
		internal Transform parentT;
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion rotation = Quaternion.identity;

		/// <summary>
		/// World position is the sum of local positions up the parent chain, ignoring the parents'
		/// rotation and scale, which Unity applies; rotation is stored as given and not combined
		/// with the parent's.
		/// </summary>
		public Vector3 position {
			get { return parentT == null ? localPosition : parentT.position + localPosition; }
			set { localPosition = parentT == null ? value : value - parentT.position; }
		}
		public Transform root { get { return parentT == null ? this : parentT.root; } }
		public Transform parent { get { return parentT; } set { SetParent (value, true); } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) { return children [index]; }

		public void SetParent (Transform p, bool worldPositionStays = true)
		{
			bool was = gameObject.activeInHierarchy;
			Vector3 world = position;
			if (parentT != null) parentT.children.Remove (this); else Engine.roots.Remove (this);
			parentT = p;
			if (p != null) p.children.Add (this); else Engine.roots.Add (this);
			if (worldPositionStays) position = world;
			Engine.HierarchyChanged (gameObject, was);
		}

		public Transform Find (string path)
		{
			Transform t = this;
			foreach (string part in path.Split ('/')) {
				t = t.children.FirstOrDefault (c => c.name == part);
				if (t == null) return null;
			}
			return t;
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 offsetMin, offsetMax, sizeDelta;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		internal readonly List<Engine.Routine> routines = new List<Engine.Routine> ();

		internal MethodInfo Method (string name, int args = -1)
		{
			for (Type t = GetType (); t != null && t != typeof (MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && (args < 0 || m.GetParameters ().Length == args)) return m;
			return null;
		}
		internal object Call (string name, params object[] args)
		{
			MethodInfo m = Method (name, args.Length);
			if (m == null) return null;
			try {
				return m.Invoke (this, args);
			} catch (TargetInvocationException e) {
				Engine.Print ("error", e.InnerException.GetType ().Name + ": " + e.InnerException.Message + " in " + GetType ().Name + "." + name + Engine.Where (e.InnerException));
				return null;
			}
		}

		public static void print (object message) { Debug.Log (message); }

		public Coroutine StartCoroutine (string methodName, object value = null)
		{
			object e = value == null ? Call (methodName) : Call (methodName, value);
			return StartCoroutine (methodName, e as IEnumerator);
		}
		public Coroutine StartCoroutine (IEnumerator routine) { return StartCoroutine (null, routine); }
		Coroutine StartCoroutine (string name, IEnumerator routine)
		{
			if (routine == null) return null;
			var r = new Engine.Routine { owner = this, name = name, body = routine };
			routines.Add (r);
			Engine.Step (r);
			return new Coroutine ();
		}
		public void StopCoroutine (string methodName) { routines.RemoveAll (r => r.name == methodName); }
		public void StopAllCoroutines () { routines.Clear (); }

		public void Invoke (string methodName, float time)
		{
			Engine.invokes.Add (new Engine.Pending { owner = this, method = methodName, due = Time.now + time });
		}
	}

	public class Coroutine { }
	public class YieldInstruction { }
	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}
}
