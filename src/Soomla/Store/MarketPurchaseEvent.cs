/*
 * Event carrying a market purchase: the virtual item bought, the payload string passed with the
 * purchase and extra key-value details. All three are readonly and set once in the constructor.
 * The shorter constructor passes a null sender.
 */
using System.Collections.Generic;

namespace Soomla.Store
{
	public class MarketPurchaseEvent : SoomlaEvent {
		public readonly PurchasableVirtualItem  PurchasableVirtualItem; 
		public readonly string Payload ;
		public readonly Dictionary<string,string> ExtraInfo;
		public MarketPurchaseEvent (PurchasableVirtualItem purchasableVirtualItem, string payload, Dictionary<string,string> extraInfo)
			:this(purchasableVirtualItem,payload, extraInfo, null) {
		}

		public MarketPurchaseEvent (PurchasableVirtualItem purchasableVirtualItem, string payload, Dictionary<string,string> extraInfo, object sender)
			:base(sender) {
			this.PurchasableVirtualItem = purchasableVirtualItem;
			this.Payload = payload;
			this.ExtraInfo = extraInfo;
		}
	}
}
