// The host's commands, one a line: taps on buttons, touches, waiting, a look at the screen, and
// the app leaving, coming back and closing.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Commands {
	public const string Help = "commands: tap NAME | touch X Y | move X Y | release X Y | wait S | show [PREFIX] | pause | resume | quit";

	// Runs one command; false once the app is to close.
	public static bool Run(string line) {
		string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return true;
		switch (words[0]) {
			case "tap":
				Tap(Rest(words));
				Host.Frame();
				break;
			case "touch":
				Touch(TouchPhase.Began, words);
				break;
			case "move":
				Touch(TouchPhase.Moved, words);
				break;
			case "release":
				Touch(TouchPhase.Ended, words);
				break;
			case "wait":
				Wait(Number(words[1]));
				break;
			case "show":
				Show(words.Length > 1 ? Rest(words) : null);
				break;
			case "pause":
				Host.Pause(true);
				Host.Frame();
				break;
			case "resume":
				Host.Pause(false);
				Host.Frame();
				break;
			case "quit":
				return false;
			default:
				Console.WriteLine(Help);
				break;
		}
		return true;
	}

	public static void Wait(float seconds) {
		for (int i = Mathf.RoundToInt(seconds * 60); i > 0; i--) Host.Frame();
	}

	// Presses the topmost active button of that name.
	static void Tap(string name) {
		GameObject go = Host.Objects.LastOrDefault(o => o.name == name && o.activeInHierarchy && o.GetComponent<Button>() != null);
		if (go == null) Console.WriteLine("no button " + name);
		else go.GetComponent<Button>().onClick.Invoke();
	}

	static void Touch(TouchPhase phase, string[] words) {
		Host.Frame(new UnityEngine.Touch(phase, new Vector2(Number(words[1]), Number(words[2]))));
	}

	static string Rest(string[] words) { return string.Join(" ", words.Skip(1)); }

	static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

	// A line for each active object with a sprite, text, button or collider, or with PREFIX every
	// active object whose name starts with it: name, screen position, what it shows.
	static void Show(string prefix) {
		foreach (GameObject go in Host.Objects) {
			if (!go.activeInHierarchy || (prefix != null && !go.name.StartsWith(prefix))) continue;
			SpriteRenderer spriteRenderer = go.GetComponent<SpriteRenderer>();
			Image image = go.GetComponent<Image>();
			Text text = go.GetComponent<Text>();
			string what = "";
			if (spriteRenderer != null && spriteRenderer.enabled && spriteRenderer.sprite != null) what += " sprite " + spriteRenderer.sprite.name;
			if (image != null && image.sprite != null) what += " sprite " + image.sprite.name;
			if (text != null) what += " text \"" + text.text + "\"";
			if (go.GetComponent<Button>() != null) what += " button";
			if (go.GetComponent<BoxCollider>() != null || go.GetComponent<BoxCollider2D>() != null) what += " collider";
			if (prefix == null && what == "") continue;
			Vector3 p = ScreenPosition(go);
			Console.WriteLine(go.name + " (" + Mathf.RoundToInt(p.x) + ", " + Mathf.RoundToInt(p.y) + ")" + what);
		}
	}

	// Objects on a canvas are laid out in screen pixels; the others are seen through the camera.
	public static Vector3 ScreenPosition(GameObject go) {
		for (Transform t = go.transform; t != null; t = t.parent) {
			if (t.GetComponent<Canvas>() != null) return go.transform.position;
		}
		return Camera.main.WorldToScreenPoint(go.transform.position);
	}
}
