/*
 * Contract for reporting an in-app purchase outcome by sku: success, failure with message, or
 * cancellation.
 */
using UnityEngine;

namespace AlnoTro
{
	interface IinAppPurchaseEvents
{
   
    void  PurchaseSuccessful(string sku);

    
    void  PurchaseFailed(string sku,string errorMessage);

    
    void  PurchaseCancelled(string sku);


	}
}
