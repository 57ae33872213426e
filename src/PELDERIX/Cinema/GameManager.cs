/*
 * Runs a level of the cinema counter as a singleton that other components reach through instance.
 * A level builds its customer list with GenerateOrderScript; each customer then fills
 * currentOrderItemsRemove and SessionManager.bookedSeats, and the drag and ticket code drain them.
 * DragScript calls MoveForward when both are empty, which totals the bill and slides the
 * background to the payment side. CheckOutCustomer saves progress and coins, and OrderComplete
 * clears the tray and slides back; NextCustomer runs when that slide ends. The fail and complete
 * panels, ad counters, score posting and unlock popups all read this same state.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace PELDERIX.Cinema{    
public class GameManager : MonoBehaviour,CustomPopupCallBack {
	/// <summary>
	/// Set only by the first Awake; a second GameManager leaves it pointing to the first one.
	/// </summary>
	public static GameManager instance;

	[Header("For Scen Movement fw & bk")]
	public GameObject backgroundMoveObject;
	public Transform forward;
	public Transform back;
	
	[Header("Customer Refference")]
	public GameObject customer;
	public Transform customerPosition;

	[Header("Customer Order")]
	public Sprite transparent;
	public Image[] orderImages;
	public Transform customerOrderContainer;
	public List<OrderData> currentLevelCustomers = new List<OrderData>();
	public GameObject customerOrder;
	[HideInInspector]
	public OrderData currentOrder = new OrderData();
	[HideInInspector]
	public List<string> currentOrderItemsRemove = new List<string>();
	public List<string> currentTicketsOrderRemove = new List<string>();

	[Header("Theater Seats")]
	public List<Image> seats = new List<Image>();

	[Header("Drawer")]
	public GameObject drawer;
	[Header("Wallet")]
	public GameObject wallet;
	[Header("Recipt")]
	public GameObject recipt;
	[Header("Tray")]
	public GameObject tray;
	[Header("Orders Tray")]
	public GameObject orders;
	[Header("Curency Places")]
	public GameObject currencyPlaces;
	[Header("Calculator")]
	public GameObject caluclator;
	[Header("Balance Text")]
	public Text balance;

	[Header("Level Fail Panel")]
	public GameObject LevelFailPanel;
	public GameObject LevelFailPopup;

	[Header("Level Complete Panel")]
	public GameObject LevelCompletePanel;
	public GameObject LevelCompletePopup;

	[Header("User Coins Text")]
	public Text userCoins;

	[Header("User Power ups")]
	public Text robotText;
	public Text candyText;
	public Text trayText;

	[Header("Customer count text topbar")]
	public Text TotalCustomersText;
	public Text ServedCustomerText;
	
	[Header("Level Selection and Game Play Canvas")]
	public GameObject LevelSelection;
	public GameObject GamePlay;

	[Header("shop")]
	public GameObject shop;

	/// <summary>
	/// Shared lock: DragScript clears it while an item tweens to the tray and sets it again when
	/// the tween ends, so only one item moves at a time.
	/// </summary>
	public bool canDragItem = true;

	[Header("Stars")]
	public GameObject[] stars;

	[Header("Ticket sprite")]
	public Sprite ticketSprite;

	[Header("Tray Orders")]
	public Image[] TrayOrders;
	
	[Header("Level Complete text coins")]
	public Text coinsEarnedtext;
	
	[Header("Not Enough Notification")]
	public GameObject notificationNotEnouthBalancePanel;
	public GameObject notificationNotEnouthBalance;

	[Header("Tickets")]
	public Sprite[] tickets;
	/// <summary>
	/// While true, NextCustomer does nothing; ShowLevelFailPanel sets it and HideLevelFailPanel
	/// clears it.
	/// </summary>
	private bool LevelFail;

	[HideInInspector]
	public float currentBill;

	/// <summary>
	/// Running sum of rewards for customers generated this level, shown on the complete panel;
	/// GenrateCustomer adds each reward when the customer appears, not at checkout.
	/// </summary>
	private int currentLevelCoins;
	/// <summary>
	/// Next free slot in TrayOrders; NextCustomer resets it to 0 for each customer.
	/// </summary>
	int currentOrdersIndex;

	[Header("Coins ANimation")]
	public GameObject particles;
	public GameObject customerPos;
	public GameObject CoinsPos;

	void Awake()
	 {
		 if(instance == null){
			 instance = this;
		 }
	 }

	void Start ()
	{
		
		JSONDataLoader.LoadJsonData ();

		// Coming back from gameplay skips level selection and restarts SessionManager.currentLevel
		// directly.
		if(SessionManager.comingFrom.Equals("GamePlay")){
			LevelSelection.SetActive(false);
			GamePlay.SetActive(true);
			RestartLevel();
		}
	}

	/// <summary>
	/// Resets level state and shows the first customer; GenerateOrder must return at least one
	/// order, because index 0 is read at once.
	/// </summary>
	public void LoadLevelNo(int lvl){
		GamePlay.SetActive(true);
		LevelSelection.SetActive(false);
		currentLevelCoins = 0;
		currentLevelCustomers.Clear ();
		SessionManager.currentCustomerIndex = 0;
		SessionManager.currentLevel = lvl;
		currentLevelCustomers = GenerateOrderScript.GenerateOrder (SessionManager.currentLevel);
		GenrateCustomer (currentLevelCustomers[SessionManager.currentCustomerIndex]);
		for (int i = 0; i < seats.Count; i++) {
			seats [i].enabled = false;
		}
		UpdateUserRobots ();
		UpdateUserCoolCandy ();
		UpdateUserTray ();
	}

	public int GetTotalCustomersInCurrentLevel(){
		return currentLevelCustomers.Count;
	}

	public void SetOrderImage(Sprite sp){
		// Sprites past TrayOrders.Length are skipped rather than indexed.
		if(currentOrdersIndex < TrayOrders.Length){
			TrayOrders[currentOrdersIndex].sprite = sp;
			TrayOrders[currentOrdersIndex].enabled = true;
			currentOrdersIndex ++;
		}
	}

	/// <summary>
	/// Loads the popup prefab from Resources and parents it under the object named Canvas. It
	/// zeroes the RectTransform offsets so the popup's edges sit on its anchors, then passes this
	/// as the callback target.
	/// </summary>
	void ShowCustomPopUp(CustomPopup.uiPopup pUI)
	{
		string path = "Prefabs/CustomPopUp";
		GameObject prefab = GameObject.Instantiate(Resources.Load(path)) as GameObject;
		prefab.transform.parent = GameObject.Find("Canvas").transform;
		prefab.transform.localScale = Vector3.one;
		prefab.transform.localPosition = Vector3.zero;
		prefab.GetComponent<RectTransform>().offsetMin = new Vector2(0,0);
		prefab.GetComponent<RectTransform>().offsetMax = new Vector2(0,0);
		prefab.SetActive(true);
		CustomPopup.instance.setPopUpDelegateAndUI(pUI, this, 0,string.Empty);
	}

	public void OpenShop (){
		shop.SetActive (true);

		SelteMex.MelrovikAds.logScreen("shop opened","Level :"+SessionManager.currentLevel,"Game Play");
    }

	

	public void ShowDrawer()
	{
		MusicManager.instance.PlaySoundClip(MusicManager.instance.popup);
		// The drawer and the wallet scale up together over one second.
		LeanTween.scale(drawer, Vector3.one, 1.0f);
		ShowWallet ();
	}

	public void HideDrawer()
	{
		balance.gameObject.SetActive(false);
		// The receipt appears only after the drawer shrink tween finishes.
		LeanTween.scale(drawer, Vector3.zero, 1.0f).setOnComplete(ShowRecipt);
		
	}

	void ShowRecipt(){
		MusicManager.instance.PlaySoundClip(MusicManager.instance.recipt);
		recipt.SetActive(true);		
	}

	

	public void ShowWallet()
	{
		LeanTween.scale(wallet, Vector3.one, 1.0f);
	}

	public void HideWallet()
	{
		
		// The customer walks out once the wallet has shrunk.
		LeanTween.scale(wallet, Vector3.zero, 1.0f).setOnComplete(CinemaCustomer.Instance.MoveCustomerToOut);
	}


	/// <summary>
	/// Loads one order into the shared state. It clears the previous seats and owed IDs and shows
	/// one order image per item, then puts a random ticket sprite in the next slot, so orderImages
	/// needs at least Item.Count + 1 entries. For example, two items fill slots 0 and 1 and the
	/// ticket goes to slot 2; with no items, last stays -1 and the ticket takes slot 0.
	/// </summary>
	void GenrateCustomer(OrderData order){
		UpdateUserCoins();
		currentOrder = order;
		SessionManager.bookedSeats.Clear();
		currentOrderItemsRemove.Clear();
		//generate customer
		customer.transform.position = customerPosition.position;
		//generate customer order
		for (int i = 0; i < orderImages.Length; i++) {
			orderImages[i].enabled = false;
		}
		int last = -1;
		for(int i=0;i<order.Item.Count;i++){
			orderImages[i].enabled = true;
			orderImages[i].sprite = order.Item[i].Image;
			currentOrderItemsRemove.Add(order.Item[i].ID);
			last = i;
		}
		// Integer Random.Range excludes its upper bound, so any index from 0 to Length-1 can be
		// picked.
		ticketSprite = tickets[Random.Range(0,tickets.Length)];
		orderImages[last+1].sprite = ticketSprite;
		orderImages[last+1].enabled = true;
		currentLevelCoins += order.reward;
		// The "tickets" entry keeps the order open until the ticket is served, even after every
		// item is placed.
		currentOrderItemsRemove.Add("tickets");
		SessionManager.theater = order.tickets.o_theater.image;
		SessionManager.bookingTheater= order.tickets.o_theater.Name;
		for (int i = 0; i < order.tickets.o_seats.Count; i++) {
			// Seat numbers are stored as strings; SetImage waits for this list to be empty before
			// moving forward.
			SessionManager.bookedSeats.Add (""+order.tickets.o_seats[i].seatNo);
		}
		UpdateCustomers ();
	}

	/// <summary>
	/// Runs when the slide-back tween ends. After the last customer the index still increments but
	/// no customer is generated: with 3 customers, index 3 fails the count check.
	/// </summary>
	public void NextCustomer(){
		if (!LevelFail) {
			currentOrdersIndex = 0;
			SessionManager.currentCustomerIndex++;

			customerOrder.SetActive (true);

			if (currentLevelCustomers.Count > SessionManager.currentCustomerIndex) {
				GenrateCustomer (currentLevelCustomers [SessionManager.currentCustomerIndex]);
				CinemaCustomer.Instance.MoveCustomer ();
				UpdateCustomers ();
			}
		}
	}

	/// <summary>
	/// Does the same as LoadLevelNo for SessionManager.currentLevel, without switching canvases.
	/// </summary>
	public void RestartLevel()
	{
		currentLevelCoins = 0;
		currentLevelCustomers.Clear ();
		SessionManager.currentCustomerIndex = 0;
		currentLevelCustomers = GenerateOrderScript.GenerateOrder (SessionManager.currentLevel);
		GenrateCustomer (currentLevelCustomers[SessionManager.currentCustomerIndex]);
		for (int i = 0; i < seats.Count; i++) {
			seats [i].enabled = false;
		}
		UpdateUserRobots ();
		UpdateUserCoolCandy ();
		UpdateUserTray ();
	}
	
	public void  NextLevel()
	{
		// Advances only while a further level exists. With totalLevels 10, level 8 moves to 9, but
		// level 9 stays.
		if (SessionManager.totalLevels > SessionManager.currentLevel + 1){
			currentLevelCoins = 0;
			currentLevelCustomers.Clear ();
			// RestCinemas runs before GenerateOrder builds the next level's orders.
			GenerateOrderScript.RestCinemas ();
			SessionManager.currentCustomerIndex = 0;
			SessionManager.currentLevel++;
			currentLevelCustomers = GenerateOrderScript.GenerateOrder (SessionManager.currentLevel);
			GenrateCustomer (currentLevelCustomers[SessionManager.currentCustomerIndex]);
			TargetScreen.instance.ShowTargetScreen ();
			for (int i = 0; i < seats.Count; i++) {
			seats [i].enabled = false;
			}
		}
	}

	public void CheckOutCustomer(){
		CinemaCustomer.Instance.PlayThankYou();
		// Each checkout takes one from the stored tray count, so 0 becomes -1.
		int trays = PlayerPrefs.GetInt(CinemaShopItems.POWERUP_TRAY);
		PlayerPrefs.SetInt(CinemaShopItems.POWERUP_TRAY, (trays - 1));
		UpdateUserTray();

		if(SessionManager.currentLevel == 1)
		{
			PlayerPrefs.SetInt ("tutorial", 0);
		}

		int lastLevel = PlayerPrefs.GetInt(CinemaShopItems.LAST_LEVEL, 0);

		// Records the next level as reached: finishing a customer on level 4 stores 5 unless a
		// higher value is already saved.
		int level = SessionManager.currentLevel + 1;
		if (level > lastLevel) {
			PlayerPrefs.SetInt(CinemaShopItems.LAST_LEVEL, level);
		}

		HideWallet();
		// The reward is added to the saved currency here, per customer, while currentLevelCoins
		// already counted it when the customer was generated.
		AddCoins (currentOrder.reward);
		UpdateUserCoins ();
		// Coin particles start at the customer and fly to the coin counter in 0.4 seconds.
		particles.transform.position = customerPos.transform.position;
		LeanTween.move(particles,CoinsPos.transform.position,0.4f);
	}

	/// <summary>
	/// Resets the customer and the calculator, clears the tray, then slides back; NextCustomer runs
	/// only when that slide ends.
	/// </summary>
	public void OrderComplete(){
		CinemaCustomer.Instance.orderCompleted = true;
		CinemaCustomer.Instance.RestCustomer ();
		POSCalculator.Instance.ResetMachine ();
		HideCalculator ();
		EmptyTray ();
		MoveBack ();
	}

	void EmptyTray(){
		// GetComponentsInChildren puts the orders object's own Transform first, so the loop starts
		// at 1 and keeps the container.
		Transform[] allChildren = orders.GetComponentsInChildren<Transform>();
		for (int i = 1; i < allChildren.Length; i++) {
			Destroy (allChildren[i].gameObject);
		}
		for (int i = 0; i < TrayOrders.Length; i++) {
			TrayOrders [i].enabled = false;
		}
	}

	public void MoveForward(){
		currencyPlaces.SetActive (true);
		//Removing draged object if its not submited
		DragScript[] allChildren = tray.GetComponentsInChildren<DragScript>();
		SodaScript[] allChildren2 = tray.GetComponentsInChildren<SodaScript>();
		for (int i = 0; i < allChildren.Length; i++) {
			Destroy (allChildren[i].gameObject);
		}
		for (int i = 0; i < allChildren2.Length; i++) {
			Destroy (allChildren2[i].gameObject);
		}
		
		LeanTween.move(backgroundMoveObject, forward.position ,3.0f).setOnComplete(ReachedToSecondHalf);
		// The bill is totalled at once while the 3-second slide runs; for example, items at 2.5
		// and 1.5 plus tickets at 8 give 12.
		currentBill = 0;
		for (int i = 0; i < currentOrder.Item.Count; i++) {
			currentBill += instance.currentOrder.Item[i].Price;
		}
		currentBill += instance.currentOrder.tickets.GetTotalPrice();
	}

	public void MoveBack(){
		LeanTween.move(backgroundMoveObject, back.position,2f).setOnComplete(NextCustomer);
	}

	void ReachedToSecondHalf(){
		// The calculator shows only if one is owned and no scanner is; any scanner instead
		// switches the scanner layer and hides the calculator.
		if(PlayerPrefs.GetInt(CinemaShopItems.POS_CALCULATOR) > 0 && PlayerPrefs.GetInt(CinemaShopItems.SCANNER_MACHINE) == 0){
			ShowCalculator ();
		}if(PlayerPrefs.GetInt(CinemaShopItems.SCANNER_MACHINE) > 0){
			ScannerScript.instance.ChangeLayer();
			HideCalculator();
		}
		OrderItemsShow.instance.ShowItem ();
	}

	public void ShowCalculator()
	{
		caluclator.SetActive(true);
	}

	public void HideCalculator()
	{
		caluclator.SetActive(false);
	}

	public void ShowBalance()
	{
		balance.gameObject.SetActive(true);
		// Example: paid 20 against a bill of 12 shows "Balance : $ 8".
		balance.text = "Balance : $ " + (CinemaCustomer.Instance.paidCash - currentBill);
	}

	public void SetBalance(float b)
	{
		balance.gameObject.SetActive(true);
		balance.text = "Balance : $" + b;
	}

	public void ShowLevelFailPanel(){

		SelteMex.MelrovikAds.logScreen("Level Failed","Level :"+SessionManager.currentLevel,"Game Play");

		MusicManager.instance.PlayLevelEffect(true, MusicManager.instance.levelFailed);
		LevelFail = true;
		LevelFailPanel.SetActive (true);
		LeanTween.scale(LevelFailPopup,Vector3.one,1.0f);
		// The fail count is kept in PlayerPrefs across sessions. Every second fail shows an
		// interstitial unless ads are removed, and the count then resets to 0.
		int levelFailedShowAd = PlayerPrefs.GetInt("LevelFailed",0);
		levelFailedShowAd++;
		if(levelFailedShowAd >= 2 && !SelteMex.MelrovikAds.areAllAdsRemoved()){
			levelFailedShowAd = 0;
			SelteMex.MelrovikAds.getInterestitial("GamePlay");
		}
		PlayerPrefs.SetInt("LevelFailed",levelFailedShowAd);
	}
	public void HideLevelFailPanel(){
		LevelFail = false;
		MusicManager.instance.PlayLevelEffect(false, MusicManager.instance.levelCompelete);
		LevelFailPanel.SetActive (false);
		LeanTween.scale(LevelFailPopup,Vector3.zero,0.1f);
	}
	public void ShowLevelCompletePanel(){
		SelteMex.MelrovikAds.logScreen("Level Complete","Level :"+SessionManager.currentLevel,"Game Play");
		coinsEarnedtext.text = "Coins Earned :  "+currentLevelCoins;
		for(int i = 0; i < stars.Length; i++)
		{
			stars[i].SetActive(false);
		}
		// Lights the first star stars; star must not exceed stars.Length.
		for (int i = 0; i < CinemaCustomer.Instance.star; i++) {
			stars [i].SetActive (true);
		}
		MusicManager.instance.PlayLevelEffect(true, MusicManager.instance.levelCompelete);
		LevelCompletePanel.SetActive (true);
		LeanTween.scale(LevelCompletePopup,Vector3.one,1.0f);
		int levelAdShow = PlayerPrefs.GetInt("LevelComplete",0);
		levelAdShow++;
		if(levelAdShow >= 2 && !SelteMex.MelrovikAds.areAllAdsRemoved()){
			levelAdShow = 0;
			SelteMex.MelrovikAds.getInterestitial("GamePlay");
		}
		PlayerPrefs.SetInt("LevelComplete",levelAdShow);

		// When not signed in, this only starts sign-in, and no score is posted for this
		// completion.
		if (GooglePlayCenterWrapper.isSignedIn()) {
			PostScoreAndAchivement(SessionManager.currentLevel, CinemaCustomer.Instance.star);
		} else {
			GooglePlayCenterWrapper.beginSignIn();
		}
	}

	/// <summary>
	/// Achievements exist only for levels 5 to 35 in steps of 5. The score is stars × level × 50,
	/// so 3 stars on level 10 gives 1500.
	/// </summary>
	private void PostScoreAndAchivement(int level, int stars) {
		string AchivementID = string.Empty;
		switch (level) {
		  case 5:
		    AchivementID = GameConstants.idAchLevel5;
		    break;
		  case 10:
		    AchivementID = GameConstants.idAchLevel10;
		    break;
		  case 15:
		    AchivementID = GameConstants.idAchLevel15;
		    break;
		  case 20:
		    AchivementID = GameConstants.idAchLevel20;
		    break;
		  case 25:
		    AchivementID = GameConstants.idAchLevel25;
		    break;
		  case 30:
		    AchivementID = GameConstants.idAchLevel30;
		    break;
		  case 35:
		    AchivementID = GameConstants.idAchLevel35;
		    break;
		}

		if (!AchivementID.Equals(string.Empty)) {
		  GooglePlayCenterWrapper.unlockAchievement(AchivementID);
		}

		GooglePlayCenterWrapper.SubmitScore(GameConstants.idLeaderBoard, stars * level * 50);
	}
	
	
	public void HideLevelCompletePanel(){
		LevelCompletePanel.SetActive (false);
		MusicManager.instance.PlayLevelEffect(false, MusicManager.instance.levelCompelete);
		LeanTween.scale(LevelCompletePopup,Vector3.zero,0.1f);
		// unlockedLevel is the level just reached; it picks the item named in the popup.
		unlockedLevel = SessionManager.currentLevel + 1;
		ShowCustomPopUp();
	}

	/// <summary>
	/// Shows only when getItemType sets shouldShow. The overriding canvas on the Tutorial layer
	/// draws the popup above the game.
	/// </summary>
	void ShowCustomPopUp()
	{
		getItemType();
		if(shouldShow){
			MusicManager.instance.PlaySoundClip(MusicManager.instance.Theater1);
			string path = "Prefabs/CustomPopUp";
			GameObject prefab = GameObject.Instantiate(Resources.Load(path)) as GameObject;
			prefab.transform.parent = GameObject.Find("Canvas").transform;
			prefab.transform.localScale = Vector3.one;
			prefab.transform.localPosition = Vector3.zero;
			prefab.GetComponent<RectTransform>().offsetMin = new Vector2(0,0);
			prefab.GetComponent<RectTransform>().offsetMax = new Vector2(0,0);
			prefab.SetActive(true);
			prefab.AddComponent<Canvas>().overrideSorting = true;
			prefab.GetComponent<Canvas>().sortingLayerName = "Tutorial";
			CustomPopup.instance.setPopUpDelegateAndUI(CustomPopup.uiPopup.uiItemUnlocked, this, unlockedLevel,itemName);
			// getItemType never clears the flag for unmatched levels, so it is cleared here to
			// stop a later call from showing a stale popup.
			shouldShow = false;
		}
	}

	string itemName;
	int unlockedLevel;
	bool shouldShow;

	/// <summary>
	/// Maps the unlocked level to an item name and a store tab and sets shouldShow on a match.
	/// Other levels leave itemName and shouldShow unchanged and return uiCoin.
	/// </summary>
	StoreScript.uiStore getItemType(){
		switch (unlockedLevel) {
			case 3:{
					itemName = "Caramel";
					shouldShow = true;
				return StoreScript.uiStore.uiAdons;
			}
			case 5:{
					itemName = "Chilli Fries";
					shouldShow = true;
				return StoreScript.uiStore.uiAdons;
			}
			case 7:{
					itemName = "Mayo Fries";
					shouldShow = true;
				return StoreScript.uiStore.uiAdons;
			}
			case 9:{
					itemName = "Orange Slush";
					shouldShow = true;
				return StoreScript.uiStore.uiAdons;
			}
			case 12:{
					itemName = "Lime Slush";
					shouldShow = true;
				return StoreScript.uiStore.uiAdons;
			}
			case 15:{
					itemName = "Soda Drink";
					shouldShow = true;
				return StoreScript.uiStore.uiAdons;
			}
			case 20:{
					itemName = "Coffe Maker";
					shouldShow = true;
				return StoreScript.uiStore.uiAdons;
			}
			case 4:{
					itemName = "Chocolate Ice Cream";
					shouldShow = true;
				return StoreScript.uiStore.uiAdons;
			}
			case 16:{
					itemName = "Pistachu";
					shouldShow = true;
				return StoreScript.uiStore.uiAdons;
			}
			
			
			case 10:{
					shouldShow = true;
					itemName = "Credit Card Machine";
					return StoreScript.uiStore.uiMachines;
			}
			case 19:{
					shouldShow = true;
					itemName = "Mobile Nfc";
					return StoreScript.uiStore.uiMachines;
			}
			case 25:{
					shouldShow = true;
					itemName = "Scanner Machine";
					return StoreScript.uiStore.uiMachines;
			}

			default:{
				break;
			}
			
			
		}

		return StoreScript.uiStore.uiCoin;
	}

	public void UpdateUserCoins(){
		userCoins.text = "" + PlayerPrefs.GetInt (CinemaShopItems.userCurrency, 0);
	}

	public void UpdateUserRobots(){

		robotText.text = "" + PlayerPrefs.GetInt(CinemaShopItems.POWERUP_ROBOT, 0);
	}

	public void UpdateUserCoolCandy(){
		candyText.text = "" + PlayerPrefs.GetInt(CinemaShopItems.POWERUP_CANDY, 0);
	}

	public void UpdateUserTray(){
		trayText.text = "" + PlayerPrefs.GetInt(CinemaShopItems.POWERUP_TRAY, 0);
	}

	public void UpdateCustomers(){
		TotalCustomersText.text = ""+currentLevelCustomers.Count;
		// Shows the 1-based position of the current customer: index 0 reads 1.
		ServedCustomerText.text = ""+ (SessionManager.currentCustomerIndex + 1);
	}

	public void AddCoins(int coins){
		// Reads the saved total and writes it back with coins added; a negative value subtracts.
		PlayerPrefs.SetInt (CinemaShopItems.userCurrency, PlayerPrefs.GetInt (CinemaShopItems.userCurrency, 0) + coins);
	}

	public void ShowNotification(){
		notificationNotEnouthBalancePanel.SetActive(true);
		LeanTween.scale(notificationNotEnouthBalance,Vector3.one,0.5f);
	}
	public void HideNotification(){
		notificationNotEnouthBalancePanel.SetActive(false);
		LeanTween.scale(notificationNotEnouthBalance,Vector3.zero,0.5f);
	}

	public void btnYesClick() {

		SelteMex.MelrovikAds.logScreen("opening shop","Level :"+SessionManager.currentLevel,"Game Play");
        // shouldShow is cleared before getItemType, so the store opens on the tab for the current
        // unlockedLevel, or on uiCoin for other levels.
        shouldShow = false;
		StoreScript.uiStore uiStore = getItemType();
		shop.SetActive(true);
		StoreScript.instance.SetStoreUI(uiStore);
	}
}
}
