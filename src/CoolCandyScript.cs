/*
 * Spends one candy power-up when the count stored in PlayerPrefs is above 0, and does nothing at
 * 0. It shows the animation, resets the customer's time, plays the sound, decrements the count (3
 * becomes 2, for example), refreshes the display and hides the animation one second later.
 */
using UnityEngine;
using PELDERIX.Cinema;

public class CoolCandyScript : MonoBehaviour {
    public GameObject coolcandyanim;

    public void CandyPowerUp()
    {
			if (PlayerPrefs.GetInt (CinemaShopItems.POWERUP_CANDY, 0) > 0) {
				coolcandyanim.SetActive (true);
				CinemaCustomer.Instance.RestTime ();
				MusicManager.instance.PlaySoundClip (MusicManager.instance.coolCandy);
				int candies = PlayerPrefs.GetInt (CinemaShopItems.POWERUP_CANDY, 0);
				PlayerPrefs.SetInt (CinemaShopItems.POWERUP_CANDY, candies - 1);
				GameManager.instance.UpdateUserCoolCandy ();
				// Invoke finds the method by its name string, so renaming rest breaks the hide
				// step without a compile error.
				Invoke ("rest", 1.0f);
			}
    }

    void rest()
    {
        coolcandyanim.SetActive(false);
    }
}
