// Stand-in for the iTween plug-in: tweens as components on the target, advanced in Update by
// Time.deltaTime (or unscaled time with "ignoretimescale"). MoveTo, MoveBy, RotateBy (amounts in
// full turns), ScaleBy, ValueTo (floats), LookUpdate, Stop (all or one object's) and Hash, with
// "time" or "speed", "delay", "looptype" none/pingPong, "easetype", "onupdate" and "oncomplete"
// sent by name to the target. A tween identical to one still running on the same object is dropped.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	enum Kind { MoveTo, MoveBy, RotateBy, ScaleBy, ValueTo }

	static readonly List<iTween> running = new List<iTween>();

	Kind kind;
	Hashtable args;
	float duration, delay, elapsed, lastProgress;
	bool pingPong, forward = true, unscaled, begun, done;
	string ease;
	Vector3 from, to;
	float fromValue, toValue, current;

	internal static void ResetStandIn() { running.Clear(); }

	public static Hashtable Hash(params object[] pairs)
	{
		Hashtable table = new Hashtable();
		// An odd last argument is dropped here, whereas iTween's Hash logs an error and returns
		// null.
		for (int i = 0; i + 1 < pairs.Length; i += 2) table[pairs[i]] = pairs[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		MoveTo(target, Hash("position", position, "time", time));
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, Kind.MoveTo, args); }
	public static void MoveBy(GameObject target, Hashtable args) { Launch(target, Kind.MoveBy, args); }
	public static void RotateBy(GameObject target, Hashtable args) { Launch(target, Kind.RotateBy, args); }
	public static void ScaleBy(GameObject target, Hashtable args) { Launch(target, Kind.ScaleBy, args); }
	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, Kind.ValueTo, args); }

	/// <summary>Ends every tween in the scene.</summary>
	public static void Stop() { Stop(t => true); }

	/// <summary>Ends the tweens on one object.</summary>
	public static void Stop(GameObject target) { Stop(t => t.gameObject == target); }

	static void Stop(Predicate<iTween> which)
	{
		foreach (iTween t in running.ToArray())
		{
			if (t == null || !which(t)) continue;
			t.done = true;
			Destroy(t);
		}
		running.RemoveAll(t => t == null || t.done);
	}

	/// <summary>One step of turning target toward "looktarget" (Transform or Vector3), easing over "time"; "axis" limits it.</summary>
	public static void LookUpdate(GameObject target, Hashtable args)
	{
		object lookAt = args["looktarget"];
		Vector3 point = lookAt is Transform ? ((Transform)lookAt).position : (Vector3)lookAt;
		Transform tr = target.transform;
		Vector3 dir = point - tr.position;
		float yaw = MathF.Atan2(dir.x, dir.z) * (180f / MathF.PI);
		float pitch = -MathF.Atan2(dir.y, MathF.Sqrt(dir.x * dir.x + dir.z * dir.z)) * (180f / MathF.PI);
		float time = args.Contains("time") ? Convert.ToSingle(args["time"]) : 1f;
		float k = time <= 0f ? 1f : Math.Min(1f, Time.deltaTime / time);
		string axis = args.Contains("axis") ? (string)args["axis"] : null;
		Vector3 e = tr.eulerAngles;
		if (axis == null || axis == "x") e.x = LerpAngle(e.x, pitch, k);
		if (axis == null || axis == "y") e.y = LerpAngle(e.y, yaw, k);
		if (axis == null || axis == "z") e.z = LerpAngle(e.z, 0f, k);
		tr.eulerAngles = e;
	}

	static float LerpAngle(float a, float b, float k)
	{
		float d = ((b - a) % 360f + 540f) % 360f - 180f;
		return a + d * k;
	}

	static void Launch(GameObject target, Kind kind, Hashtable args)
	{
		running.RemoveAll(t => t == null || t.done);
		foreach (iTween t in running)
			if (t.gameObject == target && t.kind == kind && SameArgs(t.args, args)) return;
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = new Hashtable(args);
		tween.delay = args.Contains("delay") ? Convert.ToSingle(args["delay"]) : 0f;
		// Only pingPong repeats here: looptype loop runs once, like none, whereas iTween restarts
		// such a tween from its start.
		tween.pingPong = args.Contains("looptype") && string.Equals(args["looptype"].ToString(), "pingPong", StringComparison.OrdinalIgnoreCase);
		tween.unscaled = args.Contains("ignoretimescale") && (bool)args["ignoretimescale"];
		tween.ease = args.Contains("easetype") ? args["easetype"].ToString() : "easeOutExpo";
		running.Add(tween);
	}

	static bool SameArgs(Hashtable a, Hashtable b)
	{
		if (a.Count != b.Count) return false;
		foreach (DictionaryEntry e in b)
			if (!a.Contains(e.Key) || !Equals(a[e.Key], e.Value)) return false;
		return true;
	}

	float Arg(string key, float fallback) { return args.Contains(key) ? Convert.ToSingle(args[key]) : fallback; }

	Vector3 Amount(Vector3 baseValue)
	{
		return new Vector3(Arg("x", baseValue.x), Arg("y", baseValue.y), Arg("z", baseValue.z));
	}

	void Begin()
	{
		begun = true;
		Transform tr = transform;
		float distance;
		switch (kind)
		{
			case Kind.MoveTo:
				from = tr.position;
				to = (Vector3)args["position"];
				distance = (to - from).magnitude;
				break;
			case Kind.MoveBy:
				to = Amount(Vector3.zero);
				distance = to.magnitude;
				break;
			case Kind.RotateBy:
				to = Amount(Vector3.zero) * 360f;
				distance = to.magnitude;
				break;
			case Kind.ScaleBy:
				from = tr.localScale;
				Vector3 factor = Amount(Vector3.one);
				to = new Vector3(from.x * factor.x, from.y * factor.y, from.z * factor.z);
				distance = (to - from).magnitude;
				break;
			default:
				fromValue = Arg("from", 0f);
				toValue = Arg("to", 0f);
				distance = MathF.Abs(toValue - fromValue);
				break;
		}
		duration = args.Contains("speed") ? distance / Arg("speed", 1f) : Arg("time", 1f);
	}

	void Update()
	{
		if (done) return;
		float dt = unscaled ? Time.unscaledDeltaTime : Time.deltaTime;
		if (delay > 0f)
		{
			delay -= dt;
			if (delay > 0f) return;
			dt = -delay;
		}
		if (!begun) Begin();
		elapsed += dt;
		bool end = duration <= 0f || elapsed >= duration;
		float t = end ? 1f : elapsed / duration;
		Apply(Ease(forward ? t : 1f - t));
		if (args.Contains("onupdate"))
		{
			if (kind == Kind.ValueTo) gameObject.SendMessage((string)args["onupdate"], current);
			else gameObject.SendMessage((string)args["onupdate"]);
		}
		if (!end) return;
		if (pingPong && duration > 0f)
		{
			forward = !forward;
			elapsed = 0f;
			return;
		}
		done = true;
		running.Remove(this);
		Destroy(this);
		// The message always goes to the tweened object with no parameter here; iTween also reads
		// oncompletetarget and oncompleteparams, which this stub ignores.
		if (args.Contains("oncomplete")) gameObject.SendMessage((string)args["oncomplete"]);
	}

	void Apply(float p)
	{
		Transform tr = transform;
		float step = p - lastProgress;
		lastProgress = p;
		switch (kind)
		{
			case Kind.MoveTo:
				tr.position = from + (to - from) * p;
				break;
			case Kind.MoveBy: tr.Translate(to * step, Space.Self); break;
			case Kind.RotateBy: tr.Rotate(to * step, Space.Self); break;
			case Kind.ScaleBy: tr.localScale = from + (to - from) * p; break;
			default: current = fromValue + (toValue - fromValue) * p; break;
		}
	}

	float Ease(float t)
	{
		const float pi = MathF.PI;
		switch (ease)
		{
			case "linear": return t;
			case "easeInSine": return 1f - MathF.Cos(t * pi / 2f);
			case "easeOutSine": return MathF.Sin(t * pi / 2f);
			case "easeInOutSine": return -(MathF.Cos(pi * t) - 1f) / 2f;
			case "easeInExpo": return t <= 0f ? 0f : MathF.Pow(2f, 10f * t - 10f);
			case "easeOutExpo": return t >= 1f ? 1f : 1f - MathF.Pow(2f, -10f * t);
			// Any other ease name, such as easeInOutQuad or spring, runs linearly here, whereas
			// iTween gives each its own curve.
			default: return t;
		}
	}
}
