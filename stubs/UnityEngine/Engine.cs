// Stand-in for the Unity player loop: one frame is physics, Start, Update, coroutines, Invoke,
// then the end of the frame (scene load, destroys). The console player and the tests drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Routine { public MonoBehaviour owner; public string name; public IEnumerator body; public int frame; public double time; }
		internal class Pending { public MonoBehaviour owner; public string method; public double due; }

		internal static readonly List<Transform> roots = new List<Transform> ();
		internal static readonly List<Object> destroyQueue = new List<Object> ();
		internal static readonly List<Pending> invokes = new List<Pending> ();
		static readonly HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)> ();
		static int pendingScene = -1;

		/// <summary>Where printed lines go as they happen (the player sets the console).</summary>
		public static TextWriter Out;
		/// <summary>Every line printed since Start.</summary>
		public static readonly List<string> Lines = new List<string> ();
		public static bool QuitRequested { get; internal set; }
		public static string GameDirectory { get; private set; }
		public static IEnumerable<GameObject> Roots { get { return roots.Select (t => t.gameObject).Where (g => g.hideFlags == HideFlags.None).ToList (); } }

		/// <summary>Ends whatever ran before, runs the game's [RuntimeInitializeOnLoadMethod] methods and loads scene 0.</summary>
		public static void Start (Assembly game, int seed)
		{
			foreach (Transform t in roots.ToList ()) DestroyNow (t.gameObject);
			roots.Clear (); destroyQueue.Clear (); invokes.Clear (); contacts.Clear (); Lines.Clear ();
			pendingScene = -1; QuitRequested = false;
			Time.Reset (); Input.Reset (); PlayerPrefs.Reload (); Resources.Clear (); SceneManager.Reset ();
			AndroidJavaClass.Reset (); Random.InitState (seed);
			GameDirectory = Path.GetDirectoryName (game.Location);
			foreach (Type type in game.GetTypes ())
				foreach (MethodInfo m in type.GetMethods (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
					if (m.GetCustomAttribute<RuntimeInitializeOnLoadMethodAttribute> () != null) m.Invoke (null, null);
			LoadNow (0);
			FlushDestroys ();
		}

		public static void Print (string prefix, string text)
		{
			string line = prefix + ": " + text;
			Lines.Add (line);
			Out?.WriteLine (line);
		}

		internal static string Where (Exception e)
		{
			string frame = (e.StackTrace ?? "").Split ('\n').FirstOrDefault (l => l.Contains (".cs:")) ?? "";
			int at = frame.LastIndexOf (Path.DirectorySeparatorChar);
			return at < 0 ? "" : " (" + frame.Substring (at + 1).Trim () + ")";
		}

		/// <summary>
		/// Physics runs exactly once per frame here, not on Unity's fixed timestep.
		/// </summary>
		public static void Frame ()
		{
			Time.Advance ();
			Physics ();
			List<MonoBehaviour> all = Behaviours ();
			foreach (MonoBehaviour b in all)
				if (!b.started && b.isActiveAndEnabled) { b.started = true; b.Call ("Start"); }
			foreach (MonoBehaviour b in all)
				if (b.started && b.isActiveAndEnabled) b.Call ("Update");
			foreach (MonoBehaviour b in all)
				foreach (Routine r in b.routines.ToList ())
					if (b.routines.Contains (r) && b.gameObject.activeInHierarchy && (r.frame > 0 ? Time.frameCount >= r.frame : Time.now + 1e-3 >= r.time)) Step (r);
			foreach (Pending p in invokes.ToList ())
				if (p.due <= Time.now + 1e-3) {
					invokes.Remove (p);
					if (p.owner) p.owner.Call (p.method);
				}
			Input.EndFrame ();
			if (pendingScene >= 0) {
				int scene = pendingScene;
				pendingScene = -1;
				LoadNow (scene);
			}
			FlushDestroys ();
		}

		static void FlushDestroys ()
		{
			foreach (Object o in destroyQueue.ToList ()) DestroyNow (o);
			destroyQueue.Clear ();
		}

		public static void Run (float seconds)
		{
			for (int i = 0; i < Math.Round (seconds * 30); i++) Frame ();
		}

		static List<MonoBehaviour> Behaviours ()
		{
			var all = new List<MonoBehaviour> ();
			foreach (Transform root in roots.ToList ()) all.AddRange (root.gameObject.GetComponentsInChildren<MonoBehaviour> ());
			return all;
		}

		internal static void Step (Routine r)
		{
			bool more;
			try {
				more = r.body.MoveNext ();
			} catch (Exception e) {
				Print ("error", e.GetType ().Name + ": " + e.Message + " in coroutine " + r.name + Where (e));
				more = false;
			}
			if (!more) { r.owner.routines.Remove (r); return; }
			// Any yielded value other than WaitForSeconds, including a nested coroutine or
			// WaitForEndOfFrame, resumes on the next frame. Unity would wait for a nested
			// coroutine to finish.
			if (r.body.Current is WaitForSeconds w) { r.frame = 0; r.time = Time.now + w.seconds; } else r.frame = Time.frameCount + 1;
		}

		internal static void RequestScene (int index) { pendingScene = index; }

		static void LoadNow (int index)
		{
			foreach (Transform t in roots.ToList ())
				if (!t.gameObject.keep) DestroyNow (t.gameObject);
			Print ("scene", "loaded " + index);
			SceneManager.Raise (index);
		}

		internal static void HierarchyChanged (GameObject g, bool was)
		{
			bool now = g.activeInHierarchy;
			if (!was && now) ActivateTree (g.transform);
			else if (was && !now) DeactivateTree (g.transform);
		}

		internal static void ActivateTree (Transform t)
		{
			if (!t.gameObject.active || t.gameObject.destroyed) return;
			foreach (Component c in t.gameObject.components.ToList ()) Activate (c);
			foreach (Transform child in t.children.ToList ()) ActivateTree (child);
		}

		internal static void Activate (Component c)
		{
			if (!c.gameObject.activeInHierarchy) return;
			if (c is MonoBehaviour m) {
				if (!m.awoken) { m.awoken = true; m.Call ("Awake"); }
				if (m.enabled && m.gameObject.activeInHierarchy) m.Call ("OnEnable");
			} else c.OnActivated ();
		}

		static void DeactivateTree (Transform t)
		{
			if (!t.gameObject.active) return;
			foreach (MonoBehaviour m in t.gameObject.components.OfType<MonoBehaviour> ()) { m.routines.Clear (); if (m.enabled) m.Call ("OnDisable"); }
			foreach (Transform child in t.children.ToList ()) DeactivateTree (child);
		}

		/// <summary>
		/// Unlike Unity, destroying calls neither OnDisable nor OnDestroy. Objects and components
		/// are only marked destroyed and their coroutines dropped.
		/// </summary>
		static void DestroyNow (Object o)
		{
			if (o.destroyed) return;
			if (o is Component c && !(o is Transform)) {
				c.gameObject.components.Remove (c);
				Mark (c);
				return;
			}
			GameObject g = o as GameObject ?? ((Component)o).gameObject;
			if (g.transform.parentT != null) g.transform.parentT.children.Remove (g.transform); else roots.Remove (g.transform);
			MarkTree (g.transform);
		}

		static void MarkTree (Transform t)
		{
			t.gameObject.destroyed = true;
			foreach (Component c in t.gameObject.components) Mark (c);
			foreach (Transform child in t.children) MarkTree (child);
		}

		static void Mark (Component c)
		{
			c.destroyed = true;
			if (c is MonoBehaviour m) m.routines.Clear ();
		}

		static void Physics ()
		{
			var colliders = new List<Collider2D> ();
			foreach (Transform root in roots.ToList ()) colliders.AddRange (root.gameObject.GetComponentsInChildren<Collider2D> ().Where (c => c.enabled));
			var now = new HashSet<(Collider2D, Collider2D)> ();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
					if (colliders [i].Overlaps (colliders [j])) now.Add ((colliders [i], colliders [j]));
			// Only enter messages are sent, to both objects of each new pair. Unity also sends
			// trigger-stay and trigger-exit messages, which never happen here.
			foreach (var pair in now.Where (p => !contacts.Contains (p)).ToList ()) {
				pair.Item1.gameObject.SendMessage ("OnTriggerEnter2D", pair.Item2);
				pair.Item2.gameObject.SendMessage ("OnTriggerEnter2D", pair.Item1);
			}
			contacts.Clear ();
			contacts.UnionWith (now);
		}
	}

	static class Cloner
	{
		public static Object Clone (Object original)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object> (ReferenceEqualityComparer.Instance);
			GameObject copy = CopyTree (source.transform, null, map);
			foreach (var pair in map)
				if (pair.Value is Component c && !(c is Transform)) CopyFields ((Component)pair.Key, c, map);
			copy.name = source.name + "(Clone)";
			if (copy.activeInHierarchy) Engine.ActivateTree (copy.transform);
			return map [original];
		}

		static GameObject CopyTree (Transform t, Transform parent, Dictionary<Object, Object> map)
		{
			var g = new GameObject (t.name) { active = t.gameObject.active };
			if (parent != null) {
				Engine.roots.Remove (g.transform);
				parent.children.Add (g.transform);
				g.transform.parentT = parent;
			}
			RectTransform from = (RectTransform)t, to = g.transform;
			to.localPosition = from.localPosition; to.localScale = from.localScale; to.rotation = from.rotation;
			to.offsetMin = from.offsetMin; to.offsetMax = from.offsetMax; to.sizeDelta = from.sizeDelta;
			map [t.gameObject] = g;
			map [t] = to;
			foreach (Component c in t.gameObject.components.Where (c => !(c is Transform))) {
				var copy = (Component)Activator.CreateInstance (c.GetType (), true);
				copy.gameObject = g;
				g.components.Add (copy);
				map [c] = copy;
			}
			foreach (Transform child in t.children) CopyTree (child, g.transform, map);
			return g;
		}

		// Engine components keep all their state; a script keeps its serialized fields (public or
		// [SerializeField]), as Unity copies them, with references into the copied hierarchy remapped.
		static void CopyFields (Component from, Component to, Dictionary<Object, Object> map)
		{
			bool engine = from.GetType ().Assembly == typeof (Engine).Assembly;
			for (Type t = from.GetType (); t != typeof (Component); t = t.BaseType) {
				if (t == typeof (MonoBehaviour)) continue;
				foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (engine || f.IsPublic && f.GetCustomAttribute<NonSerializedAttribute> () == null || f.GetCustomAttribute<SerializeField> () != null)
						f.SetValue (to, Remap (f.GetValue (from), map));
			}
		}

		static object Remap (object value, Dictionary<Object, Object> map)
		{
			switch (value) {
			case Object o:
				return map.TryGetValue (o, out Object mapped) ? mapped : o;
			case Array a when typeof (Object).IsAssignableFrom (a.GetType ().GetElementType ()):
				var array = (Array)a.Clone ();
				for (int i = 0; i < array.Length; i++) array.SetValue (Remap (array.GetValue (i), map), i);
				return array;
			case IList list when value.GetType ().IsGenericType && typeof (Object).IsAssignableFrom (value.GetType ().GetGenericArguments () [0]):
				var copy = (IList)Activator.CreateInstance (value.GetType ());
				foreach (object item in list) copy.Add (Remap (item, map));
				return copy;
			case UnityEvent e:
				return e.Copy (o => (Object)Remap (o, map));
			// Unity copies serialized arrays, lists and nested classes. Here any other value, such
			// as an int array or a list of strings, is passed by reference, so the original and
			// the clone share it.
			default:
				return value;
			}
		}
	}
}
