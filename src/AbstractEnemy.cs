/*
 * Drives one pooled enemy: stats are loaded in Awake, it is placed and given a target by
 * startCreateEnemy, and each physics step it chases or attacks that target, or slides under
 * knockback. Incoming hits arrive as trigger contacts and go through checkHit, which takes armor
 * before hp, plays blood effects and tracks projectile piercing. Most steps are routed through
 * SendMessage with a method name, so any other component on the same object that has a method of
 * that name is also called. On death, DestroyObject runs three seconds later, resets the state and
 * returns the object to the pool list for its idEnemy.
 */
using System.Collections.Generic;
using UnityEngine;

public class AbstractEnemy : MonoBehaviour {
    public int idEnemy = 1;
    public int coinKillEnemy;
    public float moveSpeed = 3f;
    public int armorCu;
    public bool isUpdateFollowTarget = true;
    public Transform targetFollow;
    public MotaVatThe motaChinhMinh;
    public MotaVatThe motaAttackCuaMinh;
    public SkeletonAnimation skeletonAnimation;
    public MotaVatThe motaTarget;
    public GameObject colliderAttack, colliderBody;
    public bool isActiveAttack = true;
    public float timeActiveAttack = 0.5f;
    public bool isEnemyDie, isEnemyHit, isHitWaitRemove;

    public bool isRight, hitIsRight, isTargetRight;
    public bool isPhiVao, isActivePhiVao;

    public bool isRotCoin = true;
    public float rangeXAttack, rangeYAttack;
    public float kcLaoVao = 300f;
    public ModelConfigZombie infoEnemy;

    private float xOld, yOld, zOld;

    /// <summary>
    /// Bit 13 only, so the raycasts in FixedUpdate see colliders on layer 13 alone.
    /// </summary>
    private int layerMask = 1 << 13;
    /// <summary>
    /// Reads hp and attack from the config entry for idEnemy. It needs colliderAttack assigned in
    /// the inspector, and that object must carry a MotaVatThe, since its damage is set here.
    /// </summary>
    void Awake() {
        this.skeletonAnimation = GetComponent<SkeletonAnimation>();
        this.motaChinhMinh = GetComponent<MotaVatThe>();
        // armorCu takes the armor the object starts with, while resetEnemy later sets it from
        // maxArmor instead.
        armorCu = motaChinhMinh.armor;
        motaAttackCuaMinh = colliderAttack.GetComponent<MotaVatThe>();
        infoEnemy = ControlConfigZombie.getData(idEnemy);
        this.motaChinhMinh.hp = infoEnemy.getHp();
        this.motaChinhMinh.maxHp = infoEnemy.getHp();
        this.motaAttackCuaMinh.indexDam = infoEnemy.getAtk();
        colliderAttack.SetActive(false);
        colliderBody.SetActive(true);
        // The int overload of Random.Range excludes the upper bound, so this gives 80 to 699.
        this.kcLaoVao = Random.Range(80, 700);
    }
	
	/// <summary>
	/// Runs through SendMessage from DestroyObject before the object returns to the pool. It
	/// restores full armor and hp and clears the per-life flags, so a reused enemy starts like a
	/// fresh one.
	/// </summary>
	public void resetEnemy () {
		this.armorCu = motaChinhMinh.maxArmor;
		this.motaChinhMinh.armor = motaChinhMinh.maxArmor;
		this.motaChinhMinh.hp = motaChinhMinh.maxHp;
		colliderAttack.SetActive(false);
        colliderBody.SetActive(true);
        this.kcLaoVao = Random.Range(80, 700);
		
		isUpdateFollowTarget = true;
		isEnemyDie =false;
		isEnemyHit = false;
		isHitWaitRemove = false;

		isRight = false;
		hitIsRight = false;
		isTargetRight = false;
		isActivePhiVao = false;
		isActiveAttack = true;
		SendMessage("checkChangeHpLess");
	}
	// Use this for initialization
	void Start () {
	

	}

