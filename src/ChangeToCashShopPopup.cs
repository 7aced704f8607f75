using UnityEngine;

/// <summary>
/// Tells the player he lacks gems (or coins) and takes him to the cash shop.
/// </summary>
public class ChangeToCashShopPopup : MonoBehaviour {
	public ShopScreenControlScript controlScript;
	public tk2dTextMesh textMessage;

	public void show (bool isGem) {
		gameObject.SetActive (true);
		textMessage.text = isGem ? "Not enough gems!" : "Not enough coins!";
	}

	public void goCashShop () {
		gameObject.SetActive (false);
		controlScript.showCashShop ();
	}

	public void close () {
		gameObject.SetActive (false);
	}
}
