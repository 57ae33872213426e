/*
 * Checks the cinema cash logic: greedy note breakdown, the cash a customer hands over, the sprite
 * looked up for each currency value and ticket totals. The tests share the static
 * JSONDataLoader.currencies list, which one test appends to.
 */
using System.Collections.Generic;
using System.Linq;
using PELDERIX.Cinema;
using UnityEngine;
using Xunit;

public class MoneyTests
{
	/// <summary>
	/// Builds a Game first so the scene setup exists, then adds a fresh customer component.
	/// </summary>
	static CinemaCustomer Customer ()
	{
		new Game ();
		return new GameObject ("customer").AddComponent<CinemaCustomer> ();
	}

	[Fact]
	public void BreaksABillGreedilyIntoNotes ()
	{
		List<double> notes = Customer ().CurrencyBreakDownList (37, new List<float> { 20, 10, 5, 1 });
		// Greedy trace for 37: 20 leaves 17, 10 leaves 7, 5 leaves 2, then two 1s.
		Assert.Equal (new double[] { 20, 10, 5, 1, 1 }, notes);
	}

	[Fact]
	public void CustomerOverpaysWhenChangeIsDue ()
	{
		CinemaCustomer customer = Customer ();
		var currency = new CurrencyMetaData ();
		currency.currencyValue.AddRange (new float[] { 20, 10, 5, 1 });
		// The new entry is appended, so Count - 1 addresses it in the calls below.
		JSONDataLoader.currencies.Add (currency);
		customer.GetCustomerCash (37, JSONDataLoader.currencies.Count - 1, true);
		// Paying 37 is expected to come out as 20, 10, 5, 1 plus an extra 5, 41 in all, leaving 4
		// in change.
		Assert.Equal (new double[] { 20, 10, 5, 1, 5 }, customer.CashGivenByCustomerList ());
		Assert.Equal (41, customer.CashGivenByCustomerList ().Sum ());
		customer.GetCustomerCash (40, JSONDataLoader.currencies.Count - 1, true);
		Assert.Equal (new double[] { 20, 20, 20 }, customer.CashGivenByCustomerList ());
		// With change off the customer hands over exactly 37.
		customer.GetCustomerCash (37, JSONDataLoader.currencies.Count - 1, false);
		Assert.Equal (37, customer.CashGivenByCustomerList ().Sum ());
	}

	[Fact]
	public void EachValueHandedOverShowsItsOwnNote ()
	{
		Game.AtLevel (1);
		foreach (float value in JSONDataLoader.currencies [0].currencyValue)
			Assert.Equal (value.ToString (System.Globalization.CultureInfo.InvariantCulture), CurrencyIndexDictionary.instance.GetCurrencySprite (System.Math.Round (value, 2)).name);
	}

	[Fact]
	public void TicketsCostTheSumOfTheirSeats ()
	{
		var order = new TicketOrder ();
		order.o_seats.Add (new Seat (0, 1, "R", 2));
		order.o_seats.Add (new Seat (0, 5, "G", 4));
		// The two seats carry 2 and 4, which add up to the asserted 6.
		Assert.Equal (6, order.GetTotalPrice ());
	}
}
