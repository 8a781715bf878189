using System;
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;

public class GoogleMobileAdsDemoHandler : IInAppPurchaseHandler
{
	private readonly string[] validSkus =
	{
		"android.test.purchased"
	};
	public string AndroidPublicKey
	{
		// The "AndroidPublicKey" property decides whether to consume or finish transactions for
		// in-app products. If the property is null, transactions will be finished when they are
		// handled; otherwise, they are always consumed.
		get { return null; }
	}
	public void OnInAppPurchaseFinished(IInAppPurchaseResult result)
	{
		// It's important to always finish transactions.
		result.FinishPurchase();
		GoogleMobileAdsDemoScript.OutputMessage =
			"Purchase Succeeded! Credit user here.";
	}
	
	public bool IsValidPurchase(string sku)
	{
		// Prevent Misuse by ensuring that purchasing can only be initiated only for valid
		// in-app products.
		foreach (string validPurchase in validSkus)
		{
			if (sku == validPurchase)
			{
				return true;
			}
		}
		return false;
	}
}

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	private static string outputMessage = string.Empty;
	private bool showInters = false;
	public static string OutputMessage
	{
		set { outputMessage = value; }
	}
	private BannerView bannerView;
	private InterstitialAd interstitial;
	void Awake()
	{
		DontDestroyOnLoad(this);
	}
	void Start()
	{
		StartAdmob();
	}
	
	public void StartAdmob(){
		GameData gameData = GameData.getSharedGamedata();
		if(gameData.isAdmobEnable)
		{
			this.RequestBanner();
			this.RequestInterstitial();
			
			bannerView.Show();
			
		}
	}
	
	public void RemoveAd(){
		GameData gameData = GameData.getSharedGamedata();
		gameData.isAdmobEnable = false;
		if(bannerView != null)
			bannerView.Destroy();
		if(interstitial != null)
			interstitial.Destroy();
	}
	
	private void OnGUI()
	{
	}
	
	
	private void RequestBanner()
	{
		
		// Initialize a banner.
#if UNITY_IPHONE
		string adUnit = "YOUR_IOS_BANNER_AD_UNIT_ID";
#else
		string adUnit = "YOUR_ANDROID_BANNER_AD_UNIT_ID";
#endif
		bannerView = new BannerView(adUnit, AdSize.SmartBanner, AdPosition.Bottom);
		
		// Register for ad events.
		bannerView.AdLoaded += HandleAdLoaded;
		bannerView.AdFailedToLoad += HandleAdFailedToLoad;
		bannerView.AdOpened += HandleAdOpened;
		bannerView.AdClosing += HandleAdClosing;
		bannerView.AdClosed += HandleAdClosed;
		bannerView.AdLeftApplication += HandleAdLeftApplication;
		
		// Load a banner ad.
		bannerView.LoadAd(createAdRequest());
	}
	
	private void RequestInterstitial()
	{
		
		
		// Initialize an InterstitialAd.
#if UNITY_IPHONE
		string adUnit = "YOUR_IOS_INTERSTITIAL_AD_UNIT_ID";
#else
		string adUnit = "YOUR_ANDROID_INTERSTITIAL_AD_UNIT_ID";
#endif		
		interstitial = new InterstitialAd(adUnit);
		
		// Register for ad events.
		interstitial.AdLoaded += HandleInterstitialLoaded;
		interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
		interstitial.AdOpened += HandleInterstitialOpened;
		interstitial.AdClosing += HandleInterstitialClosing;
		interstitial.AdClosed += HandleInterstitialClosed;
		interstitial.AdLeftApplication += HandleInterstitialLeftApplication;
		
		// Add In-app Purchase.
		GoogleMobileAdsDemoHandler handler = new GoogleMobileAdsDemoHandler();
		interstitial.SetInAppPurchaseHandler(handler);
		
		// Load an interstitial ad.
		interstitial.LoadAd(createAdRequest());
	}
	
	
	private AdRequest createAdRequest()
	{
		return new AdRequest.Builder().Build();
	}
	
	public void ShowInterstitial()
	{
		if(!showInters){
			showInters = true;
			return;
		}
		if (interstitial != null && interstitial.IsLoaded()) {
			interstitial.Show();
		} else {
			MonoBehaviour.print("Interstitial is not ready yet.");
		}
	}
	
	#region Banner callback handlers
	
	public void HandleAdLoaded(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleAdLoaded event received.");
	}
	
	public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		MonoBehaviour.print("HandleFailedToReceiveAd event received with message: " + args.Message);
	}
	
	public void HandleAdOpened(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleAdOpened event received");
	}
	
	void HandleAdClosing(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleAdClosing event received");
	}
	
	public void HandleAdClosed(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleAdClosed event received");
	}
	
	public void HandleAdLeftApplication(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleAdLeftApplication event received");
	}
	#endregion
	
	#region Interstitial callback handlers
	
	public void HandleInterstitialLoaded(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialLoaded event received.");
	}
	
	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
	}
	
	public void HandleInterstitialOpened(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialOpened event received");
	}
	
	void HandleInterstitialClosing(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialClosing event received");
	}
	
	public void HandleInterstitialClosed(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialClosed event received");
		interstitial.Destroy();
		RequestInterstitial();
	}
	
	public void HandleInterstitialLeftApplication(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialLeftApplication event received");
	}
	#endregion
}
