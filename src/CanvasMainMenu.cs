/*
 * Drives the home screen: each button handler first logs a Home click event to Google Analytics,
 * then opens a canvas prefab from Resources, the leaderboard UI, the store page, the remove-ads
 * purchase or the theme toggle. The remove-ads button reads the shared GameData to choose between
 * buying and showing a notice.
 */
using UnityEngine;
using UnityEngine.UI;

public class CanvasMainMenu : CanvasGame {
    public CanvasMainMenu() {
    }

    public override void Start() {
        base.Start();
        // Records one Home screen view per start, after the base canvas setup.
        GlobalServices.googleAnalytics.LogScreen("Home");
    }

    void Update() {

    }

    public void ButtonPlay() {
        GlobalServices.googleAnalytics.LogEvent("Home", "Click", "Play", 0L);
        GameObject prefab = Resources.Load("Prefab/CanvasNewGame") as GameObject;
        // The new-game canvas is spawned as a separate object, and this menu stays in the scene
        // beneath it.
        Instantiate(prefab);
    }

    public void ButtonLeader() {
        GlobalServices.googleAnalytics.LogEvent("Home", "Click", "Leaderboard", 0L);
        Social.ShowLeaderboardUI();

    }

    public void ButtonSettings() {
        GlobalServices.googleAnalytics.LogEvent("Home", "Click", "Settings", 0L);
        GameObject prefab = Resources.Load("Prefab/CanvasSelectSkin") as GameObject;
        Instantiate(prefab);
    }

    public void ButtonRate() {
        GlobalServices.googleAnalytics.LogEvent("Home", "Click", "Rate", 0L);

        Application.OpenURL("market://details?id=com.dorlario.blockpuzzle");
    }

    public void ButtonNoAds() {
        GameData gameData = GameData.getSharedGamedata();

        // While isAdmobEnable is true, the remove-ads good is bought through the store. Once it is
        // false, only the notice canvas is shown, so the purchase is not started again.
        if (gameData.isAdmobEnable) {
            GlobalServices.googleAnalytics.LogEvent("Home", "Click", "Remove Ads", 0L);

            Soomla.Store.StoreInventory.BuyItem(InAppAssets.REMOVE_ADS_PRODUCT_ID);
        }
        else {
            GameObject prefab = Resources.Load("Prefab/CanvasDidRemoveAds") as GameObject;
            Instantiate(prefab);
        }
    }

    public void ButtonToogleDayNight() {
        GlobalServices.googleAnalytics.LogEvent("Home", "Click", "Change Day/Night Mode", 0L);

        ThemeModeController.ToogleThemeMode();
    }

}
