/*
 * Drives a pointing hand that walks a first-time player through each step of serving a cinema
 * customer, as long as the stored "tutorial" preference equals 1. Game code calls the public
 * methods at each step. ServeItem points at the chosen item, and the Move...ToTray methods loop
 * the hand from item to tray. ItemPriceTutorial and PriceTutorialComplete walk the hand across
 * calculator keys one character at a time, and the cash methods loop it between note slots, drawer
 * and wallet. Looping animations reschedule themselves from their LeanTween completion callback.
 * State shared across calls is the hand, the cached flag, the price characters and the pending
 * notes.
 */
using System.Collections.Generic;
using UnityEngine;
using PELDERIX.Cinema;
using System;
using Soomla.Store;

public class TutorialScript : MonoBehaviour
{
	/// <summary>
	/// Set by the first instance to wake; later instances leave it pointing at that first one.
	/// </summary>
	public static TutorialScript instance;

	public GameObject tutorialHand;

	/// <summary>
	/// Cached from the "tutorial" preference in Start and refreshed on each ServeItem call; every
	/// other public method checks this cached value, so turning the preference off takes effect at
	/// the next ServeItem.
	/// </summary>
	bool isTutorialOn;

	public GameObject slushPink;
	public GameObject slushOrange;
	public GameObject slushGreen;
	public GameObject slushPinkGlass;
	public GameObject slushOrangeGlass;
	public GameObject slushGreenGlass;

	public GameObject orangeIceCream;
	public GameObject greenIceCream;
	public GameObject brownIceCream;
	public GameObject orangeIceCreamCup;
	public GameObject greenIceCreamCup;
	public GameObject brownIceCreamCup;

	public GameObject ticketScreen;
	public GameObject ticketPosition;

	public GameObject PopCornMachine;
	public GameObject popCornSimple;
	public GameObject popCornFlavour;
	public GameObject popCornSimplePos ;
	public GameObject popCornFlavourPos;

	public GameObject redSoda;
	public GameObject tray;
	/// <summary>
	/// Indexed by PressCalculatorButton: 0 to 9 are the digit keys, 10 the '.' key, 11 the '+' key,
	/// 12 the 'c' key and 13 the 't' key, so the array needs at least 14 entries.
	/// </summary>
	public GameObject[] calculatorButtons;

	public GameObject notePlace;
	/// <summary>
	/// One slot per denomination in falling order: index 0 is 100, then 50, 20, 10, 5, 2, 1, 0.50,
	/// 0.25, 0.10, 0.05, and index 11 is 0.01, as matched by DragToDrawer and DragDrawerTo.
	/// </summary>
	public Transform[] currencyNotesPositions;
	public Transform customerWallet;
	public Transform reciptPlace;

	public GameObject seat1;
	public GameObject seat2;
	public GameObject theater2;
	/// <summary>
	/// End and start of the current drag loop, kept in fields because the LeanTween completion
	/// callback takes no arguments.
	/// </summary>
	private Vector3 dragEnd;
	private Vector3 dragStart;

	[HideInInspector]
	public List<double> billNotes = new List<double> ();
	[HideInInspector]
	public List<char> priceChar = new List<char> ();
	[HideInInspector]
	public int  currentChar;
	/// <summary>
	/// Chooses the key shown after the last price character: '+' when true, 't' when false.
	/// </summary>
	bool IsPlus = false;


	void Awake ()
	{
		if (instance == null) {
			instance = this;
		}
	}

	void Start ()
	{
		// -1 marks a preference that was never written, so the first run turns the tutorial on by
		// storing 1.
		if (PlayerPrefs.GetInt ("tutorial", -1) == -1) {
			PlayerPrefs.SetInt ("tutorial", 1);
		}
	
		isTutorialOn = PlayerPrefs.GetInt ("tutorial") == 1;
	}

