using UnityEngine;
using System.Collections.Generic;
namespace PELDERIX.Cinema {
	public class OrderData : MonoBehaviour
	{
		public PaymentMethod paymentMethod;
		public int reward;
		public List<Item> Item = new List<Item>();
		public TicketOrder tickets = new TicketOrder();
	}
}
