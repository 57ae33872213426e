/*
 * Configures and shows a modal popup from one of six kinds. Calling setPopUpDelegateAndUI picks
 * the kind and stores the caller as a static callback. SetPopUpUI then chooses the buttons, plays
 * the banner sound and fills the title and body from GameConstants. A button click plays its
 * animation, destroys the popup, and calls btnYesClick on the stored callback only for the button
 * named "btnYes".
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class CustomPopup : MonoBehaviour {

	public enum uiPopup{
		uiQuit,
		uiInAppSucc,
		uiItemLevel,
		uiRewardCoins,
		uiItemUnlocked,
		uiNotEnoughCoins
	};

	/// <summary>
	/// Static, so its value is shared by every popup. The latest setPopUpDelegateAndUI call sets
	/// it.
	/// </summary>
	public static bool isQuitUI;
	static CustomPopupCallBack callbackObj;
	public Text lblDesc;
	public Text lblTitle;
	public GameObject btnNo;
	public GameObject btnYes;
	public GameObject btnOkay;
	/// <summary>
	/// Assigned only while it is still null, so the first popup that starts or is enabled keeps the
	/// slot.
	/// </summary>
	public static CustomPopup instance = null;


	void Start () {
		InitilizeObject ();
	}

	void InitilizeObject (){
		if (instance == null) {
			instance = this;
		}
	}

	void OnEnable (){
		InitilizeObject ();
	}

	public void setPopUpDelegateAndUI(uiPopup pUI, MonoBehaviour pObj = null, int pLevel = 0, String pItemName = ""){
		// Quit, item-unlocked and not-enough-coins popups get Yes/No buttons. Every other kind
		// gets a single Okay button.
		isQuitUI = (pUI == uiPopup.uiQuit || pUI == uiPopup.uiItemUnlocked || pUI == uiPopup.uiNotEnoughCoins);
		// The as cast yields null when the caller does not implement CustomPopupCallBack. In that
		// case a Yes click runs no callback.
		callbackObj = pObj as CustomPopupCallBack;
		SetPopUpUI (pUI, pLevel , pItemName);
	}

	void SetPopUpUI (uiPopup pUI, int pLevel = 0, String pItemName = ""){
		btnNo.SetActive (isQuitUI);
		btnYes.SetActive (isQuitUI);
		btnOkay.SetActive (!isQuitUI);
		MusicManager.instance.PlaySoundClip (MusicManager.instance.bannerShow);
		switch (pUI) {
		case uiPopup.uiQuit:
			lblDesc.text = GameConstants.txtQuitDesc;
			lblTitle.text = GameConstants.txtQuitTitle;
			break;
		case uiPopup.uiInAppSucc:
			lblDesc.text = GameConstants.txtInappBody;
			lblTitle.text = GameConstants.txtCongrats;
			break;
		case uiPopup.uiNotEnoughCoins:
			lblDesc.text = GameConstants.txtNoCoinBody;
			lblTitle.text = GameConstants.txtNoCoinTitle;
			break;
		case uiPopup.uiItemLevel:
			lblTitle.text = GameConstants.txtItemLockedTitle;
			// The shown level is the stored last level plus one. For example, a stored 4 with
			// pLevel 7 gives a body ending in "7", a newline, then "Current Level :5".
			int currentLevel = PlayerPrefs.GetInt (CinemaShopItems.LAST_LEVEL, 0) + 1;
			string body = GameConstants.txtItemLockedDesc + pLevel + "\nCurrent Level :" + currentLevel.ToString ();
			lblDesc.text = body;
			break;
		case uiPopup.uiRewardCoins:
			lblTitle.text = GameConstants.txtCongrats;
			lblDesc.text = GameConstants.txtRewarededFreeCoins;
			break;
		case uiPopup.uiItemUnlocked:
			lblTitle.text = GameConstants.txtCongrats;
			// This reuses the body variable declared in the uiItemLevel case, since all switch
			// sections share one scope.
			body = pItemName + GameConstants.txtUnlockBody;
			lblDesc.text = body;
			break;
		}
	}

	public void btnClickHandler (GameObject pObject){
		pObject.GetComponent <Animation> ().Play ("Button");
		MusicManager.instance.PlaySoundClip (MusicManager.instance.bannerHide);
		// Unity defers Destroy until the end of the frame, so the callback below still runs.
		Destroy (gameObject);
		if (pObject.name.Equals ("btnYes") && callbackObj != null) {
			callbackObj.btnYesClick ();
		}
	}
}
