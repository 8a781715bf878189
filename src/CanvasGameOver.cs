/*
 * Game-over popup whose Start replaces CanvasGame's: it drops a message panel in from above with a
 * bounce. After a 1.5 s delay, the end of its fade calls DidShowPanelMessage, which swaps to the
 * main panel and slides it in through the base class. When that slide ends, DidShowPanelMain
 * counts the final score up from 0 over 0.5 s and shows an interstitial ad if ads are enabled. The
 * buttons log analytics events, hide the popup, then restart the game or load the main menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class CanvasGameOver : CanvasGame {
	public Image mainImage;

	public GameObject panelMessage;
	public Text textFinalPoints;

	public Image imageMessage;
	public Sprite spriteMessageBombExploded;
	public Sprite spriteBombExploded;

	/// <summary>
	/// Read only in Start, so it must be set before the popup's first frame for the explosion
	/// images to show.
	/// </summary>
	public bool isBombExplode = false;

	public GameObject panelLeftHand;
	public GameObject panelRightHand;

	private ParticleSystem par1;
	private ParticleSystem par2;

	override public void Start() {
		GlobalServices.googleAnalytics.LogScreen ("Game Over");
		AudioManager.PlaySound (AudioManager.Instance().outOfMove);
		if (isBombExplode) {
			mainImage.sprite = spriteBombExploded;
			imageMessage.sprite = spriteMessageBombExploded;
		}

		Vector3 panelMessagePosition = panelMessage.transform.position;
		float heightDelta = Screen.height / 2f + panelMessage.GetComponent<RectTransform>().rect.height / 2;
		panelMessagePosition += new Vector3(0, heightDelta, 0);
		panelMessage.transform.position = panelMessagePosition;
		iTween.MoveBy(panelMessage, iTween.Hash("amount", new Vector3(0, -heightDelta), "time", 0.5f, "easeType", iTween.EaseType.easeInOutBounce));
		iTween.FadeTo(panelMessage, iTween.Hash ("alpha", 100f, "delay", 1.5f, "time", 0.5f, "onComplete", "DidShowPanelMessage", "onCompleteTarget", gameObject));
	}

	void Awake () {
	}
	public void CheckTest() {
		GameController.sharedGameController.CheckGameOVer ();
	}

	public void RestartTest() {
		GameController.sharedGameController.RestartGame ();
	}

	void DidShowPanelMessage() {
		panelMessage.gameObject.SetActive (false);
		panelMain.gameObject.SetActive (true);
		ShowPanelMain ();
	}

	public override void DidShowPanelMain() {
		AudioManager.PlaySound (AudioManager.Instance().gameOver);
		float timeToShowPoint = 0.5f;
		StartCoroutine (Utilities.CoroutineIncreasePoint (textFinalPoints, timeToShowPoint, 0, GameController.sharedGameController.pointsScored));

		// Check have admob app and not pay
		// -------------- Check show admob -----------------
		GameData gameData = GameData.getSharedGamedata ();
		if (gameData.isAdmobEnable) {
			GameObject admob = GameObject.Find ("Admob");
			admob.GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
		}
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void RestartGame() {
		GlobalServices.googleAnalytics.LogEvent ("Game Over", "Click", "Restart", 0);
		HidePanelMain ();
		// The restart begins right away, while the popup slides out and the base class destroys
		// it.
		GameController.sharedGameController.RestartGame();
	}

	public void BackToHome() {
		GlobalServices.googleAnalytics.LogEvent ("Game Over", "Click", "Back To Home", 0);
		HidePanelMain ();
		// The scene load begins while the hide animation is still running.
		Application.LoadLevel("MainMenuScene");
	}

	public override void HidePanelMain() {
		base.HidePanelMain ();
	}
}
