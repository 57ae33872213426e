using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// This class implements the UI and game logic for the currency the customer hands over.
/// The currency has to be dropped on the drawer place holding the same amount.
/// </summary>
public class ReceiveCurrencyDrag : MonoBehaviour, IDragHandler, IEventSystemHandler,
IBeginDragHandler, IEndDragHandler
{

    public static ReceiveCurrencyDrag Instance;

    public Vector3 pos;                //keeps the position of the drawer at initial
    public Vector3 localaScala;        // keeps track of the size of the drawer
    public float value;                //values that the drawers hold for cash and coin
    public Vector3 angles;             //angular value of the drawer in Euler format

    /// <summary>
    /// This function is generally called before Start and after the game objects are instantiated in the current level scene.
    /// </summary>
    void Awake()
    {
        if (Instance == null)  //implementation of singleton pattern
        {
            Instance = this;
        }
    }

    /// <summary>
    /// This function initializes the objects before the first instantiation of 
    /// game objects in the scene.
    /// </summary>
    void Start()
    {
        InitNow();
    }
    
    /// <summary>
    /// This method saves the inital state and position of the drawer game objects.
    /// </summary>
    private void InitNow()
    {
        localaScala = gameObject.GetComponent<RectTransform>().sizeDelta;
        pos = transform.position;
        angles = transform.rotation.eulerAngles;
    }

    /// <summary>
    /// This method gets the amount hold by the drawer.
    /// </summary>
    /// <returns></returns>
    public float GetValue()
    {
        return value;
    }
    public void OnBeginDrag(PointerEventData eventData)
    {
        pos = transform.position;
        GetComponent<CanvasGroup>().blocksRaycasts = false;
    }

    /// <summary>
    /// This method handles the dragging behaviour after the currency drawer is 
    /// clicked and dragged into the interactive area in the game screen.
    /// </summary>
    /// <param name="eventData">data given by the Unity's UI event system
    /// </param>
    public void OnDrag(PointerEventData eventData)
    {

        GetComponent<Canvas>().sortingOrder = 3;
        LeanTween.scale(this.gameObject, new Vector3(0.75f, 0.67f, 1f), 0.4f);
        this.transform.position = new Vector2(Camera.main.ScreenToWorldPoint(eventData.position).x, Camera.main.ScreenToWorldPoint(eventData.position).y);
    }

    /// <summary>
    /// This method handles the drag end behaviour.
    /// </summary>
    /// <param name="eventData">Data given by Unity UI's event system</param>
    public void OnEndDrag(PointerEventData eventData)
    {
        if (!ReceiveCurrenyScript.instance.droped)
        {
            GoToInitPos();
        }
        GetComponent<CanvasGroup>().blocksRaycasts = true;

    }

    /// <summary>
    /// Method that moves the game object to initial position after dragging is over.
    /// </summary>
    public void GoToInitPos()
    {
        LeanTween.scale(this.gameObject, new Vector3(1f, 1f, 1f), 0.4f);
        LeanTween.move(gameObject, pos, 0.6f);
    }



}
