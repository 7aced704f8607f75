/*
 * Controls a Spine-animated enemy that walks toward targetFollow and shoots projectiles at it.
 * checkAllActive permits following only while isActiveAttack is set and the attack animation is
 * not reported. enemyActtack restarts the activeAttack coroutine, which turns the enemy to face
 * the target, sends actionAttack, and after 0.38 s spawns the bulletE6 prefab from Resources under
 * MainGamePlay.Instance.parentGamePlay. The bullet's rotation comes from changeGocBan and its
 * MotaVatThe takes this enemy's damage index. Each animation change is followed by SetToSetupPose
 * and a checkChangeHpLess message so the half-health attachment survives the reset.
 */
using UnityEngine;
using System.Collections;

public class E6 : AbstractEnemy {
	[SpineAnimation("","")]public string idleAnimation;
	[SpineAnimation("","")]public string attackAnimation;
	[SpineAnimation("","")]public string moveAnimation;
	[SpineAnimation("","")]public string hit1Animation;
	[SpineAnimation("","")]public string Die1Animation;
	[SpineAnimation("","")]public string Die2Animation;
	[SpineAnimation("","")]public string Die3Animation;
	[SpineAnimation("","")]public string Die4Animation;
	
	[SpineSlot("","")]public string heatSlot;
	[SpineAttachment(true,false,false,"","")]public string heatAttachment;

	/// <summary>
	/// Spawn reference point for bullets; the bullet appears 10 units above it and the aim is taken
	/// from 65 units below it.
	/// </summary>
	public Transform toaDoStartBan;

	#region tinh khoang cach follow
	private float hFollow;
	private float vFollow;
	private float tXFollow;
	private float tYFollow;
	#endregion

	public void setStartEnemy(){
		
	}
	
	public void resetEnemy(){
		base.resetEnemy ();
		skeletonAnimation.state.SetAnimation (0, moveAnimation, false);
		skeletonAnimation.skeleton.SetToSetupPose();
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
		if (!skeletonAnimation.state.ToString().Equals (attackAnimation) && isActiveAttack) {
			isUpdateFollowTarget = true;
		} else {
			isUpdateFollowTarget = false;
		}
		if (skeletonAnimation.state.ToString().Equals (hit1Animation)) {
			isEnemyHit = true;
		} else {
			isEnemyHit = false;
		}
	}
	
	public void enemyFollowTarget(){
		if (targetFollow != null) {
			base.enemyFollowTarget ();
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
		skeletonAnimation.state.SetAnimation (0, hit1Animation, false);
		skeletonAnimation.skeleton.SetToSetupPose();
		SendMessage ("checkChangeHpLess");
	}
	
	public void enemyDie(){
		base.enemyDie ();
		// Integer Random.Range leaves out the upper bound, giving 1 to 4.
		switch (Random.Range(1,5)) {
		case 1:
			skeletonAnimation.state.SetAnimation (0, Die1Animation, false);
			break;
		case 2:
			skeletonAnimation.state.SetAnimation (0, Die2Animation, false);
			break;
		case 3:
			skeletonAnimation.state.SetAnimation (0, Die3Animation, false);
			break;
		case 4:
			skeletonAnimation.state.SetAnimation (0, Die4Animation, false);
			break;
		default:
			skeletonAnimation.state.SetAnimation (0, Die1Animation, false);
			break;
		}
		skeletonAnimation.skeleton.SetToSetupPose();
		SendMessage ("checkChangeHpLess");
		isEnemyDie = true;
		StopCoroutine ("activeAttack");
	}
	
	
	IEnumerator activeAttack()
	{

		// Facing is set once at the start of the attack from the current target position; the
		// enemy does not turn during the 0.38 s wait.
		tXFollow = targetFollow.position.x - transform.position.x;
		tYFollow = targetFollow.position.y - transform.position.y;
		hFollow = tXFollow / (Mathf.Abs (tXFollow) + Mathf.Abs (tYFollow));
		vFollow = tYFollow / (Mathf.Abs (tXFollow) + Mathf.Abs (tYFollow));
		if (hFollow > 0) {
			transform.localScale = new Vector3 (-1f, 1f, 1f);
		} else if (hFollow < 0) {
			transform.localScale = new Vector3 (1f, 1f, 1f);
		}

		SendMessage ("actionAttack");
		// The bullet is created this long after actionAttack is sent.
		yield return new WaitForSeconds (0.38f);
		SoundManager.Instance.e6attack();
		GameObject bulletOb = Instantiate(Resources.Load("ItemEnemy/bulletE6")) as GameObject;
		bulletOb.transform.parent = MainGamePlay.Instance.parentGamePlay;
		bulletOb.transform.position = new Vector3(toaDoStartBan.position.x,toaDoStartBan.position.y+10,
		                                          transform.position.z);
		// The angle, speed and damage index are set only if a target still exists after the wait.
		if (targetFollow != null) {
			// Vector runs from the target to the aim point; e.g. aim point (100,200) and target
			// (0,135) give dx 100 and dy 200-65-135 = 0, so the angle is 0°.
			float goc = changeGocBan(toaDoStartBan.position.x-targetFollow.position.x,
			                         toaDoStartBan.position.y-65-targetFollow.position.y);
			MoveScript moveScipt = bulletOb.GetComponent<MoveScript>();
			// A negative speed is paired with an angle that points from the target toward the aim
			// point.
			moveScipt.moveSpeed = -250;
			bulletOb.transform.rotation = Quaternion.Euler (0,0,goc);
			MotaVatThe motaVT = bulletOb.GetComponent<MotaVatThe>();
			motaVT.indexDam = motaAttackCuaMinh.indexDam;
		}
	}
	
	private float changeGocBan(float kc2Object,float kcDoCao2Object){
		// Atan2 takes y first and returns radians in -π..π, converted here to -180..180 degrees
		// for the z rotation.
		float goc = Mathf.Atan2(kcDoCao2Object, kc2Object) * 180 / Mathf.PI;
		return goc;
	}
	
	void AttackWeapon(float goc,float xTile, float yTile){
		
	}
	
	private void removeColliderAttack(){
		colliderAttack.SetActive(false);
	}
	
	public void checkChangeHpLess(){
		base.checkChangeHpLess ();
		// The attachment changes once hp is at or below half of maxHp, e.g. 50 or less for a maxHp
		// of 100.
		if (motaChinhMinh.hp <= (motaChinhMinh.maxHp / 2)) {
			skeletonAnimation.skeleton.SetAttachment (heatSlot, heatAttachment);
		}
	}
}
