/*
 * Persists the shared GameData as a small binary file in the persistent data path: a marker string
 * followed by each field in a fixed order. Loading reads the same order back and falls back to a
 * default GameData when the file is missing, has another marker or cannot be read.
 */
using UnityEngine;
using System.IO;

static public class SaveLoad {

    const string SAVE_MARKER = "GameData";

    static public void SaveGame() {
        GameData gameData = GameData.getSharedGamedata();
        FileStream file = File.Create(Application.persistentDataPath + "/savedGames.gd");
        BinaryWriter writer = new BinaryWriter(file);

        // The marker takes 9 bytes (one length byte plus 8 characters), the five bools take 1 byte
        // each and the five ints 4 bytes each, 34 bytes in all. A new field must be appended here
        // and in LoadGame at the same position.
        writer.Write(SAVE_MARKER);
        writer.Write(gameData.isRated);
        writer.Write(gameData.isAdmobEnable);
        writer.Write(gameData.bestScored);
        writer.Write(gameData.bestScoredBomb);
        writer.Write(gameData.bestScoredHard);
        writer.Write(gameData.numMagicHat);
        writer.Write(gameData.isDayMode);
        writer.Write(gameData.currentSkinIndex);
        writer.Write(gameData.isSoundOff);
        writer.Write(gameData.isMusicOff);

        writer.Flush();
        file.Close();
    }

    static public GameData LoadGame() {
        if (File.Exists(Application.persistentDataPath + "/savedGames.gd")) {
            FileStream file = File.Open(Application.persistentDataPath + "/savedGames.gd", FileMode.Open);

            try {
                BinaryReader reader = new BinaryReader(file);
                if (reader.ReadString() != SAVE_MARKER) {
                    file.Close();
                    return new GameData();
                }

                GameData gameData = new GameData();
                gameData.isRated = reader.ReadBoolean();
                gameData.isAdmobEnable = reader.ReadBoolean();
                gameData.bestScored = reader.ReadInt32();
                gameData.bestScoredBomb = reader.ReadInt32();
                gameData.bestScoredHard = reader.ReadInt32();
                gameData.numMagicHat = reader.ReadInt32();
                gameData.isDayMode = reader.ReadBoolean();
                gameData.currentSkinIndex = reader.ReadInt32();
                gameData.isSoundOff = reader.ReadBoolean();
                gameData.isMusicOff = reader.ReadBoolean();

                file.Close();
                return gameData;
            } catch {
                file.Close();
                return new GameData();
            }
        }
        else {
            return new GameData();
        }
    }
}
