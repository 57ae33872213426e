/*
 * Builds the shop's item catalog and three theater seat layouts when the scene starts, and seeds
 * PlayerPrefs with unlock flags and power-up counts. Start registers the first instance as the
 * static singleton and then calls CreateItems. CreateItems puts the same fifteen Item objects into
 * the items list and into a string-keyed dictionary, runs LockStatus, and then appends the
 * theaters. GetItemById and GetNameById read that dictionary, so they only find items after
 * CreateItems has run. The static string constants serve both as dictionary keys and as
 * PlayerPrefs keys.
 */
using System.Collections.Generic;
using UnityEngine;

public class CinemaShopItems : MonoBehaviour {

    /// <summary>
    /// Set only when it is still null, so a second component leaves the first one in place. It is
    /// assigned in Start rather than Awake, so other scripts' Awake methods cannot rely on it yet.
    /// </summary>
    public static CinemaShopItems instance;

    /// <summary>
    /// Replaced with a new list on every CreateItems call.
    /// </summary>
    public List<Item> items;

    [Header("Slush Images")]
    public Sprite pinkSlush;
    public Sprite orangeSlush;
    public Sprite greenSlush;

    [Header("Soda Images")]
    public Sprite redSoda;
    public Sprite orangeSoda;
    public Sprite greenSoda;

    [Header("Nochos Images")]
    public Sprite nichos;

    [Header("Ice Cream Images")]
    public Sprite orangeIceCreamSprite;
    public Sprite brownIceCreamSprite;
    public Sprite greenIceCreamSprite;

    [Header("Fries Images")]
    public Sprite simpleFries;
    public Sprite mayonnaiseFries;

    [Header("Pop Corn Images")]
    public Sprite simplePopcorn;
    public Sprite flavorPopcorn;

    [Header("Coffee Images")]
    public Sprite coffee;

    [Header("Cinema Images")]
    public Sprite[] cinemaImages;

    /// <summary>
    /// These values are keys for itemsDictionary and for PlayerPrefs alike. Changing one leaves any
    /// progress saved under the old key unread, and they must stay distinct because Dictionary.Add
    /// throws on a duplicate key.
    /// </summary>
    public static string PINK_SLUSH = "pink_slush";
    public static string ORANGE_SLUSH = "ItemOrange";
    public static string GREEN_SLUSH = "itemLime";
    public static string RED_SODA = "red_soda";
    public static string ORANGE_SODA = "itemSodaDrinks";
    public static string GREEN_SODA = "itemSodaDrinks1";
    public static string NICHOS = "nichos";
    public static string BROWN_ICECREAM = "itemChocolate";
    public static string ORANGE_ICECREAM = "itemPistaChu";
    public static string GREEN_ICECREAM = "green_icecream";
    public static string SIMPLE_FRIES = "itemChili";
    public static string MAYONNAISE_FRIES = "ItemMayo";
    public static string SIMMPLE_POPCORN = "popcorn_2";
    public static string FLAOUR_POPCORN = "itemCaramel";
    public static string POWERUP_TRAY = "itemTray";
    public static string POWERUP_ROBOT = "itemRobot";
    public static string POWERUP_CANDY = "itemCoolCandies";
    public static string COFFEE = "itemCofeMaker";
    public static string POS_CALCULATOR = "itemCalculator";
    public static string SCANNER_MACHINE = "scanner";
    public static string CREDIT_CARD_MACHINE = "itemPosMach";
    public static string NFC_MACHINE = "itemMobileNPC";
    public static string LAST_LEVEL = "last_level";
    public static string userCurrency = "userCurrency";
    public static int TrayPrice = 5;
    public static int RobotPrice = 30;
    public static int CandyPrice = 20;

    private void Start()
    {
        if(instance == null)
        {
            instance = this;
        }

        // CreateItems must run once per component: a second call would throw on the duplicate
        // dictionary keys and would append three more theaters.
        CreateItems();
    }

