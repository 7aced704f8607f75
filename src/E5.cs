/*
 * Controls a Spine-animated enemy that walks toward targetFollow, makes a short-range attack, and
 * can shoot the bone named bone6 out to the target and then pull itself along it. enemyBanLuoi
 * starts the banLuoi coroutine, which after timeTruDiLuoi records the gap and subscribes
 * UpdateLocal to the skeleton's UpdateLocal event. UpdateLocal stretches the bone in step with the
 * animation; past the track's end it unsubscribes and sets isUpdateThuLuoi. Each checkAllActive
 * call then runs diChuyenVeLuoi, which shrinks the bone while moving the enemy and clears
 * isBanLuoi at the end. isBanLuoi blocks following and the hit reaction meanwhile.
 */
using UnityEngine;
using System.Collections;

public class E5 : AbstractEnemy {
	[SpineAnimation("","")]public string idleAnimation;
	[SpineAnimation("","")]public string attackAnimation;
	[SpineAnimation("","")]public string moveAnimation;
	[SpineAnimation("","")]public string hit1Animation;
	[SpineAnimation("","")]public string Die1Animation;
	[SpineAnimation("","")]public string Die2Animation;
	[SpineAnimation("","")]public string Die3Animation;
	[SpineAnimation("","")]public string banLuoiAnimation;

	[SpineSlot("","")]public string heatSlot;
	[SpineAttachment(true,false,false,"","")]public string heatAttachment;

	private float speedBan = 20f;
	private bool isBanLuoi;
	/// <summary>
	/// Seconds from the start of the shot animation before the bone starts to extend; UpdateLocal
	/// measures progress only over the part of the track after this point.
	/// </summary>
	private float timeTruDiLuoi = 0.45f;
	/// <summary>
	/// Retraction progress from 1 (fully extended) down to 0; UpdateLocal sets it to 1 and
	/// diChuyenVeLuoi lowers it.
	/// </summary>
	private float timeMoveDen = 1f;

	#region tinh khoang cach follow
	private float hFollow;
	private float vFollow;
	private float tXFollow;
	private float tYFollow;
	#endregion

	private float wKcLuoi;
	private float hKcLuoi;
	private float xBeginLuoi;
	private float yBeginLuoi;
	private Spine.TrackEntry animLuoi;
	private Spine.Bone boneLuoi;

	private float xEnemyStartThuVe;
	private float yEnemyStartThuVe;
	private bool isUpdateThuLuoi;


	public void setStartEnemy(){

	}

	public void resetEnemy(){
		base.resetEnemy ();
		skeletonAnimation.state.SetAnimation (0, moveAnimation, false);
		skeletonAnimation.skeleton.SetToSetupPose();
	}
	
	public void enemyBanLuoi(){
		base.enemyActtack ();
		skeletonAnimation.state.SetAnimation (0, banLuoiAnimation, false);
		skeletonAnimation.skeleton.SetToSetupPose();
		// SetToSetupPose puts slots back to their setup attachments, so the half-health attachment
		// is applied again here; the same pair of calls follows each animation change in this
		// class.
		SendMessage ("checkChangeHpLess");

		// chay hanh dong ban luoi
		StopCoroutine ("banLuoi");
		StartCoroutine ("banLuoi");

		// bat hay chua hit quai, neu hit dung lai va ko ban luoi nua
		isActivePhiVao = true;
		CancelInvoke ("countActivePhiVao");
		// Cancelling first makes a repeated shot restart the 3 second window instead of an older
		// timer clearing the flag early.
		Invoke ("countActivePhiVao", 3f);
	}

	private void countActivePhiVao(){
		isActivePhiVao = false;
	}

	public void enemyActtack(){
		if (!isActiveAttack) {
			return;
		}
		base.enemyActtack ();
		skeletonAnimation.state.SetAnimation (0, attackAnimation, false);
		skeletonAnimation.skeleton.SetToSetupPose();
		SendMessage ("checkChangeHpLess");
		// bat dau phat animation cham diem
		StopCoroutine ("activeAttack");
		StartCoroutine ("activeAttack");
	}

