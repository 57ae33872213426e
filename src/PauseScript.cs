using UnityEngine;
using UnityEngine.SceneManagement;
using SelteMex;

/// <summary>
/// This class represents the UI logic for the pause panel shown in the game screen.
/// </summary>
public class PauseScript : MonoBehaviour
{
    public GameObject PausePanel;

    void Start()
    {

        InitialUISet(this.gameObject.name);
    }

    /// <summary>
    /// This method will be executed when any GameObject containing
    /// this class as a component is activated in the scene hierarchy.
    /// </summary>
    void OnEnable()
    {
        InitialUISet(this.gameObject.name);
    }

    /// <summary>
    /// This method implements the initial UI setting for the pause panel based
    /// on data saved in previous user sessions.
    /// </summary>
    private void InitialUISet(string pName)
    {
        bool soundOn = PlayerPrefs.GetInt("isSoundOn", 0) != 0;  //check if sound is on or off
        bool musicOn = PlayerPrefs.GetInt("isMusicOff", 0) != 0;  //check if music is on or off
        
        
        GameObject offImg = GameObject.Find("Canvas2").transform.Find("PausePanel/PausePanel/Panel/MusicOff/offImg").gameObject;
        offImg.SetActive(!musicOn); //turn off or like music off sprite object according to stored data
        
        offImg = GameObject.Find("Canvas2").transform.Find("PausePanel/PausePanel/Panel/SoundsOff/offImg").gameObject;
        offImg.SetActive(!soundOn); //turn off or like sound off sprite object according to stored data
    }

    /// <summary>
    /// This method handles the logic for changing the UI of the 
    /// sound and music buttons.
    /// </summary>
    private void SetBtnUI(string pName)
    {
        if (pName.Equals("MusicOff"))  //music button pressed
        {
            //Changing its own UI
            GameObject offImg = GameObject.Find("Canvas2").transform.Find("PausePanel/PausePanel/Panel/MusicOff/offImg").gameObject;
            offImg.SetActive(!offImg.activeInHierarchy);

            //Music turned off or back on
            MusicManager.instance.ToggleBGMusic();

        }
        else if (pName.Equals("SoundsOff")) //sound button pressed
        {
            //Changing its own UI
            GameObject offImg = GameObject.Find("Canvas2").transform.Find("PausePanel/PausePanel/Panel/SoundsOff/offImg").gameObject;
            offImg.SetActive(!offImg.activeInHierarchy);
            // Sounds turned off or back on
            MusicManager.instance.ToggleSounds();
        }
    }
    public void BtnClickHandler(GameObject pObject)  //button press handler
    {
        MusicManager.instance.PlaySoundClip(MusicManager.instance.soundBtnClick);

        SetBtnUI(pObject.name);
    }

    /// <summary>
    /// This method implements the main menu button functionality.
    /// </summary>
    public void MainMenu()
    {
        MusicManager.instance.PlaySoundClip(MusicManager.instance.clickButton);
        PausePanel.SetActive(true);
        Time.timeScale = 1F;
        MusicManager.instance.ChangeMusic(MusicManager.instance.mainMenu);
        if (!MelrovikAds.areAllAdsRemoved())
        {
            MelrovikAds.getInterestitial("BackToMenu");
        }

        SceneManager.LoadScene(0);
        MelrovikAds.logScreen("Back to level main menu from pause ", "Level :" + SessionManager.currentLevel, "Game Play");

    }

    /// <summary>
    /// This method implements the level restart button functionality.
    /// </summary>
    public void Restart()
    {
        MelrovikAds.logScreen("Level Restarted ","Level :" + SessionManager.currentLevel, "Game Play");
        MusicManager.instance.PlaySoundClip(MusicManager.instance.clickButton);
        PELDERIX.Cinema.GameManager.instance.LoadLevelNo(SessionManager.currentLevel);
        Time.timeScale = 1F;
        SessionManager.comingFrom = "GamePlay";
        SceneManager.LoadScene(1);
    }

    /// <summary>
    /// This method implements the pause and resume button functionality.
    /// </summary>
    public void PauseAndPlayGame()
    {
        MusicManager.instance.PlaySoundClip(MusicManager.instance.clickButton);
        if (Time.timeScale == 1f)
        {
            MelrovikAds.logScreen("Game Paused ", "Level :" + SessionManager.currentLevel, "Game Play");
            Time.timeScale = 0f;
            PausePanel.SetActive(true);
            if (!MelrovikAds.areAllAdsRemoved())
            {
                MelrovikAds.getInterestitial("Pause");
            }
            
        }
        else
        {
            Time.timeScale = 1f;
            PausePanel.SetActive(false);
            MelrovikAds.logScreen("Game Resume ","Level :" + SessionManager.currentLevel, "Game Play");
        }
    }
}
