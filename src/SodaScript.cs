using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SodaScript : MonoBehaviour, IDragHandler, IBeginDragHandler, IEndDragHandler
{
	public static SodaScript instance;

	/// <summary>
	/// The Red soda
	/// </summary>
	[Header ("Filled Soda Sprite")]
	public Image sodaRed;
	/// <summary>
	/// The Yellow soda
	/// </summary>
	public Image sodaYellow;
	/// <summary>
	/// The Green soda
	/// </summary>
	public Image sodaGreen;

	/// <summary>
	/// The tray
	/// </summary>
	[Header ("Tray")]
	public GameObject tray;

	Vector3 initialPosition;

	public string Id;

	void Awake ()
	{
		if (instance == null) {
			instance = this;
		}
	}

	/// <summary>
	/// This method fires when u drag a red soda bottle
	/// </summary>
	public void GenrateSodaRed ()
	{
		GameObject _soda = Instantiate (sodaRed.gameObject);
		_soda.transform.SetParent (tray.transform, false);
		_soda.GetComponent<Image> ().enabled = true;
		_soda.GetComponent<Canvas> ().sortingOrder = 1;
	}

	/// <summary>
	/// This method fires when u drag a yellow soda bottle
	/// </summary>
	public void GenrateSodaYellow ()
	{
		GameObject _soda = Instantiate (sodaYellow.gameObject);
		_soda.transform.SetParent (tray.transform, false);
		_soda.GetComponent<Image> ().enabled = true;
		_soda.GetComponent<Canvas> ().sortingOrder = 1;

	}

	/// <summary>
	/// This method fires when u drag a Green soda bottle
	/// </summary>
	public void GenrateSodaGreen ()
	{
		GameObject _soda = Instantiate (sodaGreen.gameObject);
		_soda.transform.SetParent (tray.transform, false);
		_soda.GetComponent<Image> ().enabled = true;
		_soda.GetComponent<Canvas> ().sortingOrder = 1;

	}

	void Start ()
	{
		initialPosition = transform.position;
	}

	public void OnBeginDrag (PointerEventData eventData)
	{
		if (Id.Equals ("red_soda")) {
			GenrateSodaRed ();
		}
		if (Id.Equals ("orange_soda")) {
			GenrateSodaYellow ();
		}
		if (Id.Equals ("green_soda")) {
			GenrateSodaGreen ();
		}
		transform.position = new Vector3 (Camera.main.ScreenToWorldPoint (eventData.position).x, Camera.main.ScreenToWorldPoint (eventData.position).y, 0f);
		GetComponent<CanvasGroup> ().blocksRaycasts = false;
	}

	/// <summary>
	/// Called by a BaseInputModule when a drag is held and an IDragHandler object is being dragged.
	/// </summary>
	/// <param name="eventData">Current event data.</param>
	public void OnDrag (PointerEventData eventData)
	{
		transform.position = new Vector3 (Camera.main.ScreenToWorldPoint (eventData.position).x, Camera.main.ScreenToWorldPoint (eventData.position).y, 0f);

	}

	/// <summary>
	/// Called by a BaseInputModule when a drag finishes.
	/// </summary>
	/// <param name="eventData">Current event data.</param>
	public void OnEndDrag (PointerEventData eventData)
	{
		LeanTween.move (transform.gameObject, initialPosition, 1f);
		GetComponent<CanvasGroup> ().blocksRaycasts = true;
	}
}
