/*
 * Drives one Spine-animated enemy through appearing, chasing a target, attacking and dying.
 * enemyXuatHien picks a random facing, plays the appearance animation and turns off the body
 * collider, attacking and following. finishXH turns them back on 2 seconds later. An attack starts
 * the activeAttack coroutine, which faces the target, sends actionAttack, and after a delay
 * enables the attack collider until isHitWaitRemove is cleared. hFollow and vFollow hold the last
 * direction, shared by following and attacking.
 */
using UnityEngine;
using Spine;
using Spine.Unity;
using System.Collections;
using System.Collections.Generic;

public class E9 : AbstractEnemy
{

	[SpineAnimation]
	public string idleAnimation;
	[SpineAnimation]
	public string attackAnimation;
	[SpineAnimation]
	public string moveAnimation;
	[SpineAnimation]
	public string hit1Animation;
	[SpineAnimation]
	public string Die1Animation;

	[SpineAnimation]
	public string xuatHienAnimation;


	public void setStartEnemy ()
	{
		enemyXuatHien ();
	}

	public void resetEnemy ()
	{
		base.resetEnemy ();   
	}

	public void enemyActtack ()
	{
		// Attacks are ignored while isActiveAttack is false, as during the appearance phase.
		if (!isActiveAttack) {
			return;
		}
		base.enemyActtack (); 
		skeletonAnimation.state.SetAnimation (0, attackAnimation, false);
		skeletonAnimation.skeleton.SetToSetupPose ();
		SendMessage ("checkChangeHpLess");
		// Stopping by name before restarting keeps one activeAttack running, so a repeated attack
		// restarts its timing instead of stacking.
		StopCoroutine ("activeAttack");
		StartCoroutine ("activeAttack");
	}

	public void checkAllActive ()
	{
		base.checkAllActive ();
		// Following is enabled only when the state's text is not the attack animation, so the
		// enemy holds still mid-attack.
		if (!skeletonAnimation.state.ToString ().Equals (attackAnimation) && isActiveAttack) {
			isUpdateFollowTarget = true;
		} else {
			isUpdateFollowTarget = false;
		}
		if (skeletonAnimation.state.ToString ().Equals (hit1Animation)) {
			isEnemyHit = true;
		} else {
			isEnemyHit = false;
		}
	}

	private float hFollow;
	private float vFollow;
	private float tXFollow, tYFollow;

	public void enemyFollowTarget ()
	{
		base.enemyFollowTarget ();
		if (targetFollow != null) {
			if (!skeletonAnimation.state.ToString ().Equals (moveAnimation)) {
				skeletonAnimation.state.SetAnimation (0, moveAnimation, true);
				skeletonAnimation.skeleton.SetToSetupPose ();
				SendMessage ("checkChangeHpLess");
			}
			tXFollow = targetFollow.position.x - transform.position.x;
			tYFollow = targetFollow.position.y - transform.position.y;
			// Beyond kcLaoVao horizontal distance the vertical offset is dropped, so the
			// horizontal gap closes first.
			if (Mathf.Abs (tXFollow) > kcLaoVao) {
				tYFollow = 0.0f;
			}
			if (tXFollow == 0 && tYFollow == 0) {
				return;
			}
			// Dividing by the sum of absolute offsets makes |h|+|v| equal 1; offset (3, -1) gives
			// h 0.75 and v -0.25, and the x scale becomes -1 because h is positive.
			hFollow = tXFollow / (Mathf.Abs (tXFollow) + Mathf.Abs (tYFollow));
			vFollow = tYFollow / (Mathf.Abs (tXFollow) + Mathf.Abs (tYFollow));
			if (hFollow > 0f) {
				transform.localScale = new Vector3 (-1,1,1);
			} else if (hFollow < 0f) {
				transform.localScale = new Vector3 (1,1,1);
			}

			transform.Translate (hFollow * moveSpeed * Time.deltaTime, vFollow * moveSpeed * Time.deltaTime, vFollow * moveSpeed * Time.deltaTime);
		}
	}

	public void enemyHit ()
	{
		base.enemyHit ();
	}

	public void enemyDie ()
	{
		base.enemyDie ();
		skeletonAnimation.state.SetAnimation (0, Die1Animation, false);
		skeletonAnimation.skeleton.SetToSetupPose ();
		SendMessage ("checkChangeHpLess");

		isEnemyDie = true;
		ConfigGame. setSoLanKillBossTrongGame (1);
		// Stops any running attack coroutine so its delayed sound, shake and collider steps do not
		// run after death.
		StopCoroutine ("activeAttack");
	}

	IEnumerator activeAttack ()
	{
		tXFollow = targetFollow.position.x - transform.position.x;
		tYFollow = targetFollow.position.y - transform.position.y;

		hFollow = tXFollow / (Mathf.Abs (tXFollow) + Mathf.Abs (tYFollow));
		vFollow = tYFollow / (Mathf.Abs (tXFollow) + Mathf.Abs (tYFollow));
		if (hFollow > 0f) {
			transform.localScale = new Vector3 (-1,1,1);
		} else if (hFollow < 0f) {
			transform.localScale = new Vector3 (1,1,1);
		}

		SendMessage ("actionAttack");
		// The 0.8335 s wait holds the sound, camera shake and damage collider back until partway
		// into the attack.
		yield return new WaitForSeconds (0.8335f);
		SoundManager.Instance.bossAttack ();
		CameraShake.Instance.shake = 0.5f;
		colliderAttack.SetActive (true);
		isHitWaitRemove = true;
		// Waits one physics step at a time until other code clears isHitWaitRemove; only then is
		// the collider turned off.
		while (isHitWaitRemove) {
			yield return new WaitForFixedUpdate ();
		}
		removeColliderAttack ();
	}

	void removeColliderAttack ()
	{
		colliderAttack.SetActive (false);
	}

	public void checkChangeHpLess ()
	{
		base.checkChangeHpLess ();
	}

	public void enemyXuatHien ()
	{
		// The integer Random.Range excludes its upper bound, so this yields 0 or 1, giving each
		// facing an equal chance.
		int randomHuong = Random.Range (0, 2);
		if (randomHuong == 0) {
			transform.localScale = new Vector3 (-1, 1, 1);
		} else {
			transform.localScale = new Vector3 (1, 1, 1);
		}
		skeletonAnimation.state.SetAnimation (0, xuatHienAnimation, false);
		skeletonAnimation.skeleton.SetToSetupPose ();
		isActiveAttack = false;
		isUpdateFollowTarget = false;
		colliderBody.SetActive (false);
		// Cancelling first leaves a single pending finishXH, due 2 seconds after the latest call.
		CancelInvoke ("finishXH");
		Invoke ("finishXH", 2);
	}

	IEnumerator actionXuatHien ()
	{
		isActiveAttack = false;
		isUpdateFollowTarget = false;
		colliderBody.SetActive (false);
		while (!skeletonAnimation.state.ToString ().Equals ("<none>") || skeletonAnimation.state.ToString ().Equals (xuatHienAnimation)) {
			yield return null;
		}

		colliderBody.SetActive (true);
		isUpdateFollowTarget = true;
		isActiveAttack = true;
	}

	public void finishXH ()
	{
		colliderBody.SetActive (true);
		isUpdateFollowTarget = true;
		isActiveAttack = true;
	}

}
