/*
 * Holds the player's saved settings and scores as one shared instance, loaded from SaveLoad on the
 * first getSharedGamedata call and reused afterwards. The field initializers are the defaults used
 * when no valid save exists.
 */
using UnityEngine;

[System.Serializable]
public class GameData {

    static GameData sharedGameData;

    public bool isRated = false;
    public bool isAdmobEnable = true;
    public int bestScored = 0;
    public int bestScoredBomb = 0;
    public int bestScoredHard = 0;

    public int numMagicHat = 3;

    public bool isDayMode = false;
    public int currentSkinIndex = 0;

    public bool isSoundOff = false;
    public bool isMusicOff = false;

    public GameData() {
    }

    public static GameData getSharedGamedata() {
        if (sharedGameData == null) {
            sharedGameData = SaveLoad.LoadGame();
        }
        return sharedGameData;
    }
}
