// Stand-in for iTween (a tweening plug-in): each tween is an iTween component on the tweened
// object that really moves, turns or scales its transform over scaled time, then sends oncomplete.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear }
	public enum LoopType { none, loop }

	enum Kind { Move, Rotate, Scale }

	Kind kind;
	Hashtable args;
	float elapsed, delay, duration;
	bool begun, loop, local, stopped;
	Vector3 from, to;
	Quaternion startRotation;

	/// <summary>Key and value pairs; keys without regard to case.</summary>
	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) => Add(target, Kind.Move, args);
	/// <summary>Turns by x, y and z degrees.</summary>
	public static void RotateBy(GameObject target, Hashtable args) => Add(target, Kind.Rotate, args);
	public static void ScaleTo(GameObject target, Hashtable args) => Add(target, Kind.Scale, args);

	public static void Pause(GameObject target) { foreach (iTween t in target.GetComponents<iTween>()) t.enabled = false; }
	public static void Resume(GameObject target) { foreach (iTween t in target.GetComponents<iTween>()) t.enabled = true; }

	/// <summary>A new tween takes the place of a running one of the same kind on that object.</summary>
	static void Add(GameObject target, Kind kind, Hashtable args)
	{
		foreach (iTween old in target.GetComponents<iTween>().Where(t => t.kind == kind))
		{
			old.stopped = true;
			Destroy(old);
		}
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.delay = Number(args, "delay", 0);
		tween.local = args["islocal"] is bool b && b;
		object loopType = args["looptype"];
		tween.loop = loopType is LoopType l ? l == LoopType.loop : loopType as string == "loop";
	}

	float Number(string key, float otherwise) => Number(args, key, otherwise);
	static float Number(Hashtable args, string key, float otherwise) => args[key] == null ? otherwise : Convert.ToSingle(args[key]);

	void Begin()
	{
		begun = true;
		float distance;
		if (kind == Kind.Rotate)
		{
			startRotation = transform.localRotation;
			// The amounts are taken as degrees in this stub, while iTween's RotateBy multiplies
			// them by 360.
			to = new Vector3(Number("x", 0), Number("y", 0), Number("z", 0));
			distance = Math.Max(Math.Abs(to.x), Math.Max(Math.Abs(to.y), Math.Abs(to.z)));
		}
		else
		{
			from = kind == Kind.Scale ? transform.localScale : local ? transform.localPosition : transform.position;
			to = new Vector3(Number("x", from.x), Number("y", from.y), Number("z", from.z));
			Vector3 d = to - from;
			distance = (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}
		duration = args["speed"] != null ? distance / Number("speed", 1) : Number("time", 1);
	}

	void Update()
	{
		if (stopped) return;
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		if (!begun) Begin();
		// The motion is always linear here and any easetype is ignored, whereas iTween eases with
		// easeOutExpo by default.
		float t = duration <= 0 ? 1 : Math.Min(1, (elapsed - delay) / duration);
		if (kind == Kind.Rotate) transform.localRotation = startRotation * Quaternion.Euler(to * t);
		else if (kind == Kind.Scale) transform.localScale = Vector3.Lerp(from, to, t);
		else if (local) transform.localPosition = Vector3.Lerp(from, to, t);
		else transform.position = Vector3.Lerp(from, to, t);
		if (t < 1) return;
		if (loop)
		{
			elapsed -= duration;
			return;
		}
		stopped = true;
		Destroy(this);
		if (args["oncomplete"] is string message)
			Host.Send(args["oncompletetarget"] as GameObject ?? gameObject, message, null, false);
	}
}
