/*
 * Drives a Spine-animated player with two modes chosen by isCamGay. The melee mode uses the camVk
 * animations and playerDapVuKhi. The gun mode plays normal, strong (camSungManh) or moving-shot
 * attacks and restarts the sungBandan coroutine. updateMovePlayer reads the joystick each frame,
 * picks looping move or idle animations for the mode, flips facing, moves, clamps and makes the
 * camera follow; it does nothing while an attack animation is current. updateCheckAttack and
 * updateCheckAttack2 set the mode and forward to playerAttack through SendMessage.
 * setSkeAnimPlayer records trangThaiTruoc and hooks UpdateLocal, which swings two leg bones, only
 * while the moving-shot animation is current.
 */
using UnityEngine;

public class P1 : ControlPlayer
{	
	[SpineAnimation]
	public string idleAnimation;
	[SpineAnimation]
	public string attackThuongAnimation;
	[SpineAnimation]
	public string attackManhAnimation;
	[SpineAnimation]
	public string moveAnimation;
	[SpineAnimation]
	public string hitAnimation;
	[SpineAnimation]
	public string dieAnimation;
	[SpineAnimation]
	public string camVkMoveAnimation;
	[SpineAnimation]
	public string camVkDieAnimation;
	[SpineAnimation]
	public string camVkHitAnimation;
	[SpineAnimation]
	public string camVkIdelAnimation;
	[SpineAnimation]
	public string camVkAttackAnimation;
	[SpineAnimation]
	public string attackSungMoveAnimation;
	
	
	/// <summary>
	/// Keeps whether isCamGay was set before updateCheckAttack switched to gun mode.
	/// </summary>
	private bool isCamGayCu;
	
	
	/// <summary>
	/// Leg bones "bone4" and "bone5", looked up each time the moving-shot leg swing is hooked or
	/// unhooked.
	/// </summary>
	private Spine.Bone chanNgoai;
	private Spine.Bone chanTrong;
	/// <summary>
	/// Running angle offset in degrees. It is stepped by gocCongThem on each skeleton update and
	/// held within plus or minus maxQuay, and quayNguocLai selects whether it rises or falls.
	/// </summary>
	private float tongGocCongThem;
	private float maxQuay = 80;
	private bool quayNguocLai = true;
	/// <summary>
	/// Rest rotations for the offset: it is subtracted for chanNgoai and added for chanTrong, so
	/// the two legs swing in opposite directions.
	/// </summary>
	private float gocBanDauChanNgoai = 170;
	private float gocBanDauChanTrong = 175;
	private float gocCongThem = 7;
	
	/// <summary>
	/// True while UpdateLocal is subscribed, so setSkeAnimPlayer never adds the handler twice.
	/// </summary>
	public bool isMoveAttack;	
	
	
	private void awakePlayer(){
		trangThaiTruoc = idleAnimation;		
			
	}
	
	/// <summary>
	/// Plays the looping melee idle and hides the gun; updateMovePlayer cancels a pending Invoke of
	/// this when movement starts in melee mode.
	/// </summary>
	private void setCamVkIdelCham(){
		setSkeAnimPlayer(camVkIdelAnimation, true, true, true, false, true, 1);
		helpSpine.hideSung();
	}
	
