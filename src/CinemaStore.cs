using Soomla.Store;

/// <summary>
/// This class represents the list of all virtual assets used in the game.
/// Asset here refers to the currencies, items, and resources used in the game.
/// </summary>
public class CinemaStore : IStoreAssets
{
    private const string CURRENCY_PACK_1_PRODUCT_ID = "A";  //market product ids
    private const string CURRENCY_PACK_2_PRODUCT_ID = "B";  
    private const string CURRENCY_PACK_3_PRODUCT_ID = "C";
    private const string CURRENCY_PACK_4_PRODUCT_ID = "D";
    private const string NO_ADS_PRODUCT_ID = "E";
    private const string UNLIMITED_BAGS_PRODUCT_ID = "F";

    //declarations
    const string currency = "currency";

    public static VirtualCurrency Currency = new VirtualCurrency(
        "Coins", // Name
        "Description", // Description
        currency // Item ID
        );


    //list of currency packs
    public static VirtualCurrencyPack CurrencyPack_1 = new VirtualCurrencyPack(
        "Currency Pack 1", // Name
        "Description", // Description
        "currency_pack_1", // Item ID
        100, // Number of currencies in the pack
        currency, // ID of the currency associated with this pack
        new PurchaseWithMarket(CURRENCY_PACK_1_PRODUCT_ID, 10)
        );
    public static VirtualCurrencyPack CurrencyPack_2 = new VirtualCurrencyPack(
        "Currency Pack 2", // Name
        "Description", // Description
        "currency_pack_2", // Item ID
        200, // Number of currencies in the pack
        currency, // ID of the currency associated with this pack
        new PurchaseWithMarket(CURRENCY_PACK_2_PRODUCT_ID, 20)
        );
    public static VirtualCurrencyPack CurrencyPack_3 = new VirtualCurrencyPack(
        "Currency Pack 3", // Name
        "Description", // Description
        "currency_pack_3", // Item ID
        1000, // Number of currencies in the pack
        currency, // ID of the currency associated with this pack
        new PurchaseWithMarket(CURRENCY_PACK_3_PRODUCT_ID, 30)
        );
    public static VirtualCurrencyPack CurrencyPack_4 = new VirtualCurrencyPack(
        "Currency Pack 4", // Name
        "Description", // Description
        "currency_pack_4", // Item ID
        2500, // Number of currencies in the pack
        currency, // ID of the currency associated with this pack
        new PurchaseWithMarket(CURRENCY_PACK_4_PRODUCT_ID, 10)
        );

    //lsit of virtual goods (in-app-purchase items)
    public static VirtualGood Machine = new SingleUseVG(
        "Machine", // Name
        "Description", // Description
        "machine", // Item ID
        new PurchaseWithVirtualItem(currency, 10) // The way this item is purchased
        );
    public static VirtualGood Machine_Upgrade_1 = new UpgradeVG(
        "machine", // Good ID
        "machine_upgrade_2", // The next upgrade of the good
        null, // The previous upgrade of the good
        "Machine Upgrade 1", // Name
        "Description", // Description
        "machine_upgrade_1", // Item ID
        new PurchaseWithVirtualItem(currency, 20) // The way this item is purchased
        );
    public static VirtualGood Machine_Upgrade_2 = new UpgradeVG(
        "machine", // Good ID
        "machine_upgrade_3", // The next upgrade of the good
        "machine_upgrade_1", // The previous upgrade of the good
        "Machine Upgrade 2", // Name
        "Description", // Description
        "machine_upgrade_2", // Item ID
        new PurchaseWithVirtualItem(currency, 20) // The way this item is purchased
        );
    public static VirtualGood Machine_Upgrade_3 = new UpgradeVG(
        "machine", // Good ID
        null, // The next upgrade of the good
        "machine_upgrade_2", // The previous upgrade of the good
        "Machine Upgrade 3", // Name
        "Description", // Description
        "machine_upgrade_3", // Item ID
        new PurchaseWithVirtualItem(currency, 20) // The way this item is purchased
        );

    public static VirtualGood UnlimtedBags = new LifetimeVG(
        "Unlimted Bags", // Name
        "Description", // Description
        "unlimited_bags", // Item ID
        new PurchaseWithMarket(UNLIMITED_BAGS_PRODUCT_ID, 10) // The way this item is purchased
        );

    public static VirtualGood Robot = new SingleUseVG(
        "Robot", // Name
        "Description", // Description
        "robot", // Item ID
        new PurchaseWithVirtualItem(currency, 10) // The way this item is purchased

                   );
    public static VirtualGood NoAds = new LifetimeVG(
        "No Ads", // Name
        "Description", // Description
        "noAds", // Item ID
        new PurchaseWithMarket(NO_ADS_PRODUCT_ID, 10) // The way this item is purchased
                   );
    //methods
    public int GetVersion()
    {
        return 0;
    }

    public VirtualCurrency[] GetCurrencies()
    {
        return new VirtualCurrency[] { Currency };
    }

    public VirtualGood[] GetGoods()
    {
        return new VirtualGood[] { Machine, Machine_Upgrade_1, Machine_Upgrade_2, Machine_Upgrade_3, UnlimtedBags, Robot, NoAds };
    }

    public VirtualCurrencyPack[] GetCurrencyPacks()
    {
        return new VirtualCurrencyPack[] { CurrencyPack_1, CurrencyPack_2, CurrencyPack_3, CurrencyPack_4 };
    }

    public VirtualCategory[] GetCategories()
    {
        return new VirtualCategory[] { };
    }
}
