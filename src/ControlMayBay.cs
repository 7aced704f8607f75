/*
 * Controls an aircraft that appears, waits, and lifts the player out, ending the mission.
 * setupToaDoMayBay places it with z equal to y, plays the one-shot appearance animation and sets
 * MainGamePlay.isMayBayDon. FixedUpdate waits for that animation to finish, then loops the waiting
 * animation and enables bodyLeo. When a Player-type object touches the trigger, setupKeoLen asks
 * controlPlayer to climb, plays the pull animation after 0.5 s and opens the result popup 1 s
 * later.
 */
using UnityEngine;
using System.Collections;
using Spine;
using Spine.Unity;

public class ControlMayBay : MonoBehaviour {
	
	[SpineAnimation()]
	public string dungChoAnimation;						// dung yen
	[SpineAnimation()]
	public string xhAnimation;							//xuat hien
	[SpineAnimation()]
	public string keoDayAnimation;
	
	private SkeletonAnimation skeletonAnimation;
	public GameObject bodyLeo;
	
	private bool isXuatHien;
	
	void Awake() {
		skeletonAnimation = GetComponent<SkeletonAnimation>();
		bodyLeo.SetActive (false);
	}
	
	void Start () {
	}
	
	public void setupToaDoMayBay(float xStart, float yStart) {
		transform.localPosition = new Vector3 (xStart, yStart, yStart);
		setupXh ();
		MainGamePlay.Instance.isMayBayDon = true;
	}
	
	void FixedUpdate() {
		// Woken every physics step so the rigidbody never sleeps.
		if (GetComponent<Rigidbody>().IsSleeping()) {
			GetComponent<Rigidbody>().WakeUp();
		}
		updateXuatHien ();
	}
	
	private void setupXh() {
		skeletonAnimation.state.SetAnimation (0, xhAnimation, false);
		skeletonAnimation.skeleton.SetToSetupPose ();
		isXuatHien = true;
	}
	
	private void updateXuatHien() {
		if (isXuatHien) {
			if (skeletonAnimation.state.ToString().Equals("<none>")) {
				isXuatHien = false;
				
				skeletonAnimation.state.SetAnimation (0, dungChoAnimation, true);
				skeletonAnimation.skeleton.SetToSetupPose ();
				bodyLeo.SetActive (true);
			}
		}
	}
	
	IEnumerator setupKeoLen() {
		MainGamePlay.Instance.controlPlayer.leoDayLenMayBay (transform);
		yield return new WaitForSeconds (0.5f);
		skeletonAnimation.state.SetAnimation (0, keoDayAnimation, false);
		skeletonAnimation.skeleton.SetToSetupPose ();
		yield return new WaitForSeconds (1f);
		MainGamePlay.Instance.setPopupKQ();
	}
	
	void OnTriggerEnter(Collider col) {
		MotaVatThe motaVt = col.gameObject.GetComponent<MotaVatThe>();
		if (motaVt == null && col.transform.parent != null) {
			// Falls back to the parent for child colliders.
			motaVt = col.transform.parent.gameObject.GetComponent<MotaVatThe>();
		}
		if (motaVt != null) {
			switch(motaVt.typeVatThe) {
			case MotaVatThe.TYPE_VATTHE.Player:
				// bodyLeo is turned off before the climb starts.
				bodyLeo.SetActive(false);
				StartCoroutine("setupKeoLen");
				break;
			}
		}
	}
}
