/*
 * Keeps one-time flags in PlayerPrefs through a lazily made single instance: each setter writes 1
 * under its own key and saves at once, and each getter compares that key with 1. An unwritten key
 * reads as 0, so every flag starts false, and nothing here clears one.
 */
using UnityEngine;

/// <summary>
/// One-time flags (first packs, the first-buy offer, the tutorial), each a PlayerPrefs int set to 1.
/// </summary>
public class Prefs
{
	static Prefs instance;

	public static Prefs Instance ()
	{
		if (instance == null)
			instance = new Prefs ();
		return instance;
	}

	bool isSet (string key)
	{
		return PlayerPrefs.GetInt (key) == 1;
	}

	void set (string key)
	{
		PlayerPrefs.SetInt (key, 1);
		// Saving on every set keeps a flag even if the app quits right afterwards.
		PlayerPrefs.Save ();
	}

	public bool isHadBuyFirstPack () { return isSet ("hadBuyFirstPack"); }
	public void setHadBuyFirstPack () { set ("hadBuyFirstPack"); }
	public bool isHadBuyFirstSpecialPack1 () { return isSet ("hadBuyFirstSpecialPack1"); }
	public void setHadBuyFirstSpecialPack1 () { set ("hadBuyFirstSpecialPack1"); }
	public bool isHadAppearBuyFirstPack () { return isSet ("hadAppearBuyFirstPack"); }
	public void setHadAppearBuyFirstPack () { set ("hadAppearBuyFirstPack"); }
	public bool isHadFinishTutorInGame () { return isSet ("hadFinishTutorInGame"); }
	public void setHadFinishTutorInGame () { set ("hadFinishTutorInGame"); }
}
