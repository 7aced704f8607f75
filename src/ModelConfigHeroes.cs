/// <summary>
/// One row of the hero table, as ControlConfigHeroes.getData reads it.
/// </summary>
public class ModelConfigHeroes
{
	/// <summary>
	/// priceUnLockCoin and priceUnLockCash are two separate prices, and onlyBuyByGem is stored next
	/// to them; nothing here checks them against each other.
	/// </summary>
	public int id, dateUnlock, priceUnLockCoin, priceUnLockCash, hp, meleeAttackDamage;
	public string name, description, ability;
	public float speed;
	public bool onlyBuyByGem;

	/// <summary>
	/// The parameter order differs from the field order: description comes before dateUnlock, and
	/// ability after speed.
	/// </summary>
	public ModelConfigHeroes(int id,string name,string description,int dateUnlock,int priceUnLockCoin,int priceUnLockCash,int hp,
	                         int meleeAttackDamage,float speed,string ability,bool onlyBuyByGem)
	{
		this.id=id; this.name=name; this.description=description; this.dateUnlock=dateUnlock;
		this.priceUnLockCoin=priceUnLockCoin; this.priceUnLockCash=priceUnLockCash; this.hp=hp;
		this.meleeAttackDamage=meleeAttackDamage; this.speed=speed; this.ability=ability; this.onlyBuyByGem=onlyBuyByGem;
	}
}
