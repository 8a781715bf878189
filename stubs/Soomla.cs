// Plain stand-in for the Soomla store (billing), written for this project: there is no market
// here, so every purchase comes back unpaid. Only a test's own call may switch it to paid.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Soomla.Store {
	public interface IStoreAssets {
		int GetVersion();
		VirtualCurrency[] GetCurrencies();
		VirtualGood[] GetGoods();
		VirtualCurrencyPack[] GetCurrencyPacks();
		VirtualCategory[] GetCategories();
	}

	public class PurchaseWithMarket {
		public string ProductId;
		public double Price;

		public PurchaseWithMarket(string productId, double price) {
			ProductId = productId;
			Price = price;
		}
	}

	public class VirtualItem {
		public string Name;
		public string Description;
		public string ItemId;

		public VirtualItem(string name, string description, string itemId) {
			Name = name;
			Description = description;
			ItemId = itemId;
		}
	}

	public class VirtualCurrency : VirtualItem {
		public VirtualCurrency(string name, string description, string itemId) : base(name, description, itemId) {
		}
	}

	public class PurchasableVirtualItem : VirtualItem {
		public PurchaseWithMarket PurchaseType;

		public PurchasableVirtualItem(string name, string description, string itemId, PurchaseWithMarket purchaseType) : base(name, description, itemId) {
			PurchaseType = purchaseType;
		}
	}

	public class VirtualGood : PurchasableVirtualItem {
		public VirtualGood(string name, string description, string itemId, PurchaseWithMarket purchaseType) : base(name, description, itemId, purchaseType) {
		}
	}

	public class LifetimeVG : VirtualGood {
		public LifetimeVG(string name, string description, string itemId, PurchaseWithMarket purchaseType) : base(name, description, itemId, purchaseType) {
		}
	}

	public class VirtualCurrencyPack : PurchasableVirtualItem {
		public int CurrencyAmount;
		public string CurrencyItemId;

		public VirtualCurrencyPack(string name, string description, string itemId, int currencyAmount, string currencyItemId, PurchaseWithMarket purchaseType) : base(name, description, itemId, purchaseType) {
			CurrencyAmount = currencyAmount;
			CurrencyItemId = currencyItemId;
		}
	}

	public class VirtualCategory {
	}

	public static class SoomlaStore {
		internal static IStoreAssets assets;

		public static void Initialize(IStoreAssets storeAssets) {
			assets = storeAssets;
			StoreEvents.OnSoomlaStoreInitialized();
		}
	}

	// The component of the scene's "StoreEvents" object; the events are static.
	public class StoreEvents : MonoBehaviour {
		public static Action<PurchasableVirtualItem, string, Dictionary<string, string>> OnMarketPurchase = delegate { };
		public static Action<PurchasableVirtualItem> OnMarketPurchaseCancelled = delegate { };
		public static Action OnSoomlaStoreInitialized = delegate { };
	}

	public static class StoreInventory {
		// Set only by the tests' own call; nothing in the game or the example sets it.
		internal static bool paidInTests;

		public static void BuyItem(string itemId) {
			// An id that is in neither goods nor packs leaves item null, and the event below still
			// fires with null. Soomla's own StoreInventory throws VirtualItemNotFoundException
			// instead.
			PurchasableVirtualItem item = Array.Find(SoomlaStore.assets.GetGoods(), g => g.ItemId == itemId);
			if (item == null) item = Array.Find(SoomlaStore.assets.GetCurrencyPacks(), p => p.ItemId == itemId);
			if (paidInTests) {
				Debug.Log("[store] " + itemId + ": paid");
				StoreEvents.OnMarketPurchase(item, "", new Dictionary<string, string>());
			}
			else {
				Debug.Log("[store] " + itemId + ": not paid");
				StoreEvents.OnMarketPurchaseCancelled(item);
			}
		}
	}
}
