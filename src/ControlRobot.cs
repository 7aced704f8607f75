/*
 * Drives a player robot vehicle on a Spine skeleton. It plays an entrance sequence, then runs a
 * countdown that kills the robot when it runs out. Each frame, movement reads the joystick axes,
 * flips facing, clamps position to the ConfigGameplayer bounds and asks the camera to follow.
 * Animation changes go through setSkeAnimPlayer, which records the chosen name in trangThaiTruoc.
 * Attack requests reach playerAttack through SendMessage only when the attack animation is not
 * already current. Footstep sounds run on a repeating Invoke that setSoundMove starts and
 * stopSoundMove cancels.
 */
using UnityEngine;

public class ControlRobot : ControlPlayer
{
    [SpineAnimation]
	public string idleAnimation;
	[SpineAnimation]
	public string attackThuongAnimation;
	[SpineAnimation]
	public string moveAnimation; 
	[SpineAnimation]
	public string dieAnimation;
	[SpineAnimation]
	public string xhAnimation;
	[SpineAnimation]
	public string dungDayAnimation;
	
	/// <summary>
	/// Shows the seconds left in countTimeRobot; it stays hidden until updateXuatHien sees the
	/// entrance finish.
	/// </summary>
	public tk2dTextMesh txtCountTime;
	private int countTimeRobot;
	
	private bool isSoundMove;
	/// <summary>
	/// Starts true and pairs with isSoundMove, so each start in setSoundMove is matched by at most
	/// one CancelInvoke in stopSoundMove.
	/// </summary>
	private bool isStopSwich = true;
	/// <summary>
	/// Flips on each footstep so the left and right moving sounds alternate.
	/// </summary>
	private bool legLeft;
	
	
	
	/// <summary>
	/// Starts from idle and runs the entrance at once; bodyCollider and the counter stay off until
	/// updateXuatHien sees it end.
	/// </summary>
	private void awakePlayer(){
		trangThaiTruoc = idleAnimation;
		
		txtCountTime.gameObject.SetActive(false);
		xuatHienVehicle();		
		
	}

