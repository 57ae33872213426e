using UnityEngine;
using UnityEngine.UI;
using PELDERIX.Cinema;
using UnityEngine.SceneManagement;

public class TargetScreen : MonoBehaviour
{
	public static TargetScreen instance;

	/// <summary>
	/// The customers.
	/// </summary>
	[Header ("Target Screen Customers")]
	public Text customers;

	/// <summary>
	/// The level.
	/// </summary>
	[Header ("Target Screen level")]
	public Text level;

	/// <summary>
	/// The req trays text.
	/// </summary>
	[Header ("Required Trays Text")]
	public Text reqTraysText;

	/// <summary>
	/// The target.
	/// </summary>
	[Header ("Target Screen")]
	public GameObject target;

	/// <summary>
	/// The trays text.
	/// </summary>
	[Header ("Trays Count text")]
	public Text TraysText;


	/// <summary>
	/// The particles
	/// </summary>
	[Header ("Particles")]
	public GameObject particles;

	[Header ("Position of Tray, Robot, Cool Candy")]
	public Transform TrayIntialPos;

	[Header ("Position of Tray, Robot, Cool Candy")]
	public Transform TrayEndPos;

	public Transform RobotIntialPos,RobotEndPos;
	public Transform CandyIntialPos,CandyEndPos;

	[Header (" Robot Tray Candy")]
	public GameObject robotTopBar;
	public GameObject trayTopBar,candyTopBar;

	void Awake ()
	{
		if (instance == null) {
			instance = this;
		}
	}
	// Use this for initialization
	void Start ()
	{
		 
		TraysText.text = string.Empty + PlayerPrefs.GetInt (CinemaShopItems.POWERUP_TRAY, 0);
		int customer = GameManager.instance.GetTotalCustomersInCurrentLevel ();
		customers.text = "CUSTOMER(S) " + customer;
		level.text = "LEVEL " + (SessionManager.currentLevel + 1);
		int trays =  PlayerPrefs.GetInt (CinemaShopItems.POWERUP_TRAY, 0);

		if (trays < customer) {
			reqTraysText.text = "YOU NEED " + Mathf.Abs (trays - customer)+ " MORE TRAY(S) TO PLAY THIS LEVEL.";
		} else {
			reqTraysText.text = string.Empty;
		}
		target.SetActive (true);
		gameObject.SetActive (true);

	}

	public void ShowTargetScreen ()
	{
		Start ();
	}
	/// <summary>
	/// This method fires when player buy tray
	/// </summary>
	public void BuyTray ()
	{
		if (PlayerPrefs.GetInt (CinemaShopItems.userCurrency, 0) >= CinemaShopItems.TrayPrice) {
			MusicManager.instance.PlaySoundClip (MusicManager.instance.itemPurchased);
			particles.transform.position = TrayIntialPos.position;
			particles.SetActive (true);
			LeanTween.move (particles, TrayEndPos.position, 0.5f).setOnComplete (restParticles);
			LeanTween.scale (trayTopBar, new Vector3 (1.5f, 1.5f, 1.5f), 0.4f).setOnComplete(restTrays);
			int traysCount = PlayerPrefs.GetInt (CinemaShopItems.POWERUP_TRAY, 0);
			PlayerPrefs.SetInt (CinemaShopItems.POWERUP_TRAY, (traysCount + 1));
			GameManager.instance.UpdateUserTray ();
			// Update the User Coins     

			int coins = PlayerPrefs.GetInt (CinemaShopItems.userCurrency, 0);               

			// Decrease Coin User has

			PlayerPrefs.SetInt (CinemaShopItems.userCurrency, (coins - CinemaShopItems.TrayPrice));

			// Update User Coins in Header And Panel

			GameManager.instance.UpdateUserCoins ();
			int customer = GameManager.instance.GetTotalCustomersInCurrentLevel ();
			int trays = PlayerPrefs.GetInt (CinemaShopItems.POWERUP_TRAY, 0);

			if (trays < customer) {
				reqTraysText.text = "YOU NEED " + Mathf.Abs (trays - customer)+ " MORE TRAY(S) TO PLAY THIS LEVEL.";
			} else {
				reqTraysText.text = string.Empty;
			}
		}else{
			GameManager.instance.ShowNotification();
		}
	}
	void restParticles(){
		particles.SetActive (false);
	}
	void restTrays(){
		LeanTween.scale (trayTopBar, Vector3.one, 0.4f);
	}
	void restCandy(){
		LeanTween.scale (candyTopBar, Vector3.one, 0.4f);
	}
	void restRobot(){
		LeanTween.scale (robotTopBar, Vector3.one, 0.4f);
	}
	/// <summary>
	/// This method fires when player buys robot
	/// </summary>
	public void BuyRobot ()
	{
		if (PlayerPrefs.GetInt (CinemaShopItems.userCurrency, 0) >= CinemaShopItems.RobotPrice) {
			MusicManager.instance.PlaySoundClip (MusicManager.instance.itemPurchased);
			particles.transform.position = RobotIntialPos.position;
			particles.SetActive (true);
			LeanTween.move (particles, RobotEndPos.position, 0.5f).setOnComplete (restParticles);
			LeanTween.scale (robotTopBar, new Vector3 (1.5f, 1.5f, 1.5f), 0.4f).setOnComplete(restRobot);
			// Get User Robots

			int robots = PlayerPrefs.GetInt (CinemaShopItems.POWERUP_ROBOT, 0);

			// Increase Robot Count User has

			PlayerPrefs.SetInt (CinemaShopItems.POWERUP_ROBOT, (robots + 1));

			// Update User Robot in Header And Panel

			GameManager.instance.UpdateUserRobots ();

			// Update the User Coins     

			int coins = PlayerPrefs.GetInt (CinemaShopItems.userCurrency, 0);               

			// Decrease Coin User has

			PlayerPrefs.SetInt (CinemaShopItems.userCurrency, (coins - CinemaShopItems.RobotPrice));

			// Update User Coins in Header And Panel

			GameManager.instance.UpdateUserCoins ();
		} else {
			GameManager.instance.ShowNotification ();
		}
	}

