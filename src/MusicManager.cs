/*
 * Keeps one MusicManager across scene loads and exposes it through instance, along with every game
 * sound clip. Effects play on this object's own AudioSource. Music plays on the AudioSource of the
 * bgMusic object. The sound and music switches are stored in PlayerPrefs under "isSoundOn" and
 * "isMusicOff" as 1 or 0, and that stored number is applied directly as the volume, so a stored 1
 * means full volume. Start must run before PlaySoundClip, because Start is where audioSource is
 * fetched.
 */
using UnityEngine;
using UnityEngine.UI;

public class MusicManager : MonoBehaviour 
{

	public static MusicManager instance;

	[Header("GUI Sounds")]
	public AudioClip clickButton;
	public AudioClip popup;

	[Header("Game End Sounds")]
	public AudioClip levelCompelete;
	public AudioClip levelFailed;

	[Header("Game Play Sounds")]
	public AudioClip calculatorButton;
	public AudioClip ItemScanBeep;
	public AudioClip cashOutFromWallet;
	public AudioClip cashToMachine;
	public AudioClip recipt;
	public AudioClip drawer;
	public AudioClip coinsReturn;
	public AudioClip cashReturn;

	[Header("Background Sounds")]
	public AudioClip mainMenu;
	public AudioClip gamePlay;
	public AudioClip selectionScreen;

	[Header("Alert Sounds")]
	public AudioClip wrongNoteSelected;

	[Header("Power Ups Sounds")]
	public AudioClip coolCandy;
	public AudioClip robot;

	[Header("Voice Overs Sounds")]
	public AudioClip HiBoy;
	public AudioClip HiGirl;

  	[Header("Theater")]
	public AudioClip Theater1;
	public AudioClip Theater2;
	public AudioClip Theater3;
	public AudioClip SeatBooked;
	public AudioClip itemDroped;
	public GameObject bgMusic;
	public AudioClip wrong;
	public AudioClip itsTooLateBoy;
	public AudioClip itsTooLateGirl;
	public AudioClip QuickBoy;
	public AudioClip QuickGirl;
	public AudioClip MyOrderPlzGirl;
	public AudioClip MyOrderPlzMen;

	public AudioClip soundScroll;
	public AudioClip soundBtnClick;
	public AudioClip soundMenuSwitch;

	public AudioClip bannerShow;
	public AudioClip bannerHide;

	public AudioClip cheerSound;
	public AudioClip failureSound;

	public AudioClip fillJouice;

	[HideInInspector]
	public AudioSource audioSource;

	public AudioClip rewardCoins;
	public AudioClip thankyouBoy;
	public AudioClip thankyouGirl;
	public AudioClip fries;
	public AudioClip popcorn;
	public AudioClip itemPurchased;

	/// <summary>
	/// The first copy becomes instance. Any later copy destroys its own GameObject, so only one
	/// manager survives.
	/// </summary>
	void Awake ()
	{
		if (instance == null) {
			instance = this;
		} else if (instance != this) {
			Destroy (gameObject);
		}
		DontDestroyOnLoad (gameObject);
	}

	// Use this for initialization
	void Start () 
	{
		// audioSource is set only here, so a PlaySoundClip call made before Start would find it
		// null.
		audioSource = GetComponent<AudioSource> ();
		// A read default of -1 means the key was never saved, so both switches are seeded to 1 on
		// first run and sound and music start audible.
		if (PlayerPrefs.GetInt ("isSoundOn", -1) == -1) {
			PlayerPrefs.SetInt ("isSoundOn", 1);
		}
		if (PlayerPrefs.GetInt ("isMusicOff", -1) == -1) {
			PlayerPrefs.SetInt ("isMusicOff", 1);
		}
		int volume = PlayerPrefs.GetInt ("isSoundOn", 0);

		gameObject.GetComponent<AudioSource> ().volume = volume;

		volume = PlayerPrefs.GetInt ("isMusicOff", 0);
		bgMusic.GetComponent<AudioSource> ().volume = volume;
	}

	public void PlaySoundClip(AudioClip pClip)
	{
		audioSource.clip = pClip;
		audioSource.Play ();
	}

	public void PlayMusicClip(AudioClip pClip)
	{
		// Plays on a temporary source at (1,1,1) at half volume, so neither toggle below affects
		// it.
		AudioSource.PlayClipAtPoint (pClip, Vector3.one, 0.5f);
	}

	public void ChangeMusic(AudioClip pClip)
	{
		// The clip is swapped without calling Play. Cycling the object's active state is the only
		// restart step taken here.
		bgMusic.GetComponent<AudioSource> ().clip = pClip;
          bgMusic.SetActive(false);
          bgMusic.SetActive(true);
	}

	public void ToggleSounds()
	{
		// A stored 0 becomes 1 and any other value becomes 0. For example, a stored 1 becomes 0
		// and mutes effects.
		int volume = (PlayerPrefs.GetInt("isSoundOn", 0)==0? 1:0);
		PlayerPrefs.SetInt ("isSoundOn", volume);
		gameObject.GetComponent<AudioSource> ().volume = volume;
	}

	public void ToggleBGMusic()
	{
		int volume = (PlayerPrefs.GetInt("isMusicOff", 0)==0? 1:0);
		bgMusic.GetComponent<AudioSource> ().volume = volume;
		PlayerPrefs.SetInt ("isMusicOff", volume);
	}

	/// <summary>
	/// With true, music is silenced and the clip plays on the effect source. With false, music
	/// volume is restored from the saved switch, so a player who muted music stays muted.
	/// </summary>
	public void PlayLevelEffect(bool shouldPlay, AudioClip pClip)
	{
		if (shouldPlay) {
			bgMusic.GetComponent<AudioSource> ().volume = 0;
			PlaySoundClip (pClip);
		} else {
			bgMusic.GetComponent<AudioSource> ().volume = PlayerPrefs.GetInt("isMusicOff", 0);
		}
	}
}
