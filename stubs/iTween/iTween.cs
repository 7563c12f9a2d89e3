// Stands in for iTween: MoveTo along a path of points, as a component on the moved object.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour {

	public enum EaseType { linear, easeInOutSine }

	static List<iTween> tweens = new List<iTween>();

	Vector3[] points;
	float time, lookTime, elapsed;
	EaseType easeType;
	bool orientToPath;

	//Keys are matched without regard to case ("orienttopath", "orientToPath")
	public static Hashtable Hash (params object[] args) {
		Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	//Moves from where the object is through each point of "path", in world space; replaces the object's last MoveTo
	public static void MoveTo (GameObject target, Hashtable args) {
		iTween tween = target.GetComponent<iTween>();
		//Tweens of destroyed objects are let go
		tweens.RemoveAll(t => t == null);
		if (tween == null) {
			tween = target.AddComponent<iTween>();
			tweens.Add(tween);
		}
		Vector3[] path = (Vector3[])args["path"];
		tween.points = new Vector3[path.Length + 1];
		tween.points[0] = target.transform.position;
		path.CopyTo(tween.points, 1);
		tween.time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
		tween.lookTime = args.ContainsKey("lookTime") ? Convert.ToSingle(args["lookTime"]) : 0f;
		tween.orientToPath = args.ContainsKey("orientToPath") && (bool)args["orientToPath"];
		object ease = args["easeType"];
		tween.easeType = ease == null ? EaseType.linear : (EaseType)ease;
		tween.elapsed = 0f;
		tween.enabled = true;
	}

	public static void Stop () {
		foreach (iTween tween in tweens) {
			if (tween != null) tween.enabled = false;
		}
	}

	void Update () {
		elapsed += Time.deltaTime;
		float t = time > 0f ? Mathf.Clamp(elapsed / time, 0f, 1f) : 1f;
		if (easeType == EaseType.easeInOutSine) t = (1f - (float)Math.Cos(Math.PI * t)) / 2f;

		//Distance along the path, point to point
		float length = 0f;
		for (int i = 1; i < points.Length; i++) length += Vector3.Distance(points[i - 1], points[i]);
		float d = t * length;
		Vector3 pos = points[points.Length - 1];
		for (int i = 1; i < points.Length; i++) {
			float seg = Vector3.Distance(points[i - 1], points[i]);
			if (d <= seg && seg > 0f) {
				pos = Vector3.Lerp(points[i - 1], points[i], d / seg);
				break;
			}
			d -= seg;
		}

		if (orientToPath && (pos - transform.position).sqrMagnitude > 0f) {
			Quaternion look = Quaternion.LookRotation(pos - transform.position);
			transform.rotation = lookTime > 0f ? Quaternion.Lerp(transform.rotation, look, Time.deltaTime / lookTime) : look;
		}
		transform.position = pos;
		if (elapsed >= time) enabled = false;
	}

}