	/// <summary>
	/// This method fires when user buys candy
	/// </summary>
	public void BuyCoolCandy ()
	{
		if (PlayerPrefs.GetInt (CinemaShopItems.userCurrency, 0) >= CinemaShopItems.CandyPrice) {
			MusicManager.instance.PlaySoundClip (MusicManager.instance.itemPurchased);
			particles.transform.position = CandyIntialPos.position;
			particles.SetActive (true);
			LeanTween.move (particles, CandyEndPos.position, 0.5f).setOnComplete (restParticles);
			LeanTween.scale (candyTopBar, new Vector3 (1.5f, 1.5f, 1.5f), 0.4f).setOnComplete(restCandy);
			// Get User Cool Candy

			int candy = PlayerPrefs.GetInt (CinemaShopItems.POWERUP_CANDY, 0);

			// Increase Candy Count User has

			PlayerPrefs.SetInt (CinemaShopItems.POWERUP_CANDY, (candy + 1));
			GameManager.instance.UpdateUserCoolCandy ();
			// Update the User Coins     

			int coins = PlayerPrefs.GetInt (CinemaShopItems.userCurrency, 0);               

			// Decrease Coin User has

			PlayerPrefs.SetInt (CinemaShopItems.userCurrency, (coins - CinemaShopItems.CandyPrice));

			// Update User Coins in Header And Panel
			GameManager.instance.UpdateUserCoins ();
		} else {
			GameManager.instance.ShowNotification ();
		}
	}
	/// <summary>
	/// This method fires when user clicks home button
	/// </summary>
	public void Home ()
	{
		MusicManager.instance.PlaySoundClip (MusicManager.instance.clickButton);
		MusicManager.instance.ChangeMusic (MusicManager.instance.mainMenu);
		if (!SelteMex.MelrovikAds.areAllAdsRemoved()) {
			SelteMex.MelrovikAds.getInterestitial("BackToMenu");
		}
		SceneManager.LoadScene (0);
		SelteMex.MelrovikAds.logScreen("back to menu form target screen","Level :"+SessionManager.currentLevel,"Game Play");
	}

	/// <summary>
	/// This method fires when user clicks shop button
	/// </summary>
	public void Shop ()
	{
		MusicManager.instance.PlaySoundClip (MusicManager.instance.clickButton);
		GameManager.instance.OpenShop ();
		SelteMex.MelrovikAds.logScreen ("OPen shop", "Level :" + SessionManager.currentLevel, "Game Play");
	}
	/// <summary>
	/// This method fires when user clicks play button
	/// </summary>
	public  void Play ()
	{
		MusicManager.instance.PlaySoundClip (MusicManager.instance.clickButton);
		int customer = GameManager.instance.GetTotalCustomersInCurrentLevel ();
		int trays = PlayerPrefs.GetInt (CinemaShopItems.POWERUP_TRAY, 0);
		if (trays >= customer) {
			CinemaCustomer.Instance.MoveCustomer ();
			target.SetActive (false);
		}


	}
}
