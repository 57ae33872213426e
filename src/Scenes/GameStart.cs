/*
 * Builds each scene's objects in code when Unity loads it, and builds a popup once at start-up.
 * Initialize runs at load, subscribes OnSceneLoaded and registers the popup. OnSceneLoaded then
 * picks a builder by build index: MainMenuScene for index 0 and GamePlayScene.Build for index 1.
 * Any other index builds nothing.
 */
using AlnoTro;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The start: what Unity would load from the scene files and the popup prefab. Scene 0 is the main
/// menu, scene 1 the level selection and game play.
/// </summary>
public static class GameStart {

	[RuntimeInitializeOnLoadMethod]
	static void Initialize () {
		SceneManager.sceneLoaded += OnSceneLoaded;
		// The popup is built once here and registered under "Prefabs/CustomPopUp", rather than
		// being built per scene.
		Resources.Register ("Prefabs/CustomPopUp", PopUp ());
	}

	static void OnSceneLoaded (Scene scene, LoadSceneMode mode) {
		if (scene.buildIndex == 0) {
			MainMenuScene ();
		} else if (scene.buildIndex == 1) {
			GamePlayScene.Build ();
		}
	}

	static GameObject PopUp () {
		GameObject go = SceneKit.Node ("CustomPopUp", null, 0, 0, false);
		// HideAndDontSave keeps the object out of the hierarchy and out of saved scenes, and
		// DontDestroyOnLoad keeps it alive across scene loads.
		go.hideFlags = HideFlags.HideAndDontSave;
		Object.DontDestroyOnLoad (go);
		CustomPopup popup = go.AddComponent<CustomPopup> ();
		popup.lblTitle = SceneKit.Label (go, "lblTitle", "", 640, 500);
		popup.lblDesc = SceneKit.Label (go, "lblDesc", "", 640, 400);
		// The three buttons call the same btnClickHandler with a null argument.
		popup.btnYes = SceneKit.Button (go, "btnYes", 540, 250, popup, "btnClickHandler", null);
		popup.btnNo = SceneKit.Button (go, "btnNo", 740, 250, popup, "btnClickHandler", null);
		popup.btnOkay = SceneKit.Button (go, "btnOkay", 640, 250, popup, "btnClickHandler", null);
		return go;
	}

	static void MainMenuScene () {
		GameObject music = SceneKit.Node ("MusicManager", null, 0, 0, false);
		MusicManager musicManager = music.AddComponent<MusicManager> ();
		SceneKit.Placeholders (musicManager);
		music.AddComponent<AudioSource> ();
		musicManager.bgMusic = SceneKit.Node ("bgMusic", music);
		// The clip is read from the manager's mainMenu field only after SceneKit.Placeholders has
		// been called on the manager.
		musicManager.bgMusic.AddComponent<AudioSource> ().clip = musicManager.mainMenu;

		GameObject ads = SceneKit.Node ("SelteMexInitializer", null, 0, 0, false);
		SelteMexInitializer initializer = ads.AddComponent<SelteMexInitializer> ();
		initializer.appPackage = "com.cinema.counter";
		initializer.appName = "Cinema";
		initializer.AppVersion = "1.0";
		initializer.Brand = SelteMexInitializer.BrandEnum.PELDERIX;
		// The base size matches the 640,360 centre used for the panels in both scenes.
		initializer.BaseWidth = 1280;
		initializer.BaseHeight = 720;
		initializer.EnableLocalNotification = true;
		initializer.NotificationText = "Customers are queueing at your cinema!";
		initializer.HoursDelay = 24;
		initializer.BackToMenuInter = true;
		initializer.logMainMenu = true;

		GameObject purchases = SceneKit.Node ("InAppPurchases", null, 0, 0, false);
		purchases.AddComponent<InAppPurchases> ();
		StoreEventHandler storeEvents = purchases.AddComponent<StoreEventHandler> ();
		storeEvents.popUp = SceneKit.Node ("storePopUp", purchases, 0, 0, false);
		storeEvents.messageText = SceneKit.Label (storeEvents.popUp, "message", "");
		storeEvents.text = SceneKit.Label (purchases, "purchased", "");

		GameObject canvas = SceneKit.Node ("Canvas", null, 0, 0, false);
		MainMenu menu = SceneKit.Node ("MainMenu", canvas).AddComponent<MainMenu> ();
		string[] buttons = { "btnPlay", "btnStore", "btnMoreApps", "btnSettings", "btnLeaderB", "btnAchi" };
		for (int i = 0; i < buttons.Length; i++) {
			SceneKit.Button (canvas, buttons [i], 640, 600 - 90 * i, menu, "BtnMainMenuHandler", null);
		}

		GameObject settings = SceneKit.Node ("Settings", canvas, 640, 360, false);
		SettingScript settingScript = settings.AddComponent<SettingScript> ();
		GameObject background = SceneKit.Picture (settings, "background").gameObject;
		string[] toggles = { "btnMusic", "btnSound" };
		for (int i = 0; i < toggles.Length; i++) {
			GameObject toggle = SceneKit.Button (background, toggles [i], 0, 100 - 100 * i, settingScript, "BtnClickHandler", null);
			SceneKit.Picture (toggle, "offImg");
		}
		GameObject tutorial = SceneKit.Button (background, "btnTutorialOn", 0, -100, settingScript, "BtnClickHandler", null);
		SceneKit.Label (tutorial, "lblOn", GameConstants.txtOn);
		SceneKit.Button (settings, "btnCross", 300, 200, settingScript, "BtnClickHandler", null);

		menu.store = SceneKit.Store (canvas, "Store").gameObject;

		// Each root is created inactive and switched on only here, after all of its fields are
		// set.
		music.SetActive (true);
		ads.SetActive (true);
		purchases.SetActive (true);
		canvas.SetActive (true);
	}
}
