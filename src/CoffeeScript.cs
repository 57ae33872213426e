/*
 * Plays the fill sound, then clones the hidden filled-coffee image under the tray, enabling the
 * copy's image and raising its canvas sorting order to 1.
 */
using UnityEngine;
using UnityEngine.UI;
public class CoffeeScript : MonoBehaviour {
	[Header("Filled Coffee Sprite")]
	public Image filledCoffee;

	[Header("Tray")]
	public GameObject tray;
	public void FillCoffee(){
		MusicManager.instance.PlaySoundClip(MusicManager.instance.fillJouice);
		GameObject prefab = GameObject.Instantiate(filledCoffee.gameObject);
		prefab.transform.SetParent(tray.transform,false);
		prefab.GetComponent<Image>().enabled = true;
		prefab.GetComponent<Canvas>().sortingOrder = 1;
	}
}
