using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// This class controls the state of the scanner used in the game for scanning items.
/// </summary>
public class ScannerScript : MonoBehaviour, IDragHandler, IEventSystemHandler,
IBeginDragHandler, IEndDragHandler {

    public static ScannerScript instance;  // implementation of singleton pattern
    Vector3 pos;                           // keeps the initial position of the scanner .
    /// <summary>
    /// This function will be executed when the object with this class as component 
    /// comes alive in the game and before first instantiation of the game objects.
    /// </summary>
    void Awake()
    {
        if (instance == null)
        {
            instance = this;  // instantiate object with singleton pattern
        }
    }

    /// <summary>
    /// This method caches the objects in the scene after the game screen is active and
    /// before the first instantiation of the game objects.
    /// </summary>
    void Start()
    {
        pos = transform.position;
    }

    /// <summary>
    /// This method changes the sorting layer of the scanner's canvas.
    /// </summary>
    public void ChangeLayer()
    {

        GetComponent<Canvas>().sortingLayerName = "Slush Machine I";
    }

    /// <summary>
    /// This method handles the dragging start position of the game object being dragged
    /// in the screen.
    /// </summary>
    /// <param name="eventData">Event data in this sample.
    /// </param>
    public void OnBeginDrag(PointerEventData eventData)
    {
        pos = transform.position;
    }

    /// <summary>
    /// This method handles the drag behaviour and event processing while the dragging
    /// is happening.
    /// </summary>
    /// <param name="eventData">data given by the Unity's UI event system.
    /// </param>
    public void OnDrag(PointerEventData eventData)
    {
        transform.position = new Vector3(Camera.main.ScreenToWorldPoint(eventData.position).x, Camera.main.ScreenToWorldPoint(eventData.position).y, 0);
    }

    /// <summary>
    /// This method handles the drag end behaviour of the scanner game object.
    /// </summary>
    /// <param name="eventData">data given by the Unity's UI event system.
    /// </param>
    public void OnEndDrag(PointerEventData eventData)
    {
        LeanTween.move(this.gameObject, pos, 1);
    }

    public void RestScanner()
    {
        
    }

    /// <summary>
    /// This method deals with the event that occurs when the scanner collides with the object 
    /// being scanned to pay in the game.
    /// </summary>
    /// <param name="other">reference to the 2D collider component attached to the object being scanned.</param>
    void OnTriggerEnter2D(Collider2D other)
    {
        OrderItemsShow.instance.MoveBack();
        MusicManager.instance.PlayMusicClip(MusicManager.instance.ItemScanBeep);
   
    }
}
