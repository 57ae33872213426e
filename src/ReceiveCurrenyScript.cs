using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// This class implements the functionality for the customer to put his change to the drawer
/// and accept amount in the game.
/// </summary>
public class ReceiveCurrenyScript : MonoBehaviour, IEventSystemHandler, IDropHandler
{
    public static ReceiveCurrenyScript instance;  //a static object of this class to implement singleton pattern
    public float value;                           //the amount that should be held by the drawer
    public bool droped;                           // state variable receiving the drop event instance
    [Header("Currency Places")]
    public GameObject currencyPlaces;             // reference to the currency places of the drawer

    void Awake()
    {
        if (instance == null)  // if there is no previous instance of this class
        {
            instance = this;  // set up a singleton reference of this class
        }
    }

    /// <summary>
    /// This method handles the game logic for the drag and drop of the customer 
    /// changes into the drawer placement in the interactive game area.
    /// If the amount is correctly put, change is taken out of the game turn
    /// else the customer put back the cash/coin fot the amount he just took out.
    /// </summary>
    /// <param name="eventData">data given by the Unity's UI event system.</param>
    public void OnDrop(PointerEventData eventData)
    {
        if (Mathf.Approximately(eventData.pointerDrag.GetComponent<ReceiveCurrencyDrag>().value, value)) //if ok  with amount
        {
           
            MusicManager.instance.PlaySoundClip(MusicManager.instance.cashToMachine);
            TutorialScript.instance.NextNoteToDrag();
            droped = true; //receive successful
            Destroy(eventData.pointerDrag);
            PELDERIX.Cinema.CinemaCustomer.Instance.AddCashReceivedCount(1);
            if (PELDERIX.Cinema.CinemaCustomer.Instance.IsDragable()) 
            {
                currencyPlaces.SetActive(false); //hide this drawer
                PELDERIX.Cinema.GameManager.instance.ShowBalance();   //bring in the next drawer holder
                TutorialScript.instance.ReturnCurrencyTutorial();  // show the drawer to the customer, ask him to drag the money of it.

            }
            
        }
        else
        {
            eventData.pointerDrag.GetComponent<ReceiveCurrencyDrag>().GoToInitPos();  //amount not ok, ask customer to check his bill
        }
    }
}
