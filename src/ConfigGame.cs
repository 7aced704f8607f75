using UnityEngine;
using System.Collections.Generic;
using System;
/// <summary>
/// Static facade over the saved game state; setters change memory only, and only Save writes to
/// storage.
/// </summary>
public class ConfigGame
{
		public static bool isEndlessMode = false; //is Endless Mode
		public static int typeCampaign = 1;
		public static int levelMap = 1;
		public static bool openCashShop = false;
		#region quản lý dữ liệu về game

		/**
		 * Lấy main herdo hiện tại
		 * */
		public static int getCurrentHeroId ()
		{
				return SaveLoadStateGame.Instance ().dataStateGame.currentHeroId;
		}

		static DataCurrentGunUtils dataCurrentGunUtils;

		/**
		 * Lấy súng đang sử dụng hiện tại
		 * */
		public static DataCurrentGunUtils getCurrentGunIdSelect ()
		{
				return getCurrentGunWithId (SaveLoadStateGame.Instance ().dataStateGame.currentGunIdSelect);
		}

		/**
		 * Lấy súng đang sử dụng hiện tại
		 * */
		public static DataCurrentGunUtils getCurrentGunWithId (int id)
		{
				// The cached dataCurrentGunUtils is never assigned here, so every call builds a
				// new object.
				if (dataCurrentGunUtils == null) {
						return new DataCurrentGunUtils (id);
				} else if (dataCurrentGunUtils.id == id) {
						return dataCurrentGunUtils;
				} else {
						return new DataCurrentGunUtils (id);
				}
		}

		/**
		 * SEt chiếc sung đang chọn
		 * */
		public static void setCurrentGunId (int id)
		{
				SaveLoadStateGame.Instance ().dataStateGame.currentGunIdSelect = id;
		}

		/**
		 * Lấy chiếc ống đang chọn
		 * */
		public static int getCurrentGunIdOptionFirst ()
		{
				return SaveLoadStateGame.Instance ().dataStateGame.currentGunIdOptionFirst;
		}

		/**
		 * Lấy chiếc ống đang chọn
		 * */
		public static int getCurrentGunIdOptionSecond ()
		{
				return SaveLoadStateGame.Instance ().dataStateGame.currentGunIdOptionSecond;
		}


		public static void setCurrentGunIdOptionFirst (int id)
		{
				SaveLoadStateGame.Instance ().dataStateGame.currentGunIdOptionFirst = id;
		}

		public static void setCurrentGunIdOptionTwo (int id)
		{
				SaveLoadStateGame.Instance ().dataStateGame.currentGunIdOptionSecond = id;
		}

		/**
		 * Set người chơi hiện tại
		 * */
		public static void setCurrentHeroId (int id)
		{
				SaveLoadStateGame.Instance ().dataStateGame.currentHeroId = id;
		}

		public static void Save ()
		{
				// Coins above 99,999,999 are cut to that cap just before each save.
				if (getCoin () > 99999999) {
						setCoin (99999999);
				}
				SaveLoadStateGame.Instance ().Save ();
		}

		/**
		 * cộng thêm số tiền xu
		 * */
		public static void tangCoin (int coin)
		{
				// No bounds check here: the coin and gem adders and subtractors can push the total
				// negative or overflow int.
				SaveLoadStateGame.Instance ().dataStateGame.coinNo += coin;
		}

		/**
		 * Lấy số tiền xu
		 * */

		public static int getCoin ()
		{
				return SaveLoadStateGame.Instance ().dataStateGame.coinNo;
		}

		/**
		 * Lấy số tiền xu
		 * */

		public static void setCoin (int coin)
		{
				SaveLoadStateGame.Instance ().dataStateGame.coinNo = coin;
		}

		/**
		 * cộng thêm số tiền Gem
		 * */
		public static void tangGem (int gem)
		{
				SaveLoadStateGame.Instance ().dataStateGame.gemNo += gem;
		}

		/**
		 * Lấy số tiền Gem
		 * */

		public static int getGem ()
		{
				return SaveLoadStateGame.Instance ().dataStateGame.gemNo;
		}

		/**
		 * giảm số lượng Gem
		 * */

		public static void subGem (int gem)
		{
				SaveLoadStateGame.Instance ().dataStateGame.gemNo -= gem;
		}

		/**
		 * giảm Số lượng xu
		 * */
		public static void subCoin (int coin)
		{
				SaveLoadStateGame.Instance ().dataStateGame.coinNo -= coin;
		}

		/**
		 * lấy dữ liệu Campaign hiện tại
		 * */
		public static DataCampaignUtils getDataCampaignUtils ()
		{
				// A new object is made for the current typeCampaign on every call.
				DataCampaignUtils cpUtils = new DataCampaignUtils (typeCampaign);
				return cpUtils;
		}

		/**
		 * 1 ngày qua chiến dịch mới
		 * */
		public static void setDay (int day)
		{
				SaveLoadStateGame.Instance ().dataStateGame.daySurvive = day;
				// Shuffles 1..4 by drawing without replacement, so arr always holds each of the
				// four values exactly once, in random order.
				List<int> typesLeft = new List<int> (new int[]{1,2,3,4});
				int[] arr = new int[4];
				for (int i = 0; i < 4; i++) {
						int indexRandom = UnityEngine.Random.Range (0, typesLeft.Count);
						arr [i] = typesLeft [indexRandom];
						typesLeft.Remove (typesLeft [indexRandom]);
				}
				SaveLoadStateGame.Instance ().dataStateGame.itemCampaignRandomIndex = arr;
				// Saves right away, so a new day and its campaign order survive a restart.
				Save ();
		}

