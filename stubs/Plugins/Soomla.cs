// Stand-in for the Soomla store plug-in: the catalogue types that CinemaStore declares, the static
// StoreEvents that StoreEventHandler subscribes to, and SoomlaStore.Initialize. Nothing can be
// bought for money here: a market purchase comes back cancelled.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Soomla
{
	public class SoomlaEvent
	{
		public readonly object Sender;
		public SoomlaEvent (object sender) { Sender = sender; }
	}

	public static class SoomlaUtils
	{
		public static void LogError (string tag, string message) { Debug.LogError (tag + " " + message); }
	}
}

namespace Soomla.Profile
{
	public class UserProfile { }
	public class SocialPageData<T> { public List<T> PageData = new List<T> (); }
}

namespace Soomla.Store
{
	public class MarketItem { public string ProductId; public double Price; }

	public abstract class VirtualItem
	{
		public string Name, Description, ItemId;
		protected VirtualItem (string name, string description, string itemId) { Name = name; Description = description; ItemId = itemId; }
	}

	public abstract class PurchasableVirtualItem : VirtualItem
	{
		public PurchaseType PurchaseType;
		protected PurchasableVirtualItem (string name, string description, string itemId, PurchaseType purchaseType)
			: base (name, description, itemId)
		{
			PurchaseType = purchaseType;
			if (purchaseType != null) purchaseType.AssociatedItem = this;
		}
	}

	public class VirtualCurrency : VirtualItem
	{
		public VirtualCurrency (string name, string description, string itemId) : base (name, description, itemId) { }
	}

	public class VirtualCurrencyPack : PurchasableVirtualItem
	{
		public int CurrencyAmount;
		public string CurrencyItemId;
		public VirtualCurrencyPack (string name, string description, string itemId, int currencyAmount, string currencyItemId, PurchaseType purchaseType)
			: base (name, description, itemId, purchaseType)
		{
			CurrencyAmount = currencyAmount;
			CurrencyItemId = currencyItemId;
		}
	}

	public abstract class VirtualGood : PurchasableVirtualItem
	{
		protected VirtualGood (string name, string description, string itemId, PurchaseType purchaseType) : base (name, description, itemId, purchaseType) { }
	}

	public class SingleUseVG : VirtualGood
	{
		public SingleUseVG (string name, string description, string itemId, PurchaseType purchaseType) : base (name, description, itemId, purchaseType) { }
	}

	public class LifetimeVG : VirtualGood
	{
		public LifetimeVG (string name, string description, string itemId, PurchaseType purchaseType) : base (name, description, itemId, purchaseType) { }
	}

	public class EquippableVG : LifetimeVG
	{
		public EquippableVG (string name, string description, string itemId, PurchaseType purchaseType) : base (name, description, itemId, purchaseType) { }
	}

	public class UpgradeVG : LifetimeVG
	{
		public string GoodItemId, NextItemId, PrevItemId;
		public UpgradeVG (string goodItemId, string nextItemId, string prevItemId, string name, string description, string itemId, PurchaseType purchaseType)
			: base (name, description, itemId, purchaseType)
		{
			GoodItemId = goodItemId;
			NextItemId = nextItemId;
			PrevItemId = prevItemId;
		}
	}

	public class VirtualCategory { }

	public interface IStoreAssets
	{
		int GetVersion ();
		VirtualCurrency[] GetCurrencies ();
		VirtualGood[] GetGoods ();
		VirtualCurrencyPack[] GetCurrencyPacks ();
		VirtualCategory[] GetCategories ();
	}

	/// <summary>Bought with real money through the market, which can't be paid here.</summary>
	public class PurchaseWithMarket : PurchaseType
	{
		public MarketItem MarketItem;
		public PurchaseWithMarket (string productId, double price) { MarketItem = new MarketItem { ProductId = productId, Price = price }; }
		public override void Buy (string payload)
		{
			StoreEvents.OnMarketPurchaseStarted?.Invoke (AssociatedItem);
			Debug.Log ("store: market purchase of " + MarketItem.ProductId + " cancelled");
			StoreEvents.OnMarketPurchaseCancelled?.Invoke (AssociatedItem);
		}
		public override bool CanAfford () { return true; }
		public override string GetPrice () { return "$" + MarketItem.Price; }
	}

	/// <summary>Paid with a virtual currency, from the balances the store keeps.</summary>
	public class PurchaseWithVirtualItem : PurchaseType
	{
		public string TargetItemId;
		public int Amount;
		public PurchaseWithVirtualItem (string targetItemId, int amount) { TargetItemId = targetItemId; Amount = amount; }
		public override void Buy (string payload)
		{
			// Soomla's PurchaseWithVirtualItem throws InsufficientFundsException when the balance
			// is short. This stub raises OnUnexpectedStoreError with code 0 and returns instead.
			if (!CanAfford ()) {
				StoreEvents.OnUnexpectedStoreError?.Invoke (0);
				return;
			}
			StoreEvents.OnItemPurchaseStarted?.Invoke (AssociatedItem);
			// Only the price is taken from the balance. Unlike Soomla, the bought item is not
			// given and no balance-changed events are raised.
			SoomlaStore.balances [TargetItemId] -= Amount;
			StoreEvents.OnItemPurchased?.Invoke (AssociatedItem, payload);
		}
		public override bool CanAfford () { return SoomlaStore.balances.TryGetValue (TargetItemId, out int b) && b >= Amount; }
		public override string GetPrice () { return Amount + " " + TargetItemId; }
	}

	public static class SoomlaStore
	{
		/// <summary>
		/// Balances live in memory for the run only, whereas Soomla keeps them in its local
		/// storage.
		/// </summary>
		internal static readonly Dictionary<string, int> balances = new Dictionary<string, int> ();
		public static void Initialize (IStoreAssets assets)
		{
			foreach (VirtualCurrency c in assets.GetCurrencies ())
				if (!balances.ContainsKey (c.ItemId)) balances [c.ItemId] = 0;
			Debug.Log ("store: initialised with " + assets.GetGoods ().Length + " goods and " + assets.GetCurrencyPacks ().Length + " currency packs");
			StoreEvents.OnSoomlaStoreInitialized?.Invoke ();
		}
	}

	public static class StoreEvents
	{
		public static Action<PurchasableVirtualItem, string, Dictionary<string, string>> OnMarketPurchase;
		public static Action<PurchasableVirtualItem> OnMarketRefund, OnMarketPurchaseStarted, OnItemPurchaseStarted, OnMarketPurchaseCancelled, OnVerificationStarted;
		public static Action<PurchasableVirtualItem, string> OnItemPurchased, OnMarketPurchaseDeferred;
		public static Action<EquippableVG> OnGoodEquipped, OnGoodUnEquipped;
		public static Action<VirtualGood, UpgradeVG> OnGoodUpgrade;
		public static Action OnBillingSupported, OnBillingNotSupported, OnRestoreTransactionsStarted, OnSoomlaStoreInitialized, OnIabServiceStarted, OnIabServiceStopped;
		public static Action<VirtualCurrency, int, int> OnCurrencyBalanceChanged;
		public static Action<VirtualGood, int, int> OnGoodBalanceChanged;
		public static Action<bool> OnRestoreTransactionsFinished;
		public static Action<int> OnUnexpectedStoreError;
	}
}
