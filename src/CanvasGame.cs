/*
 * Base for popup canvases. On Start the main panel is moved off screen above and then slid back
 * down to its laid-out place over 0.5 s, after which DidShowPanelMain runs. HidePanelMain slides
 * the panel up and fades the background in 0.2 s, and when the fade ends DidHidePanelMain destroys
 * the canvas. Subclasses override the Did hooks to chain their own steps.
 */
using UnityEngine;

public class CanvasGame : MonoBehaviour
{
	public GameObject panelBgr;
	public GameObject panelMain;

	// Use this for initialization
	public virtual void Start()
	{
		ShowPanelMain();
	}

	// Update is called once per frame
	void Update()
	{
		
	}

	public virtual void ShowPanelMain() {
		Vector3 panelMainPosition = panelMain.transform.position;
		// Half the screen plus half the panel puts the panel fully above view: on a 1000-pixel
		// screen, a 400-pixel panel moves 700 up.
		float heightDelta = Screen.height / 2f + panelMain.GetComponent<RectTransform>().rect.height / 2;
		panelMainPosition += new Vector3(0, heightDelta, 0);
		panelMain.transform.position = panelMainPosition;
		iTween.MoveBy(panelMain, iTween.Hash("amount", new Vector3(0, -heightDelta), "time", 0.5f, "onComplete", "DidShowPanelMain", "onCompleteTarget", gameObject));
	}
	
	public virtual void DidShowPanelMain() {
	}

	public virtual void HidePanelMain() {
		Vector3 panelMainPosition = panelMain.transform.position;
		float heightDelta = Screen.height / 2f + panelMain.GetComponent<RectTransform>().rect.height / 2;
		panelMainPosition += new Vector3(0, -heightDelta, 0);
		iTween.MoveBy(panelMain, iTween.Hash("amount", new Vector3(0, heightDelta), "time", 2.0f));
		iTween.FadeTo(panelBgr, iTween.Hash ("alpha", 0, "time", 0.2f, "onComplete", "DidHidePanelMain", "onCompleteTarget", gameObject));
	}
	
	/// <summary>
	/// The destroy follows the 0.2 s fade, not the 2 s slide.
	/// </summary>
	public virtual void DidHidePanelMain() {
		Destroy (gameObject);
	}
}
