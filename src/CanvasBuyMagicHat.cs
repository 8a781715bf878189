/*
 * Handles the buttons of a magic hat purchase popup that slides in and out through CanvasGame.
 * Each button logs an analytics event and then buys three magic hats, opens the tutorial popup, or
 * slides the panel away. The no-ads button buys ad removal only while ads are enabled; otherwise
 * it shows a popup.
 */
using UnityEngine;
using Soomla.Store;

public class CanvasBuyMagicHat : CanvasGame {

	public CanvasBuyMagicHat() {
	}

	public void ButtonBuyMagicHat() {
		GlobalServices.googleAnalytics.LogEvent ("Magic Hat Menu", "Click", "Buy", 0);
		StoreInventory.BuyItem (InAppAssets.THREE_MAGIC_HATS);
	}

	public void ButtonNoAds() {
		GameData gameData = GameData.getSharedGamedata ();
		if (gameData.isAdmobEnable) {
			GlobalServices.googleAnalytics.LogEvent ("Home", "Click", "Remove Ads", 0);
			StoreInventory.BuyItem (InAppAssets.REMOVE_ADS_PRODUCT_ID);
		} else {
			GameObject popup = Resources.Load ("Prefab/CanvasDidRemoveAds" ) as GameObject;
			Instantiate(popup);
		}
	}

	public void ButtonBack() {
		GlobalServices.googleAnalytics.LogEvent ("Magic Hat Menu", "Click", "Back", 0);
		HidePanelMain ();
	}

	public void ButtonQuestion() {
		GlobalServices.googleAnalytics.LogEvent ("Magic Hat Menu", "Click", "View Tutorial", 0);
		GameObject popup = Resources.Load ("Prefab/CanvasMagicHatTutorial" ) as GameObject;
		Instantiate(popup);
	}
}
