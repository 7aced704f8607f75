using UnityEngine;
using System.Collections.Generic;

/*
 * Lưu thông tin sung trong game
 * */
public class InfoSung  {
	
	public const string strAK47 = "AK-47";
	public const string strBasicGun = "Basic_gun";
	public const string strLaserGun = "Lasergun";
	public const string strM4A1 = "M4A1";
	public const string strP90 = "P90";
	public const string strPPsh41 = "PPsh_41";
	public const string strDesertS = "Desert_Scout";
	public const string strFlameth = "Flamethrower";
	public const string strGrenadeL = "Grenade_launcher";
	public const string strM249 = "M249";
	public const string strRocket = "Rocket";
	public const string strShotgun = "Shotgun";
	public const string strSniper = "Sniper_rifle";
	
	/// <summary>
	/// Builds listSung once, on first use of the class; the order of the Add calls is the order of
	/// the list.
	/// </summary>
	static InfoSung()
	{
		List<string> tmpListSung = new List<string> ();
		// These strings must match the "name" values in data/infoGuns exactly, as InfoGunEquip
		// compares them with Equals.
		tmpListSung.Add (strBasicGun);		
		tmpListSung.Add (strShotgun);		
		tmpListSung.Add (strP90);	
		tmpListSung.Add (strPPsh41);	
		tmpListSung.Add (strAK47);
		tmpListSung.Add (strM4A1);
		tmpListSung.Add (strDesertS);
		tmpListSung.Add (strSniper);
		tmpListSung.Add (strLaserGun);
		tmpListSung.Add (strM249);
		tmpListSung.Add (strGrenadeL);
		tmpListSung.Add (strFlameth);
		tmpListSung.Add (strRocket);
		listSung = tmpListSung;
	}


	/// <summary>
	/// The static list is shared and can be changed; every caller sees the same instance.
	/// </summary>
	public static List<string> listSung;
}
