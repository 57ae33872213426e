/*
 * Exercises payment machines and power-ups through the same scripted Game helper. It covers card
 * and phone payments, the cash fallback without those machines, the scanner, cool candy and robot,
 * the pause panel, the not-enough-coins offer, the tutorial hand and the shop lock marks. Tests
 * reach a state with Game.AtLevel plus stored preferences, or with new Game and clicks. They then
 * check screen objects, PlayerPrefs, Time.timeScale and output lines. The tutorial test also reads
 * TutorialScript's private drag endpoints through Loop to see where the hand animates.
 */
using System.Linq;
using PELDERIX.Cinema;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MachinesTests
{
	/// <summary>
	/// Path prefix of the card machine; Hand is the tutorial pointer.
	/// </summary>
	const string Card = Game.Counter + "CreditCardMachine/";
	const string Hand = "Canvas/GamePlay/hand";

	/// <summary>
	/// Level 10 with the card machine owned. Keys do nothing before the card is tapped, a wrong
	/// amount is refused, the exact amount closes the machine and the receipt pays the reward. At
	/// level 11 a trailing .0 typed under a decimal comma must still be accepted.
	/// </summary>
	[Fact]
	public void CardPaymentWithTheMachine ()
	{
		Game game = Game.AtLevel (10, ("itemPosMach", 1), ("itemTray", 10));
		Assert.Equal (PaymentMethod.CREDITCARD, Game.Order.paymentMethod);
		game.ServeOrder ();
		game.RingUp ();
		Assert.True (game.Active (Card + "card"));
		// With the card not yet tapped, a key press leaves the screen empty.
		game.Do ("click " + Card + "cardMachine/key1");
		Assert.Equal ("", game.Text (Card + "cardMachine/screen"));
		game.Do ("click " + Card + "card");
		Assert.Equal ("Enter Amount", game.Text (Card + "cardMachine/screen"));
		float paid = CinemaCustomer.Instance.paidCash;
		// One more than the paid amount, e.g. 12 for 11, is expected to show Wrong Amount.
		game.Type (Card + "cardMachine/", paid + 1, "key");
		game.Do ("click " + Card + "cardMachine/keyEnter");
		Assert.Equal ("Wrong Amount", game.Text (Card + "cardMachine/screen"));
		game.Type (Card + "cardMachine/", paid, "key");
		game.Do ("click " + Card + "cardMachine/keyEnter", "wait 0.4");
		Assert.Equal (0, game.Find (Card + "cardMachine").transform.localScale.x);
		game.Do ("drag " + Card + "fullCard", "wait 1.1");
		Assert.True (game.Active (Game.Counter + "cardReceipt"));
		int coins = Game.Pref ("userCurrency");
		game.Do ("drag " + Game.Counter + "cardReceipt", "wait 1.2");
		Assert.Equal (coins + Game.Order.reward, Game.Pref ("userCurrency"));
		// Waits out the rest of the first customer before serving level 10's two other customers
		// by cash.
		game.Do ("wait 6.3");
		game.ServeByCash ();
		game.ServeByCash ();
		game.Do ("click Canvas/GamePlay/LevelCompletePanel/LevelCompletePopup/btnNext", "click " + Game.Target + "btnPlay", "wait 1.2");
		Assert.Equal (PaymentMethod.CREDITCARD, Game.Order.paymentMethod);
		game.ServeOrder ();
		game.RingUp ();
		game.Do ("click " + Card + "card");
		game.Type (Card + "cardMachine/", CinemaCustomer.Instance.paidCash, "key");
		Assert.Equal ("" + CinemaCustomer.Instance.paidCash, game.Text (Card + "cardMachine/screen"));
		// The second dot is ignored, so e.g. paid 11 shows 11.0.
		game.Do ("click " + Card + "cardMachine/keyDot", "click " + Card + "cardMachine/keyDot", "click " + Card + "cardMachine/key0");
		Assert.Equal (CinemaCustomer.Instance.paidCash + ".0", game.Text (Card + "cardMachine/screen"));
		Game.WithDecimalComma (() => game.Do ("click " + Card + "cardMachine/keyEnter", "wait 0.4"));
		Assert.Equal (0, game.Find (Card + "cardMachine").transform.localScale.x);
	}

	/// <summary>
	/// At level 19 with the phone item, the customer pays by phone: ringing up logs Press NFC, and
	/// tapping the phone button adds the reward.
	/// </summary>
	[Fact]
	public void PhonePaymentWithTheMachine ()
	{
		Game game = Game.AtLevel (19, ("itemMobileNPC", 1));
		Assert.Equal (PaymentMethod.MOBILE, Game.Order.paymentMethod);
		game.ServeOrder ();
		game.RingUp ();
		Assert.Contains ("log: Press NFC", game.NewLines ());
		int coins = Game.Pref ("userCurrency");
		game.Do ("click " + Game.Counter + "btnPhone");
		Assert.Equal (coins + Game.Order.reward, Game.Pref ("userCurrency"));
	}

	/// <summary>
	/// Without their machines, the card payer of level 10 and the phone payer of level 19 both hand
	/// over a cash note, and no card appears.
	/// </summary>
	[Fact]
	public void WithoutTheirMachinesCardAndPhonePayersPayCash ()
	{
		foreach (int level in new[] { 10, 19 }) {
			Game game = Game.AtLevel (level);
			game.ServeOrder ();
			game.RingUp ();
			game.Do ("wait 1");
			Assert.NotNull (game.Child (Game.Counter + "notePlace", "note"));
			Assert.False (game.Active (Card + "card"));
		}
	}

	/// <summary>
	/// With the scanner owned, the calculator stays hidden and the scan light visits slot1 then
	/// slot2, and dragging the scanner onto the light beeps. After the last slot the light goes off
	/// and the customer's cash note appears.
	/// </summary>
	[Fact]
	public void ScannerRingsUpEachItemThenTheTicketOnce ()
	{
		Game game = Game.AtLevel (1, ("scanner", 1));
		game.ServeOrder ();
		Assert.False (game.Active (Game.Calculator));
		Transform light = game.Find (Game.Counter + "scanLight").transform;
		for (int slot = 1; slot <= 2; slot++) {
			game.Do ("wait 1.1");
			Assert.Equal (light.position, game.Find (Game.Counter + "customerTray/slot" + slot).transform.position);
			game.NewLines ();
			// Each drag takes the scanner to the light's current position; the beep is expected at
			// half volume.
			game.Do ("drag " + Game.Counter + "scanner " + Game.Counter + "scanLight", "wait 0.1");
			Assert.Contains ("sound: ItemScanBeep at volume 0.5", game.NewLines ());
		}
		game.Do ("wait 1.5");
		Assert.False (game.Active (Game.Counter + "scanLight"));
		Assert.NotEqual (light.position, game.Find (Game.Counter + "customerTray/slot2").transform.position);
		Assert.NotNull (game.Child (Game.Counter + "notePlace", "note"));
	}

	/// <summary>
	/// Level 3 with one candy and one robot. The candy refills the bar and is used up, so a second
	/// tap 10 seconds later leaves the bar below 0.9. The robot then checks out the nearly
	/// impatient customer for the reward, keeps the fail panel away and has no effect once spent.
	/// </summary>
	[Fact]
	public void CoolCandyRefillsPatienceAndRobotChecksOut ()
	{
		Game game = Game.AtLevel (3, ("itemCoolCandies", 1), ("itemRobot", 1));
		Slider bar = game.Find (Game.Counter + "timeBar").GetComponent<Slider> ();
		game.Do ("wait 10", "click Canvas/GamePlay/TopBar/btnCandy", "wait 0.2");
		Assert.True (bar.value > 0.99f);
		Assert.Equal (0, Game.Pref ("itemCoolCandies"));
		Assert.True (game.Active ("Canvas/GamePlay/CoolCandy/coolCandyAnimation"));
		game.Do ("wait 10", "click Canvas/GamePlay/TopBar/btnCandy", "wait 0.2");
		Assert.True (bar.value < 0.9f);
		while (bar.value > 0.04f) game.Do ("wait 0.1");
		int coins = Game.Pref ("userCurrency");
		game.Do ("click Canvas/GamePlay/TopBar/btnRobot");
		Assert.Equal (coins + Game.Order.reward, Game.Pref ("userCurrency"));
		Assert.Equal (0, Game.Pref ("itemRobot"));
		Assert.True (game.Active ("Canvas/GamePlay/Robot/robotPanel"));
		game.Do ("wait 3.5");
		Assert.False (game.Active ("Canvas/GamePlay/LevelFailPanel"));
		// With no robot left, a second tap must not pay the reward again.
		game.Do ("wait 7.5", "click Canvas/GamePlay/TopBar/btnRobot");
		Assert.Equal (coins + Game.Order.reward, Game.Pref ("userCurrency"));
	}

	/// <summary>
	/// Pausing sets timeScale to 0 and holds the bar still; resume must restore 1 and let the bar
	/// drain again.
	/// </summary>
	[Fact]
	public void PauseHoldsTheGameAndItsButtonsWork ()
	{
		Game game = Game.AtLevel (1);
		const string panel = "Canvas2/PausePanel/PausePanel/Panel/";
		Slider bar = game.Find (Game.Counter + "timeBar").GetComponent<Slider> ();
		game.Do ("click Canvas2/btnPause");
		Assert.Equal (0, Time.timeScale);
		Assert.Contains ("ads: interstitial at Pause", game.NewLines ());
		float value = bar.value;
		game.Do ("wait 3");
		Assert.Equal (value, bar.value);
		game.Do ("click " + panel + "MusicOff", "click " + panel + "SoundsOff");
		Assert.True (game.Active (panel + "MusicOff/offImg") && game.Active (panel + "SoundsOff/offImg"));
		Assert.Equal ((0, 0), (Game.Pref ("isMusicOff"), Game.Pref ("isSoundOn")));
		game.Do ("click " + panel + "btnResume", "wait 1");
		Assert.Equal (1, Time.timeScale);
		Assert.True (bar.value < value);
		game.Do ("click Canvas2/btnPause", "click " + panel + "btnRestart", "wait 0.1");
		// Restart from the pause panel is expected to bring timeScale back to 1 as well as reload
		// level 1.
		Assert.Equal ((1f, "LEVEL 1"), (Time.timeScale, game.Text (Game.Target + "level")));
		game.Do ("click Canvas2/btnPause", "click " + panel + "btnMainMenu", "wait 0.1");
		Assert.True (game.Active ("Canvas/btnPlay"));
	}

	/// <summary>
	/// With no coins, buying a robot opens the not-enough-coins panel. Its video gives 50 coins,
	/// its shop button opens the shop and close hides the panel.
	/// </summary>
	[Fact]
	public void NotEnoughCoinsOffersAVideoForCoins ()
	{
		var game = new Game (true, ("userCurrency", 0));
		game.Do ("click Canvas/btnPlay", "wait 0.3", "click Canvas/LevelSelection/level1", "click " + Game.Target + "btnBuyRobot", "wait 0.5");
		const string panel = "Canvas/NotEnoughCoins/notificationPanel/";
		game.Do ("click " + panel + "btnWatchVideo");
		Assert.Equal (50, Game.Pref ("userCurrency"));
		Assert.Contains ("ads: rewarded video played", game.NewLines ());
		game.Do ("click " + panel + "btnShop");
		Assert.True (game.Active ("Canvas/Shop"));
		game.Do ("click " + panel + "btnClose");
		Assert.False (game.Active ("Canvas/NotEnoughCoins"));
	}

	/// <summary>
	/// World position of the object at the path, compared to find where the tutorial hand stands.
	/// </summary>
	static Vector3 At (Game game, string path) { return game.Find (path).transform.position; }

	/// <summary>
	/// Reads a non-public instance field of TutorialScript.instance by name as a Vector3; a wrong
	/// name makes GetField return null and GetValue throw.
	/// </summary>
	static Vector3 Loop (string end) { return (Vector3)typeof (TutorialScript).GetField (end, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue (TutorialScript.instance); }

	/// <summary>
	/// Follows the tutorial hand through level 1's whole sale. The tutorial flag must stay 1
	/// through level 2 until its receipt is dragged, when it becomes 0.
	/// </summary>
	[Fact]
	public void TutorialHandShowsEachStepUntilLevelTwoIsServed ()
	{
		var game = new Game ();
		game.Do ("click Canvas/btnPlay", "wait 0.3", "click Canvas/LevelSelection/level1", "click " + Game.Target + "btnPlay", "wait 1.2");
		Assert.Equal (1, Game.Pref ("tutorial"));
		string item = Game.Order.Item [0].ID;
		// Button of each machine item the hand points at; red_soda has no entry, so its position
		// check is skipped.
		var machines = new System.Collections.Generic.Dictionary<string, string> { { "pink_slush", "SlushMachine/btnPinkSlush" },
			{ "green_icecream", "IceCreamMachine/btnGreenIceCream" }, { "popcorn_2", "PopCornMachine/btnPopCornMachine" } };
		Assert.True (game.Active (Hand));
		if (item != "red_soda") Assert.Equal (At (game, Game.Counter + machines [item]), At (game, Hand));
		game.MakeItem (item);
		// The hand loops from the filled item at its machine to the tray.
		Vector3 machine = At (game, Game.Counter + (item == "popcorn_2" ? "PopCornMachine/simplePopCornPos" : machines [item]));
		// Both vectors start at the machine, so the hand lies on the segment to the tray when
		// their cross product is 0 and the x ratio is between 0 and 1. For example, tray (10, 5)
		// and hand (4, 2) give 4*5-2*10 = 0 and a ratio of 0.4.
		Vector3 hand = At (game, Hand) - machine, tray = At (game, Game.Counter + "tray") - machine;
		// Precision 0 rounds the cross product to whole units, so any value under 0.5 in size
		// passes.
		Assert.Equal (0, hand.x * tray.y - hand.y * tray.x, 0);
		Assert.InRange (hand.x / tray.x, 0, 1);
		game.Do ("drag " + game.Child (Game.Counter + "tray", item), "wait 0.4");
		Assert.Equal (At (game, Game.Counter + "ticketScreen"), At (game, Hand));
		game.Do ("click " + Game.Counter + "ticketScreen");
		Assert.Equal (At (game, Game.Counter + "TicketBooking/bookingPanel/seats1/seat1"), At (game, Hand));
		game.Do ("click " + Game.Counter + "TicketBooking/bookingPanel/seats1/seat1");
		Assert.Equal (At (game, Game.Counter + "TicketBooking/bookingPanel/seats1/seat2"), At (game, Hand));
		game.Do ("click " + Game.Counter + "TicketBooking/bookingPanel/seats1/seat2", "wait 1.2", "drag " + Game.Counter + "tray/ticket(Clone)", "wait 3.5");
		// First character of the price text, e.g. 3 for 3.5, which is where the hand should point.
		string first = "" + Game.Order.Item [0].Price.ToString () [0];
		Assert.Equal (At (game, Game.Calculator + "btn" + first), At (game, Hand));
		// Presses a wrong digit, 9, or 8 when the price starts with 9, so the hand must move to C.
		game.Do ("click " + Game.Calculator + "btn" + (first == "9" ? "8" : "9"));
		Assert.Equal (At (game, Game.Calculator + "btnC"), At (game, Hand));
		game.Do ("click " + Game.Calculator + "btnC");
		game.Type (Game.Calculator, Game.Order.Item [0].Price);
		Assert.Equal (At (game, Game.Calculator + "btnPlus"), At (game, Hand));
		game.Do ("click " + Game.Calculator + "btnPlus");
		game.Type (Game.Calculator, Game.Order.tickets.GetTotalPrice ());
		game.Do ("click " + Game.Calculator + "btnPlus");
		// The last note in the customer's cash list sets the slot where the hand's drag loop ends,
		// e.g. 20 gives slot20.
		float note = (float)CinemaCustomer.Instance.CashGivenByCustomerList ().Last ();
		Assert.Equal ((At (game, Game.Counter + "notePlace"), At (game, Game.Counter + "drawer/currencyPlaces/slot" + note)), (Loop ("dragStart"), Loop ("dragEnd")));
		game.TakeNotes ();
		Assert.Equal (At (game, Game.Counter + "wallet"), Loop ("dragEnd"));
		game.GiveChange ();
		game.Do ("wait 0.5");
		// After change is given, the hand must stand between the wallet and the receipt on x.
		Assert.True (At (game, Hand).x < At (game, Game.Counter + "receipt").x && At (game, Hand).x > At (game, Game.Counter + "wallet").x);
		game.Do ("drag " + Game.Counter + "receipt", "wait 4.5", "click Canvas/GamePlay/LevelCompletePanel/LevelCompletePopup/btnNext", "click " + Game.Target + "btnPlay", "wait 1.2");
		game.ServeOrder ();
		Assert.Equal (1, Game.Pref ("tutorial"));
		game.RingUp ();
		game.TakeNotes ();
		game.GiveChange ();
		game.Do ("drag " + Game.Counter + "receipt", "wait 1.2");
		Assert.Equal (0, Game.Pref ("tutorial"));
	}

	/// <summary>
	/// At level 2 the hand must point at theater 2's tab once the ticket screen opens.
	/// </summary>
	[Fact]
	public void LevelTwoTutorialPointsAtTheSecondTheater ()
	{
		var game = new Game (true, ("last_level", 1));
		game.Do ("click Canvas/btnPlay", "wait 0.3", "click Canvas/LevelSelection/level2", "click " + Game.Target + "btnPlay", "wait 1.2");
		game.Do ("click " + Game.Counter + "ticketScreen");
		Assert.Equal (At (game, Game.Counter + "TicketBooking/bookingPanel/theater2"), At (game, Hand));
	}

	/// <summary>
	/// Items stored as owned hide their lock marks in the shop grids, and the others show them.
	/// Closing the shop is expected to refresh the marks, so a lime unlocked while the shop is open
	/// is hidden after close.
	/// </summary>
	[Fact]
	public void ShopShowsTheLockMarksAndClosingUpdatesThem ()
	{
		var game = new Game (true, ("ItemOrange", 1), ("scanner", 1));
		game.Do ("click Canvas/btnPlay", "wait 0.3", "click Canvas/LevelSelection/level1", "click " + Game.Target + "btnShop");
		Assert.False (game.Find ("Canvas/Shop/gridAdons/tile1/ItemOrange").activeSelf);
		Assert.True (game.Find ("Canvas/Shop/gridAdons/tile2/itemLime").activeSelf);
		Assert.False (game.Find ("Canvas/Shop/gridMachines/tile12/scanner").activeSelf);
		Assert.True (game.Find ("Canvas/Shop/gridMachines/tile13/itemPosMach").activeSelf);
		PlayerPrefs.SetInt ("itemLime", 1);
		game.Do ("click Canvas/Shop/btnClose", "wait 0.3");
		Assert.False (game.Active ("Canvas/Shop"));
		Assert.False (game.Find ("Canvas/Shop/gridAdons/tile2/itemLime").activeSelf);
	}
}