	public void checkAllActive(){
		base.checkAllActive ();
		// Following is allowed only while no shot is in progress and the state does not report the
		// attack animation.
		if (!isBanLuoi && !skeletonAnimation.state.ToString().Equals (attackAnimation)) {
			isUpdateFollowTarget = true;
		} else {
			isUpdateFollowTarget = false;
		}
		if (skeletonAnimation.state.ToString().Equals (hit1Animation)) {
			isEnemyHit = true;
		} else {
			isEnemyHit = false;
		}

		// Retraction runs from here once per call, only after UpdateLocal has finished the
		// extension.
		if (isUpdateThuLuoi) {
			diChuyenVeLuoi ();
		}
	}

	public void enemyFollowTarget(){
		base.enemyFollowTarget ();
		if (targetFollow != null) {
			if (!skeletonAnimation.state.ToString().Equals (moveAnimation)) {
				skeletonAnimation.state.SetAnimation (0, moveAnimation, true);
				skeletonAnimation.skeleton.SetToSetupPose();
				SendMessage ("checkChangeHpLess");
			}

			#region tinh khoang cach follow
			tXFollow = targetFollow.position.x - transform.position.x;
			tYFollow = targetFollow.position.y - transform.position.y;
			// Beyond kcLaoVao horizontally the enemy moves only along x; e.g. with kcLaoVao 50 and
			// tX 80, tY becomes 0.
			if (Mathf.Abs (tXFollow) > kcLaoVao) {
				tYFollow = 0;
			}
			// Keeps the sum in the divisions below from being zero when the enemy stands exactly
			// on the target.
			if (tXFollow == 0 && tYFollow == 0) {
				return;
			}
			// h and v are the x and y shares of the summed distance, so |h|+|v| is 1; e.g. tX 30,
			// tY -10 gives h 0.75 and v -0.25.
			hFollow = tXFollow / (Mathf.Abs (tXFollow) + Mathf.Abs (tYFollow));
			vFollow = tYFollow / (Mathf.Abs (tXFollow) + Mathf.Abs (tYFollow));


			// A target to the right gives x scale -1; h of exactly 0 keeps the current facing.
			if (hFollow > 0) {
				transform.localScale = new Vector3 (-1f, 1f, 1f);
			} else if (hFollow < 0) {
				transform.localScale = new Vector3 (1f, 1f, 1f);
			}
			transform.Translate (hFollow * moveSpeed * Time.deltaTime, vFollow * moveSpeed * Time.deltaTime, vFollow * moveSpeed * Time.deltaTime);
			#endregion

		}
	}
	
	public void enemyHit(){
		base.enemyHit ();
		// During a shot the hit reaction is skipped and the shot continues.
		if (!isBanLuoi) {
			skeletonAnimation.state.SetAnimation (0, hit1Animation, false);
			// boneLuoi is set only once banLuoi has run, so an enemy that never shot skips the
			// bone reset.
			if(boneLuoi!=null){
				boneLuoi.x = 0;
				boneLuoi.y = 0;
				skeletonAnimation.Update();
			}
			skeletonAnimation.skeleton.SetToSetupPose ();
			SendMessage ("checkChangeHpLess");

			StopCoroutine ("banLuoi");
			boBanLuoi ();
			isBanLuoi = false;
		}
		
	}

	public void enemyDie(){
		base.enemyDie ();
		// Integer Random.Range leaves out the upper bound, giving 1, 2 or 3.
		switch (Random.Range(1,4)) {
		case 1:
			skeletonAnimation.state.SetAnimation (0, Die1Animation, false);
			break;
		case 2:
			skeletonAnimation.state.SetAnimation (0, Die2Animation, false);
			break;
		case 3:
			skeletonAnimation.state.SetAnimation (0, Die3Animation, false);
			break;
		default:
			skeletonAnimation.state.SetAnimation (0, Die1Animation, false);
			break;
		}
		if(boneLuoi!=null){
		boneLuoi.x = 0;
		boneLuoi.y = 0;
		skeletonAnimation.Update();
		}
		skeletonAnimation.skeleton.SetToSetupPose();
		SendMessage ("checkChangeHpLess");
		isEnemyDie = true;

		StopCoroutine ("banLuoi");
		boBanLuoi ();
		isBanLuoi = false;

		StopCoroutine ("activeAttack");
	}
	
	
	IEnumerator activeAttack()
	{
		yield return new WaitForSeconds (0.1f);
		colliderAttack.SetActive(true);
		isHitWaitRemove = true;

		SoundManager.Instance.e5attack();

		// The collider stays on until isHitWaitRemove turns false, checked once per physics step.
		while (isHitWaitRemove) {
			yield return new WaitForFixedUpdate();
		}

		removeColliderAttack ();
	}
	
	
	private void removeColliderAttack(){
		colliderAttack.SetActive(false);
	}

