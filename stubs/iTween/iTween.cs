// A small working replacement for iTween, outside code that no registry serves: only Hash and ScaleFrom,
// which sets the target's scale at once and, after "delay", brings it back over iTween's default second.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	Vector3 from, to;
	float begin;

	public static Hashtable Hash (params object[] args) {
		var table = new Hashtable ();
		for (int i = 0; i < args.Length; i += 2)
			table [args [i]] = args [i + 1];
		return table;
	}

	public static void ScaleFrom (GameObject target, Hashtable args) {
		var tween = target.AddComponent<iTween> ();
		tween.to = target.transform.localScale;
		tween.from = new Vector3 (Convert.ToSingle (args ["x"] ?? tween.to.x), Convert.ToSingle (args ["y"] ?? tween.to.y), tween.to.z);
		tween.begin = Time.time + Convert.ToSingle (args ["delay"] ?? 0);
		target.transform.localScale = tween.from;
	}

	void Update () {
		float t = Math.Clamp (Time.time - begin, 0, 1);
		transform.localScale = new Vector3 (from.x + (to.x - from.x) * t, from.y + (to.y - from.y) * t, from.z + (to.z - from.z) * t);
		if (t >= 1)
			Destroy (this);
	}
}
