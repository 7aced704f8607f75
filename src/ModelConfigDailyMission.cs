/// <summary>
/// One row of the daily mission table, as ControlConfigDailyMission.getData reads it (gems before
/// coins).
/// </summary>
public class ModelConfigDailyMission
{
	public int id, rewardG, rewardC;
	public string decs;

	public ModelConfigDailyMission(int id,string decs,int rewardG,int rewardC)
	{
		this.id=id; this.decs=decs; this.rewardG=rewardG; this.rewardC=rewardC;
	}
}
