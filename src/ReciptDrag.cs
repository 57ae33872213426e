using UnityEngine;
using SMTycon;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// This class implements the UI logic and game logic for the arrival of the 
/// receipt in the wallet after payment in the game.
/// </summary>
public class ReciptDrag : MonoBehaviour , IDragHandler, IEventSystemHandler, IEndDragHandler, IPointerDownHandler,
IPointerUpHandler
{
    public static ReciptDrag Instance;   //to implement singleton pattern

    Vector3 pos;       // keeps the initial position of the game object in this class instance, if any

    public GameObject ReciptIn;        // reference the position of arrival of the receipt
    private Vector3 reciptPos;         // keeps the last position of the receipt

    private bool dragable = true;      // Dragability of the receipt is kept for animation and swipe control.
    private bool complete = true;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }

    /// <summary>
    /// This method is to initialize all game objects and its state before the game objects are initialized
    /// for the first time in the game level scene. 
    /// It is called before the drag and drop event processing.
    /// </summary>
    void Start()
    {
        pos = gameObject.transform.position;
        dragable = true;
    }

    /// <summary>
    /// This object enables or disables the dragging of the receipt.
    /// </summary>
    /// <param name="isIt">boolean value to enable or disable</param>
    public void IsDragable(bool isIt)
    {
        dragable = isIt;
    }

    /// <summary>
    /// This method makes the receipt dragable again.
    /// </summary>
    public void RecieptApear()
    {
        dragable = true;
    }
    
    /// <summary>
    /// This method is called when the receipt is pressed down.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData)
    {
        if (dragable)
        {
            transform.localScale = new Vector3(1.2f, 1.2f);
        }
    }

    /// <summary>
    /// This method is called when the receipt press is released.
    /// </summary>
    public void OnPointerUp(PointerEventData eventData)
    {
        if (dragable)
        {
            transform.localScale = new Vector3(1f, 1f);
        }
    }

    /// <summary>
    /// This method runs after each frame during dragging.
    /// </summary>
    /// <param name="eventData">data given by the Unity's UI event system</param>
    public void OnDrag(PointerEventData eventData)
    {
        if (complete && dragable)
        {
            GoRecipt();
            PELDERIX.Cinema.CinemaCustomer.Instance.StopCoroutine("CustomerTime");

        }
    }

    /// <summary>
    /// This method runs the logic for the movement of the receipt to the wallet.
    /// </summary>
    private void GoRecipt()
    {
        complete = false;
        LeanTween.move(this.gameObject, ReciptIn.transform.position, 0.8f).setOnComplete(ReciptAnimation);
        LeanTween.cancel(TutorialScript.instance.tutorialHand);
        TutorialScript.instance.tutorialHand.SetActive(false);  // reference to the hand during the tutorial
    }

    /// <summary>
    /// This method will be executed when event dragging ends.
    /// </summary>
    /// <param name="eventData">Event data in this sample.</param>
    public void OnEndDrag(PointerEventData eventData)
    {
        
    }

    /// <summary>
    /// This method implements the logic for the animation of the receipt entering 
    /// the wallet. 
    /// </summary>
    private void ReciptAnimation()
    {
        reciptPos = ReciptIn.transform.position;   //keeps the final position of the receipt
        gameObject.SetActive(false);
        ReciptIn.SetActive(true);
        complete = true;
        gameObject.transform.position = pos;
        LeanTween.move(ReciptIn, ReciptIn.transform.position, 0.3f).setOnComplete(DisApearDrawer);
    }

    /// <summary>
    /// This method hides the wallet after it holds the receipt and checks out the customer.
    /// </summary>
    public void DisApearDrawer()
    {
        ReciptIn.SetActive(false);
        ReciptIn.transform.position = reciptPos;
        PELDERIX.Cinema.GameManager.instance.CheckOutCustomer();
    }
}
