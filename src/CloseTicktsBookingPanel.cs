/*
 * Shows and hides the panel that lists booked seats, and after a successful close spawns a ticket
 * in the tray. Opening reads static SessionManager state for the booked seats, the theater sprite
 * and the current level. On levels 0 and 1 it also advances the tutorial. The panel closes only
 * once the booked-seat list is empty; the ticket is created when the 1-second shrink tween
 * completes.
 */
using UnityEngine;
using UnityEngine.UI;

public class CloseTicktsBookingPanel : MonoBehaviour {

    public static CloseTicktsBookingPanel instance;
    [Header("Ticktes Order")]
    public Text ticketsOrder;
    [Header("Ticktes Order Panel")]
    public GameObject panel;

    [Header("Ticket")]
    public GameObject ticket;
    [Header("Tray")]
    public GameObject tray;

    [Header("Tickets")]
    public Sprite[] tickets;

    [Header("Theater Order  image")]
    public Image theaterImage;

    public BeatScript beat;

    private void Start()
    {
        if(instance == null)
        {
            instance = this;
        }
    }

    public void ShowTicktesPanel()
    {
        // Does nothing while no seats are booked.
        if (SessionManager.bookedSeats.Count > 0)
        {
            if (SessionManager.currentLevel == 0)
            TutorialScript.instance.TapToSeat1();
            else if (SessionManager.currentLevel == 1)
            TutorialScript.instance.TapToTheater2();


            MusicManager.instance.PlaySoundClip(MusicManager.instance.popup);
            // Clearing the text first stops a reopened panel from appending to the previous list.
            // Seats 3 and 7, for example, produce "SN. 3\nSN. 7\n".
            ticketsOrder.text = string.Empty;
            theaterImage.sprite = SessionManager.theater;
            for (int i = 0; i < SessionManager.bookedSeats.Count; i++)
            {
                ticketsOrder.text += "SN. " + SessionManager.bookedSeats[i] + "\n";
            }
            LeanTween.scale(panel, Vector3.one, 0.3f);
        }
    }

    public void CloseTicktesPanel()
    {
        // Closing requires the booked seats to have been emptied elsewhere; otherwise only the
        // wrong-action sound plays.
        if (SessionManager.bookedSeats.Count == 0)
        {
            MusicManager.instance.PlaySoundClip(MusicManager.instance.clickButton);
            LeanTween.scale(panel, Vector3.zero, 1).setOnComplete(PrintTickets);
        }
        else
        {
            MusicManager.instance.PlaySoundClip(MusicManager.instance.wrong);
        }
    }

    void PrintTickets()
    {
        MusicManager.instance.PlaySoundClip(MusicManager.instance.recipt);
        // Clones the ticket template under the tray with worldPositionStays false, so the clone
        // keeps its local layout. It is activated because the template may be inactive, and the
        // template needs Image and Canvas components for the next lines.
        GameObject liveTicketings = Instantiate(ticket.gameObject);
        liveTicketings.transform.SetParent(tray.transform, false);
        liveTicketings.GetComponent<Image>().sprite = PELDERIX.Cinema.GameManager.instance.ticketSprite;
        liveTicketings.SetActive(true);
        liveTicketings.GetComponent<Canvas>().sortingOrder = 1;
    }
}
