/*
 * Button handlers for the level-fail panel. One restarts the current level at reduced volume, and
 * the other returns to the main menu, showing an interstitial when ads are not removed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelFailScript : MonoBehaviour {
	public void Restart(){
		MusicManager.instance.audioSource.volume = 0.3f;
		MusicManager.instance.PlaySoundClip (MusicManager.instance.clickButton);
		PELDERIX.Cinema.GameManager.instance.LoadLevelNo (SessionManager.currentLevel);
		Time.timeScale = 1;
		SessionManager.comingFrom = "GamePlay";
		SceneManager.LoadScene (1);
		// This still runs because LoadScene only takes effect after the current frame.
		PELDERIX.Cinema.GameManager.instance.HideLevelFailPanel ();
	}

	public void MainMenu(){
		PELDERIX.Cinema.GameManager.instance.HideLevelFailPanel ();
		MusicManager.instance.ChangeMusic (MusicManager.instance.mainMenu);
		if(!SelteMex.MelrovikAds.areAllAdsRemoved()){
			SelteMex.MelrovikAds.getInterestitial("BackToMenu");
		}
		SceneManager.LoadScene (0);
		SelteMex.MelrovikAds.logScreen ("back to main menu from level fail", "Level :" + SessionManager.currentLevel, "Game Play");
	}
}
