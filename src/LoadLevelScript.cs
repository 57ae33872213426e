/*
 * Shows a level button as locked or open based on the stored last level, and loads that level on
 * click.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadLevelScript : MonoBehaviour {

	[Header ("Locked Level Sprite")]
	public Sprite LockedButton;

	public int level;
	UnityEngine.UI.Image[] images;

	void Start (){
		OnEnable ();
	}

	void OnEnable (){
		// For example, level 5 with a stored last level of 2 gives 2 < 4, so the button shows the
		// locked sprite.
		if (PlayerPrefs.GetInt (CinemaShopItems.LAST_LEVEL, 0) < level-1) {
			images = GetComponentsInChildren <Image> ();
			// This assumes the first Image found is the button background and the second is the
			// lock overlay.
			images [0].sprite = LockedButton;
			images [1].enabled = true;
		}
	}

	public void LoadLevel (int level){
		// A load happens only when the stored last level is greater than level minus one. For
		// example, level 3 loads once the stored value is at least 3.
		if (PlayerPrefs.GetInt (CinemaShopItems.LAST_LEVEL, 0) > level-1) {
			MusicManager.instance.PlaySoundClip (MusicManager.instance.clickButton);
			MusicManager.instance.ChangeMusic (MusicManager.instance.gamePlay);
			PELDERIX.Cinema.GameManager.instance.LoadLevelNo (level);
		}
	}
}
