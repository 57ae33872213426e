/*
 * Connects the game to the Soomla store. On Start it subscribes a handler to each StoreEvents
 * event and then initializes SoomlaStore with a CinemaStore. Only two handlers act: an unexpected
 * store error is logged with its code, and a completed item purchase is logged and its item id is
 * shown in the text field. The other handlers accept their events and do nothing, so they are the
 * places to add behaviour.
 */
using UnityEngine;
using Soomla;
using Soomla.Store;
using System.Collections.Generic;
using UnityEngine.UI;

public class StoreEventHandler : MonoBehaviour
{
	public GameObject popUp;
	public Text messageText;

	/// <summary>
	/// Receives the id of the last purchased item from onItemPurchased.
	/// </summary>
	public Text text;
	// Use this for initialization
	void Start ()
	{
		// Subscribing first means that events raised while the store initializes reach these
		// handlers; swapping the two calls could miss them.
		InitializeEvents ();
		SoomlaStore.Initialize (new CinemaStore ());
	}
	/// <summary>
	/// Each call adds one more subscription per event with +=, and none are removed here, so every
	/// instance whose Start runs receives each event.
	/// </summary>
	void InitializeEvents ()
	{
		StoreEvents.OnMarketPurchase += onMarketPurchase;
		StoreEvents.OnMarketRefund += onMarketRefund;
		StoreEvents.OnItemPurchased += onItemPurchased;
		StoreEvents.OnGoodEquipped += onGoodEquipped;
		StoreEvents.OnGoodUnEquipped += onGoodUnequipped;
		StoreEvents.OnGoodUpgrade += onGoodUpgrade;
		StoreEvents.OnBillingSupported += onBillingSupported;
		StoreEvents.OnBillingNotSupported += onBillingNotSupported;
		StoreEvents.OnMarketPurchaseStarted += onMarketPurchaseStarted;
		StoreEvents.OnItemPurchaseStarted += onItemPurchaseStarted;
		StoreEvents.OnCurrencyBalanceChanged += onCurrencyBalanceChanged;
		StoreEvents.OnGoodBalanceChanged += onGoodBalanceChanged;
		StoreEvents.OnMarketPurchaseCancelled += onMarketPurchaseCancelled;
		StoreEvents.OnMarketPurchaseDeferred += onMarketPurchaseDeferred;
		StoreEvents.OnRestoreTransactionsStarted += onRestoreTransactionsStarted;
		StoreEvents.OnRestoreTransactionsFinished += onRestoreTransactionsFinished;
		StoreEvents.OnSoomlaStoreInitialized += onSoomlaStoreInitialized;
		StoreEvents.OnUnexpectedStoreError += onUnexpectedStoreError;
		StoreEvents.OnVerificationStarted += onVerificationStarted;
		StoreEvents.OnIabServiceStarted += onIabServiceStarted;
		StoreEvents.OnIabServiceStopped += onIabServiceStopped;
	}

	public void onUnexpectedStoreError (int errorCode)
	{
		// Writes the numeric code under the tag ExampleEventHandler; the code is not mapped to a
		// message.
		SoomlaUtils.LogError ("ExampleEventHandler", ("error with code: " + errorCode));
	}

	public void onMarketPurchase (PurchasableVirtualItem pvi, string payload, Dictionary<string, string> extra)
	{
	}
	
	public void onMarketRefund (PurchasableVirtualItem pvi)
	{
	}
	
	public void onItemPurchased (PurchasableVirtualItem pvi, string payload)
	{
		Debug.Log("Purchased");
		// Overwrites the text with the purchased item's id, so it shows only the latest purchase.
		text.text = pvi.ItemId;
	}
	
	public void onGoodEquipped (EquippableVG good)
	{
	}
	
	public void onGoodUnequipped (EquippableVG good)
	{
	}
	
	public void onGoodUpgrade (VirtualGood good, UpgradeVG currentUpgrade)
	{
	}
	
	public void onBillingSupported ()
	{
	}
	
	public void onBillingNotSupported ()
	{
	}

	public void onMarketPurchaseStarted (PurchasableVirtualItem pvi)
	{
	}
	
	public void onItemPurchaseStarted (PurchasableVirtualItem pvi)
	{
	}
	
	public void onMarketPurchaseCancelled (PurchasableVirtualItem pvi)
	{
	}
	
	public void onMarketPurchaseDeferred (PurchasableVirtualItem pvi, string payload)
	{
	}
	
	public void onCurrencyBalanceChanged (VirtualCurrency virtualCurrency, int balance, int amountAdded)
	{
	}
	
	public void onGoodBalanceChanged (VirtualGood good, int balance, int amountAdded)
	{
	}
	
	public void onRestoreTransactionsStarted ()
	{
	}
	
	public void onRestoreTransactionsFinished (bool success)
	{
	}
	
	public void onVerificationStarted (PurchasableVirtualItem pvi)
	{
	}
	
	public void onSoomlaStoreInitialized ()
	{
	}
	
	public void onIabServiceStarted ()
	{
	}
	
	public void onIabServiceStopped ()
	{
	}
}
