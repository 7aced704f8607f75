/// <summary>
/// One row of the mech table, as ControlConfigMecha.getData reads it.
/// </summary>
public class ModelConfigMecha
{
	public int id, costRent, expireDate, damage, speedAttack, maxHp;
	public string name;
	public float speedMoving;

	public ModelConfigMecha(int id,string name,int costRent,int expireDate,int damage,int speedAttack,float speedMoving,int maxHp)
	{
		this.id=id; this.name=name; this.costRent=costRent; this.expireDate=expireDate;
		this.damage=damage; this.speedAttack=speedAttack; this.speedMoving=speedMoving; this.maxHp=maxHp;
	}
}