	public void ServeItem (string itemId)
	{
		// Re-read here so that a change to the stored preference since Start takes effect.
		isTutorialOn = PlayerPrefs.GetInt ("tutorial") == 1;

		Debug.Log (itemId + "in tut");
	
		if (isTutorialOn) {
			
			// Each item case parks the hand over that item's dispenser and shows it; a later
			// Move...ToTray call animates the next step.
			if (itemId.Equals (CinemaShopItems.GREEN_SLUSH)) {
					
				tutorialHand.transform.position = slushGreen.transform.position;
				tutorialHand.SetActive (true);
			

			} else if (itemId.Equals (CinemaShopItems.PINK_SLUSH)) {
					
				tutorialHand.transform.position = slushPink.transform.position;
				tutorialHand.SetActive (true);

			} else if (itemId.Equals (CinemaShopItems.ORANGE_SLUSH)) {
					
				tutorialHand.transform.position = slushOrange.transform.position;
				tutorialHand.SetActive (true);

			} else if (itemId.Equals (CinemaShopItems.BROWN_ICECREAM)) {
					
				tutorialHand.transform.position = brownIceCream.transform.position;
				tutorialHand.SetActive (true);
	
			} else if (itemId.Equals (CinemaShopItems.GREEN_ICECREAM)) {
					
				tutorialHand.transform.position = greenIceCream.transform.position;
				tutorialHand.SetActive (true);
	
			} else if (itemId.Equals (CinemaShopItems.ORANGE_ICECREAM)) {
					
				tutorialHand.transform.position = orangeIceCream.transform.position;
				tutorialHand.SetActive (true);
	
			} else if (itemId.Equals (CinemaShopItems.SIMMPLE_POPCORN) || itemId.Equals (CinemaShopItems.FLAOUR_POPCORN)) {
					
				tutorialHand.transform.position = PopCornMachine.transform.position;
				tutorialHand.SetActive (true);
	
			} else if (itemId.Equals (CinemaShopItems.RED_SODA)) {
				// Red soda skips the pointing step: after any running tween on the hand is
				// cancelled, the hand goes straight into its item-to-tray loop.
				LeanTween.cancel (tutorialHand);
				tutorialHand.SetActive (true);
				MoveRedSodaToTray ();
			} else if (itemId.Equals ("tickets")) {
				// Cancelled so that a running tray loop's callback cannot drag the hand away from
				// the ticket screen.
				LeanTween.cancel (tutorialHand);
				tutorialHand.transform.position = ticketScreen.transform.position;
				tutorialHand.SetActive (true);

			} else {
				// Unknown ids hide the hand.
				tutorialHand.SetActive (false);
			}

		} else {
			tutorialHand.SetActive (false);
		}

	}
	#region ServeToTray

	/// <summary>
	/// Each Move...ToTray method snaps the hand to the item, tweens it to the tray over 1 second
	/// and passes itself as the completion callback, so the motion repeats until the tween is
	/// cancelled; if the flag is off when a cycle ends, the loop stops with the hand at the tray.
	/// </summary>
	public void MoveGreenSlushToTray ()
	{
		if (isTutorialOn) {
			tutorialHand.transform.position = slushGreenGlass.transform.position;
			LeanTween.move (tutorialHand, tray.transform.position, 1f).setOnComplete (MoveGreenSlushToTray);
		}
	}

	public void MovePinkSlushToTray ()
	{
		if (isTutorialOn) {
			tutorialHand.transform.position = slushPinkGlass.transform.position;
			LeanTween.move (tutorialHand, tray.transform.position, 1f).setOnComplete (MovePinkSlushToTray);
		}
	}

	public void MoveOrangeSlushToTray ()
	{
		if (isTutorialOn) {
			tutorialHand.transform.position = slushOrangeGlass.transform.position;
			LeanTween.move (tutorialHand, tray.transform.position, 1f).setOnComplete (MoveOrangeSlushToTray);
		}
	}

	public void MoveGreenIceCreamToTray ()
	{
		if (isTutorialOn) {
			tutorialHand.transform.position = greenIceCreamCup.transform.position;
			LeanTween.move (tutorialHand, tray.transform.position, 1f).setOnComplete (MoveGreenIceCreamToTray);
		}
	}

	public void MoveOrangeIceCreamToTray ()
	{
		if (isTutorialOn) {
			tutorialHand.transform.position = orangeIceCreamCup.transform.position;
			LeanTween.move (tutorialHand, tray.transform.position, 1f).setOnComplete (MoveOrangeIceCreamToTray);
		}
	}

	public void MoveBrownIceCreamToTray ()
	{
		if (isTutorialOn) {
			tutorialHand.transform.position = brownIceCreamCup.transform.position;
			LeanTween.move (tutorialHand, tray.transform.position, 1f).setOnComplete (MoveBrownIceCreamToTray);
		}
	}

