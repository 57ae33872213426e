/*
 * Connects the game to a Java billing class through Unity's Android interop. The first instance to
 * start creates the Java class once and passes it the key and this GameObject's name.
 * PurchaseProduct and reStorePurchases record the caller as the receiver of results, then call
 * into Java. Results come back through the public Consume methods, which pass them on to that
 * receiver. The Java handle and the receiver are static and shared, so Start must run before any
 * purchase or restore.
 */
using UnityEngine;


namespace AlnoTro
{
	public class InAppPurchases : MonoBehaviour
	{
		/// <summary>
		/// Set by each purchase or restore call that passes a non-null caller, so results go to
		/// whoever asked last. A caller that doesn't implement the interface becomes null through
		/// `as`, and its results are only logged.
		/// </summary>
		private static IinAppPurchaseEvents callbackObj;
		private static InAppPurchases instance  = null;
		public string Base64Key;
		public static AndroidJavaClass LanletraAlnoTroClass = null;

		public static string applicationPackage;

		void Awake ()
		{
			// Keeps one instance across scenes; any later copy removes its own GameObject.
			if (instance == null) {
				instance = this;
			} else if (instance != this) {
				Destroy (gameObject);
			}
			DontDestroyOnLoad (gameObject);
		}

		private void Start ()
		{
			// The static check means the Java side is started only once per process, even if this
			// object's Start runs again.
			if (LanletraAlnoTroClass == null) {
				LanletraAlnoTroClass = new AndroidJavaClass("com.tls.inAppV3.AndroidInAppBilling");
				LanletraAlnoTroClass.CallStatic("initInApp", Base64Key, gameObject.name);
			}
		}

		public static void PurchaseProduct(string sku, MonoBehaviour classObj)
		{
			if (classObj != null)
				callbackObj =  classObj as IinAppPurchaseEvents;                              

			// Depends on Start having already created the Java class; until then the static handle
			// is null.
			LanletraAlnoTroClass.CallStatic("LaunchPurchase", sku);   
		}

		public static void reStorePurchases(MonoBehaviour classObj)
		{
			if (classObj != null)
				callbackObj = classObj as IinAppPurchaseEvents;  

			LanletraAlnoTroClass.CallStatic("getPurchases");     
		}

		public void ConsumeFinished(string productID)
		{
			Debug.Log ("Consume Finished with PID: " + productID);
			// With no receiver, the result is logged and dropped.
			if (callbackObj != null)
			{
				callbackObj.PurchaseSuccessful(productID);
			}
			else
			{
				Debug.Log("consumePurchaseSucceededEvent is Null, InApps will not Work.");
			}
		}

		public void ConsumeFailed(string productID, string errorMessage)
		{
			Debug.Log ("Consume Finished with PID: " + productID);
			if (callbackObj != null)
			{
				callbackObj.PurchaseFailed(productID, errorMessage);
			}
			else
			{
				Debug.Log("consumePurchaseSucceededEvent is Null, InApps will not Work.");
			}
		}

		public void ConsumeCancelled(string productID)
		{
			Debug.Log ("Consume Finished with PID: " + productID);
			if (callbackObj != null)
			{
				callbackObj.PurchaseCancelled(productID);
			}
			else
			{
				Debug.Log("consumePurchaseSucceededEvent is Null, InApps will not Work.");
			}
		}

		void onApplicationQuit()
		{
			LanletraAlnoTroClass.CallStatic("destroyHelper");
		}
	}
}
