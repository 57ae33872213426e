/*
 * Handles the notification panel's shop, rewarded-video and close buttons. It passes itself to the
 * video ad call, and as that call's callback it adds GameConstants.RewardCoins to the saved
 * currency.
 */
using UnityEngine;
using UnityEngine.UI;

public class NotificationScript : MonoBehaviour, SelteMex.IuserInIcentivizedCallback {
	public GameObject notificationBG, notificationPanel;

	public void ShowShop(){
		PELDERIX.Cinema.GameManager.instance.OpenShop ();
	}

	public void WatchVide(){

		SelteMex.MelrovikAds.showVideoAd (this);
	}

	public void CloseNotification(){
		notificationBG.SetActive (false);
		// Only the background is deactivated. The panel itself just shrinks to zero over 0.3
		// seconds.
		LeanTween.scale (notificationPanel, Vector3.zero, 0.3f);
	}

	public void incentivizeUsers(){
		//user is incentivised now increment the counter
		MusicManager.instance.PlaySoundClip (MusicManager.instance.rewardCoins);

		// If no currency is saved yet, it is read as 0.
		int usercash = PlayerPrefs.GetInt (CinemaShopItems.userCurrency, 0);
		usercash += GameConstants.RewardCoins;
		PlayerPrefs.SetInt (CinemaShopItems.userCurrency, usercash);

	}

}
