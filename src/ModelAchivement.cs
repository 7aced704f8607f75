/// <summary>
/// One row of the achievement table, as ControlConfigAchivement.getData reads it.
/// </summary>
public class ModelAchivement
{
	public int id, coinReward, goldReward;
	public string name, decsEn, decsVi;

	public ModelAchivement(int id,string name,string decsEn,string decsVi,int coinReward,int goldReward)
	{
		this.id=id; this.name=name; this.decsEn=decsEn; this.decsVi=decsVi; this.coinReward=coinReward; this.goldReward=goldReward;
	}
}
