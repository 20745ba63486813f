// Stand-in for iTween, the third-party tween script, with the calls and Hash keys src/ uses. A tween
// is an iTween component on its target: after "delay" it moves, scales or fades (the alpha of a
// GUITexture's or GUIText's colour) from where the object is to the target over "time", in scaled
// time, sets the end value and sends "onComplete" to "onCompleteTarget". pingPong and loop go on;
// PunchScale comes back to where it started; a new tween of the same kind replaces a running one.
// Every easetype eases linearly.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInOutExpo, spring }
	public enum LoopType { none, loop, pingPong }

	public float time = 1f;
	string kind, loop;
	Hashtable args;
	float delay, elapsed;
	bool running, backwards;
	Vector3 from, to;
	Vector3[] path;

	/// <summary>Keys are taken in lower case, so "easeType" and "easetype" are one key.</summary>
	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i].ToString().ToLower()] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }
	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, "fade", args); }
	public static void PunchScale(GameObject target, Hashtable args) { Launch(target, "punch", args); }

	/// <summary>Sets the given scale at once and tweens back to the object's own.</summary>
	public static void ScaleFrom(GameObject target, Hashtable args)
	{
		Vector3 own = target.transform.localScale;
		target.transform.localScale = Axes(args, own);
		Launch(target, "scalefrom", args).to = own;
	}

	static iTween Launch(GameObject target, string kind, Hashtable args)
	{
		var tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.time = Number(args, "time", 1f);
		tween.delay = Number(args, "delay", 0f);
		tween.loop = args.ContainsKey("looptype") ? args["looptype"].ToString().ToLower() : "none";
		return tween;
	}

	static float Number(Hashtable args, string key, float fallback) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback; }

	static Vector3 Axes(Hashtable args, Vector3 v) { return new Vector3(Number(args, "x", v.x), Number(args, "y", v.y), Number(args, "z", v.z)); }

	bool Local { get { return args.ContainsKey("islocal") && (bool)args["islocal"]; } }

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		if (!running) Begin();
		float p = time <= 0f ? 1f : Math.Min(1f, (elapsed - delay) / time);
		Apply(backwards ? 1f - p : p);
		if (p < 1f) return;
		if (loop == "loop" || loop == "pingpong")
		{
			elapsed = delay;
			backwards = loop == "pingpong" && !backwards;
			return;
		}
		Destroy(this);
		enabled = false;
		if (args.ContainsKey("oncomplete"))
		{
			var target = args.ContainsKey("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject;
			target.Send((string)args["oncomplete"], null);
		}
	}

	void Begin()
	{
		running = true;
		foreach (var other in gameObject.GetComponents<iTween>().Where(t => t != this && t.running && t.kind == kind))
		{
			Destroy(other);
			other.enabled = false;
		}
		Transform t0 = transform;
		switch (kind)
		{
			case "move":
				from = Local ? t0.localPosition : t0.position;
				to = Axes(args, from);
				if (args.ContainsKey("path"))
					path = new[] { from }.Concat(((Transform[])args["path"]).Select(p => p.position)).ToArray();
				break;
			case "fade":
				from = new Vector3(Alpha(), 0, 0);
				to = new Vector3(Number(args, "alpha", 0f), 0, 0);
				break;
			case "scalefrom":
				from = t0.localScale;
				break;
			default:
				from = t0.localScale;
				to = kind == "scale" ? Axes(args, from) : new Vector3(Number(args, "x", 0f), Number(args, "y", 0f), Number(args, "z", 0f));
				break;
		}
	}

	float Alpha()
	{
		var texture = GetComponent<GUITexture>();
		if (texture != null) return texture.color.a;
		var text = GetComponent<GUIText>();
		return text != null ? text.material.color.a : 1f;
	}

	void Apply(float p)
	{
		switch (kind)
		{
			case "move":
				Vector3 v = path == null ? Vector3.Lerp(from, to, p) : OnPath(p);
				if (Local) transform.localPosition = v;
				else transform.position = v;
				break;
			case "fade":
				float a = from.x + (to.x - from.x) * p;
				var texture = GetComponent<GUITexture>();
				if (texture != null) texture.color = new Color(texture.color.r, texture.color.g, texture.color.b, a);
				var text = GetComponent<GUIText>();
				if (text != null) text.material.color = new Color(text.material.color.r, text.material.color.g, text.material.color.b, a);
				break;
			case "punch":
				transform.localScale = from + to * (float)(Math.Sin(p * Math.PI * 2) * (1 - p));
				break;
			default:
				transform.localScale = Vector3.Lerp(from, to, p);
				break;
		}
	}

	/// <summary>The point at fraction p of the way along the path, by length.</summary>
	Vector3 OnPath(float p)
	{
		float total = 0;
		for (int i = 1; i < path.Length; i++) total += Vector3.Distance(path[i - 1], path[i]);
		float left = p * total;
		for (int i = 1; i < path.Length; i++)
		{
			float d = Vector3.Distance(path[i - 1], path[i]);
			if (left <= d && d > 0) return Vector3.Lerp(path[i - 1], path[i], left / d);
			left -= d;
		}
		return path[path.Length - 1];
	}
}
