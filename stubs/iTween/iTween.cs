// Stand-in for iTween: MoveTo and ScaleTo add an iTween component to the object, which moves or
// scales it over "time" seconds (scaled time, or real time with "ignoretimescale"), then sends
// "onComplete" to "oncompletetarget" (default: the object). Keys are read case-insensitively.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { linear, easeOutQuad, easeOutBack }

	bool isScale, isLocal, ignoreTimeScale;
	Vector3 from, to;
	float duration, elapsed;
	EaseType ease;
	GameObject completeTarget;
	string onComplete;

	public static Hashtable Hash (params object[] args) {
		Hashtable h = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2) h [args [i]] = args [i + 1];
		return h;
	}

	public static void MoveTo (GameObject target, Hashtable args) { Launch (target, args, false); }
	public static void ScaleTo (GameObject target, Hashtable args) { Launch (target, args, true); }

	static void Launch (GameObject target, Hashtable args, bool isScale) {
		Dictionary<string, object> a = new Dictionary<string, object> (StringComparer.OrdinalIgnoreCase);
		foreach (DictionaryEntry e in args) a [(string)e.Key] = e.Value;
		iTween t = target.AddComponent<iTween> ();
		t.isScale = isScale;
		t.isLocal = a.ContainsKey ("islocal") && (bool)a ["islocal"];
		t.ignoreTimeScale = a.ContainsKey ("ignoretimescale") && (bool)a ["ignoretimescale"];
		t.duration = a.ContainsKey ("time") ? Convert.ToSingle (a ["time"]) : 1f;
		// Only an EaseType value is accepted here, so an ease name given as a string fails the
		// cast, and the default is easeOutQuad. iTween itself also takes ease names as strings and
		// defaults to easeOutExpo.
		t.ease = a.ContainsKey ("easetype") ? (EaseType)a ["easetype"] : EaseType.easeOutQuad;
		t.completeTarget = a.ContainsKey ("oncompletetarget") ? (GameObject)a ["oncompletetarget"] : target;
		t.onComplete = a.ContainsKey ("oncomplete") ? (string)a ["oncomplete"] : null;
		t.from = t.Current ();
		Vector3 to = t.from;
		string whole = isScale ? "scale" : "position";
		if (a.ContainsKey (whole)) to = (Vector3)a [whole];
		// A "z" entry is not read here, unlike iTween, which sets z from it just as it does x and
		// y.
		if (a.ContainsKey ("x")) to.x = Convert.ToSingle (a ["x"]);
		if (a.ContainsKey ("y")) to.y = Convert.ToSingle (a ["y"]);
		t.to = to;
	}

	Vector3 Current () {
		return isScale ? transform.localScale : isLocal ? transform.localPosition : transform.position;
	}

	void Apply (Vector3 v) {
		if (isScale) transform.localScale = v;
		else if (isLocal) transform.localPosition = v;
		else transform.position = v;
	}

	float Eased (float t) {
		switch (ease) {
		case EaseType.easeOutQuad: return 1 - (1 - t) * (1 - t);
		case EaseType.easeOutBack: { const float s = 1.70158f; float u = t - 1; return 1 + (s + 1) * u * u * u + s * u * u; }
		default: return t;
		}
	}

	void Update () {
		elapsed += ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
		float t = duration > 0 ? Math.Min (elapsed / duration, 1f) : 1f;
		float k = Eased (t);
		Apply (from + (to - from) * k);
		if (t < 1) return;
		Destroy (this);
		if (onComplete != null) completeTarget.SendMessage (onComplete, SendMessageOptions.DontRequireReceiver);
	}
}
