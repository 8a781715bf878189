using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the text that shows a bomb's remaining count.
/// </summary>
public class Bomb : MonoBehaviour {

	public Text textBombCount;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
