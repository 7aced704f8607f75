/*
 * Writes the nine zombie kinds to one JSON file each and loads one back into a ModelConfigZombie
 * by id. createData calls the private writeData only while isCreateData is set. getData reads the
 * file with the same id through Resources, using the key names writeData stored.
 */
using UnityEngine;
using System;
using SimpleJSON;
using System.IO;

public class ControlConfigZombie
{
public static bool	isCreateData=true;
	/// <summary>
	/// Matches the nine records createData writes.
	/// </summary>
	public static int numbZombie=9;
	public static void createData(){
		if(isCreateData){
		// After id the order is codeName, engName, vietName, hp, atk, speed, attackPerSecond and
		// coinDrop. vietName is empty for every zombie.
		writeData(1,"Zombie normal","Office walker",string.Empty,30,2,2,1,10);
		writeData(2,"Zombie armor","Dustman",string.Empty,60,2,2,2,20);
			writeData(3,"Zombie speed","Schoolgirl",string.Empty,15,1,4,1,15);
			// The bomb kind pairs the lowest hp, 10, with atk 30 and attackPerSecond 0.
			writeData(4,"Zombie bomb","Boomer",string.Empty,10,30,1,0,30);
			writeData(5,"Zombie Blink","Psycho",string.Empty,30,2,1,2,30);
			writeData(6,"Zombie kid","The kid",string.Empty,10,2,1,2,25);
			writeData(7,"Zombie via","Zathlete",string.Empty,30,3,4,2,20);
			writeData(8,"Zombie Jason","Zason",string.Empty,100,10,1,2,50);
			// The boss has the highest hp, 300, and the highest coinDrop, 150.
			writeData(9,"The Boss","Hulk",string.Empty,300,20,1,2,150);

		}
	}
	
	/// <summary>
	/// Every stat is written with AsInt, including speed, so a fractional speed cannot be stored
	/// here.
	/// </summary>
	private static void writeData(int id,string codeName,string engName, string vietName,int hp,int atk,int speed,int attackPerSecond,int coinDrop){
		JSONClass content = new JSONClass ();
		content["id"].AsInt=id;
		content["codeName"] = codeName;

		content ["engName"] = engName;
		content["vietName"] = vietName;
		
		
		content["hp"].AsInt=hp;
		content["atk"].AsInt=atk;
		content["speed"].AsInt=speed;
		content["attackPerSecond"].AsInt=attackPerSecond;
		
		content ["coinDrop"].AsInt = coinDrop;
		
		
		File.WriteAllText (Environment.CurrentDirectory + "/Assets/MainCode/Resources/JSON/Zombie/"+id+".json", content.ToString ());
	}
	
	/// <summary>
	/// A missing resource makes Resources.Load return null, so the .text access throws. Absent keys
	/// read as 0.
	/// </summary>
	public static ModelConfigZombie getData(int id){
		string content;
		
		content= (Resources.Load("JSON/Zombie/"+id) as TextAsset).text;
		
		JSONNode json = JSON.Parse (content);
		string codeName=json ["codeName"];
		string engName=json ["engName"];
		string vietName=json ["vietName"];
		int hp=json["hp"].AsInt;
		int atk=json["atk"].AsInt;
		int speed=json["speed"].AsInt;
		int attackPerSecond=json["attackPerSecond"].AsInt;

		int coinDrop = json ["coinDrop"].AsInt;
		
		ModelConfigZombie data=new ModelConfigZombie(id,codeName,engName,vietName,hp,atk,speed,attackPerSecond,coinDrop);
		return data;
	}
}
