/*
 * Runs the robot power-up, which checks out the current customer at once. RobotPowerUp spends one
 * stored robot, plays a two-step tween across the screen, and then RestRobot puts the robot back
 * at its cached start position and hides the panel.
 */
using UnityEngine;
using PELDERIX.Cinema;
using UnityEngine.EventSystems;

public class RobotScript : MonoBehaviour {
	
	public GameObject robot;
	public GameObject robotPosition;
	public GameObject robotEndPosition;

	public GameObject robotPanel;

	private Vector3 pos;

	// Use this for initialization
	void Start () {
		// The start position is cached here so RestRobot can return the robot to it after each
		// run.
		pos = robot.transform.position;
	}

	public void RobotPowerUp (){
		if (PlayerPrefs.GetInt (CinemaShopItems.POWERUP_ROBOT, 0) > 0) {
			// Stops the customer's timer coroutine before checkout.
			CinemaCustomer.Instance.StopCoroutine ("CustomerTime");
			GameManager.instance.CheckOutCustomer ();
			LeanTween.cancel (TutorialScript.instance.tutorialHand);
			TutorialScript.instance.tutorialHand.SetActive (false);
			MusicManager.instance.PlaySoundClip (MusicManager.instance.robot);
			robotPanel.SetActive (true);
			// Movement takes 0.8 s to robotPosition. RobotNextPosition then waits 1 s and moves
			// 0.5 s to the end point, so one run takes about 2.3 s.
			LeanTween.move (robot, robotPosition.transform.position, 0.8f).setOnComplete (RobotNextPosition);
			int currentRobots = PlayerPrefs.GetInt (CinemaShopItems.POWERUP_ROBOT, 0);
			// The count drops by one, for example from 3 to 2. The UI refresh follows.
			PlayerPrefs.SetInt (CinemaShopItems.POWERUP_ROBOT, currentRobots - 1);
			GameManager.instance.UpdateUserRobots ();
		}
	}
		
	void RobotNextPosition(){
		LeanTween.move (robot, robotEndPosition.transform.position, 0.5f).setDelay (1f).setOnComplete (RestRobot);
	}

	void RestRobot (){
		robot.transform.position = pos;
		robotPanel.SetActive (false);
	}
}
