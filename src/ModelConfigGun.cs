/// <summary>
/// One row of the gun table, as ControlConfigGun.getDataGun reads it.
/// </summary>
public class ModelConfigGun
{
	/// <summary>
	/// pricePackBullet is the price of one pack of numberBulletPerPackage bullets; costCash is what
	/// getCostGem hands the shop.
	/// </summary>
	public int id, type, costCoin, costCash, pricePackBullet, numberBulletPerPackage;
	public string name;
	/// <summary>
	/// The getters return these base values; nothing in this class adds damageIncreasePerLevel or
	/// the other per-level increases to them.
	/// </summary>
	public float damage, speedShooting, weightBullet, damageIncreasePerLevel;
	public float SpeedShootingIncreasePerlevel, WeightIncreasePerleve;
	/// <summary>
	/// Each upgrade level has its own price field: priceUpgradeLevel1..3 here and the separate
	/// priceGUpgradeLevel1..3 set below.
	/// </summary>
	public int priceUpgradeLevel1, priceUpgradeLevel2, priceUpgradeLevel3, rangeShooting, dateUnlockCoin, dateUnlockCash;
	public bool isOnlyBuyCash;
	public int priceGUpgradeLevel1, priceGUpgradeLevel2, priceGUpgradeLevel3;

	/// <summary>
	/// Parameters are positional and many share a type, so two swapped ints or floats still compile
	/// but land in the wrong fields.
	/// </summary>
	public ModelConfigGun(int id,int type,string name,int costCoin,int costCash,int pricePackBullet,int numberBulletPerPackage,
	                      float damage,float speedShooting,float weightBullet,float damageIncreasePerLevel,
	                      float speedShootingIncreasePerlevel,float weightIncreasePerleve,int priceUpgradeLevel1,
	                      int priceUpgradeLevel2,int priceUpgradeLevel3,int rangeShooting,int dateUnlockCoin,
	                      int dateUnlockCash,bool isOnlyBuyCash,int priceGUpgradeLevel1,
	                      int priceGUpgradeLevel2,int priceGUpgradeLevel3)
	{
		this.id=id; this.type=type; this.name=name; this.costCoin=costCoin; this.costCash=costCash;
		this.pricePackBullet=pricePackBullet; this.numberBulletPerPackage=numberBulletPerPackage;
		this.damage=damage; this.speedShooting=speedShooting; this.weightBullet=weightBullet;
		this.damageIncreasePerLevel=damageIncreasePerLevel;
		// These two fields need no "this." because their capitalised names differ from the
		// parameters only in case.
		SpeedShootingIncreasePerlevel=speedShootingIncreasePerlevel; WeightIncreasePerleve=weightIncreasePerleve;
		this.priceUpgradeLevel1=priceUpgradeLevel1; this.priceUpgradeLevel2=priceUpgradeLevel2; this.priceUpgradeLevel3=priceUpgradeLevel3;
		this.rangeShooting=rangeShooting; this.dateUnlockCoin=dateUnlockCoin; this.dateUnlockCash=dateUnlockCash;
		this.isOnlyBuyCash=isOnlyBuyCash;
		this.priceGUpgradeLevel1=priceGUpgradeLevel1; this.priceGUpgradeLevel2=priceGUpgradeLevel2; this.priceGUpgradeLevel3=priceGUpgradeLevel3;
	}

	/// <summary>
	/// Each getter returns its field exactly as the constructor stored it.
	/// </summary>
	public string getName(){ return name; }
	public float getDamage(){ return damage; }
	public float getSpeedShooting(){ return speedShooting; }
	public float getWeight(){ return weightBullet; }
	public float getDamageIncreasePerLevel(){ return damageIncreasePerLevel; }
	public int getPricePackBullet(){ return pricePackBullet; }
	public int getNumberBulletPerPackage(){ return numberBulletPerPackage; }
	/// <summary>
	/// The cash price, which the shop takes in gems.
	/// </summary>
	public int getCostGem(){ return costCash; }
}
