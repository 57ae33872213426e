/*
 * Event marking that the store has finished initializing; sender defaults to null.
 */
namespace Soomla.Store
{
	 public class SoomlaStoreInitializedEvent : SoomlaEvent{
		
		public SoomlaStoreInitializedEvent ()
			:this(null) {}

		public SoomlaStoreInitializedEvent (object sender)
			:base(sender) {}
	}
}
