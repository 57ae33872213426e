/*
 * Callback signatures for store product loading and transaction outcomes: products loaded,
 * transaction cancelled, failed with a message, purchased or restored by product id, and a restore
 * run completing or failing with a message.
 */
using UnityEngine;

	#pragma warning disable 0219
	#pragma warning disable 0162

public delegate void ProductsLoadedEventHandler( StoreKitProduct[] products );
public delegate void TransactionCancelledEventHandler( string productIdentifier );
public delegate void TransactionFailedEventHandler( string productIdentifier, string errorMessage );
public delegate void TransactionPurchasedEventHandler( string productIdentifier );
public delegate void TransactionRestoredEventHandler( string productIdentifier );
public delegate void RestoreCompletedEventHandler();
public delegate void RestoreFailedEventHandler( string errorMessage );
