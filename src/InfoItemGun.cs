/*
 * Plain data object for one gun's settings, filled field by field by InfoGunEquip; typeGun is
 * chosen there by matching name against the InfoSung strings.
 */
using UnityEngine;

public class InfoItemGun {

	/// <summary>
	/// This order differs from InfoSung.listSung, so a position in one cannot index the other.
	/// </summary>
	public enum TYPE_GUN{
		AK47,Basic_gun,Lasergun,M4A1,P90,PPsh_41,Desert_Scout,Flamethrower,Grenade_launcher,M249,Rocket,Shotgun,Sniper_rifle
	}
	public TYPE_GUN typeGun;
	public  string name = string.Empty;
	public string effect = string.Empty;
	public bool isSungManh;
	public float timeWaitFire=0.05f;
	public bool isHaveBullet;
	public string nameSourceBullet="Bullets/BulletMachine";
	public float xStartBullet=40f;
	public float yStartBullet=35f;
	public float xStartEffect=130f;
	public float yStartEffect=35f;

	public Vector3 centerBodyCollider;
	public Vector3 sizeBodyCollider;

	public float speedBullet;
	public float tocDoBan1S;
	public int tamBan;
}
