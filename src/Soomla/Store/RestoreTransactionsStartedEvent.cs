/*
 * Event marking the start of transaction restoring; its sender defaults to null.
 */
namespace Soomla.Store
{
	 public class RestoreTransactionsStartedEvent : SoomlaEvent{
		
		public RestoreTransactionsStartedEvent ()
			:this(null) {}

		public RestoreTransactionsStartedEvent (object sender)
			:base(sender) {}
	}
}