	public void MoveTicketToTray ()
	{
		if (isTutorialOn) {
			tutorialHand.transform.position = ticketPosition.transform.position;
			// Unlike the other loops, this one can start while the hand is hidden, so it is shown
			// first.
			if (!tutorialHand.activeSelf) {
				tutorialHand.SetActive (true);
			}
			LeanTween.move (tutorialHand, tray.transform.position, 1f).setOnComplete (MoveTicketToTray);
		}
	}

	/// <summary>
	/// The popcorn click steps only move the hand and do not show it.
	/// </summary>
	public void clickFlavourPopCorn ()
	{
		if (isTutorialOn) {
			tutorialHand.transform.position = popCornFlavour.transform.position;
		}
	}

	public void clickSimplePopCorn ()
	{
		if (isTutorialOn) {
			tutorialHand.transform.position = popCornSimple.transform.position;
		}
	}

	public void MoveSimplePopcornToTray ()
	{
		if (isTutorialOn) {
			tutorialHand.transform.position = popCornSimplePos.transform.position;
			LeanTween.move (tutorialHand, tray.transform.position, 1f).setOnComplete (MoveSimplePopcornToTray);
		}
	}

	public void MoveFlavourPopcornToTray ()
	{
		if (isTutorialOn) {
			tutorialHand.transform.position = popCornFlavourPos.transform.position;
			LeanTween.move (tutorialHand, tray.transform.position, 1f).setOnComplete (MoveFlavourPopcornToTray);
		}
	}

	public void MoveRedSodaToTray ()
	{
		if (isTutorialOn) {
			tutorialHand.transform.position = redSoda.transform.position;
			LeanTween.move (tutorialHand, tray.transform.position, 1f).setOnComplete (MoveRedSodaToTray);
		}
	}

	#endregion

	/// <summary>
	/// Shows the hand, standing still, over the calculator key for one character; any character
	/// outside the fourteen cases leaves the hand where it is.
	/// </summary>
	void PressCalculatorButton ( char button)
	{
		switch (button) {

		case '0' :  
			{ 
				ShowHandAtPosition (calculatorButtons [0].transform.position);
				break;	
			}

		case '1' :  
			{ 
				ShowHandAtPosition (calculatorButtons [1].transform.position);
				break;	
			} 

		case '2' :  
			{ 
				ShowHandAtPosition (calculatorButtons [2].transform.position);
				break;	
			} 

		case '3' :  
			{ 
				ShowHandAtPosition (calculatorButtons [3].transform.position);
				break;	
			} 

		case '4' :  
			{ 
				ShowHandAtPosition (calculatorButtons [4].transform.position);
				break;	
			} 

		case '5' :  
			{ 
				ShowHandAtPosition (calculatorButtons [5].transform.position);
				break;	
			} 

		case '6' :  
			{ 
				ShowHandAtPosition (calculatorButtons [6].transform.position);
				break;	
			} 

		case '7' :  
			{ 
				ShowHandAtPosition (calculatorButtons [7].transform.position);
				break;	
			} 
		case '8' :  
			{ 
				ShowHandAtPosition (calculatorButtons [8].transform.position);
				break;	
			} 
		case '9' :  
			{ 
				ShowHandAtPosition (calculatorButtons [9].transform.position);
				break;	
			} 

		case '.' :  
			{ 
				ShowHandAtPosition (calculatorButtons [10].transform.position);
				break;	
			} 

		case '+' :  
			{ 
				ShowHandAtPosition (calculatorButtons [11].transform.position);
				break;	
			} 

		case 'c' :  
			{ 
				ShowHandAtPosition (calculatorButtons [12].transform.position);
				break;	
			} 

		case 't' :  
			{ 
				ShowHandAtPosition (calculatorButtons [13].transform.position);
				break;	
			}


		}		
	}

	#region Recieve Cash

