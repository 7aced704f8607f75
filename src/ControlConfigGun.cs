/*
 * Writes the hard-coded gun table to one JSON file per gun and rebuilds a ModelConfigGun from one
 * of those files. createDataGun, gated by isCreateDataGun, calls writeDataGun for ids 1 to 13.
 * writeDataGun turns its positional arguments into named keys. getDataGun loads the file by id
 * through Resources and reads every key back by the same name. Keys are the only link between the
 * writer and the reader, so a renamed key on one side reads as 0 or false on the other.
 */
using UnityEngine;
using System;
using SimpleJSON;
using System.IO;

public class ControlConfigGun
{
		/// <summary>
		/// When false, createDataGun writes nothing and the files already on disk stay as they are.
		/// </summary>
		public static bool isCreateDataGun=true;
		/// <summary>
		/// Equals the number of writeDataGun calls below, ids 1 to 13.
		/// </summary>
		public static int numbGun=13;
		public static void createDataGun(){
				if (isCreateDataGun) {
						
						// The arguments follow writeDataGun's parameter order. After id, type and
						// name come coin cost, cash cost, pack price and bullets per pack. Then
						// come damage, shooting speed and weight, and their three per-level
						// increases. Last are three upgrade prices, range, the two unlock values,
						// the cash-only flag and three G upgrade prices. In this row damage is 6,
						// speedShooting is 3 and damageIncreasePerLevel is 2.
						writeDataGun (1, 1, "Basic Gun", 0, 0,0,0, 6, 3, 0f,2,0.1f,0f,
			              10000, 15000, 20000, 0, 0, 0, false,0,0,0);
						
						// Traced by position: damage 14, speedShooting 1.5, weightBullet 1,
						// increases 5, 0.2 and -0.1, and rangeShooting 3. A negative increase
						// lowers that stat at each level.
						writeDataGun (2, 1, "Shotgun", 120000, 70,600,20, 14, 1.5f, 1f,5,0.2f,-0.1f,
			              70000, 120000, 150000, 3, 4, 2,false,0,0,0);
						
						writeDataGun (3, 1, "P90", 100000, 50,1000,50, 4, 10, 0f,1,0.5f,0f,
			              30000, 50000, 70000, 0, 3, 1,false,0,0,0);
						
						// Only rows with isOnlyBuyCash true carry nonzero G upgrade prices, here
						// 50, 70 and 90. Every false row passes 0, 0, 0.
						writeDataGun (4, 1, "PPSh-41", 210000, 140,1500,60, 6, 8, 1f,1.2f,0.5f,0.1f,
			              140000, 190000, 250000, 0, 5, 3,true,50,70,90);
						
						writeDataGun (5, 1, "AK-47", 280000, 160,1500,50, 11, 6, 1f,2.5f,0.2f,0.1f,
			              140000, 190000, 250000, 0, 6, 4,false,0,0,0);
						
						writeDataGun (6, 1, "M4A1 Carbine", 300000, 180,1500,50, 10, 8, 2f,2f,0.3f,-0.2f,
			              150000, 200000, 260000, 0, 7, 5,true,70,90,110);
						
						writeDataGun (7, 1, "Desert Scout", 300000, 180,1000,20, 25, 1, 1f,6f,0.2f,0.3f,
			              160000, 220000, 320000, 0, 9, 7,false,0,0,0);

						writeDataGun (8, 1, "Magnum Rifle", 420000, 280,1000,20, 35, 0.8f, 2f,8f,0.2f,0.2f,
			              180000, 250000, 340000, 0, 12, 10,true,100,120,150);
						
						// From this row to the end, type is 2 instead of 1.
						writeDataGun (9, 2, "Laser gun", 440000, 300,1500,50, 12, 1.5f, 0f,3f,0.3f,0f,
			              200000, 280000, 380000, 0, 14, 11,true,110,130,160);

						writeDataGun (10, 2, "M249", 600000, 350,3000,100, 7, 12, 4f,1.5f,0.5f,-0.3f,
			              270000, 400000, 570000, 0, 15, 12,false,0,0,0);
						
						writeDataGun (11, 2, "Milkor MGL", 650000, 380,2000,10, 18, 0.5f, 5f,10,0.2f,-0.5f,
			              280000, 420000, 580000, 0, 18, 14,false,0,0,0);
						
						writeDataGun (12, 2, "Flamethrower", 690000, 400,3000,100, 20, 2, 2f,4,0.3f,-0.3f,
			              300000, 530000, 660000, 4, 19, 15,false,0,0,0);
						
						writeDataGun (13, 2, "SRL", 800000, 450,1500,10, 30, 1, 5f,5,0.5f,0.5f,
			              350000, 600000, 770000, 0, 21, 17,true,150,200,250);

				}
		}
		
