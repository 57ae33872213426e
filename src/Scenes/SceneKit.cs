/*
 * Builds scene objects in code: Node creates and parents a GameObject, and Label, Picture and
 * Button add Text, Image and Button components on top of it. Store assembles the store popup from
 * these pieces. Art and Arts make named placeholder sprites, and Placeholders fills a component's
 * null Sprite and AudioClip fields with placeholders named after those fields. Buttons are wired
 * through AddPersistentListener with a target object and the name of a method on it.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What Unity would read from the scene files, built in code: objects, placeholders for art and
/// sound, and buttons wired to the handlers the scripts name.
/// </summary>
public static class SceneKit {

	public static GameObject Node (string name, GameObject parent, float x = 0, float y = 0, bool active = true) {
		GameObject go = new GameObject (name);
		if (parent != null) {
			go.transform.SetParent (parent.transform, false);
		}
		// Coordinates are local, so a child of the store node at 640, 360 that is placed at -450,
		// 220 sits relative to that node, not to the screen.
		go.transform.localPosition = new Vector3 (x, y, 0);
		go.SetActive (active);
		return go;
	}

	public static Sprite Art (string name) {
		return new Sprite { name = name };
	}

	public static Text Label (GameObject parent, string name, string text, float x = 0, float y = 0, bool active = true) {
		Text label = Node (name, parent, x, y, active).AddComponent<Text> ();
		label.text = text;
		return label;
	}

	public static Image Picture (GameObject parent, string name, float x = 0, float y = 0, bool enabled = true, bool active = true) {
		Image image = Node (name, parent, x, y, active).AddComponent<Image> ();
		// The sprite is named after the object, so every picture shows which placeholder it stands
		// for.
		image.sprite = Art (name);
		image.enabled = enabled;
		return image;
	}

	/// <summary>A button whose click calls target.method(args); a null argument stands for the button itself.</summary>
	public static GameObject Button (GameObject parent, string name, float x, float y, Object target, string method, params object[] args) {
		// Built on Picture, so every button also has an Image with a placeholder sprite named
		// after the button, plus an Animation component.
		GameObject go = Picture (parent, name, x, y).gameObject;
		go.AddComponent<Animation> ();
		Button button = go.AddComponent<Button> ();
		// With a null target no listener is added, so clicking the button does nothing.
		if (target != null) {
			// This follows C# params binding. A literal null argument makes args itself null, and
			// that is replaced by one argument, the button object. With no extra arguments, args
			// is an empty array and the method gets none.
			button.onClick.AddPersistentListener (target, method, args == null ? new object[] { go } : args);
		}
		return go;
	}

	public static void OnClick (GameObject button, Object target, string method, params object[] args) {
		// This does no null substitution, so a null args is passed on as it is.
		button.GetComponent<Button> ().onClick.AddPersistentListener (target, method, args);
	}

	/// <summary>Gives every empty Sprite and AudioClip field a placeholder named after the field.</summary>
	public static void Placeholders (Component component) {
		// GetFields with no flags returns only public fields, so private fields, even ones marked
		// [SerializeField], are never filled here.
		foreach (FieldInfo field in component.GetType ().GetFields ()) {
			// Fields that already hold a value are left alone, so a second call changes nothing.
			if (field.GetValue (component) != null) {
				continue;
			}
			if (field.FieldType == typeof (Sprite)) {
				field.SetValue (component, Art (field.Name));
			} else if (field.FieldType == typeof (AudioClip)) {
				field.SetValue (component, new AudioClip { name = field.Name });
			}
		}
	}

	public static Sprite[] Arts (string name, int count) {
		Sprite[] arts = new Sprite[count];
		for (int i = 0; i < count; i++) {
			// Numbering starts at 1: Arts("coin", 3) gives coin1, coin2 and coin3. A count of 0
			// gives an empty array.
			arts [i] = Art (name + (i + 1));
		}
		return arts;
	}

	/// <summary>The store popup of both scenes, inactive: four categories, their grids and glows.</summary>
	public static StoreScript Store (GameObject parent, string name) {
		// The popup is centred at 640, 360 and starts inactive, so it stays hidden until something
		// activates it.
		GameObject go = Node (name, parent, 640, 360, false);
		StoreScript store = go.AddComponent<StoreScript> ();
		store.scrollOffSet = 0.26f;
		store.lblCateName = Label (go, "lblCateName", GameConstants.txtAdons, 0, 300);
		store.lblCoinCount = Label (go, "lblCoinCount", "0", 400, 300);
		store.scrollBar = Node ("scrollBar", go, 0, -300).AddComponent<Scrollbar> ();
		string[] categories = { "Coin", "Adon", "PowerUp", "Machine" };
		for (int i = 0; i < categories.Length; i++) {
			// Places buttons at x = -450, -150, 150 and 450 for Coin, Adon, PowerUp and Machine.
			// Each passes itself to btnSelectCateClick, and the four glows below sit at the same
			// positions.
			Button (go, "btn" + categories [i], -450 + 300 * i, 220, store, "btnSelectCateClick", null);
		}
		store.gridCoins = Node ("gridCoins", go);
		store.gridAdons = Node ("gridAdons", go);
		store.gridPowerUps = Node ("gridPowerUps", go);
		store.gridMachines = Node ("gridMachines", go);
		store.imgGlowCoin = Picture (go, "imgGlowCoin", -450, 220).gameObject;
		store.imgGlowAdons = Picture (go, "imgGlowAdons", -150, 220).gameObject;
		store.imgGlowPowerUps = Picture (go, "imgGlowPowerUps", 150, 220).gameObject;
		store.imgGlowMachines = Picture (go, "imgGlowMachines", 450, 220).gameObject;
		// Both scroll buttons call the same handler, each passing itself as the argument.
		store.btnLeft = Button (go, "btnLeft", -560, 0, store, "BtnScrollClick", null);
		store.btnRight = Button (go, "btnRight", 560, 0, store, "BtnScrollClick", null);
		Button (go, "btnClose", 560, 300, store, "BtnClosePopUp", null);
		return store;
	}
}
