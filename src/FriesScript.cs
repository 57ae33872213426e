/*
 * Puts fries on the tray only while the current order still lists that fries item. Each fill
 * method plays the fries sound and clones two cup images under the tray, enabling each copy and
 * setting its canvas sorting order to 1. Nothing in this class takes the item off the order list,
 * so each call made while the item is listed adds another pair of cups.
 */
using UnityEngine;
using UnityEngine.UI;
using PELDERIX.Cinema;
public class FriesScript : MonoBehaviour {
	[Header("Filled Fries Sprite")]
	public Image SimpleFriesCup1;
	public Image SimpleFriesCup2;
	public Image mayonnaiseFriesCup1;
	public Image mayonnaiseFriesCup2;

	[Header("Empty Fries Sprite")]
	public Sprite friesCup;
	[Header("Tray")]
	public GameObject tray;
	
	public void FillSimpleFries(){
		if(GameManager.instance.currentOrderItemsRemove.Contains(CinemaShopItems.SIMPLE_FRIES)){
			MusicManager.instance.PlaySoundClip(MusicManager.instance.fries);
			// SetParent with worldPositionStays false keeps the clone's local layout relative to
			// the tray rather than its old world position.
			GameObject prefab = GameObject.Instantiate(SimpleFriesCup1.gameObject);
			prefab.transform.SetParent(tray.transform,false);
			prefab.GetComponent<Image>().enabled = true;
			prefab.GetComponent<Canvas>().sortingOrder = 1;

			GameObject prefab1 = GameObject.Instantiate(SimpleFriesCup2.gameObject);
			prefab1.transform.SetParent(tray.transform,false);
			prefab1.GetComponent<Image>().enabled = true;
			prefab1.GetComponent<Canvas>().sortingOrder = 1;
		}
		
	}

	public void FillMayonnaiseFries(){
		if(GameManager.instance.currentOrderItemsRemove.Contains(CinemaShopItems.MAYONNAISE_FRIES)){
			MusicManager.instance.PlaySoundClip(MusicManager.instance.fries);
			GameObject prefab = GameObject.Instantiate(mayonnaiseFriesCup1.gameObject);
			prefab.transform.SetParent(tray.transform,false);
			prefab.GetComponent<Image>().enabled = true;
			prefab.GetComponent<Canvas>().sortingOrder = 1;

			GameObject prefab1 = GameObject.Instantiate(mayonnaiseFriesCup2.gameObject);
			prefab1.transform.SetParent(tray.transform,false);
			prefab1.GetComponent<Image>().enabled = true;
			prefab1.GetComponent<Canvas>().sortingOrder = 1;
		}
		
	}
}
