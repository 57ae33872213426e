using UnityEngine;
using UnityEngine.SceneManagement;
using System.Xml.Serialization;
using LitJson;

public class MainMenu : MonoBehaviour,CustomPopupCallBack {


	#region Button Hanlder

	static string _btnName;
	public GameObject store;
	bool isMusicOn;

	void Start () {
		isMusicOn = true;
		if (PlayerPrefs.GetInt (CinemaShopItems.userCurrency, -1) == -1) {
			PlayerPrefs.SetInt (CinemaShopItems.userCurrency, 500);
			SelteMex.MelrovikAds.logScreen("First time reward given" , "Reward amount", "Main menu");
		}
	}

	public void BtnMainMenuHandler(GameObject pObject){
		_btnName = pObject.name;

		pObject.GetComponent<Animation> ().Play ("Button");
		MusicManager.instance.PlaySoundClip (MusicManager.instance.clickButton);
		Invoke ("HanleBtnClick", 0.2f);
	}

	void HanleBtnClick(){

		if (_btnName.Equals ("btnPlay")) {
			SessionManager.comingFrom = "MainMenu";
			MusicManager.instance.ChangeMusic (MusicManager.instance.selectionScreen);
			SceneManager.LoadScene (1);
		} else if(_btnName.Equals("btnStore")){
			ShowStorePopUp ();
		} else if (_btnName.Equals ("btnMoreApps")) {
			SelteMex.MelrovikAds.OpenMoreApps();
			SelteMex.MelrovikAds.logScreen("button more apss clicked" , "BUtton clicked", "Main menu");
		} else if (_btnName.Equals ("btnSettings")) {
			SelteMex.MelrovikAds.logScreen("Going to settings" , "Clicked", "Main menu");
			GameObject.Find ("Canvas").transform.Find ("Settings").gameObject.SetActive (true);
		} else if (_btnName.Equals ("btnLeaderB")) {
			SelteMex.MelrovikAds.logScreen("cheking Leaderboard" , "Clicked", "Main Menu");
			if (GooglePlayCenterWrapper.isSignedIn ()) {
				GooglePlayCenterWrapper.showLeaderboard (GameConstants.idLeaderBoard);
			} else {
				GooglePlayCenterWrapper.beginSignIn ();
			}
		} else if (_btnName.Equals ("btnAchi")) {
			SelteMex.MelrovikAds.logScreen("cheking achevments" , "Clicked", "Main Menu");
			if (GooglePlayCenterWrapper.isSignedIn ()) {
				GooglePlayCenterWrapper.showAcievements ();
			} else {
				GooglePlayCenterWrapper.beginSignIn ();
			}
		}
	}

	#endregion


	void ShowCustomPopUp (CustomPopup.uiPopup pUI){
		var path = "Prefabs/CustomPopUp";
		GameObject popUP = Instantiate (Resources.Load (path) as GameObject);
		popUP.transform.parent = GameObject.Find ("Canvas").transform;
		popUP.transform.localScale = Vector3.one;
		popUP.transform.localPosition = Vector3.zero;
		popUP.GetComponent <RectTransform> ().offsetMin = new Vector2(0 , 0);
		popUP.GetComponent <RectTransform> ().offsetMax = new Vector2(0 , 0);
		popUP.SetActive (true);
		popUP.GetComponent <CustomPopup> ().setPopUpDelegateAndUI (pUI, this);
	}

	void ShowStorePopUp(){
		store.SetActive (true);
	}

	void SetSoundBtnImg (){
		isMusicOn = !isMusicOn;
		GameObject.Find ("Canvas").transform.Find ("1.MainMenu/bgImg/btnSound/offImg").gameObject.SetActive(!isMusicOn);
	}

	void Update () {

		if (Input.GetKeyUp (KeyCode.Escape)) {
			ShowCustomPopUp (CustomPopup.uiPopup.uiQuit);
			if(!SelteMex.MelrovikAds.areAllAdsRemoved()){
				SelteMex.MelrovikAds.getInterestitial("GamePlay1");
			}
		}

	}

	public void btnYesClick (){
		#if UNITY_EDITOR
		UnityEditor.EditorApplication.isPlaying = false;
		#else
		Application.Quit();
		#endif
	}
}
