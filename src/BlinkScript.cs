/*
 * Blinks by switching the object on for closeEyesTime seconds, then off for a random 0.5–2 s, with
 * Invoke flipping isStart and rescheduling showBlink each time.
 */
using UnityEngine;

public class BlinkScript : MonoBehaviour {

	bool isStart;
	public float closeEyesTime =0.2f;

	void Start () {
	
		isStart = true;
		showBlink ();

	}

	void showBlink(){

		if (isStart) {
			isStart = false;
			gameObject.SetActive (true);
			Invoke ("showBlink", closeEyesTime);	
		}
		else{
			isStart = true;
		gameObject.SetActive(false);
		float t = Random.Range (0.5f,2f);
		Invoke("showBlink",t);
		}

	}

	// Update is called once per frame
	void Update () {
	
	}

}
