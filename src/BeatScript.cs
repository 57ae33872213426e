/*
 * Pulses the object from Start: shrinks to 0.85 after a 0.3 s delay, regrows, and repeats while
 * isBeat stays true.
 */
using UnityEngine;

public class BeatScript : MonoBehaviour {

	public bool isBeat;

	void Start () {
		isBeat = true;  
		BeatIn ();
	
	}

	void BeatIn(){

		LeanTween.scale (this.gameObject, new Vector3 (0.85f, 0.85f, 0.85f), 0.30f).setDelay(0.30f).setOnComplete(BeatOut);
	}

	void BeatOut(){

		if(isBeat)
		LeanTween.scale (this.gameObject, new Vector3 (0.97f, 1f,1f), 0.30f).setOnComplete(BeatIn);
	}

}
