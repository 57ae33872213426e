/*
 * Steps the cashier through the current order, one ShowItem call at a time. It uses a POS entry
 * screen when the calculator is owned and no scanner is, and it slides order objects under a
 * scanner light when a scanner is owned. After every item comes a ticket-total step. One more call
 * then resets the counter and starts payment by the order's method: cash drawer, card machine,
 * waiting for NFC, or a cash fallback when the matching machine is missing. previous keeps the
 * index last shown, which GetCurrentItemPrice and MoveBack use.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using PELDERIX.Cinema;

public class OrderItemsShow : MonoBehaviour {
	[Header("Item Image")]
	public Image item;
	[Header("Price Text")]
	public Text price;
	[Header("Ticket Sprite")]
	public Sprite ticket;

	[Header("Customer Order")]
	public GameObject panelForItemsEntry;
	public GameObject orderPanel;

	[Header("Point Light")]
	public GameObject pointLight;

	[Header("Orders")]
	public GameObject orders;

	/// <summary>
	/// Index of the next order item to show.
	/// </summary>
	private int currentItem=0;
	/// <summary>
	/// Index of the step last shown. It equals the item count during the ticket step.
	/// </summary>
	private int previous = 0;
	/// <summary>
	/// Marks that the ticket step has been reached. On the POS path, only GetCurrentItemPrice sets
	/// it.
	/// </summary>
	private bool allItemsEntered = false;
	/// <summary>
	/// Returns the price at previous, or the ticket total once previous reaches the item count, and
	/// sets allItemsEntered to match. For example, with 2 items, calls to ShowItem show items 0 and
	/// 1, and a third call sets previous to 2 for tickets. A price read then sets allItemsEntered
	/// to true, so the next POS call goes to payment.
	/// </summary>
	public float GetCurrentItemPrice(){
		return GetCurrentItemPriceForPOS();
	}
	float GetCurrentItemPriceForPOS(){
		if (previous < GameManager.instance.currentOrder.Item.Count) {
			allItemsEntered = false;
			return GameManager.instance.currentOrder.Item [previous].Price;
		} else {
			allItemsEntered = true;
			return GameManager.instance.currentOrder.tickets.GetTotalPrice ();
		}
	}

    /// <summary>
    /// Awake sets this from the first copy only. Later copies leave it unchanged and are not
    /// destroyed.
    /// </summary>
    public static OrderItemsShow instance;

    void Awake ()
    {
        if (instance == null) 
        {
            instance = this;
        }
    }

	/// <summary>
	/// GetComponentsInChildren puts the orders object's own transform first, which is why every
	/// lookup adds 1 to the index.
	/// </summary>
	Transform[] list;
	/// <summary>
	/// Start position of the object last moved to the light, so MoveBack can put it back. Only one
	/// position is kept.
	/// </summary>
	Vector3 pos;
    public void ShowItem()
    {
		// The scanner takes precedence. If neither machine is owned, nothing happens.
		if (PlayerPrefs.GetInt (CinemaShopItems.POS_CALCULATOR) > 0 && PlayerPrefs.GetInt (CinemaShopItems.SCANNER_MACHINE) == 0) {
			POSMachine ();
		}
		if (PlayerPrefs.GetInt (CinemaShopItems.SCANNER_MACHINE) > 0) {
			ScannerMachine ();
		}

    }
    void POSMachine()
    {
		// The first call swaps the order panel for the entry panel.
		if (!panelForItemsEntry.activeSelf) {
			orderPanel.SetActive (false);
			panelForItemsEntry.SetActive (true);
		}
		if (currentItem < GameManager.instance.currentOrder.Item.Count) {

			item.sprite = GameManager.instance.currentOrder.Item [currentItem].Image;
			price.text = "$ " + GameManager.instance.currentOrder.Item [currentItem].Price;
			TutorialScript.instance.ItemPriceTutorial (GameManager.instance.currentOrder.Item [currentItem].Price);
			TutorialScript.instance.setTutorialStatePlusOrTotal (true);
			TutorialScript.instance.PriceTutorialComplete (0);
			previous = currentItem;
			currentItem++;
        } else if(!allItemsEntered)
        {
			// Ticket step. Repeated calls stay here and redisplay the total until a price read
			// sets allItemsEntered.
			previous = currentItem;
			item.sprite = GameManager.instance.ticketSprite;
			price.text = "$ " + GameManager.instance.currentOrder.tickets.GetTotalPrice();
			TutorialScript.instance.ItemPriceTutorial (GameManager.instance.currentOrder.tickets.GetTotalPrice ());
			TutorialScript.instance.setTutorialStatePlusOrTotal (true);
			TutorialScript.instance.PriceTutorialComplete (0);

        }else{
			// Payment step. allItemsEntered is left as is here; it goes back to false when
			// GetCurrentItemPrice next sees previous below the item count.
			panelForItemsEntry.SetActive (false);
			currentItem = 0;
			CinemaCustomer.Instance.GetCustomerCash (GameManager.instance.currentBill, 0, true);
			CinemaCustomer.Instance.SetCustomerGivenAmount ();
			if (GameManager.instance.currentOrder.paymentMethod == PaymentMethod.CASH) {
				CinemaCustomer.Instance.StartCoroutine ("AnimateAndPopulateCash", 0);
				GameManager.instance.ShowDrawer ();
				// The tutorial gets its own copy of the customer's notes to guide which note to
				// drag next.
				List<double> recevingNotes = new List<double> (CinemaCustomer.Instance.CashGivenByCustomerList ());
				TutorialScript.instance.setRecevingNotes (recevingNotes);
				TutorialScript.instance.NextNoteToDrag ();
			} else if (GameManager.instance.currentOrder.paymentMethod == PaymentMethod.CREDITCARD) {
				if(PlayerPrefs.GetInt(CinemaShopItems.CREDIT_CARD_MACHINE) > 0){
					Debug.Log ("Using Credit Card");
					CreditCardMachine.Instance.PayByCreditCard ();
				}else{
					// Without a card machine, the card order is handled like cash.
					Debug.Log ("Credit Card Alternate");
					CinemaCustomer.Instance.StartCoroutine ("AnimateAndPopulateCash", 0);
					GameManager.instance.ShowDrawer ();
					List<double> recevingNotes = new List<double> (CinemaCustomer.Instance.CashGivenByCustomerList ());
					TutorialScript.instance.setRecevingNotes (recevingNotes);
					TutorialScript.instance.NextNoteToDrag ();
				}
			} else if (GameManager.instance.currentOrder.paymentMethod == PaymentMethod.MOBILE) {
				// With an NFC machine, nothing more happens here; MobileNFCScript checks the
				// customer out when pressed.
				if(PlayerPrefs.GetInt(CinemaShopItems.NFC_MACHINE) > 0){
					// wait for the user to press on the NFC button
					Debug.Log ("Press NFC");
				}else{
					CinemaCustomer.Instance.StartCoroutine ("AnimateAndPopulateCash", 0);
					GameManager.instance.ShowDrawer ();
					List<double> recevingNotes = new List<double> (CinemaCustomer.Instance.CashGivenByCustomerList ());
					TutorialScript.instance.setRecevingNotes (recevingNotes);
					TutorialScript.instance.NextNoteToDrag ();
				}
			}
		}
    }


    void ScannerMachine()
    {
		pointLight.SetActive (true);
		// list is captured only on the call that hides the order panel. Later calls reuse it.
		if (orderPanel.activeSelf) {
			orderPanel.SetActive (false);
			list = orders.GetComponentsInChildren<Transform> ();
		}

		if (currentItem < GameManager.instance.currentOrder.Item.Count) {
			// The object is restored to full scale, moved to the light over 1 second, and given an
			// enabled 2D collider.
			list [currentItem + 1].localScale = Vector3.one;
			pos = list [currentItem + 1].gameObject.transform.position;
			LeanTween.move (list [currentItem + 1].gameObject, pointLight.transform.position, 1);
			list [currentItem + 1].gameObject.GetComponent<BoxCollider2D> ().enabled = true;
			previous = currentItem;
			currentItem++;
		} else if (!allItemsEntered) {
			//show seat here
			allItemsEntered = true;
			previous = currentItem;
			list [currentItem + 1].localScale = Vector3.one;
			pos = list [currentItem + 1].gameObject.transform.position;
			LeanTween.move (list [currentItem + 1].gameObject, pointLight.transform.position, 1);
			list [currentItem + 1].gameObject.GetComponent<BoxCollider2D> ().enabled = true;
			price.text = "" + GameManager.instance.currentOrder.tickets.GetTotalPrice ();
				
			} else {
				// Both counters and the light are reset before payment, which follows the POS
				// branches without the tutorial note steps.
				currentItem = 0;
				allItemsEntered = false;
				pointLight.SetActive (false);
				CinemaCustomer.Instance.GetCustomerCash (GameManager.instance.currentBill, 0, true);
				CinemaCustomer.Instance.SetCustomerGivenAmount ();
				if (GameManager.instance.currentOrder.paymentMethod == PaymentMethod.CASH) {
					CinemaCustomer.Instance.StartCoroutine ("AnimateAndPopulateCash", 0);
					GameManager.instance.ShowDrawer ();
				} else if (GameManager.instance.currentOrder.paymentMethod == PaymentMethod.CREDITCARD) {
					if(PlayerPrefs.GetInt(CinemaShopItems.CREDIT_CARD_MACHINE) > 0){
						Debug.Log ("Using Credit Card");
						CreditCardMachine.Instance.PayByCreditCard ();
					}else{
						Debug.Log ("Credit Card Alternate");
						CinemaCustomer.Instance.StartCoroutine ("AnimateAndPopulateCash", 0);
						GameManager.instance.ShowDrawer ();
					}
				} else if (GameManager.instance.currentOrder.paymentMethod == PaymentMethod.MOBILE) {
					if(PlayerPrefs.GetInt(CinemaShopItems.NFC_MACHINE) > 0){
						// wait for the user to press on the NFC button
						Debug.Log ("Press NFC");
					}else{
						CinemaCustomer.Instance.StartCoroutine ("AnimateAndPopulateCash", 0);
						GameManager.instance.ShowDrawer ();
					}
				}
			}
		
    }

	/// <summary>
	/// Returns the object at previous to 0.7 scale, disables its collider and puts it back at pos,
	/// then calls ScannerMachine to bring the next one.
	/// </summary>
	public void MoveBack(){
		list [previous+1].localScale = new Vector3(0.7f, .7f, 0.7f);
		list [previous + 1].gameObject.GetComponent<BoxCollider2D> ().enabled = false;
		list [previous+1].gameObject.transform.position = pos;
		ScannerMachine ();
	}
}
