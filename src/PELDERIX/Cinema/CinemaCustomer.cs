/*
 * Runs one customer at the counter. MoveCustomer picks a random look and walks it in, and on
 * arrival CustomerTime drains the patience bar, lowers star and plays voice and face cues until
 * orderCompleted is set or time runs out, which shows the fail panel. GetCustomerCash builds the
 * notes the customer pays with from the bill, and the received count and returned total track how
 * the player handles them. MoveCustomerToOut walks the customer and tray off, and RestCustomer
 * clears the money state and stops the timer between customers.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Collections;
using System;

namespace PELDERIX.Cinema
{
	public class CinemaCustomer : MonoBehaviour 
	{
		/// <summary>
		/// Set by the first instance to wake; later instances leave it unchanged.
		/// </summary>
		public static CinemaCustomer Instance;

		[HideInInspector]
		public float customerTime;
		[HideInInspector]
		public bool isTimeContinue;

		[Header("Customer")]
		public GameObject customer;
		public Transform customerCounterPoint;
		[Header("Customer checkout position")]
		public GameObject customerOutPosition;
		[Header("Customer Time Bar (Slider)")]
		public Slider customerTimeBar;
		[HideInInspector]
		public bool orderCompleted;

		[Header("Amount Text on Wallet")]
		public Text walletAmountText;
		[Header("Notes Given By Customer")]
		public GameObject forCloneNote;
		public Transform CustomerGivingAmountPanel;
		public GameObject walletCashIn;
		public GameObject walletCashOut;

		[Header("Customers")]
		public GameObject[]customersList;

		[Header("Tray")]
		public GameObject tray;

		[Header("Customer Expretions")]
		public Sprite[]HappyExpressions;
		public Sprite[]SadExpressions;
		public Sprite[]NormalExpressions;

		[HideInInspector]
		public float paidCash;
		[HideInInspector]
		public float cashReturned;

		/// <summary>
		/// Picked in MoveCustomer; it also chooses the voice (0 and 2 use the boy clips) and
		/// indexes SadExpressions, so that array must be at least as long as customersList.
		/// </summary>
		int index;

		private List<double> cashGivenByCustomer=new List<double>();

		/// <summary>
		/// Patience left, from 1 (full) down to 0; it is also written to customerTimeBar.value.
		/// </summary>
		private float countDownTime;

		public int star;

		private GameObject currentCustomerObject;

		void Awake () 
		{
			if (Instance == null)
			{
				Instance = this;
			}
		}

		public void StartCustomterTime()
		{
			// Started by name so that RestCustomer's StopCoroutine("CustomerTime") can stop it; a
			// coroutine started from an IEnumerator would not be stopped by that call.
			StartCoroutine("CustomerTime");
		}

		public IEnumerator CustomerTime()
		{
			star = 3;
			if(index==0 || index==2)
			{
				MusicManager.instance.PlaySoundClip(MusicManager.instance.HiBoy);
			}
			else
			{
				MusicManager.instance.PlaySoundClip(MusicManager.instance.HiGirl);
			}
			orderCompleted = false;
			float timer;
			// A customer index beyond the level's list falls back to a 100 second order time.
			if (JSONDataLoader.levels [SessionManager.currentLevel].customers.Count > SessionManager.currentCustomerIndex) 
			{
				timer = JSONDataLoader.levels [SessionManager.currentLevel].customers [SessionManager.currentCustomerIndex].order.orderTime;
			} 
			else 
			{
				timer = 100f;
			}

			countDownTime = 1;
			// Each 0.1 s tick removes 1/(orderTime × 8.7) of the bar, so a full bar lasts about
			// 0.87 × orderTime: with orderTime 30, intervalTime is about 0.00383, and the bar
			// empties after about 260 ticks, or 26 s.
			float speed = 8.7f;
			float intervalTime = 1f / timer / speed;
			// Keeps each voice cue to one play per band; it is cleared in the quiet band that
			// follows.
			bool sound = false;

			while (true) 
			{
				// While isTimeContinue is true, the loop only yields a frame, so the bar holds
				// still without ending.
				if (!isTimeContinue) 
				{
					if (countDownTime < 0.01f) {
						break;
					}
					if (orderCompleted) {
						break;
					}


					// Stars follow the bar: 3 above 0.7, 2 from 0.7 to 0.6, 1 below 0.6; after
					// RestTime refills the bar, passing 0.9–0.8 again restores 3.
					if (countDownTime < 0.9f && countDownTime > 0.8f) {
						star = 3;
					}

					if (countDownTime < 0.8f && countDownTime > 0.7f) {
						

					}

					if (countDownTime < 0.7f && countDownTime > 0.6f) {
						star = 2;
					}
					if (countDownTime < 0.6f && countDownTime > 0.5f) {
						star = 1;
					}
					if (countDownTime < 0.5f && countDownTime > 0.4f) 
					{
						if(index==0 || index == 2)
						{
							if (!sound) 
							{
								sound = true;
								MusicManager.instance.PlaySoundClip(MusicManager.instance.QuickBoy);
							}
						}
						else
						{
							if (!sound) 
							{
								sound = true;
								MusicManager.instance.PlaySoundClip(MusicManager.instance.QuickGirl);
							}
						}
					}

					if (countDownTime < 0.4f && countDownTime > 0.3f) 
					{
						// Takes the second Image under the customer (the root's own Image comes
						// first if it has one) and gives it this customer's sad sprite once
						// patience is under 0.4.
						currentCustomerObject.GetComponentsInChildren<Image>()[1].sprite = SadExpressions [index];
					}
					if (countDownTime < 0.3f && countDownTime > 0.2f) 
					{
						sound = false;
					}
					if (countDownTime < 0.2f && countDownTime > 0.1f) 
					{
						if(index==0 || index == 2)
						{
							if (!sound) 
							{
								MusicManager.instance.PlaySoundClip(MusicManager.instance.itsTooLateBoy);
								sound = true;
							}
						}
						else
						{
							if (!sound) 
							{
								sound = true;
								MusicManager.instance.PlaySoundClip(MusicManager.instance.itsTooLateGirl);
							}
						}
					}
					if (countDownTime < 0.1f && countDownTime > 0.01f) 
					{
						sound = false;
					}

					if (countDownTime < 0.05f && countDownTime > 0.02f) 
					{

					}
					if (countDownTime < 0.02f && countDownTime > 0.01f) 
					{

					}
					// The bar changes after the wait, so the band checks above see the previous
					// tick's value.
					yield return new WaitForSeconds (0.1f);
					countDownTime -= intervalTime;
					customerTimeBar.value = countDownTime;
					if (countDownTime < 0.4) 
					{
						customerTimeBar.GetComponentsInChildren<Image>()[1].color = Color.red;
					} 
					else 
					{
						customerTimeBar.GetComponentsInChildren<Image>()[1].color = Color.green;
					}
				} 
				else 
				{
					yield return null;
				}

			}

			//Level Fail...
			if (countDownTime < 0.01f) 
			{
				GameManager.instance.ShowLevelFailPanel ();
			} 
		}

		public void PlayThankYou()
		{				

			if(index==0 || index == 2)
			{
				MusicManager.instance.PlaySoundClip(MusicManager.instance.thankyouBoy);
			}
			else
			{
				MusicManager.instance.PlaySoundClip(MusicManager.instance.thankyouGirl);
			}
		
		}

		public void RestTime()
		{
			
			countDownTime = 1.0f;
		}

		public void MoveCustomer()
		{
			
			CloseTicktsBookingPanel.instance.beat.isBeat = true;
			for(var a = 0; a<customersList.Length;a++)
			{
				customersList [a].SetActive (false);
			}
			// The integer Random.Range excludes the maximum, so index covers every entry of
			// customersList.
			index = UnityEngine.Random.Range (0, customersList.Length);
			currentCustomerObject = customersList[index];
			currentCustomerObject.SetActive(true);
			// The timer starts only after the walk to the counter finishes, by which point index
			// is already set.
			LeanTween.move (customer, customerCounterPoint.position, 1.0f).setOnComplete (StartCustomterTime);
			TutorialScript.instance.ServeItem (GameManager.instance.currentOrder.Item [0].ID);
		}

		Vector3 trayPos;
		public void MoveCustomerToOut()
		{
			// Both tweens take 2 s to reach the exit; the customer's calls OrderComplete, and the
			// tray's returns the tray to the spot saved just below.
			LeanTween.move (customer, customerOutPosition.transform.position, 2.0f).setOnComplete (GameManager.instance.OrderComplete);
			trayPos = tray.transform.position;
			LeanTween.move (tray, customerOutPosition.transform.position, 2.0f).setOnComplete (RestTray);
		}

		private void RestTray()
		{
			tray.transform.position = trayPos;
			// The level completes when the current index is the last one, e.g. index 4 of 5
			// customers.
			if ((GameManager.instance.currentLevelCustomers.Count-1)<=SessionManager.currentCustomerIndex) 
			{
				GameManager.instance.ShowLevelCompletePanel ();
			}
		}

		public void RestCustomer()
		{
			paidCash = 0;
			cashReturned = 0;
			cashCount = 0;
			// Stopping by name matches how StartCustomterTime started the coroutine.
			StopCoroutine ("CustomerTime");
			cashGivenByCustomer.Clear ();
		}

		public bool IsDragable()
		{
			// True once the received count reaches the number of notes, e.g. all five of 20, 10,
			// 5, 1, 5; an empty list with a count of 0 also gives true.
			if (cashGivenByCustomer.Count == cashCount) {
				return true;
			} else {
				return false;
			}
		}
		private int cashCount;
		public int getCashReceivedCount()
		{
			return cashCount;
		}

		public void AddCashReceivedCount(int status)
		{
			// status is added as given, so a negative value lowers the count.
			cashCount+=status;
		}



		public float GetCashReturned()
		{
			return cashReturned;
		}

		public void AddCashReturned(float amt)
		{
			// Only RestCustomer sets the total back to 0.
			cashReturned += amt;
		}

		public void SetCustomerGivenAmount()
		{
			
				paidCash = (float)GetSum (cashGivenByCustomer);
				walletAmountText.text="$ "+paidCash;

		}

		public void GetCustomerCash(float bill, int currentCurrency,bool shouldReturn)
		{
			// With shouldReturn set, the breakdown must hold at least one note, because the last
			// entry is read; a bill below the smallest value gives an empty list.
			cashGivenByCustomer = CurrencyBreakDownList(bill,JSONDataLoader.currencies[currentCurrency].currencyValue);
			if (shouldReturn)
			{
				// The last and smallest note becomes the next larger value, so the customer
				// overpays: 37 breaks into 20, 10, 5, 1, 1, the last 1 becomes 5, and 41 is paid,
				// leaving 4 to return. A last note of the largest value has none above it, so the
				// customer adds one more of it: 40 in 20, 20 is paid with 20, 20, 20.
				double lastNote = cashGivenByCustomer [cashGivenByCustomer.Count - 1];
				double newNote = FindImediateGreater (lastNote, JSONDataLoader.currencies [currentCurrency].currencyValue);
				if (newNote > 0)
					cashGivenByCustomer.RemoveAt (cashGivenByCustomer.Count - 1);
				else
					newNote = lastNote;
				cashGivenByCustomer.Add (newNote);
			}
		}

		double GetSum(List<double> list)
		{
			double sum = 0;
			for (int a = 0; a < list.Count; a++)
			{
				sum += list [a];
			}
			return sum;
		}

		public List<double> CurrencyBreakDownList(float bill,List<float> currency)
		{
			float amountToConvert = bill;   

			List<double> brokenAmount = new  List<double>();

			brokenAmount.Clear ();

			// Greedy, and it expects currency ordered from largest to smallest; rounding to 2
			// places keeps float division and modulo steady on cent amounts.
			for(int i = 0; i < currency.Count; ++i)
			{
				float quotient = (float)System.Math.Round((amountToConvert / currency[i]),2,MidpointRounding.ToEven);
				float remainder = (float)System.Math.Round((amountToConvert % currency[i]),2,MidpointRounding.ToEven);

				if(quotient >= 1)
				{
					// Counts the whole notes that fit: for 37 and 20 the remainder is 17, so (37 −
					// 17) / 20 gives 1 note and 17 carries on; later, 2 and 1 give 2 notes.
					float NumberOfNotes  = (float)System.Math.Round(((amountToConvert - remainder) / currency[i]),2,MidpointRounding.ToEven) ;
					for(int j = 0; j < NumberOfNotes; j++)
					{
						brokenAmount.Add(System.Math.Round(currency[i],2,MidpointRounding.ToEven));
					}
					amountToConvert = (float)System.Math.Round((amountToConvert - (NumberOfNotes * currency[i])),2,MidpointRounding.ToEven);
				}

			}

			return brokenAmount;
		}

		private double FindImediateGreater(double amount,List<float>arr)
		{
			// On a largest-first list, scanning from the end returns the smallest value above
			// amount; with 20, 10, 5, 1 and amount 1 it returns 5, and with no larger value it
			// returns 0.
			for (int i= arr .Count-1 ;i >= 0; i--)
			{
				if (arr[i] > amount) 
				{
					return arr[i];
				}
			}
			Debug.LogError ("Returning 0 Imediate Greater Number");
			return 0;
		}

		private GameObject note;
		public void AnimateThisCash ()
		{			
			// Works on the shared note field, which must be set beforehand; AnimateThisCashEnd
			// then straightens that note, kept for it as the field moves on to the next one, and
			// slides it onto the payment panel.
			note.transform.position = walletCashIn.transform.position;
			note.transform.rotation = Quaternion.Euler(new Vector3(0,0,90));
			GameObject thisNote = note;
			LeanTween.move(note,walletCashOut.transform.position,0.35f).setOnComplete(() => AnimateThisCashEnd (thisNote));
		}

		public void AnimateThisCashEnd (GameObject note)
		{
			LeanTween.rotate (note, new Vector3 (0, 0, 0), 0.08f);
			LeanTween.move (note, CustomerGivingAmountPanel.transform.position, 0.40f);
		}

		public List<double> CashGivenByCustomerList()
		{
			// Returns the live list, not a copy; because GetCustomerCash assigns a new list, a
			// reference taken earlier no longer follows it.
			return cashGivenByCustomer;
		}

		private IEnumerator AnimateAndPopulateCash(int currency)
		{
			for (int i = 0;i<cashGivenByCustomer.Count;i++)
			{
				MusicManager.instance.PlaySoundClip (MusicManager.instance.cashOutFromWallet);
				note = Instantiate (forCloneNote, forCloneNote.transform.position, forCloneNote.transform.rotation);
				note.GetComponent<Canvas> ().sortingOrder = i;
				note.transform.SetParent (CustomerGivingAmountPanel,false);
				if (cashGivenByCustomer[i]==50 ||  cashGivenByCustomer[i]==100)
				{
					note.transform.rotation = Quaternion.Euler(new Vector3(0,0,90));
				}
				note.GetComponent <Image>().sprite = CurrencyIndexDictionary.instance.GetCurrencySprite(cashGivenByCustomer[i]);
				note.GetComponent <ReceiveCurrencyDrag>().value=(float)cashGivenByCustomer[i];
				AnimateThisCash ();
				yield return new WaitForSeconds (0.35f);
			}
		}

	}
}
