// Stand-in for the LeanTween plug-in: move, scale and rotate tweens over game time, run by a
// hidden object's Update; cancel drops them, and so does the destruction of their target.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Only the delay and completion setters exist in this stub, while LeanTween's LTDescr also offers
/// easing, looping and other setters. Every tween here moves linearly.
/// </summary>
public class LTDescr
{
	internal GameObject target;
	internal Action<Transform, Vector3> apply;
	internal Func<Transform, Vector3> read;
	internal Vector3 from, to;
	internal float time, delay, elapsed;
	internal bool begun;
	internal Action onComplete;

	public LTDescr setOnComplete (Action onComplete) { this.onComplete = onComplete; return this; }
	public LTDescr setDelay (float delay) { this.delay = delay; return this; }
}

public class LeanTween : MonoBehaviour
{
	static LeanTween runner;
	static List<LTDescr> tweens = new List<LTDescr> ();

	static LTDescr Add (GameObject target, Vector3 to, float time, Func<Transform, Vector3> read, Action<Transform, Vector3> apply)
	{
		if (!runner) {
			tweens = new List<LTDescr> ();
			var host = new GameObject ("~LeanTween") { hideFlags = HideFlags.HideAndDontSave };
			DontDestroyOnLoad (host);
			runner = host.AddComponent<LeanTween> ();
		}
		var tween = new LTDescr { target = target, to = to, time = time, read = read, apply = apply };
		tweens.Add (tween);
		return tween;
	}

	public static LTDescr move (GameObject gameObject, Vector3 to, float time)
	{
		return Add (gameObject, to, time, t => t.position, (t, v) => t.position = v);
	}

	public static LTDescr scale (GameObject gameObject, Vector3 to, float time)
	{
		return Add (gameObject, to, time, t => t.localScale, (t, v) => t.localScale = v);
	}

	public static LTDescr rotate (GameObject gameObject, Vector3 to, float time)
	{
		return Add (gameObject, to, time, t => t.rotation.eulerAngles, (t, v) => t.rotation = Quaternion.Euler (v));
	}

	public static void cancel (GameObject gameObject)
	{
		tweens.RemoveAll (t => t.target == gameObject);
	}

	void Update ()
	{
		foreach (LTDescr tween in tweens.ToList ()) {
			if (!tweens.Contains (tween)) continue;
			if (!tween.target) { tweens.Remove (tween); continue; }
			if (tween.delay > 0) { tween.delay -= Time.deltaTime; continue; }
			if (!tween.begun) { tween.begun = true; tween.from = tween.read (tween.target.transform); }
			tween.elapsed += Time.deltaTime;
			bool done = tween.elapsed >= tween.time - 1e-4f;
			tween.apply (tween.target.transform, done ? tween.to : Vector3.Lerp (tween.from, tween.to, tween.elapsed / tween.time));
			if (done) {
				tweens.Remove (tween);
				try {
					tween.onComplete?.Invoke ();
				} catch (Exception e) {
					Debug.LogError (e.GetType ().Name + ": " + e.Message + " in a tween's completion (" + e.TargetSite?.DeclaringType?.Name + "." + e.TargetSite?.Name + ")");
				}
			}
		}
	}
}
