// Stand-in for the iTween tween library (not served by any registry): MoveTo, FadeTo and ValueTo
// as components on the target that run with scaled time.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {

	public enum EaseType { linear, easeOutQuad }

	string kind;
	Hashtable args;
	float startAt, time;
	bool running;
	Vector3 from, to;

	// Keys are taken in any case.
	public static Hashtable Hash (params object[] args) {
		Hashtable hash = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i].ToString ().ToLower ()] = args[i + 1];
		return hash;
	}

	public static void MoveTo (GameObject target, Hashtable args) { Launch (target, "move", args); }
	public static void FadeTo (GameObject target, Hashtable args) { Launch (target, "fade", args); }
	public static void ValueTo (GameObject target, Hashtable args) { Launch (target, "value", args); }

	static void Launch (GameObject target, string kind, Hashtable args) {
		iTween tween = target.AddComponent<iTween> ();
		tween.kind = kind;
		tween.args = args;
		tween.time = Number (args, "time", 1);
		tween.startAt = Time.time + Number (args, "delay", 0);
		if (tween.startAt <= Time.time) tween.Begin ();
	}

	static float Number (Hashtable args, string key, float otherwise) {
		return args.ContainsKey (key) ? Convert.ToSingle (args[key]) : otherwise;
	}

	// A tween that starts stops an earlier one of the same kind on its object.
	void Begin () {
		running = true;
		foreach (iTween other in gameObject.GetComponents<iTween> ())
			if (other != this && other.running && other.kind == kind) Destroy (other);
		if (kind == "move") {
			from = transform.position;
			to = new Vector3 (Number (args, "x", from.x), Number (args, "y", from.y), Number (args, "z", from.z));
		} else if (kind == "fade") {
			from.x = Alpha ();
			to.x = Number (args, "alpha", 0);
		} else {
			from.x = Number (args, "from", 0);
			to.x = Number (args, "to", 0);
		}
		if (time <= 0) Apply (1);
	}

	void Update () {
		if (!running) {
			if (Time.time < startAt) return;
			Begin ();
		}
		if (running) Apply (Math.Min (1, (Time.time - startAt) / time));
	}

	float Alpha () {
		GUIText text = GetComponent<GUIText> ();
		return text != null ? text.color.a : guiTexture.color.a;
	}

	void Apply (float done) {
		// With no easetype the tween runs linear, unlike iTween, whose default ease is
		// easeOutExpo; only easeOutQuad is shaped here.
		float eased = args.ContainsKey ("easetype") && (EaseType)args["easetype"] == EaseType.easeOutQuad ? done * (2 - done) : done;
		Vector3 now = from + (to - from) * eased;
		if (kind == "move") transform.position = now;
		else if (kind == "fade") {
			GUIText text = GetComponent<GUIText> ();
			if (text != null) text.color.a = now.x;
			else guiTexture.color.a = now.x;
		} else {
			object value = args["from"] is int ? (object)(int)Math.Round (now.x) : now.x;
			((GameObject)args["onupdatetarget"]).SendMessage ((string)args["onupdate"], value);
		}
		if (done < 1) return;
		Destroy (this);
		running = false;
		if (args.ContainsKey ("oncomplete"))
			(args.ContainsKey ("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject).SendMessage ((string)args["oncomplete"]);
	}
}
