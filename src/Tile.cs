/*
 * Placed tile that can carry a bomb. SetHaveBomb hides the tile's sprite, adds a Bomb prefab, sets
 * the countdown to 9 and subscribes to the DecreaseBombCount notice, which the board posts after
 * each successful drop. Each notice lowers the count and its text; at 3 the text turns red and a
 * warning shows, and at 0 the game state becomes GameOver and the warning's explode animation
 * starts. Starting from 9, that is 6 drops to the warning and 9 to the explosion. OnDestroy
 * unsubscribes.
 */
using UnityEngine;

public class Tile : MonoBehaviour {

	public Color color;
	public bool isSelected;

	public bool isHaveBomb;
	public int bombCount;

	private bool isRemoved;

	private GameObject bombObject;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

	}

	public void SetHaveBomb() {
		isHaveBomb = true;
		bombCount = 9;
		GetComponent<SpriteRenderer> ().enabled = false;
		GameObject bombPrefab = Resources.Load<GameObject>("Bomb");
		bombObject = Instantiate (bombPrefab) as GameObject;
		bombObject.transform.parent = transform;
		bombObject.transform.localScale = Vector3.one;
		bombObject.transform.localPosition = new Vector3 (0, 0);
		AudioManager.PlaySound (AudioManager.Instance().bombOpen);
		iTween.RotateTo (bombObject, new Vector3 (0, 0), 2.0f);
		NotificationCenter.DefaultCenter.AddObserver (this, "DecreaseBombCount");
	}
	
	public void SetRemoved() {
		// Set when the tile's line is cleared, so notices that arrive during its shrink animation
		// no longer count it down.
		isRemoved = true;
	}

	public void DecreaseBombCount() {
		if (isRemoved)
			return;
		bombCount--;
		Bomb bombTxt = bombObject.GetComponent<Bomb> ();
		bombTxt.textBombCount.text = bombCount.ToString ();
		if (bombCount == 3) {
			bombTxt.textBombCount.color = Color.red;
			GameObject bombWarning = bombObject.transform.Find("BombWarning").gameObject;
			bombWarning.SetActive(true);
		} else if (bombCount == 0) {
			GameController.sharedGameController.gameState = GameController.GameState.GameOver;
			GameObject bombWarning = bombObject.transform.Find("BombWarning").gameObject;
			bombWarning.GetComponent<Animator>().SetBool("isExploded", true);
		}
	}

	void OnDestroy() {
		if (isHaveBomb && NotificationCenter.DefaultCenter) {
			NotificationCenter.DefaultCenter.RemoveObserver(this, "DecreaseBombCount");
		}
	}
}
