// Drives the game through the console player's interpreter, as a user would, with a fresh
// PlayerPrefs file, and reads the resulting screen state.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using PELDERIX.Cinema;
using Player;
using UnityEngine;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior (DisableTestParallelization = true)]

public class Game
{
	public const string Counter = "Canvas/GamePlay/Counter/";
	public const string Calculator = "Canvas/GamePlay/Checkout/calculator/";
	public const string Target = "Canvas/GamePlay/TargetScreen/target/";
	public static readonly string PrefsFile = Path.Combine (Path.GetTempPath (), "cinema-tests-prefs.txt");
	public readonly StringWriter Output = new StringWriter ();
	public readonly Interpreter Player;
	int seen;

	/// <summary>A launch; with fresh set, on a new PlayerPrefs file holding the given keys.</summary>
	public Game (bool fresh = true, params (string, int)[] prefs)
	{
		if (fresh) File.WriteAllLines (PrefsFile, prefs.Select (p => p.Item1 + "=" + p.Item2));
		Environment.SetEnvironmentVariable ("PLAYERPREFS", PrefsFile);
		// What a new process would start with.
		typeof (SelteMexInitializer).GetField ("isAppLaunch", BindingFlags.Static | BindingFlags.NonPublic).SetValue (null, true);
		SelteMex.MelrovikAds.melrovikAdsSdk_initialized = false;
		AlnoTro.InAppPurchases.LanletraAlnoTroClass = null;
		typeof (GooglePlayCenterWrapper).GetField ("signedIn", BindingFlags.Static | BindingFlags.NonPublic).SetValue (null, false);
		JSONDataLoader.levels = new List<LevelMetaData> ();
		JSONDataLoader.currencies = new List<CurrencyMetaData> ();
		Player = new Interpreter (Output, 1);
	}

	/// <summary>Starts the given level (from 1) and lets its customer walk to the counter.</summary>
	public static Game AtLevel (int level, params (string, int)[] prefs)
	{
		var game = new Game (true, prefs.Concat (new[] { ("last_level", level - 1), ("tutorial", 0) }).ToArray ());
		game.Do ("click Canvas/btnPlay", "wait 0.3", "click Canvas/LevelSelection/level" + level, "click " + Target + "btnPlay", "wait 1.2");
		return game;
	}

	/// <summary>Runs the steps on a device that writes decimals with a comma.</summary>
	public static void WithDecimalComma (Action steps)
	{
		CultureInfo culture = CultureInfo.CurrentCulture, comma = (CultureInfo)CultureInfo.InvariantCulture.Clone ();
		comma.NumberFormat.NumberDecimalSeparator = ",";
		comma.NumberFormat.NumberGroupSeparator = ".";
		CultureInfo.CurrentCulture = comma;
		try { steps (); } finally { CultureInfo.CurrentCulture = culture; }
	}

	public void Do (params string[] commands)
	{
		foreach (string command in commands) Player.Execute (command);
	}

	public GameObject Find (string path) { return Player.Find (path); }
	public bool Active (string path) { GameObject g = Player.Find (path); return g != null && g.activeInHierarchy; }
	public string Text (string path) { return Find (path).GetComponent<Text> ().text; }
	public static int Pref (string key) { return PlayerPrefs.GetInt (key, -1); }

	/// <summary>The lines printed since the last call.</summary>
	public List<string> NewLines ()
	{
		List<string> lines = Engine.Lines.Skip (seen).ToList ();
		seen = Engine.Lines.Count;
		return lines;
	}

	/// <summary>The address of the first active child of parent named name, or a copy of it.</summary>
	public string Child (string parent, string name)
	{
		Transform t = Find (parent).transform;
		for (int i = 0; i < t.childCount; i++) {
			GameObject c = t.GetChild (i).gameObject;
			if ((c.name == name || c.name.StartsWith (name + "(")) && c.activeSelf) {
				int n = Enumerable.Range (0, i).Count (j => t.GetChild (j).name == c.name);
				return parent + "/" + c.name + (n > 0 ? "#" + (n + 1) : "");
			}
		}
		return null;
	}

	public static OrderData Order { get { return GameManager.instance.currentOrder; } }

