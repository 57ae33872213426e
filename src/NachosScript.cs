/*
 * When the current order's remaining items include NICHOS, plays a sound and adds a visible copy
 * of the nachos image to the tray, drawn with sorting order 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class NachosScript : MonoBehaviour {
	[Header("Filled Nachos")]
	public Image nachos;

	[Header("Tray")]
	public GameObject tray;

	public void FillNachos(){
		
		if(PELDERIX.Cinema.GameManager.instance.currentOrderItemsRemove.Contains(CinemaShopItems.NICHOS)){
			//fill em nachos
			MusicManager.instance.PlaySoundClip (MusicManager.instance.fries);
			GameObject np = Instantiate (nachos.gameObject);
			// Passing false keeps the copy's local layout instead of its world position.
			np.transform.SetParent (tray.transform,false);
			np.GetComponent<Image> ().enabled = true;
			np.GetComponent<Canvas> ().sortingOrder = 1;

		}

	}
}