	public void updateMovePlayer(){
		if(isAddFore){
			updateAddFore();
			return;
		}
		
		// While the attack animation is current, joystick input is ignored. With typeRobotControl
		// 1, the robot keeps sliding in its facing direction at moveSpeed and is held inside the
		// horizontal bounds.
		if(skeletonAnimation.state.ToString().Equals(attackThuongAnimation)){
			if(typeRobotControl==1){
				if(isRight){
					transform.Translate(1*moveSpeed*Time.deltaTime, 0, 0);
				}else{
					transform.Translate(-1*moveSpeed*Time.deltaTime, 0, 0);
				}
				if(transform.position.x < ConfigGameplayer.endMoveLeft){
						transform.position = new Vector3(ConfigGameplayer.endMoveLeft,transform.position.y,transform.position.z);
				}else if(transform.position.x > ConfigGameplayer.endMoveRight){
						transform.position = new Vector3(ConfigGameplayer.endMoveRight,transform.position.y,transform.position.z);
				}
				SendMessage("moveCameraFollowPlayer");
			}
			return;
		}
		float moveX = CFInput.GetAxis("Horizontal");
        float moveY = CFInput.GetAxis("Vertical");
		
		if(isActiveHit){
			if(skeletonAnimation.state.ToString().Equals("<none>") || (! skeletonAnimation.state.ToString().Equals(idleAnimation) && ! skeletonAnimation.state.ToString().Equals(moveAnimation))){
				if(moveX>0 || moveY>0 || moveX<0 || moveY<0){
					if(! isCamGay){
						setSkeAnimPlayer(moveAnimation, true, true, true, false, true, 1);
					}
				}
				else{
					if(! isCamGay){
						setSkeAnimPlayer(idleAnimation, true, true, true, false, true, 1);
					}
				}
			}
		}
		
		
		if(moveX>0){
				
				if(isActiveHit){
					skeletonAnimation.loop = true;
					if(! isCamGay){
						skeletonAnimation.AnimationName = moveAnimation;
					}
				}
				// Facing is kept in the sign of localScale.x, and the counter text gets the same
				// sign each time the robot turns.
				if(isRight == false){
					isRight = true;
					transform.localScale = new Vector3(1,1,1);
					txtCountTime.transform.localScale = new Vector3(1,1,1);
				}
				
				
		}
		else if(moveX<0){
				
				if(isActiveHit){
					skeletonAnimation.loop = true;
					if(! isCamGay){
						skeletonAnimation.AnimationName = moveAnimation;
					}
				}
				if(isRight == true){
					isRight = false;
					transform.localScale = new Vector3(-1,1,1);
					txtCountTime.transform.localScale = new Vector3(-1,1,1);
				}
		}
		else{
				if(isActiveHit){
				skeletonAnimation.loop = true;
					if(! isCamGay){
						skeletonAnimation.AnimationName = idleAnimation;
					}
				}
		}
		
		if(isActiveHit){
			if(moveX != 0 || moveY != 0){
				setSoundMove();
				// Vertical input moves y and z by the same amount; for example, moveY 0.5,
				// moveSpeed 4 and a 0.02 s frame move both by 0.04.
				transform.Translate(moveX*moveSpeed*Time.deltaTime, moveY*moveSpeed*Time.deltaTime, moveY*moveSpeed*Time.deltaTime);
			}
			else{
				stopSoundMove();			
			}
		
			
			// Clamping y also sets z to the same bound, keeping the y/z coupling of the movement
			// above.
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
	
	
	public void setSoundMove(){
		if(isSoundMove == false){
			isStopSwich = true;
			isSoundMove = true;
			// The first footstep comes 0.3 s after moving starts, then one every 0.7 s until
			// stopSoundMove cancels the repeat.
			InvokeRepeating("swichSoundMove", 0.3f, 0.7f);
		}
		
	}
	
	/// <summary>
	/// Clearing isSoundMove lets setSoundMove restart the footstep loop when moving starts again.
	/// </summary>
	void stopSoundMove(){
		// The cancel runs once per start, so standing still over many frames does not repeat
		// CancelInvoke.
		if(isStopSwich){
			isStopSwich = false;
			isSoundMove = false;
			CancelInvoke("swichSoundMove");		
		}
	}
	
	void swichSoundMove(){
		
		if(legLeft){
			SoundManager.Instance.mechaMovingLeft();
		}else{
			SoundManager.Instance.mechaMovingRight();
		}
		legLeft = !legLeft;
	}
	
	public void updateCheckAttack2(){
    	if(skeletonAnimation.state.ToString().Equals("<none>") || ! skeletonAnimation.state.ToString().Equals(attackThuongAnimation)){
		 	SendMessage("playerAttack");
    	}
    }
	
	public void updateCheckAttack(){
    	if(skeletonAnimation.state.ToString().Equals("<none>") || ! skeletonAnimation.state.ToString().Equals(attackThuongAnimation)){
		   SendMessage("playerAttack");
    	}
    }
	
    public void playerAttack (){
    	// With the stick held, facing follows its horizontal direction before the attack begins.
    	if(stickWalk.Pressed()){
			if(isRight == false && stickWalk.GetVec().x > 0){
					isRight = true;
					transform.localScale = new Vector3(1,1,1);
					txtCountTime.transform.localScale = new Vector3(1,1,1);
			}
			else if (isRight == true && stickWalk.GetVec().x < 0){
					isRight = false;
					transform.localScale = new Vector3(-1,1,1);
					txtCountTime.transform.localScale = new Vector3(-1,1,1);
			}
		}
		// typeRobotControl 1 attacks with playerDapVuKhi. Other values restart the sungBandan
		// coroutine, first stopping any instance started by name.
		if(typeRobotControl==1){
			playerDapVuKhi();
		}else{
   	 		StopCoroutine("sungBandan");
	    	StartCoroutine("sungBandan");
		}
    	
		// The attack plays once without a setup pose; updateMovePlayer keeps ignoring input until
		// it is no longer current.
		setSkeAnimPlayer(attackThuongAnimation, false,false,true,false, false, 1);
    }
    
    public void playerDie(){
    	base.playerDie();
		setSkeAnimPlayer(dieAnimation, false,false,true,false, true, 1);
	}
	
	public void playerHit(){    	
		base.playerHit();	
    }
    
    private void setSkeAnimPlayer(string nameAnime, bool isLoop, bool isUpdate, bool isShowSung, bool isHideSung, bool isSetupPose, float timeScaleSke){
		// Replaces whatever plays on track 0 and records the name in trangThaiTruoc. showSung runs
		// on every call whatever the flags, and isUpdate applies the new pose in the same frame.
		skeletonAnimation.state.SetAnimation(0, nameAnime, isLoop);
    	trangThaiTruoc = nameAnime;
    	if(isSetupPose){
			skeletonAnimation.skeleton.SetToSetupPose();
		}
		helpSpine.showSung();
    	if(isUpdate){
    		skeletonAnimation.Update();
    	}
    	skeletonAnimation.state.TimeScale = timeScaleSke;
    }
    
    
    private void xuatHienVehicle(){
    	isXuatHien = true;
    	skeletonAnimation.state.SetAnimation(0, xhAnimation, false);
		skeletonAnimation.state.AddAnimation(0, dungDayAnimation, false, 0);
		bodyCollider.SetActive(false);
		// The sound and a 0.5 camera shake fire 0.3 s into the entrance.
		Invoke("rungKhiXuong", 0.3f);
    }
    
    void rungKhiXuong(){
    	SoundManager.Instance.gunRocketNo();
    	CameraShake.Instance.shake = 0.5f;
    }
    
    private void updateXuatHien(){
    	// When nothing is left playing, the entrance is over: the collider comes back, the counter
    	// shows 20 and timeMatDan ticks once a second, starting after 1 s.
    	if(skeletonAnimation.state.ToString().Equals("<none>")) {
    		isXuatHien = false;
    		bodyCollider.SetActive(true);
    		txtCountTime.gameObject.SetActive(true);
    		countTimeRobot = 20;
    		txtCountTime.text = countTimeRobot+"";
    		InvokeRepeating("timeMatDan", 1, 1);
    	}
    }
    
    
    /// <summary>
    /// Trace: the counter shows 19 after the first tick and 0 after the 20th. The 21st tick takes
    /// it to -1, kills the robot and stops the timer. isLeoDayMayBay stops the count without a
    /// death.
    /// </summary>
    private void timeMatDan(){
    	if(isLeoDayMayBay){
    		CancelInvoke("timeMatDan");
    		return;
    	}
    	countTimeRobot -- ;
    	if(countTimeRobot<0){
    		playerDie();
    		CancelInvoke("timeMatDan");
    	}
    	else{
    		txtCountTime.text = countTimeRobot+"";
    	}
    }
    
    /// <summary>
    /// Sets the looping animation directly and leaves trangThaiTruoc unchanged, unlike
    /// setSkeAnimPlayer.
    /// </summary>
    private void setMovePlayerDiDen(){
    	skeletonAnimation.state.SetAnimation(0, moveAnimation, true);
		skeletonAnimation.skeleton.SetToSetupPose();
		helpSpine.showSung();
    }
    
    private void setIdelPlayerLen(){
    	skeletonAnimation.state.SetAnimation(0, idleAnimation, true);
		skeletonAnimation.skeleton.SetToSetupPose();
		helpSpine.showSung();
    }
    
}
