using UnityEngine;

/// <summary>
/// Shows a lock mark over each add-on and machine of the shop that isn't bought yet. Each mark is
/// named after the item's PlayerPrefs key in CinemaShopItems, and shows while that key is 0.
/// </summary>
public class LockStatus : MonoBehaviour {

	public static LockStatus instance;

	public GameObject[] locks;

	void Awake () {
		if (instance == null) {
			instance = this;
		}
	}

	void Start () {
		UpdateUI ();
	}

	public void UpdateUI () {
		for (int i = 0; i < locks.Length; i++) {
			locks [i].SetActive (PlayerPrefs.GetInt (locks [i].name, 0) == 0);
		}
	}
}
