/*
 * Popup that offers an early gun unlock for gems: setup fills the name, image and price and
 * animates three stat bars, then upgrade spends the gems and records the unlock, or opens the cash
 * shop when gems run short. setup must run first, since upgrade relies on the price and itemGun it
 * sets.
 */
using UnityEngine;
using System.Collections;

public class UnlockEarlyPopup : MonoBehaviour
{

	public tk2dSprite imageSung;
	public tk2dTextMesh cost;
	public tk2dTextMesh nameSung;
	public tk2dClippedSprite damageOld;
	public tk2dClippedSprite fRateOld;
	public tk2dClippedSprite weightOld;
	public ItemGun itemGun;
	public int levelGun;
	public int price;
	public tk2dSprite iconCost;
	Vector3 tmpPosO;
	Vector3 tmpPosN;
	public ControlGunShop controlGunShop;
	Rect rect = new Rect (0, 0, 1, 1);

	public void setup (ItemGun item)
	{
		itemGun = item;
		imageSung.SetSprite (item.imageGun.spriteId);
		ModelConfigGun modelGun = ControlConfigGun.getDataGun (item.id);
		nameSung.text = modelGun.getName ();
		levelGun = SaveLoadStateGame.Instance ().dataStateGame.getLevelGun (item.id);
		price = 0;
		DataCurrentGunUtils data = ConfigGame.getCurrentGunWithId (item.id);
		iconCost.SetSprite ("diamond");
		// Integer division rounds down, so a gem cost of 95 gives a price of 9.
		price = modelGun.getCostGem () / 10;
		StartCoroutine (changeDataBar (damageOld, data.damage / Constants.MAX_DAMAGE_GUN));
		StartCoroutine (changeDataBar (weightOld, data.weight / Constants.MAX_WEIGHT_GUN));
		StartCoroutine (changeDataBar (fRateOld, data.speed / Constants.MAX_FRATE_GUN));
		cost.text = price + "";
	}

	/// <summary>
	/// Grows the clip width from zero toward dest over about one second. The last step can pass t =
	/// 1, so with t = 1.03 the width ends at 1.03 × dest.
	/// </summary>
	IEnumerator changeDataBar (tk2dClippedSprite sprite, float dest)
	{
		Rect r = new Rect (0, 0, 0, 1);
		float t = 0;
		while (t <= 1) {
			t += Time.deltaTime;
			r.width = t * dest;
			sprite.ClipRect = r;
			yield return null;
		}
	}

	public void close ()
	{
		gameObject.SetActive (false);
	}

	public void upgrade ()
	{
		SoundManager.Instance.soundBtnClick ();
		if (ConfigGame.getGem () >= price) {
			ConfigGame.subGem (price);
			// Gun ids count from 1, so id 1 maps to slot 0.
			SaveLoadStateGame.Instance ().dataStateGame.unlockEarly [itemGun.id - 1] = true;
			this.close ();
			controlGunShop.changeGun (itemGun, true, false);
			ConfigGame.Save ();
		} else {
			controlGunShop.controlScript.changeToCashShopPopup.show (true);
			gameObject.SetActive (false);
		}
	}
}
