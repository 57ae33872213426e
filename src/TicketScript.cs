using UnityEngine;
using UnityEngine.UI;

public class TicketScript : MonoBehaviour
{
	/// <summary>
	/// The selceted theater
	/// </summary>
	[Header ("Selected Theater Sprite")]
	public Sprite selected;

	/// <summary>
	/// The tab.
	/// </summary>
	public Sprite tab;

	/// <summary>
	/// Theater 1
	/// </summary>
	[Header ("Theater Buttons")]
	public Image theater1;
	
	/// <summary>
	/// Theater 2
	/// </summary>
	public Image theater2;

	/// <summary>
	/// Theater 3
	/// </summary>
	public Image theater3;

	/// <summary>
	/// This method fires when theater 1 is selected
	/// </summary>
	public void Theater1 ()
	{
		MusicManager.instance.PlaySoundClip (MusicManager.instance.clickButton);
		theater1.sprite = selected;
		theater2.sprite = tab;
		theater3.sprite = tab;
	}
	/// <summary>
	/// This method fires when theater 2 is selected
	/// </summary>
	public void Theater2 ()
	{
		TutorialScript.instance.TapToSeat1 ();
		MusicManager.instance.PlaySoundClip (MusicManager.instance.clickButton);
		theater2.sprite = selected;
		theater1.sprite = tab;
		theater3.sprite = tab;
	}
	/// <summary>
	/// This method fires when theater 3 is selected
	/// </summary>
	public void Theater3 ()
	{
		MusicManager.instance.PlaySoundClip (MusicManager.instance.clickButton);
		theater3.sprite = selected;
		theater2.sprite = tab;
		theater1.sprite = tab;   
		
	}
}
