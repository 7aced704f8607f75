/*
 * Shows one consumable item button with an icon for its type and a count capped at 10. A tap
 * spends one unit through ControlItemInGame.Instance.useItemInGame, but only when the player has
 * no vehicle and isLeoDayMayBay is not set.
 */
using UnityEngine;

public class InfoItemInGame : MonoBehaviour {
	public tk2dSprite iconItem;
	public tk2dTextMesh txtSoLuong;
	public int soLuongItem;

	private DataCurrentItemInGame.DATAITEMINGAME typeItem;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void setupBtnItem(DataCurrentItemInGame.DATAITEMINGAME typeItem,int indexSoLuong){
		this.typeItem = typeItem ;
		switch (typeItem) {
		case DataCurrentItemInGame.DATAITEMINGAME.DEF:
			iconItem.SetSprite("cloth");
			break;
		case DataCurrentItemInGame.DATAITEMINGAME.HP:
			iconItem.SetSprite("hp_potion");
			break;
		case DataCurrentItemInGame.DATAITEMINGAME.MELEEMECH:
			iconItem.SetSprite("mecha1");
			break;
		case DataCurrentItemInGame.DATAITEMINGAME.POWER:
			iconItem.SetSprite("hand_box");
			break;
		case DataCurrentItemInGame.DATAITEMINGAME.RANGEDMECH:
			iconItem.SetSprite("mecha2");
			break;
		case DataCurrentItemInGame.DATAITEMINGAME.SPEED:
			iconItem.SetSprite("shoes");
			break;
		default:
			// Unlisted types hide the icon but still get a count below.
			iconItem.gameObject.SetActive(false);
			break;
		}
		// Larger counts are clamped, so 15 owned shows 10 and allows 10 uses.
		if(indexSoLuong <= 10){
			soLuongItem = indexSoLuong;
		}else{
			soLuongItem = 10;
		}
		txtSoLuong.text = string.Empty+soLuongItem;
	}

	public void btnClickItem(){
		if(MainGamePlay.Instance.playerOldVehicle == null && !MainGamePlay.Instance.controlPlayer.isLeoDayMayBay){
			// At zero a tap does nothing, so the count never goes below zero.
			if(soLuongItem >0){
				if(typeItem == DataCurrentItemInGame.DATAITEMINGAME.MELEEMECH ||
					typeItem == DataCurrentItemInGame.DATAITEMINGAME.RANGEDMECH
					){
					if(MainGamePlay.Instance.playerOldVehicle != null ){
						return;
					}else{
						soLuongItem--;
						txtSoLuong.text = string.Empty+soLuongItem;
						// The label is updated before the item's effect is applied.
						ControlItemInGame.Instance.useItemInGame(typeItem);
					}
				}else{
					soLuongItem--;
					txtSoLuong.text = string.Empty+soLuongItem;
					ControlItemInGame.Instance.useItemInGame(typeItem);
				}
			}
			
		}
	}

}
