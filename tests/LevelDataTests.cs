/*
 * Checks the loaded level and currency data and the orders generated from them. It covers level
 * count, denominations, payment methods by level index, the tutorial seat layout, unique seat
 * booking, the fallback to any free seat and the error when no item is unlocked. Order generation
 * is tested only after InSceneOne has opened level selection.
 */
using System.Collections.Generic;
using System.Linq;
using PELDERIX.Cinema;
using UnityEngine;
using Xunit;

public class LevelDataTests
{
	[Fact]
	public void LoadsTheLevelsAndDollarValues ()
	{
		new Game ();
		JSONDataLoader.LoadJsonData ();
		Assert.Equal (36, JSONDataLoader.levels.Count);
		Assert.Equal (36, SessionManager.totalLevels);
		Assert.Single (JSONDataLoader.levels [0].customers);
		Assert.Equal (new float[] { 100, 50, 20, 10, 5, 2, 1, 0.5f, 0.25f, 0.1f, 0.05f, 0.01f }, JSONDataLoader.currencies [0].currencyValue);
		// Indices are zero based, so levels 9, 10 and 19 on screen pay by cash, card and phone.
		Assert.Equal (PaymentMethod.CASH, JSONDataLoader.levels [8].customers [0].paymentMethod);
		Assert.Equal (PaymentMethod.CREDITCARD, JSONDataLoader.levels [9].customers [0].paymentMethod);
		Assert.Equal (PaymentMethod.MOBILE, JSONDataLoader.levels [18].customers [0].paymentMethod);
	}

	/// <summary>
	/// Opens level selection before orders are generated and returns the game so its output can be
	/// read.
	/// </summary>
	static Game InSceneOne ()
	{
		var game = new Game ();
		game.Do ("click Canvas/btnPlay", "wait 0.3");
		return game;
	}

	[Fact]
	public void TutorialLevelsBookSeatsOneAndTwoOfOneTheater ()
	{
		InSceneOne ();
		for (int level = 0; level < 2; level++) {
			OrderData order = GenerateOrderScript.GenerateOrder (level).Single ();
			Assert.Equal ("" + (level + 1), order.tickets.o_theater.Name);
			Assert.Equal (new[] { 1, 2 }, order.tickets.o_seats.Select (s => s.seatNo));
		}
	}

	[Fact]
	public void LaterLevelsBookEachSeatOnceAndOrderOnlyUnlockedItems ()
	{
		InSceneOne ();
		List<OrderData> orders = GenerateOrderScript.GenerateOrder (30);
		Assert.Equal (JSONDataLoader.levels [30].customers.Count, orders.Count);
		// Keys each booked seat as theater/seat, so a seat taken by two orders shows up in the
		// distinct count.
		var booked = orders.SelectMany (o => o.tickets.o_seats.Select (s => o.tickets.o_theater.Name + "/" + s.seatNo)).ToList ();
		Assert.Equal (booked.Count, booked.Distinct ().Count ());
		Assert.All (orders, o => Assert.InRange (o.tickets.o_seats.Count, 1, 3));
		Assert.All (orders.SelectMany (o => o.Item), item => Assert.True (PlayerPrefs.GetInt (item.ID) > 0));
		GenerateOrderScript.RestCinemas ();
		Assert.All (CinemaShopItems.instance.theaters.SelectMany (t => t.chairs), seat => Assert.Equal (0, seat.status));
	}

	[Fact]
	public void OrdersTakeTheSeatsLeftFreeInAnyTheater ()
	{
		InSceneOne ();
		List<Theater> theaters = CinemaShopItems.instance.theaters;
		foreach (Seat seat in theaters.SelectMany (t => t.chairs)) seat.status = 1;
		// Frees chair indices 4 and 8 of the first theater and 2 of the second; these are expected
		// back as seats 1/5, 1/9 and 2/3.
		theaters [0].chairs [4].status = theaters [0].chairs [8].status = theaters [1].chairs [2].status = 0;
		List<OrderData> orders = GenerateOrderScript.GenerateOrder (2);
		var booked = orders.Take (2).SelectMany (o => o.tickets.o_seats.Select (s => o.tickets.o_theater.Name + "/" + s.seatNo));
		Assert.Equal (new[] { "1/5", "1/9", "2/3" }, booked.OrderBy (b => b));
		Assert.All (orders.Take (2), o => Assert.NotEmpty (o.tickets.o_seats));
	}

	[Fact]
	public void NoOrderWithoutAnUnlockedItem ()
	{
		Game game = InSceneOne ();
		foreach (Item item in CinemaShopItems.instance.items) PlayerPrefs.SetInt (item.ID, 0);
		// With every item locked the generator returns null and reports No Item Unlocked.
		Assert.Null (GenerateOrderScript.GenerateOrder (3));
		Assert.Contains ("error: No Item Unlocked", game.NewLines ());
	}
}
