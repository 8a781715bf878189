// Plain stand-ins, written for this project, for the services the game calls and that can't run
// here: Google Play Games (sign-in: never signed in), Google Mobile Ads (no ad network: ads load
// at once and showing one prints it) and Google Analytics (each call is printed).
using System;
using UnityEngine;

namespace GooglePlayGames {
	public class PlayGamesPlatform {
		public static bool DebugLogEnabled;

		public static void Activate() { Debug.Log("[play games] activated; no sign-in here"); }
	}
}

namespace GoogleMobileAds.Api {
	public class AdRequest {
		public class Builder {
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class AdSize {
		public static AdSize SmartBanner = new AdSize();
	}

	public enum AdPosition { Top, Bottom }

	public class AdFailedToLoadEventArgs : EventArgs {
		public string Message;
	}

	public interface IInAppPurchaseResult {
		void FinishPurchase();
	}

	public interface IInAppPurchaseHandler {
	}

	public abstract class Ad {
		public event EventHandler<EventArgs> AdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
		public event EventHandler<EventArgs> AdOpened;
		public event EventHandler<EventArgs> AdClosing;
		public event EventHandler<EventArgs> AdClosed;
		public event EventHandler<EventArgs> AdLeftApplication;

		bool loaded;
		bool destroyed;

		protected abstract string Kind { get; }

		public void LoadAd(AdRequest request) {
			loaded = !destroyed;
			if (loaded && AdLoaded != null) AdLoaded(this, EventArgs.Empty);
		}

		public bool IsLoaded() { return loaded; }

		public void Show() {
			if (loaded) Debug.Log("[ads] " + Kind + " shown");
		}

		public void Destroy() {
			destroyed = true;
			loaded = false;
		}
	}

	public class BannerView : Ad {
		public BannerView(string adUnitId, AdSize size, AdPosition position) {
		}

		protected override string Kind { get { return "banner"; } }
	}

	public class InterstitialAd : Ad {
		public InterstitialAd(string adUnitId) {
		}

		protected override string Kind { get { return "interstitial"; } }

		public void SetInAppPurchaseHandler(IInAppPurchaseHandler handler) {
		}
	}
}

public class GoogleAnalyticsV3 : MonoBehaviour {
	public void LogScreen(string title) { Debug.Log("[analytics] screen " + title); }

	public void LogEvent(string category, string action, string label, long value) {
		Debug.Log("[analytics] event " + category + " / " + action + " / " + label + " / " + value);
	}
}
