using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using PELDERIX.Cinema;

public class SlushMachineAction : MonoBehaviour
{

	/// <summary>
	/// Green slush glass
	/// </summary>
	public Image greenGlass;

	/// <summary>
	/// The pink glass.
	/// </summary>
	public Image pinkGlass;

	/// <summary>
	/// The orange glass.
	/// </summary>
	public Image orangeGlass;

	/// <summary>
	/// The tray.
	/// </summary>
	public GameObject tray;

	/// <summary>
	/// The green glass game object
	/// </summary>
	GameObject _greenGlass;

	/// <summary>
	/// The orange glass
	/// </summary>
	GameObject _orangeGlass;

	/// <summary>
	/// Fill the specified image.
	/// </summary>
	/// <param name="image">Filled image.</param>
	IEnumerator Fill (Image image)
	{
		float fill = 0.1f;
		while (true) {
			image.fillAmount = fill;
			fill += 0.1f;
			if (fill > 1.05f) {
				break;
			}
			yield return new WaitForSeconds (0.1f);
		}

	}
	
	/// <summary>
	/// Fills the green slush glass.
	/// </summary>
	public void FillGreenSlushGlass ()
	{
		if (GameManager.instance.currentOrderItemsRemove.Contains (CinemaShopItems.GREEN_SLUSH)) {
			TutorialScript.instance.MoveGreenSlushToTray ();
			MusicManager.instance.PlaySoundClip (MusicManager.instance.fillJouice);
			_greenGlass = Instantiate (greenGlass.gameObject);
			_greenGlass.transform.SetParent (tray.transform, false);
			_greenGlass.GetComponent<Canvas> ().sortingOrder = 1;
			_greenGlass.name = greenGlass.gameObject.name;
			StartCoroutine ("Fill", _greenGlass.GetComponent<Image> ());
		}
	}

	/// <summary>
	/// Fills the pink slush glass.
	/// </summary>
	public void FillPinkSlushGlass ()
	{
		if (GameManager.instance.currentOrderItemsRemove.Contains (CinemaShopItems.PINK_SLUSH)) {
			TutorialScript.instance.MovePinkSlushToTray ();
			MusicManager.instance.PlaySoundClip (MusicManager.instance.fillJouice);
			GameObject _pink = Instantiate (pinkGlass.gameObject);
			_pink.transform.SetParent (tray.transform, false);
			_pink.GetComponent<Canvas> ().sortingOrder = 1;
			_pink.name = pinkGlass.gameObject.name;
			StartCoroutine ("Fill", _pink.GetComponent<Image> ());
		}
	}

	/// <summary>
	/// Fills the orange slush glass.
	/// </summary>
	public void FillOrangeSlushGlass ()
	{
		if (GameManager.instance.currentOrderItemsRemove.Contains (CinemaShopItems.ORANGE_SLUSH)) {
			TutorialScript.instance.MoveOrangeSlushToTray ();
			MusicManager.instance.PlaySoundClip (MusicManager.instance.fillJouice);
			_orangeGlass = Instantiate (orangeGlass.gameObject);
			_orangeGlass.transform.SetParent (tray.transform, false);
			_orangeGlass.GetComponent<Canvas> ().sortingOrder = 1;
			_orangeGlass.name = orangeGlass.gameObject.name;
			StartCoroutine ("Fill", _orangeGlass.GetComponent<Image> ());
		}
	}
}
