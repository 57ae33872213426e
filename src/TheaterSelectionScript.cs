using UnityEngine;
using UnityEngine.EventSystems;

public class TheaterSelectionScript : MonoBehaviour, IPointerDownHandler
{

	/// <summary>
	/// The theater name
	/// </summary>
	public string theater;

	void Start ()
	{
		// Default Theater
		SessionManager.selectedTheater = "1";
	}

	/// <summary>
	/// This method fires when theater is selected
	/// </summary>
	void Selected ()
	{
		SessionManager.selectedTheater = theater;
	}
	/// <summary>
	/// This method fires when theater is clicked
	/// </summary>
	/// <param name="eventData">Event data.</param>
	public void OnPointerDown (PointerEventData eventData)
	{
		Selected ();
	}
}