	static readonly Dictionary<string, string> machines = new Dictionary<string, string> {
		{ "pink_slush", "click SlushMachine/btnPinkSlush" }, { "ItemOrange", "click SlushMachine/btnOrangeSlush" },
		{ "itemLime", "click SlushMachine/btnGreenSlush" }, { "green_icecream", "click IceCreamMachine/btnGreenIceCream" },
		{ "itemChocolate", "click IceCreamMachine/btnBrownIceCream" }, { "itemPistaChu", "click IceCreamMachine/btnOrangeIceCream" },
		{ "popcorn_2", "click PopCornMachine/flavourPanel/btnSimplePopCorn" }, { "itemCaramel", "click PopCornMachine/flavourPanel/btnFlavourPopCorn" },
		{ "itemChili", "click FriesMachine/btnSimpleFries" }, { "ItemMayo", "click FriesMachine/btnMayonnaiseFries" },
		{ "nichos", "click NachosMachine/btnNachos" }, { "itemCofeMaker", "click CoffeeMachine/btnCoffee" },
		{ "red_soda", "drag red_soda" }, { "itemSodaDrinks", "drag orange_soda" }, { "itemSodaDrinks1", "drag green_soda" },
	};

	public void MakeItem (string id)
	{
		string[] words = machines [id].Split (' ');
		Do (words [0] + " " + Counter + words [1], "wait 1.2");
	}

	/// <summary>Fills and hands over every ordered item and books its seats, up to the checkout.</summary>
	public void ServeOrder ()
	{
		foreach (Item item in Order.Item.ToList ()) {
			MakeItem (item.ID);
			Do ("drag " + Child (Counter + "tray", item.ID), "wait 0.4");
		}
		string theater = Order.tickets.o_theater.Name;
		Do ("click " + Counter + "ticketScreen", "wait 0.4", "click " + Counter + "TicketBooking/bookingPanel/theater" + theater);
		foreach (Seat seat in Order.tickets.o_seats)
			Do ("click " + Counter + "TicketBooking/bookingPanel/seats" + theater + "/seat" + seat.seatNo);
		Do ("wait 1.2", "drag " + Counter + "tray/ticket(Clone)", "wait 3.5");
	}

	/// <summary>Types a number on a keypad whose keys are named key + digit, and key + "Dot".</summary>
	public void Type (string keys, float value, string key = "btn")
	{
		foreach (char c in value.ToString (CultureInfo.InvariantCulture)) Do ("click " + keys + key + (c == '.' ? "Dot" : "" + c));
	}

	/// <summary>Rings up each item's price, then the tickets' total, on the POS calculator.</summary>
	public void RingUp ()
	{
		foreach (Item item in Order.Item.ToList ()) {
			Type (Calculator, item.Price);
			Do ("click " + Calculator + "btnPlus");
		}
		Type (Calculator, Order.tickets.GetTotalPrice ());
		Do ("click " + Calculator + "btnPlus", "wait 0.5");
	}

	/// <summary>Drops each of the customer's notes on its slot in the drawer.</summary>
	public void TakeNotes ()
	{
		Do ("wait " + (0.4f * CinemaCustomer.Instance.CashGivenByCustomerList ().Count + 1));
		string note;
		while ((note = Child (Counter + "notePlace", "note")) != null) {
			float value = Find (note).GetComponent<ReceiveCurrencyDrag> ().value;
			Do ("drag " + note + " " + Counter + "drawer/currencyPlaces/slot" + value.ToString (CultureInfo.InvariantCulture), "wait 0.1");
		}
	}

	/// <summary>Pays what is still owed from the drawer, largest notes first.</summary>
	public void GiveChange ()
	{
		float owed = CinemaCustomer.Instance.paidCash - GameManager.instance.currentBill - CinemaCustomer.Instance.GetCashReturned ();
		foreach (float value in JSONDataLoader.currencies [0].currencyValue)
			while (owed >= value - 0.001f) {
				Do ("click " + Child (Counter + "drawer", "change" + value.ToString (CultureInfo.InvariantCulture)), "wait 1");
				owed -= value;
			}
		Do ("wait 1.2");
	}

	/// <summary>A whole cash sale of the current customer, from the machines to the receipt.</summary>
	public void ServeByCash ()
	{
		ServeOrder ();
		RingUp ();
		TakeNotes ();
		GiveChange ();
		Do ("drag " + Counter + "receipt", "wait 7.5");
	}
}
