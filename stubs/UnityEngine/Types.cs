// Stand-in for UnityEngine's value types and services (vectors, colours, time, input, random,
// prefs, resources, audio, physics, camera, logging): only what the game's scripts call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2 (0, 0); } }
		public static Vector2 one { get { return new Vector2 (1, 1); } }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }
		/// <summary>
		/// Writes each part in full, as (0.3333333, 1); Unity formats each part with a fixed number
		/// of decimals.
		/// </summary>
		public override string ToString () { return "(" + x + ", " + y + ")"; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 one { get { return new Vector3 (1, 1, 1); } }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) { return a + (b - a) * Mathf.Clamp01 (t); }
		public override string ToString () { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		Vector3 euler;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; euler = Vector3.zero; }
		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }
		/// <summary>Kept as the angles given: the game only turns notes about z.</summary>
		public static Quaternion Euler (Vector3 angles)
		{
			double half = angles.z * Math.PI / 360;
			return new Quaternion (0, 0, (float)Math.Sin (half), (float)Math.Cos (half)) { euler = angles };
		}
		/// <summary>
		/// Gives back the angles passed to Euler unchanged, so -90 stays -90, and zero for a
		/// quaternion built any other way; Unity derives them from x, y, z, w in the range 0 to
		/// 360.
		/// </summary>
		public Vector3 eulerAngles { get { return euler; } }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color (float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color red { get { return new Color (1, 0, 0); } }
		public static Color green { get { return new Color (0, 1, 0); } }
		public static Color white { get { return new Color (1, 1, 1); } }
	}

	public struct Color32
	{
		public byte r, g, b, a;
		public Color32 (byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public static class Mathf
	{
		public static int Abs (int v) { return Math.Abs (v); }
		public static float Abs (float v) { return Math.Abs (v); }
		public static float Clamp01 (float v) { return Math.Max (0, Math.Min (1, v)); }
		public static bool Approximately (float a, float b) { return Math.Abs (b - a) < Math.Max (1E-06f * Math.Max (Math.Abs (a), Math.Abs (b)), 1.1754944E-38f * 8); }
	}

	public static class Random
	{
		/// <summary>
		/// Seeded with 0, so every run draws the same numbers until InitState; Unity seeds
		/// differently at each start.
		/// </summary>
		static System.Random random = new System.Random (0);
		public static void InitState (int seed) { random = new System.Random (seed); }
		public static int Range (int min, int max) { return max <= min ? min : random.Next (min, max); }
		public static float Range (float min, float max) { return min + (float)random.NextDouble () * (max - min); }
	}

	public static class Time
	{
		public const float FrameLength = 1f / 30;
		internal static double now;
		public static float timeScale = 1;
		public static float deltaTime { get; private set; }
		public static float time { get { return (float)now; } }
		public static int frameCount { get; private set; }
		internal static void Reset () { now = 0; timeScale = 1; deltaTime = 0; frameCount = 0; }
		/// <summary>
		/// Each frame adds a fixed 1/30 s times timeScale, e.g. 1/60 s at 0.5, whatever the wall
		/// clock did; Unity measures the real frame time.
		/// </summary>
		internal static void Advance () { deltaTime = FrameLength * timeScale; now += deltaTime; frameCount++; }
	}

	public enum KeyCode { None, Backspace, Tab, Return, Escape, Space }

	public static class Input
	{
		static readonly HashSet<KeyCode> released = new HashSet<KeyCode> ();
		public static bool GetKeyUp (KeyCode key) { return released.Contains (key); }
		/// <summary>Stand-in only: the key counts as released during the next frame.</summary>
		public static void SimulateKeyUp (KeyCode key) { released.Add (key); }
		internal static void EndFrame () { released.Clear (); }
		internal static void Reset () { EndFrame (); }
	}

	public static class Debug
	{
		public static void Log (object message) { Engine.Print ("log", "" + message); }
		public static void LogWarning (object message) { Engine.Print ("warning", "" + message); }
		public static void LogError (object message) { Engine.Print ("error", "" + message); }
	}

	public static class SleepTimeout { public const int NeverSleep = -1, SystemSetting = -2; }
	public static class Screen { public static int sleepTimeout = SleepTimeout.SystemSetting; }

	public static class Application
	{
		/// <summary>
		/// Only prints and raises the flag; Unity ends the application.
		/// </summary>
		public static void Quit () { Engine.Print ("app", "quit"); Engine.QuitRequested = true; }
	}

	[AttributeUsage (AttributeTargets.Field, AllowMultiple = true)]
	public class HeaderAttribute : Attribute { public HeaderAttribute (string header) { } }
	[AttributeUsage (AttributeTargets.Field)]
	public class HideInInspector : Attribute { }
	[AttributeUsage (AttributeTargets.Field)]
	public class SerializeField : Attribute { }
	[AttributeUsage (AttributeTargets.Method)]
	public class RuntimeInitializeOnLoadMethodAttribute : Attribute { }

	/// <summary>Kept in a text file of key=value lines: PlayerPrefs.txt, or the file that PLAYERPREFS names.</summary>
	public static class PlayerPrefs
	{
		static SortedDictionary<string, int> values;
		static string path;

		static SortedDictionary<string, int> Values {
			get {
				if (values != null) return values;
				path = Environment.GetEnvironmentVariable ("PLAYERPREFS") ?? "PlayerPrefs.txt";
				values = new SortedDictionary<string, int> ();
				if (File.Exists (path))
					foreach (string line in File.ReadAllLines (path)) {
						int at = line.LastIndexOf ('=');
						if (at > 0 && int.TryParse (line.Substring (at + 1), out int v)) values [line.Substring (0, at)] = v;
					}
				return values;
			}
		}
		public static IReadOnlyDictionary<string, int> All { get { return Values; } }
		public static int GetInt (string key, int defaultValue = 0) { return Values.TryGetValue (key, out int v) ? v : defaultValue; }
		/// <summary>
		/// Writes the whole file on every SetInt, where Unity keeps changes in memory until Save or
		/// quit.
		/// </summary>
		public static void SetInt (string key, int value) { Values [key] = value; Save (); }
		public static bool HasKey (string key) { return Values.ContainsKey (key); }
		public static void DeleteAll () { Values.Clear (); Save (); }
		static void Save () { File.WriteAllLines (path, values.Select (p => p.Key + "=" + p.Value)); }
		internal static void Reload () { values = null; }
	}

	public class TextAsset : Object { public string text; }
	public class Sprite : Object { }
	public class AudioClip : Object { }

	public static class Resources
	{
		static readonly Dictionary<string, Object> templates = new Dictionary<string, Object> ();
		/// <summary>Stand-in only: the start hands in the objects Unity would keep as prefabs.</summary>
		public static void Register (string path, Object template) { templates [path] = template; }
		internal static void Clear () { templates.Clear (); }
		public static Object Load (string path) { return Load (path, typeof (Object)); }
		/// <summary>
		/// The type is ignored, so a registered template comes back whatever its class; Unity
		/// returns only an asset of the requested type.
		/// </summary>
		public static Object Load (string path, Type type)
		{
			if (templates.TryGetValue (path, out Object template)) return template;
			string file = Path.Combine (Engine.GameDirectory ?? AppContext.BaseDirectory, "Resources", path + ".json");
			return File.Exists (file) ? new TextAsset { name = Path.GetFileName (path), text = File.ReadAllText (file) } : null;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public void Play () { Engine.Print ("sound", (clip ? clip.name : "(no clip)") + " at volume " + volume); }
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position, float volume = 1) { Engine.Print ("sound", (clip ? clip.name : "(no clip)") + " at volume " + volume); }
		internal override void OnActivated () { if (enabled && clip) Play (); }
	}

	public class Animation : Behaviour
	{
		public bool Play (string animation) { return true; }
	}

	public class Camera : Behaviour
	{
		public static Camera main { get; } = new Camera ();
		public Vector3 ScreenToWorldPoint (Vector3 position) { return position; }
	}

	public class Collider2D : Behaviour
	{
		internal virtual Vector2 extent { get { return Vector2.one; } }
		internal bool Overlaps (Collider2D other)
		{
			Vector3 a = transform.position, b = other.transform.position;
			return Math.Abs (a.x - b.x) < (extent.x + other.extent.x) / 2 && Math.Abs (a.y - b.y) < (extent.y + other.extent.y) / 2;
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;
		internal override Vector2 extent { get { return size; } }
	}
}
