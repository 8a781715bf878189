/*
 * Keeps one scene object's AudioManager as a cached static instance and routes game audio through
 * its three AudioSources: effects, buttons and music. Start applies the mute flags from GameData.
 * UpdateSound or UpdateMusic must be called again whenever those flags change, because muting
 * works only by switching the sources on or off.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {

	static AudioManager sharedInstance;
	
	static AudioSource sharedAudioSouce;
	static AudioSource sharedAudioSouceBackground;
	
	public AudioSource audioSource;
	public AudioSource audioSourceButton;
	public AudioSource audioSourceMusic;
	
	// Music
	public AudioClip musicBackground;
	
	public AudioClip[] collapseLevel1_1;
	public AudioClip[] collapseLevel1_2;
	
	public AudioClip[] collapseLevel2_1;
	public AudioClip[] collapseLevel2_2;
	
	public AudioClip[] collapseLevel3_1;
	public AudioClip[] collapseLevel3_2;
	
	public AudioClip bombExploded;
	public AudioClip outOfMove;
	public AudioClip buttonClicked;	
	public AudioClip fingerMove;
	
	public AudioClip drop;
	public AudioClip returned;
	public AudioClip newBlocks;
	public AudioClip gameOver;
	public AudioClip bombOpen;
	public AudioClip newMagicHat;
	
	/// <summary>
	/// Looks up the object named AudioManager only on the first call and caches its component; if
	/// no such object exists, go is null and the GetComponent call throws.
	/// </summary>
	public static AudioManager Instance() {
		if (sharedInstance == null) {
			GameObject go = GameObject.Find("AudioManager");
			sharedInstance = go.GetComponent<AudioManager>();
		}
		
		return sharedInstance;
	}
	
	public static AudioSource AudioSource() {
		return Instance().audioSource;
	}
	
	public static AudioSource AudioSourceMusic() {
		return Instance().audioSourceMusic;
	}
	
	public static AudioSource AudioSourceButton() {
		return Instance().audioSourceButton;
	}
	
	/// <summary>
	/// Plays on the effects source, so a clip played while UpdateSound has that source disabled is
	/// not heard.
	/// </summary>
	public static void PlaySound(AudioClip clip) {
		AudioSource().PlayOneShot(clip);
	}
		
	// Use this for initialization
	void Start () {
		UpdateSound();
		UpdateMusic();
	}
		
	public static void UpdateSound() {
		GameData gameData = GameData.getSharedGamedata();
		AudioSource audioSource = AudioSource();

		AudioSourceButton().enabled = !gameData.isSoundOff;
		audioSource.enabled = !gameData.isSoundOff;
	}
	
	
	public static void UpdateMusic() {
		GameData gameData = GameData.getSharedGamedata();
		AudioSourceMusic().enabled = !gameData.isMusicOff;
	}
	
	void Awake () {
		// Keeps this object across scene loads, so the static instance cached by Instance stays
		// valid.
		DontDestroyOnLoad(this);
	}
	
	// Update is called once per frame
	void Update () {
	}
}
