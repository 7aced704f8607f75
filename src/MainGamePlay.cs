/*
 * Sets up the mission in Start from ConfigGame.typeCampaign and schedules the aircraft with
 * Invoke. Each frame it finds the enemy in listEnemyInMap nearest to controlPlayer. controlPlayer
 * always points at the character being driven; while a mech is in use, playerOldVehicle keeps the
 * hidden on-foot player until choHetAnimChet swaps back. Other scripts call in to count kills, pay
 * coins, drop items, switch guns and summon mechs. setPopupKQ ends the mission only once, paying
 * and saving on a win and saving items on either result.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Controller of the GamePlay scene: starts the mission of ConfigGame.typeCampaign, keeps the pools
/// and the live enemies, pays the kills and ends the mission with the result popup.
/// </summary>
public class MainGamePlay : MonoBehaviour {
	public static MainGamePlay Instance;

	public int indexTypeCamp;
	public Transform parentGamePlay;
	public ControlPlayer controlPlayer;
	public ControlPlayer playerOldVehicle;
	public GameObject btnControlPlayer;
	public GameObject touchCtr;

	public CreateMap1 createMap;
	public ControlGirlDeffect controlGirl;
	public ControlMayBay controlMayBay;
	public PopupKetQua popupKetQua;
	public tk2dTextMesh txtCoin;
	public tk2dTextMesh txtKill;
	public GameObject thieuTien;

	/// <summary>
	/// Pools of hidden objects that their scripts return here. For example, ControlGiotMau adds
	/// spent blood drops to listGiotMauT, and showCoinKillEnemy reuses entries of listCoinT.
	/// </summary>
	public List<GameObject> listE1 = new List<GameObject>();
	public List<GameObject> listE2 = new List<GameObject>();
	public List<GameObject> listE3 = new List<GameObject>();
	public List<GameObject> listE4 = new List<GameObject>();
	public List<GameObject> listE5 = new List<GameObject>();
	public List<GameObject> listE6 = new List<GameObject>();
	public List<GameObject> listE7 = new List<GameObject>();
	public List<GameObject> listE8 = new List<GameObject>();
	public List<GameObject> listE9 = new List<GameObject>();
	public List<GameObject> listGiotMauT = new List<GameObject>();
	public List<GameObject> listEffectGunT = new List<GameObject>();
	public List<GameObject> listCoinT = new List<GameObject>();

	public List<Transform> listEnemyInMap = new List<Transform>();
	/// <summary>
	/// Rebuilt every frame. It is null while listEnemyInMap is empty.
	/// </summary>
	public Transform enemyGanMucTieuNhat;
	public List<Transform> listVcDefence = new List<Transform>();
	public Transform targetEndDeffect;

	public int countKillEnemy;
	public bool isPlayerDie;
	public bool isMayBayDon;
	/// <summary>
	/// The coin total last written to txtCoin.
	/// </summary>
	public int coinOldTrcRefres;

	private ModelConfigCampaign infoCampaign;
	/// <summary>
	/// Set by the first setPopupKQ call so the mission result is decided only once.
	/// </summary>
	private bool isEndGame;

	void Awake () {
		Instance = this;
	}

	void Start () {
		indexTypeCamp = ConfigGame.typeCampaign;
		LockScene.currentScreen = "GamePlay";
		infoCampaign = ConfigGame.getDataCampaignUtils().infoDetailCampaign;
		refresCoin();
		createMap.createEnemyInMap();
		// Missions 3 and 4 have the girl to keep alive; in 4 she runs along the map.
		if (indexTypeCamp == 3 || indexTypeCamp == 4) {
			controlGirl.gameObject.SetActive(true);
			// The girl starts 450 units right of the view's left edge, at y 250.
			controlGirl.startCreateGirl(CameraShake.Instance.camTransform.position.x + 450, 250);
			targetEndDeffect = controlGirl.transform;
			if (indexTypeCamp == 4) {
				controlGirl.controlMoveGirlRun();
			}
		}
		// The aircraft comes once the day's time for the mission has passed.
		if (indexTypeCamp == 2) {
			// The delay in seconds comes from a different campaign field for each mission.
			Invoke("goiMayBay", infoCampaign.timeSurvival);
		} else if (indexTypeCamp == 3) {
			Invoke("goiMayBay", infoCampaign.waveInDefense);
		} else if (indexTypeCamp == 4) {
			Invoke("goiMayBay", infoCampaign.timeFinishMap);
		}
	}

	void Update () {
		enemyGanMucTieuNhat = null;
		// kcMin is compared only after the first enemy has been taken, so its starting 0 is never
		// used.
		float kcMin = 0;
		foreach (Transform enemy in listEnemyInMap) {
			float kc = Vector3.Distance(enemy.position, controlPlayer.transform.position);
			if (enemyGanMucTieuNhat == null || kc < kcMin) {
				enemyGanMucTieuNhat = enemy;
				kcMin = kc;
			}
		}
	}

	private void goiMayBay () {
		// No aircraft comes once the player has died.
		if (isPlayerDie) {
			return;
		}
		controlMayBay.gameObject.SetActive(true);
		// The aircraft appears at the middle of the current view, at y 300.
		controlMayBay.setupToaDoMayBay(CameraShake.Instance.camTransform.position.x + ConfigGameplayer.wCamera / 2, 300);
		// Set only in missions 3 and 4, where the girl must climb aboard.
		if (targetEndDeffect != null) {
			controlGirl.stopMoveEndMisstion();
			controlGirl.leoDayLenMayBay(controlMayBay.transform);
		}
	}

	public void countKillEnemyGame () {
		countKillEnemy++;
		txtKill.text = countKillEnemy + "";
	}

	public void showCoinKillEnemy (int coin, Transform at) {
		ConfigGame.tangCoin(coin);
		GameObject go;
		// Takes the first pooled coin effect if there is one, otherwise loads a new one.
		if (listCoinT.Count > 0) {
			go = listCoinT[0];
			listCoinT.RemoveAt(0);
			go.SetActive(true);
		} else {
			go = Instantiate(Resources.Load("Effect/CongCoin")) as GameObject;
		}
		go.transform.parent = parentGamePlay;
		// Shown 100 units above the enemy and two steps lower in z.
		go.transform.position = new Vector3(at.position.x, at.position.y + 100, at.position.z - 2);
		go.GetComponent<CongCoinEnemy>().setIndexCoin(coin);
		refresCoin();
	}

	public void refresCoin () {
		coinOldTrcRefres = ConfigGame.getCoin();
		txtCoin.text = coinOldTrcRefres + "";
	}

	public void createThieuTien () {
		thieuTien.SetActive(true);
		// Calling again while the note is showing restarts its 1.5 s timer.
		CancelInvoke("hideThieuTien");
		Invoke("hideThieuTien", 1.5f);
	}

	private void hideThieuTien () {
		thieuTien.SetActive(false);
	}

	/// <summary>
	/// Called before countKillEnemyGame, so this kill is countKillEnemy + 1.
	/// </summary>
	public void checkEndExterminate () {
		// With killExtermenate 20, the 20th kill arrives while countKillEnemy is still 19, and 19
		// + 1 >= 20 ends the mission.
		if (countKillEnemy + 1 >= infoCampaign.killExtermenate) {
			setPopupKQ(controlPlayer.motaChinhMinh.hp, controlPlayer.motaChinhMinh.maxHp, countKillEnemy + 1, true);
		}
	}

	public void createItemInGame (int id, float x, float y) {
		GameObject go = Instantiate(Resources.Load("ItemEnemy/Item" + id)) as GameObject;
		go.transform.parent = parentGamePlay;
		// z is set equal to y, so the item's depth follows its height.
		go.transform.position = new Vector3(x, y, y);
	}

	public void createX2Dam (float x, float y, float z) {
		GameObject go = Instantiate(Resources.Load("Effect/X2Dam")) as GameObject;
		go.transform.parent = parentGamePlay;
		go.transform.position = new Vector3(x, y, z - 2);
		// The effect removes itself after 0.5 s.
		Destroy(go, 0.5f);
	}

	public void modeDeffenceThatBai () {
		createMap.CancelInvoke("createEnemy");
	}

	public void setPopupKQ (int hp, int maxHp, int kill, bool isWin) {
		if (isEndGame) {
			return;
		}
		isEndGame = true;
		popupKetQua.gameObject.SetActive(true);
		popupKetQua.setKq(hp, maxHp, kill, isWin);
		if (isWin) {
			// The coin reward is read from the popup after setKq has filled it in.
			ConfigGame.tangCoin(popupKetQua.soTienHoanThanh);
			ConfigGame.tangGem(infoCampaign.gemReward);
			ConfigGame.getDataCampaignUtils().setFinish();
			refresCoin();
		}
		// Items and the save happen on both a win and a loss.
		ControlItemInGame.Instance.saveDataItemInMap();
		ConfigGame.Save();
	}

	public void setPopupKQ () {
		setPopupKQ(controlPlayer.motaChinhMinh.hp, controlPlayer.motaChinhMinh.maxHp, countKillEnemy, true);
	}

	public void createTalkHelp (bool isRight) {
		GameObject go = Instantiate(Resources.Load("Effect/TalkHelp")) as GameObject;
		go.transform.parent = parentGamePlay;
		go.transform.localPosition = controlGirl.transform.localPosition + new Vector3(0, controlGirl.motaChinhMinh.heightVatThe, -2);
		go.GetComponent<CtrTalkHelp>().setMove(isRight);
	}

	public void createGunPlayer (int idBtnItem) {
		// idBtnItem indexes the in-game gun buttons, whose entries carry the real gun id.
		controlPlayer.setupSung(ControlItemInGame.Instance.listInfoGun[idBtnItem].idGun);
	}

	public void useVehicle (int type) {
		ModelConfigMecha infoMecha = ControlConfigMecha.getData(type);
		GameObject go = Instantiate(Resources.Load("Player/Robot")) as GameObject;
		go.transform.parent = parentGamePlay;
		go.transform.position = controlPlayer.transform.position;
		ControlRobot robot = go.GetComponent<ControlRobot>();
		// ControlRobot's stats come from the mecha table instead of the hero table.
		robot.typeRobotControl = type;
		robot.motaChinhMinh.hp = infoMecha.maxHp;
		robot.motaChinhMinh.maxHp = infoMecha.maxHp;
		// Mech speed scales the driver's current moveSpeed, so a running SPEED buff carries over
		// into the mech.
		robot.moveSpeed = controlPlayer.moveSpeed * infoMecha.speedMoving;
		robot.indexDamSung = infoMecha.damage;
		robot.indexDamVk = infoMecha.damage;
		// The on-foot player is hidden but kept, so it can return when the mech dies.
		playerOldVehicle = controlPlayer;
		playerOldVehicle.gameObject.SetActive(false);
		controlPlayer = robot;
	}
}
