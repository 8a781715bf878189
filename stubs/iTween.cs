// Working replacement for the iTween tween library, written for this project from the game's calls
// (not iTween's code). Each tween is a component on the object it tweens, stepped once a frame:
// it waits its delay, reaches its end value after its time (easing is linear), then sends
// onComplete (with onCompleteParams) to onCompleteTarget, or to the tweened object. Loops repeat
// until Stop.
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class iTween : MonoBehaviour {
	public enum EaseType { linear, easeInOutBack, easeInOutBounce, easeOutExpo, easeOutBack, easeOutElastic }
	public enum LoopType { none, loop, pingPong }

	string kind;
	Hashtable args;
	float delay;
	float time;
	float elapsed;
	float done;
	LoopType loopType;
	bool begun;
	bool reverse;
	bool stopped;
	Vector3 from;
	Vector3 to;
	Color fromColor;
	Color toColor;

	public static Hashtable Hash(params object[] args) {
		Hashtable hash = new Hashtable();
		// An odd trailing argument is dropped silently. iTween's own Hash logs an error and
		// returns null for an odd count.
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Vector3 position, float time) { MoveTo(target, Hash("position", position, "time", time)); }
	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }
	public static void MoveBy(GameObject target, Hashtable args) { Launch(target, "moveBy", args); }
	public static void ScaleTo(GameObject target, Vector3 scale, float time) { ScaleTo(target, Hash("scale", scale, "time", time)); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }
	public static void ScaleFrom(GameObject target, Hashtable args) { Launch(target, "scaleFrom", args); }
	public static void ColorTo(GameObject target, Hashtable args) { Launch(target, "color", args); }
	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, "fade", args); }
	public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, "shake", args); }
	public static void RotateTo(GameObject target, Vector3 rotation, float time) { Launch(target, "rotate", Hash("rotation", rotation, "time", time)); }

	// Ends every tween on target, without its onComplete.
	public static void Stop(GameObject target) {
		foreach (iTween tween in target.GetComponents<iTween>()) {
			tween.stopped = true;
			Destroy(tween);
		}
	}

	static void Launch(GameObject target, string kind, Hashtable args) {
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.time = Number(args, "time", 1);
		tween.delay = Number(args, "delay", 0);
		tween.loopType = args.ContainsKey("loopType") ? (LoopType)args["loopType"] : LoopType.none;
	}

	static float Number(Hashtable args, string key, float otherwise) {
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	void Update() {
		if (stopped) return;
		if (delay > 0) {
			delay -= Time.deltaTime;
			return;
		}
		if (!begun) {
			begun = true;
			Begin();
		}
		elapsed += Time.deltaTime;
		float p = time > 0 ? Mathf.Min(elapsed / time, 1) : 1;
		Apply(reverse ? 1 - p : p);
		if (p < 1) return;
		if (loopType != LoopType.none) {
			elapsed = 0;
			if (loopType == LoopType.pingPong) reverse = !reverse;
			return;
		}
		stopped = true;
		Destroy(this);
		if (args.ContainsKey("onComplete")) {
			GameObject receiver = args["onCompleteTarget"] as GameObject ?? gameObject;
			receiver.SendMessage((string)args["onComplete"], args["onCompleteParams"]);
		}
	}

	// The start values are taken when the delay is over.
	void Begin() {
		switch (kind) {
			case "move":
				from = transform.position;
				to = (Vector3)args["position"];
				break;
			case "scale":
				from = transform.localScale;
				to = (Vector3)args["scale"];
				break;
			case "scaleFrom":
				to = transform.localScale;
				from = (Vector3)args["scale"];
				break;
			case "shake":
				from = transform.position;
				to = (Vector3)args["amount"];
				break;
			case "rotate":
				from = transform.eulerAngles;
				to = (Vector3)args["rotation"];
				break;
			case "color":
				fromColor = GetComponent<Renderer>().material.color;
				toColor = (Color)args["color"];
				break;
			case "fade":
				fromColor.a = Alpha();
				toColor.a = Number(args, "alpha", 0);
				break;
		}
	}

	void Apply(float p) {
		switch (kind) {
			case "move":
			case "scale":
			case "scaleFrom":
			case "rotate":
				Vector3 value = p >= 1 ? to : from + (to - from) * p;
				// Rotate writes only eulerAngles, which the stub Transform keeps apart from
				// rotation, so unlike iTween the object's rotation value never changes.
				if (kind == "move") transform.position = value;
				else if (kind == "rotate") transform.eulerAngles = value;
				else transform.localScale = value;
				break;
			case "moveBy":
				transform.position += (Vector3)args["amount"] * (p - done);
				done = p;
				break;
			case "shake":
				float left = 1 - p;
				transform.position = from + new Vector3(UnityEngine.Random.Range(-to.x, to.x) * left, UnityEngine.Random.Range(-to.y, to.y) * left, UnityEngine.Random.Range(-to.z, to.z) * left);
				break;
			case "color":
				Color c = fromColor;
				c.r += (toColor.r - fromColor.r) * p;
				c.g += (toColor.g - fromColor.g) * p;
				c.b += (toColor.b - fromColor.b) * p;
				c.a += (toColor.a - fromColor.a) * p;
				GetComponent<Renderer>().material.color = c;
				break;
			case "fade":
				SetAlpha(fromColor.a + (toColor.a - fromColor.a) * p);
				break;
		}
	}

	// The alpha of the object's Image or Text, else of its SpriteRenderer.
	float Alpha() {
		Graphic graphic = GetComponent<Graphic>();
		if (graphic != null) return graphic.color.a;
		SpriteRenderer sprite = GetComponent<SpriteRenderer>();
		return sprite != null ? sprite.color.a : 1;
	}

	void SetAlpha(float alpha) {
		Graphic graphic = GetComponent<Graphic>();
		SpriteRenderer sprite = GetComponent<SpriteRenderer>();
		if (graphic != null) graphic.color.a = alpha;
		else if (sprite != null) sprite.color.a = alpha;
	}
}
