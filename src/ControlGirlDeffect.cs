/*
 * Controls a character that must be protected: she takes capped damage from enemy attacks, walks
 * with the map and dies when she drops out of the camera range. Start sets her HP from
 * MainGamePlay.indexTypeCamp and the day. OnTriggerEnter passes AttackEnemy and AttackAll objects
 * to checkHit, which ends in girlHit or girlDie. girlDie marks the player dead, reports the
 * defence as failed and opens the result popup after 1.5 s. leoDayLenMayBay runs two chained
 * iTween moves, to the aircraft and then upward, before the object is deactivated.
 */
using UnityEngine;
using System.Collections;
using Spine.Unity;
public class ControlGirlDeffect : MonoBehaviour {
	
	[SpineAnimation()]
	public string idleAnimation;							// dung yen	
	[SpineAnimation()]
	public string hitAnimation;								//bi danh
	[SpineAnimation()]
	public string dieAnimation;								//chet
	[SpineAnimation()]
	public string moveAnimation;							//di chuyen
	
	public SkeletonAnimation skeletonAnimation;
	
	public MotaVatThe motaChinhMinh;
	public GameObject bodyCollider;
	
	public string strOldAnimation;
	public bool isDie;
	
	private Transform trMayBay;
	private bool isLeoDayMayBay;
	public bool isActiveKhung;
	/// <summary>
	/// After a hit animation, no new one starts for this many seconds; removeActiveKhung clears the
	/// flag.
	/// </summary>
	private float timeDelayKhungLai = 0.5f;
	
	private bool isActiveHit = true;
	private float timeActiveHit = 0.1f;
	
	private bool isMapRun;
	public float speedRunMap = 80;
	
	private bool isRightTalk;
	private bool isActiveTalk = true;
	
	void Awake() {
		skeletonAnimation = GetComponent<SkeletonAnimation> ();
		motaChinhMinh = GetComponent<MotaVatThe> ();
	}
	
	void Start () {
		// Camp type 4 scales HP with the day; e.g. day 3 gives 50 + 15 = 65. Other camp types get
		// a fixed 50.
		if (MainGamePlay.Instance.indexTypeCamp == 4) {
			motaChinhMinh.hp = 50 + 5 * ConfigGame.getDay();
			motaChinhMinh.maxHp = 50 + 5 * ConfigGame.getDay();
		} else {
			motaChinhMinh.hp = 50;
			motaChinhMinh.maxHp = 50;
		}
	}
	
	void Update () {
		updateMapRun ();
	}
	
	public void startCreateGirl(float xStart, float yStart) {
		transform.localPosition = new Vector3 (xStart, yStart, yStart);
		
		skeletonAnimation.state.SetAnimation(0 , idleAnimation, true);
		strOldAnimation = idleAnimation;
	}
	
	void OnTriggerEnter(Collider col) {
		MotaVatThe motaVt = col.gameObject.GetComponent<MotaVatThe> ();
		if (motaVt != null) {
			// Skips objects that already recorded her, so a piercing attack damages her only once.
			if (motaVt.listObjectBoQua.Count > 0) {
				if (motaVt.listObjectBoQua.Contains(gameObject)) {
					return;
				}
			}
			// Special objects record her and then return early from checkHit, so they never deal
			// damage.
			if (motaVt.isSpecial) {
				motaVt.listObjectBoQua.Add(gameObject);
			}
			switch(motaVt.typeVatThe) {
			case MotaVatThe.TYPE_VATTHE.AttackEnemy:
			case MotaVatThe.TYPE_VATTHE.AttackAll:
				checkHit(motaVt);
				break;
			}
		}
	}
	
	private void checkHit(MotaVatThe motaVatThe) {
		if (motaVatThe.isSpecial) {
			return;
		}
		// Destroyable attacks are removed only when no pierces are left. Other attacks spend a
		// pierce and record her, or are hidden when isHideCollider is set.
		if (motaVatThe.isDestroy) {
			if (motaVatThe.indexCountXuyen <= 0) {
				Destroy(motaVatThe.gameObject);
			}
		} else {
			if (motaVatThe.indexCountXuyen > 0) {
				motaVatThe.indexCountXuyen --;
				motaVatThe.listObjectBoQua.Add (gameObject);
			} else if (motaVatThe.isHideCollider) {
				motaVatThe.gameObject.SetActive (false);
			}
		}
		// Damage per hit is capped at 15; e.g. indexDam 40 removes 15 HP and 10 removes 10.
		if (motaVatThe.indexDam > 15) {
			motaChinhMinh.hp -= 15;
		} else {
			motaChinhMinh.hp -= motaVatThe.indexDam;
		}
		
		// HP can go below zero; any value at or under 0 counts as death.
		if (motaChinhMinh.hp <= 0) {
			girlDie ();
		} else {
			girlHit();
		}
	}
	
	private void removeActiveKhung() {
		isActiveKhung = false;
	}
	
	IEnumerator activeHit() {
		isActiveHit = false;
		yield return new WaitForSeconds(timeActiveHit);
		isActiveHit = true;
	}
	
