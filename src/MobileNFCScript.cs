/*
 * Plays a click and checks out the current customer, but only for mobile-payment orders and only
 * when the saved NFC_MACHINE value is above zero.
 */
using UnityEngine;
using UnityEngine.UI;
using PELDERIX.Cinema;

public class MobileNFCScript : MonoBehaviour {
	public void MobileNFCPress(){
		if (GameManager.instance.currentOrder.paymentMethod == PaymentMethod.MOBILE) {
			if(PlayerPrefs.GetInt(CinemaShopItems.NFC_MACHINE) > 0){
				MusicManager.instance.PlaySoundClip (MusicManager.instance.clickButton);
				GameManager.instance.CheckOutCustomer ();
			}
		}
	}
}
