using UnityEngine;

/// <summary>
/// Hands the cash shop the shop screen's control script.
/// </summary>
public class RegisControlShopScriptComponent : MonoBehaviour {
	public ShopScreenControlScript shopControl;
}
