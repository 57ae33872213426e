/*
 * Wraps a Java ad plugin class through static Android interop calls, so game code can start the
 * service, check whether videos are ready and show plain or rewarded ones. initUnityAds must run
 * first, because every other static method calls through UnityAdsPluginClass, which stays null
 * until then. rewardUsers is the only instance method, and it hands a finished reward to
 * MelrovikAds.
 */
using UnityEngine;

namespace SelteMex
{
    public class PELDERIXUnityAds : MonoBehaviour
    {
        public static AndroidJavaObject UnityAdsPluginObject;
        public static AndroidJavaClass UnityAdsPluginClass;

        void Awake ()
        {

        }

        void Start ()
        {

        }

        public static void initUnityAds (string adID, bool testMode)
        {

            UnityAdsPluginClass = new AndroidJavaClass ("com.pelderix.unitybrandedads.PELDERIXUnityAds");

            UnityAdsPluginObject = UnityAdsPluginClass.CallStatic<AndroidJavaObject> ("instance");

            UnityAdsPluginClass.CallStatic ("initUnityAds", adID, "SelteMexInitializer", testMode);
        }

        public static void showVideoAd ()
        {
            UnityAdsPluginClass.CallStatic ("showVideoAd");
        }

        //Show The Rewarded Video
        public static void showRewardedVideo ()
        {
            UnityAdsPluginClass.CallStatic ("showRewardedVideo");

        }

        public static bool isReady ()
        {
            return UnityAdsPluginClass.CallStatic<bool> ("isVideoAdReady");
        }

        public static bool isRewardedReady ()
        {
            return UnityAdsPluginClass.CallStatic<bool> ("isRewardedReady");
        }

        public void rewardUsers (string args)
        {
            Debug.Log ("At Unity Side, Reward Users");

            // The args string is never read, so every call grants the same reward.
            MelrovikAds.rewardUsers ();

        }
    }
}
