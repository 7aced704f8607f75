/*
 * Generates and reads per-day campaign settings as JSON. createData writes days 1 to 30, each with
 * four goal values, coin and gem rewards and a cumulative list of zombie ids. getData loads one
 * day's file through Resources and rebuilds a ModelConfigCampaign, including the zombie id list.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;
using SimpleJSON;

class ControlConfigCampaign {

	public static bool isCreateData = true;
	
	public static int numb = 30; 

	/***
	 * Gọi hàm này 1 lần để khởi tạo lại file json
	 * */
	public static void createData ()
	{
		if (isCreateData) {

			// One list is shared and grown between calls, so each day's file holds every id added
			// so far: day 1 gets [1], day 2 gets [1, 2].
			List<int> idZombies=  new List<int>(new int[]{
				1
			});

			writeData (1, 10, 10, 10, 10, 5000, 1, idZombies);
			idZombies.Add (2);
			writeData (2, 15, 15, 15, 15, 7000, 1, idZombies);
			idZombies.Add (3);
			writeData (3, 20, 20, 20, 20, 9000, 1, idZombies);
			idZombies.Add (4);
			writeData (4, 25, 25, 25, 25, 11000, 1, idZombies);
			idZombies.Add (5);
			writeData (5, 30, 30, 30, 30, 13000, 1, idZombies);
			idZombies.Add (6);
			writeData (6, 35, 35, 35, 35, 15000, 1, idZombies);
			idZombies.Add (7);
			writeData (7, 40, 40, 40, 40, 17000, 1, idZombies);
			idZombies.Add (8);
			writeData (8, 45, 45, 45, 45, 19000, 1, idZombies);
			// Day 9 is written before 9 is added, so days 8 and 9 both list ids 1 to 8; from day
			// 10 on the list is 1 to 9.
			writeData (9, 50, 50, 50, 50, 21000, 1, idZombies);
			idZombies.Add (9);	
			writeData (10, 55, 55, 55, 55, 23000, 1, idZombies);
			writeData (11, 60, 60, 60, 60, 25000, 1, idZombies);
			// Days 12 to 30 follow a formula: day 12 gives four goals of (12 + 1) × 5 = 65 and a
			// coin reward of 3000 + 12 × 2000 = 27000; day 30 gives 155 and 63000.
			for (int i = 12; i < 31; i++) {
				writeData (i, (i + 1) * 5, (i + 1) * 5, (i + 1) * 5, (i + 1) * 5, 3000+i*2000, 1, idZombies);
			}
		}
	}

	public static void writeData (int day, int timeSurvival, int killExtermenate, int waveInDefense, int timeFinishMap, int coinReward, int gemReward, List<int> idZombie)
	{
		JSONClass item = new JSONClass ();
		item ["day"].AsInt = day;
		item ["timeSurvival"].AsInt = timeSurvival;
		item ["killExtermenate"].AsInt = killExtermenate;
		item ["waveInDefense"].AsInt = waveInDefense;
		item ["timeFinishMap"].AsInt = timeFinishMap;
		item ["coinReward"].AsInt = coinReward;
		item ["gemReward"].AsInt = gemReward;

		for (int i = 0; i < idZombie.Count; i++) {
			// Index -1 appends a new element to the zombie array, so ids are stored as objects in
			// list order.
			item ["zombie"][-1]["id"].AsInt = idZombie [i];
		}

		
		File.WriteAllText (Environment.CurrentDirectory + "/Assets/MainCode/Resources/JSON/Campaign/" + day + ".json", item.ToString ());
	}

	/**
	 * Lây ra thông tin của Campaign
	 * */
	public static ModelConfigCampaign getData (int id)
	{
		string jsonString = (Resources.Load ("JSON/Campaign/" + id) as TextAsset).text;
		JSONNode node = JSON.Parse (jsonString);
		int day = node ["day"].AsInt;
		int timeSurvival = node ["timeSurvival"].AsInt;
		int killExtermenate = node ["killExtermenate"].AsInt;
		int waveInDefense = node ["waveInDefense"].AsInt;
		int timeFinishMap = node ["timeFinishMap"].AsInt;
		int coinReward = node ["coinReward"].AsInt;
		int gemReward = node ["gemReward"].AsInt;
		// Rebuilds the ids in the order they were written.
		JSONArray array = node ["zombie"].AsArray;
		List<int> zombies = new List<int> ();
		for (int i = 0; i < array.Count; i++) {
			zombies.Add (array [i] ["id"].AsInt);
		}
		ModelConfigCampaign modelCampaign = new ModelConfigCampaign (day,timeSurvival, killExtermenate, waveInDefense, timeFinishMap,coinReward,gemReward, zombies);
		return modelCampaign;
	}

}
