/*
 * Configures the ad SDK from inspector settings and shows the menu's ads. Start copies the IDs,
 * base size and brand name into AdIDs. It then configures the ads once per process, with a
 * NetworkHandler that calls back into this object. Whether the network call succeeds or fails, it
 * ends in MelrovikAds.init. Start then shows the optional banner, the return-to-menu interstitial
 * and the screen log, and schedules a repeating notification. The static isAppLaunch flag tells
 * the first Start from later ones.
 */
using UnityEngine;
using SelteMex;

public class SelteMexInitializer : PELDERIXNetworkHandlerDelegate {

	public string appPackage;
	public string appName;
	public string AppVersion;
		public string iOSGameID;
	public	enum BrandEnum{None, PELDERIX, MG, TL, TGP, WP, IDS};
	public	BrandEnum Brand;
		public int BaseWidth;
		public int BaseHeight;
	public	enum OrientationEnum{LandScape, Portriat};

	/// <summary>
	/// Nothing in this class changes it, so configAds always receives 0.
	/// </summary>
	int orientationValue = 0;
	public bool testModeEnabled=false;
	public bool DisplayBanner=false;
	public bool BackToMenuInter=false;
	public bool logMainMenu=false;

	public bool EnableLocalNotification;
	public string NotificationText;
	public int HoursDelay;

	public static SelteMexInitializer sharedInstance = null;
	private static string fullClassName = "net.agasper.unitynotification.UnityNotificationManager";
	private static string mainActivityClassName = "com.sdk.unity.Unity3dPlayerProxyActivity";

	/// <summary>
	/// Static so it outlives scene loads: it is true only during the first Start in the process.
	/// </summary>
	static bool isAppLaunch = true;
	void Awake()
	{
		if (sharedInstance == null) {
			sharedInstance = this;
		} else if (sharedInstance != this) {
			Destroy (gameObject);
		}
		DontDestroyOnLoad (gameObject);
	}
	void Start () {
		AdIDs.iOSGameID=iOSGameID;
		AdIDs.BaseX=BaseWidth;
		AdIDs.BaseY=BaseHeight;
		// Each brand maps to the string of the same name; None only logs, leaving AdIDs.Brand as
		// it was.
		if (Brand == BrandEnum.None) {
			Debug.Log ("Brand Not Set, Please send Brand in Initializer.");
		} else if (Brand == BrandEnum.PELDERIX) {
			AdIDs.Brand = "PELDERIX";
		} else if (Brand == BrandEnum.MG) {
			AdIDs.Brand = "MG";
		} else if (Brand == BrandEnum.TL) {
			AdIDs.Brand = "TL";
		} else if (Brand == BrandEnum.TGP) {
			AdIDs.Brand = "TGP";
		} else if (Brand == BrandEnum.WP) {
			AdIDs.Brand = "WP";
		} else if (Brand == BrandEnum.IDS) {
			AdIDs.Brand = "IDS";
		}

		// The SDK's own flag stops configAds running again when the menu scene reloads.
		if(!MelrovikAds.melrovikAdsSdk_initialized)
		{
			Screen.sleepTimeout = SleepTimeout.NeverSleep;
			NetworkHandler handler = new NetworkHandler (this);
			MelrovikAds.configAds (testModeEnabled, appPackage, appName, AppVersion, handler,orientationValue);
			Debug.Log ("Config Ads.");
		}

		if(DisplayBanner)
		{
			MelrovikAds.getBanner ("MainMenu", MelrovikAds.BannerTopLeftPosition, true);
		}
		// Skipped on the first Start, because isAppLaunch is cleared right after this check.
		if(!isAppLaunch && BackToMenuInter)
		{
			MelrovikAds.getInterestitial ("BackToMenu");
		}
		isAppLaunch = false;
		if (logMainMenu) {
			MelrovikAds.logScreen ("MainMenu", "Launched", "LaunchScene");
		}

		// An empty NotificationText turns off the notification even when it is enabled.
		if (EnableLocalNotification && NotificationText.Length > 0) {
			if (UtilsPelderixSdk.isDebugOn) {
				// Debug mode uses a fixed 120 seconds for both delay and timeout instead of hours.
				SendRepeatingNotification (1, 120, 120, "app_icon", appName, "TEST NOTIFICATION. DEBUG MODE IS ON.",
					new Color32 (255, 68, 68, 255));
				Debug.Log ("Test Notification Call Sent.");
			} else {
				// Hours become seconds here, for example 24 becomes 86400;
				// SendRepeatingNotification then turns them into milliseconds.
				SendRepeatingNotification (1, HoursDelay * 60 * 60, HoursDelay * 60 * 60, "app_icon", appName, NotificationText, 
					new Color32 (255, 68, 68, 255));
			}
		}
	}
	public static void SendRepeatingNotification(int id, long delay, long timeout, string iconName, string title, string message, Color32 bgColor, bool sound = true, bool vibrate = true, bool lights = true, string bigIcon = "")
	{
		AndroidJavaClass notificationManager = new AndroidJavaClass(fullClassName);
		if (notificationManager != null)
		{
			// Times are sent in milliseconds and the flags as 1 or 0. The colour is packed as
			// red·65536 + green·256 + blue, with alpha dropped, so (255, 68, 68) gives 16729156.
			notificationManager.CallStatic("SetRepeatingNotification", id, delay * 1000, title, message, message, timeout * 1000, sound ? 1 : 0, vibrate ? 1 : 0, lights ? 1 : 0, iconName, iconName, bgColor.r * 65536 + bgColor.g * 256 + bgColor.b, mainActivityClassName);
		}
	}
	public override	void NetworkCallFailure(string errorMsg){
		Debug.Log (errorMsg);
		// A failed call still initialises the SDK, passing null instead of server data.
		MelrovikAds.init (null);
	}
	public override void NetworkCallSuccess(string data){
		MelrovikAds.init (data);
	}
	void onApplicationPause(bool isPaused)
	{
		MelrovikAds.onApplicationPause(isPaused);
	}
	void onApplicationResume(bool isPaused)
	{
		// Resume is passed to the SDK only when the flag is true.
		if(isPaused)
		{
			MelrovikAds.onApplicationResume();
		}
	}
		public void rewardUsers(string args)
		{
			Debug.Log ("At Unity Side, Reward Users");
			MelrovikAds.rewardUsers ();
		}
}