    /// <summary>
    /// The z coordinate is given yStart, the same value as y. SendMessage then lets other
    /// components on the object run their own setStartEnemy.
    /// </summary>
    public void startCreateEnemy(Transform targetFollow, float xStart, float yStart) {
        transform.localPosition = new Vector3(xStart, yStart,yStart);
        setTargetAttack(targetFollow);
        SendMessage("setStartEnemy");

    }

    void FixedUpdate() {
        // A sleeping rigidbody is woken each step, so the trigger callbacks used for hits keep
        // firing while the enemy stands still.
        if (GetComponent<Rigidbody>().IsSleeping()) {
            GetComponent<Rigidbody>().WakeUp();
        }

        // Cleared at the start of every physics step, so it only holds for the rest of the step in
        // which it is set.
        this.isHitWaitRemove = false;
        if (!this.isEnemyDie) {
            // Camp type 3 records the position before this step's movement, so the checks below
            // can tell whether y went down or up.
            if (MainGamePlay.Instance.indexTypeCamp == 3) {
                this.xOld = transform.position.x;
                this.yOld = transform.position.y;
                this.zOld = transform.position.z;
            }
            // Knockback replaces chasing: while a push is active, neither target following nor
            // checkAllActive runs.
            if (!isAddFore) {
                SendMessage("checkAllActive");
                if (!this.isEnemyHit && this.isUpdateFollowTarget) {
                    this.updateFollowTarget();
                }
            } else {
                updateAddFore();
            }


            // In camp type 3 the enemy also attacks whatever on layer 13 is directly ahead, within
            // half its width in the facing direction.
            if (MainGamePlay.Instance.indexTypeCamp == 3) {
                Ray ray;
                RaycastHit hit;
                if (isRight) {
                    ray = new Ray(transform.position, transform.right);
                    if (Physics.Raycast(ray, out hit, motaChinhMinh.widthVatThe / 2f, layerMask)) {
                        SendMessage("enemyActtack");
                    }
                } else {
                    ray = new Ray(transform.position, transform.right * -1);
                    if (Physics.Raycast(ray, out hit, motaChinhMinh.widthVatThe / 2f, layerMask)) {
                        SendMessage("enemyActtack");
                    }
                }
                // When y dropped during this step, two rays start 20 units left and right of the
                // centre and cast 60 units back along forward. When y rose, they cast 60 units
                // along forward. If y did not change, no vertical check is made.
                if (this.yOld > transform.position.y) {
                    ray = new Ray(new Vector3(transform.position.x - 20f, transform.position.y, transform.position.z),
                               transform.forward * -1);

                    Ray ray2 = new Ray(
                                       new Vector3(transform.position.x + 20f, transform.position.y, transform.position.z),
                                       transform.forward * -1);
                    RaycastHit hit2;
                    if (Physics.Raycast(ray2, out hit2, 60f, layerMask) || Physics.Raycast(ray, out hit, 60f, layerMask)) {
                        SendMessage("enemyActtack");
                    }
                } else if (this.yOld < transform.position.y) {
                    ray = new Ray(new Vector3(transform.position.x - 20f, transform.position.y, transform.position.z),
                               transform.forward);

                    Ray ray2 = new Ray(
                                       new Vector3(transform.position.x + 20f, transform.position.y, transform.position.z),
                                       transform.forward);
                    RaycastHit hit2;
                    if (Physics.Raycast(ray2, out hit2, 60f, layerMask) || Physics.Raycast(ray, out hit, 60f, layerMask)) {
                        SendMessage("enemyActtack");
                    }

                }
            }
        } else {
            // A dead enemy still finishes its knockback slide during the three seconds before
            // DestroyObject.
            updateAddFore();

        }
    }

