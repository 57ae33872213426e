/*
 * Button handlers for the level-complete panel. They start the next level, return to the main
 * menu, or reload the current level.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelCompleteScript : MonoBehaviour {

	public void StartNextLevel(){
		SessionManager.comingFrom = "GamePlay";
		MusicManager.instance.PlaySoundClip (MusicManager.instance.clickButton);
		PELDERIX.Cinema.GameManager.instance.NextLevel ();
		PELDERIX.Cinema.GameManager.instance.HideLevelCompletePanel ();
	}

	public void Home(){
		MusicManager.instance.PlaySoundClip (MusicManager.instance.clickButton);
		MusicManager.instance.ChangeMusic (MusicManager.instance.mainMenu);
		if(!SelteMex.MelrovikAds.areAllAdsRemoved()){
			SelteMex.MelrovikAds.getInterestitial("BackToMenu");
		}
		// The scene load takes effect after this method returns, so the log call below still runs.
		SceneManager.LoadScene (0);
		SelteMex.MelrovikAds.logScreen ("Back to main menu from level complete", "Level :" + SessionManager.currentLevel, "Game Play");
	}

	public void RestartThisLevel (){
		MusicManager.instance.PlaySoundClip (MusicManager.instance.clickButton);
		PELDERIX.Cinema.GameManager.instance.LoadLevelNo (SessionManager.currentLevel);
		// Time scale carries over scene loads, so it is reset to normal speed before the gameplay
		// scene reloads.
		Time.timeScale = 1;
		SessionManager.comingFrom = "GamePlay";
		SceneManager.LoadScene (1);
	}
}
