/*
 * Drives three prize wheels: a coin wheel, a gem wheel and an item wheel. A quay* method charges
 * the spin cost or uses up today's free spin, starts the wheel and sets a flag that blocks every
 * other spin. When a wheel stops, finishXoay pays the prize. Coins and gems count up through a
 * coroutine, while items are added and saved at once. The payout path ends in checkBtnXoay, which
 * recomputes each button from the free flags and balances and clears the spin flags. Finally,
 * finishXoay asks the map screen to refresh its wheel indicator.
 */
using UnityEngine;
using System.Collections;

public class QuaySoPopupManager : MonoBehaviour {
	public ControlQuaySo controlQuayCoin;
	public ControlQuaySo controlQuayGem;
	public ControlQuaySo controlQuayItem;
	/// <summary>
	/// The three enums list the prizes in column order. finishXoay's id for a prize is its enum
	/// value plus one; for example, C5000 = 0 pays on id 1, G1 = 9 on id 10, and in TYPECOT3 HP2 =
	/// 1 gives two HP items on id 2.
	/// </summary>
	public enum TYPECOT1{
		C5000, C6000, C8000, C12000, C15000, C20000, C50000, C200000C ,C1000000,
		G1 = 9 ,G2, G5
	}
	
	public enum TYPECOT2{
		//cot 2   
		G2 = 0, G3, G4, G6, G8, G10, G15, G20, G50, G100, G500, G1000
	}
	
	public enum TYPECOT3{
		HP1 = 0, HP2 = 1, Armor1 = 2, Armor2 = 3, Attack1 = 4, Attack2 = 5, Speed1 = 6, Speed2 = 7,
		Melee1 = 8, Melee2 = 9, Ranged1= 10, Ranged2 = 11
	}

