/*
 * Writes the purchasable in-game items to one JSON file each, with a price and English and
 * Vietnamese descriptions. It loads an item back into a ModelConfigItemGame by id through
 * Resources. createData runs writeData only while isCreateData is set.
 */
using UnityEngine;
using System;
using SimpleJSON;
using System.IO;

public class ControlConfigItemGame
{
	public static bool	isCreateData=true;
	public static int numb=7;
	public static void createData(){
		if(isCreateData){
			// Item ids 1 to 6 follow the same order as DataCurrentItemInGame.DATAITEMINGAME from
			// HP to RANGEDMECH, each one higher than its enum value.
			writeData(1,"HP Potion",10000,"Recover 50% of your HP","hồi 50% HP");
			writeData(2,"Defense Up",15000,"Reduce zombies damages by 50% for 30 seconds","giảm sát thương từ zombie 50% trong 30s, không thể <1");
			writeData(3,"Power Up",12000,"Increase your attack by 50% for 30 seconds","Tăng attack bản thân 50% trong 30s");
			writeData(4,"Speed Up",10000,"Increase your movement speed by 30% for 30 seconds","Tăng tốc độ di chuyển 30% trong 30s");
			writeData(5,"Melee Mech",30000,"Summon Mk-I, a heavy melee mech with Iron fists to control for 40 seconds"
			          ,"Gọi mech đánh gần trong 40s");
			writeData(6,"Ranged Mech",35000,"Summon Mk-I, a medium ranged mech with Heavy gun to control for 40 seconds"
			          ,"Gọi mech đánh xa trong 40s");

		}
	}
	
	/// <summary>
	/// Stores id, name, price and both descriptions, overwriting any existing file with that id.
	/// </summary>
	public static void writeData(int id,string name,int price, string decsEn,string decsVi){
		JSONClass content = new JSONClass ();
		content["id"].AsInt=id;
		content["name"] = name;
		content ["price"].AsInt = price;
		content ["decsEn"] = decsEn;
		content ["decsVi"] = decsVi;
				
		File.WriteAllText (Environment.CurrentDirectory + "/Assets/MainCode/Resources/JSON/ItemGame/"+id+".json", content.ToString ());
	}
	
	/// <summary>
	/// A missing resource makes Resources.Load return null, so the .text access throws.
	/// </summary>
	public static ModelConfigItemGame getData(int id){
		string content;
		
		content= (Resources.Load("JSON/ItemGame/"+id) as TextAsset).text;
		
		JSONNode json = JSON.Parse (content);
		string name=json ["name"];
		int price=json ["price"].AsInt;
		string decsEn=json ["decsEn"];
		string decsVi = json ["decsVi"];
		
		ModelConfigItemGame data=new ModelConfigItemGame(id,name,price,decsEn,decsVi);
		return data;
	}
}
