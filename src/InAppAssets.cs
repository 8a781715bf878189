/*
 * Describes the store catalog for the Soomla store: one gem currency, a three-unit pack of it
 * bought through the market, and a lifetime remove-ads good, with no categories.
 */
using Soomla.Store;

public class InAppAssets : IStoreAssets {
    public const string TYCOON_CURRENCY_ITEM_ID = "currency_gems";

    public int GetVersion() {
        return 0;
    }

    public VirtualCurrency[] GetCurrencies() {
        return new VirtualCurrency[] { GEM_CURRENCY };
    }

    public VirtualGood[] GetGoods() {
        return new VirtualGood[] { NO_ADS_LTVG };
    }

    public VirtualCurrencyPack[] GetCurrencyPacks() {
        return new VirtualCurrencyPack[] { THREE_MAGIC_HATS_PACK };
    }

    public VirtualCategory[] GetCategories() {
        return new VirtualCategory[] { };
    }

    public static VirtualCurrency GEM_CURRENCY = new VirtualCurrency(
      "Gem",
      "",
      TYCOON_CURRENCY_ITEM_ID
    );

    public static string REMOVE_ADS_PRODUCT_ID = "blockpuzzle.removead";
    /// <summary>
    /// Static initializers run in textual order, so these IDs must stay above the pack and the good
    /// that use them, or those would get null IDs.
    /// </summary>
    public static string THREE_MAGIC_HATS = "blockpuzzle.3_magic_hats";

    public static VirtualCurrencyPack THREE_MAGIC_HATS_PACK = new VirtualCurrencyPack(
    "3 Magic Hats",
    "3 Magic Hats",
    THREE_MAGIC_HATS,
    3,
    TYCOON_CURRENCY_ITEM_ID,
    new PurchaseWithMarket(THREE_MAGIC_HATS, 0.99));

    public static VirtualGood NO_ADS_LTVG = new LifetimeVG(
        "Remove All Ads",
        "Remove All Ads!",
        REMOVE_ADS_PRODUCT_ID,
        new PurchaseWithMarket(REMOVE_ADS_PRODUCT_ID, 1.99));
}
