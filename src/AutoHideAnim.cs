using UnityEngine;

/// <summary>
/// A one-shot effect (gun hit, blood, rocket blast): plays its clip at a spot, then hides into
/// MainGamePlay.listEffectGunT.
/// </summary>
public class AutoHideAnim : MonoBehaviour {
	public tk2dSpriteAnimator anim;

	private string nameClip;

	public void startAnim (string nameClip, float x, float y, float z, bool isFlip) {
		this.nameClip = nameClip;
		transform.position = new Vector3(x, y, z);
		transform.localScale = new Vector3(isFlip ? -1 : 1, 1, 1);
		anim.Play(nameClip);
	}

	void Update () {
		if (!anim.IsPlaying(nameClip)) {
			gameObject.SetActive(false);
			MainGamePlay.Instance.listEffectGunT.Add(gameObject);
		}
	}
}
