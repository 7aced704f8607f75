/*
 * Defines the gun name strings used to match gun names from JSON, and builds listSung, a fixed
 * ordering of all thirteen names.
 */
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
	/// Runs once, before listSung is first touched; the const names are compiled into their callers
	/// and do not trigger it. The list order, Basic_gun first and Rocket last, differs from the
	/// declaration order above.
	/// </summary>
	static InfoSung()
	{
		listSung = new List<string> ();
		listSung.Add (strBasicGun);		
		listSung.Add (strShotgun);		
		listSung.Add (strP90);	
		listSung.Add (strPPsh41);	
		listSung.Add (strAK47);
		listSung.Add (strM4A1);
		listSung.Add (strDesertS);
		listSung.Add (strSniper);
		listSung.Add (strLaserGun);
		listSung.Add (strM249);
		listSung.Add (strGrenadeL);
		listSung.Add (strFlameth);
		listSung.Add (strRocket);
	}


	public static List<string> listSung;
}
