/*
 * Runs the store popup: a category view with four grids, glow markers, a coin label and a
 * scrollbar for add-ons. Each time it is enabled, InitilizeObject registers the first instance,
 * resets the scrollbar and opens the add-ons category. Category buttons map the clicked object's
 * name to a uiStore value. SetStoreUI then shows only the matching grid, glow and label, and
 * refreshes the coin count from PlayerPrefs. Closing hides the panel after a short delay and
 * refreshes LockStatus if one exists.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class StoreScript : MonoBehaviour {

	public enum uiStore {
		uiCoin,
		uiAdons,	
		uiPowerUps,
		uiMachines
	}

	/// <summary>
	/// This tracks the scrollbar value so the scroll buttons can check their limits. It starts at
	/// 0.349.
	/// </summary>
	private float scrollCount;
	public float scrollOffSet;
	public GameObject imgGlowCoin;
	public GameObject imgGlowAdons;
	public GameObject imgGlowPowerUps;
	public GameObject imgGlowMachines;

	public Text lblCateName;
	public Text lblCoinCount;

	public GameObject btnLeft;
	public GameObject btnRight;

	public Scrollbar scrollBar;

	public GameObject gridCoins;
	public GameObject gridAdons;
	public GameObject gridPowerUps;
	public GameObject gridMachines;

	public static StoreScript instance;

	void InitilizeObject (){
		if (instance == null) {
			instance = this;
		}
		SetScrollPosition ();
	}
		
	void OnEnable (){
		InitilizeObject ();
	}


	#region Button Handler

	void SetScrollPosition (){
		scrollCount = 0.349f;
		// The scrollbar value and scrollCount are set together so the limit checks in
		// BtnScrollClick start from the same point.
		scrollBar.value = 0.349f;
		SetStoreUI (uiStore.uiAdons);
	}
	/// <summary>
	/// Selects the store category button click.
	/// </summary>
	/// <param name="pObject">P object.</param>
	public void btnSelectCateClick (GameObject pObject){
		// Any button name not matched below falls back to the coin category.
		uiStore store = uiStore.uiCoin;
		string cateName = GameConstants.txtCoins;
		if (pObject.name.Equals ("btnMachine")) {
			store = uiStore.uiMachines;
			cateName = GameConstants.txtMachines;
		} else if (pObject.name.Equals ("btnAdon")) {
			cateName = GameConstants.txtAdons;
			store = uiStore.uiAdons;
		} else if (pObject.name.Equals ("btnPowerUp")) {
			cateName = GameConstants.txtPowerUps;
			store = uiStore.uiPowerUps;
		}
		lblCateName.text = cateName;
		MusicManager.instance.PlaySoundClip (MusicManager.instance.soundMenuSwitch);
		SetStoreUI (store);
	}

	public void UpdateCoins (){
		lblCoinCount.text = PlayerPrefs.GetInt (CinemaShopItems.userCurrency, 0).ToString ();
	}

	public void SetStoreUI (uiStore pUI){
		
		bool isCoin = pUI == uiStore.uiCoin;
		bool isAdon = pUI == uiStore.uiAdons;
		bool isPowerUp = pUI == uiStore.uiPowerUps;
		bool isMachine = pUI == uiStore.uiMachines;

		// Any value other than coin, add-ons or power-ups gets the machines label.
		lblCateName.text = isCoin ? GameConstants.txtCoins : isAdon ? GameConstants.txtAdons : isPowerUp ? GameConstants.txtPowerUps : GameConstants.txtMachines;
		// The scroll arrows exist only for the add-ons grid.
		btnLeft.SetActive (isAdon);
		btnRight.SetActive (isAdon);

		gridCoins.SetActive (isCoin);
		gridAdons.SetActive (isAdon);

		imgGlowCoin.SetActive (isCoin);
		imgGlowAdons.SetActive (isAdon);

		gridMachines.SetActive (isMachine);
		gridPowerUps.SetActive (isPowerUp);

		imgGlowPowerUps.SetActive (isPowerUp);
		imgGlowMachines.SetActive (isMachine);

		// The coin label is re-read on every category switch, so purchases show up without a
		// separate refresh.
		UpdateCoins ();
		
	}

	public void BtnClosePopUp (GameObject pObject){
		MusicManager.instance.PlaySoundClip (MusicManager.instance.bannerHide);
		pObject.GetComponent <Animation> ().Play ("Button");
		// Hiding waits 0.3 s, after the button animation has started.
		Invoke ("showCloseEffect", 0.3f);
	}
		
	void showCloseEffect (){
		gameObject.SetActive (false);
		// LockStatus may not exist in the current scene, so it is checked for null first.
		if (LockStatus.instance != null) {
			LockStatus.instance.UpdateUI ();
		}
	}

	/// <summary>
	/// Btns the scroll click.
	/// </summary>
	/// <param name="pObject">P object.</param>
	public void BtnScrollClick (GameObject pObject){
		// Left moves the scrollbar value up by scrollOffSet and clamps at 0.8689097. For example,
		// with an offset of 0.2, the value goes from 0.349 to 0.549, 0.749, then 0.949, which is
		// clamped to 0.8689097.
		if (pObject.name.Equals ("btnLeft") && scrollCount > 0.339) {
			MusicManager.instance.PlaySoundClip (MusicManager.instance.soundScroll);
			scrollBar.value += scrollOffSet;
			scrollCount = scrollBar.value;
			if (scrollCount >= 0.8689097) {
				scrollCount = 0.8689097f;
				scrollBar.value = scrollCount;
			}
			print ("Left Counter " + scrollCount);
		} else if (pObject.name.Equals ("btnRight") && scrollCount <= 0.8789097) {
			MusicManager.instance.PlaySoundClip (MusicManager.instance.soundScroll);
			scrollBar.value -= scrollOffSet;
			scrollCount = scrollBar.value;
			if (scrollBar.value <= 0.349) {
				scrollCount = 0.349f;
				scrollBar.value = scrollCount;
			}
			print ("Right Counter " + scrollCount);
		}
	}
	#endregion


}
