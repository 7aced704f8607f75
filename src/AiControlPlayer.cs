/*
 * Drives an AI-controlled companion that follows a target, attacks enemies and eventually leaves,
 * and also chooses the player's attack, hit and die animations. awakePlayer starts a
 * once-per-second countdown from 20. When it reaches 0, setupBoDi switches the character to
 * walking left until it passes the camera's left edge and is destroyed. While following,
 * updateTheoMucTieu switches to catch-up mode if the follow target gets too far away horizontally,
 * and updateLaiGanFollwer walks back until close enough. updateAttackAI attacks an enemy that is
 * level with the body and otherwise moves vertically toward it. Most animation changes go through
 * setSkeAnimPlayer, which keeps trangThaiTruoc in step with the last animation set.
 */
using UnityEngine;
using Spine.Unity;

public class AiControlPlayer : ControlPlayer {
	
	/// <summary>
	/// Animation names are chosen in the inspector and compared against
	/// skeletonAnimation.state.ToString() to tell which animation is playing, so each one must
	/// match a real Spine animation name.
	/// </summary>
	[SpineAnimation()]
	public string idleAnimation;							// dung yen
	[SpineAnimation()]
	public string attackThuongAnimation;					//danh thuong
	[SpineAnimation()]
	public string attackManhAnimation;						//danh manh
	[SpineAnimation()]
	public string moveAnimation;							//di chuyen
	[SpineAnimation()]
	public string hitAnimation;								//bi danh
	[SpineAnimation()]
	public string dieAnimation;								//chet
	[SpineAnimation()]
	public string camVkMoveAnimation;						//di chuyen voi vu khi dc cam
	[SpineAnimation()]
	public string camVkDieAnimation;						//chet voi vu khi dc cam
	[SpineAnimation()]
	public string camVkHitAnimation;						//bi hit voi vu khi dc cam
	[SpineAnimation()]
	public string camVkIdelAnimation;						//dung yen voi vu khi dc cam
	[SpineAnimation()]
	public string camVkAttackAnimation;						//danh voi voi vu khi dc cam
	[SpineAnimation()]
	public string attackSungMoveAnimation;					//attack move
	
	/// <summary>
	/// Filled from MainGamePlay.enemyGanMucTieuNhat by updateTimTargetEnemy unless catch-up mode is
	/// on; null makes updateAttackAI fall back to idle.
	/// </summary>
	public Transform targetEnemy;
	/// <summary>
	/// updateTheoMucTieu reads this without a null check, so it must be set while isFollower is
	/// true.
	/// </summary>
	public Transform targetFollwer;
	public GameObject iconHetDan;
	
	public tk2dTextMesh txtTimeCountBoDi;
	
	/// <summary>
	/// Set only by setupBoDi; while true, updateLaiGanFollwer and updateAttackAI do nothing and
	/// updateBoDi moves the character. Nothing in this class sets it back to false.
	/// </summary>
	private bool isBoDi;
	public bool isFollower;
	public bool isLaiGanFollwer;

	/// <summary>
	/// Scratch direction values shared by the follow, chase and attack methods; each method
	/// recomputes them before use.
	/// </summary>
	private float tXFollow;
	private float tYFollow;
	private float hFollow;
	private float vFollow;
	
	/// <summary>
	/// Seconds left before setupBoDi runs; updateTimeTonTai takes one off each second.
	/// </summary>
	private int countTimeTonTai = 20;
	
	/// <summary>
	/// The two distances form a gap: catch-up starts beyond 200 units of horizontal distance and
	/// ends under 80, so the mode doesn't flip back and forth every frame around a single
	/// threshold.
	/// </summary>
	private float kcMaxXa = 200;
	private float kcDungLai = 80;
	
	void awakePlayer() {
		trangThaiTruoc = idleAnimation;
		indexDamSung = 8;
		
		countTimeTonTai = 20;
		txtTimeCountBoDi.text = "" + countTimeTonTai;
		// The first tick comes after 1 s and then one every second, so the counter shows 0 and
		// setupBoDi runs about 20 s after this call.
		InvokeRepeating ("updateTimeTonTai", 1f, 1f);
		iconHetDan.SetActive (false);
	}
	
	void updateTimeTonTai() {
		countTimeTonTai --;
		txtTimeCountBoDi.text = "" + countTimeTonTai;
		// Cancelling the repeat makes this branch run once: the text is hidden and iconHetDan is
		// shown instead.
		if (countTimeTonTai <= 0) {
			setupBoDi ();
			txtTimeCountBoDi.gameObject.SetActive(false);
			iconHetDan.SetActive(true);
			CancelInvoke("updateTimeTonTai");
		}
	}

