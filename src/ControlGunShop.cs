using UnityEngine;

/// <summary>
/// The gun shop: shows the chosen gun and opens the unlock-early popup for a gun.
/// </summary>
public class ControlGunShop : MonoBehaviour {
	public ShopScreenControlScript controlScript;
	public ItemGun[] listItemGun;
	public UnlockEarlyPopup unlockEarlyPopup;
	public tk2dSprite imageSung;
	public tk2dTextMesh nameSung;
	public tk2dTextMesh stateSung;

	void Start () {
		changeGun (listItemGun [ConfigGame.getCurrentGunIdSelect ().id - 1], true, false);
	}

	/// <summary>
	/// Shows item as the chosen gun, unlocked or locked; isSound plays the click.
	/// </summary>
	public void changeGun (ItemGun item, bool isUnlocked, bool isSound) {
		if (isSound) {
			SoundManager.Instance.soundBtnClick ();
		}
		imageSung.SetSprite (item.imageGun.spriteId);
		nameSung.text = ControlConfigGun.getDataGun (item.id).getName ();
		stateSung.text = isUnlocked ? "Unlocked" : "Locked";
	}

	public void showUnlockEarly (int id) {
		unlockEarlyPopup.gameObject.SetActive (true);
		unlockEarlyPopup.setup (listItemGun [id - 1]);
	}
}
