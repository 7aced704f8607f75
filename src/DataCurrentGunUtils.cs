/*
 * Builds a gun's current stats from its config and saved upgrade level, and holds its saved ammo
 * count. SaveBulletNo writes bulletNo back to the same save slot.
 */
using UnityEngine;

public class DataCurrentGunUtils
{
	
	public float damage;
	public float speed;
	public float weight;
	public int id;
	
	public ModelConfigGun model;
	
	public int bulletNo;
	
	public DataCurrentGunUtils(int id)
	{
		this.id=id;
		
		model=ControlConfigGun.getDataGun(id);
		
		// Each stat is the base value plus the per-level increase times the saved level. For
		// example, a base of 14 with an increase of 5 at level 2 gives 14 + 5×2 = 24.
		damage=model.getDamage()+model.getDamageIncreasePerLevel()*SaveLoadStateGame.Instance().dataStateGame.getLevelGun(id);
		
		speed=model.getSpeedShooting()+model.SpeedShootingIncreasePerlevel*SaveLoadStateGame.Instance().dataStateGame.getLevelGun(id);
		
		weight=model.getWeight()+model.WeightIncreasePerleve*SaveLoadStateGame.Instance().dataStateGame.getLevelGun(id);

		
		// Gun ids start at 1, so gun id's count sits at index id-1.
		bulletNo=SaveLoadStateGame.Instance().dataStateGame.bulletContain[id-1];
		
		
	}
	
	public void SaveBulletNo(){
		SaveLoadStateGame.Instance().dataStateGame.bulletContain[id-1]=bulletNo;
	}
	
}
