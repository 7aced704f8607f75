/*
 * Runs the attack, follow, hit and die cycle of a Spine-driven enemy, gated by isActiveAttack.
 * When that flag is false, attacks are ignored, checkAllActive turns following off, and hits run
 * only the base handler with no hit animation. An attack sends actionAttack to the GameObject.
 * After 0.1 seconds it plays the sound and enables colliderAttack until isHitWaitRemove is
 * cleared. Death picks one of four animations, reports one kill to ConfigGame and stops the attack
 * coroutine.
 */
using UnityEngine;
using System.Collections;
using Spine;

public class E8 : AbstractEnemy {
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
		// This returns before base.enemyActtack, so an inactive enemy skips the base attack logic
		// as well.
		if(isActiveAttack==false){
			return;
		}
		base.enemyActtack();
		skeletonAnimation.state.SetAnimation(0,attackAnimation,false);
		skeletonAnimation.skeleton.SetToSetupPose();
		// The setup pose resets attachments, so the half-health attachment is re-applied here.
		SendMessage("checkChangeHpLess");
		StopCoroutine("activeAttack");
		StartCoroutine("activeAttack");
	}
	
	public void checkAllActive(){
		base.checkAllActive();
		// An enemy that is not attack-active never follows, whatever animation is playing.
		if(!skeletonAnimation.state.ToString().Equals(attackAnimation) && isActiveAttack){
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
			// Past kcLaoVao horizontally only x is closed, so the move is purely horizontal, for
			// example h=1 and v=0.
			if(Mathf.Abs(tXFollow)>kcLaoVao){
				tYFollow=0;
			}
			if(tXFollow==0 && tYFollow==0){
				return;
			}
			// Dividing by |x|+|y| makes the absolute shares sum to 1. For example, x=-2 and y=2
			// give h=-0.5 and v=0.5.
			hFollow=tXFollow/(Mathf.Abs(tXFollow)+Mathf.Abs(tYFollow));
			vFollow=tYFollow/(Mathf.Abs(tXFollow)+Mathf.Abs(tYFollow));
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
		// The base hit handler has already run, and the animation change is limited to active
		// enemies.
		if(isActiveAttack){
			skeletonAnimation.state.SetAnimation(0,hit1Animation,false);
			skeletonAnimation.skeleton.SetToSetupPose();
			SendMessage("checkChangeHpLess");
		}
	}
	
	public void enemyDie(){
		base.enemyDie();
		// The range yields 1 to 4, one value per death animation.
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
		// One kill is reported each time this method runs.
		ConfigGame.setSoLanKillJasonTrongGame(1);
		StopCoroutine("activeAttack");
	}

	#region coroutine
	IEnumerator activeAttack(){
		// actionAttack goes to every component on this GameObject that defines it, before the
		// delay.
		SendMessage("actionAttack");
		yield return new WaitForSeconds(0.1f);
		SoundManager.Instance.e8attack();
		colliderAttack.SetActive(true);
		isHitWaitRemove=true;
		// The flag is polled each physics step, and it is cleared only by other code.
		while(isHitWaitRemove){
			yield return new WaitForFixedUpdate();
		}
		removeColliderAttack();
	}
	#endregion

	void removeColliderAttack(){
		colliderAttack.SetActive(false);
	}


	public void checkChangeHpLess(){
		base.checkChangeHpLess();
		// The heat attachment appears once hp reaches half of maxHp or less.
		if(motaChinhMinh.hp<=(motaChinhMinh.maxHp/2)){
			skeletonAnimation.skeleton.SetAttachment(heatSlot,heatAttachment);
		}
	}
}
