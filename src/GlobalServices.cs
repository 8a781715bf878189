using System.Collections.Generic;
using UnityEngine;
using Soomla.Store;
using GooglePlayGames;

public class GlobalServices : MonoBehaviour
{
	public static GoogleAnalyticsV3 googleAnalytics;
	
	private bool startApp;
	void Start()
	{
		googleAnalytics = GameObject.Find("GAv3").GetComponent<GoogleAnalyticsV3>();
		StoreEvents.OnMarketPurchase += onMarketPurchase;
		StoreEvents.OnMarketPurchaseCancelled += onMarketPurchaseCancelled;
		StoreEvents.OnSoomlaStoreInitialized += onSoomlaStoreInitialized;

		SoomlaStore.Initialize(new InAppAssets());
		PlayGamesPlatform.DebugLogEnabled = true;
		// Activate the Google Play Games platform
		PlayGamesPlatform.Activate();
		// Authenticate and register a ProcessAuthentication callback
		// This call needs to be made before we can proceed to other calls in the Social API
		Social.localUser.Authenticate((bool success) => {
			if(success){
				Debug.Log("Login Sucess");
			}else{
				Debug.Log("Login failed");
			}
		});
	}

	void Awake()
	{
		// These objects survive scene loads, which keeps the store and analytics callbacks alive
		// across menus and games.
		DontDestroyOnLoad(this);
		DontDestroyOnLoad(GameObject.Find("StoreEvents"));
		DontDestroyOnLoad(GameObject.Find("GAv3"));
	}

	public void onSoomlaStoreInitialized()
	{
	}

	public void onMarketPurchase(PurchasableVirtualItem pvi, string payload, Dictionary<string, string> extra)
	{
		if(pvi.ItemId == InAppAssets.REMOVE_ADS_PRODUCT_ID){
			GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().RemoveAd();
		} else if(pvi.ItemId == InAppAssets.THREE_MAGIC_HATS){
			// When no game scene is active, the hats go straight into the saved data, so the
			// on-screen counter is not touched.
			if(GameController.sharedGameController != null){
				GameController.sharedGameController.BuyMagicHat ();
			} else {
				GameData.getSharedGamedata().numMagicHat += 3;
			}
		}
	}

	public void onMarketPurchaseCancelled(PurchasableVirtualItem pvi)
	{
	}

	// Update is called once per frame
	void Update()
	{

	}

	// Save data when App is closed by user
	void OnApplicationQuit()
	{
		SaveLoad.SaveGame();
	}
	void OnApplicationPause(bool pauseStatus)
	{
		if(pauseStatus)
		{
			// Saving on pause covers mobile platforms, where the app may be killed in the
			// background without OnApplicationQuit ever being called.
			SaveLoad.SaveGame();
		}
		else
		{
			//Show Interstitial
			if(GameData.getSharedGamedata().isAdmobEnable)
			{
			  GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
			}
		}

	}
}
