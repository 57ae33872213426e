using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// This class represents the UI and game logic for draggable paying recipt in the game.
/// The recipt can be shown when the customer hands over the payment including the changes.
/// </summary>
public class PaymentReciptScript : MonoBehaviour,IDragHandler,IEventSystemHandler,IEndDragHandler,IPointerDownHandler,IPointerUpHandler{

    public static PaymentReciptScript Instance;   //a static object of this class to implement singleton pattern
    Vector3 pos;  // position of the object initially

    public GameObject ReciptIn;   //reference for the arrival position of the recipt
    private Vector3 reciptPos;    //last swipe of the recipt
    private bool dragable = true;  //to control the dragability of the recipt
    private bool complete = true;  // receipt swipe is complete or not

    void Awake()
    {
        if (Instance == null)   // if there is no existent reference of the class
        {
            Instance = this;    // set up a singleton reference of this class
        }
    }

    /// <summary>
    /// This method initializes object where the object is cached when the game screen is loaded.
    /// </summary>
    void Start()
    {
        pos = gameObject.transform.position;
        dragable = true;    //set the recipt dragable
    }

    /// <summary>
    /// This method is for dragability control of the recipt.
    /// </summary>
    public void IsDragable(bool isIt)
    {
        dragable = isIt;
    }

    /// <summary>
    /// This method makes the recipt dragable again.
    /// </summary>
    public void RecieptApear()
    {
        dragable = true;
    }
    
    /// <summary>
    /// This method implements the logic for scaling up the recipt when 
    /// mouse down is pressed on it.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData)
    {
        if (dragable)
        {
            transform.localScale = new Vector3(1.2f, 1.2f);
        }
    }

    /// <summary>
    /// When mouse up, scale down the recipt , if received.
    /// </summary>
    public void OnPointerUp(PointerEventData eventData)
    {
        if (dragable)
        {
            transform.localScale = new Vector3(1f, 1f);
        }
    }

    /// <summary>
    /// This function runs each frames while the recipt is being dragged.
    /// </summary>
    public void OnDrag(PointerEventData eventData)
    {
        if (complete && dragable)
        {
            GoRecipt();
            PELDERIX.Cinema.CinemaCustomer.Instance.StopCoroutine("CustomerTime");

        }
    }

    /// <summary>
    /// This method moves the reciept to its arrival position.
    /// </summary>
    private void GoRecipt()
    {
        complete = false;
        LeanTween.move(this.gameObject, ReciptIn.transform.position, 0.8f).setOnComplete(ReciptAnimation);
    }

    /// <summary>
    /// What to do when drag on the receipt is ended (not being dragged anymore).
    /// </summary>
    /// <param name="eventData">event data object given by the Unity's event system.</param>
    public void OnEndDrag(PointerEventData eventData)
    {
        
    }

    /// <summary>
    /// Implements the animation for the receipt after it has arrived.
    /// </summary>
    private void ReciptAnimation()
    {
        reciptPos = ReciptIn.transform.position;
        gameObject.SetActive(false);
        MusicManager.instance.PlaySoundClip(MusicManager.instance.recipt);
        ReciptIn.SetActive(true);
        complete = true;
        gameObject.transform.position = pos;
        LeanTween.move(ReciptIn, ReciptIn.transform.position, 0.3f).setOnComplete(DisApearDrawer);
        
    }

    /// <summary>
    /// Hides the arrived receipt, checks out the customer and resets the credit card animation.
    /// </summary>

    public void DisApearDrawer()
    {
        ReciptIn.SetActive(false);
        ReciptIn.transform.position = reciptPos;
        PELDERIX.Cinema.GameManager.instance.CheckOutCustomer();
        CreditCardDragScript.instance.RestCreditCardAnimation();
    }
}