	/***end block ai  hoc tren toturia**/
	public void setupBoDi() {
		// Clearing isFollower stops updateTheoMucTieu from turning catch-up mode back on;
		// isLaiGanFollwer is ignored anyway while isBoDi is set.
		isFollower = false;
		isBoDi = true;
	}
	private void updateBoDi() {
		if (isBoDi) {
			// Starting the loop only when it isn't already playing keeps it from restarting from
			// frame 0 on every call.
			if (!skeletonAnimation.state.ToString().Equals(moveAnimation)) {
				skeletonAnimation.state.SetAnimation(0 , moveAnimation, true);
				skeletonAnimation.skeleton.SetToSetupPose ();
			}
			transform.localScale = new Vector3 (-1, 1, 1);
			txtTimeCountBoDi.transform.localScale = new Vector3 (-1, 1, 1);
			// With the scale flipped to -1, this moves left at moveSpeed units per second.
			transform.Translate (-1 * moveSpeed * Time.deltaTime, 0, 0);
			// Destroyed once the right edge (x + width/2) is behind the camera x; e.g. x = 90 with
			// width 40 gives 110, which is gone once the camera is at 120.
			if (transform.position.x + motaChinhMinh.widthVatThe / 2 < CameraShake.Instance.camTransform.position.x) {
				Destroy(gameObject);
			}
		}
	}
	/**update tim object nhan target**/
	public void updateTimTargetEnemy() {
		// While catching up, the current enemy target is kept rather than replaced.
		if (!isLaiGanFollwer) {
			targetEnemy = MainGamePlay.Instance.enemyGanMucTieuNhat;
		}
	}
	/**update theo muc tieu**/
	public void updateTheoMucTieu() {
		if (isFollower) {
			// Only horizontal distance counts; e.g. 250 units apart in x triggers catch-up even at
			// the same height.
			float dX = Mathf.Abs(transform.position.x - targetFollwer.position.x);
			if (dX > kcMaxXa) {
				cheDoLaiGanFollwer();
			}
		}
	}

	public void cheDoLaiGanFollwer() {
		isLaiGanFollwer = true;
		isFollower = false;
	}

	/**update Lai gan Follwer**/
	public void updateLaiGanFollwer() {
		if (!isBoDi) {
			if (isLaiGanFollwer && targetFollwer != null) {
				// No movement while the normal attack animation plays, so the attack isn't cut
				// short by the move animation.
				if (!skeletonAnimation.state.ToString().Equals (attackThuongAnimation)) {
					if (!skeletonAnimation.state.ToString ().Equals (moveAnimation)) {
						skeletonAnimation.state.SetAnimation(0 , moveAnimation, true);
						skeletonAnimation.skeleton.SetToSetupPose ();
					}
					
					tXFollow = targetFollwer.position.x - transform.position.x;
					tYFollow = targetFollwer.position.y - transform.position.y;
					// Dividing by |dx| + |dy| makes |h| + |v| = 1; e.g. dx = 30 and dy = -10 give
					// h = 0.75 and v = -0.25, so at moveSpeed 100 the step is 75 units right and
					// 25 down per second.
					hFollow = tXFollow/(Mathf.Abs (tXFollow) + Mathf.Abs(tYFollow));
					vFollow = tYFollow/(Mathf.Abs (tXFollow)  + Mathf.Abs(tYFollow));

					if (hFollow > 0) {
						transform.localScale = new Vector3(1, 1,1);
						txtTimeCountBoDi.transform.localScale = new Vector3(1, 1,1);
					} else if (hFollow < 0) {
						transform.localScale = new Vector3(-1, 1,1);
						txtTimeCountBoDi.transform.localScale = new Vector3(-1, 1,1);
					}
					// z moves by the same amount as y, matching the z = y placement used by other
					// objects in this document.
					transform.Translate(hFollow * moveSpeed * Time.deltaTime, vFollow * moveSpeed * Time.deltaTime, vFollow * moveSpeed * Time.deltaTime);
					
					// Checked after the step; once within 80 units in x, normal follower mode
					// resumes.
					float dX = Mathf.Abs(transform.position.x - targetFollwer.position.x);
					if (dX < kcDungLai) {
						isLaiGanFollwer = false;
						isFollower = true;
					}
				}
			}
		}
	}
	
	/**update Attack AI. nguoi hoc**/
	private void updateAttackAI() {
		if (!isBoDi) {
			if (!isLaiGanFollwer) {
				if (targetEnemy != null) {
					// The enemy counts as level when its y lies within half the body height of
					// this y; e.g. y = 100 with heightVatThe 60 accepts 70 to 130.
					if (targetEnemy.transform.position.y >= transform.position.y - motaChinhMinh.heightVatThe/2 && targetEnemy.transform.position.y <= transform.position.y + motaChinhMinh.heightVatThe/2){
						aiAttack();
					} else {
						updateDiChuyenThepEnemy();
					}
				} else if(!skeletonAnimation.state.ToString().Equals(idleAnimation)){
					skeletonAnimation.state.SetAnimation(0 , idleAnimation, true);
					skeletonAnimation.skeleton.SetToSetupPose();
				}
			}
		}
	}
	
