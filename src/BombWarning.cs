using UnityEngine;

public class BombWarning : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Named as an event target, it passes the bomb warning's explosion on to the board.
	/// </summary>
	public void didExploded() {
		GameController.sharedGameController.board.GetComponent<Board>().Explose ();
	}
}
