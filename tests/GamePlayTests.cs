/*
 * Drives the cinema game through scripted steps and checks the results end to end: level selection
 * and the target screen, filling the tray from machines, booking seats, ringing up on the
 * calculator, cash and change, customer patience, and the level fail and level complete panels.
 * Each test starts from new Game or Game.AtLevel, optionally with stored preferences. It sends
 * text commands such as click, drag, wait and key through Do. It then reads back active objects,
 * label text, PlayerPrefs and collected output lines. ServeOrder, RingUp, TakeNotes and GiveChange
 * are chained in that order, because each step starts from the screen the previous one leaves.
 */
using System.Collections.Generic;
using System.Linq;
using PELDERIX.Cinema;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GamePlayTests
{
	/// <summary>
	/// Path prefix of the ticket booking panel; theater tabs sit below it as theaterN and seat
	/// buttons as seatsN/seatM.
	/// </summary>
	const string Booking = Game.Counter + "TicketBooking/bookingPanel/";

	/// <summary>
	/// With no stored progress, level 1 is expected to be unlocked and level 2 locked. Clicking the
	/// locked level must leave the gameplay canvas hidden, while the unlocked one opens the target
	/// screen for one customer with an empty tray warning.
	/// </summary>
	[Fact]
	public void LevelSelectionOpensOnlyUnlockedLevels ()
	{
		var game = new Game ();
		game.Do ("click Canvas/btnPlay", "wait 0.3");
		Assert.False (game.Find ("Canvas/LevelSelection/level1/lock").GetComponent<Image> ().enabled);
		Assert.True (game.Find ("Canvas/LevelSelection/level2/lock").GetComponent<Image> ().enabled);
		game.Do ("click Canvas/LevelSelection/level2");
		Assert.False (game.Active ("Canvas/GamePlay"));
		game.Do ("click Canvas/LevelSelection/level1");
		Assert.True (game.Active ("Canvas/GamePlay"));
		Assert.Equal ("LEVEL 1", game.Text (Game.Target + "level"));
		Assert.Equal ("CUSTOMER(S) 1", game.Text (Game.Target + "customers"));
		Assert.Equal ("", game.Text (Game.Target + "reqTrays"));
	}

	/// <summary>
	/// Level 3 is opened with zero trays and last_level 2, so the target screen warns that 2 trays
	/// are missing and its play button must not leave that screen.
	/// </summary>
	[Fact]
	public void TargetScreenSellsPowerUpsAndNeedsTrays ()
	{
		var game = new Game (true, ("itemTray", 0), ("last_level", 2));
		game.Do ("click Canvas/btnPlay", "wait 0.3", "click Canvas/LevelSelection/level3", "wait 0.1");
		Assert.Equal ("YOU NEED 2 MORE TRAY(S) TO PLAY THIS LEVEL.", game.Text (Game.Target + "reqTrays"));
		game.Do ("click " + Game.Target + "btnPlay");
		Assert.True (game.Active (Game.Target));
		game.Do ("click " + Game.Target + "btnBuyTray", "click " + Game.Target + "btnBuyRobot", "click " + Game.Target + "btnBuyCoolCandy");
		// One purchase of each power-up is expected to leave 1 tray, 6 robots, 6 candies and 445
		// coins, and the tray warning drops from 2 to 1.
		Assert.Equal ((1, 6, 6, 445), (Game.Pref ("itemTray"), Game.Pref ("itemRobot"), Game.Pref ("itemCoolCandies"), Game.Pref ("userCurrency")));
		Assert.Equal ("YOU NEED 1 MORE TRAY(S) TO PLAY THIS LEVEL.", game.Text (Game.Target + "reqTrays"));
		Assert.Equal ("445", game.Text ("Canvas/GamePlay/TopBar/coins"));
		// With only 4 coins a tray can no longer be bought, so the not-enough-coins panel opens
		// instead.
		PlayerPrefs.SetInt ("userCurrency", 4);
		game.Do ("click " + Game.Target + "btnBuyTray");
		Assert.True (game.Active ("Canvas/NotEnoughCoins"));
		game.Do ("click " + Game.Target + "btnShop");
		Assert.True (game.Active ("Canvas/Shop"));
		game.Do ("click " + Game.Target + "btnHome", "wait 0.1");
		// Going home is expected to report loading scene 0 in the output lines.
		Assert.Contains ("scene: loaded 0", game.NewLines ());
	}

	/// <summary>
	/// The coffee maker and the red soda are expected on the tray whatever was ordered, while a
	/// machine item that is not in the order must not reach it. Dragging the ordered item fills the
	/// first customer tray slot and removes it from the items still to serve.
	/// </summary>
	[Fact]
	public void MachinesFillOnlyOrderedItemsOntoTheTray ()
	{
		Game game = Game.AtLevel (1);
		string ordered = Game.Order.Item [0].ID;
		Assert.Equal (Game.Order.Item [0].Image.name, game.Find (Game.Counter + "orderBubble/order1").GetComponent<Image> ().sprite.name);
		// At level 1 the second order bubble is expected to show the ticket sprite, after the
		// single ordered item.
		Assert.Equal (GameManager.instance.ticketSprite, game.Find (Game.Counter + "orderBubble/order2").GetComponent<Image> ().sprite);
		// Takes the first candidate that differs from the order, so an order of pink_slush yields
		// green_icecream and any other order yields pink_slush.
		string other = new[] { "pink_slush", "green_icecream", "popcorn_2" }.First (id => id != ordered);
		game.MakeItem (other);
		game.MakeItem ("itemCofeMaker");
		game.MakeItem ("red_soda");
		Assert.Null (game.Child (Game.Counter + "tray", other));
		Assert.NotNull (game.Child (Game.Counter + "tray", "itemCofeMaker"));
		Assert.NotNull (game.Child (Game.Counter + "tray", "red_soda"));
		game.MakeItem (ordered);
		game.Do ("drag " + game.Child (Game.Counter + "tray", ordered), "wait 0.4");
		Image slot = game.Find (Game.Counter + "customerTray/slot1").GetComponent<Image> ();
		Assert.True (slot.enabled);
		Assert.Equal (ordered, slot.sprite.name);
		Assert.DoesNotContain (ordered, GameManager.instance.currentOrderItemsRemove);
	}

	/// <summary>
	/// At level 3 an ordered seat is first clicked in the wrong theater, which must play the wrong
	/// sound, and then all ordered seats are clicked in the right one. A repeat click logs Already
	/// Booked, the panel closes and the ticket lands on the tray.
	/// </summary>
	[Fact]
	public void BookingTheOrderedSeatsPrintsTheTicket ()
	{
		Game game = Game.AtLevel (3);
		Seat seat = Game.Order.tickets.o_seats [0];
		// The wrong theater is 2 when the order is for theater 1 and 1 otherwise, e.g. theater 3
		// gives 1.
		string theater = Game.Order.tickets.o_theater.Name, wrong = theater == "1" ? "2" : "1";
		game.Do ("click " + Game.Counter + "ticketScreen", "wait 0.4");
		// Expects one SN. line per ordered seat, e.g. seats 4 and 5 give SN. 4 and SN. 5, each
		// followed by a newline.
		Assert.Equal (string.Concat (Game.Order.tickets.o_seats.Select (s => "SN. " + s.seatNo + "\n")), game.Text (Booking + "ticketsOrder"));
		game.Do ("click " + Booking + "theater" + wrong);
		Assert.True (game.Active (Booking + "seats" + wrong) && !game.Active (Booking + "seats" + theater));
		// Read only to drain earlier output, so the check after the seat click sees the wrong
		// sound alone.
		game.NewLines ();
		game.Do ("click " + Booking + "seats" + wrong + "/seat" + seat.seatNo);
		Assert.Contains ("sound: wrong at volume 1", game.NewLines ());
		game.Do ("click " + Booking + "theater" + theater);
		foreach (Seat s in Game.Order.tickets.o_seats) game.Do ("click " + Booking + "seats" + theater + "/seat" + s.seatNo);
		// Clicking the first ordered seat again after all of them are booked is expected to log
		// Already Booked.
		game.Do ("click " + Booking + "seats" + theater + "/seat" + seat.seatNo);
		Assert.Contains ("log: Already Booked", game.NewLines ());
		game.Do ("wait 1.1");
		// A horizontal scale of 0 is how the test sees the booking panel as closed.
		Assert.Equal (0, game.Find (Booking).transform.localScale.x);
		Assert.NotNull (game.Child (Game.Counter + "tray", "ticket"));
		// ToList iterates a copy, so changes to the order's item list during serving cannot break
		// the loop.
		foreach (Item item in Game.Order.Item.ToList ()) {
			game.MakeItem (item.ID);
			game.Do ("drag " + game.Child (Game.Counter + "tray", item.ID), "wait 0.4");
		}
		// Handing over the ticket last and then waiting 3.5 seconds is expected to bring up the
		// calculator and hide the order bubble.
		game.Do ("drag " + Game.Counter + "tray/ticket(Clone)", "wait 3.5");
		Assert.True (game.Active (Game.Calculator));
		Assert.False (game.Active (Game.Counter + "orderBubble"));
	}

	/// <summary>
	/// The calculator must reject a wrong price, reset to 0 on C and accept the item's exact price
	/// into the total. It then offers the ticket entry at $ 4, and entering that ends checkout and
	/// shows the wallet.
	/// </summary>
	[Fact]
	public void CalculatorTakesEachPriceThenTheTickets ()
	{
		Game game = Game.AtLevel (1);
		game.ServeOrder ();
		Item item = Game.Order.Item [0];
		Assert.Equal ("$ " + item.Price, game.Text ("Canvas/GamePlay/Checkout/itemEntry/price"));
		// Typing one more than the price, e.g. 6 for a price of 5, makes the plus key show Wrong
		// amount.
		game.Type (Game.Calculator, item.Price + 1);
		game.Do ("click " + Game.Calculator + "btnPlus");
		Assert.Equal ("Wrong amount", game.Text (Game.Calculator + "enteredPrice"));
		game.Do ("click " + Game.Calculator + "btnC");
		Assert.Equal ("0", game.Text (Game.Calculator + "enteredPrice"));
		game.Type (Game.Calculator, item.Price);
		game.Do ("click " + Game.Calculator + "btnPlus");
		Assert.Equal ("" + item.Price, game.Text (Game.Calculator + "totalPrice"));
		Assert.Equal ("$ 4", game.Text ("Canvas/GamePlay/Checkout/itemEntry/price"));
		game.Type (Game.Calculator, 4);
		game.Do ("click " + Game.Calculator + "btnPlus", "wait 0.1");
		Assert.False (game.Active ("Canvas/GamePlay/Checkout/itemEntry"));
		Assert.True (game.Active (Game.Counter + "wallet"));
	}

	/// <summary>
	/// Entry is expected to stop at six digits, ignore a second dot, keep at most three decimals
	/// and reject a lone dot.
	/// </summary>
	[Fact]
	public void CalculatorLimitsDigitsAndDecimals ()
	{
		Game game = Game.AtLevel (1);
		game.ServeOrder ();
		// Of seven typed digits only the first six, 123456, are kept.
		game.Type (Game.Calculator, 1234567);
		Assert.Equal ("123456", game.Text (Game.Calculator + "enteredPrice"));
		// The second dot is ignored, and 1234 typed after the dot keeps .123, so three decimal
		// places at most.
		game.Do ("click " + Game.Calculator + "btnC", "click " + Game.Calculator + "btnDot", "click " + Game.Calculator + "btnDot");
		game.Type (Game.Calculator, 1234);
		Assert.Equal (".123", game.Text (Game.Calculator + "enteredPrice"));
		game.Do ("click " + Game.Calculator + "btnC", "click " + Game.Calculator + "btnDot", "click " + Game.Calculator + "btnPlus");
		Assert.Equal ("Wrong amount", game.Text (Game.Calculator + "enteredPrice"));
		float price = Game.Order.Item [0].Price;
		game.Type (Game.Calculator, price);
		// The price with .0 appended, e.g. 5.0 for 5, must still match when plus is pressed inside
		// Game.WithDecimalComma, and the total then shows the plain price.
		game.Do ("click " + Game.Calculator + "btnDot", "click " + Game.Calculator + "btn0");
		Game.WithDecimalComma (() => game.Do ("click " + Game.Calculator + "btnPlus"));
		Assert.Equal ("" + price, game.Text (Game.Calculator + "totalPrice"));
	}

	/// <summary>
	/// Walks one cash sale. The customer's notes exceed the bill, a note dropped on a wrong drawer
	/// slot stays put and taking the notes shows the balance. Change is paid one dollar at a time,
	/// and dragging the receipt awards the reward and shows the level complete panel.
	/// </summary>
	[Fact]
	public void CashSaleFromNotesToChangeToReceipt ()
	{
		Game game = Game.AtLevel (1);
		game.ServeOrder ();
		game.RingUp ();
		float bill = GameManager.instance.currentBill;
		List<double> notes = CinemaCustomer.Instance.CashGivenByCustomerList ();
		Assert.True (notes.Sum () > bill);
		Assert.Equal ("$ " + notes.Sum (), game.Text (Game.Counter + "wallet/walletAmount"));
		game.Do ("wait 1.5");
		string note = game.Child (Game.Counter + "notePlace", "note");
		float value = game.Find (note).GetComponent<ReceiveCurrencyDrag> ().value;
		// Aims the note at a slot of another value, slot 50 for a 100 note and slot 100 otherwise,
		// so the drop is expected to be refused and the note to remain.
		game.Do ("drag " + note + " " + Game.Counter + "drawer/currencyPlaces/slot" + (value == 100 ? 50 : 100), "wait 0.7");
		Assert.NotNull (game.Find (note));
		game.TakeNotes ();
		// Before any change is paid, the balance line has a space after the dollar sign; the
		// change loop below expects none.
		Assert.Equal ("Balance : $ " + (notes.Sum () - bill), game.Text ("Canvas/GamePlay/Checkout/balance"));
		Assert.False (game.Active (Game.Counter + "drawer/currencyPlaces"));
		float owed = CinemaCustomer.Instance.paidCash - bill;
		// At least 3 owed makes the loop below run at least twice before GiveChange.
		Assert.True (owed >= 3);
		// Pays owed minus one in one-dollar notes with a second's wait between clicks, e.g. owed 5
		// shows balances 4, 3, 2 and 1, and leaves the rest to GiveChange.
		for (int paid = 1; paid < owed; paid++) {
			game.Do ("click " + game.Child (Game.Counter + "drawer", "change1"));
			Assert.Equal ("Balance : $" + (owed - paid), game.Text ("Canvas/GamePlay/Checkout/balance"));
			game.Do ("wait 1");
		}
		game.GiveChange ();
		Assert.Equal (0, game.Find (Game.Counter + "drawer").transform.localScale.x);
		Assert.True (game.Active (Game.Counter + "receipt"));
		game.Do ("drag " + Game.Counter + "receipt", "wait 4.5");
		// After the receipt the stored coins are expected to be 500 plus the order's reward, and
		// the trays 4.
		Assert.Equal (500 + Game.Order.reward, Game.Pref ("userCurrency"));
		Assert.Equal (4, Game.Pref ("itemTray"));
		Assert.True (game.Active ("Canvas/GamePlay/LevelCompletePanel"));
	}

	/// <summary>
	/// Offering a change note larger than the amount owed must return nothing, keep the drawer's
	/// child count and leave the balance unchanged.
	/// </summary>
	[Fact]
	public void ChangeNoteLargerThanWhatIsOwedIsRefused ()
	{
		Game game = Game.AtLevel (1);
		game.ServeOrder ();
		game.RingUp ();
		game.TakeNotes ();
		float owed = CinemaCustomer.Instance.paidCash - GameManager.instance.currentBill;
		// The denominations run from high to low, so the last one above owed is the smallest
		// larger note, e.g. owed 3.5 picks 5.
		float larger = JSONDataLoader.currencies [0].currencyValue.Last (v => v > owed);
		int notes = game.Find (Game.Counter + "drawer").transform.childCount;
		game.Do ("click " + Game.Counter + "drawer/change" + larger, "wait 1");
		Assert.Equal (0, CinemaCustomer.Instance.GetCashReturned ());
		Assert.Equal (notes, game.Find (Game.Counter + "drawer").transform.childCount);
		Assert.Equal ("Balance : $ " + owed, game.Text ("Canvas/GamePlay/Checkout/balance"));
	}

	/// <summary>
	/// After the first of level 3's customers pays cash, the served counter reads 2 and the
	/// customer index moves to 1. A new order bubble shows instead of the complete panel.
	/// </summary>
	[Fact]
	public void NextCustomerComesAfterTheFirstIsServed ()
	{
		Game game = Game.AtLevel (3);
		game.ServeByCash ();
		Assert.Equal ("2", game.Text ("Canvas/GamePlay/TopBar/servedCustomers"));
		Assert.Equal (1, SessionManager.currentCustomerIndex);
		Assert.False (game.Active ("Canvas/GamePlay/LevelCompletePanel"));
		Assert.True (game.Active (Game.Counter + "orderBubble"));
	}

	/// <summary>
	/// Waiting without serving is expected to do four things. By 20 seconds the bar is between 0.6
	/// and 0.7 and stars drop to 2. By 26 stars drop to 1 with a Quick sound. By 32 the face is sad
	/// but the level has not failed, and by 52 the fail panel shows.
	/// </summary>
	[Fact]
	public void PatienceDrainsStarsAndFailsTheLevel ()
	{
		Game game = Game.AtLevel (1);
		Slider bar = game.Find (Game.Counter + "timeBar").GetComponent<Slider> ();
		game.Do ("wait 20");
		Assert.InRange (bar.value, 0.6f, 0.7f);
		Assert.Equal (2, CinemaCustomer.Instance.star);
		game.Do ("wait 6");
		Assert.Equal (1, CinemaCustomer.Instance.star);
		Assert.Contains (game.NewLines (), l => l.StartsWith ("sound: Quick"));
		game.Do ("wait 6");
		// The customer's second image carries the face, whose sprite name ends in Sad.
		Assert.EndsWith ("Sad", game.Find (Game.Counter + "customer").GetComponentsInChildren<Image> () [1].sprite.name);
		Assert.False (game.Active ("Canvas/GamePlay/LevelFailPanel"));
		game.Do ("wait 20");
		Assert.True (game.Active ("Canvas/GamePlay/LevelFailPanel"));
		// A range of 1 to 1 requires the too-late sound exactly once over the whole run.
		Assert.InRange (Engine.Lines.Count (l => l.StartsWith ("sound: itsTooLate")), 1, 1);
	}

	/// <summary>
	/// 53 seconds is past the 52 at which the patience test sees the level fail, so the fail panel
	/// is up. Restart must return to level 1's target screen, and main menu to the start screen.
	/// </summary>
	[Fact]
	public void LevelFailRestartsOrGoesBack ()
	{
		Game game = Game.AtLevel (1);
		game.Do ("wait 53");
		game.Do ("click Canvas/GamePlay/LevelFailPanel/LevelFailPopup/btnRestart", "wait 0.1");
		Assert.True (game.Active ("Canvas/GamePlay"));
		Assert.False (game.Active ("Canvas/GamePlay/LevelFailPanel"));
		Assert.Equal ("LEVEL 1", game.Text (Game.Target + "level"));
		game.Do ("click " + Game.Target + "btnPlay", "wait 53", "click Canvas/GamePlay/LevelFailPanel/LevelFailPopup/btnMainMenu", "wait 0.1");
		Assert.True (game.Active ("Canvas/btnPlay"));
	}

	/// <summary>
	/// Starts at level 9 with 20 trays and the tutorial off. Finishing levels 9 and 10 must show
	/// the earned coins and stars and report to the games service, with the card machine unlock
	/// announced on the way to level 10. Restart and home must work from the complete panel.
	/// </summary>
	[Fact]
	public void LevelCompleteGoesOnAndAnnouncesUnlockedItems ()
	{
		var game = new Game (true, ("last_level", 8), ("tutorial", 0), ("itemTray", 20));
		// Escape opens a popup whose No button dismisses it; later, Yes on the unlock popup must
		// open the shop without requesting quit.
		game.Do ("key Escape", "click Canvas/CustomPopUp(Clone)/btnNo");
		game.Do ("click Canvas/btnPlay", "wait 0.3", "click Canvas/LevelSelection/level9", "click " + Game.Target + "btnPlay", "wait 1.2");
		game.ServeByCash ();
		game.ServeByCash ();
		// Coins earned is the sum of all of this level's customer rewards, printed after two
		// spaces.
		Assert.Equal ("Coins Earned :  " + GameManager.instance.currentLevelCustomers.Sum (o => o.reward), game.Text ("Canvas/GamePlay/LevelCompletePanel/LevelCompletePopup/coinsEarned"));
		// The number of active star images must equal the customer's star count.
		Assert.Equal (CinemaCustomer.Instance.star, Enumerable.Range (1, 3).Count (i => game.Active ("Canvas/GamePlay/LevelCompletePanel/LevelCompletePopup/star" + i)));
		Assert.Contains ("play games: signed in", game.NewLines ());
		game.Do ("click Canvas/GamePlay/LevelCompletePanel/LevelCompletePopup/btnNext");
		Assert.Equal ("LEVEL 10", game.Text (Game.Target + "level"));
		Assert.Equal ("Credit Card Machine unlocked, visit store to buy!", game.Text ("Canvas/CustomPopUp(Clone)/lblDesc"));
		game.Do ("click Canvas/CustomPopUp(Clone)/btnYes");
		Assert.False (Engine.QuitRequested);
		Assert.True (game.Active ("Canvas/Shop/gridMachines"));
		game.Do ("click Canvas/Shop/btnClose", "wait 0.3", "click " + Game.Target + "btnPlay", "wait 1.2");
		game.ServeByCash ();
		game.ServeByCash ();
		game.ServeByCash ();
		List<string> lines = game.NewLines ();
		Assert.Contains ("ads: interstitial at GamePlay", lines);
		Assert.Contains (lines, l => l.StartsWith ("play games: score"));
		game.Do ("click Canvas/GamePlay/LevelCompletePanel/LevelCompletePopup/btnRestart", "wait 0.1");
		Assert.Equal ("LEVEL 10", game.Text (Game.Target + "level"));
		// 15 trays matches 20 less the five customers served across levels 9 and 10.
		Assert.Equal (("5", "5", "15"), (game.Text ("Canvas/GamePlay/TopBar/robots"), game.Text ("Canvas/GamePlay/TopBar/candies"), game.Text ("Canvas/GamePlay/TopBar/trays")));
		game.Do ("click " + Game.Target + "btnPlay", "wait 1.2");
		game.ServeByCash ();
		game.ServeByCash ();
		game.ServeByCash ();
		game.Do ("click Canvas/GamePlay/LevelCompletePanel/LevelCompletePopup/btnHome", "wait 0.1");
		Assert.True (game.Active ("Canvas/btnPlay"));
	}
}
