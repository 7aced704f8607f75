/*
 * Drives a rocket that MoveBullet moves. On its first trigger contact with an Enemy or Boss_Enemy
 * it removes its moving body and stops moving. It then waits 0.1 seconds, plays a sound and an
 * explosion effect reused from a shared pool or newly loaded, and shakes the camera. It turns on
 * its attack collider for one physics step and destroys itself.
 */
using UnityEngine;

public class BulletRocket : MonoBehaviour {
	void Start () {
	}
	/// <summary>
	/// Wakes the rigidbody on every physics step so it does not stay asleep during flight.
	/// </summary>
	void FixedUpdate() {
		if (GetComponent<Rigidbody>().IsSleeping())
			GetComponent<Rigidbody>().WakeUp();
	}
	public void setupActiveBullet(float x, float y, float z, bool isRight, float speed)
	{
		this.transform.position = new Vector3 (x, y, z);
		this.moveBullet.startMove (isRight, speed);
	}
	private bool isActiveFore;
	public BoxCollider colliderAttack;
	public MoveBullet moveBullet;
	public BoxCollider bodyMove;
	private bool isActive;
	/// <summary>
	/// The effect is taken from the front of listEffectGunT when the list has any, otherwise loaded
	/// from Resources, and is then played at the rocket's position.
	/// </summary>
	private System.Collections.IEnumerator ativeNo() {
		yield return new WaitForSeconds (.1f);
		SoundManager.Instance.gunRocketNo ();
		GameObject effect;
		if (MainGamePlay.Instance.listEffectGunT.Count>0) {
			effect = MainGamePlay.Instance.listEffectGunT[0];
			MainGamePlay.Instance.listEffectGunT.RemoveAt(0);
			effect.SetActive(true);
		}
		else
			effect = Instantiate(Resources.Load ("Effect/EffectGunHit")) as GameObject;
		AutoHideAnim autoHideAnim = effect.GetComponent<AutoHideAnim>();
		autoHideAnim.transform.parent = MainGamePlay.Instance.parentGamePlay;
		autoHideAnim.startAnim("rocketno", this.transform.position.x, this.transform.position.y, this.transform.position.z, true);
		CameraShake.Instance.shakeCamera (0.5f);
		// The attack collider stays on for a single fixed step, so the blast can hit only what
		// overlaps it during that step.
		colliderAttack.enabled = true;
		yield return new WaitForFixedUpdate ();
		colliderAttack.enabled = false;
		Destroy (this.gameObject);
	}
	/// <summary>
	/// Looks for MotaVatThe on the hit object, then on its parent. isActive ensures that several
	/// contacts start only one explosion.
	/// </summary>
	void OnTriggerEnter(Collider col) {
				MotaVatThe mtVT = col.gameObject.GetComponent<MotaVatThe> ();
				if (mtVT == null && col.transform.parent != null) {
						mtVT = col.transform.parent.gameObject.GetComponent<MotaVatThe> ();
				}
	
				if (mtVT != null) {
						switch (mtVT.typeVatThe) {
						case MotaVatThe.TYPE_VATTHE.Enemy:
						case MotaVatThe.TYPE_VATTHE.Boss_Enemy:
								if (!isActive) {
										isActive = true;
										Destroy (bodyMove.gameObject);
										this.moveBullet.enabled = false;
										StartCoroutine ("ativeNo");
								}
								break;
						}
				}
		}
}