	/// <summary>
	/// Chases on the vertical axis only, at full moveSpeed up or down (vFollow is ±1); hFollow is
	/// used only to face the enemy and set isRight.
	/// </summary>
	private void updateDiChuyenThepEnemy() {
		if (!skeletonAnimation.state.ToString().Equals (moveAnimation)) {
			skeletonAnimation.state.SetAnimation(0 , moveAnimation, true);
			skeletonAnimation.skeleton.SetToSetupPose ();
		}
		tXFollow = targetEnemy.position.x - transform.position.x;
		tYFollow = targetEnemy.position.y - transform.position.y;
		hFollow = tXFollow/(Mathf.Abs (tXFollow) + Mathf.Abs(tYFollow));
		if (targetEnemy.position.y > transform.position.y) {
			vFollow = 1;
		} else {
			vFollow = -1;
		}
		
		if (hFollow > 0) {
			transform.localScale = new Vector3(1, 1,1);
			txtTimeCountBoDi.transform.localScale = new Vector3(1, 1,1);
			isRight = true;
		} else if (hFollow < 0) {
			transform.localScale = new Vector3(-1, 1,1);
			txtTimeCountBoDi.transform.localScale = new Vector3(-1, 1,1);
			isRight = false;
		}
		transform.Translate(0, vFollow * moveSpeed * Time.deltaTime, vFollow * moveSpeed * Time.deltaTime);
	}
	
	private void aiAttack() {
		// isDelayAttack, an inherited flag, gates the whole attack, including the turn to face the
		// enemy.
		if (!isDelayAttack) {
			tXFollow = targetEnemy.position.x - transform.position.x;
			tYFollow = targetEnemy.position.y - transform.position.y;
			hFollow = tXFollow/(Mathf.Abs (tXFollow) + Mathf.Abs(tYFollow));

			if (hFollow > 0) {
				transform.localScale = new Vector3(1, 1,1);
				txtTimeCountBoDi.transform.localScale = new Vector3(1, 1,1);
				isRight = true;
			} else if (hFollow < 0) {
				transform.localScale = new Vector3(-1, 1,1);
				txtTimeCountBoDi.transform.localScale = new Vector3(-1, 1,1);
				isRight = false;
			}
			setSkeAnimPlayer(attackThuongAnimation, false, false, true, false, false, 1);

			// Stopping before starting leaves only one sungBandan coroutine running, restarted
			// from its beginning.
			StopCoroutine("sungBandan");
			StartCoroutine("sungBandan");
		}
	}
	
	/****duoi nay la cua nguoi choi chinh**/
	/**end block ai  hoc tren toturia**/
	public void updateCheckAttack2() {
		if (skeletonAnimation.state.ToString().Equals("<none>") || (!skeletonAnimation.state.ToString().Equals(attackThuongAnimation) 
		    && !skeletonAnimation.state.ToString().Equals(attackManhAnimation) 
		    && !skeletonAnimation.state.ToString().Equals(camVkAttackAnimation) 
		    && !skeletonAnimation.state.ToString().Equals(attackSungMoveAnimation))) {
			if (!isCamGay) {
				isCamGay = true;
			}
			SendMessage("playerAttack");
		}
	}
	
	/****Neu player set mode attack by autoaim thi update cai nay. neu ko thi update attack2**/
	public void updateCheckAttack() {
		// Outside laser mode this gates on the current animation like updateCheckAttack2 but
		// clears isCamGay. In laser mode playerAttack is sent on every call, and playerAttack
		// avoids restarting an animation that is already playing.
		if (!isLaser) {
			if (skeletonAnimation.state.ToString().Equals("<none>") || (!skeletonAnimation.state.ToString().Equals(attackThuongAnimation) 
			                                                            && !skeletonAnimation.state.ToString().Equals(attackManhAnimation) 
			                                                            && !skeletonAnimation.state.ToString().Equals(camVkAttackAnimation) 
			                                                            && !skeletonAnimation.state.ToString().Equals(attackSungMoveAnimation))) {
				if (isCamGay) {
					isCamGay = false;
				}
				SendMessage("playerAttack");
			}
		} else {
			if (isCamGay) {
				isCamGay = false;
			}
			SendMessage("playerAttack");
		}
	}
	
