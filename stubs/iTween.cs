// Stand-in for iTween, the outside tween library: a small tween runner of our own, written from the
// game's calls, on the engine stand-in's frame loop. Each tween is a component on its target that
// waits `delay`, then runs for `time` along the curve that `easetype` names, and removes itself.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class iTween : MonoBehaviour
{
	/// <summary>
	/// Only seven of iTween's ease types exist in this stub.
	/// </summary>
	public enum EaseType { easeOutExpo, linear, easeInOutQuad, easeOutSine, easeOutBack, easeInBack, easeInBounce }

	float delay, time, elapsed;
	EaseType ease;
	Func<Action<float>> begin;
	Action<float> apply;

	/// <summary>
	/// An odd trailing argument is silently dropped in this stub, whereas iTween logs an error and
	/// returns null.
	/// </summary>
	public static Hashtable Hash (params object[] args)
	{
		Hashtable h = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2)
			h [args [i]] = args [i + 1];
		return h;
	}

	public static void MoveTo (GameObject target, Hashtable args) { Vector (target, args, false, Position (target, args)); }
	public static void MoveFrom (GameObject target, Hashtable args) { Vector (target, args, true, Position (target, args)); }
	public static void ScaleTo (GameObject target, Hashtable args) { Vector (target, args, false, Scale (target)); }
	public static void ScaleFrom (GameObject target, Hashtable args) { Vector (target, args, true, Scale (target)); }
	public static void FadeTo (GameObject target, Hashtable args) { Fade (target, args, false); }
	public static void FadeFrom (GameObject target, Hashtable args) { Fade (target, args, true); }

	// Adds a decaying swing to the scale and takes it all back, so punches that overlap leave it as it was.
	public static void PunchScale (GameObject target, Hashtable args)
	{
		Vector3 amount = Axes (args, Vector3.zero);
		float last = 0;
		Launch (target, args, () => p => {
			float swing = (float)Math.Sin (p * Math.PI * 3) * (1 - p);
			target.transform.localScale = target.transform.localScale + amount * (swing - last);
			last = swing;
		}).ease = EaseType.linear;
	}

	public static void ValueTo (GameObject target, Hashtable args)
	{
		float from = Number (args, "from", 0), to = Number (args, "to", 0);
		Launch (target, args, () => p => target.SendMessage ((string)args ["onupdate"], from + (to - from) * p));
	}

	public static void Stop (GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween> ()) {
			tween.enabled = false;
			Destroy (tween);
		}
	}

	static (Func<Vector3>, Action<Vector3>) Position (GameObject target, Hashtable args)
	{
		Transform t = target.transform;
		if (args.ContainsKey ("islocal") && (bool)args ["islocal"])
			return (() => t.localPosition, v => t.localPosition = v);
		return (() => t.position, v => t.position = v);
	}

	static (Func<Vector3>, Action<Vector3>) Scale (GameObject target)
	{
		Transform t = target.transform;
		return (() => t.localScale, v => t.localScale = v);
	}

	// A To tween reads where it starts when its delay ends; a From tween jumps there now and goes back.
	static void Vector (GameObject target, Hashtable args, bool from, (Func<Vector3> get, Action<Vector3> set) value)
	{
		if (from) {
			Vector3 end = value.get (), start = Axes (args, end);
			value.set (start);
			Launch (target, args, () => p => value.set (start + (end - start) * p));
		} else
			Launch (target, args, () => {
				Vector3 start = value.get (), end = Axes (args, start);
				return p => value.set (start + (end - start) * p);
			});
	}

	// The alpha of every SpriteRenderer and Image on the object and its children.
	static void Fade (GameObject target, Hashtable args, bool from)
	{
		Renderer[] drawn = Engine.Tree (target).SelectMany (g => g.GetComponents<Renderer> ()).ToArray ();
		float alpha = Number (args, "alpha", 0);
		float[] kept = drawn.Select (r => r.color.a).ToArray ();
		if (from)
			SetAlpha (drawn, i => alpha);
		Launch (target, args, () => {
			float[] start = from ? drawn.Select (r => alpha).ToArray () : drawn.Select (r => r.color.a).ToArray ();
			float[] end = from ? kept : drawn.Select (r => alpha).ToArray ();
			return p => SetAlpha (drawn, i => start [i] + (end [i] - start [i]) * p);
		});
	}

	static void SetAlpha (Renderer[] drawn, Func<int, float> alpha)
	{
		for (int i = 0; i < drawn.Length; i++)
			drawn [i].color = new Color (drawn [i].color.r, drawn [i].color.g, drawn [i].color.b, alpha (i));
	}

	/// <summary>
	/// Besides the keys each tween method reads itself, only time, delay and easetype are read in
	/// this stub. Options such as oncomplete, looptype or speed therefore do nothing here, unlike
	/// in iTween.
	/// </summary>
	static iTween Launch (GameObject target, Hashtable args, Func<Action<float>> begin)
	{
		iTween tween = target.AddComponent<iTween> ();
		tween.time = Number (args, "time", 1);
		tween.delay = Number (args, "delay", 0);
		tween.ease = args.ContainsKey ("easetype") ? (EaseType)args ["easetype"] : EaseType.easeOutExpo;
		tween.begin = begin;
		return tween;
	}

	static float Number (Hashtable args, string key, float otherwise) { return args.ContainsKey (key) ? Convert.ToSingle (args [key]) : otherwise; }

	static Vector3 Axes (Hashtable args, Vector3 given) { return new Vector3 (Number (args, "x", given.x), Number (args, "y", given.y), Number (args, "z", given.z)); }

	void Update ()
	{
		if (apply == null) {
			delay -= Time.deltaTime;
			if (delay > 0)
				return;
			apply = begin ();
		} else
			elapsed += Time.deltaTime;
		float p = time <= 0 ? 1 : Math.Min (1, elapsed / time);
		apply (Ease (ease, p));
		if (p >= 1) {
			enabled = false;
			Destroy (this);
		}
	}

	static float Ease (EaseType type, float t)
	{
		const float c1 = 1.70158f, c3 = c1 + 1;
		switch (type) {
		case EaseType.linear:
			return t;
		case EaseType.easeInOutQuad:
			return t < 0.5f ? 2 * t * t : 1 - (2 - 2 * t) * (2 - 2 * t) / 2;
		case EaseType.easeOutSine:
			return (float)Math.Sin (t * Math.PI / 2);
		case EaseType.easeOutBack:
			return 1 + c3 * (t - 1) * (t - 1) * (t - 1) + c1 * (t - 1) * (t - 1);
		case EaseType.easeInBack:
			return c3 * t * t * t - c1 * t * t;
		case EaseType.easeInBounce:
			return 1 - OutBounce (1 - t);
		default:
			return t >= 1 ? 1 : 1 - (float)Math.Pow (2, -10 * t);
		}
	}

	static float OutBounce (float t)
	{
		const float n = 7.5625f, d = 2.75f;
		if (t < 1 / d)
			return n * t * t;
		if (t < 2 / d)
			return n * (t -= 1.5f / d) * t + 0.75f;
		if (t < 2.5 / d)
			return n * (t -= 2.25f / d) * t + 0.9375f;
		return n * (t -= 2.625f / d) * t + 0.984375f;
	}
}
