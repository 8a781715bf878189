using UnityEngine;

public class BackgroundResize : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		RectTransform rectTransform = GetComponent<RectTransform>();
		
		// Get the camera bounds and scale this object to cover them.
		var bounds = Utilities.OrthographicBounds();
		// Taking the larger of the two ratios makes the background cover the camera on both axes,
		// cropping the other; a 20x10 view on a 10x10 rect gives scale 2.
		transform.localScale = Vector3.one*Mathf.Max(bounds.size.x / rectTransform.rect.size.x, bounds.size.y / rectTransform.rect.size.y);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
