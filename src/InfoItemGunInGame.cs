/*
 * Drives one weapon slot button in the HUD. setupUpInfoGun binds it to a gun id, loading that
 * gun's saved data and icon, and suDungDan spends a bullet per shot, buying a pack from the coin
 * balance when ammo runs out. The shown count soLuongDanHienCo and dataGun.bulletNo are changed
 * together. Id 0 is an empty slot and id 1 has unlimited ammo shown as "***". Tapping the slot
 * equips the gun through MainGamePlay and saves gun data.
 */
using UnityEngine;

public class InfoItemGunInGame : MonoBehaviour {
	public int idBtnItem ;
	public int idGun;
	public tk2dSprite iconGun;
	public tk2dSprite bgIcon;
	public tk2dTextMesh txtSLDan;
	public GameObject iconBullet;
	public int soLuongDanHienCo ;
	public DataCurrentGunUtils dataGun;


	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void tangDanGun(int indexDanTang){
		// The 100 check comes before adding, so 95 plus 10 gives 105.
		if(soLuongDanHienCo < 100){
			soLuongDanHienCo += indexDanTang;
			dataGun.bulletNo += indexDanTang;
			txtSLDan.text = soLuongDanHienCo+"";
		}
	}

	/// <summary>
	/// Returns whether a shot may fire: true for id 1, after spending a bullet, or after buying a
	/// pack; false only when the count is already zero and coins can't cover a pack.
	/// </summary>
	public bool suDungDan(){
		if(idGun == 1){
			return true;
		}else{
			if(soLuongDanHienCo > 0){
				soLuongDanHienCo-=1;
				dataGun.bulletNo-=1;
				txtSLDan.text = soLuongDanHienCo+"";
				if(soLuongDanHienCo <= 0){
					// The balance before subtracting is stored in coinOldTrcRefres, then
					// refresCoin updates the display.
					if(ConfigGame.getCoin() >= dataGun.model.getPricePackBullet()){
						MainGamePlay.Instance.coinOldTrcRefres = ConfigGame.getCoin();
						ConfigGame.subCoin(dataGun.model.getPricePackBullet());
						dataGun.bulletNo += dataGun.model.getNumberBulletPerPackage();
						// The count is reloaded from bulletNo after adding the pack, e.g. 0 plus a
						// 30-bullet pack gives 30.
						soLuongDanHienCo = dataGun.bulletNo;
						txtSLDan.text = soLuongDanHienCo+"";
						MainGamePlay.Instance.refresCoin();
						return true;
					}else{
						MainGamePlay.Instance.createThieuTien();
						return true;
					}
				}else{
					return true;
				}
			}else{
				if(ConfigGame.getCoin() >= dataGun.model.getPricePackBullet()){
					MainGamePlay.Instance.coinOldTrcRefres = ConfigGame.getCoin();
					ConfigGame.subCoin(dataGun.model.getPricePackBullet());
					dataGun.bulletNo += dataGun.model.getNumberBulletPerPackage();
					soLuongDanHienCo = dataGun.bulletNo;
					txtSLDan.text = soLuongDanHienCo+"";
					MainGamePlay.Instance.refresCoin();
					return true;
				}else{
					return false;
				}
			}
		}
	}




	/// <summary>
	/// Id 0 hides the icon and bullet marker; ids outside 1 to 13 get the basic gun sprite.
	/// </summary>
	public void setupUpInfoGun(int idGun){
		this.idGun = idGun;
		if(idGun == 0){
			iconGun.gameObject.SetActive(false);
			iconBullet.SetActive(false);
		}else{
			dataGun = ConfigGame.getCurrentGunWithId(idGun);
			iconGun.gameObject.SetActive(true);
			iconBullet.SetActive(true);
			if(idGun == 1){
				soLuongDanHienCo = 0;
				txtSLDan.text = "***";
			}else{
				soLuongDanHienCo = dataGun.bulletNo;
				txtSLDan.text = soLuongDanHienCo+"";
			}
			switch (idGun) {
			case 1:
				iconGun.SetSprite("Basic_gun");
				break;
			case 2:
				iconGun.SetSprite("Shotgun");
				break;
			case 3:
				iconGun.SetSprite("P90");
				break;
			case 4:
				iconGun.SetSprite("PPsh_41");
				break;
			case 5:
				iconGun.SetSprite("AK-47");
				break;
			case 6:
				iconGun.SetSprite("M4A1");
				break;
			case 7:
				iconGun.SetSprite("Desert_Scout");
				break;
			case 8:
				iconGun.SetSprite("Sniper_rifle");
				break;
			case 9:
				iconGun.SetSprite("Lasergun");
				break;
			case 10:
				iconGun.SetSprite("M249");
				break;
			case 11:
				iconGun.SetSprite("Grenade_launcher");
				break;
			case 12:
				iconGun.SetSprite("Flamethrower");
				break;
			case 13:
				iconGun.SetSprite("Rocket");
				break;
			default:
				iconGun.SetSprite("Basic_gun");
				break;
			}
		}
	}

	private void clickBtnGun(){
		// Equips only when no vehicle is held, neither isLeoDayMayBay nor isCamGay is set, and the
		// slot is not empty.
		if(MainGamePlay.Instance.playerOldVehicle == null 
			&& !MainGamePlay.Instance.controlPlayer.isLeoDayMayBay
			&& !MainGamePlay.Instance.controlPlayer.isCamGay
			&& idGun != 0){
			MainGamePlay.Instance.createGunPlayer(idBtnItem);
			ControlItemInGame.Instance.saveDataGun();
		}
	}

	/// <summary>
	/// Resyncs the label after bulletNo changes elsewhere; needs dataGun set by setupUpInfoGun with
	/// a nonzero id.
	/// </summary>
	public void refrestBulletGun(){
		soLuongDanHienCo = dataGun.bulletNo;
		txtSLDan.text = soLuongDanHienCo+"";
	}

}
