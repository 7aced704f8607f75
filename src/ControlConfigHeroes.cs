/*
 * Writes the hero roster to one JSON file per hero and loads a hero back into a ModelConfigHeroes
 * by id. createData calls the private writeData for ids 1 to 14, and only while isCreateData is
 * set. getData reads the file with the same id through Resources, using the key names writeData
 * stored.
 */
using UnityEngine;
using System;
using SimpleJSON;
using System.IO;

public class ControlConfigHeroes
{
	
	public static bool	isCreateData=true;
	/// <summary>
	/// Equals the fourteen writeData calls in createData.
	/// </summary>
	public static int numbHeroes=14;
	public static void createData(){
		if(isCreateData){
			
			// After id the order is name, description, dateUnLock, coin price, cash price, hp,
			// meleeAttackDamage, speed, ability text and onlyBuyByGem. This first hero costs
			// nothing and has 100 hp, 10 damage and speed 1.
			writeData(1,"Bruce","Our normal hero with normal ability",0,0,0,100,10,1f,"None"
			          ,false);
			
			writeData(2,"Dick","Ex-Military Chief with a trained body",0,150000,100,120,10,1f,"20% more hp"
			          ,false);
			
			writeData(3,"May","A swift and young warrior from the East",0,200000,150,100,10,1.2f,"20% more speed"
			          ,false);
			
			writeData(4,"Drake","He knows how to handle the blade",0,250000,200,100,15,1f,"50% more melee damage"
			          ,false);
			
			// From this id on, dateUnLock is 7 instead of 0.
			writeData(5,"Joker","Why So Serious?",7,450000,250,100,10,1f,"20% Critical",false);
			
			// onlyBuyByGem is true only for ids 6, 8, 9, 12 and 14.
			writeData(6,"Terminator","I'll be back",7,300000,250,100,10,1f,"Knock back enemies",true);
			
			writeData(7,"Assassin","Nothing is true, everything is permitted",7,400000,250,100,10,1f
			          ,"20% Evade",false);
			
			writeData(8,"Stormtrooper","The empire does what is necessary",7,300000,300,100,10,1f
			          ,"Double Melee speed",true);
			
			writeData(9,"Ultron","Everyone creates the thing they fear...",7,300000,400,100,10,1f
			          ,"Auto HP Regen",true);
			
			writeData(10,"Captain America","For truth and Justice!",7,400000,250,100,10,1f,"100% block ranged",false);
			
			writeData(11,"Minion","Banana?",7,450000,250,100,10,1f,"Ammo Regen when <100",false);
			
			writeData(12,"Ironman","A Genius Billionaire Playboy Philanthropist",7,300000,300,100,10,1f
			          ,"Coin reward + 50%",true);
			
			writeData(13,"Robot Avenger","I have my own game",7,400000,250,100,10,1f,"Rush melee attacks"
			          ,false);
			
			writeData(14,"Thor","Goddess of Thunder",7,300000,450,100,10,1f,"AoE melee attack"
			          ,true);
		}
	}
	
	/// <summary>
	/// ability is kept as display text, and nothing in this file reads it as behaviour.
	/// File.WriteAllText replaces any existing file of that id.
	/// </summary>
	private static void writeData(int id,string name,string description,int dateUnLock,int priceUnLockCoin,int priceUnLockCash,
	                              int hp,int meleeAttackDamage,float speed,string ability,bool onlyBuyByGem){
		JSONClass content = new JSONClass ();
		content["id"].AsInt=id;
		content["name"] = name;
		content ["description"] = description;
		content ["dateUnLock"].AsInt = dateUnLock;
		
		content["priceUnLockCoin"].AsInt=priceUnLockCoin;
		content["priceUnLockCash"].AsInt=priceUnLockCash;
		
		
		content["hp"].AsInt=hp;
		content["meleeAttackDamage"].AsInt=meleeAttackDamage;
		
		content["speed"].AsFloat=speed;
		content["ability"]=ability;
		content ["onlyBuyByGem"].AsBool = onlyBuyByGem;
				
		File.WriteAllText (Environment.CurrentDirectory + "/Assets/MainCode/Resources/JSON/Heroes/"+id+".json", content.ToString ());
	}
	
	/// <summary>
	/// The key dateUnLock, with a capital L, is read into dateUnlock. SimpleJSON key lookup is
	/// case-sensitive, so the spelling must match writeData exactly, or the value reads as 0.
	/// </summary>
	public static ModelConfigHeroes getData(int id){
		string content;
		
		content= (Resources.Load("JSON/Heroes/"+id) as TextAsset).text;
		
		JSONNode json = JSON.Parse (content);
		string name=json ["name"];
		string description=json ["description"];
		int dateUnlock=json ["dateUnLock"].AsInt;
		int priceUnLockCoin=json ["priceUnLockCoin"].AsInt;
		int priceUnLockCash=json["priceUnLockCash"].AsInt;
		int hp=json["hp"].AsInt;
		int meleeAttackDamage = json ["meleeAttackDamage"].AsInt;
		float speed=json["speed"].AsFloat;
		bool onlyBuyByGem = json ["onlyBuyByGem"].AsBool;
		string ability=json ["ability"];
		
		ModelConfigHeroes data=new ModelConfigHeroes(id,name,description,dateUnlock,priceUnLockCoin,priceUnLockCash,hp,
		                                             meleeAttackDamage,speed,ability,onlyBuyByGem);
		return data;
	}
}
