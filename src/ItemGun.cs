using UnityEngine;

/// <summary>
/// One gun in the gun shop.
/// </summary>
public class ItemGun : MonoBehaviour {
	public int id;
	public tk2dSprite imageGun;
}