    /// <summary>
    /// A non-null argument is used as given. With null, the target depends on camp type: type 3
    /// picks a random entry of listVcDefence, or targetEndDeffect if that list is empty; type 4
    /// uses targetEndDeffect; any other type uses the player. If the target has no MotaVatThe of
    /// its own, the first two paths read it from the target's first child.
    /// </summary>
    public void setTargetAttack(Transform targetFollow) {
        if (targetFollow != null) {
            this.targetFollow = targetFollow;
            this.motaTarget = targetFollow.GetComponent<MotaVatThe>();
            if (this.motaTarget == null) {
                this.motaTarget = targetFollow.GetChild(0).GetComponent<MotaVatThe>();
            }
        } else {
            if (MainGamePlay.Instance.indexTypeCamp == 3) {
                // dang boc tho
                if (MainGamePlay.Instance.listVcDefence.Count > 0) {
                    targetFollow = MainGamePlay.Instance.listVcDefence[Random.Range(0, MainGamePlay.Instance.listVcDefence.Count)];
                } else {
                    targetFollow = MainGamePlay.Instance.targetEndDeffect;
                }
                this.targetFollow = targetFollow;
                this.motaTarget = targetFollow.GetComponent<MotaVatThe>();
                if (this.motaTarget == null) {
                    this.motaTarget = targetFollow.GetChild(0).GetComponent<MotaVatThe>();
                }
            } else {
                if(MainGamePlay.Instance.indexTypeCamp == 4){
                    targetFollow = MainGamePlay.Instance.targetEndDeffect;
                    this.targetFollow = targetFollow;
                    this.motaTarget = targetFollow.GetComponent<MotaVatThe>();
                }else{
                    targetFollow = MainGamePlay.Instance.controlPlayer.transform;
                    this.targetFollow = targetFollow;
                    this.motaTarget = targetFollow.GetComponent<MotaVatThe>();
                }
            }
        }
    }
    /// <summary>
    /// Starts the attack cooldown and sets isGayDam on the attack collider's MotaVatThe.
    /// </summary>
    public void enemyActtack() {
        actionAttack();
        this.motaAttackCuaMinh.isGayDam = true;
    }
    /// <summary>
    /// Here it only picks a new target when the current one is gone. Other components on the object
    /// receive the same SendMessage and can do the moving.
    /// </summary>
    public void enemyFollowTarget() {
        if (this.targetFollow == null) {
            setTargetAttack(null);
        }
    }
    public void checkAllActive() {
        
    }
    public void enemyHit() {
        // Cancels a coroutine started under the name "activeAttack", so a hit interrupts an attack
        // in progress.
        StopCoroutine("activeAttack");
    }
    public void enemyHitArmor() {
        SoundManager.Instance.e2HitBlock();
    }
    /// <summary>
    /// The coin reward runs only when the killing hit allowed it (isRotCoin comes from the weapon's
    /// isRotTien). With hero 12 it is raised by half using integer division, so 10 becomes 15 and 7
    /// becomes 10.
    /// </summary>
    public void enemyDie() {
        colliderAttack.SetActive(false);
        if (this.isRotCoin) {
            if (ConfigGame.getCurrentHeroId() == 12) {
                MainGamePlay.Instance.showCoinKillEnemy((this.coinKillEnemy + coinKillEnemy / 2), this.transform);
            } else {
               
                    MainGamePlay.Instance.showCoinKillEnemy(this.coinKillEnemy, this.transform);
            }
        }
        if (idEnemy == 4) {
            SoundManager.Instance.e4die();
        } else {
            // The result is 0 to 5, and 0 falls to the default case, so zbDie1 plays on two of the
            // six values.
            int number = UnityEngine.Random.Range(0, 6);
            switch (number) {
                case 1:
                    SoundManager.Instance.zbDie1();
                    break;
                case 2:
                    SoundManager.Instance.zbDie2();
                    break;
                case 3:
                    SoundManager.Instance.zbDie3();
                    break;
                case 4:
                    SoundManager.Instance.zbDie4();
                    break;
                case 5:
                    SoundManager.Instance.zbDie5();
                    break;
                default:
                    SoundManager.Instance.zbDie1();
                    break;
            }
        }
        if (MainGamePlay.Instance.indexTypeCamp == 1) {
            MainGamePlay.Instance.checkEndExterminate();
        }
        MainGamePlay.Instance.countKillEnemyGame();
        // The body collider is turned off so the corpse takes no more hits, and any earlier
        // scheduled DestroyObject is cancelled so only one runs.
        MainGamePlay.Instance.listEnemyInMap.Remove(this.transform);
        colliderBody.SetActive(false);
        CancelInvoke("DestroyObject");
        Invoke("DestroyObject", 3f);
        // countKillEnemy is read after countKillEnemyGame has run. When it is a multiple of 40, an
        // item of type 3 to 6 is dropped at this enemy's local position.
        if ((MainGamePlay.Instance.countKillEnemy % 40) == 0) {
            MainGamePlay.Instance.createItemInGame(Random.Range(3, 7),
                             this.transform.localPosition.x, this.transform.localPosition.y);
        }
    }