	public void updateMovePlayer(){
		// The camera keeps following during updateAddFore here.
		if(isAddFore){
			updateAddFore();
			SendMessage("moveCameraFollowPlayer");
			return;
		}
		// The three listed attacks block input, turning and movement until they end.
		// attackSungMove is not listed, so the player can walk while shooting.
		if(skeletonAnimation.state.ToString().Equals(attackThuongAnimation) || skeletonAnimation.state.ToString().Equals(attackManhAnimation) || skeletonAnimation.state.ToString().Equals(camVkAttackAnimation)){
			return;
		}
		float moveX = CFInput.GetAxis("Horizontal");
        float moveY = CFInput.GetAxis("Vertical");
		
		if(isActiveHit){
			if(skeletonAnimation.state.ToString().Equals("<none>") || ! skeletonAnimation.state.ToString().Equals(camVkIdelAnimation)&& ! skeletonAnimation.state.ToString().Equals(camVkMoveAnimation) && ! skeletonAnimation.state.ToString().Equals(idleAnimation) && ! skeletonAnimation.state.ToString().Equals(moveAnimation) && ! skeletonAnimation.state.ToString().Equals(attackSungMoveAnimation)){
				// When a moving shot has ended with the stick still held and isPressAttack1 set,
				// the animation is left as it is instead of being replaced by move or idle.
				if(skeletonAnimation.state.ToString().Equals("<none>") && trangThaiTruoc.Equals(attackSungMoveAnimation) && stickWalk.Pressed() && isPressAttack1){
					
				}
				else if(moveX>0 || moveY>0 || moveX<0 || moveY<0){
					if(isCamGay){
						setSkeAnimPlayer(camVkMoveAnimation, true, true, false, false, true, 1);
						CancelInvoke("setCamVkIdelCham");
					}else{
						setSkeAnimPlayer(moveAnimation, true, true, true, false, true, 1);
					}
				}
				else{
					if(isCamGay){
						setSkeAnimPlayer(camVkIdelAnimation, true, true, true, false, true, 1);
					}else{
						setSkeAnimPlayer(idleAnimation, true, true, true, false, true, 1);
					}
				}
			}
		}
		
		
		//		update animation chay
		if(moveX>0){
				
				// While the moving shot plays, its animation is not overwritten here; only facing
				// and position update.
				if(isActiveHit && !skeletonAnimation.state.ToString().Equals(attackSungMoveAnimation)){
					skeletonAnimation.loop = true;
					if(isCamGay){
						skeletonAnimation.AnimationName = camVkMoveAnimation;
					}else{
						skeletonAnimation.AnimationName = moveAnimation;
					}
				}
				
				if(isRight == false){
					
					isRight = true;
					transform.localScale = new Vector3(1,1,1);
				
					// On turning, a present laser bullet has its LazeEffect switched off and
					// isChangeLaze cleared.
					if(bulletLares != null){
						bulletLares.GetComponent<LazeEffect>().isActive = false;						
						bulletLares.GetComponent<LazeEffect>().isChangeLaze = false;
					}
					
				}
				
				
		}
		else if(moveX<0){
				
				if(isActiveHit && !skeletonAnimation.state.ToString().Equals(attackSungMoveAnimation)){
					skeletonAnimation.loop = true;
					if(isCamGay){
						skeletonAnimation.AnimationName = camVkMoveAnimation;
					}else{
						skeletonAnimation.AnimationName = moveAnimation;												
					}
				}
				
				if(isRight == true){
					
					isRight = false;
					transform.localScale = new Vector3(-1,1,1);
					if(bulletLares != null){
						bulletLares.GetComponent<LazeEffect>().isActive = false;						
						bulletLares.GetComponent<LazeEffect>().isChangeLaze = false;
					}
					
				}
		}
		else{
				if(isActiveHit && !skeletonAnimation.state.ToString().Equals(attackSungMoveAnimation)){
					skeletonAnimation.loop = true;
					if(isCamGay){
						skeletonAnimation.AnimationName = camVkIdelAnimation;
					}else{
						skeletonAnimation.AnimationName = idleAnimation;
					}
				}
		}
		
		if(isActiveHit){
			if(moveX != 0 || moveY != 0){
				// Movement stops once MainGamePlay reports the player dead, but the clamps below
				// still apply.
				if(MainGamePlay.Instance.isPlayerDie == false){
					transform.Translate(moveX*moveSpeed*Time.deltaTime, moveY*moveSpeed*Time.deltaTime, moveY*moveSpeed*Time.deltaTime);				
				}
			}
		
			
			// Clamping y also sets z to the bound, matching the equal y and z movement above.
			if(transform.position.y < ConfigGameplayer.endMoveBot){
					transform.localPosition = new Vector3(transform.position.x, ConfigGameplayer.endMoveBot, ConfigGameplayer.endMoveBot);
					
			}else if(transform.position.y > ConfigGameplayer.endMoveTop){
					transform.localPosition = new Vector3(transform.position.x, ConfigGameplayer.endMoveTop, ConfigGameplayer.endMoveTop);
			}
			if(transform.position.x < ConfigGameplayer.endMoveLeft){
					transform.position = new Vector3(ConfigGameplayer.endMoveLeft,transform.position.y,transform.position.z);
			}else if(transform.position.x > ConfigGameplayer.endMoveRight){
					transform.position = new Vector3(ConfigGameplayer.endMoveRight,transform.position.y,transform.position.z);
			}
			
			SendMessage("moveCameraFollowPlayer");
		}
		
	}
	
