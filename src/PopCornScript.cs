/*
 * Places filled popcorn cups on the serving tray. It acts only when the current order still lists
 * the matching item. Each fill method tells TutorialScript to advance, plays the popcorn sound,
 * and clones two template cup images onto the tray. openFlovourBox sends the tutorial down the
 * flavoured or simple branch depending on which item the order still needs.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class PopCornScript : MonoBehaviour {

	[Header ("Filled Pop Corn Sprite")]
	public Image SimplePopCornCup1;
	public Image SimplePopCornCup2;

	public Image mayonnaisePopCornCup1;
	public Image mayonnaisePopCornCup2;

	[Header ("Tray")]
	public GameObject tray;
	public GameObject flavourPanel;

	public void FillSimplePopCorn (){
		// Nothing happens if the order no longer needs simple popcorn, so extra clicks add no
		// cups.
		if (PELDERIX.Cinema.GameManager.instance.currentOrderItemsRemove.Contains (CinemaShopItems.SIMMPLE_POPCORN)) {
			TutorialScript.instance.MoveSimplePopcornToTray ();
			MusicManager.instance.PlaySoundClip (MusicManager.instance.popcorn);
			GameObject simplePopCornCup1 = Instantiate (SimplePopCornCup1.gameObject);
			// Passing false makes each clone keep its local layout under the tray instead of its
			// world position.
			simplePopCornCup1.transform.SetParent (tray.transform, false);
			simplePopCornCup1.GetComponent <Image> ().enabled = true;
			// Setting sortingOrder to 1 draws the cup above the tray's default layer. This
			// requires the template to carry its own Canvas.
			simplePopCornCup1.GetComponent <Canvas> ().sortingOrder = 1;

			GameObject simplePopCornCup2 = Instantiate (SimplePopCornCup2.gameObject);
			simplePopCornCup2.transform.SetParent (tray.transform, false);
			simplePopCornCup2.GetComponent <Image> ().enabled = true;
			simplePopCornCup2.GetComponent <Canvas> ().sortingOrder = 1;
		}
	}

		
	/// <summary>
	/// This mirrors FillSimplePopCorn. It uses the flavoured item key and the mayonnaise cup
	/// templates.
	/// </summary>
	public void FillMayonnaisePopCorn (){
		if (PELDERIX.Cinema.GameManager.instance.currentOrderItemsRemove.Contains (CinemaShopItems.FLAOUR_POPCORN)) {
			TutorialScript.instance.MoveFlavourPopcornToTray ();
			MusicManager.instance.PlaySoundClip (MusicManager.instance.popcorn);
			GameObject mayonnaisePopCornCup1 = Instantiate (this.mayonnaisePopCornCup1.gameObject);
			mayonnaisePopCornCup1.transform.SetParent (tray.transform, false);
			mayonnaisePopCornCup1.GetComponent <Image> ().enabled = true;
			mayonnaisePopCornCup1.GetComponent <Canvas> ().sortingOrder = 1;

			GameObject mayonnaisePopCornCup2 = Instantiate (this.mayonnaisePopCornCup2.gameObject);
			mayonnaisePopCornCup2.transform.SetParent (tray.transform, false);
			mayonnaisePopCornCup2.GetComponent <Image> ().enabled = true;
			mayonnaisePopCornCup2.GetComponent <Canvas> ().sortingOrder = 1;
		}
	}

	public void openFlovourBox (){
		// When the order needs flavoured popcorn, the flavour tutorial step runs. Otherwise the
		// simple popcorn step runs.
		if (PELDERIX.Cinema.GameManager.instance.currentOrderItemsRemove.Contains (CinemaShopItems.FLAOUR_POPCORN)) {
			TutorialScript.instance.clickFlavourPopCorn ();
		} else {
			TutorialScript.instance.clickSimplePopCorn ();
		}
	}
}
