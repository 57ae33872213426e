using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace SMTycon
{
    /// <summary>
    /// This class implements the UI and game logic for the currencies being returned
    /// to the customer in the game.
    /// </summary>
    public class ReturnCurrencyDrag : MonoBehaviour, IDragHandler, IEventSystemHandler,
    IPointerDownHandler, IPointerUpHandler
    {

        public static ReturnCurrencyDrag Instance;   // to implement singleton pattern
        Vector3 pos;                                 //keeps initial position of the game object being managed
        public float value;                          // keeps the data for the value of the currency -- cash or coin
        public GameObject cash;                      // game objects for the currency being tracked
        public GameObject coin;
        public GameObject CashOutPosition;           // object with position for the cash coming out
        private bool dragable = true;                //booleans for the game event controlling
        private bool trigered = true;

        void Awake()
        {
            if (Instance == null)  // if no existent instance of this class exists
            {
                Instance = this;   // set up a singleton object for this class
            }
        }

        /// <summary>
        /// This method is called before execution of the trigger or drag event control in Input.
        /// It implements various cacheing operations before the execution of the state of the game objects.
        /// </summary>
        void Start()
        {
            pos = gameObject.transform.position;
        }

        /// <summary>
        /// This method sets the drag state of the currency.
        /// </summary>
        /// <param name="state">boolean value either true of false</param>
        public void SetDragable(bool state)
        {
            dragable = state;
        }

        /// <summary>
        /// This method sets the current game state when the drag begins.
        /// </summary>
        /// <param name="eventData">data given by the Unity's UI event system.</param>
        public void OnPointerDown(PointerEventData eventData)
        {
            pos = gameObject.transform.position;
            if (PELDERIX.Cinema.CinemaCustomer.Instance.IsDragable())
            {
                float change = PELDERIX.Cinema.CinemaCustomer.Instance.paidCash - PELDERIX.Cinema.GameManager.instance.currentBill;
                float remaining = (float)System.Math.Round(change - PELDERIX.Cinema.CinemaCustomer.Instance.GetCashReturned(), 2, System.MidpointRounding.ToEven);
                if ((value < remaining || Mathf.Approximately(value, remaining)) && PELDERIX.Cinema.CinemaCustomer.Instance.GetCashReturned() < change)  //if the drag currency amount fits what is still owed
                {
                    GameObject copy = Instantiate(gameObject, pos, gameObject.transform.rotation); //create another similar instance of the currency if okay, this allows multiple currencies with same amount
                    copy.transform.SetParent(gameObject.transform.parent, false);     // instantiate a similar instance of drag currency in the given position for expected amount
                    PELDERIX.Cinema.GameManager.instance.SetBalance(change - PELDERIX.Cinema.CinemaCustomer.Instance.GetCashReturned() - value);
                }
                transform.localScale = new Vector3(1.2f, 1.2f);  // slightly increase the size of the currency at the press
                if(value < 50 && value > 0.5f)
                {
                    LeanTween.rotate(this.gameObject, new Vector3(0f, 0f, 90f), 0.2f);
                }
            }
        }

        /// <summary>
        /// This method handles scaling , position and data operation after the drag of the 
        /// currency is complete and released.
        /// </summary>
        /// <param name="eventData">Data supplied by Unity's UI handler</param>
        public void OnPointerUp(PointerEventData eventData)
        {
            if (PELDERIX.Cinema.CinemaCustomer.Instance.IsDragable())
            {
                transform.localScale = new Vector3(1f, 1f);      // decrease the size
                LeanTween.move(this.gameObject, new Vector3(pos.x, pos.y), 0.2f);  //  return to original position
                MoneySubmitted();
            }
        }

        /// <summary>
        /// This method checks the amounts of the cash placed in the customers baskets, previously drawn 
        /// and currently being returned to the customer. It checks amounts validity against the bill amount.
        /// </summary>
        private void MoneySubmitted()
        {
            float change = PELDERIX.Cinema.CinemaCustomer.Instance.paidCash - PELDERIX.Cinema.GameManager.instance.currentBill;
            float cashReturned = (float)System.Math.Round(PELDERIX.Cinema.CinemaCustomer.Instance.GetCashReturned(),2,System.MidpointRounding.ToEven);
            float remaining = (float)System.Math.Round(change-cashReturned,2,System.MidpointRounding.ToEven);

            if ((value < remaining || Mathf.Approximately(value,remaining)) && cashReturned < change)   //amounts valid, but not exceeding the bill amount.
            {

                PELDERIX.Cinema.CinemaCustomer.Instance.AddCashReturned(value);
                if (value >= 1)
                {
                    cash.GetComponent<UnityEngine.UI.Image>().sprite = GetComponent<UnityEngine.UI.Image>().sprite;
                    LeanTween.move(this.gameObject, CashOutPosition.transform.position, 0.8f).setOnComplete(cashInAnimation);

                }
                else
                {
                    coin.GetComponent<UnityEngine.UI.Image>().sprite = GetComponent<UnityEngine.UI.Image>().sprite;
                    LeanTween.move(this.gameObject, coin.transform.position, 0.8f).setOnComplete(coinInAnimation);
                }
            }
            else
            {
                if (value < 50 && value > 0.5f)
                {
                    LeanTween.rotate(this.gameObject, new Vector3(0f, 0f, 0f), 0.2f);
                }
            }
            if (trigered && Mathf.Approximately(change, PELDERIX.Cinema.CinemaCustomer.Instance.GetCashReturned()))
            {
                trigered = false;
                PELDERIX.Cinema.GameManager.instance.HideDrawer();
                TutorialScript.instance.DragReciptToWallet();  //start recipt dragging tutorial
            }

        }

        /// <summary>
        /// This method handles the position of the currency game object during dragging.
        /// </summary>
        /// <param name="eventData">data given by the Unity's UI event system.</param>
        public void OnDrag(PointerEventData eventData)
        {
            if (PELDERIX.Cinema.CinemaCustomer.Instance.IsDragable())
            {
                this.transform.position = new Vector2(Camera.main.ScreenToWorldPoint(eventData.position).x, Camera.main.ScreenToWorldPoint(eventData.position).y);
            }

        }

        /// <summary>
        /// This method implements the animation for the currency being returned to the customer in
        /// the case of cash being returned.
        /// </summary>
        private void cashInAnimation()
        {
            TutorialScript.instance.ReturnCurrencyTutorial(); //ask to tutorislclass to check if there is a result after the action is done.
            Destroy(this.gameObject);                        // discard the object from the drag position
            cash.SetActive(true);                            // requesting cash reference in the game
            LeanTween.move(cash, cash.transform.position, 0.8f).setOnComplete(RestCashNote);  // animate the cash into the customer's bill


        }

        /// <summary>
        /// This method implements the animation for the currency being returned to the customer in
        /// the case of coin being returned.
        /// </summary>
        private void coinInAnimation()
        {
            TutorialScript.instance.ReturnCurrencyTutorial();  //call tutorial function
            Destroy(this.gameObject);                        // destroy the gameobject in the currency
            coin.SetActive(true);
            LeanTween.move(coin, coin.transform.position, 0.8f).setOnComplete(RestCashCoin);  // animate the game object to move to the final position
        }
        
        /// <summary>
        /// This method triggers the disabling of a cash currency game object after the changes are being put.
        /// </summary>
        private void RestCashNote()
        {
            cash.SetActive(false);
        }

        /// <summary>
        /// This method disabled the coin currency, placed to the customer.
        /// </summary>
        private void RestCashCoin()
        {
            coin.SetActive(false);
        }
    }
}