		/**
		 * lấy ngày hiện tại
		 * */
		public static int getDay ()
		{
				return SaveLoadStateGame.Instance ().dataStateGame.daySurvive;
		}

		/**
		 * Set lại tiếng
		 * */
		public static void toggleSound ()
		{
				SaveLoadStateGame.Instance ().dataStateGame.sound = !SaveLoadStateGame.Instance ().dataStateGame.sound;
				Save ();
		}

		/**
		 * set lại music
		 * */
		public static void toggleMusic ()
		{
				SaveLoadStateGame.Instance ().dataStateGame.music = !SaveLoadStateGame.Instance ().dataStateGame.music;
				Save ();
				if (SaveLoadStateGame.Instance ().dataStateGame.music) {
						if (LockScene.currentScreen.Equals ("IntroScreen") || 
								LockScene.currentScreen.Equals ("MapScreen") || 
								LockScene.currentScreen.Equals ("ShopScreen")
						) {
								SoundManager.Instance.musicMenuMapShop ();
						} else if (LockScene.currentScreen.Equals ("GamePlay")) {
						}
				} else {
						SoundManager.Instance.stopMusic ();
				}
		}

		/**
		 * Kiểm tra có bật sound hay không
		 * */
		public static bool isSoundOn ()
		{
				return SaveLoadStateGame.Instance ().dataStateGame.sound;
		}

		/**
		 * Kiểm tra có bật music hay không
		 * */
		public static bool isMusicOn ()
		{
				return SaveLoadStateGame.Instance ().dataStateGame.music;
		}

		/**
		 * Set lại Campaign hồi
		 * */
		public static void setFinishCampaign (ModelConfigCampaign.TYPECAMPAIGN typeC)
		{
				for (int i = 0; i < 4; i++) {
						// Marks the slot whose value from the shuffled order matches this campaign
						// type; the array must already hold 4 entries.
						if ((int)typeC == SaveLoadStateGame.Instance ().dataStateGame.itemCampaignRandomIndex [i]) {
								SaveLoadStateGame.Instance ().dataStateGame.setCampaignFinish (i);
						}
				}
				bool isFinishAll = true;
				for (int i = 0; i < 4; i++) {
						if (!SaveLoadStateGame.Instance ().dataStateGame.isCampaignFinish (i)) {
								isFinishAll = false;
						}
				}
				// Once all four slots are finished, the campaign progress is reset so a new cycle
				// can start.
				if (isFinishAll) {
						SaveLoadStateGame.Instance ().dataStateGame.resetCampaignData ();
				}					
				SaveLoadStateGame.Instance ().dataStateGame.checkIn ();
				SaveLoadStateGame.Instance ().dataStateGame.missionDoneInday++;
		}

		/**
		 * laays số lượng item hiện tại trong game
		 * */
		public static DataCurrentItemInGame getSoLuongItemInGame ()
		{
				return new DataCurrentItemInGame ();
		}



		/**
		 * Set số Zombi giết đựoc trong game
		 * */
		public static void addSoZombieDaGietTrongGame (int soZombie)
		{
				// checkIn runs before the daily counter grows, which lets the day-based counts be
				// brought up to date first.
				SaveLoadStateGame.Instance ().dataStateGame.checkIn ();

				SaveLoadStateGame.Instance ().dataStateGame.zombieKillInDay += soZombie;
				SaveLoadStateGame.Instance ().dataStateGame.soZombieDaGiet += soZombie;
		}

		public static void setSoLanChetTrongGame (int SoLanChet)
		{
				SaveLoadStateGame.Instance ().dataStateGame.soLanChet += SoLanChet;
		}

		/**
		 * Bị giết bởi Jason
		 * */
		public static void setBiGietBoiJason ()
		{
				SaveLoadStateGame.Instance ().dataStateGame.biGietBoiJason = true;
		}

		/**
		 * Bị giết bởi boss
		 * */
		public static void setBiGietBoiBoss ()
		{
				SaveLoadStateGame.Instance ().dataStateGame.biGietBoiBoss = true;
		}

		/**
		 * Số lần giết boss
		 * */
		public static void setSoLanKillBossTrongGame (int solan)
		{
				SaveLoadStateGame.Instance ().dataStateGame.soLanKillBoss += solan;
		}

		/**
		 * Số lần giết jason
		 * */
		public static void setSoLanKillJasonTrongGame (int solan)
		{
				SaveLoadStateGame.Instance ().dataStateGame.soLanKillJason += solan;
		}

		/**
		 * set thời gian sống sót trong endless mode
		 * */
		public static void setSoPhutChoiDuocTrongEndLessMode (int soPhut)
		{
				// Minutes are added both to a day-based total and to a lifetime total.
				SaveLoadStateGame.Instance ().dataStateGame.checkIn ();
				SaveLoadStateGame.Instance ().dataStateGame.timeSurvivalLiveInEndlessMode += soPhut;
				
				SaveLoadStateGame.Instance ().dataStateGame.soPhutChoiDuocTrongEndlessMode += soPhut;
		}

		public static void setReviveLanDauTien ()
		{
				SaveLoadStateGame.Instance ().dataStateGame.songLaiMotLan = true;
		}

		/**
		 * HOàn thành 1 lần tutor
		 * */
		public static void setFinishTutorInGame ()
		{
				Prefs.Instance ().setHadFinishTutorInGame ();
		}

		#endregion
}
