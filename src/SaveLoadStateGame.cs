using UnityEngine;
using System;

/// <summary>
/// The saved game: one DataStateGame kept as JSON under one PlayerPrefs key. It is read once, on
/// the first Instance call; changes stay in memory until Save writes them.
/// </summary>
public class SaveLoadStateGame
{
	const string KEY = "dataStateGame";
	static SaveLoadStateGame instance;

	public DataStateGame dataStateGame;

	public static SaveLoadStateGame Instance ()
	{
		if (instance == null) {
			instance = new SaveLoadStateGame ();
			// No saved game yet: a new game starts from DataStateGame's defaults.
			if (PlayerPrefs.HasKey (KEY))
				instance.dataStateGame = JsonUtility.FromJson<DataStateGame> (PlayerPrefs.GetString (KEY));
			else
				instance.dataStateGame = new DataStateGame ();
		}
		return instance;
	}

	public void Save ()
	{
		PlayerPrefs.SetString (KEY, JsonUtility.ToJson (dataStateGame));
		PlayerPrefs.Save ();
	}
}

/// <summary>
/// The player's progress. Arrays by gun id are indexed id - 1; by hero id, id - 1; items by
/// DataCurrentItemInGame.DATAITEMINGAME.
/// </summary>
[Serializable]
public class DataStateGame
{
	public int currentHeroId = 1;
	public int currentGunIdSelect = 1;
	public int currentGunIdOptionFirst = 1;
	// 0 is an empty gun slot.
	public int currentGunIdOptionSecond = 0;
	public int coinNo;
	public int gemNo;
	public int daySurvive = 1;
	// The day's four missions, each type 1..4 once (ModelConfigCampaign.TYPECAMPAIGN), and which
	// of the four slots are finished.
	public int[] itemCampaignRandomIndex = { 1, 2, 3, 4 };
	public bool[] campaignFinish = new bool[4];
	public bool sound = true;
	public bool music = true;

	// The day of the last check-in, as DateTime ticks (JsonUtility keeps no DateTime).
	public long dayCheckIn = DateTime.Today.Ticks;
	public int missionDoneInday;
	public int zombieKillInDay;
	public int timeSurvivalLiveInEndlessMode;
	public bool freeXoayCoinToday = true;
	public bool freeXoayGemToday = true;
	public bool freeXoayItemToday = true;

	public int soZombieDaGiet;
	public int soLanChet;
	public bool biGietBoiJason;
	public bool biGietBoiBoss;
	public int soLanKillBoss;
	public int soLanKillJason;
	public int soPhutChoiDuocTrongEndlessMode;
	public bool songLaiMotLan;

	public int[] levelGun = new int[ControlConfigGun.numbGun];
	public int[] bulletContain = new int[ControlConfigGun.numbGun];
	public bool[] unlockEarly = new bool[ControlConfigGun.numbGun];
	public bool[] heroIsBought = new bool[ControlConfigHeroes.numbHeroes];

	public int[] noItemOwned = new int[6];
	public int[] listItemSelectInGame = { -1, -1, -1, -1 };
	public bool useAllItem;
	public bool[] nhungPowerUpDaDung = new bool[4];
	public bool usedMesh;

	public DataStateGame ()
	{
		heroIsBought [0] = true;
	}

	public int getLevelGun (int id)
	{
		return levelGun [id - 1];
	}

	public void setCampaignFinish (int i)
	{
		campaignFinish [i] = true;
	}

	public bool isCampaignFinish (int i)
	{
		return campaignFinish [i];
	}

	public void resetCampaignData ()
	{
		campaignFinish = new bool[4];
	}

	/// <summary>
	/// On the first call of a new calendar day the daily counts start again and the three free
	/// spins come back.
	/// </summary>
	public void checkIn ()
	{
		if (dayCheckIn == DateTime.Today.Ticks)
			return;
		dayCheckIn = DateTime.Today.Ticks;
		missionDoneInday = 0;
		zombieKillInDay = 0;
		timeSurvivalLiveInEndlessMode = 0;
		freeXoayCoinToday = freeXoayGemToday = freeXoayItemToday = true;
	}
}
