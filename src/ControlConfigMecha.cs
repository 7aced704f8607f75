/*
 * Writes the two rentable mechs to JSON files and rebuilds a ModelConfigMecha from one of them by
 * id. createDataMecha calls the private writeData only while isCreateData is set. getData loads
 * the file with the same id through Resources and reads each stat back under the key writeData
 * used.
 */
using UnityEngine;
using System;
using SimpleJSON;
using System.IO;

public class ControlConfigMecha
{
		public static bool	isCreateData=true;
		/// <summary>
		/// Matches the two records createDataMecha writes.
		/// </summary>
		public static int numbMecha=2;
		public static void createDataMecha(){
				if (isCreateData) {
						
						// After the name come costRent, expireDate, damage, speedAttack,
						// speedMoving and maxHp. MK-II trades damage 20 and maxHp 100 for
						// speedAttack 2.
						writeData (1, "MK-I", 30000, 20, 30, 1, 0.8f, 200);
						
						writeData (2, "MK-II", 30000, 20, 20, 2, 0.5f, 100);
				}
		}
		
		private static void writeData(int id,string name,int costRent,int expireDate,int damage,int speedAttack,float speedMoving,int maxHp){
				JSONClass content = new JSONClass ();
				content["id"].AsInt=id;
				content["name"] = name;
				
				content["costRent"].AsInt=costRent;
				
				content["expireDate"].AsInt=expireDate;
				content["damage"].AsInt=damage;
				content["speedAttack"].AsInt=speedAttack;
				content["speedMoving"].AsFloat=speedMoving;
				content["maxHp"].AsInt=maxHp;
				
				
				File.WriteAllText (Environment.CurrentDirectory + "/Assets/MainCode/Resources/JSON/Mecha/"+id+".json", content.ToString ());
		}
	
	public static ModelConfigMecha getData(int id){
		string content;
		

		content= (Resources.Load("JSON/Mecha/"+id) as TextAsset).text;
		
		JSONNode json = JSON.Parse (content);
		// name is kept as a JSONNode and passed to the constructor in that form.
		JSONNode name=json ["name"];
		int costRent=json["costRent"].AsInt;
		
		int expireDate=json["expireDate"].AsInt;
		int damage=json["damage"].AsInt;
		int speedAttack=json["speedAttack"].AsInt;
		float speedMoving=json["speedMoving"].AsFloat;
		int maxHp=json["maxHp"].AsInt;

		
		ModelConfigMecha data=new ModelConfigMecha(id,name,costRent,expireDate,damage,speedAttack,speedMoving,maxHp);
		return data;
	}
}
