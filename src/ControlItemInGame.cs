/*
 * Holds the in-match state of the two equipped guns and the item buttons. Awake makes this the
 * single instance and configures both gun slots. Start loads the item counts and fills the
 * buttons. useItemInGame spends an item and applies its effect through the player or a vehicle,
 * and saveDataItemInMap writes the bullet and item counts back.
 */
using System.Collections.Generic;
using UnityEngine;

public class ControlItemInGame : MonoBehaviour {
    public List<InfoItemInGame> listInfoItem;
    public List<InfoItemGunInGame> listInfoGun;
    DataCurrentItemInGame dataItem;

    private static ControlItemInGame instance;

    /// <summary>
    /// Logs an error when no instance exists, but still returns null.
    /// </summary>
    public static ControlItemInGame Instance {
        get {
            if (instance == null) {
                Debug.LogError("MainGamePlay instance does not exist");

            }
            return instance;
        }
    }


    /// <summary>
    /// A newer instance destroys the older one's object. listInfoGun needs at least two entries for
    /// setInfoGun.
    /// </summary>
    void Awake() {
        if (instance != null) {
            Destroy(instance.gameObject);
        }
        instance = this;
        setInfoGun();
    }


    // Use this for initialization
    void Start() {
        setupItemInGame();
    }

    // Update is called once per frame
    void Update() {

    }

    /// <summary>
    /// Uses the first gun slot with this id and returns whether suDungDan allowed the shot. It
    /// returns false when no slot has that id.
    /// </summary>
    public bool banDanTuSung(int idGun) {
        foreach (InfoItemGunInGame info in this.listInfoGun) {
            if (info.idGun == idGun) {
               
                return info.suDungDan();
            }
        }
        return false;
    }

    public void tangDan(int indexDan, int idGun) {
        foreach (InfoItemGunInGame info in this.listInfoGun) {
            if (info.idGun == idGun) {
                info.tangDanGun(indexDan);
                break;
            }
        }
    }

    public void refreshDanSung(int idGun) {
        foreach (InfoItemGunInGame info in this.listInfoGun) {
            if (info.idGun == idGun) {
                info.refrestBulletGun();
                break;
            }
        }
    }

    public void setInfoGun() {
        this.listInfoGun[0].setupUpInfoGun(ConfigGame.getCurrentGunIdOptionFirst());
        this.listInfoGun[1].setupUpInfoGun(ConfigGame.getCurrentGunIdOptionSecond());
    }

    /// <summary>
    /// Each button i shows item type i from listActive, with its count capped at 10 (14 shows as
    /// 10). Buttons past the end of listActive are set to NONE. If listActive is empty, no button
    /// is set at all.
    /// </summary>
    private void setupItemInGame() {
        this.dataItem = ConfigGame.getSoLuongItemInGame();
        if(dataItem.listActive.Length > 0) {
            for(int i=0; i<listInfoItem.Count; i++) {
                if(i < dataItem.listActive.Length) {
                    if(dataItem.listActive[i] != DataCurrentItemInGame.DATAITEMINGAME.NONE) {
                        if (dataItem.getItemNo(dataItem.listActive[i]) < 10) {
                            listInfoItem[i].setupBtnItem(dataItem.listActive[i],dataItem.getItemNo(dataItem.listActive[i]));
                        }else {
                            listInfoItem[i].setupBtnItem(dataItem.listActive[i],10);
                        }
                    } else {
                        listInfoItem[i].setupBtnItem(DataCurrentItemInGame.DATAITEMINGAME.NONE, 0);
                    }
                } else {
                    listInfoItem[i].setupBtnItem(DataCurrentItemInGame.DATAITEMINGAME.NONE, 0);
                }
            }
        }
    }

    /// <summary>
    /// The count is reduced before the effect runs. Needs dataItem, which is loaded in Start.
    /// </summary>
    public void useItemInGame(DataCurrentItemInGame.DATAITEMINGAME typeItem) {
        if(typeItem != DataCurrentItemInGame.DATAITEMINGAME.NONE) {
            dataItem.subItemNo(typeItem);
            switch (typeItem) {
                case DataCurrentItemInGame.DATAITEMINGAME.DEF:
                    MainGamePlay.Instance.controlPlayer.useItemInGame(DataCurrentItemInGame.DATAITEMINGAME.DEF);
                    break;
                case DataCurrentItemInGame.DATAITEMINGAME.HP:
                    MainGamePlay.Instance.controlPlayer.useItemInGame(DataCurrentItemInGame.DATAITEMINGAME.HP);
                    break;
                case DataCurrentItemInGame.DATAITEMINGAME.MELEEMECH:
                    MainGamePlay.Instance.useVehicle(1);
                    break;
                case DataCurrentItemInGame.DATAITEMINGAME.POWER:
                    MainGamePlay.Instance.controlPlayer.useItemInGame(DataCurrentItemInGame.DATAITEMINGAME.POWER);
                    break;
                case DataCurrentItemInGame.DATAITEMINGAME.RANGEDMECH:
                    MainGamePlay.Instance.useVehicle(2);
                    break;
                case DataCurrentItemInGame.DATAITEMINGAME.SPEED:
                    MainGamePlay.Instance.controlPlayer.useItemInGame(DataCurrentItemInGame.DATAITEMINGAME.SPEED);
                    break;
            }
        }
    }

    public void saveDataItemInMap() {
        this.saveDataGun();
        this.dataItem.Save();
    }
    
    /// <summary>
    /// Slots whose idGun is 0 are not saved.
    /// </summary>
    public void saveDataGun() {
        foreach (InfoItemGunInGame info in this.listInfoGun)
        {
            if (info.idGun != 0)
            {
                info.dataGun.SaveBulletNo();
            }
        }
    }
}