		/// <summary>
		/// The id goes only into the file name and is not stored as a key. File.WriteAllText
		/// overwrites an existing file of that id, with the path taken from
		/// Environment.CurrentDirectory.
		/// </summary>
		public static void writeDataGun(int id,int type,string name,int costCoin,int costCash,int pricePackBullet,
		                                int numberBulletPerPackage,float damage,float speedShooting,float weightBullet,float damageIncreasePerLevel,
		                                float speedShootingIncreasePerlevel,float weightIncreasePerleve,int priceUpgradeLevel1,
		                                int priceUpgradeLevel2,int priceUpgradeLevel3,int rangeShooting,int dateUnlockCoin,
		                                int dateUnlockCash,bool isOnlyBuyCash,int priceGUpgradeLevel1,
		                                int priceGUpgradeLevel2,int priceGUpgradeLevel3
		){
				JSONClass content = new JSONClass ();
				content["type"].AsInt=type;
				content["name"] = name;
				
				content["costCoin"].AsInt=costCoin;
				content["costCash"].AsInt=costCash;
				content["speedShooting"].AsFloat=speedShooting;
				content["pricePackBullet"].AsInt=pricePackBullet;
				content["numberBulletPerPackage"].AsInt=numberBulletPerPackage;
				content["damage"].AsFloat=damage;
						
				content["weightBullet"].AsFloat=weightBullet;
				// The three upgrade prices are stored under FirstTime, SecondTime and ThirdTime
				// keys, and getDataGun reads them under the same names.
				content["priceUpgradeFirstTime"].AsInt=priceUpgradeLevel1;
				content["priceUpgradeSecondTime"].AsInt=priceUpgradeLevel2;
				content["priceUpgradeThirdTime"].AsInt=priceUpgradeLevel3;
				
				content["rangeShooting"].AsInt=rangeShooting;
				
				content["dateUnlockCoin"].AsInt=dateUnlockCoin;
				content["dateUnlockCash"].AsInt=dateUnlockCash;
				
				content["damageIncreasePerLevel"].AsFloat=damageIncreasePerLevel;
				
				content["isOnlyBuyCash"].AsBool=isOnlyBuyCash;
				
				content["speedShootingIncreasePerlevel"].AsFloat=speedShootingIncreasePerlevel;
				content["weightIncreasePerleve"].AsFloat=weightIncreasePerleve;
				
				content["priceGUpgradeFirstTime"].AsInt=priceGUpgradeLevel1;
				content["priceGUpgradeSecondTime"].AsInt=priceGUpgradeLevel2;
				content["priceGUpgradeThirdTime"].AsInt=priceGUpgradeLevel3;
				
				File.WriteAllText (Environment.CurrentDirectory + "/Assets/MainCode/Resources/JSON/Gun/"+id+".json",content.ToString());
		}
	
	/// <summary>
	/// Copies each key into a local and passes them all to ModelConfigGun. The id in the result is
	/// the argument. A missing resource makes Resources.Load return null, so the .text access
	/// throws. In SimpleJSON an absent key gives 0 or false through AsInt, AsFloat or AsBool.
	/// </summary>
	public static ModelConfigGun getDataGun(int id){
		string content;
		

		content= (Resources.Load("JSON/gun/"+id) as TextAsset).text;
		
		JSONNode json = JSON.Parse (content);
		int type = json["type"].AsInt;
		string name=json ["name"];
		int costCoin=json["costCoin"].AsInt;
		int costCash=json["costCash"].AsInt;
		
		float damage=json["damage"].AsFloat;
		float speedShooting=json["speedShooting"].AsFloat;
		
		int pricePackBullet = json["pricePackBullet"].AsInt;
		int numberBulletPerPackage = json ["numberBulletPerPackage"].AsInt;
		int weightBullet = json["weightBullet"].AsInt;
		
		int priceUpgradeLevel1 = json["priceUpgradeFirstTime"].AsInt;
		int priceUpgradeLevel2 = json ["priceUpgradeSecondTime"].AsInt;
		int priceUpgradeLevel3 = json ["priceUpgradeThirdTime"].AsInt;
		
		int rangeShooting = json["rangeShooting"].AsInt;
		int dateUnlockCoin = json["dateUnlockCoin"].AsInt;
		int dateUnlockCash = json ["dateUnlockCash"].AsInt;
		
		float damageIncreasePerLevel = json["damageIncreasePerLevel"].AsFloat;
		float speedShootingIncreasePerlevel=json ["speedShootingIncreasePerlevel"].AsFloat;
		float weightIncreasePerleve = json ["weightIncreasePerleve"].AsFloat;
		
		bool isOnlyBuyCash = json ["isOnlyBuyCash"].AsBool;
		
		int priceGUpgradeLevel1 = json["priceGUpgradeFirstTime"].AsInt;
		int priceGUpgradeLevel2 = json ["priceGUpgradeSecondTime"].AsInt;
		int priceGUpgradeLevel3 = json ["priceGUpgradeThirdTime"].AsInt;
		
		// This argument order is the same as writeDataGun's parameter order, so a new field has to
		// go in the same position in both.
		ModelConfigGun data=new ModelConfigGun(id,type,name,costCoin,costCash,pricePackBullet,numberBulletPerPackage,
		                                       damage,speedShooting,weightBullet,damageIncreasePerLevel,
		                                       speedShootingIncreasePerlevel,weightIncreasePerleve,priceUpgradeLevel1,
		                                       priceUpgradeLevel2,priceUpgradeLevel3,rangeShooting,dateUnlockCoin,
		                                       dateUnlockCash,isOnlyBuyCash,priceGUpgradeLevel1,
		                                       priceGUpgradeLevel2,priceGUpgradeLevel3);
		return data;
	}
}