    /// <summary>
    /// Created with the component and never cleared; only CreateItems fills it.
    /// </summary>
    Dictionary<string, Item> itemsDictionary = new Dictionary<string, Item>();

    public void CreateItems()
    {
        // Each Item receives its sprite, a running number from 1 to 15, a display name and the
        // string key it is stored under.
        Item slashPink = new Item(pinkSlush,1, "Pink Slush",PINK_SLUSH);
        Item slashOrange = new Item(orangeSlush,2, "Orange Slush", ORANGE_SLUSH);
        Item slashGreen = new Item(greenSlush,3, "Green Slush", GREEN_SLUSH);

        Item RedSoda = new Item(redSoda,4, "Red Soda", RED_SODA);
        Item OrangeSoda = new Item(orangeSoda,5, "Orange Soda", ORANGE_SODA);
        Item GreenSoda = new Item(greenSoda,6, "Green Soda", GREEN_SODA);

        Item Nichos = new Item(nichos,7, "Nichos", NICHOS);

        Item BrownIceCream = new Item(brownIceCreamSprite,8, "Brown Ice Cream", BROWN_ICECREAM);
        Item OrangeIceCream = new Item(orangeIceCreamSprite,9, "Orange Ice Cream", ORANGE_ICECREAM);
        Item GreenIceCream = new Item(greenIceCreamSprite,10, "Green Ice Cream", GREEN_ICECREAM);

        Item SimpleFries = new Item(simpleFries,11, "Simpe Fries", SIMPLE_FRIES);
        Item MayonnaiseFries = new Item(mayonnaiseFries,12, "Mayonnaise Fries", MAYONNAISE_FRIES);

        Item SimplePoCorn = new Item(simplePopcorn,13, "Pop Corn 1", SIMMPLE_POPCORN);
        Item FlavoredPopCorn = new Item(flavorPopcorn,14, "Pop Corn 2", FLAOUR_POPCORN);

        Item coffeeMachine = new Item(coffee,15, "Coffee", COFFEE);

        // Items are added in the same order as their numbers, so index i holds the item numbered i
        // + 1; for example, items[7] is Brown Ice Cream, number 8.
        items = new List<Item>();
        items.Add(slashPink);
        items.Add(slashOrange);
        items.Add(slashGreen);
        items.Add(RedSoda);
        items.Add(OrangeSoda);
        items.Add(GreenSoda);
        items.Add(Nichos);
        items.Add(BrownIceCream);
        items.Add(OrangeIceCream);
        items.Add(GreenIceCream);
        items.Add(SimpleFries);
        items.Add(MayonnaiseFries);
        items.Add(SimplePoCorn);
        items.Add(FlavoredPopCorn);
        items.Add(coffeeMachine);

        itemsDictionary.Add(PINK_SLUSH, slashPink);
        itemsDictionary.Add(ORANGE_SLUSH, slashOrange);
        itemsDictionary.Add(GREEN_SLUSH, slashGreen);
        itemsDictionary.Add(RED_SODA, RedSoda);
        itemsDictionary.Add(ORANGE_SODA, OrangeSoda);
        itemsDictionary.Add(GREEN_SODA, GreenSoda);
        itemsDictionary.Add(NICHOS, Nichos);
        itemsDictionary.Add(BROWN_ICECREAM, BrownIceCream);
        itemsDictionary.Add(ORANGE_ICECREAM, OrangeIceCream);
        itemsDictionary.Add(GREEN_ICECREAM, GreenIceCream);
        itemsDictionary.Add(SIMPLE_FRIES, SimpleFries);
        itemsDictionary.Add(MAYONNAISE_FRIES, MayonnaiseFries);
        itemsDictionary.Add(SIMMPLE_POPCORN, SimplePoCorn);
        itemsDictionary.Add(FLAOUR_POPCORN, FlavoredPopCorn);
        itemsDictionary.Add(COFFEE, coffeeMachine);

        // LockStatus only touches PlayerPrefs and does not read the catalog built above.
        LockStatus();

        // Builds three theaters named "1" to "3", each with its own image, so cinemaImages needs
        // at least three entries or the indexer throws.
        for(int i = 0; i < 3; i++)
            {
            Theater theater = new Theater("" + (i + 1), cinemaImages[i]);
            float price = 0f;
            string color = "x";
            // Gives each theater twelve seats in row 0, numbered 1 to 12. Seats 1–4 are "R" at
            // price 2, seats 5–8 are "G" at price 4 and seats 9–12 are "Y" at price 2. For
            // example, j = 5 gives seat 6, "G", price 4.
            for (int j = 0; j < 12; j++)
                {
                if (j < 4)
                {
                    color = "R";
                    price = 2;
                }
                else if (j < 8)
                {
                    color = "G";
                    price = 4;
                }
                else if (j < 12)
                {
                    color = "Y";
                    price = 2;
                }
                theater.chairs.Add(new Seat(0, j + 1, color, price));
                }
            theaters.Add(theater);
            }
    }


