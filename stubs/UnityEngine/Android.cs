// Stand-in for Unity's Android Java bridge, with the device side of the three Java classes the
// game names: billing (always unpaid), branded video ads, and local notifications. Results come
// back as Unity's do, by SendMessage to the GameObject whose name the game passed.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		protected readonly string className;
		/// <summary>
		/// The constructor keeps only the class name and ignores the arguments, whereas Unity's
		/// builds a Java object from them.
		/// </summary>
		public AndroidJavaObject (string className, params object[] args) { this.className = className; }
		public void Dispose () { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) : base (className) { }
		public void CallStatic (string methodName, params object[] args) { Device.Call (className, methodName, args); }
		public T CallStatic<T> (string methodName, params object[] args) { return (T)Device.Call (className, methodName, args); }
		internal static void Reset () { Device.Reset (); }
	}

	static class Device
	{
		static string billingReceiver, adsReceiver;
		static bool adsReady;

		internal static void Reset () { billingReceiver = adsReceiver = null; adsReady = false; }

		internal static object Call (string className, string method, object[] args)
		{
			switch (className + "." + method) {
			case "com.tls.inAppV3.AndroidInAppBilling.initInApp":
				billingReceiver = (string)args [1];
				Engine.Print ("billing", "started, results go to " + billingReceiver);
				return null;
			case "com.tls.inAppV3.AndroidInAppBilling.LaunchPurchase":
				Engine.Print ("billing", "purchase of " + args [0] + " not paid: cancelled");
				Send (billingReceiver, "ConsumeCancelled", args [0]);
				return null;
			case "com.tls.inAppV3.AndroidInAppBilling.getPurchases":
				Engine.Print ("billing", "restore found no purchases");
				return null;
			case "com.tls.inAppV3.AndroidInAppBilling.destroyHelper":
				return null;
			case "com.pelderix.unitybrandedads.PELDERIXUnityAds.instance":
				return new AndroidJavaObject (className);
			case "com.pelderix.unitybrandedads.PELDERIXUnityAds.initUnityAds":
				adsReceiver = (string)args [1];
				adsReady = true;
				Engine.Print ("video ads", "ready, rewards go to " + adsReceiver + ((bool)args [2] ? ", in test mode" : ""));
				return null;
			case "com.pelderix.unitybrandedads.PELDERIXUnityAds.isVideoAdReady":
			case "com.pelderix.unitybrandedads.PELDERIXUnityAds.isRewardedReady":
				return adsReady;
			case "com.pelderix.unitybrandedads.PELDERIXUnityAds.showVideoAd":
				Engine.Print ("video ads", "video shown");
				return null;
			case "com.pelderix.unitybrandedads.PELDERIXUnityAds.showRewardedVideo":
				Engine.Print ("video ads", "rewarded video shown");
				Send (adsReceiver, "rewardUsers", "");
				return null;
			case "net.agasper.unitynotification.UnityNotificationManager.SetRepeatingNotification":
				Engine.Print ("notification", "#" + args [0] + " \"" + args [2] + ": " + args [3] + "\" in " + (long)args [1] / 1000 + " s, repeating every " + (long)args [5] / 1000 + " s");
				return null;
			// Unity raises an exception for a Java method that does not exist. Here any call with
			// no case above only prints a line and returns null.
			default:
				Engine.Print ("android", "no stand-in for " + className + "." + method);
				return null;
			}
		}

		static void Send (string receiver, string method, object arg)
		{
			GameObject target = receiver == null ? null : GameObject.Find (receiver);
			if (target) target.SendMessage (method, arg);
			else Engine.Print ("android", "no object named " + receiver + " for " + method);
		}
	}
}
