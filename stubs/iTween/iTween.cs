// Stand-in for the iTween plug-in (not available here): real tweens over game time, run as components on the tweened object.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, spring }
	public enum LoopType { none, pingPong }

	string kind;
	Vector3 from, to;
	float time, elapsed;
	bool running;
	EaseType? ease;
	LoopType loop;
	string oncomplete;
	GameObject oncompletetarget;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		// An odd trailing argument is dropped silently in this stub, whereas iTween logs an error
		// and returns null for an odd count.
		for (int i = 0; i + 1 < args.Length; i += 2) {
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}

	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		MoveTo(target, Hash("position", position, "time", time));
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		// Only "position" and "x" are read; iTween also honours keys such as "y", "z" and "delay",
		// which this stub ignores.
		Vector3 from = target.transform.position;
		Vector3 to = args.Contains("position") ? (Vector3)args["position"] : from;
		if (args.Contains("x")) {
			to.x = Convert.ToSingle(args["x"]);
		}
		Begin(target, "move", from, to, args);
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Begin(target, "scale", target.transform.localScale, (Vector3)args["scale"], args);
	}

	/// <summary>
	/// Alpha is carried in x, from the object's SpriteRenderer or TextMesh colour.
	/// </summary>
	public static void FadeTo(GameObject target, Hashtable args)
	{
		SpriteRenderer sprite = target.GetComponent<SpriteRenderer>();
		TextMesh text = target.GetComponent<TextMesh>();
		float alpha = sprite != null ? sprite.color.a : text != null ? text.color.a : 1f;
		Begin(target, "fade", new Vector3(alpha, 0, 0), new Vector3(Convert.ToSingle(args["alpha"]), 0, 0), args);
	}

	/// <summary>
	/// A tween of the same kind already on the object is taken over, so the new one replaces it.
	/// </summary>
	static void Begin(GameObject target, string kind, Vector3 from, Vector3 to, Hashtable args)
	{
		iTween tween = null;
		foreach (iTween t in target.GetComponentsInChildren<iTween>()) {
			if (t.gameObject == target && t.kind == kind) {
				tween = t;
			}
		}
		if (tween == null) {
			tween = target.AddComponent<iTween>();
		}
		tween.kind = kind;
		tween.from = from;
		tween.to = to;
		tween.elapsed = 0;
		tween.running = true;
		tween.time = args.Contains("time") ? Convert.ToSingle(args["time"]) : 1f;
		tween.ease = args.Contains("easetype") ? (EaseType?)args["easetype"] : null;
		tween.loop = args.Contains("looptype") ? (LoopType)args["looptype"] : LoopType.none;
		tween.oncomplete = args["oncomplete"] as string;
		tween.oncompletetarget = args["oncompletetarget"] as GameObject ?? target;
	}

	void Update()
	{
		if (!running) {
			return;
		}
		elapsed += Time.deltaTime;
		bool done = elapsed >= time - 0.0001f;
		Apply(from + (to - from) * Ease(done ? 1f : elapsed / time));
		if (!done) {
			return;
		}
		if (loop == LoopType.pingPong) {
			Vector3 back = from;
			from = to;
			to = back;
			elapsed -= time;
			return;
		}
		running = false;
		if (oncomplete != null) {
			EngineHost.Send(oncompletetarget, oncomplete);
		}
	}

	float Ease(float p)
	{
		if (ease == EaseType.linear) {
			return p;
		}
		if (ease == EaseType.spring) {
			// Overshoots the target and settles on it at the end.
			return 1f - (float)Math.Cos(p * Math.PI * 2.5) * (1f - p) * (1f - p);
		}
		// iTween's default ease, easeOutExpo.
		return p >= 1f ? 1f : 1f - (float)Math.Pow(2, -10 * p);
	}

	void Apply(Vector3 v)
	{
		if (kind == "move") {
			transform.position = v;
		} else if (kind == "scale") {
			transform.localScale = v;
		} else {
			SpriteRenderer sprite = GetComponent<SpriteRenderer>();
			if (sprite != null) {
				Color c = sprite.color;
				c.a = v.x;
				sprite.color = c;
			}
			TextMesh text = GetComponent<TextMesh>();
			if (text != null) {
				Color c = text.color;
				c.a = v.x;
				text.color = c;
			}
		}
	}
}
