/*
 * Runs a character the player or the AI drives. Each frame, Update does nothing once the character
 * is dead or climbing out. Otherwise it sends SendMessage calls to methods of those names on this
 * GameObject's components: the arrival step, the helper's AI chain, or movement plus the two fire
 * buttons. Shots and melee strikes each hold a cooldown flag that Invoke or a coroutine clears.
 * Enemy hits come in through OnTriggerEnter and checkHit, which cuts hp and sends playerHit or
 * playerDie. playerDie waits out the death animation and then hands control back to MainGamePlay.
 * Item buffs each run a 30 s timer that starts again when the item is used again.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Base of the on-foot player (P1), the AI helper and the mech: stats, the frame's dispatch to the
/// subclass's update messages, shooting, the melee strike, being hit, items and the climb out.
/// </summary>
public class ControlPlayer : MonoBehaviour
{
	public string trangThaiTruoc = string.Empty;
	/// <summary>
	/// Damage of each shot for a mech or the helper. The on-foot player's shots use the gun data
	/// instead.
	/// </summary>
	public int indexDamSung;
	/// <summary>
	/// Base melee damage. It is multiplied by heSoPower at the moment of each strike.
	/// </summary>
	public int indexDamVk;
	public float moveSpeed = 200f;
	public MotaVatThe motaChinhMinh;
	public SkeletonAnimation skeletonAnimation;
	public HelpSpine helpSpine;
	public TouchStick stickWalk;
	public ControlEffectItem effectItem;
	public GameObject bodyCollider;
	public GameObject attackCollider;
	public GameObject bulletLares;
	
	public bool isRight = true;
	public bool isCamGay;
	public bool camSungManh;
	public bool isLaser;
	public bool isDelayAttack;
	public bool isDelayAttackVk;
	public bool isPressAttack1;
	/// <summary>
	/// Set to false for 0.1 s by activeHit after each hit that lands.
	/// </summary>
	public bool isActiveHit = true;
	/// <summary>
	/// Half-second window after a hit. While it is set, OnTriggerEnter ignores attacks.
	/// </summary>
	public bool isActiveKhung;
	public bool isAddFore;
	public bool isXuatHien;
	public bool isLeoDayMayBay;
	/// <summary>
	/// 0 on foot; a mech is 1 (melee) or 2 (ranged).
	/// </summary>
	public int typeRobotControl;
	
	private bool isDie;
	/// <summary>
	/// Speed after the hero multiplier. The SPEED item scales this value and not moveSpeed, so
	/// using it twice gives 1.3x and not 1.69x. hetSpeed restores it.
	/// </summary>
	private float tocDoGoc;
	/// <summary>
	/// 1.5 while POWER is active, otherwise 1. It scales both shot and melee damage.
	/// </summary>
	private float heSoPower = 1f;
	private bool isGiapDef;
	private DataCurrentGunUtils dataSung;
	private InfoItemGun infoSung;
	private Transform trMayBay;
	
	private float countTimeDayLui;
	private Vector2 foreLuc;
	private float timeDay;
	
	void Awake(){
		skeletonAnimation = GetComponent<SkeletonAnimation>();
		motaChinhMinh = GetComponent<MotaVatThe>();
		helpSpine = GetComponent<HelpSpine>();
		// A mech gets its stats from ControlConfigMecha when it is summoned.
		if(typeRobotControl == 0){
			ModelConfigHeroes hero = ControlConfigHeroes.getData(ConfigGame.getCurrentHeroId());
			motaChinhMinh.hp = hero.hp;
			motaChinhMinh.maxHp = hero.hp;
			// The prefab's 200 times the hero's factor. A factor of 1.2, for example, gives 240.
			moveSpeed = moveSpeed * hero.speed;
			indexDamVk = hero.meleeAttackDamage;
		}
		tocDoGoc = moveSpeed;
		// Sent only after hp, speed and damage are set, so the receiver sees final stats.
		SendMessage("awakePlayer");
	}
	
	void Start(){
		if(isNguoiChoi()){
			// The mech and the helper skip setupSung and leave dataSung null. They only borrow the
			// first gun's bullet, sound and fire-rate settings.
			setupSung(ConfigGame.getCurrentGunIdOptionFirst());
		}else{
			infoSung = InfoGunEquip.Instance.listInfoGun[0];
		}
	}
	
	void Update(){
		if(isDie || isLeoDayMayBay){
			return;
		}
		if(isXuatHien){
			SendMessage("updateXuatHien");
		}else if(motaChinhMinh.typeVatThe == MotaVatThe.TYPE_VATTHE.AiHelper){
			SendMessage("updateTimTargetEnemy");
			SendMessage("updateTheoMucTieu");
			SendMessage("updateLaiGanFollwer");
			SendMessage("updateAttackAI");
			SendMessage("updateBoDi");
		}else{
			// Fire1 is read every frame. A laser beam that is showing goes off as soon as the
			// button is released.
			isPressAttack1 = CFInput.GetButton("Fire1");
			if(isLaser && !isPressAttack1){
				bulletLares.GetComponent<LazeEffect>().isActive = false;
			}
			SendMessage("updateMovePlayer");
			// Fire1 takes priority. Fire2 is checked only on frames when Fire1 is not held.
			if(isPressAttack1){
				SendMessage("updateCheckAttack");
			}else if(CFInput.GetButton("Fire2")){
				SendMessage("updateCheckAttack2");
			}
		}
	}
	
	/// <summary>
	/// The on-foot player: neither a mech nor the AI helper.
	/// </summary>
	private bool isNguoiChoi(){
		return typeRobotControl == 0 && motaChinhMinh.typeVatThe != MotaVatThe.TYPE_VATTHE.AiHelper;
	}
	
	/// <summary>
	/// The gun switch: the gun of the given id becomes the current one and is drawn in hand.
	/// </summary>
	public void setupSung(int idGun){
		ConfigGame.setCurrentGunId(idGun);
		dataSung = ConfigGame.getCurrentGunWithId(idGun);
		infoSung = InfoGunEquip.Instance.listInfoGun[idGun - 1];
		camSungManh = infoSung.isSungManh;
		isLaser = infoSung.typeGun == InfoItemGun.TYPE_GUN.Lasergun;
		// Hides the beam, so switching guns while firing the laser leaves no beam on screen.
		bulletLares.GetComponent<LazeEffect>().isActive = false;
		helpSpine.setImageSung(infoSung.name);
	}
	
	public IEnumerator sungBandan(){
		// A shot needs the cooldown to be over. The on-foot player also needs banDanTuSung to
		// accept the current gun id. Mechs and the helper never check ammo.
		bool coDan = !isDelayAttack && (!isNguoiChoi() || ControlItemInGame.Instance.banDanTuSung(dataSung.id));
		// During the cooldown the beam keeps its state. Between cooldowns it shows only when a
		// shot actually fires, so an empty gun hides it.
		if(isLaser && !isDelayAttack){
			bulletLares.GetComponent<LazeEffect>().isActive = coDan;
		}
		if(coDan){
			isDelayAttack = true;
			// Damage is truncated to int. For example, 15 damage under POWER is 15 × 1.5 = 22.5,
			// which gives 22.
			int dam = isNguoiChoi() ? (int)(dataSung.damage * heSoPower) : indexDamSung;
			if(isLaser){
				// Each shot of the beam hits each enemy once (isSpecial keeps the ones it hit).
				MotaVatThe motaLaze = bulletLares.GetComponent<LazeEffect>().tiaLaze.transform.GetChild(0).GetComponent<MotaVatThe>();
				motaLaze.indexDam = dam;
				motaLaze.listObjectBoQua.Clear();
			}else{
				// A new bullet prefab is loaded by name and created for each shot, with no
				// pooling.
				GameObject bullet = Instantiate(Resources.Load(infoSung.nameSourceBullet)) as GameObject;
				bullet.transform.parent = MainGamePlay.Instance.parentGamePlay;
				// The spawn offset is mirrored to the side the character faces. z is one step
				// below the player's.
				bullet.transform.position = new Vector3(transform.position.x + (isRight ? infoSung.xStartBullet : -infoSung.xStartBullet), transform.position.y + infoSung.yStartBullet, transform.position.z - 1);
				MotaVatThe mota = bullet.GetComponent<MotaVatThe>();
				// A rocket keeps its MotaVatThe on its attack collider rather than on its root.
				if(mota == null){
					mota = bullet.GetComponent<BulletRocket>().colliderAttack.GetComponent<MotaVatThe>();
				}
				mota.indexDam = dam;
				mota.isVkPlayer = true;
				mota.isSoundVkTrung = true;
				mota.isRight = isRight;
				bullet.GetComponent<MoveBullet>().startMove(isRight, infoSung.speedBullet);
			}
			soundSung();
			// The cooldown is one second divided by shots per second. A speed of 4 gives 0.25 s.
			// Characters without dataSung use infoSung.tocDoBan1S.
			Invoke("hetDelayAttack", 1f / (dataSung != null ? dataSung.speed : infoSung.tocDoBan1S));
		}
		// All the work happens before this single yield, so the coroutine ends on the next frame.
		yield return null;
	}
	
	private void hetDelayAttack(){
		isDelayAttack = false;
	}
	
	private void soundSung(){
		switch(infoSung.typeGun){
		case InfoItemGun.TYPE_GUN.AK47: SoundManager.Instance.ak47(); break;
		case InfoItemGun.TYPE_GUN.Desert_Scout: SoundManager.Instance.desertScout(); break;
		case InfoItemGun.TYPE_GUN.Flamethrower: SoundManager.Instance.flamethrower(); break;
		case InfoItemGun.TYPE_GUN.Grenade_launcher: SoundManager.Instance.grenadeLauch(); break;
		case InfoItemGun.TYPE_GUN.Lasergun: SoundManager.Instance.lazerGun(); break;
		case InfoItemGun.TYPE_GUN.M249: SoundManager.Instance.gunM249(); break;
		case InfoItemGun.TYPE_GUN.M4A1: SoundManager.Instance.gunM4A1(); break;
		case InfoItemGun.TYPE_GUN.P90: SoundManager.Instance.gunP90(); break;
		case InfoItemGun.TYPE_GUN.PPsh_41: SoundManager.Instance.gunPPSH(); break;
		case InfoItemGun.TYPE_GUN.Rocket: SoundManager.Instance.gunRocket(); break;
		case InfoItemGun.TYPE_GUN.Shotgun: SoundManager.Instance.gunShotGun(); break;
		case InfoItemGun.TYPE_GUN.Sniper_rifle: SoundManager.Instance.gunSniperRifle(); break;
		default: SoundManager.Instance.basicGun(); break;
		}
	}
	
	/// <summary>
	/// The melee strike: the attack collider is on for a moment, and a new strike waits for the cooldown.
	/// </summary>
	public void playerDapVuKhi(){
		if(!isDelayAttackVk){
			isDelayAttackVk = true;
			MotaVatThe mota = attackCollider.GetComponent<MotaVatThe>();
			// Damage is fixed when the strike starts. A POWER buff that ends mid-strike still
			// counts for that strike.
			mota.indexDam = (int)(indexDamVk * heSoPower);
			mota.isVkPlayer = true;
			mota.isSoundVkTrung = true;
			mota.isRight = isRight;
			StartCoroutine("activeDapVK");
			StartCoroutine("actionDelayActtackVk");
		}
	}
	
	public IEnumerator activeDapVK(){
		// The collider is live from 0.2 s to 0.3 s after the strike. The 0.5 s cooldown runs
		// alongside it.
		yield return new WaitForSeconds(0.2f);
		attackCollider.SetActive(true);
		yield return new WaitForSeconds(0.1f);
		attackCollider.SetActive(false);
	}
	
	public IEnumerator actionDelayActtackVk(){
		yield return new WaitForSeconds(0.5f);
		isDelayAttackVk = false;
		// Only while isCamGay is set, setCamVkIdelCham runs 0.5 s after the cooldown ends.
		if(isCamGay){
			Invoke("setCamVkIdelCham", 0.5f);
		}
	}
	
	void OnTriggerEnter(Collider col){
		MotaVatThe mota = col.gameObject.GetComponent<MotaVatThe>();
		// Colliders without MotaVatThe, and any contact after death or during the climb out, are
		// ignored.
		if(mota == null || isDie || isLeoDayMayBay){
			return;
		}
		switch(mota.typeVatThe){
		case MotaVatThe.TYPE_VATTHE.AttackEnemy:
		case MotaVatThe.TYPE_VATTHE.AttackAll:
			// Only colliders marked isGayDam hurt. The hit window and the arrival step both ignore
			// them.
			if(mota.isGayDam && !isActiveKhung && !isXuatHien){
				checkHit(mota);
			}
			break;
		case MotaVatThe.TYPE_VATTHE.Coin:
			// The item dropped by MainGamePlay.createItemInGame: coinReward is its item id.
			if(motaChinhMinh.typeVatThe == MotaVatThe.TYPE_VATTHE.Player){
				// The item id is mapped to the enum by subtracting one, so coinReward 1 becomes
				// the first DATAITEMINGAME value. Only the Player type picks items up. The helper
				// and mechs pass through them.
				ConfigGame.getSoLuongItemInGame().addItemNo((DataCurrentItemInGame.DATAITEMINGAME)(mota.coinReward - 1));
				SoundManager.Instance.nhatitem();
				Destroy(mota.gameObject);
			}
			break;
		}
	}
	
	private void checkHit(MotaVatThe mota){
		if(mota.isDestroy){
			// Projectile bookkeeping comes first. A destroyable projectile with no pierce count
			// left is removed. A non-destroyable one spends one pierce, or hides if it has none
			// left and isHideCollider is set.
			if(mota.indexCountXuyen <= 0){
				Destroy(mota.gameObject);
			}
		}else if(mota.indexCountXuyen > 0){
			mota.indexCountXuyen--;
		}else if(mota.isHideCollider){
			mota.gameObject.SetActive(false);
		}
		// Defense Up halves the damage, but never below 1.
		motaChinhMinh.hp -= isGiapDef ? Mathf.Max(1, mota.indexDam / 2) : mota.indexDam;
		// Knockback pushes away from the attacker's side. It is applied only when the attack has a
		// positive push time and a positive push along x.
		if(mota.timeLucDay > 0 && mota.lucDayLai.x > 0){
			setForeDay(mota.lucDayLai * (mota.transform.position.x < transform.position.x ? 1 : -1), mota.timeLucDay);
		}
		if(motaChinhMinh.hp <= 0){
			// hp is clamped to 0, and isDie is set here so Update stops this same frame, before
			// playerDie runs.
			motaChinhMinh.hp = 0;
			isDie = true;
			SendMessage("playerDie");
		}else{
			SendMessage("playerHit");
		}
	}
	
	public void setForeDay(Vector2 foreLuc, float timeDay){
		// Each call restarts the push, replacing any push still in progress.
		isAddFore = true;
		this.foreLuc = foreLuc;
		countTimeDayLui = 0;
		this.timeDay = timeDay;
	}
	
	public void updateAddFore(){
		if(isAddFore){
			countTimeDayLui += Time.deltaTime;
			if(countTimeDayLui >= timeDay){
				isAddFore = false;
			}
			// Moves foreLuc.x / timeDay units per second. A push of 100 over 0.5 s is 200 units/s.
			// The total is about foreLuc.x, and the frame that ends the push still moves.
			transform.Translate(foreLuc.x * Time.deltaTime / timeDay, 0, 0);
		}
	}
	
	public virtual void playerHit(){
		// Only one invulnerability window at a time. A second playerHit inside it does nothing.
		if(!isActiveKhung){
			isActiveKhung = true;
			StopCoroutine("activeHit");
			StartCoroutine("activeHit");
			Invoke("removeActiveKhung", 0.5f);
		}
	}
	
	public IEnumerator activeHit(){
		isActiveHit = false;
		yield return new WaitForSeconds(0.1f);
		isActiveHit = true;
	}
	
	private void removeActiveKhung(){
		isActiveKhung = false;
	}
	
	public virtual void playerDie(){
		isDie = true;
		// Nothing timed goes on for the dead: the mech's countdown, the helper's, the cooldowns.
		CancelInvoke();
		bodyCollider.SetActive(false);
		if(bulletLares != null){
			bulletLares.GetComponent<LazeEffect>().isActive = false;
		}
		if(typeRobotControl > 0){
			SoundManager.Instance.robotDie();
		}else if(isNguoiChoi()){
			MainGamePlay.Instance.isPlayerDie = true;
			// Hero id 3 plays the female death sound. Every other hero plays the male one.
			if(ConfigGame.getCurrentHeroId() == 3){
				SoundManager.Instance.femaleDie();
			}else{
				SoundManager.Instance.maleDie();
			}
		}
		StartCoroutine("choHetAnimChet");
	}
	
	/// <summary>
	/// After the death animation: the lost popup, the on-foot player back from the mech, or the
	/// helper gone.
	/// </summary>
	public IEnumerator choHetAnimChet(){
		yield return null;
		while(!skeletonAnimation.state.ToString().Equals("<none>")){
			yield return null;
		}
		MainGamePlay main = MainGamePlay.Instance;
		if(typeRobotControl > 0){
			// The mech ends where it died. The stored on-foot player reappears there and becomes
			// the controlled character again.
			ControlPlayer player = main.playerOldVehicle;
			player.transform.position = transform.position;
			player.gameObject.SetActive(true);
			main.controlPlayer = player;
			main.playerOldVehicle = null;
			Destroy(gameObject);
		}else if(isNguoiChoi()){
			// Reports a loss with 0 hp. setPopupKQ ignores this if the mission has already ended.
			main.setPopupKQ(0, motaChinhMinh.maxHp, main.countKillEnemy, false);
		}else{
			Destroy(gameObject);
		}
	}
	
	public void useItemInGame(DataCurrentItemInGame.DATAITEMINGAME typeItem){
		switch(typeItem){
		case DataCurrentItemInGame.DATAITEMINGAME.HP:
			// Heals half of maxHp, capped at the maximum. With maxHp 100 and hp 70, it gives
			// min(120, 100) = 100.
			motaChinhMinh.hp = Mathf.Min(motaChinhMinh.hp + motaChinhMinh.maxHp / 2, motaChinhMinh.maxHp);
			break;
		case DataCurrentItemInGame.DATAITEMINGAME.DEF:
			isGiapDef = true;
			CancelInvoke("hetDef");
			// Using the item again cancels the pending timer, so each use restarts a full 30 s.
			Invoke("hetDef", 30f);
			break;
		case DataCurrentItemInGame.DATAITEMINGAME.POWER:
			heSoPower = 1.5f;
			CancelInvoke("hetPower");
			Invoke("hetPower", 30f);
			break;
		case DataCurrentItemInGame.DATAITEMINGAME.SPEED:
			moveSpeed = tocDoGoc * 1.3f;
			CancelInvoke("hetSpeed");
			Invoke("hetSpeed", 30f);
			break;
		}
		// The item effect is shown for every type, whether or not the switch above matched it.
		effectItem.gameObject.SetActive(true);
		effectItem.setupEffectItem(typeItem);
	}
	
	private void hetDef(){
		isGiapDef = false;
	}
	
	private void hetPower(){
		heSoPower = 1f;
	}
	
	private void hetSpeed(){
		moveSpeed = tocDoGoc;
	}
	
	/// <summary>
	/// The view's left edge follows the player, kept inside the map.
	/// </summary>
	public void moveCameraFollowPlayer(){
		Transform cam = CameraShake.Instance.camTransform;
		// Centres the view on the player, then clamps the view to the map. With wCamera 800 and
		// the player at x 1000, the left edge goes to 600 unless that is outside the min/max
		// range.
		float x = Mathf.Clamp(transform.position.x - ConfigGameplayer.wCamera / 2, ConfigGameplayer.xMinCamera, ConfigGameplayer.xMaxCamera);
		cam.position = new Vector3(x, cam.position.y, cam.position.z);
	}
	
	/// <summary>
	/// As the girl does: walks to the aircraft, is lifted into it, then hides.
	/// </summary>
	public void leoDayLenMayBay(Transform trMayBay){
		this.trMayBay = trMayBay;
		isLeoDayMayBay = true;
		bodyCollider.SetActive(false);
		if(bulletLares != null){
			bulletLares.GetComponent<LazeEffect>().isActive = false;
		}
		// The sign of localScale flips the character to face the aircraft.
		if(transform.position.x > trMayBay.position.x){
			transform.localScale = new Vector3(-1, 1, 1);
		}else{
			transform.localScale = new Vector3(1, 1, 1);
		}
		SendMessage("setMovePlayerDiDen");
		// A 0.5 s linear walk to the aircraft, one step nearer in z. finishDenMayBay runs when it
		// ends.
		iTween.MoveTo(gameObject, iTween.Hash("position", trMayBay.position + new Vector3(0, 0, -1), "time", 0.5f,
		                                      "islocal", false,
		                                      "oncompletetarget", gameObject, "onComplete", "finishDenMayBay", "easeType", iTween.EaseType.linear));
	}
	
	public void finishDenMayBay(){
		SendMessage("setIdelPlayerLen");
		// Lifts the character 100 units above the aircraft's y over 0.6 s, then finishKeoLen hides
		// it.
		iTween.MoveTo(gameObject, iTween.Hash("y", trMayBay.position.y + 100, "time", 0.6f,
		                                      "islocal", false,
		                                      "oncompletetarget", gameObject, "onComplete", "finishKeoLen", "easeType", iTween.EaseType.linear));
	}
	
	public void finishKeoLen(){
		gameObject.SetActive(false);
	}
}
