/*
 * Writes the daily mission table to one JSON file per mission and reads a mission back into a
 * ModelConfigDailyMission. createData calls writeData once per mission, and only while
 * isCreateData is set. getData loads the file with the same id through Resources.
 */
using UnityEngine;
using System;
using SimpleJSON;
using System.IO;

public class ControlConfigDailyMission
{
	public static bool	isCreateData=true;
	/// <summary>
	/// Matches the seven records createData writes, ids 1 to 7.
	/// </summary>
	public static int numb=7;
	public static void createData(){
		if(isCreateData){
		writeData(1,"Kill 100 Zombies",5000,0);
		writeData(2,"Kill 300 Zombies",10000,0);
			writeData(3,"Kill 500 Zombies",30000,0);
			writeData(4,"Finish 3 Mission",15000,0);
			writeData(5,"Finish 7 Mission",0,5);
			writeData(6,"Survive 1 mins in Endless Defense",5000,0);
			writeData(7,"Survive 3 mins in Endless Defense",10000,0);
			
		}
	}
	
	/// <summary>
	/// File.WriteAllText replaces any existing file of the same id. The path is built from
	/// Environment.CurrentDirectory, so the file reaches the project's Resources folder only when
	/// the process runs from the project root.
	/// </summary>
	public static void writeData(int id,string decs,int rewardC,int rewardG){
		JSONClass content = new JSONClass ();

		content["id"].AsInt=id;
		content["decs"] = decs;
		
		content["rewardC"].AsInt=rewardC;
		content["rewardG"].AsInt=rewardG;
		
				
		File.WriteAllText (Environment.CurrentDirectory + "/Assets/MainCode/Resources/JSON/DailyMission/" + id + ".json", content.ToString ());
	}
	
	/// <summary>
	/// The returned id is the argument, not the stored id key. Resources.Load returns null for a
	/// missing asset, so the .text access then throws.
	/// </summary>
	public static ModelConfigDailyMission getData(int id){
		string content;
		
		content= (Resources.Load("JSON/DailyMission/"+id) as TextAsset).text;
		
		JSONNode json = JSON.Parse (content);
		string decs=json["decs"];
		
		int rewardC = json["rewardC"].AsInt;
		int rewardG=json ["rewardG"].AsInt;
		
		ModelConfigDailyMission data=new ModelConfigDailyMission(id,decs,rewardG,rewardC);
		return data;
	}
}
