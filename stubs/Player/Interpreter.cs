// The console player's command interpreter: turns typed commands into taps, drags, key presses
// and waits on the engine stand-in, runs a frame after each, and prints what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Player
{
	public class Interpreter
	{
		readonly TextWriter output;

		/// <summary>Boots the game: its [RuntimeInitializeOnLoadMethod] methods, scene 0 and one frame.</summary>
		public Interpreter (TextWriter output, int seed)
		{
			this.output = output;
			Engine.Out = output;
			Engine.Start (typeof (MainMenu).Assembly, seed);
			Engine.Frame ();
		}

		/// <summary>Runs one command line; false once the game should end.</summary>
		public bool Execute (string line)
		{
			line = line.Trim ();
			if (line.Length == 0 || line.StartsWith ("#")) return true;
			string[] words = line.Split ((char[])null, StringSplitOptions.RemoveEmptyEntries);
			string rest = words.Length > 1 ? words [1] : "";
			switch (words [0]) {
			case "quit":
				return false;
			case "click":
				Click (rest);
				break;
			case "drag":
				Drag (rest, words.Length > 2 ? words [2] : null);
				break;
			case "key":
				if (Enum.TryParse (rest, true, out KeyCode key)) Input.SimulateKeyUp (key);
				else Say ("no key " + rest);
				break;
			case "wait":
				if (!float.TryParse (rest, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) {
					Say ("wait takes a number of seconds");
					return true;
				}
				Engine.Run (seconds);
				return !Engine.QuitRequested;
			case "show":
				if (rest.Length == 0) ShowAll (Engine.Roots, "", 0);
				else if (Find (rest) is GameObject shown) Show (shown, rest, 0);
				break;
			case "prefs":
				foreach (var pref in PlayerPrefs.All) output.WriteLine (pref.Key + "=" + pref.Value);
				break;
			default:
				Say ("unknown command " + words [0]);
				break;
			}
			Engine.Frame ();
			return !Engine.QuitRequested;
		}

		void Say (string text) { output.WriteLine ("player: " + text); }

		/// <summary>Finds the object at a '/'-separated path from a root; "name#N" is the N-th sibling of that name.</summary>
		public GameObject Find (string path)
		{
			IEnumerable<GameObject> level = Engine.Roots;
			GameObject found = null;
			foreach (string part in path.Split ('/', StringSplitOptions.RemoveEmptyEntries)) {
				int hash = part.LastIndexOf ('#');
				string name = hash < 0 ? part : part.Substring (0, hash);
				int index = hash < 0 ? 1 : int.Parse (part.Substring (hash + 1));
				found = level.Where (g => g.name == name).Skip (index - 1).FirstOrDefault ();
				if (found == null) {
					Say ("nothing at " + path);
					return null;
				}
				level = Children (found);
			}
			return found;
		}

		static IEnumerable<GameObject> Children (GameObject g)
		{
			return Enumerable.Range (0, g.transform.childCount).Select (i => g.transform.GetChild (i).gameObject).ToList ();
		}

		// Events go up the hierarchy to the first object with an enabled handler, as Unity's do.
		static GameObject Handler<T> (GameObject g)
		{
			for (Transform t = g.transform; t != null; t = t.parent)
				if (Receivers<T> (t.gameObject).Any ()) return t.gameObject;
			return null;
		}

		static IEnumerable<T> Receivers<T> (GameObject g)
		{
			return g.activeInHierarchy ? g.GetComponents<T> ().Where (c => !(c is Behaviour b) || b.enabled) : Enumerable.Empty<T> ();
		}

		void Send<T> (GameObject g, Action<T> call)
		{
			if (g == null) return;
			foreach (T receiver in Receivers<T> (g).ToList ()) {
				try {
					call (receiver);
				} catch (Exception e) {
					Engine.Print ("error", e.GetType ().Name + ": " + e.Message + " in " + receiver.GetType ().Name);
				}
			}
		}

		void Click (string path)
		{
			GameObject g = Find (path);
			if (g == null) return;
			var data = new PointerEventData { position = g.transform.position };
			Send<IPointerDownHandler> (Handler<IPointerDownHandler> (g), h => h.OnPointerDown (data));
			Send<IPointerUpHandler> (Handler<IPointerUpHandler> (g), h => h.OnPointerUp (data));
			// onClick is invoked directly. Unity's Button is reached through IPointerClickHandler
			// and skips the click when it is not interactable, which is not checked here.
			Send<Button> (Handler<Button> (g), b => b.onClick.Invoke ());
		}

		void Drag (string path, string targetPath)
		{
			GameObject g = Find (path), target = targetPath == null ? null : Find (targetPath);
			if (g == null || targetPath != null && target == null) return;
			GameObject dragged = Handler<IDragHandler> (g) ?? Handler<IBeginDragHandler> (g);
			if (dragged == null) {
				Say ("nothing to drag at " + path);
				return;
			}
			// Unity sends begin-drag only once the pointer passes a drag threshold, and repeats
			// OnDrag on every move. Here one begin, one drag and one end are sent at once, with
			// the position set to the drop target's.
			var data = new PointerEventData { pointerDrag = dragged, position = (target ?? g).transform.position };
			Send<IBeginDragHandler> (dragged, h => h.OnBeginDrag (data));
			Send<IDragHandler> (dragged, h => h.OnDrag (data));
			if (target != null) Send<IDropHandler> (Handler<IDropHandler> (target), h => h.OnDrop (data));
			Send<IEndDragHandler> (dragged, h => h.OnEndDrag (data));
		}

		void ShowAll (IEnumerable<GameObject> objects, string prefix, int depth)
		{
			var seen = new Dictionary<string, int> ();
			List<GameObject> list = objects.ToList ();
			foreach (GameObject g in list) {
				seen [g.name] = seen.TryGetValue (g.name, out int n) ? n + 1 : 1;
				bool shared = list.Count (o => o.name == g.name) > 1;
				Show (g, prefix + g.name + (shared ? "#" + seen [g.name] : ""), depth);
			}
		}

		void Show (GameObject g, string address, int depth)
		{
			if (!g.activeInHierarchy) return;
			var parts = new List<string> { address };
			foreach (Text t in g.GetComponents<Text> ().Where (t => t.enabled)) parts.Add ("\"" + t.text.Replace ("\n", "\\n") + "\"");
			foreach (Image i in g.GetComponents<Image> ().Where (i => i.enabled && i.sprite)) parts.Add ("[" + i.sprite.name + "]");
			foreach (Slider s in g.GetComponents<Slider> ()) parts.Add ("slider " + s.value.ToString ("0.###", CultureInfo.InvariantCulture));
			foreach (Scrollbar s in g.GetComponents<Scrollbar> ()) parts.Add ("scroll " + s.value.ToString ("0.####", CultureInfo.InvariantCulture));
			Vector3 p = g.transform.position;
			parts.Add ("@" + p.x.ToString ("0.#", CultureInfo.InvariantCulture) + "," + p.y.ToString ("0.#", CultureInfo.InvariantCulture));
			if (g.transform.localScale.x == 0) parts.Add ("(scale 0)");
			output.WriteLine (new string (' ', depth * 2) + string.Join (" ", parts));
			ShowAll (Children (g), address + "/", depth + 1);
		}
	}
}
