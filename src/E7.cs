/*
 * Drives one enemy's Spine skeleton. Each state hook calls the AbstractEnemy version first, then
 * sets the animation on track 0, resets the skeleton to its setup pose and sends checkChangeHpLess
 * to re-apply the half-health attachment. checkAllActive reads the current animation to set the
 * follow and hit flags, and enemyFollowTarget moves the enemy toward targetFollow. An attack
 * starts activeAttack, which turns colliderAttack on after a short delay and keeps it on until
 * isHitWaitRemove is cleared elsewhere. Death picks one of four animations and stops that
 * coroutine.
 */
using UnityEngine;
using System.Collections;
using Spine;

public class E7 : AbstractEnemy {
	[SpineAnimation("","")]
	public string idleAnimation;
	[SpineAnimation("","")]
	public string attackAnimation;
	[SpineAnimation("","")]
	public string moveAnimation;
	[SpineAnimation("","")]
	public string hit1Animation;
	[SpineAnimation("","")]
	public string Die1Animation;
	[SpineAnimation("","")]
	public string Die2Animation;
	[SpineAnimation("","")]
	public string Die3Animation;
	[SpineAnimation("","")]
	public string Die4Animation;
	[SpineSlot("","")]
	public string heatSlot;
	[SpineAttachment(true,false,false,"","")]
	public string heatAttachment;
	/// <summary>
	/// Scratch values for enemyFollowTarget: the raw offset to the target and its share along each
	/// axis.
	/// </summary>
	private float hFollow;
	private float vFollow;
	private float tXFollow;
	private float tYFollow;

	public void setStartEnemy(){
	}

	public void resetEnemy(){
		base.resetEnemy();
		skeletonAnimation.state.SetAnimation(0,moveAnimation,false);
		skeletonAnimation.skeleton.SetToSetupPose();
	}

	public void enemyActtack(){
		base.enemyActtack();
		skeletonAnimation.state.SetAnimation(0,attackAnimation,false);
		skeletonAnimation.skeleton.SetToSetupPose();
		// SetToSetupPose restores the default attachments, so checkChangeHpLess has to run after
		// it to put the half-health attachment back.
		SendMessage("checkChangeHpLess");
		// The coroutine is stopped by name before it is started again, so a repeated attack
		// restarts the 0.1 second delay.
		StopCoroutine("activeAttack");
		StartCoroutine("activeAttack");
	}

	public void checkAllActive(){
		base.checkAllActive();
		// The state's string form is compared with the animation name, so following is paused only
		// while the attack animation is current.
		if(!skeletonAnimation.state.ToString().Equals(attackAnimation)){
			isUpdateFollowTarget=true;
		}else{
			isUpdateFollowTarget=false;
		}
		if(skeletonAnimation.state.ToString().Equals(hit1Animation)){
			isEnemyHit=true;
		}else{
			isEnemyHit=false;
		}
	}

	public void enemyFollowTarget(){
		base.enemyFollowTarget();
		if(targetFollow!=null){
			if(!skeletonAnimation.state.ToString().Equals(moveAnimation)){
				skeletonAnimation.state.SetAnimation(0,moveAnimation,true);
				skeletonAnimation.skeleton.SetToSetupPose();
				SendMessage("checkChangeHpLess");
			}
			tXFollow=targetFollow.position.x-transform.position.x;
			tYFollow=targetFollow.position.y-transform.position.y;
			// Beyond kcLaoVao horizontally the vertical offset is dropped, so the enemy closes in
			// along x first. For example, dx=5 and dy=2 with kcLaoVao 3 give h=1 and v=0.
			if(Mathf.Abs(tXFollow)>kcLaoVao){
				tYFollow=0;
			}
			// An enemy sitting exactly on the target has nowhere to move.
			if(tXFollow==0 && tYFollow==0){
				return;
			}
			// The x and y steps are divided by |x|+|y|, so they sum to 1 in absolute value. For
			// example, x=3 and y=1 give h=0.75 and v=0.25.
			hFollow=tXFollow/(Mathf.Abs(tXFollow)+Mathf.Abs(tYFollow));
			vFollow=tYFollow/(Mathf.Abs(tXFollow)+Mathf.Abs(tYFollow));
			// A target to the right flips the x scale to -1. When h is exactly 0 the current
			// facing is kept.
			if(hFollow>0){
				transform.localScale=new Vector3(-1,1,1);
			}else if(hFollow<0){
				transform.localScale=new Vector3(1,1,1);
			}
			transform.Translate(hFollow*moveSpeed*Time.deltaTime,vFollow*moveSpeed*Time.deltaTime,vFollow*moveSpeed*Time.deltaTime);
		}
	}

	public void enemyHit(){
		base.enemyHit();
		skeletonAnimation.state.SetAnimation(0,hit1Animation,false);
		skeletonAnimation.skeleton.SetToSetupPose();
		SendMessage("checkChangeHpLess");
	}

	public void enemyDie(){
		base.enemyDie();
		// The integer overload excludes the upper bound, so this yields 1 to 4, one value per
		// death animation.
		switch(Random.Range(1,5)){
		case 1:
			skeletonAnimation.state.SetAnimation(0,Die1Animation,false);
			break;
		case 2:
			skeletonAnimation.state.SetAnimation(0,Die2Animation,false);
			break;
		case 3:
			skeletonAnimation.state.SetAnimation(0,Die3Animation,false);
			break;
		case 4:
			skeletonAnimation.state.SetAnimation(0,Die4Animation,false);
			break;
		default:
			skeletonAnimation.state.SetAnimation(0,Die1Animation,false);
			break;
		}
		skeletonAnimation.skeleton.SetToSetupPose();
		SendMessage("checkChangeHpLess");
		isEnemyDie=true;
		StopCoroutine("activeAttack");
	}

	#region coroutine
	IEnumerator activeAttack(){
		yield return new WaitForSeconds(0.1f);
		colliderAttack.SetActive(true);
		isHitWaitRemove=true;
		SoundManager.Instance.e7attack();
		// The flag is polled once per physics step, and it is cleared only by other code.
		while(isHitWaitRemove){
			yield return new WaitForFixedUpdate();
		}
		removeColliderAttack();
	}
	#endregion

	private void removeColliderAttack(){
		colliderAttack.SetActive(false);
	}


	public void checkChangeHpLess(){
		base.checkChangeHpLess();
		// The heat attachment is shown at or below half of maxHp. For example, with maxHp 100 it
		// appears from hp 50 down.
		if(motaChinhMinh.hp<=(motaChinhMinh.maxHp/2)){
			skeletonAnimation.skeleton.SetAttachment(heatSlot,heatAttachment);
		}
	}
}
