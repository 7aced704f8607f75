/*
 * Pops a help speech object. It grows from half to full size while tilted 30 degrees, drifting 30
 * units up and 30 to the chosen side over half a second, then destroys itself.
 */
using UnityEngine;

public class CtrTalkHelp : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void setMove(bool isRight){
		// Starting at 0.5 gives the pop-in; the object is destroyed when the move finishes, so
		// each instance animates once.
		transform.localScale = new Vector3(0.5f,0.5f,1);
		iTween.ScaleTo(gameObject, iTween.Hash("x", 1f,"y",1f, "time", 0.5f, "islocal", true, "oncompletetarget", gameObject, "easeType", iTween.EaseType.easeOutQuad));
		if(isRight){
			// Negative z tilts clockwise, leaning toward the right-hand drift.
			transform.Rotate(new Vector3(0,0,-30));
			// Only the move tween calls finishMove; it has the same 0.5 s length as the scale
			// tween.
			iTween.MoveTo(gameObject,iTween.Hash("x", transform.localPosition.x+30, "y", transform.localPosition.y+30 ,"time",0.5f,"islocal",true,"oncompletetarget",gameObject,"onComplete","finishMove","easeType",iTween.EaseType.easeOutQuad));
		}else{
			transform.Rotate(new Vector3(0,0,30));
			iTween.MoveTo(gameObject,iTween.Hash("x", transform.localPosition.x+(-30), "y", transform.localPosition.y+30 ,"time",0.5f,"islocal",true,"oncompletetarget",gameObject,"onComplete","finishMove","easeType",iTween.EaseType.easeOutQuad));
		}

	}

	public void finishMove(){
		Destroy(gameObject);
	}
}
