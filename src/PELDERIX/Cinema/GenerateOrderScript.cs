/*
 * Builds a level's orders: one OrderData per customer in JSONDataLoader.levels, with random items
 * and seat tickets. Items are drawn from shop items whose saved PlayerPrefs value is above zero.
 * Levels 0 and 1 use the first two chairs of theater 0 or 1 and change no seat status. Later
 * levels book up to three free seats in a random theater, setting their status to 1 so later
 * orders in the run skip them. RestCinemas sets every chair back to 0.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace PELDERIX.Cinema
{
	public class GenerateOrderScript  {

		/// <summary>
		/// Shared scratch list, cleared at the start of each getTicketsOrder call.
		/// </summary>
		static List<Seat> freeSeats = new List<Seat>();
		public static List<OrderData> GenerateOrder(int lvl)
		{
			List<Item> unlockedItems = new List<Item> ();
			List<OrderData> orders = new List<OrderData>();

			for (int j = 0; j < CinemaShopItems.instance.items.Count; j++) {
				if (PlayerPrefs.GetInt (CinemaShopItems.instance.items [j].ID) > 0) {
					unlockedItems.Add (CinemaShopItems.instance.items [j]);
				}
			}

			if (unlockedItems.Count == 0) {
				Debug.LogError ("No Item Unlocked");
				// Callers get null here, not an empty list.
				return null;
			}

			for (int i = 0; i < JSONDataLoader.levels [lvl].customers.Count; i++) {

				OrderData order = new OrderData();
				//fill items
				order.paymentMethod = JSONDataLoader.levels [lvl].customers [i].paymentMethod;

				// Draws are with repetition, so one item can appear more than once. Random.Range's
				// upper bound is exclusive for ints.
				for (int k = 0; k < JSONDataLoader.levels [lvl].customers[i].order.maxItems; k++) {
					if (unlockedItems.Count > 0) {
						order.Item.Add (unlockedItems [UnityEngine.Random.Range (0, unlockedItems.Count)]);
					}
				}
				if (lvl == 0) {
					TicketOrder tickets = new TicketOrder ();
					tickets.o_theater = CinemaShopItems.instance.theaters [0];
					tickets.o_seats = new List<Seat> (){ CinemaShopItems.instance.theaters [0].chairs [0], CinemaShopItems.instance.theaters [0].chairs [1]  };
					order.reward = JSONDataLoader.levels [lvl].customers [i].order.reward;
					order.tickets = tickets;
				} else if (lvl == 1) {
					TicketOrder tickets = new TicketOrder ();
					tickets.o_theater = CinemaShopItems.instance.theaters [1];
					tickets.o_seats = new List<Seat> (){ CinemaShopItems.instance.theaters [1].chairs [0], CinemaShopItems.instance.theaters [1].chairs [1] };
					order.reward = JSONDataLoader.levels [lvl].customers [i].order.reward;
					order.tickets = tickets;
				} else {
					//fill tickets
					order.tickets = getTicketsOrder ();
					order.reward = JSONDataLoader.levels [lvl].customers [i].order.reward;
				}
				orders.Add (order);
			}
			return orders;
		}
		public static void RestCinemas(){
			for (int i=0; i<CinemaShopItems.instance.theaters.Count; i++) {
				for (int j = 0; j < CinemaShopItems.instance.theaters [i].chairs.Count; j++) {
					CinemaShopItems.instance.theaters[i].chairs[j].status = 0;
				}
			}
		}
		/// <summary>
		/// Collects chairs with status 0 from a random theater, falling back to the others in
		/// wrap-around order. It then books them one draw at a time, stopping at three. If every
		/// theater is full, the order keeps the last theater tried but has no seats, and its total
		/// price is 0.
		/// </summary>
		static TicketOrder getTicketsOrder(){
			int seatsBooked = 0;
			freeSeats.Clear ();
			   TicketOrder tickets = new TicketOrder ();
				int randomTheater = UnityEngine.Random.Range(0, CinemaShopItems.instance.theaters.Count);
				tickets.o_theater = CinemaShopItems.instance.theaters[randomTheater];
                for (int i = 0; i < CinemaShopItems.instance.theaters[randomTheater].chairs.Count; i++)
                {
					if (CinemaShopItems.instance.theaters [randomTheater].chairs [i].status == 0)
					{
						freeSeats.Add(tickets.o_theater.chairs[i]);
					}
				}
				// A full theater hands the order on to the next one that has free seats.
				for (int t = 1; freeSeats.Count == 0 && t < CinemaShopItems.instance.theaters.Count; t++) {
					
					randomTheater = (randomTheater + 1) % CinemaShopItems.instance.theaters.Count;
					tickets.o_theater = CinemaShopItems.instance.theaters [randomTheater];
					freeSeats.AddRange (tickets.o_theater.chairs.FindAll (chair => chair.status == 0));
				}

				// Chair indexes already booked by this call, so a seat met twice is not booked
				// twice.
				List<int> usedRandomNumbers = new List<int> ();
				usedRandomNumbers.Clear ();
				for (int j = 0; j < freeSeats.Count; j++) {
					if (seatsBooked < 3) {
						// Draws among the free seats not drawn yet, so every draw books one.
						int f = UnityEngine.Random.Range (j, freeSeats.Count);
						Seat seat = freeSeats [f];
						freeSeats [f] = freeSeats [j];
						// randomTheater follows the fallback loop, so this looks the seat up in
						// the same theater as o_theater.
						int k = CinemaShopItems.instance.theaters [randomTheater].chairs.IndexOf (seat);
						if(!usedRandomNumbers.Contains(k))
						if(CinemaShopItems.instance.theaters[randomTheater].chairs[k].status != 1)
						{
							usedRandomNumbers.Add(k);
							tickets.o_seats.Add (CinemaShopItems.instance.theaters [randomTheater].chairs [k]);
							CinemaShopItems.instance.theaters [randomTheater].chairs [k].status = 1;
							seatsBooked++;
						}
					} else {
						break;
					}
				}
			// Holds at most three seats, never more than the free chairs found.
			return tickets;
		}
	}

	/// <summary>
	/// Customer list for one level, filled by JSONDataLoader.
	/// </summary>
	[Serializable]
	public class LevelMetaData
	{
		public List<SMCustomerMetaData> customers; 
		public LevelMetaData()
		{
			customers = new List<SMCustomerMetaData>();
		}
	}

	[Serializable]
	public class OrderMetaData
	{
		public int maxItems;
		public float orderTime;
		public int reward;
		public int theater;
		public int seats;
	}

	[Serializable]
	public class CurrencyMetaData
	{
		public string country;
		public string currencyName;
		public string currencyImagesPath;
		public List<float> currencyValue;
		public CurrencyMetaData()
		{
			currencyValue = new List<float>();
		}
	}

	[Serializable]
	public class SMCustomerMetaData
	{
		public string customerImagesPath;
		public Gender customerGender;
		public int age;
		public OrderMetaData order;
		public PaymentMethod paymentMethod;

		public SMCustomerMetaData()
		{
			order = new OrderMetaData();
		}
	}

	[Serializable]
	public class SMClasses
	{
	}
}
