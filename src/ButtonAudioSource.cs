using UnityEngine;

public class ButtonAudioSource : MonoBehaviour {
	public AudioSource audioSource;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Uses the shared audio source, so a new click restarts the sound.
	/// </summary>
	public void PlayButtonClicked() {
		audioSource.Play ();
	}
}
