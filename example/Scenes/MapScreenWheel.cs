using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// The map screen's lucky wheel: the map-screen control with its free-spin mark, the popup manager
	/// (`send MapScreenPopupManager showQuaySo`) and the wheel popup QuaySoPopup (`send QuaySoPopup
	/// quayCoin` / `quayGem` / `quayItem`, `close`) with its three wheels of twelve prizes each.
	/// </summary>
	static void BuildWheelPopup()
	{
		MapScreenControlScript map = new GameObject("MapScreenControl").AddComponent<MapScreenControlScript>();
		map.iconQuaySoFree = ShopChild("IconQuaySoFree", map.transform, 1200, 80);
		MapScreenPopupManager popups = new GameObject("MapScreenPopupManager").AddComponent<MapScreenPopupManager>();
		popups.mapScreenControlSript = map;

		GameObject popup = new GameObject("QuaySoPopup");
		QuaySoPopupManager manager = popup.AddComponent<QuaySoPopupManager>();
		popup.AddComponent<CloseBtnMapScreen>().popupManager = popups;
		popups.quaySoPopup = popup;
		manager.controlQuayCoin = BuildWheel(manager, 1, "Coin", 340, "10000",
			new[] { "5000", "6000", "8000", "12000", "15000", "20000", "50000", "200000", "1000000", "1 gem", "2 gems", "5 gems" });
		manager.controlQuayGem = BuildWheel(manager, 2, "Gem", 640, "5",
			new[] { "2 gems", "3 gems", "4 gems", "6 gems", "8 gems", "10 gems", "15 gems", "20 gems", "50 gems", "100 gems", "500 gems", "1000 gems" });
		manager.controlQuayItem = BuildWheel(manager, 3, "Item", 940, "5",
			new[] { "HP", "HP x2", "Armor", "Armor x2", "Attack", "Attack x2", "Speed", "Speed x2", "Melee mech", "Melee mech x2", "Ranged mech", "Ranged mech x2" });
		popup.SetActive(false);
	}

	/// <summary>A wheel: a reel of the prizes from y 660 (beginPoint) down to 60 (endPoint); the prize shows at y 360.</summary>
	static ControlQuaySo BuildWheel(QuaySoPopupManager manager, int cot, string kind, float x, string cost, string[] prizes)
	{
		ControlQuaySo wheel = ShopChild("Quay" + kind, manager.transform, x, 360).AddComponent<ControlQuaySo>();
		wheel.quaySoPopupManager = manager;
		wheel.cot = cot;
		wheel.textCost = cost;
		wheel.btnXoay = ShopChild("BtnQuay" + kind, wheel.transform, x, 30).AddComponent<tk2dSprite>();
		wheel.btnXoay.gameObject.AddComponent<BoxCollider>();
		wheel.textXoay = ShopText("TextQuay" + kind, wheel.transform, x, 10, "");
		QuaySoSection section = ShopChild("Section" + kind, wheel.transform, x, 360).AddComponent<QuaySoSection>();
		section.beginPoint = ShopChild("Begin" + kind, section.transform, x, 660).transform;
		section.endPoint = ShopChild("End" + kind, section.transform, x, 60).transform;
		section.items = new Transform[12];
		for (int i = 0; i < 12; i++)
			section.items[i] = ShopText(kind + "Prize" + (i + 1), section.transform, x, 660 - 50 * i, prizes[i]).transform;
		wheel.section = section;
		return wheel;
	}
}
