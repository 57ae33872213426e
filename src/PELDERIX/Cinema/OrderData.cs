/*
 * One customer's order: payment method, reward, items and tickets, with both lists starting empty.
 */
using UnityEngine;
using System.Collections.Generic;
namespace PELDERIX.Cinema {
	public class OrderData
	{
		public PaymentMethod paymentMethod;
		public int reward;
		public List<Item> Item = new List<Item>();
		public TicketOrder tickets = new TicketOrder();
	}
}