	public void updateCheckAttack2(){
		// Forces melee mode first, so this path always ends in the camVk attack and
		// playerDapVuKhi.
		if(skeletonAnimation.state.ToString().Equals("<none>") || (!skeletonAnimation.state.ToString().Equals(attackThuongAnimation) && ! skeletonAnimation.state.ToString().Equals(attackManhAnimation) && ! skeletonAnimation.state.ToString().Equals(camVkAttackAnimation) && ! skeletonAnimation.state.ToString().Equals(attackSungMoveAnimation))){
			if(isCamGay == false){
				isCamGay = true;
			}
			SendMessage("playerAttack");
		}
	}
	
	public void updateCheckAttack(){
		// Without a laser, gun mode is chosen only when no attack animation is current. The
		// previous isCamGay is saved, attackCollider turned off and the melee delay and hit
		// coroutines stopped, so a pending melee hit does not land after the switch.
		if(! isLaser){
	    	if(skeletonAnimation.state.ToString().Equals("<none>") || (!skeletonAnimation.state.ToString().Equals(attackThuongAnimation) && ! skeletonAnimation.state.ToString().Equals(attackManhAnimation) && ! skeletonAnimation.state.ToString().Equals(camVkAttackAnimation) && ! skeletonAnimation.state.ToString().Equals(attackSungMoveAnimation))){
				if(isCamGay){
					isCamGayCu = true;
					isCamGay = false;
				}else{
					isCamGayCu = false;
				}
				attackCollider.SetActive(false);	
				isDelayAttackVk = false;
				StopCoroutine("activeDapVK");
				StopCoroutine("actionDelayActtackVk");
						    	
				SendMessage("playerAttack");
	    	}
    	}
    	else{
			// With a laser, playerAttack is sent on every call whatever is playing; playerAttack
			// itself skips restarting a gun animation that is already current.
			if(isCamGay){
				isCamGay = false;
			}
			
    		
    		SendMessage("playerAttack");
    	}	
    }
    
