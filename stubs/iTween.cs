// Replacement for iTween (not served by any package registry), written from the calls in src/:
// each tween is a component on its object that the frame loop moves from its start to its end value
// over "time" seconds, scaled or, with ignoretimescale, unscaled. Ease types are not applied.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour {
	enum Kind { Scale, Rotate, Move }

	static readonly List<iTween> running = new List<iTween>();

	Kind kind;
	Vector3 start, end;
	float duration, elapsed;
	bool local, unscaled, loop;

	// Keys are kept in lower case, so they are read whatever their case.
	public static Hashtable Hash(params object[] args) {
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i].ToString().ToLowerInvariant()] = args[i + 1];
		return table;
	}

	public static void ScaleFrom(GameObject target, Hashtable args) { Launch(target, Kind.Scale, args, true); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, Kind.Scale, args, false); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, Kind.Rotate, args, false); }
	public static void MoveFrom(GameObject target, Hashtable args) { Launch(target, Kind.Move, args, true); }

	// A "From" tween starts on the given axes and ends where the object stands; a "To" tween the
	// other way round. A new tween replaces the one of the same kind running on the object.
	static void Launch(GameObject target, Kind kind, Hashtable args, bool from) {
		foreach (iTween old in running.ToArray())
			if (old == null || (old.gameObject == target && old.kind == kind)) {
				running.Remove(old);
				Destroy(old);
			}
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.local = args.ContainsKey("islocal") && Convert.ToBoolean(args["islocal"]);
		tween.unscaled = args.ContainsKey("ignoretimescale") && Convert.ToBoolean(args["ignoretimescale"]);
		tween.loop = "loop".Equals(args["looptype"]);
		tween.duration = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
		Vector3 current = tween.value;
		Vector3 given = new Vector3(Axis(args, "x", current.x), Axis(args, "y", current.y), Axis(args, "z", current.z));
		tween.start = from ? given : current;
		tween.end = from ? current : given;
		tween.value = tween.start;
		running.Add(tween);
	}

	static float Axis(Hashtable args, string key, float otherwise) {
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	Vector3 value {
		get {
			if (kind == Kind.Scale) return transform.localScale;
			if (kind == Kind.Rotate) return transform.eulerAngles;
			return local ? transform.localPosition : transform.position;
		}
		set {
			if (kind == Kind.Scale) transform.localScale = value;
			else if (kind == Kind.Rotate) transform.eulerAngles = value;
			else if (local) transform.localPosition = value;
			else transform.position = value;
		}
	}

	void Update() {
		elapsed += unscaled ? Time.unscaledDeltaTime : Time.deltaTime;
		if (elapsed < duration) {
			float t = elapsed / duration;
			value = kind == Kind.Rotate
				? new Vector3(Mathf.LerpAngle(start.x, end.x, t), Mathf.LerpAngle(start.y, end.y, t), Mathf.LerpAngle(start.z, end.z, t))
				: Vector3.Lerp(start, end, t);
			return;
		}
		value = end;
		if (loop) {
			elapsed = 0f;
			return;
		}
		running.Remove(this);
		Destroy(this);
	}
}
