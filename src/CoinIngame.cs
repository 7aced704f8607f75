/*
 * Spins a coin in place by flipping its x scale between -1 and 1 forever, each half-turn linear
 * over half a second.
 */
using UnityEngine;

public class CoinIngame : MonoBehaviour {

	// Use this for initialization
	void Start () {
		setupQuay();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void setupQuay () {
		// On completion iTween calls quayLaiNao on this object, which flips back and calls this
		// method again, so the two tweens loop.
		iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(-1,1,0), "time", 0.5, "islocal", false, "oncompletetarget", gameObject, "onComplete", "quayLaiNao", "easeType", iTween.EaseType.linear));
	}

	void quayLaiNao () {
		iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(1,1,0), "time", 0.5, "islocal", false, "oncompletetarget", gameObject, "onComplete", "setupQuay", "easeType", iTween.EaseType.linear));
	}
}