    /// <summary>
    /// Chooses each step between attacking and following, and signals the choice by SendMessage.
    /// For an enemy with isPhiVao whose special move has not started, a target more than 150 units
    /// away on either axis triggers enemyBanLuoi when the horizontal gap is within 300 units.
    /// Otherwise the enemy attacks when the target is inside a vertical band of haflHeightAttack
    /// plus rangeYAttack on each side, and the horizontal gap is within rangeXAttack. Example:
    /// enemy x 500, width 40, rangeXAttack 30, target x 400, width 40 gives 500 - 40 - 30 = 430,
    /// which is &lt;= 440, so the enemy attacks.
    /// </summary>
    public void updateFollowTarget() {
        if (targetFollow != null) {
            if (isPhiVao && !isActivePhiVao) {
                float doCaoMapPlayer = Mathf.Abs(targetFollow.position.y - transform.position.y);
                float doCaoXPlayer = Mathf.Abs(targetFollow.position.x - transform.position.x);

                if (doCaoMapPlayer > 150f || doCaoXPlayer > 150f) {
                    // Only one of the two side checks can apply, since they split on > and <=. If
                    // neither one is in range, the code falls through to following.
                    if (transform.position.x > targetFollow.position.x) {
                        if (transform.position.x - motaChinhMinh.widthVatThe - 300f <= targetFollow.position.x + this.motaTarget.widthVatThe) {
                            SendMessage("enemyBanLuoi");
                            return;
                        }
                    }

                    if (transform.position.x <= targetFollow.position.x) {
                        if (transform.position.x + motaChinhMinh.widthVatThe + 300f >= targetFollow.position.x - this.motaTarget.widthVatThe) {
                            SendMessage("enemyBanLuoi");
                            return;
                        }
                    }

                    SendMessage("enemyFollowTarget");
                } else {
                    // With haflHeightAttack 20 and rangeYAttack 10, the target's y must lie
                    // strictly within 30 units above or below the enemy's.
                    if ((targetFollow.position.y > transform.position.y - ConfigGameplayer.haflHeightAttack - rangeYAttack) && (targetFollow.position.y < transform.position.y + ConfigGameplayer.haflHeightAttack + rangeYAttack)) {
                        if (transform.position.x > targetFollow.position.x) {
                            if (transform.position.x - motaChinhMinh.widthVatThe - rangeXAttack <= targetFollow.position.x + this.motaTarget.widthVatThe) {
                                SendMessage("enemyActtack");
                                return;
                            }
                        }

                        if (transform.position.x <= targetFollow.position.x) {
                            if (transform.position.x + motaChinhMinh.widthVatThe + rangeXAttack >= targetFollow.position.x - this.motaTarget.widthVatThe) {
                                SendMessage("enemyActtack");
                                return;
                            }
                        }
                        SendMessage("enemyFollowTarget");
                    } else {
                        SendMessage("enemyFollowTarget");
                    }
                }
            } else {
                if ((targetFollow.position.y > transform.position.y - ConfigGameplayer.haflHeightAttack - rangeYAttack) && (targetFollow.position.y < transform.position.y + ConfigGameplayer.haflHeightAttack + rangeYAttack)) {
                    if (transform.position.x > targetFollow.position.x) {
                        if (transform.position.x - motaChinhMinh.widthVatThe - rangeXAttack <= targetFollow.position.x + this.motaTarget.widthVatThe) {
                            SendMessage("enemyActtack");
                            return;
                        }
                    }

                    if (transform.position.x <= targetFollow.position.x) {
                        if (transform.position.x + motaChinhMinh.widthVatThe + rangeXAttack >= targetFollow.position.x - this.motaTarget.widthVatThe) {
                            SendMessage("enemyActtack");
                            return;
                        }
                    }
                    SendMessage("enemyFollowTarget");
                } else {
                    SendMessage("enemyFollowTarget");
                }
            }
        } else {
            SendMessage("enemyFollowTarget");
        }
    }