	public void playerAttack() {
		if (isCamGay) {
			// The body turns only when the stick's x points against the current facing; a stick x
			// of 0 leaves the facing unchanged.
			if (stickWalk.Pressed()) {
				if (!isRight) {
					if (stickWalk.GetVec().x > 0) {
						isRight = true;
						transform.localScale = new Vector3(1, 1,1);
					}
				}
				if (isRight) {
					if (stickWalk.GetVec().x < 0) {
						isRight = false;
						transform.localScale = new Vector3(-1, 1,1);
					}
				}
			}
			setSkeAnimPlayer(camVkAttackAnimation, false, false, false, false, false, 1);
			playerDapVuKhi();
		} else {
			// Strong-gun attacks use attackManhAnimation whether or not the stick is pressed; the
			// stick only turns the body.
			if (camSungManh) {
				if (stickWalk.Pressed()) {
					if (!isRight) {
						if (stickWalk.GetVec().x > 0) {
							isRight = true;
							transform.localScale = new Vector3(1, 1,1);
						}
					}
					if (isRight) {
						if (stickWalk.GetVec().x < 0) {
							isRight = false;
							transform.localScale = new Vector3(-1, 1,1);
						}
					}
				}
				setSkeAnimPlayer(attackManhAnimation, false, false, true, false, false, 1);
			} else {
				// A pressed stick selects the moving attack animation and a released stick selects
				// the normal attack.
				if (stickWalk.Pressed()) {
					if (isLaser) {
						if (!skeletonAnimation.state.ToString().Equals(attackSungMoveAnimation)) {
							setSkeAnimPlayer(attackSungMoveAnimation, false, false, true, false, false, 1);
						}
					} else {
						setSkeAnimPlayer(attackSungMoveAnimation, false, false, true, false, false, 1);
					}
				} else {
					if (isLaser) {
						if (!skeletonAnimation.state.ToString().Equals(attackThuongAnimation)) {
							setSkeAnimPlayer(attackThuongAnimation, false, false, true, false, false, 1);
						}
					} else {
						setSkeAnimPlayer(attackThuongAnimation, false, false, true, false, false, 1);
					}
				}
			}
			// Restarted on every non-weapon attack, so the shot sequence begins again from its
			// start.
			StopCoroutine("sungBandan");
			StartCoroutine("sungBandan");
		}
	}

	public override void playerDie() {
		// The base die logic runs before the die animation is chosen; both variants force the
		// setup pose.
		base.playerDie();
		if (isCamGay) {
			setSkeAnimPlayer(camVkDieAnimation, false, false, false, false, true, 1);
		} else {
			setSkeAnimPlayer(dieAnimation, false, false, true, false, true, 1);
		}
	}

	public override void playerHit() {
		// No hit animation while isActiveKhung is set or an attack is playing, so a hit doesn't
		// interrupt an attack; base.playerHit runs in every case.
		if (!isActiveKhung) {
			if (!skeletonAnimation.state.ToString().Equals(attackThuongAnimation) 
			    && !skeletonAnimation.state.ToString().Equals(attackManhAnimation) 
			    && !skeletonAnimation.state.ToString().Equals(camVkAttackAnimation)
			    && !skeletonAnimation.state.ToString().Equals(attackSungMoveAnimation)) {
				if (isCamGay) {
					setSkeAnimPlayer(camVkHitAnimation, false, false, false, false, true, 1);
				} else {
					setSkeAnimPlayer(hitAnimation, false, false, true, false, true, 1);
				}
			}
		}
		base.playerHit ();
	}
	
	/// <summary>
	/// The setup pose is forced unless the new animation or trangThaiTruoc is
	/// attackSungMoveAnimation, or trangThaiTruoc is camVkAttackAnimation. For example, going from
	/// attackSungMoveAnimation to attackThuongAnimation keeps the current pose, while going from
	/// idle to attackThuongAnimation resets it.
	/// </summary>
	private void setSkeAnimPlayer(string nameAnime, bool isLoop, bool isUpdate, bool isShowSung, bool isHideSung, bool isSetupPose, float timeScaleSke) {
		skeletonAnimation.state.SetAnimation(0, nameAnime, isLoop);
		// Read after SetAnimation, so this reports the animation just set on track 0.
		if (!skeletonAnimation.state.ToString().Equals(attackSungMoveAnimation)) {
			if (!trangThaiTruoc.Equals(attackSungMoveAnimation)) {
				if (!trangThaiTruoc.Equals(camVkAttackAnimation)) {
					isSetupPose = true;
				}
			}
		}
		trangThaiTruoc = nameAnime;
		if (isSetupPose) {
			skeletonAnimation.skeleton.SetToSetupPose ();
		}
		if (isUpdate) {
			// Applies the new animation right away instead of waiting for the component's next
			// update.
			skeletonAnimation.Update();
		}
		// Set last, so the time scale applies to the whole animation state and every track, not
		// only the new animation.
		skeletonAnimation.state.TimeScale = timeScaleSke;
	}
}
