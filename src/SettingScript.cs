/*
 * Drives the settings panel. When it starts or is enabled, it sets the music and sound off-icons
 * from PlayerPrefs. Button clicks play the click animation and sound, then either close the panel
 * or pass to SetBtnUI. SetBtnUI flips an off-icon together with the matching MusicManager toggle,
 * or switches the tutorial label text.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SettingScript : MonoBehaviour {

	#region Button Handler
	void Start (){
		InitialUISet (gameObject.name);
	}

	void OnEnable (){
		InitialUISet (gameObject.name);
	}


	/// <summary>
	/// pName is not used. The icons depend only on the two stored flags.
	/// </summary>
	void InitialUISet(string pName){
		bool soundOn = PlayerPrefs.GetInt ("isSoundOn", 0) != 0;
		bool musicOn = PlayerPrefs.GetInt ("isMusicOff", 0) != 0;
		GameObject go = GameObject.Find ("Canvas").transform.Find ("Settings/background/btnMusic/offImg").gameObject;
		// A stored 0, or a missing key, counts as off, so the off-icon is shown.
		go.SetActive (!musicOn);
		go = GameObject.Find ("Canvas").transform.Find ("Settings/background/btnSound/offImg").gameObject;
		go.SetActive (!soundOn);
	}

	void SetBtnUI (string pName){
		if (pName.Equals ("btnMusic")) {
			GameObject go = GameObject.Find ("Canvas").transform.Find ("Settings/background/btnMusic/offImg").gameObject;
			// The icon flips from its current visibility rather than from the stored flag.
			go.SetActive (!go.activeInHierarchy);
			MusicManager.instance.ToggleBGMusic ();
		} else if (pName.Equals ("btnSound")) {
			GameObject go = GameObject.Find ("Canvas").transform.Find ("Settings/background/btnSound/offImg").gameObject;
			go.SetActive (!go.activeInHierarchy);
			MusicManager.instance.ToggleSounds ();
		} else if (pName.Equals ("btnTutorialOn")) {
			GameObject go = GameObject.Find ("Canvas").transform.Find ("Settings/background/btnTutorialOn/lblOn").gameObject;
			Text pText = go.GetComponent <Text> ();
			// Any label text other than txtOff becomes txtOff. Only txtOff switches to txtOn.
			if (pText.text.Equals (GameConstants.txtOff)) {
				pText.text = GameConstants.txtOn;
			} else {
				pText.text = GameConstants.txtOff;
			}
		}
	}

	public void BtnClickHandler (GameObject pObject){
		string pName = pObject.name;
		pObject.GetComponent <Animation> ().Play ("Button");
		MusicManager.instance.PlaySoundClip (MusicManager.instance.soundBtnClick);
		// btnCross only hides the panel. Names that SetBtnUI does not match do nothing.
		if (pName.Equals ("btnCross")) {
			gameObject.SetActive (false);
		} else {
			SetBtnUI (pName);
		}


	}
	#endregion
}