	void girlHit() {
		// She asks for help on every hit, even inside the window that blocks the hit animation.
		talkHelp();
		if (!isActiveKhung) {
			StopCoroutine("activeHit");
			StartCoroutine("activeHit");
			isActiveKhung = true;
			
			skeletonAnimation.state.SetAnimation(0, hitAnimation, false);
			skeletonAnimation.skeleton.SetToSetupPose ();
			// isActiveKhung limits hit animations to one per 0.5 s.
			Invoke("removeActiveKhung", timeDelayKhungLai);
		}
	}
	
	void girlDie() {
		isDie = true;
		
		skeletonAnimation.state.SetAnimation(0, dieAnimation, false);
		skeletonAnimation.skeleton.SetToSetupPose ();
		strOldAnimation = dieAnimation;
		// bodyCollider is turned off on death.
		bodyCollider.SetActive (false);
		MainGamePlay.Instance.isPlayerDie = true;
		Invoke ("activePopupKQ", 1.5f);
		MainGamePlay.Instance.modeDeffenceThatBai ();
	}
	
	void activePopupKQ() {
		MainGamePlay.Instance.setPopupKQ(0, 0, MainGamePlay.Instance.countKillEnemy, false);
	}
	
	public void controlMoveGirlRun() {
		skeletonAnimation.state.SetAnimation(0 , moveAnimation, false);
		skeletonAnimation.skeleton.SetToSetupPose ();
		strOldAnimation = moveAnimation;
		isMapRun = true;
	}
	
	public void updateMapRun() {
		if (!isDie) {
			if (isMapRun) {
				if (!isLeoDayMayBay) {
					// She stands still while the hit animation plays.
					if (!skeletonAnimation.state.ToString().Equals(hitAnimation)) {
						if (skeletonAnimation.state.ToString().Equals("<none>")) {
							skeletonAnimation.state.SetAnimation(0 , moveAnimation, true);
							skeletonAnimation.skeleton.SetToSetupPose ();
							strOldAnimation = moveAnimation;
						}
						transform.Translate (Time.deltaTime * speedRunMap, 0, 0);
						
						// With camera x 0 and wCamera 800, she dies below -80 or above 880 and
						// asks for help between -80 and 150 or between 650 and 880.
						if (transform.position.x < CameraShake.Instance.camTransform.position.x - 80
						    || transform.position.x > CameraShake.Instance.camTransform.position.x + ConfigGameplayer.wCamera + 80) {
							girlDie();
						} else
						if ((transform.position.x >= CameraShake.Instance.camTransform.position.x - 80 && transform.position.x < CameraShake.Instance.camTransform.position.x + 150)
						    || (transform.position.x <= CameraShake.Instance.camTransform.position.x + ConfigGameplayer.wCamera + 80 && transform.position.x > CameraShake.Instance.camTransform.position.x + ConfigGameplayer.wCamera - 150)) {
							talkHelp();
						}
					}
				}
			}
		}
	}
	
	public void leoDayLenMayBay(Transform trMayBay) {
		// isLeoDayMayBay stops updateMapRun from moving her while the iTween moves run.
		bodyCollider.SetActive (false);
		this.trMayBay = trMayBay;
		isLeoDayMayBay = true;
		
		bodyCollider.gameObject.SetActive (false);
		if (transform.position.x > trMayBay.position.x) {
			transform.localScale = new Vector3 (-1, 1, 1);
		} else {
			transform.localScale = new Vector3 (1, 1, 1);
		}
		// Lands 1 unit in front of the aircraft in z over 0.5 s; finishDenMayBay is then called
		// back on this object.
		iTween.MoveTo(gameObject,iTween.Hash("position", trMayBay.position + new Vector3(0, 0, -1), "time",0.5f, 
		                                     "islocal", false,  
		                                     "oncompletetarget", gameObject, "onComplete", "finishDenMayBay", "easeType", iTween.EaseType.linear));
	}
	
	private void finishDenMayBay() {
		skeletonAnimation.state.SetAnimation (0, idleAnimation, false);
		skeletonAnimation.skeleton.SetToSetupPose ();
		strOldAnimation = idleAnimation;
		// Rises 100 units over 0.6 s, after which finishKeoLen hides her.
		iTween.MoveTo(gameObject,iTween.Hash("y", trMayBay.position.y + 100, "time",0.6f, 
		                                     "islocal", false,  
		                                     "oncompletetarget", gameObject, "onComplete", "finishKeoLen", "easeType", iTween.EaseType.linear));
	}
	
	private void finishKeoLen() {
		gameObject.SetActive (false);
	}
	
	public void stopMoveEndMisstion() {
		isMapRun = false;
		skeletonAnimation.state.SetAnimation(0 , idleAnimation, false);
		skeletonAnimation.skeleton.SetToSetupPose ();
	}
	
	public void talkHelp() {
		// At most one help call per 0.25 s; each call alternates the side passed to
		// createTalkHelp.
		if (isActiveTalk) {
			MainGamePlay.Instance.createTalkHelp(isRightTalk);
			isRightTalk = !isRightTalk;
			isActiveTalk = false;
			Invoke("checkIsActiveTalk", 0.25f);
		}
	}
	
	private void checkIsActiveTalk() {
		isActiveTalk = true;
	}
}
