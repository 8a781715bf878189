/*
 * Runs the pause menu over a game: it restarts the round, returns to the main menu, or flips the
 * sound and music flags in the shared GameData. It keeps the two toggle icons matching those
 * flags, and closing the panel sets the game state back to Playing.
 */
using UnityEngine;
using UnityEngine.UI;

public class CanvasPause : CanvasGame {

    public Sprite spriteSoundOn;
    public Sprite spriteSoundOff;
    public Sprite spriteMusicOn;
    public Sprite spriteMusicOff;

    public Button buttonToogleMusic;
    public Button buttonToogleSound;

    public Image imgButtonToogleSound;
    public Image imgButtonToogleMusic;

    // Use this for initialization
    public override void Start() {
        base.Start();

        // Icons are set from the stored flags at start, so they match settings changed in an
        // earlier scene or session.
        UpdateSoundButton();
        UpdateMusicButton();
    }

    // Update is called once per frame
    void Update() {

    }

    public void RestartGame() {
        GlobalServices.googleAnalytics.LogEvent("Pause Game", "Click", "Restart", 0L);

        HidePanelMain();

        // The hide starts first; gameState returns to Playing only in DidHidePanelMain, not here.
        GameController.sharedGameController.RestartGame();
    }

    public void BackToHome() {
        GlobalServices.googleAnalytics.LogEvent("Pause Game", "Click", "Back To Home", 0L);

        Application.LoadLevel("MainMenuScene");
    }

    public void ToogleSound() {
        GlobalServices.googleAnalytics.LogEvent("Pause Game", "Click", "Sound On/Off", 0L);

        GameData gameData = GameData.getSharedGamedata();
        // The flag changes only in memory and is kept across runs only if SaveLoad.SaveGame runs
        // later. AudioManager is told before the icon is redrawn.
        gameData.isSoundOff = !gameData.isSoundOff;

        AudioManager.UpdateSound();
        UpdateSoundButton();
    }

    public void ToogleMusic() {
        GlobalServices.googleAnalytics.LogEvent("Pause Game", "Click", "Music On/Off", 0L);

        GameData gameData = GameData.getSharedGamedata();
        gameData.isMusicOff = !gameData.isMusicOff;

        AudioManager.UpdateMusic();
        UpdateMusicButton();
    }

    public void UpdateSoundButton() {
        GameData gameData = GameData.getSharedGamedata();

        Image img = imgButtonToogleSound;
        if (gameData.isSoundOff) {
            img.sprite = spriteSoundOff;
        }
        else {
            img.sprite = spriteSoundOn;
        }
    }

    public void UpdateMusicButton() {
        GameData gameData = GameData.getSharedGamedata();

        Image img = imgButtonToogleMusic;
        if (gameData.isMusicOff) {
            img.sprite = spriteMusicOff;
        }
        else {
            img.sprite = spriteMusicOn;
        }
    }

    public override void DidHidePanelMain() {
        // Playing is set before the base hook runs, so it is in place before any base-class
        // handling of the hide.
        GameController.sharedGameController.gameState = GameController.GameState.Playing;

        base.DidHidePanelMain();
    }
}