    public void playerAttack (){
    	if(isCamGay){
    		
			// Only the melee and strong-shot paths turn toward the stick; moving and normal shots
			// keep the current facing.
			if(stickWalk.Pressed()){
				if(isRight == false && stickWalk.GetVec().x >0){
						isRight = true;
						transform.localScale = new Vector3(1,1,1);				
			}
			else if (isRight == true && stickWalk.GetVec().x <0){
							isRight = false;
							transform.localScale = new Vector3(-1,1,1);
						}
				}
			setSkeAnimPlayer(camVkAttackAnimation, false,false,false,false, false, 1);
			playerDapVuKhi();
    		
    	}else{
    		if(camSungManh){
		    	if(stickWalk.Pressed()){
					if(isRight == false && stickWalk.GetVec().x >0){
							isRight = true;
							transform.localScale = new Vector3(1,1,1);	
					
							if(bulletLares != null){
								bulletLares.GetComponent<LazeEffect>().isActive = false;						
								bulletLares.GetComponent<LazeEffect>().isChangeLaze = false;
							}
							
					}
					else if (isRight == true && stickWalk.GetVec().x <0){
								isRight = false;
								transform.localScale = new Vector3(-1,1,1);
							
								if(bulletLares != null){
									bulletLares.GetComponent<LazeEffect>().isActive = false;						
									bulletLares.GetComponent<LazeEffect>().isChangeLaze = false;
								}
								
							}
					}
				setSkeAnimPlayer(attackManhAnimation, false,false,true,false, false, 1);
		    	}
		    	else if(stickWalk.Pressed()){
		    		if(isLaser){
		    			
		    			if(! skeletonAnimation.state.ToString().Equals(attackSungMoveAnimation)){
		    				setSkeAnimPlayer(attackSungMoveAnimation, false,false,true,false, false, 1);
		    			}
		    		}
		    		else if(! skeletonAnimation.state.ToString().Equals(attackSungMoveAnimation)){
		    			setSkeAnimPlayer(attackSungMoveAnimation, false,false,true,false, false, 1);
		    		}
		    	}
		    	else if(isLaser){
		    		if(! skeletonAnimation.state.ToString().Equals(attackThuongAnimation)){
		    			setSkeAnimPlayer(attackThuongAnimation, false,false,true,false, false, 1);
		    		}
		    	}
		    	else if(! skeletonAnimation.state.ToString().Equals(attackThuongAnimation)){
		    		setSkeAnimPlayer(attackThuongAnimation, false,false,true,false, false, 1);
		    	}
	    	StopCoroutine("sungBandan");
		    StartCoroutine("sungBandan");
    	}
    }
    
    public void playerDie(){
    	base.playerDie();
    	if(isCamGay){
			setSkeAnimPlayer(camVkDieAnimation, false,false,false,false,true, 1);
		}else{
			setSkeAnimPlayer(dieAnimation, false,false,true,false,true, 1);
		}
		// Passes 1 to ConfigGame.setSoLanChetTrongGame on each death.
		ConfigGame.setSoLanChetTrongGame(1);
	}
	
	public void playerHit(){
		// The hit animation plays only when isActiveKhung is false and no attack animation is
		// current; base.playerHit runs in every case.
		if( ! isActiveKhung){
			if( ! skeletonAnimation.state.ToString().Equals(attackThuongAnimation) && ! skeletonAnimation.state.ToString().Equals(attackManhAnimation) && ! skeletonAnimation.state.ToString().Equals(camVkAttackAnimation) && ! skeletonAnimation.state.ToString().Equals(attackSungMoveAnimation)){
				if(isCamGay){
					setSkeAnimPlayer(camVkHitAnimation, false, false, false, false, true, 1);
				}else{
					setSkeAnimPlayer(hitAnimation, false,false,true,false,true, 1);
				}
			
			}		
		}
		base.playerHit();		
    }
    
    private void setAnimeMoveAttack(){
		chanNgoai = skeletonAnimation.skeleton.FindBone("bone4");
		chanTrong = skeletonAnimation.skeleton.FindBone("bone5");
		// Once subscribed, UpdateLocal runs on every skeleton update and sets the two leg
		// rotations itself.
		skeletonAnimation.UpdateLocal += UpdateLocal;
		isMoveAttack = true;		
	}
	
	private void removeAnimeMoveAttack(){
		chanNgoai = skeletonAnimation.skeleton.FindBone("bone4");
		chanTrong = skeletonAnimation.skeleton.FindBone("bone5");
		skeletonAnimation.UpdateLocal -= UpdateLocal;
		isMoveAttack = false;		
	}
	