	public void checkChangeHpLess(){
		base.checkChangeHpLess ();
		if (motaChinhMinh.hp <= (motaChinhMinh.maxHp / 2)) {
			skeletonAnimation.skeleton.SetAttachment (heatSlot, heatAttachment);
		}
	}

	private void tinhTocDoLuoi(){
		// The reach stops short of the target by widthVatThe; the vertical gap keeps its sign and
		// is subtracted from the bone's y later.
		wKcLuoi = Mathf.Abs (targetFollow.position.x - transform.position.x) - motaChinhMinh.widthVatThe;
		hKcLuoi = targetFollow.position.y - transform.position.y;
	}
	
	IEnumerator banLuoi()
	{
		isBanLuoi = true; 
		boneLuoi = skeletonAnimation.skeleton.FindBone ("bone6");
		// The bone's local position now is the rest point that both extension and retraction
		// offset from.
		xBeginLuoi = boneLuoi.x;
		yBeginLuoi = boneLuoi.y;
		yield return new WaitForSeconds (timeTruDiLuoi);
		tinhTocDoLuoi ();
		animLuoi = skeletonAnimation.state.GetCurrent (0);
		skeletonAnimation.UpdateLocal += UpdateLocal;
	}

	private void boBanLuoi(){
		skeletonAnimation.UpdateLocal -= UpdateLocal;
	}
	
	public void UpdateLocal (SkeletonRenderer skeletonRenderer) {
		// kc - keo = cay qua di
		boneLuoi.x = xBeginLuoi+wKcLuoi*((animLuoi.lastTime - timeTruDiLuoi)/(animLuoi.endTime - timeTruDiLuoi));
		boneLuoi.y = yBeginLuoi-hKcLuoi*((animLuoi.lastTime - timeTruDiLuoi)/(animLuoi.endTime - timeTruDiLuoi));
		// Once lastTime passes endTime the bone is snapped to full reach and retraction starts
		// from the enemy's current position.
		if((animLuoi.lastTime/animLuoi.endTime)>1){
			boBanLuoi();
			boneLuoi.x = xBeginLuoi+wKcLuoi;
			boneLuoi.y = yBeginLuoi-hKcLuoi;
			timeMoveDen = 1;
			isUpdateThuLuoi=true;
			xEnemyStartThuVe = transform.position.x;
			yEnemyStartThuVe = transform.position.y;
		} 
	}

	private void diChuyenVeLuoi(){
		// At 5 per second the value falls from 1 to 0 in about 0.2 s.
		timeMoveDen-=Time.deltaTime*5;
		if (timeMoveDen < 0) {
			timeMoveDen = 0;
			isBanLuoi = false;
			isUpdateThuLuoi = false;
		}
		boneLuoi.x =  xBeginLuoi+wKcLuoi*timeMoveDen;
		boneLuoi.y = yBeginLuoi-hKcLuoi*timeMoveDen;
		
		// dich chuyen enemy*dieu khien theo luoi
		if (transform.localScale.x > 0) {
			transform.Translate (-wKcLuoi*(Time.deltaTime*5), 
			                                  hKcLuoi*(Time.deltaTime*5),
			                                  hKcLuoi*(Time.deltaTime*5));
		} else {
			transform.Translate (wKcLuoi*(Time.deltaTime*5), 
			                                  hKcLuoi*(Time.deltaTime*5),
			                                  hKcLuoi*(Time.deltaTime*5));
		}
	}
}
