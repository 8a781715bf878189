using UnityEngine;

/// <summary>
/// Sits on each scene's camera. Holds the current skin and gives the camera the day or night
/// background colour.
/// </summary>
public class ThemeModeController : MonoBehaviour {

	// One skin for each skin button of the settings screen.
	static SkinData[] skins = {
		new SkinData ("Classic", true),
		new SkinData ("Flat", true),
		new SkinData ("Jelly"),
		new SkinData ("Wood")
	};

	// Read from the saved skin index, so it holds before any Start runs.
	public static SkinData currentSkin {
		get { return skins[GameData.getSharedGamedata ().currentSkinIndex]; }
	}

	static Color dayColor = Utilities.hexToColor ("#F2F2F2");
	static Color nightColor = Utilities.hexToColor ("#1E1E1E");

	// Use this for initialization
	void Start () {
		UpdateCameraColor ();
	}

	public static void UpdateToSkinIndex (int index) {
		GameData.getSharedGamedata ().currentSkinIndex = index;
	}

	public static void ToNextSkin () {
		UpdateToSkinIndex ((GameData.getSharedGamedata ().currentSkinIndex + 1) % skins.Length);
	}

	public static void ToogleThemeMode () {
		GameData gameData = GameData.getSharedGamedata ();
		gameData.isDayMode = !gameData.isDayMode;
		UpdateCameraColor ();
	}

	static void UpdateCameraColor () {
		Camera.main.backgroundColor = GameData.getSharedGamedata ().isDayMode ? dayColor : nightColor;
	}
}
