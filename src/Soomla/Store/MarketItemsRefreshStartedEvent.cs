/*
 * Event marking the start of a market item refresh; its sender defaults to null.
 */
namespace Soomla.Store
{
	 public 	class MarketItemsRefreshStartedEvent : SoomlaEvent{
		
		public MarketItemsRefreshStartedEvent ()
			:this(null) {}

		public MarketItemsRefreshStartedEvent (object sender)
			:base(sender) {}

	}
}
