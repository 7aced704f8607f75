/// <summary>
/// One row of the zombie table, as ControlConfigZombie.getData reads it.
/// </summary>
public class ModelConfigZombie
{
	public int id, hp, atk, speed, attackPerSecond, coinDrop;
	public string codeName, engName, vietName;

	public ModelConfigZombie(int id,string codeName,string engName,string vietName,int hp,int atk,int speed,int attackPerSecond,int coinDrop)
	{
		this.id=id; this.codeName=codeName; this.engName=engName; this.vietName=vietName;
		this.hp=hp; this.atk=atk; this.speed=speed; this.attackPerSecond=attackPerSecond; this.coinDrop=coinDrop;
	}

	public int getHp(){ return hp; }
	public int getAtk(){ return atk; }
}
