/*
 * Describes one skin by four sprite resource names under the Skin Shape folder and loads its block
 * and grid sprites. It picks the day variant when day mode is on and falls back to the plain one,
 * and it also gives the grid background tint for the current mode.
 */
using UnityEngine;

public class SkinData {
    public string bgrName;
    public string bgrDayName;

    public string blockName;
    public string blockDayName;

    string folderName = "Skin Shape/";

    Sprite bgrSprite;
    Sprite blockSprite;

    public bool isHaveBgrColor;

    public SkinData(string blockNameVal, bool haveBgrColor) {
        blockName = blockNameVal;
        // Names follow a fixed pattern: for "Square" they become Square, SquareD, SquareGrid and
        // SquareGridD.
        blockDayName = blockNameVal + "D";
        bgrName = blockNameVal + "Grid";
        bgrDayName = blockNameVal + "GridD";

        isHaveBgrColor = haveBgrColor;
    }

    /// <summary>
    /// This constructor and the four-name one leave isHaveBgrColor false, so GetBgrColor returns
    /// white.
    /// </summary>
    public SkinData(string blockNameVal) {
        blockName = blockNameVal;
        blockDayName = blockNameVal + "D";
        bgrName = blockNameVal + "Grid";
        bgrDayName = blockNameVal + "GridD";
    }

    public SkinData(string blockNameVal, string blockDayNameVal, string bgrNameVal, string bgrDayNameVal) {
        blockName = blockNameVal;
        blockDayName = blockDayNameVal;
        bgrName = bgrNameVal;
        bgrDayName = bgrDayNameVal;
    }

    string GetPathFromResourceName(string name) {
        return folderName + name;
    }

    public void UpdateSprites() {
        // Unity's object check also treats a destroyed sprite as missing. Cached sprites load only
        // once, so a later day-mode switch does not change them here, while GetBgrSprite and
        // GetBlockSprite load fresh on each call.
        if (!bgrSprite) {
            bgrSprite = GetBgrSprite();
        }

        if (!blockSprite) {
            blockSprite = GetBlockSprite();
        }
    }

    public Sprite GetBlockSprite() {
        Sprite sprite = null;

        if (GameData.getSharedGamedata().isDayMode) {
            sprite = Resources.Load<Sprite>(GetPathFromResourceName(blockDayName));

            if (!sprite) {
                sprite = Resources.Load<Sprite>(GetPathFromResourceName(blockName));
            }
        }
        else {
            sprite = Resources.Load<Sprite>(GetPathFromResourceName(blockName));
        }

        return sprite;
    }

    public Sprite GetBgrSprite() {
        Sprite sprite = null;

        if (GameData.getSharedGamedata().isDayMode) {
            sprite = Resources.Load<Sprite>(GetPathFromResourceName(bgrDayName));

            if (!sprite) {
                sprite = Resources.Load<Sprite>(GetPathFromResourceName(bgrName));
            }
        }
        else {
            sprite = Resources.Load<Sprite>(GetPathFromResourceName(bgrName));
        }

        // When neither grid sprite is found, the block sprite is used as the grid background.
        if (!sprite) {
            return GetBlockSprite();
        }

        return sprite;
    }

    public Color GetBgrColor() {
        // Only skins built with haveBgrColor true get a gray tint, lighter in day mode and darker
        // at night; all other skins get white.
        if (isHaveBgrColor) {
            if (GameData.getSharedGamedata().isDayMode) {
                return Utilities.hexToColor("#DADADA");
            }
            else {
                return Utilities.hexToColor("#444444");
            }
        }
        else {
            return Color.white;
        }
    }
}