	/// <summary>
	/// Starts a drag loop from the given denomination's slot to notePlace. Values are compared
	/// exactly, and a value not in the list leaves the hand's current animation running.
	/// </summary>
	public void DragToDrawer (float note)
	{
		if (note == 100) {
			DragNoteTo (currencyNotesPositions [0].position, notePlace.transform.position);

		} else if (note == 50) {
			DragNoteTo (currencyNotesPositions [1].position, notePlace.transform.position);
		} else if (note == 20) {
			DragNoteTo (currencyNotesPositions [2].position, notePlace.transform.position);
		} else if (note == 10) {
			DragNoteTo (currencyNotesPositions [3].position, notePlace.transform.position);
		} else if (note == 5) {
			DragNoteTo (currencyNotesPositions [4].position, notePlace.transform.position);
		} else if (note == 2) {
			DragNoteTo (currencyNotesPositions [5].position, notePlace.transform.position);
		} else if (note == 1) {
			DragNoteTo (currencyNotesPositions [6].position, notePlace.transform.position);
		} else if (note == 0.50) {
			DragNoteTo (currencyNotesPositions [7].position, notePlace.transform.position);
		} else if (note == 0.25) {
			DragNoteTo (currencyNotesPositions [8].position, notePlace.transform.position);
		} else if (note == 0.10f) {
			DragNoteTo (currencyNotesPositions [9].position, notePlace.transform.position);
		} else if (note == 0.05f) {
			DragNoteTo (currencyNotesPositions [10].position, notePlace.transform.position);
		} else if (note == 0.01f) {
			DragNoteTo (currencyNotesPositions [11].position, notePlace.transform.position);
		}
	
	}

	/// <summary>
	/// Mirror of DragToDrawer for giving change: loops the hand from the denomination's slot to the
	/// customer's wallet. Matching uses Mathf.Approximately, so a value cast from a double, such as
	/// (float)0.1, still finds the 0.10 slot.
	/// </summary>
	public void DragDrawerTo (float note)
	{
	
		if (Mathf.Approximately (note, 100)) {
			DragNoteTo (customerWallet.transform.position, currencyNotesPositions [0].position);

		} else if (Mathf.Approximately (note, 50)) {
			DragNoteTo (customerWallet.transform.position, currencyNotesPositions [1].position);
		} else if (Mathf.Approximately (note, 20)) {
			DragNoteTo (customerWallet.transform.position, currencyNotesPositions [2].position);
		} else if (Mathf.Approximately (note, 10)) {
			DragNoteTo (customerWallet.transform.position, currencyNotesPositions [3].position);
		} else if (Mathf.Approximately (note, 5)) {
			DragNoteTo (customerWallet.transform.position, currencyNotesPositions [4].position);
		} else if (Mathf.Approximately (note, 2)) {
			DragNoteTo (customerWallet.transform.position, currencyNotesPositions [5].position);
		} else if (Mathf.Approximately (note, 1)) {
			DragNoteTo (customerWallet.transform.position, currencyNotesPositions [6].position);
		} else if (Mathf.Approximately (note, 0.50f)) {
			DragNoteTo (customerWallet.transform.position, currencyNotesPositions [7].position);
		} else if (Mathf.Approximately (note, 0.25f)) {
			DragNoteTo (customerWallet.transform.position, currencyNotesPositions [8].position);
		} else if (Mathf.Approximately (note, 0.10f)) {
			DragNoteTo (customerWallet.transform.position, currencyNotesPositions [9].position);
		} else if (Mathf.Approximately (note, 0.05f)) {
			DragNoteTo (customerWallet.transform.position, currencyNotesPositions [10].position);
		} else if (Mathf.Approximately (note, 0.01f)) {
			DragNoteTo (customerWallet.transform.position, currencyNotesPositions [11].position);
		}
	
	}

	/// <summary>
	/// Parameters come end first; both are stored before the loop starts.
	/// </summary>
	void DragNoteTo (Vector3 end, Vector3 start)
	{
		dragEnd = end;
		dragStart = start;
		DragNoteToRepeat ();
	}

	void DragNoteToRepeat ()
	{
		// Cancelling first replaces any running loop, including this one, so only one drag
		// animates at a time.
		LeanTween.cancel (tutorialHand);
		tutorialHand.transform.position = dragStart;
		LeanTween.move (tutorialHand, dragEnd, 1f).setOnComplete (DragNoteToRepeat);
	}

	public void setRecevingNotes (List<double> bill)
	{

		// Keeps a reference to the caller's list rather than a copy, so removals in NextNoteToDrag
		// also shrink that list.
		billNotes = bill;
      
	}