    public void checkChangeHpLess() {
    }

    void OnCollisionEnter(Collision col) {
    }

    /// <summary>
    /// Only objects typed AttackPlayer or AttackAll do damage. An object that already lists this
    /// enemy in listObjectBoQua is ignored. A special object adds this enemy to that list, so it
    /// hits each enemy at most once.
    /// </summary>
    void OnTriggerEnter(Collider col) {
        MotaVatThe motaVatThe = col.gameObject.GetComponent<MotaVatThe>();
        if (motaVatThe != null) {
            if (motaVatThe.listObjectBoQua.Count > 0 && motaVatThe.listObjectBoQua.Contains(this.gameObject)) {
                return;
            }
            if (motaVatThe.isSpecial) {
                motaVatThe.listObjectBoQua.Add(this.gameObject);
            }
            switch (motaVatThe.typeVatThe) {
                case MotaVatThe.TYPE_VATTHE.AttackPlayer:
                    checkHit(motaVatThe);
                    break;
                case MotaVatThe.TYPE_VATTHE.AttackAll:
                    checkHit(motaVatThe);
                    break;
            }
        }
    }
    /// <summary>
    /// Only laser objects do damage while contact continues. Other attacks count once, on entry.
    /// </summary>
    void OnTriggerStay(Collider col) {
        MotaVatThe motaVatThe = col.gameObject.GetComponent<MotaVatThe>();
        if (motaVatThe != null && motaVatThe.isLazeGun) {
            if (motaVatThe.listObjectBoQua.Count > 0 && motaVatThe.listObjectBoQua.Contains(this.gameObject)) {
                return;
            }
            if (motaVatThe.isSpecial) {
                motaVatThe.listObjectBoQua.Add(this.gameObject);
            }
            switch (motaVatThe.typeVatThe) {
                case MotaVatThe.TYPE_VATTHE.AttackPlayer:
                    checkHit(motaVatThe);
                    break;
                case MotaVatThe.TYPE_VATTHE.AttackAll:
                    checkHit(motaVatThe);
                    break;
            }
        }
    }