    /// <summary>
    /// Trace: from 0 the offset goes 7, 14, … 77, 84 and is clamped to 80, giving 90 and 255
    /// degrees, then reverses. It falls 73, 66, … to -81, clamped to -80 (250 and 95), and rises
    /// again. Unhooking does not reset it, so the next swing resumes where it stopped.
    /// </summary>
    public void UpdateLocal (SkeletonRenderer skeletonRenderer) {
		if(quayNguocLai){
			tongGocCongThem += gocCongThem;
			chanNgoai.Rotation = gocBanDauChanNgoai-tongGocCongThem;
			chanTrong.Rotation = gocBanDauChanTrong+tongGocCongThem;
			if(tongGocCongThem>=maxQuay){
				tongGocCongThem = maxQuay;
				chanNgoai.Rotation = gocBanDauChanNgoai-maxQuay;
				quayNguocLai = !quayNguocLai;
			
				chanTrong.Rotation = gocBanDauChanTrong+maxQuay;
			}
		}
		else{
			tongGocCongThem -= gocCongThem;
			chanNgoai.Rotation = gocBanDauChanNgoai-tongGocCongThem;
			chanTrong.Rotation = gocBanDauChanTrong+tongGocCongThem;
			if(tongGocCongThem<=-maxQuay){
				tongGocCongThem = -maxQuay;
				chanNgoai.Rotation = gocBanDauChanNgoai+maxQuay;
				quayNguocLai = !quayNguocLai;
				
				chanTrong.Rotation = gocBanDauChanTrong-maxQuay;
			}
		}
	}
    
    private void setSkeAnimPlayer(string nameAnime, bool isLoop, bool isUpdate, bool isShowSung, bool isHideSung, bool isSetupPose, float timeScaleSke){
		skeletonAnimation.state.SetAnimation(0, nameAnime, isLoop);
    	// After SetAnimation the state reports nameAnime. A setup pose is forced unless the new or
    	// previous animation is the moving shot or the previous one is the melee attack; for
    	// example, idle to move forces it.
    	if(! skeletonAnimation.state.ToString().Equals(attackSungMoveAnimation) && ! trangThaiTruoc.Equals(attackSungMoveAnimation) && ! trangThaiTruoc.Equals(camVkAttackAnimation)){
    		isSetupPose = true;
    	}
    	// Entering the moving shot hooks the leg swing and leaving it unhooks it; isMoveAttack
    	// keeps each from happening twice.
    	if(! trangThaiTruoc.Equals(attackSungMoveAnimation)){
    		if(nameAnime.Equals(attackSungMoveAnimation) && ! isMoveAttack){
    			setAnimeMoveAttack();
    		}
    	}else if(! nameAnime.Equals(attackSungMoveAnimation) && isMoveAttack){
			removeAnimeMoveAttack();
		}
    	trangThaiTruoc = nameAnime;
    	if(isSetupPose){
			skeletonAnimation.skeleton.SetToSetupPose();
		}
    	// isShowSung wins when both flags are set; with neither set, gun visibility is left alone.
    	if(isShowSung){
			helpSpine.showSung();
    	}else if(isHideSung){
			helpSpine.hideSung();
    	}
    	
    	// Applies the new animation to the pose in the same frame instead of on the next update.
    	if(isUpdate){
    		skeletonAnimation.Update();
    	}
    	skeletonAnimation.state.TimeScale = timeScaleSke;
    }
    
    /// <summary>
    /// Like setIdelPlayerLen, this leaves trangThaiTruoc and the leg-swing hook unchanged.
    /// </summary>
    private void setMovePlayerDiDen(){
		if(isCamGay){
			skeletonAnimation.state.SetAnimation(0, camVkMoveAnimation, true);
			skeletonAnimation.skeleton.SetToSetupPose();
			helpSpine.hideSung();
		}else{
			skeletonAnimation.state.SetAnimation(0, moveAnimation, true);
			skeletonAnimation.skeleton.SetToSetupPose();
			helpSpine.showSung();
		}	
    }
    
    private void setIdelPlayerLen(){
		if(isCamGay){
			skeletonAnimation.state.SetAnimation(0, camVkIdelAnimation, true);
			helpSpine.hideSung();
		}else{
			skeletonAnimation.state.SetAnimation(0, idleAnimation, true);
			helpSpine.showSung();
		}
		// SetToSetupPose also resets slots to their setup state, so gun visibility is set again
		// after it for the current mode.
		skeletonAnimation.skeleton.SetToSetupPose();
		if(! isCamGay){
			helpSpine.showSung();
		}else{
			helpSpine.hideSung();
		}    	
    }
}
