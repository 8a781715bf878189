/*
 * Lets the player pick a game mode. Each mode button logs its choice, stores the mode in a field
 * and hides the panel. The hide hook then copies that mode into GameController and loads the game
 * scene.
 */
using UnityEngine;

public class CanvasNewGame : CanvasGame {
    GameController.GameMode gameMode;

    public CanvasNewGame() {
    }

    // Update is called once per frame
    void Update() {

    }

    public void ButtonClassic() {
        GlobalServices.googleAnalytics.LogEvent("Home", "Play", "Classic", 0L);

        gameMode = GameController.GameMode.Classic;
        HidePanelMain();
    }

    public void ButtonBombMode() {
        GlobalServices.googleAnalytics.LogEvent("Home", "Play", "Bomb", 0L);

        gameMode = GameController.GameMode.Bomb;
        HidePanelMain();
    }

    public void ButtonHardMode() {
        GlobalServices.googleAnalytics.LogEvent("Home", "Play", "Hard", 0L);

        gameMode = GameController.GameMode.Hard;
        HidePanelMain();
    }

    public override void DidHidePanelMain() {
        base.DidHidePanelMain();
        // The game scene loads only when a mode other than None was stored; otherwise the panel
        // just closes.
        if (gameMode != GameController.GameMode.None) {
            GameController.gameMode = gameMode;
            Application.LoadLevel("GameScene");
        }
    }
}
