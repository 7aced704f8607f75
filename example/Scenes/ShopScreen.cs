/*
 * Builds the shop screen. It creates the sound manager and the ad controller, then the
 * ShopScreenControlScript that the gun shop, the unlock popup's shop, the cash-shop register and
 * the change popup all refer to. Each panel is filled in before being switched off, and the
 * control script receives its shop and popup references last. ShopChild and ShopText place every
 * child at world coordinates, not relative to its parent.
 */
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// The shop screen as the Unity scene holds it: the sound, the store/ad controller, the message and
	/// free-gold popups, the gun shop with its guns and the unlock-early popup, the cash shop (closed
	/// until `send ShopScreen showCashShop`) with its seven packs and the first-buy offer.
	/// </summary>
	public static void BuildShopScreen()
	{
		// The music source is added before the sound source, so it is the object's first
		// AudioSource.
		GameObject sound = new GameObject("SoundManager");
		SoundManager soundManager = sound.AddComponent<SoundManager>();
		soundManager.audioMusic = sound.AddComponent<AudioSource>();
		soundManager.audioSound = sound.AddComponent<AudioSource>();

		new GameObject("AdMobControllers").AddComponent<AdMobControllers>();

		// This is created first because the gun shop, the change popup and the cash shop's
		// register component all take it as their control script.
		ShopScreenControlScript control = new GameObject("ShopScreen").AddComponent<ShopScreenControlScript>();

		MessagePopupManager message = new GameObject("MessagePopup").AddComponent<MessagePopupManager>();
		// The text, wait icon and OK button are children of MessageBox. Deactivating MessageBox
		// hides them all while the MessagePopup root stays active.
		message.popup = ShopChild("MessageBox", message.transform, 640, 360);
		message.textMessage = ShopText("MessageText", message.popup.transform, 640, 380, "");
		message.iconWait = ShopChild("MessageWait", message.popup.transform, 640, 320);
		message.btnOk = ShopChild("MessageOk", message.popup.transform, 640, 300);
		message.popup.SetActive(false);

		ControlPopupQCVideo video = new GameObject("PopupQCVideo").AddComponent<ControlPopupQCVideo>();
		video.textPopup = ShopText("PopupQCVideoText", video.transform, 640, 380, "");
		video.btnWatch = ShopChild("PopupQCVideoWatch", video.transform, 640, 300);

		// Gun shop: the chosen gun, one ItemGun per gun of the table, the unlock-early popup.
		ControlGunShop gunShop = new GameObject("GunShop").AddComponent<ControlGunShop>();
		gunShop.controlScript = control;
		gunShop.imageSung = ShopChild("GunShopImage", gunShop.transform, 900, 450).AddComponent<tk2dSprite>();
		gunShop.nameSung = ShopText("GunShopName", gunShop.transform, 900, 350, "");
		gunShop.stateSung = ShopText("GunShopState", gunShop.transform, 900, 300, "");
		// The array slot is id - 1. Item id sits at x = 100 + 50·id, so gun 1 is at 150 and gun 13
		// is at 750, and it shows sprite "gun" + id.
		gunShop.listItemGun = new ItemGun[13];
		for (int id = 1; id <= 13; id++) {
			ItemGun item = ShopChild("ItemGun" + id, gunShop.transform, 100 + 50 * id, 150).AddComponent<ItemGun>();
			item.id = id;
			item.imageGun = item.gameObject.AddComponent<tk2dSprite>();
			item.imageGun.SetSprite("gun" + id);
			gunShop.listItemGun[id - 1] = item;
		}
		UnlockEarlyPopup unlock = new GameObject("UnlockEarlyPopup").AddComponent<UnlockEarlyPopup>();
		unlock.controlGunShop = gunShop;
		unlock.imageSung = ShopChild("UnlockEarlyImage", unlock.transform, 640, 450).AddComponent<tk2dSprite>();
		unlock.nameSung = ShopText("UnlockEarlyName", unlock.transform, 640, 400, "");
		unlock.cost = ShopText("UnlockEarlyCost", unlock.transform, 680, 250, "");
		unlock.iconCost = ShopChild("UnlockEarlyIconCost", unlock.transform, 640, 250).AddComponent<tk2dSprite>();
		// The three stat bars for the gun's damage, weight and fire rate are clipped sprites.
		unlock.damageOld = ShopChild("UnlockEarlyDamage", unlock.transform, 640, 350).AddComponent<tk2dClippedSprite>();
		unlock.weightOld = ShopChild("UnlockEarlyWeight", unlock.transform, 640, 320).AddComponent<tk2dClippedSprite>();
		unlock.fRateOld = ShopChild("UnlockEarlyFireRate", unlock.transform, 640, 290).AddComponent<tk2dClippedSprite>();
		gunShop.unlockEarlyPopup = unlock;
		unlock.gameObject.SetActive(false);

		ChangeToCashShopPopup change = new GameObject("ChangeToCashShopPopup").AddComponent<ChangeToCashShopPopup>();
		change.controlScript = control;
		change.textMessage = ShopText("ChangeToCashShopText", change.transform, 640, 360, "");
		change.gameObject.SetActive(false);

		// Cash shop: the seven packs of AdMobControllers.exeBuySuccess and the first-buy offer.
		GameObject cashShop = new GameObject("CashShop");
		ControlCashShop controlCashShop = cashShop.AddComponent<ControlCashShop>();
		cashShop.AddComponent<RegisControlShopScriptComponent>().shopControl = control;
		// The offer comes from a prefab registered under "Prefabs/FirstBuyAdModel" and is kept on
		// the cash shop, not placed under it.
		GameObject offer = EngineHost.Prefab("Prefabs/FirstBuyAdModel", "FirstBuyAdModel");
		offer.AddComponent<tk2dTextMesh>().text = "First purchase bonus: 5,000,000 coins, 2 mechs of each kind, 5 Power, 5 Speed, 5 Def and a hero";
		controlCashShop.FirstBuyAdModel = offer;
		string[] packs = { "300,000 coins", "2,000,000 coins", "6,300,000 coins", "70 gems", "400 gems", "1000 gems", "Special pack: 300 gems and 300,000 coins" };
		// Pack id 1..7 reads its label from packs[id - 1] and sits at x = 150·id, so the packs
		// span x 150 to 1050.
		for (int id = 1; id <= 7; id++) {
			GameObject go = ShopChild("ItemCashShop" + id, cashShop.transform, 150 * id, 400);
			ItemCashShop item = go.AddComponent<ItemCashShop>();
			item.id = id;
			item.name = packs[id - 1];
			go.AddComponent<tk2dSprite>().SetSprite("pack" + id);
			go.AddComponent<BoxCollider>();
			go.AddComponent<tk2dTextMesh>().text = packs[id - 1];
		}
		// The cash shop is switched off only after its packs are built, so each item is set up
		// while active.
		cashShop.SetActive(false);

		// These references are assigned last, once every panel they point to exists.
		control.gunShop = gunShop.gameObject;
		control.cashShop = cashShop;
		control.changeToCashShopPopup = change;
	}

	/// <summary>
	/// This sets the world position after parenting. For example, MessageText under MessageBox at
	/// (640, 360) lands at world (640, 380), which is local (0, 20).
	/// </summary>
	static GameObject ShopChild(string name, Transform parent, float x, float y)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.position = new Vector3(x, y, 0);
		return go;
	}

	/// <summary>
	/// This is a text mesh on a ShopChild at the same world position, with its text set
	/// immediately.
	/// </summary>
	static tk2dTextMesh ShopText(string name, Transform parent, float x, float y, string text)
	{
		tk2dTextMesh mesh = ShopChild(name, parent, x, y).AddComponent<tk2dTextMesh>();
		mesh.text = text;
		return mesh;
	}
}
