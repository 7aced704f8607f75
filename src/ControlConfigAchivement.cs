/*
 * Builds and reads the achievement table as JSON text assets. createData writes one file per
 * achievement, ids 1 to 30, through writeData into the project's Resources JSON folder. getData
 * later loads one of those files by id through Resources and turns it into a ModelAchivement.
 * Writing and reading are separate steps, so files written by createData reach getData only after
 * the folder has been imported as TextAssets.
 */
using UnityEngine;
using System;
using System.IO;
using SimpleJSON;

public class ControlConfigAchivement
{
	/***
	 * Gọi hàm này 1 lần để khởi tạo lại file json
	 * */
	public static bool isCreateData = true;

	/// <summary>
	/// Matches the number of achievement ids written by createData, 1 through 30.
	/// </summary>
	public static int numb = 30;

	public static void createData ()
	{
		// While this flag is true, each call rewrites all thirty files, and File.WriteAllText
		// replaces any existing content.
		if (isCreateData) {
			// Arguments are id, title, English and Vietnamese descriptions, coin reward and gold
			// reward; every entry here sets exactly one of the two rewards and leaves the other at
			// 0.
			writeData (1, "First Blood", "Kill your very first zombie","Giết con zombie đầu tiên",5000,0);


			writeData (2, "First step master", "Kill 100 zombies"	,"Giết 100 zombie",10000,0);
			writeData (3, "It's not that hard", "Kill 500 zombies"	,"Giết 500 zombie",25000,0);
			writeData (4, "Got used to it", "Kill 1000 zombies"	,"Giết 1000 zombie",45000,0);
			writeData (5, "Blood stains on my hands", "Kill 5000 zombies" ,"Giết 5000 zombie" ,0,25);
			writeData (6, "What zombies?", "Kill 10000 zombies" ,"Giết 10000 zombie",50000,0);
			writeData (7, "Zombies for sale!", "Kill 50000 zombies"	,"Giết 50000 zombie",0,50);

			
			writeData (8, "Power Up!", "Use all powerup types","Sử dụng tất cả các loại power up 1 lần",30000,0);


			writeData (9, "Rise of the machines", "Use your first Mech" ,"Sử dụng mech 1 lần" ,0,20);


			writeData (10, "Once is enough", "Die once" ,"Chết 1 lần",10000,0);
			writeData (11, "Really?", "Die 10 times","Chết 10 lần",15000,0);
			writeData (12, "Pain or pleasure?", "Die 30 times" ,"Chết 30 lần",25000,0);
			
			writeData (13, "I will be back!", "Kill Jason", "Giết Jason lần đầu",5000,0);
			writeData (14, "Big bad boss!", "Kill The Boss" ,"Giết The Boss lần đầu",15000,0);
			writeData (15, "Stop the stalker!", "Kill Jason 10 times" ,"Giết Jason 10 lần",0,20);
			writeData (16, "You hate your boss or what?", "Kill The Boss 5 times" ,"Giết The Boss 5 lần",0,50);
			writeData (17, "Butchered!", "Killed by Jason" ,"Bị Jason giết",5000,0);
			writeData (18, "No salary this month!", "Killed by The Boss" ,"Bị The Boss giết",10000,0);


			writeData (19, "Piece of cake!", "Survive your first day" ,"Chơi qua ngày thứ 1",5000,0);
			writeData (20, "It's nothing really", "Survive 5 days" ,"Chơi qua ngày thứ 5",10000,0);
			writeData (21, "Impressed!", "Survive 10 days" ,"Chơi qua ngày thứ 10",50000,0);
			writeData (22, "Neo-Robinson", "Survive 30 days" ,"Chơi qua ngày thứ 30",0,100);

			writeData (23, "Armed to the teeth", "Collect 5 weapons" ,"Thu thập 5 loại vũ khí",10000,0);
			writeData (24, "Moving armory", "Collect all weapons","Thu thập tất cả vũ khí",0,100);

			writeData (25, "Goodjob staying this far", "Survive 10 minutes in Endless defend" ,"Sống sót 10 phút trong Endless defend",5000,0);
			writeData (26, "Go charge your device", "Survive 30 minutes in Endless defend","Sống sót 30 phút trong Endless defend",30000,0);
			writeData (27, "Master of defense arts", "Survive 1 hour in Endless defend","Sống sót 60 phút trong Endless defend",100000,0);
			writeData (28, "You are not alone", "Unlock 3 characters" ,"Mở khóa 3 nhân vật",100000,0);
			writeData (29, "Earth's Mightiest Heroes", "Unlock all characters" ,"Mở khóa toàn bộ nhân vật",0,100);
			writeData (30, "Zombify yourself", "Revive once\u00A0" ,"Hồi sinh 1 lần",0,10);
		}
	}

	/// <summary>
	/// The target path is built from Environment.CurrentDirectory, so it lands in the Assets folder
	/// only when the working directory is the project root, as when running in the editor.
	/// </summary>
	public static void writeData (int id, string name, string decsEn,string decsVi,int coinReward,int goldReward)
	{
		JSONClass item = new JSONClass ();
		item ["id"] = "id";
		item ["name"] = name;
		item ["decsEn"] = decsEn;
		item ["decsVi"] = decsVi;
		// AsInt stores the reward as a number, which getData reads back with AsInt.
		item ["coinReward"].AsInt = coinReward;
		item ["goldReward"].AsInt = goldReward;
		
		File.WriteAllText (Environment.CurrentDirectory + "/Assets/MainCode/Resources/JSON/Achivement/" + id + ".json", item.ToString ());
	}
	
	/**
	 * Lây ra thông tin của Achivement
	 * */
	public static ModelAchivement getData (int id)
	{
		// Resources paths omit the extension, so id 5 loads JSON/Achivement/5; if no such asset
		// exists the as-cast gives null and reading text throws.
		string jsonString = (Resources.Load ("JSON/Achivement/" + id) as TextAsset).text;
		JSONNode node = JSON.Parse (jsonString);
		string name = node ["name"];
		string decsEn = node ["decsEn"];
		string decsVi = node ["decsVi"];
		int coinReward = node ["coinReward"].AsInt;
		int goldReward = node ["goldReward"].AsInt;
		
		// The model takes the id passed in, not a value read from the file.
		ModelAchivement modelA = new ModelAchivement (id, name, decsEn, decsVi,coinReward,goldReward);
		return modelA;
	}
}
