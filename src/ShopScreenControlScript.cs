using UnityEngine;

/// <summary>
/// The shop screen: the gun shop and the cash shop tabs, the popup that sends the player to the
/// cash shop, and the free-gold button.
/// </summary>
public class ShopScreenControlScript : MonoBehaviour {
	public GameObject gunShop;
	public GameObject cashShop;
	public ChangeToCashShopPopup changeToCashShopPopup;

	void Start () {
		LockScene.currentScreen = "ShopScreen";
	}

	public void showGunShop () {
		cashShop.SetActive (false);
		gunShop.SetActive (true);
	}

	public void showCashShop () {
		gunShop.SetActive (false);
		cashShop.SetActive (true);
	}

	public void freeGold () {
		if (ControlPopupQCVideo.isActiveFreeGold) {
			ControlPopupQCVideo.Instance.setTextPopup ("Watch a video to receive 2000 Gold and 1 Gem", true);
		} else {
			ControlPopupQCVideo.Instance.setTextPopup ("No more free gold today", false);
		}
	}
}
