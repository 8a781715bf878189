using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public static class Utilities {

	/// <summary>
	/// The world box the main camera sees: centred on the camera, 2*orthographicSize high and
	/// aspect times that wide.
	/// </summary>
	public static Bounds OrthographicBounds () {
		Camera camera = Camera.main;
		float cameraHeight = camera.orthographicSize * 2;
		return new Bounds (camera.transform.position, new Vector3 (cameraHeight * camera.aspect, cameraHeight, 0));
	}

	public static Color getColorFromRGB (float r, float g, float b) {
		return getColorFromRGBA (r, g, b, 255);
	}

	public static Color getColorFromRGBA (float r, float g, float b, float a) {
		return new Color (r / 255f, g / 255f, b / 255f, a / 255f);
	}

	// "#RRGGBB"
	public static Color hexToColor (string hex) {
		int rgb = System.Convert.ToInt32 (hex.Substring (1, 6), 16);
		return getColorFromRGB ((rgb >> 16) & 255, (rgb >> 8) & 255, rgb & 255);
	}

	/// <summary>
	/// Counts the text up from "from" to "to" over duration, ending on "to".
	/// </summary>
	public static IEnumerator CoroutineIncreasePoint (Text text, float duration, int from, int to) {
		for (float time = 0; time < duration; time += Time.deltaTime) {
			text.text = ((int)(from + (to - from) * time / duration)).ToString ();
			yield return null;
		}
		text.text = to.ToString ();
	}

	public static IEnumerator CoroutineFadeOutText (Text text, float duration) {
		float alpha = text.color.a;
		for (float time = 0; time < duration; time += Time.deltaTime) {
			Color c = text.color;
			c.a = alpha * (1 - time / duration);
			text.color = c;
			yield return null;
		}
		Color end = text.color;
		end.a = 0;
		text.color = end;
	}
}