    /// <summary>
    /// A hit is skipped when indexDam is 0, which is the value set on a projectile that has been
    /// used up below. That stops a second contact in the same frame, before Destroy takes effect,
    /// from dealing damage again.
    /// </summary>
    private void checkHit(MotaVatThe motaVatThe) {
        if (motaVatThe.indexDam == 0) {
            return;
        }

        // The hero's hit sound plays once per weapon object, because isSoundVkTrung is then
        // cleared.
        if (motaVatThe.isVkPlayer && motaVatThe.isSoundVkTrung) {
            switch (ConfigGame.getCurrentHeroId()) {
                case 1:
                    SoundManager.Instance.bruceHit();
                    break;
                case 2:
                    SoundManager.Instance.dickHit();
                    break;
                case 3:
                    SoundManager.Instance.mayHit();
                    break;
                case 4:
                    SoundManager.Instance.drakeHit();
                    break;
                case 5:
                    SoundManager.Instance.jokerHit();
                    break;
                case 6:
                    SoundManager.Instance.terminatorHit();
                    break;
                case 7:
                    SoundManager.Instance.assasinHit();
                    break;
                case 8:
                    SoundManager.Instance.stormHit();
                    break;
                case 9:
                    SoundManager.Instance.untronHit();
                    break;
                case 10:
                    SoundManager.Instance.captainHit();
                    break;
                case 11:
                    SoundManager.Instance.minionHit();
                    break;
                case 12:
                    SoundManager.Instance.ironmanHit();
                    break;
                case 13:
                    SoundManager.Instance.roboAvenHit();
                    break;
                case 14:
                    SoundManager.Instance.thorHit();
                    break;
                default:
                    SoundManager.Instance.bruceHit();
                    break;
            }
            motaVatThe.isSoundVkTrung = false;
        }
        // Blood sprays away from the shooter: hitIsRight is the opposite of the weapon's isRight.
        if (motaVatThe.isRight) {
            hitIsRight = false;
        } else {
            hitIsRight = true;
        }


        // Spawns two blood drops, taken from the pool listGiotMauT when it has any and loaded from
        // Resources otherwise. The x speed is ±1000 × 4..10 and the y speed 1000 × 13..17, since
        // the int Random.Range excludes its upper bound.
        for (int i = 0; i < 2; i++) {
            GameObject hitGun;
            if (MainGamePlay.Instance.listGiotMauT.Count > 0) {
                hitGun = MainGamePlay.Instance.listGiotMauT[0];
                MainGamePlay.Instance.listGiotMauT.RemoveAt(0);
            }  else {
                hitGun = Instantiate(Resources.Load("ItemEnemy/GiotMau")) as GameObject;
            }
            hitGun.SetActive(true);
            hitGun.transform.parent = MainGamePlay.Instance.parentGamePlay;
            ControlGiotMau controlBlood = hitGun.GetComponent<ControlGiotMau>();
            if (!motaVatThe.isAoeDam) {
                controlBlood.setupMoveBullet(this.transform.position.x,
                                          motaVatThe.transform.position.y + 35,
                                          this.transform.position.z - 0.1f,
                                          (hitIsRight ? -1000 : 1000) * Random.Range(4, 11),
                                          1000 * Random.Range(13, 18),
                                          0,
                                          35);
            } else {
                controlBlood.setupMoveBullet(this.transform.position.x - 20,
                                          this.transform.position.y + 65,
                                          this.transform.position.z - 0.1f,
                                          (hitIsRight ? -1000 : 1000) * Random.Range(4, 11),
                                          1000 * Random.Range(13, 18),
                                          0,
                                          65);
            }
        }
        // While armor is above 0, the full damage comes off armor and hp is untouched. Any damage
        // beyond the remaining armor is not carried into hp. Knockback here applies to every
        // idEnemy.
        if (motaChinhMinh.armor > 0) {
            if (motaVatThe.timeLucDay > 0 && motaVatThe.lucDayLai.x > 0) {
                this.setForeDay(motaVatThe.lucDayLai * (motaVatThe.isRight ? 1 : -1), motaVatThe.timeLucDay);
            }

            motaChinhMinh.armor -= motaVatThe.indexDam;
            SendMessage("enemyHitArmor");
            GameObject hitObject;
            if (MainGamePlay.Instance.listEffectGunT.Count > 0) {
                hitObject = MainGamePlay.Instance.listEffectGunT[0];
                MainGamePlay.Instance.listEffectGunT.RemoveAt(0);
                hitObject.SetActive(true);
            } else {
                hitObject = Instantiate(Resources.Load("Effect/EffectGunHit")) as GameObject;
            }
            AutoHideAnim controlA = hitObject.GetComponent<AutoHideAnim>();
            controlA.transform.parent = MainGamePlay.Instance.parentGamePlay;
            if (!motaVatThe.isAoeDam) { //blood 1 trai blood 2 phai
                controlA.startAnim("blood2", motaVatThe.transform.position.x,
                                         motaVatThe.transform.position.y + 35,
                                         this.transform.position.z - 1,
                                         !motaVatThe.isRight);
            } else {
                controlA.startAnim("blood1", this.transform.position.x - 20,
                                          this.transform.position.y + 65,
                                          this.transform.position.z - 1,
                                          motaVatThe.isRight);
            }

        } else {
            if (motaVatThe.tileCrit > 0) {
                // tileCrit is a percent chance: Random.Range(0, 100) gives 0 to 99, so tileCrit 25
                // doubles the damage on 25 of the 100 values.
                if (Random.Range(0, 100) < motaVatThe.tileCrit) {
                    motaChinhMinh.hp -= motaVatThe.indexDam * 2;
                    MainGamePlay.Instance.createX2Dam(transform.position.x, transform.position.y + motaChinhMinh.heightVatThe, transform.position.z);
                } else {
                    motaChinhMinh.hp -= motaVatThe.indexDam;
                }
            } else {
                motaChinhMinh.hp -= motaVatThe.indexDam;
            }


            if (motaChinhMinh.hp <= 0) {
                this.isRotCoin = motaVatThe.isRotTien;
                SendMessage("enemyDie");
                // A laser that kills tells its LazeEffect, found two parents up, to set
                // isChangeLaze to false.
                if (motaVatThe.isLazeGun) {
                    motaVatThe.transform.parent.parent.GetComponent<LazeEffect>().isChangeLaze = false;
                }
                // Enemies 7 and 9 take no knockback from hp damage.
                if (idEnemy != 7 && idEnemy != 9) {
                if (motaVatThe.timeLucDay > 0 && motaVatThe.lucDayLai.x > 0) {
                    this.setForeDay(motaVatThe.lucDayLai * (motaVatThe.isRight ? 1 : -1), motaVatThe.timeLucDay);
                }
                }
            } else {
                SendMessage("enemyHit");
                if (idEnemy != 7 && idEnemy != 9) {
                if (motaVatThe.timeLucDay > 0 && motaVatThe.lucDayLai.x > 0) {
                    this.setForeDay(motaVatThe.lucDayLai * (motaVatThe.isRight ? 1 : -1), motaVatThe.timeLucDay);
                }
                }
            }
            GameObject hitObject;
            if (MainGamePlay.Instance.listEffectGunT.Count > 0) {
                hitObject = MainGamePlay.Instance.listEffectGunT[0];
                MainGamePlay.Instance.listEffectGunT.RemoveAt(0);
                hitObject.SetActive(true);
            }  else {
                hitObject = Instantiate(Resources.Load("Effect/EffectGunHit")) as GameObject;
            }
            AutoHideAnim controlA = hitObject.GetComponent<AutoHideAnim>();
            controlA.transform.parent = MainGamePlay.Instance.parentGamePlay;
            if (!motaVatThe.isAoeDam) { //blood 1 trai blood 2 phai
                controlA.startAnim("blood2", motaVatThe.transform.position.x,
                                         motaVatThe.transform.position.y + 35,
                                         this.transform.position.z - 1,
                                         !motaVatThe.isRight);
            } else {
                controlA.startAnim("blood1", this.transform.position.x - 20,
                                          this.transform.position.y + 65,
                                          this.transform.position.z - 1,
                                          motaVatThe.isRight);
            }
        }

        // indexCountXuyen counts the enemies that can still be pierced. At 0, a destroyable
        // projectile is destroyed and its damage zeroed. Otherwise the count drops by one, and
        // this enemy is listed so the same projectile skips it. A projectile that is not
        // destroyable is hidden, if isHideCollider is set, once its count is spent.
        if (motaVatThe.isDestroy) {
            if (motaVatThe.indexCountXuyen <= 0) {
               Destroy(motaVatThe.gameObject);
                motaVatThe.indexDam = 0;
            } else {
                motaVatThe.indexCountXuyen--;
                motaVatThe.listObjectBoQua.Add(this.gameObject);
            }
        } else {
            if (motaVatThe.indexCountXuyen > 0) {
                motaVatThe.indexCountXuyen--;
                motaVatThe.listObjectBoQua.Add(this.gameObject);
            } else {
                if (motaVatThe.isHideCollider) {
                    motaVatThe.gameObject.SetActive(false);
                }
                if (motaVatThe.isLazeGun) {
                    motaVatThe.transform.parent.parent.GetComponent<LazeEffect>().isChangeLaze = true;
                }
            }
        }
    }

