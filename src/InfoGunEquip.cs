/*
 * Loads the gun table from the data/infoGuns text asset when its object awakes and keeps it in
 * listInfoGun, which other code reads through the static Instance. Each element of the elementGuns
 * array becomes one InfoItemGun with stats, bullet and effect offsets, collider center and size,
 * and a TYPE_GUN picked by matching the name against the strings in InfoSung. Because loading
 * happens in Awake, the list is filled before the Start methods of objects in the same scene run.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleJSON;
using System;

public class InfoGunEquip : MonoBehaviour
{

	private static InfoGunEquip instance;

	/// <summary>
	/// Logs an error and returns null when no instance has awoken yet, so callers that run that
	/// early must check for null.
	/// </summary>
	public static InfoGunEquip Instance {
		get {
			if (instance == null) {
				Debug.LogError ("MainGamePlay instance does not exist");
				return null;
			}
			return instance;
		}
	}

	public List<InfoItemGun> listInfoGun = new List<InfoItemGun> ();

	void Awake ()
	{
		// A newer component replaces the older one: the old object is destroyed and this one
		// becomes the instance, with its own freshly loaded list.
		if (instance != null) {
			Destroy (instance.gameObject);
		}
		instance = this;
		setupInfoGuns ();
	}
	// Use this for initialization
	void Start ()
	{
	
	}

	// Update is called once per frame
	void Update ()
	{
	
	}

	/**
	 * Setup Thông tin của sung theo danh sách
	 * */
	void setupInfoGuns ()
	{
		string strJson = (Resources.Load ("data/infoGuns") as TextAsset).text;
		JSONNode node = JSON.Parse (strJson);
		JSONArray listNodeArray = node ["elementGuns"].AsArray;
		for (int i = 0; i < listNodeArray.Count; i++) {
			InfoItemGun infoItemGun = new InfoItemGun ();
			infoItemGun.name = listNodeArray [i] ["name"];
			infoItemGun.effect = listNodeArray [i] ["effect"];
			infoItemGun.speedBullet = listNodeArray [i] ["speedBullet"].AsFloat;
			// The JSON key tocDoBan feeds the field tocDoBan1S.
			infoItemGun.tocDoBan1S = listNodeArray [i] ["tocDoBan"].AsFloat;
			infoItemGun.tamBan = listNodeArray [i] ["tamBan"].AsInt;
			infoItemGun.timeWaitFire = listNodeArray [i] ["timeWaitFire"].AsFloat;
			infoItemGun.xStartBullet = listNodeArray [i] ["xStartBullet"].AsFloat;
			infoItemGun.yStartBullet = listNodeArray [i] ["yStartBullet"].AsFloat;
			infoItemGun.xStartEffect = listNodeArray [i] ["xStartEffect"].AsFloat;
			infoItemGun.yStartEffect = listNodeArray [i] ["yStartEffect"].AsFloat;
			infoItemGun.nameSourceBullet = listNodeArray [i] ["nameSourceBullet"];
			infoItemGun.isSungManh = listNodeArray [i] ["isSungManh"].AsBool;
			infoItemGun.isHaveBullet = listNodeArray [i] ["isHaveBullet"].AsBool;
			// The sub-object is serialized and parsed again; the vector is set only when parsing
			// returns a node, otherwise the field stays at Vector3.zero.
			JSONNode nodeCenterBodyCollider = JSON.Parse (listNodeArray [i] ["centerBodyCollider"].ToString ());
			if (nodeCenterBodyCollider != null) {
				infoItemGun.centerBodyCollider = new Vector3 (nodeCenterBodyCollider ["x"].AsFloat, nodeCenterBodyCollider ["y"].AsFloat, nodeCenterBodyCollider ["z"].AsFloat);
			}
			JSONNode nodeSizeBodyCollider = JSON.Parse (listNodeArray [i] ["sizeBodyCollider"].ToString ());
			if (nodeSizeBodyCollider != null) {
				infoItemGun.sizeBodyCollider = new Vector3 (nodeSizeBodyCollider ["x"].AsFloat, nodeSizeBodyCollider ["y"].AsFloat, nodeSizeBodyCollider ["z"].AsFloat);
			}
			// Names must match the InfoSung strings exactly, since Equals is case-sensitive; a
			// name that matches none leaves typeGun at its default, the first enum member AK47.
			if (infoItemGun.name.Equals (InfoSung.strAK47)) {
				infoItemGun.typeGun = InfoItemGun.TYPE_GUN.AK47;	
			} else if (infoItemGun.name.Equals (InfoSung.strBasicGun)) {
				infoItemGun.typeGun = InfoItemGun.TYPE_GUN.Basic_gun;	
			} else if (infoItemGun.name.Equals (InfoSung.strDesertS)) {
				infoItemGun.typeGun = InfoItemGun.TYPE_GUN.Desert_Scout;	
			} else if (infoItemGun.name.Equals (InfoSung.strFlameth)) {
				infoItemGun.typeGun = InfoItemGun.TYPE_GUN.Flamethrower;
			} else if (infoItemGun.name.Equals (InfoSung.strGrenadeL)) {
				infoItemGun.typeGun = InfoItemGun.TYPE_GUN.Grenade_launcher;	
			} else if (infoItemGun.name.Equals (InfoSung.strLaserGun)) {
				infoItemGun.typeGun = InfoItemGun.TYPE_GUN.Lasergun;	
			} else if (infoItemGun.name.Equals (InfoSung.strM249)) {
				infoItemGun.typeGun = InfoItemGun.TYPE_GUN.M249;	
			} else if (infoItemGun.name.Equals (InfoSung.strM4A1)) {
				infoItemGun.typeGun = InfoItemGun.TYPE_GUN.M4A1;	
			} else if (infoItemGun.name.Equals (InfoSung.strP90)) {
				infoItemGun.typeGun = InfoItemGun.TYPE_GUN.P90;	
			} else if (infoItemGun.name.Equals (InfoSung.strPPsh41)) {
				infoItemGun.typeGun = InfoItemGun.TYPE_GUN.PPsh_41;	
			} else if (infoItemGun.name.Equals (InfoSung.strRocket)) {
				infoItemGun.typeGun = InfoItemGun.TYPE_GUN.Rocket;	
			} else if (infoItemGun.name.Equals (InfoSung.strShotgun)) {
				infoItemGun.typeGun = InfoItemGun.TYPE_GUN.Shotgun;	
			} else if (infoItemGun.name.Equals (InfoSung.strSniper)) {
				infoItemGun.typeGun = InfoItemGun.TYPE_GUN.Sniper_rifle;	
			}
			// Entries keep the order of the JSON array.
			listInfoGun.Add (infoItemGun);
		}
	}
}
