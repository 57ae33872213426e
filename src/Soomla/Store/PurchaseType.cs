/*
 * Base for the ways an item can be bought, each implementing buying, affordability and price text.
 */
namespace Soomla.Store
{
	public abstract class PurchaseType {

		public PurchasableVirtualItem AssociatedItem;

		public PurchaseType () {
		}

		public abstract void Buy(string payload);

		public abstract bool CanAfford();

		public abstract string GetPrice();
	}
}
