using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections.Generic;
using PELDERIX.Cinema;

public class TicketsBookButtonScript : MonoBehaviour, IPointerDownHandler
{

	/// <summary>
	/// The Ticket color variable. Initialized in inspector.
	/// </summary>
	public string color;
	public int SeatNo;

	private bool state;
	/// <summary>
	/// The booked image.
	/// </summary>
	public Image bookedImage;

	/// <summary>
	/// This method fires when player books ticket
	/// </summary>
	/// <param name="eventData">Event data.</param>
	public void OnPointerDown (PointerEventData eventData)
	{

		// Check Seat Id and Theater

		bool booked = false;
		if (SessionManager.bookedSeats.Contains (SeatNo + "") && SessionManager.bookingTheater.Equals (SessionManager.selectedTheater) && !bookedImage.enabled) {

			SessionManager.bookedSeats.Remove (SeatNo + "");
			TutorialScript.instance.TapToSeat2 ();
			bookedImage.enabled = true;
			booked = true;
			MusicManager.instance.PlaySoundClip (MusicManager.instance.SeatBooked);

		} else if (!SessionManager.bookingTheater.Equals (SessionManager.selectedTheater)) {

			MusicManager.instance.PlaySoundClip (MusicManager.instance.wrong);

		} else if (bookedImage.enabled) {

			UnityEngine.Debug.Log ("Already Booked");
			MusicManager.instance.PlaySoundClip (MusicManager.instance.wrong);

		} else if (!SessionManager.bookedSeats.Equals (SessionManager.selectedTheater)) {

			UnityEngine.Debug.Log ("wrong theater selected :" + color);
			MusicManager.instance.PlaySoundClip (MusicManager.instance.wrong);
		}

		// All Seats Booked, by this tap

		if (booked && SessionManager.bookedSeats.Count == 0) {
			LeanTween.scale (CloseTicktsBookingPanel.instance.panel, Vector3.zero, 1f).setOnComplete (PrintTickets);
			TutorialScript.instance.tutorialHand.SetActive (false);
		}
	}

	/// <summary>
	/// This method fires when the booking panel is closed and prints the ticket on the tray
	/// </summary>
	void PrintTickets ()
	{
		CloseTicktsBookingPanel.instance.beat.isBeat = false;
		TutorialScript.instance.MoveTicketToTray ();
		MusicManager.instance.PlaySoundClip (MusicManager.instance.recipt);
		GameObject _ticket = Instantiate (CloseTicktsBookingPanel.instance.ticket.gameObject);
		_ticket.transform.SetParent (CloseTicktsBookingPanel.instance.tray.transform, false);
		_ticket.GetComponent<Image> ().sprite = GameManager.instance.ticketSprite;
		_ticket.SetActive (true);
		_ticket.GetComponent<Canvas> ().sortingOrder = 1;
	}
}
