/*
 * Prepares the items selected for a match from saved state. The constructor takes the owned counts
 * and the selected slots, empties slots that cannot be used, and maps each remaining slot to a
 * DATAITEMINGAME value in listActive. During play, subItemNo, addItemNo and getItemNo work on
 * arrayNo indexed by that enum. Save puts arrayNo back into the saved state.
 */
using UnityEngine;

public class DataCurrentItemInGame
{
	public int[] arrayNo;
	public int[] arrayActive;
	
	/// <summary>
	/// Values 0 to 5 double as indices into arrayNo. NONE marks an empty slot.
	/// </summary>
	public  enum DATAITEMINGAME{
		NONE=-1,
		HP,
		DEF,
		POWER,
		SPEED,
		MELEEMECH,
		RANGEDMECH
	};
	
	
	public  DataCurrentItemInGame.DATAITEMINGAME[] listActive;
	
	public DataCurrentItemInGame()
	{
		arrayNo=SaveLoadStateGame.Instance().dataStateGame.noItemOwned;
		arrayActive=SaveLoadStateGame.Instance().dataStateGame.listItemSelectInGame;
		
		// A selected slot whose item count is zero or below is set to -1 before mapping.
		for(int i=0;i<arrayActive.GetLength(0);i++)
		{
			if(arrayActive[i]!=-1)
				if(arrayNo[arrayActive[i]]<=0)
			{
				arrayActive[i]=-1;
			}
		}
		// Slot 3 keeps only index 4 or 5, the two mechs. For example, an HP potion (0) chosen
		// there becomes -1, and -1 stays -1.
		if(arrayActive[3]<4)
			arrayActive[3]=-1;
		
		// Holds four entries, one per selected slot.
		listActive=new DataCurrentItemInGame.DATAITEMINGAME[4];
		for(int i=0;i<arrayActive.GetLength(0);i++)
		{
			if(arrayActive[i]==-1)
				listActive[i]=DataCurrentItemInGame.DATAITEMINGAME.NONE;
			
			
			else if(arrayActive[i]==0)
				listActive[i]=DataCurrentItemInGame.DATAITEMINGAME.HP;
			else if(arrayActive[i]==4)
				listActive[i]=DataCurrentItemInGame.DATAITEMINGAME.MELEEMECH;
			else if(arrayActive[i]==2)
				listActive[i]=DataCurrentItemInGame.DATAITEMINGAME.POWER;
			else if(arrayActive[i]==5)
				listActive[i]=DataCurrentItemInGame.DATAITEMINGAME.RANGEDMECH;
			else if(arrayActive[i]==3)
				listActive[i]=DataCurrentItemInGame.DATAITEMINGAME.SPEED;
			else if(arrayActive[i]==1)
				listActive[i]=DataCurrentItemInGame.DATAITEMINGAME.DEF;
		}
		
	}
	
	/// <summary>
	/// Lowers the count, then records first use. While useAllItem is false, HP, DEF, POWER and
	/// SPEED each set their own nhungPowerUpDaDung entry. Either mech sets usedMesh once.
	/// </summary>
	public void subItemNo(DataCurrentItemInGame.DATAITEMINGAME type)
	{
		arrayNo[(int)type]--;
		if(!SaveLoadStateGame.Instance().dataStateGame.useAllItem)
		{
			if(type==DataCurrentItemInGame.DATAITEMINGAME.HP || type==DataCurrentItemInGame.DATAITEMINGAME.DEF || type==DataCurrentItemInGame.DATAITEMINGAME.POWER || type==DataCurrentItemInGame.DATAITEMINGAME.SPEED)
				SaveLoadStateGame.Instance().dataStateGame.nhungPowerUpDaDung[(int)type]=true;
		}
		if(!SaveLoadStateGame.Instance().dataStateGame.usedMesh)
		{
			if(type==DataCurrentItemInGame.DATAITEMINGAME.MELEEMECH || type==DataCurrentItemInGame.DATAITEMINGAME.RANGEDMECH)
				SaveLoadStateGame.Instance().dataStateGame.usedMesh=true;
		}
	}
	
	public void addItemNo(DataCurrentItemInGame.DATAITEMINGAME type)
	{
		arrayNo[(int)type]++;
	}
	
	public void addItemNo(DataCurrentItemInGame.DATAITEMINGAME type,int no)
	{
		arrayNo[(int)type]+=no;
	}
	
	public int getItemNo(DataCurrentItemInGame.DATAITEMINGAME type)
	{
		return arrayNo[(int)type];
	}
	
	/// <summary>
	/// Assigns arrayNo back as the saved noItemOwned array.
	/// </summary>
	public void Save(){
		SaveLoadStateGame.Instance().dataStateGame.noItemOwned=arrayNo;
	}
}
