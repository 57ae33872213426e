// Stand-in for Unity's UI, event, scene and canvas types that the game's scripts use.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
	public class Canvas : Behaviour
	{
		public int sortingOrder;
		public string sortingLayerName = "Default";
		public bool overrideSorting;
	}

	public class CanvasGroup : Behaviour
	{
		public bool blocksRaycasts = true;
	}
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
		public Sprite sprite;
		/// <summary>
		/// Unclamped here; Unity keeps fillAmount between 0 and 1.
		/// </summary>
		public float fillAmount = 1;
	}

	public class Slider : Behaviour
	{
		/// <summary>
		/// A plain field with no bounds and no onValueChanged event; Unity's Slider clamps to its
		/// minimum and maximum and raises the event when the value changes.
		/// </summary>
		public float value;
	}

	public class Scrollbar : Behaviour
	{
		/// <summary>
		/// Unity clamps a Scrollbar's value to 0 to 1 and raises onValueChanged; this field does
		/// neither.
		/// </summary>
		public float value;
	}

	public class Button : Behaviour
	{
		public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick = new ButtonClickedEvent ();
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction ();
	public delegate void UnityAction<T0, T1> (T0 arg0, T1 arg1);

	public class UnityEvent
	{
		class Call { public Object target; public string method; public object[] args; }
		readonly List<UnityAction> listeners = new List<UnityAction> ();
		readonly List<Call> persistent = new List<Call> ();

		public void AddListener (UnityAction call) { listeners.Add (call); }
		public void RemoveListener (UnityAction call) { listeners.Remove (call); }
		/// <summary>Stand-in for a call set up in the editor: a method of target, by name, with fixed
		/// arguments; a copied object gets it pointed at its own copies.</summary>
		public void AddPersistentListener (Object target, string method, params object[] args) { persistent.Add (new Call { target = target, method = method, args = args }); }

		public void Invoke ()
		{
			foreach (Call c in persistent.ToList ()) {
				if (!c.target) continue;
				MethodInfo m = c.target.GetType ().GetMethods (BindingFlags.Instance | BindingFlags.Public)
					.First (x => x.Name == c.method && x.GetParameters ().Length == c.args.Length);
				try {
					m.Invoke (c.target, c.args);
				} catch (TargetInvocationException e) {
					Engine.Print ("error", e.InnerException.GetType ().Name + ": " + e.InnerException.Message + " in " + c.target.GetType ().Name + "." + c.method + Engine.Where (e.InnerException));
				}
			}
			foreach (UnityAction a in listeners.ToList ()) a ();
		}

		internal UnityEvent Copy (Func<object, Object> remap)
		{
			var copy = (UnityEvent)Activator.CreateInstance (GetType ());
			copy.listeners.AddRange (listeners);
			foreach (Call c in persistent)
				copy.persistent.Add (new Call { target = remap (c.target), method = c.method, args = c.args.Select (a => a is Object ? remap (a) : a).ToArray () });
			return copy;
		}
	}
}

namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler { }
	public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown (PointerEventData eventData); }
	public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp (PointerEventData eventData); }
	public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag (PointerEventData eventData); }
	public interface IDragHandler : IEventSystemHandler { void OnDrag (PointerEventData eventData); }
	public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag (PointerEventData eventData); }
	public interface IDropHandler : IEventSystemHandler { void OnDrop (PointerEventData eventData); }

	public class PointerEventData
	{
		public GameObject pointerDrag;
		public Vector2 position;
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex { get; internal set; }
	}

	public enum LoadSceneMode { Single, Additive }

	public static class SceneManager
	{
		public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
		/// <summary>The scene loads at the end of the frame.</summary>
		public static void LoadScene (int sceneBuildIndex) { Engine.RequestScene (sceneBuildIndex); }
		internal static void Raise (int index) { sceneLoaded?.Invoke (new Scene { buildIndex = index }, LoadSceneMode.Single); }
		internal static void Reset () { sceneLoaded = null; }
	}
}