	// Use this for initialization
	void Start () {
		checkBtnXoay();
	}
	/// <summary>
	/// Refreshing on every enable keeps the buttons in line with balances and free flags that
	/// changed while the popup was hidden.
	/// </summary>
	void OnEnable(){
		checkBtnXoay();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Each flag is set when its wheel starts and cleared only in checkBtnXoay. While any of them
	/// is true, quayCoin, quayGem and quayItem return without doing anything.
	/// </summary>
	public bool isXoayCoin;
	public bool isXoayGem;
	public bool isXoayItem;
	
	/// <summary>
	/// For each wheel, a free spin still available today calls enableXoayBtn(true). Otherwise, if
	/// the player can pay (10000 coins for the coin wheel, 5 gems for the gem and item wheels), it
	/// calls enableXoayBtn(false). If neither holds, the button is disabled.
	/// </summary>
	void checkBtnXoay(){
		//xoayCoin
		if (SaveLoadStateGame.Instance().dataStateGame.freeXoayCoinToday) {
			controlQuayCoin.enableXoayBtn(true);
		} else {
			if (ConfigGame.getCoin() >= 10000) {
				controlQuayCoin.enableXoayBtn(false);
			}else{
				controlQuayCoin.disableXoayBtn();
			}
		}
		
		//xoay gem
		if (SaveLoadStateGame.Instance().dataStateGame.freeXoayGemToday) {
			controlQuayGem.enableXoayBtn(true);
		} else {
			if (ConfigGame.getGem() >= 5) {
				controlQuayGem.enableXoayBtn(false);
			}else{
				controlQuayGem.disableXoayBtn();
			}
		}
		
		//xoay item theo level
		if (SaveLoadStateGame.Instance().dataStateGame.freeXoayItemToday) {
			controlQuayItem.enableXoayBtn(true);
		} else {
			if (ConfigGame.getGem() >= 5) {
				controlQuayItem.enableXoayBtn(false);

			}else{
				controlQuayItem.disableXoayBtn();
			}
		}
		
		// Clearing the flags here means every call also unlocks spinning. For coin and gem prizes,
		// this happens only when the count-up coroutine ends.
		isXoayItem = false;
		isXoayGem = false;
		isXoayCoin = false;
	}
	
	/// <summary>
	/// cot selects the wheel (1 coin/gem, 2 gem, 3 item) and id, from 1 to 12, selects the prize;
	/// for example, cot 2 with id 9 calls tangGem(50). A cot or id outside these ranges pays
	/// nothing.
	/// </summary>
	public void finishXoay(int cot, int id){
		SoundManager.Instance.nhatitem ();
		if (cot == 1) {
			if (id == 1) { //5000c
				// += 5000c
				tangCoin(5000);
			} else {
				if (id == 2) {
					tangCoin(6000);
					
				} else {
					if (id == 3) {
						tangCoin(8000);
					} else {
						if (id == 4) {
							tangCoin(12000);

						} else {
							if (id == 5) { 
								tangCoin(15000);
							} else {
								if (id == 6) {
									tangCoin(20000);
									
								} else {
									if (id == 7) { 
										tangCoin(50000);
									}else{
										if (id == 8) { 
											tangCoin(200000);
										}else{
											if (id ==9) {
												tangCoin(1000000);

											}else {
												if (id == 10) { 
													tangGem(1);
												} else {
													if (id == 11) {
														tangGem(2);
													} else {
														if (id == 12) { // 5g
															tangGem(5);
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
		
		else {
			if (cot == 2) {
				if (id == 1) {
					tangGem(2);
				} else {
					if (id == 2) {
						tangGem(3);

					} else {
						if (id == 3) {
							tangGem(4);

						} else {
							if (id == 4) {
								tangGem(6);

							} else {
								if (id == 5) {
									tangGem(8);

								} else {
									if (id == 6) {
										tangGem(10);

									} else {
										if (id == 7) {
											tangGem(15);

										} else {
											if (id == 8) {
												tangGem(20);

											} else {
												if (id == 9) {
													tangGem(50);

												} else {
													if (id == 10) {
														tangGem(100);

													} else {
														if (id == 11) {
															tangGem(500);

														} else {
															if (id ==12) {
																tangGem(1000);
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
				
			}  else {
				DataCurrentItemInGame dataItem;
				// Odd ids add one unit of an item and even ids add two of the same one (HP, DEF,
				// POWER, SPEED, MELEEMECH, RANGEDMECH). Each branch saves the item data right
				// away.
				if (cot == 3) {
					if (id == 1) {
						 dataItem = ConfigGame.getSoLuongItemInGame();
						dataItem.addItemNo(DataCurrentItemInGame.DATAITEMINGAME.HP);
						dataItem.Save();
						
					} else {
						if (id == 2) {
							dataItem = ConfigGame.getSoLuongItemInGame();
							dataItem.addItemNo(DataCurrentItemInGame.DATAITEMINGAME.HP);
							dataItem.addItemNo(DataCurrentItemInGame.DATAITEMINGAME.HP);
							dataItem.Save();

						} else {
							if (id == 3) {
								dataItem = ConfigGame.getSoLuongItemInGame();
								dataItem.addItemNo(DataCurrentItemInGame.DATAITEMINGAME.DEF);
								dataItem.Save();

							} else {
								if (id == 4) {
									dataItem = ConfigGame.getSoLuongItemInGame();
									dataItem.addItemNo(DataCurrentItemInGame.DATAITEMINGAME.DEF);
									dataItem.addItemNo(DataCurrentItemInGame.DATAITEMINGAME.DEF);
									dataItem.Save();

								} else {
									if (id == 5) {
										dataItem = ConfigGame.getSoLuongItemInGame();
										dataItem.addItemNo(DataCurrentItemInGame.DATAITEMINGAME.POWER);
										dataItem.Save();

									} else {
										if (id == 6) {
											dataItem = ConfigGame.getSoLuongItemInGame();
											dataItem.addItemNo(DataCurrentItemInGame.DATAITEMINGAME.POWER);
											dataItem.addItemNo(DataCurrentItemInGame.DATAITEMINGAME.POWER);
											dataItem.Save();

										} else {
											if (id == 7) {
												dataItem = ConfigGame.getSoLuongItemInGame();
												dataItem.addItemNo(DataCurrentItemInGame.DATAITEMINGAME.SPEED);
												dataItem.Save();

											} else {
												if (id == 8) {
													dataItem = ConfigGame.getSoLuongItemInGame();
													dataItem.addItemNo(DataCurrentItemInGame.DATAITEMINGAME.SPEED);
													dataItem.addItemNo(DataCurrentItemInGame.DATAITEMINGAME.SPEED);
													dataItem.Save();
												} else {
													if (id == 9) {
														dataItem = ConfigGame.getSoLuongItemInGame();
														dataItem.addItemNo(DataCurrentItemInGame.DATAITEMINGAME.MELEEMECH);
														dataItem.Save();

													} else {
														if (id == 10) {
															dataItem = ConfigGame.getSoLuongItemInGame();
															dataItem.addItemNo(DataCurrentItemInGame.DATAITEMINGAME.MELEEMECH);
															dataItem.addItemNo(DataCurrentItemInGame.DATAITEMINGAME.MELEEMECH);
															dataItem.Save();

														} else {
															if (id == 11) {
																dataItem = ConfigGame.getSoLuongItemInGame();
																dataItem.addItemNo(DataCurrentItemInGame.DATAITEMINGAME.RANGEDMECH);
																dataItem.Save();

															} else {
																if (id == 12) {
																	dataItem = ConfigGame.getSoLuongItemInGame();
																	dataItem.addItemNo(DataCurrentItemInGame.DATAITEMINGAME.RANGEDMECH);
																	dataItem.addItemNo(DataCurrentItemInGame.DATAITEMINGAME.RANGEDMECH);
																	dataItem.Save();
																	

																}
															
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
						
					}
					//set active buy
					checkBtnXoay();
					// Item prizes have no coroutine, so only this branch refreshes the buttons and
					// saves here.
					ConfigGame.Save();
				}
			}
		}
		// This runs for every cot and only when the whole chain, from the CloseBtnMapScreen
		// component on this GameObject to its map screen script, is present.
		CloseBtnMapScreen popm = GetComponent<CloseBtnMapScreen>();

		if ((popm != null)  && (popm.popupManager != null) && (popm.popupManager.mapScreenControlSript != null)) {
			popm.popupManager.mapScreenControlSript.checkQuaysoActive();
		}


	}

	/// <summary>
	/// Returns at once; the saved coin total reaches its new value about half a second later.
	/// </summary>
	public void tangCoin(int x){
		StartCoroutine (chayTangCoin (x));
	}

	public void tangGem(int x){
		StartCoroutine (chayTangGem (x));

	}

	/// <summary>
	/// Counts the coin total from begin to end over 0.5 s, using elapsed time. For example, with
	/// begin 1000 and x 5000, the value at t = 0.25 is 1000 + 5000 × 0.25 / 0.5 = 3500. The final
	/// write sets the exact end, which was fixed at the start, then saves and unlocks the wheels.
	/// Because of that, coinNo must not be changed elsewhere during this time.
	/// </summary>
	IEnumerator chayTangCoin(int x){
		float timeRun = 0.5f;
		float t =0;
		float begin = SaveLoadStateGame.Instance ().dataStateGame.coinNo;
		float end = SaveLoadStateGame.Instance ().dataStateGame.coinNo + x;

		while (t <= timeRun) {
			t+= Time.deltaTime;
			SaveLoadStateGame.Instance().dataStateGame.coinNo = (int) (begin + ((end-begin)*t/timeRun));
			yield return 0;
		}

		SaveLoadStateGame.Instance ().dataStateGame.coinNo = (int)end;
		SaveLoadStateGame.Instance ().Save ();
		//set active buy
		checkBtnXoay();
	}

	/// <summary>
	/// Same half-second count-up, applied to gemNo. It ends with a save and checkBtnXoay.
	/// </summary>
	IEnumerator chayTangGem(int x){
		float timeRun = 0.5f;
		float t =0;
		float begin = SaveLoadStateGame.Instance ().dataStateGame.gemNo;
		float end = SaveLoadStateGame.Instance ().dataStateGame.gemNo + x;
		
		while (t <= timeRun) {
			t+= Time.deltaTime;
			SaveLoadStateGame.Instance().dataStateGame.gemNo = (int) (begin + ((end-begin)*t/timeRun));
			yield return 0;
		}
		
		SaveLoadStateGame.Instance ().dataStateGame.gemNo = (int)end;
		SaveLoadStateGame.Instance ().Save ();
		//set active buy
		checkBtnXoay();
	}
	
	//quay
	
	void disableAllXoayBtn(){
		controlQuayCoin.disableXoayBtn();
		controlQuayGem.disableXoayBtn();
		controlQuayItem.disableXoayBtn();
	}
	
	/// <summary>
	/// Today's free spin is used first and costs nothing. Otherwise the spin needs and deducts
	/// 10000 coins. After paying, the wheel starts, isXoayCoin blocks other spins and all buttons
	/// are disabled until the prize path calls checkBtnXoay.
	/// </summary>
	public void quayCoin(){
		if (!isAnyXoayActive ()) {
			bool isXoayTiep = false;
			bool isFree = false;
			if (SaveLoadStateGame.Instance ().dataStateGame.freeXoayCoinToday) {
				SaveLoadStateGame.Instance ().dataStateGame.freeXoayCoinToday = false;
				isFree = true;
				isXoayTiep = true;
				
			} else {
				if (ConfigGame.getCoin() >= 10000) {
					isXoayTiep = true;
					
				}
			}
			
			if (isXoayTiep) {
				SoundManager.Instance.soundBtnClick ();
				if (!isFree) {
					ConfigGame.subCoin (10000);
				}
				controlQuayCoin.xoay();
				isXoayCoin = true;
				disableAllXoayBtn();

			}
			
		}
		
	}
	
	public void quayGem(){
		if (!isAnyXoayActive ()) {
			// The free flag takes precedence: while it is on, no gems are charged, even if the
			// player holds 5 or more.
			if (ConfigGame.getGem() >= 5 || SaveLoadStateGame.Instance().dataStateGame.freeXoayGemToday) {
				
				SoundManager.Instance.soundBtnClick ();
				if (!SaveLoadStateGame.Instance().dataStateGame.freeXoayGemToday) {
					ConfigGame.subGem(5);
				} else {
					SaveLoadStateGame.Instance().dataStateGame.freeXoayGemToday = false;
				}
				controlQuayGem.xoay();
				isXoayGem = true;
				disableAllXoayBtn();

			}
			
		}
	}
	
	public void quayItem(){
		if (!isAnyXoayActive ()) {
			// The item wheel charges 5 gems, not coins, and, like the gem wheel, uses its free
			// flag first.
			if (ConfigGame.getGem() >= 5 || SaveLoadStateGame.Instance().dataStateGame.freeXoayItemToday) {
				SoundManager.Instance.soundBtnClick ();
				if (!SaveLoadStateGame.Instance().dataStateGame.freeXoayItemToday) {
					ConfigGame.subGem(5);
				} else {
					SaveLoadStateGame.Instance().dataStateGame.freeXoayItemToday = false;
				}
				controlQuayItem.xoay();
				isXoayItem = true;
				disableAllXoayBtn();

			}
			
		}
		
	}

	//kiem tra neu qua so dang dc quay ko
	public bool isAnyXoayActive(){
		// This is true only from the start of a spin until the next checkBtnXoay.
		return (isXoayCoin || isXoayGem || isXoayItem);
	}
}
