/*
 * Maps a numeric campaign kind to ModelConfigCampaign.TYPECAMPAIGN and loads the campaign config
 * for the saved daySurvive. setFinish later reports that kind as finished through ConfigGame.
 */
using UnityEngine;

public class DataCampaignUtils
{
	public ModelConfigCampaign infoDetailCampaign;
	public ModelConfigCampaign.TYPECAMPAIGN type;	
	
	public DataCampaignUtils(int typeCampaign)
	{
		
		
		// 1 is EXTERMINATE, 2 SURVIVAL, 3 DEFENSE and 4 BATTLEFEILD. Any other value leaves type
		// at the enum's default.
		if(typeCampaign==4)
			type=ModelConfigCampaign.TYPECAMPAIGN.BATTLEFEILD;
		else
			if(typeCampaign==3)
				type=ModelConfigCampaign.TYPECAMPAIGN.DEFENSE;
			else
				if(typeCampaign==1)
					type=ModelConfigCampaign.TYPECAMPAIGN.EXTERMINATE;
				else
					if(typeCampaign==2)
						type=ModelConfigCampaign.TYPECAMPAIGN.SURVIVAL;
		
		// The config is chosen by the saved daySurvive, not by typeCampaign.
		infoDetailCampaign=ControlConfigCampaign.getData(SaveLoadStateGame.Instance().dataStateGame.daySurvive);
		
		
	}
	
	public void setFinish(){
		ConfigGame.setFinishCampaign(type); 
	}
}
