using System.Collections.Generic;

/// <summary>
/// One day of the campaign table, as ControlConfigCampaign.getData reads it.
/// </summary>
public class ModelConfigCampaign
{
	/// <summary>
	/// The mission types; (int)type is the 1..4 kept in itemCampaignRandomIndex.
	/// </summary>
	public enum TYPECAMPAIGN { EXTERMINATE = 1, SURVIVAL, DEFENSE, BATTLEFEILD }

	public int day, timeSurvival, killExtermenate, waveInDefense, timeFinishMap, coinReward, gemReward;
	public List<int> idZombie;

	public ModelConfigCampaign(int day,int timeSurvival,int killExtermenate,int waveInDefense,int timeFinishMap,int coinReward,int gemReward,List<int> idZombie)
	{
		this.day=day; this.timeSurvival=timeSurvival; this.killExtermenate=killExtermenate; this.waveInDefense=waveInDefense;
		this.timeFinishMap=timeFinishMap; this.coinReward=coinReward; this.gemReward=gemReward; this.idZombie=idZombie;
	}
}