    /// <summary>
    /// Invoked three seconds after death. It resets the enemy, deactivates it and adds it to the
    /// pool list matching idEnemy. An idEnemy outside 1 to 9 is deactivated but added to no list.
    /// </summary>
    void DestroyObject() {
        SendMessage("resetEnemy");
        this.gameObject.SetActive(false);
        switch (idEnemy) {
            case 1:
                MainGamePlay.Instance.listE1.Add(gameObject);
                break;
            case 2:
                MainGamePlay.Instance.listE2.Add(gameObject);
                break;
            case 3:
                MainGamePlay.Instance.listE3.Add(gameObject);
                break;
            case 4:
                MainGamePlay.Instance.listE4.Add(gameObject);
                break;
            case 5:
                MainGamePlay.Instance.listE5.Add(gameObject);
                break;
            case 6:
                MainGamePlay.Instance.listE6.Add(gameObject);
                break;
            case 7:
                MainGamePlay.Instance.listE7.Add(gameObject);
                break;
            case 8:
                MainGamePlay.Instance.listE8.Add(gameObject);
                break;
            case 9:
                MainGamePlay.Instance.listE9.Add(gameObject);
                break;
        }
    }


    /// <summary>
    /// isActiveAttack stays false for timeActiveAttack seconds, after which activeIsAttack sets it
    /// back to true.
    /// </summary>
    void actionAttack() {
        this.isActiveAttack = false;
        Invoke("activeIsAttack", this.timeActiveAttack);
    }
    void activeIsAttack() {
        this.isActiveAttack = true;
    }


    // co tac dung day lui
    private float countTimeDayLui;
    private bool isAddFore;
    private Vector2 foreLuc;
    private float timeDay = 0.5f;
    /// <summary>
    /// Only foreLuc.x is used, and restarting resets the elapsed time, so a new push replaces one
    /// in progress.
    /// </summary>
    public void setForeDay(Vector2 foreLuc, float timeDay) {
        isAddFore = true;
        this.foreLuc = foreLuc;
        countTimeDayLui = 0;
        this.timeDay = timeDay;
    }
    /// <summary>
    /// Moves foreLuc.x spread evenly over timeDay seconds. Inside FixedUpdate, Time.deltaTime is
    /// the fixed step, so with x 200, timeDay 0.5 and a 0.02 step, each step moves 8 units for
    /// about 25 steps.
    /// </summary>
    public void updateAddFore() {
        if (isAddFore) {
            countTimeDayLui += Time.deltaTime;
            if (countTimeDayLui >= timeDay) {
                countTimeDayLui = timeDay;
                isAddFore = false;
            }
            transform.Translate((foreLuc.x * Time.deltaTime / timeDay), 0, 0);
        }
    }
}