    /// <summary>
    /// Initialized when the component is constructed, so the list exists before Start fills it.
    /// </summary>
    public List<Theater> theaters = new List<Theater>();


    /// <summary>
    /// The first five writes run on every start and force those keys to 1. Every later block uses
    /// -1 as the "key missing" sentinel and writes a default only on a first run, so saved progress
    /// is kept.
    /// </summary>
    private void LockStatus()
    {
        PlayerPrefs.SetInt(PINK_SLUSH,1);
        PlayerPrefs.SetInt(GREEN_ICECREAM, 1);
        PlayerPrefs.SetInt(POS_CALCULATOR, 1);
        PlayerPrefs.SetInt(RED_SODA, 1);
        PlayerPrefs.SetInt(SIMMPLE_POPCORN, 1);

        // Once the orange soda flag is 1, the green soda flag is also set to 1 on every start.
        if (PlayerPrefs.GetInt(ORANGE_SODA,-1) == 1)
            {
            PlayerPrefs.SetInt(ORANGE_SODA, 1);
            PlayerPrefs.SetInt(GREEN_SODA, 1);
            }

        // A fresh install gets 5 of each power-up. These checks come before the zero defaults
        // further down, so 5 is the value a new player stores.
        if(PlayerPrefs.GetInt(POWERUP_ROBOT, -1) == -1)
        {
            PlayerPrefs.SetInt(POWERUP_ROBOT, 5);
        }

        if (PlayerPrefs.GetInt(POWERUP_TRAY, -1) == -1)
        {
            PlayerPrefs.SetInt(POWERUP_TRAY, 5);
        }

        if (PlayerPrefs.GetInt(POWERUP_CANDY, -1) == -1)
        {
            PlayerPrefs.SetInt(POWERUP_CANDY, 5);
        }

        // Item keys that are still missing default to 0, whereas the starter items above are
        // already 1.
        if (PlayerPrefs.GetInt(PINK_SLUSH, -1) == -1)
            {
            PlayerPrefs.SetInt(PINK_SLUSH, 1);
            }

        if (PlayerPrefs.GetInt(ORANGE_SLUSH,-1) == -1 )
            {
            PlayerPrefs.SetInt(ORANGE_SLUSH, 0);
            }

        if (PlayerPrefs.GetInt(GREEN_SLUSH,-1) == -1)
            {
            PlayerPrefs.SetInt(GREEN_SLUSH, 0);
            }

        if (PlayerPrefs.GetInt(RED_SODA,-1) == -1)
            {
            PlayerPrefs.SetInt(RED_SODA, 0);
            }

        if (PlayerPrefs.GetInt(ORANGE_SODA,-1) == -1)
            {
            PlayerPrefs.SetInt(ORANGE_SODA, 0);
            }

        if (PlayerPrefs.GetInt(GREEN_SODA,-1) == -1)
            {
            PlayerPrefs.SetInt(GREEN_SODA, 0);
            }

        if (PlayerPrefs.GetInt(NICHOS,-1) == -1)
            {
            PlayerPrefs.SetInt(NICHOS, 0);
            }

        if (PlayerPrefs.GetInt(BROWN_ICECREAM,-1) == -1)
            {
            PlayerPrefs.SetInt(BROWN_ICECREAM, 0);
            }

        if (PlayerPrefs.GetInt(ORANGE_ICECREAM,-1) == -1)
            {
            PlayerPrefs.SetInt(ORANGE_ICECREAM, 0);
            }

        if (PlayerPrefs.GetInt(GREEN_ICECREAM,-1) == -1)
            {
            PlayerPrefs.SetInt(GREEN_ICECREAM, 0);
            }

        if (PlayerPrefs.GetInt(SIMPLE_FRIES,-1) == -1)
            {
            PlayerPrefs.SetInt(SIMPLE_FRIES, 0);
            }

        if (PlayerPrefs.GetInt(MAYONNAISE_FRIES,-1) == -1)
            {
            PlayerPrefs.SetInt(MAYONNAISE_FRIES, 0);
            }

        if (PlayerPrefs.GetInt(SIMMPLE_POPCORN,-1) == -1)
            {
            PlayerPrefs.SetInt(SIMMPLE_POPCORN, 0);
            }

        if (PlayerPrefs.GetInt(FLAOUR_POPCORN,-1) == -1)
            {
            PlayerPrefs.SetInt(FLAOUR_POPCORN, 0);
            }

        if (PlayerPrefs.GetInt(COFFEE,-1) == -1)
            {
            PlayerPrefs.SetInt(COFFEE, 0);
            }

        if (PlayerPrefs.GetInt(POS_CALCULATOR,-1) == -1)
            {
            PlayerPrefs.SetInt(POS_CALCULATOR, 0);
            }

        if (PlayerPrefs.GetInt(SCANNER_MACHINE,-1) == -1)
            {
            PlayerPrefs.SetInt(SCANNER_MACHINE, 0);
            }

        if (PlayerPrefs.GetInt(CREDIT_CARD_MACHINE,-1) == -1)
            {
            PlayerPrefs.SetInt(CREDIT_CARD_MACHINE, 0);
            }

        if (PlayerPrefs.GetInt(NFC_MACHINE,-1) == -1)
            {
            PlayerPrefs.SetInt(NFC_MACHINE, 0);
            }

        if (PlayerPrefs.GetInt(POWERUP_CANDY,-1) == -1)
            {
            PlayerPrefs.SetInt(POWERUP_CANDY, 0);
            }

        if (PlayerPrefs.GetInt(POWERUP_ROBOT,-1) == -1)
            {
            PlayerPrefs.SetInt(POWERUP_ROBOT, 0);
            }
        
        if (PlayerPrefs.GetInt(POWERUP_TRAY,-1) == -1)
            {
            PlayerPrefs.SetInt(POWERUP_TRAY, 0);
            }

        // The level progress key starts at 0 when missing.
        if (PlayerPrefs.GetInt(LAST_LEVEL,-1) == -1)
            {
            PlayerPrefs.SetInt(LAST_LEVEL, 0);
            }

    }
   
    /// <summary>
    /// TryGetValue leaves item at default(Item) for an unknown id, so this returns that default
    /// instead of throwing.
    /// </summary>
    public Item GetItemById(string id)
    {
        Item item;
        itemsDictionary.TryGetValue(id, out item);
        return item;
    }

    /// <summary>
    /// Unlike GetItemById, this reads Name from the result, so id must be one of the keys added in
    /// CreateItems.
    /// </summary>
    public string GetNameById(string id)
    {
        Item item;
        itemsDictionary.TryGetValue(id, out item);
        return item.Name;
    }


}
