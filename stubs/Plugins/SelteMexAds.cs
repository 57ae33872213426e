// Stand-in for the SelteMex ads SDK (MelrovikAds and the types SelteMexInitializer uses). There is
// no ad network here: configAds answers the handler with NetworkCallFailure, no ads are removed,
// interstitials, banners, screen logs and "more apps" print one line each, and a rewarded video
// ends by sending rewardUsers to the SelteMexInitializer object, which hands the reward on.
using UnityEngine;

namespace SelteMex
{
	public static class AdIDs
	{
		public static string iOSGameID, Brand;
		public static int BaseX, BaseY;
	}

	public static class UtilsPelderixSdk
	{
		public static bool isDebugOn;
	}

	public abstract class PELDERIXNetworkHandlerDelegate : MonoBehaviour
	{
		public abstract void NetworkCallFailure (string errorMsg);
		public abstract void NetworkCallSuccess (string data);
	}

	public class NetworkHandler
	{
		internal readonly PELDERIXNetworkHandlerDelegate receiver;
		public NetworkHandler (PELDERIXNetworkHandlerDelegate receiver) { this.receiver = receiver; }
	}

	public static class MelrovikAds
	{
		public const int BannerTopLeftPosition = 0;
		public static bool melrovikAdsSdk_initialized;
		static IuserInIcentivizedCallback rewardReceiver;

		static void Print (string text) { Engine.Print ("ads", text); }

		public static void configAds (bool testMode, string package, string appName, string version, NetworkHandler handler, int orientation)
		{
			Print ("configuring " + appName + " " + version + ": no network");
			handler.receiver.NetworkCallFailure ("ads: no network");
		}

		public static void init (string data)
		{
			melrovikAdsSdk_initialized = true;
			Print (data == null ? "initialised offline" : "initialised");
		}

		public static bool areAllAdsRemoved () { return false; }
		public static void getInterestitial (string place) { Print ("interstitial at " + place); }
		public static void getBanner (string place, int position, bool show) { Print ("banner at " + place); }
		public static void logScreen (string screen, string action, string label) { Print ("screen log: " + screen + " / " + action + " / " + label); }
		public static void OpenMoreApps () { Print ("more apps"); }
		public static void onApplicationPause (bool paused) { }
		public static void onApplicationResume () { }

		internal static void showVideoAd (IuserInIcentivizedCallback receiver)
		{
			rewardReceiver = receiver;
			Print ("rewarded video played");
			GameObject initializer = GameObject.Find ("SelteMexInitializer");
			if (initializer) initializer.SendMessage ("rewardUsers", "");
		}

		public static void rewardUsers ()
		{
			Print ("reward granted");
			rewardReceiver?.incentivizeUsers ();
			rewardReceiver = null;
		}
	}
}