	/// <summary>
	/// Shows the last pending note and removes it, so a bill of [20, 5, 1] is shown as 1, then 5,
	/// then 20; with nothing pending it does nothing and the previous loop keeps running.
	/// </summary>
	public void NextNoteToDrag ()
	{
		Debug.Log (billNotes.Count);

		if (0 < billNotes.Count) {
                
			DragToDrawer ((float)billNotes [billNotes.Count - 1]);
			billNotes.RemoveAt (billNotes.Count - 1);

		}
	}

	#endregion

	#region Bill pay

	/// <summary>
	/// Uses float.ToString with the current culture, so 4.5f gives '4', '.', '5'; a culture with a
	/// comma separator yields ',', which PressCalculatorButton has no key for.
	/// </summary>
	public char[] ConvertToChars (float price)
	{
		return price.ToString ().ToCharArray ();
	}

	/// <summary>
	/// Loads the price keys and rewinds to the first one without moving the hand; a
	/// PriceTutorialComplete(0) call would show that first key.
	/// </summary>
	public void ItemPriceTutorial (float price)
	{
        
		if (isTutorialOn) {
			currentChar = 0;
			priceChar.Clear ();
			char[] chars = ConvertToChars (price);
			for (int i = 0; i < chars.Length; i++) {
				priceChar.Add (chars [i]);
			}

		}
	}

	public void setTutorialStatePlusOrTotal (bool isPlus)
	{
		if (isTutorialOn) {
			IsPlus = isPlus;
		}
	}

	/// <summary>
	/// Advances by the given number of keys and shows the next one. For 4.5 with steps = 1 per
	/// call, currentChar 1 shows '.', 2 shows '5', and 3 is past the end, so the hand goes to '+'
	/// or 't' according to IsPlus. Passing steps = 0 shows the current key again.
	/// </summary>
	public void PriceTutorialComplete (int steps)
	{

		if (isTutorialOn) {
			currentChar += steps;

			if (currentChar < priceChar.Count) {
				PressCalculatorButton (priceChar [currentChar]);
			} else if (IsPlus) {
				PressCalculatorButton ('+');
			} else {
				PressCalculatorButton ('t');
			}
           
		}
           

	}



	/// <summary>
	/// Sets a still position and shows the hand; it does not cancel a running tween.
	/// </summary>
	void ShowHandAtPosition (Vector3 pos)
	{
		tutorialHand.transform.position = pos;
		tutorialHand.SetActive (true);
	}

	#endregion

	#region Return_Cash

	public void ReturnCurrencyTutorial ()
	{
		if (isTutorialOn) {
			// Change still owed is paid cash minus the bill minus what has already been returned,
			// rounded to 2 places with ties to even; for example 20 - 12.75 - 5 = 2.25.
			float difference = (float)System.Math.Round (CinemaCustomer.Instance.paidCash - GameManager.instance.currentBill - CinemaCustomer.Instance.GetCashReturned (), 2, MidpointRounding.ToEven);
	   
			// Breaks the owed amount into denominations using the first loaded currency's value;
			// the hand points at the last entry, and an empty breakdown leaves the hand unchanged.
			List <double> returnCash = CinemaCustomer.Instance.CurrencyBreakDownList (difference, JSONDataLoader.currencies [0].currencyValue);

			if (returnCash.Count > 0) {
				DragDrawerTo ((float)returnCash [returnCash.Count - 1]);
			}
		}

	}

	/// <summary>
	/// Loops the hand from the receipt to the wallet, cancelling any running loop first.
	/// </summary>
	public void DragReciptToWallet ()
	{
		if (isTutorialOn) {
			LeanTween.cancel (tutorialHand);
			tutorialHand.transform.position = reciptPlace.transform.position;
			LeanTween.move (tutorialHand, customerWallet.transform.position, 1f).setOnComplete (DragReciptToWallet);
		}
	}

	public void PressClear ()
	{
		if (isTutorialOn) {
			PressCalculatorButton ('c');
		}
	}

	#endregion

	/// <summary>
	/// The seat and theater taps only reposition the hand; they neither show it nor stop a running
	/// tween.
	/// </summary>
	public void TapToSeat1 ()
	{
		if (isTutorialOn) {
			tutorialHand.transform.position = seat1.transform.position;
		}
	}

	public void TapToSeat2 ()
	{
		if (isTutorialOn) {
			tutorialHand.transform.position = seat2.transform.position;
		}
	}

	public void TapToTheater2 ()
	{
		if (isTutorialOn) {
			tutorialHand.transform.position = theater2.transform.position;
		}
	}
}
