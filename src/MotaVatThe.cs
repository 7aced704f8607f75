using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Shared description of any game object that can collide: its role, size, health and damage stats,
/// read by whatever it touches.
/// </summary>
public class MotaVatThe : MonoBehaviour {
	
	/** type vat the**/
	public enum TYPE_VATTHE
	{
		Player,
		AttackPlayer,
		AttackEnemy,
		Enemy,
		Boss_Enemy,
		AttackBossEnemy,
		Coin,
		AttackAll,
		VCEDanhDuoc,
		AiHelper,
		AiGirl,
		Unknown
	}
	
	/// <summary>
	/// Collision handlers switch on this value to decide how to react; Unknown matches no handled
	/// case.
	/// </summary>
	public TYPE_VATTHE typeVatThe = TYPE_VATTHE.Unknown;
	
	public bool isVkPlayer;									//vat the nay la vu khi clone cua player effnguoi
	public bool isSoundVkTrung;
	public bool isLazeGun;									//Dan gun laze
	
	public float widthVatThe;								//chieu rong vat the
	public float heightVatThe;								//chieu cao vat the
	/// <summary>
	/// When true, a hit destroys this object once its pierce count is used up.
	/// </summary>
	public bool isDestroy = true;							//Huy vat the khi va cham
	public bool isHideCollider;								//An Collider dc
	public bool isRight = true;								//huong di chuyen
	
	public int hp;											//Neu la player thi la hp
	public int maxHp;										//Hp max cua Enemy. khi ra map update max hp theo do kho map
	public int armor;										//armor enemy hap thu
	public int maxArmor;									//armor max cua enemy. khi ra map update den do kho map
	/// <summary>
	/// Hit handlers skip damage from a special object and add the target to its ignore list, so it
	/// passes through each target only once.
	/// </summary>
	public bool isSpecial;									//Va cham Enemy roi ko biet giu lai
	public int indexDam;									//chi so sat thuong tren vat
	public bool isAoeDam;									//Sat thuong xa. Enemy thi k anh huong. Player thi xuyen xa
	
	public Vector2 lucDayLai = Vector2.zero;				//luc day cho Enemy
	public float timeLucDay;								//thoi gian tac dung luc day
	
	/// <summary>
	/// Pierce count: each non-destroying hit lowers it by one and remembers the target so the same
	/// target is not hit twice.
	/// </summary>
	public int indexCountXuyen;								//so luong vat as xuyen qua
	public List<GameObject> listObjectBoQua = new List<GameObject>();	//danh sach nguoi boo qua as xuyen qua
	
	public int tileCrit;									//XS chi mang
	public int tileNeAttack;								//XS  combat Dodge 
	public int regenAmmo;									//XS  Reload AMMO
	public int tileBlockRangerAttack;						//XS  Recoil Deflect
	public int coinReward;									//So coin rewwn
	public int regenAShield;								//XS  Regenerating Shields
	
	public bool isRangeDam;									//Player skill phao va lua chan. deo anh huong tron cat giap
	public bool isGayDam = true;							//XS gay sat thutowng
	public bool isVkPhiVao;									//Phi dao ra xa
	public bool isRotTien = true;							//cho tuon xuong dat
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
