/*
 * Checks that the saved game, the settings panel and the sound manager behave as expected across
 * simulated restarts. Tests change state through ConfigGame or straight on DataStateGame, and call
 * ConfigGame.Save where the data must be written. TestSetup.Restart then drops the
 * SaveLoadStateGame and Prefs singletons, so the next read comes from the save folder. The sound
 * tests load the map screen to get the SoundManager and Settings objects, and count plays through
 * each AudioSource's playCount.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using ITEM = DataCurrentItemInGame.DATAITEMINGAME;

/// <summary>The saved game, the settings panel and the sound.</summary>
[Collection("engine")]
public class SaveTests
{
	/// <summary>
	/// Calls Instance each time, so after Restart it reads the newly loaded save and not the object
	/// from before.
	/// </summary>
	static DataStateGame State => SaveLoadStateGame.Instance().dataStateGame;

	[Fact]
	public void ProgressSurvivesARestart()
	{
		TestSetup.Fresh();
		// Coins end at 5000 - 1200 = 3800 and gems at 9 - 4 = 5.
		ConfigGame.tangCoin(5000); ConfigGame.subCoin(1200); ConfigGame.tangGem(9); ConfigGame.subGem(4);
		ConfigGame.addSoZombieDaGietTrongGame(3); ConfigGame.setSoLanChetTrongGame(1);
		ConfigGame.setSoLanKillBossTrongGame(1); ConfigGame.setSoLanKillJasonTrongGame(2);
		ConfigGame.setBiGietBoiJason(); ConfigGame.setBiGietBoiBoss();
		ConfigGame.setSoPhutChoiDuocTrongEndLessMode(4); ConfigGame.setReviveLanDauTien();
		ConfigGame.setCurrentHeroId(3); ConfigGame.setCurrentGunId(5);
		ConfigGame.setCurrentGunIdOptionFirst(5); ConfigGame.setCurrentGunIdOptionTwo(2);
		ConfigGame.setFinishTutorInGame();
		ConfigGame.Save();
		// This coin is added after Save and is lost on restart, so 3800 is expected, not 3801.
		ConfigGame.tangCoin(1);
		TestSetup.Restart();
		Assert.Equal((3800, 5), (ConfigGame.getCoin(), ConfigGame.getGem()));
		// The 3 kills fill both soZombieDaGiet and zombieKillInDay, and the 4 minutes fill both
		// endless-mode fields.
		Assert.Equal((3, 3, 1, 1, 2, 4, 4), (State.soZombieDaGiet, State.zombieKillInDay, State.soLanChet, State.soLanKillBoss,
			State.soLanKillJason, State.soPhutChoiDuocTrongEndlessMode, State.timeSurvivalLiveInEndlessMode));
		Assert.True(State.biGietBoiJason && State.biGietBoiBoss && State.songLaiMotLan);
		Assert.Equal((3, 5, 5, 2), (ConfigGame.getCurrentHeroId(), ConfigGame.getCurrentGunIdSelect().id,
			ConfigGame.getCurrentGunIdOptionFirst(), ConfigGame.getCurrentGunIdOptionSecond()));
		Assert.True(Prefs.Instance().isHadFinishTutorInGame());
	}

	[Fact]
	public void SaveCapsCoinsAt99999999()
	{
		TestSetup.Fresh();
		ConfigGame.setCoin(99999990);
		// 99999990 + 50 = 100000040, yet the value read after restart is 99999999.
		ConfigGame.tangCoin(50);
		ConfigGame.Save();
		TestSetup.Restart();
		Assert.Equal(99999999, ConfigGame.getCoin());
	}

	[Fact]
	public void SetDaySavesTheDayAndItsCampaignOrder()
	{
		TestSetup.Fresh();
		// No ConfigGame.Save follows, yet the day survives the restart.
		ConfigGame.setDay(12);
		TestSetup.Restart();
		Assert.Equal(12, ConfigGame.getDay());
		// The campaign order is some ordering of 1 to 4, so only its sorted values are compared.
		Assert.Equal(new[] { 1, 2, 3, 4 }, State.itemCampaignRandomIndex.OrderBy(i => i));
		Assert.Equal(27000, ConfigGame.getDataCampaignUtils().infoDetailCampaign.coinReward);
	}

	[Fact]
	public void FinishingAllFourCampaignsStartsANewCycle()
	{
		TestSetup.Fresh();
		// itemCampaignRandomIndex lists campaign numbers in play order, and isCampaignFinish is
		// indexed by position in that list: campaign 1 sits at position 1 here, so finishing it
		// sets flag 1. Campaigns 4 and 2 then set positions 2 and 3.
		State.itemCampaignRandomIndex = new[] { 3, 1, 4, 2 };
		new DataCampaignUtils(1).setFinish();
		Assert.Equal(new[] { false, true, false, false }, Enumerable.Range(0, 4).Select(State.isCampaignFinish));
		new DataCampaignUtils(4).setFinish();
		new DataCampaignUtils(2).setFinish();
		Assert.Equal(new[] { false, true, true, true }, Enumerable.Range(0, 4).Select(State.isCampaignFinish));
		new DataCampaignUtils(3).setFinish();
		// Finishing the fourth campaign clears all four flags for a new cycle, and
		// missionDoneInday reaches 4.
		Assert.DoesNotContain(true, Enumerable.Range(0, 4).Select(State.isCampaignFinish));
		Assert.Equal(4, State.missionDoneInday);
	}

	[Fact]
	public void CheckInOnANewDayRestartsTheDailyCountsAndFreeSpins()
	{
		TestSetup.Fresh();
		State.missionDoneInday = 2;
		State.timeSurvivalLiveInEndlessMode = 5;
		State.freeXoayCoinToday = State.freeXoayGemToday = State.freeXoayItemToday = false;
		ConfigGame.addSoZombieDaGietTrongGame(7);
		// On the same day the kill only adds to the counts; nothing resets and the free spins stay
		// used.
		Assert.Equal((7, 2, false), (State.zombieKillInDay, State.missionDoneInday, State.freeXoayCoinToday));
		// Moving dayCheckIn back one day makes the next kill the first of a new day. The daily
		// counts restart from that kill, 1, while the total goes 7 + 1 = 8, and all three free
		// spins come back.
		State.dayCheckIn = DateTime.Today.AddDays(-1).Ticks;
		ConfigGame.addSoZombieDaGietTrongGame(1);
		Assert.Equal((1, 0, 0, 8), (State.zombieKillInDay, State.missionDoneInday, State.timeSurvivalLiveInEndlessMode, State.soZombieDaGiet));
		Assert.True(State.freeXoayCoinToday && State.freeXoayGemToday && State.freeXoayItemToday);
	}

	[Fact]
	public void GunStatsFollowTheUpgradeLevelAndAmmoIsSaved()
	{
		TestSetup.Fresh();
		// Index 4 of levelGun and bulletContain belongs to gun id 5.
		State.levelGun[4] = 2;
		State.bulletContain[4] = 30;
		DataCurrentGunUtils ak = ConfigGame.getCurrentGunWithId(5);
		// At level 2, gun 5 has damage 16, speed 6.4 and weight 1.2, and bulletNo is read from
		// bulletContain.
		Assert.Equal((16f, 30), (ak.damage, ak.bulletNo));
		Assert.Equal(6.4f, ak.speed, 3);
		Assert.Equal(1.2f, ak.weight, 3);
		ak.bulletNo -= 5;
		// SaveBulletNo writes the 25 rounds back to the state before ConfigGame.Save stores them.
		ak.SaveBulletNo();
		ConfigGame.Save();
		TestSetup.Restart();
		Assert.Equal((16f, 25), (ConfigGame.getCurrentGunWithId(5).damage, ConfigGame.getCurrentGunWithId(5).bulletNo));
	}

	[Fact]
	public void ChosenItemsNeedStockAndTheLastSlotTakesOnlyMechs()
	{
		TestSetup.Fresh();
		State.noItemOwned = new[] { 2, 0, 1, 1, 1, 0 };
		State.listItemSelectInGame = new[] { 0, 1, 2, 3 };
		DataCurrentItemInGame items = ConfigGame.getSoLuongItemInGame();
		// Item 1 has no stock and becomes NONE; item 3 is owned but is not accepted in the last
		// slot, so it is NONE as well.
		Assert.Equal(new[] { ITEM.HP, ITEM.NONE, ITEM.POWER, ITEM.NONE }, items.listActive);
		items.subItemNo(ITEM.POWER);
		items.addItemNo(ITEM.MELEEMECH, 2);
		items.subItemNo(ITEM.MELEEMECH);
		ConfigGame.Save();
		TestSetup.Restart();
		// POWER goes 1 to 0 and MELEEMECH goes 1 + 2 - 1 = 2.
		Assert.Equal(new[] { 2, 0, 0, 1, 2, 0 }, State.noItemOwned);
		// Spending POWER marks nhungPowerUpDaDung[2], and spending a mech sets usedMesh.
		Assert.Equal((true, true), (State.nhungPowerUpDaDung[2], State.usedMesh));
	}

	static void MapScreen()
	{
		EngineHost.LoadScene(Scenes.BuildMapScreen);
		// The 0.1 s run lets the map screen start before tests look up Settings and SoundManager.
		EngineHost.Run(0.1f);
	}

	[Fact]
	public void ToggleSoundFlipsAndSavesAndTheIconFollows()
	{
		TestSetup.Fresh();
		MapScreen();
		SettingManager settings = GameObject.Find("Settings").GetComponent<SettingManager>();
		Assert.Equal("sound_on", settings.soundBtn.spriteName);
		GameObject.Find("Settings").SendMessage("toggleSound");
		// The icon changes at once; the setting is read back after a restart, which shows the
		// toggle also saved it.
		Assert.Equal("sound_off", settings.soundBtn.spriteName);
		TestSetup.Restart();
		Assert.False(ConfigGame.isSoundOn());
	}

	[Fact]
	public void MusicPlaysOnTheMapScreenAndStopsWhenOff()
	{
		TestSetup.Fresh();
		MapScreen();
		GameObject settings = GameObject.Find("Settings");
		AudioSource music = SoundManager.Instance.audioMusic;
		settings.SendMessage("toggleMusic");
		Assert.Equal((true, "music_off"), (music.mute, settings.GetComponent<SettingManager>().musicBtn.spriteName));
		settings.SendMessage("toggleMusic");
		// Turning music back on unmutes it and plays the menu clip.
		Assert.Equal((false, true, "Main menu + Shop"), (music.mute, music.isPlaying, music.clip.name));
		// In a mission, turning music back on leaves the menu music off.
		LockScene.currentScreen = "GamePlay";
		settings.SendMessage("toggleMusic");
		settings.SendMessage("toggleMusic");
		Assert.True(music.mute);
	}

	[Fact]
	public void EverySoundPlaysItsClipWhileOnAndNothingWhileOff()
	{
		TestSetup.Fresh();
		MapScreen();
		SoundManager sm = SoundManager.Instance;
		AudioSource music = sm.audioMusic, fx = sm.audioSound;
		Assert.Same(music, sm.GetComponent<AudioSource>());
		// Reflection collects every public parameterless instance method declared on SoundManager.
		// It leaves out property accessors, the stop and resume methods and NotMainSound, so what
		// remains are the play methods. The count of 83 makes the test fail when one is added or
		// removed.
		MethodInfo[] plays = typeof(SoundManager).GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
			.Where(m => m.GetParameters().Length == 0 && !m.IsSpecialName && !m.Name.StartsWith("stop") && !m.Name.StartsWith("resume") && m.Name != "NotMainSound").ToArray();
		Assert.Equal(83, plays.Length);
		foreach (MethodInfo m in plays) {
			int before = music.playCount + fx.playCount;
			m.Invoke(sm, null);
			// Each play method adds exactly one play across the two sources, and the source that
			// played holds a clip in lastPlayed.
			Assert.True(music.playCount + fx.playCount == before + 1, m.Name);
			Assert.True((music.playCount > 0 && music.lastPlayed != null || music.playCount == 0) && (fx.playCount == 0 || fx.lastPlayed != null), m.Name);
		}
		sm.MainSound();
		Assert.Equal("maintheme", music.clip.name);
		// The war music comes back after the defeat clip.
		sm.FreeWarSound();
		sm.DefeatSound();
		sm.FreeWarSound();
		Assert.Equal("inwar", music.clip.name);
		// With sound and music both turned off and a second run to settle, calling every play
		// method again adds no play at all.
		ConfigGame.toggleSound();
		ConfigGame.toggleMusic();
		EngineHost.Run(1f);
		int total = music.playCount + fx.playCount;
		foreach (MethodInfo m in plays)
			m.Invoke(sm, null);
		Assert.Equal(total, music.playCount + fx.playCount);
	}

	[Fact]
	public void AttackSoundsHoldForDelayTimeSound()
	{
		TestSetup.Fresh();
		MapScreen();
		SoundManager sm = SoundManager.Instance;
		sm.e1Attack();
		EngineHost.Run(0.5f);
		// At 0.5 s, e1Attack is still held and does not play, while e2Attack, a different sound,
		// plays; that makes 2.
		sm.e1Attack();
		sm.e2Attack();
		Assert.Equal(2, sm.audioSound.playCount);
		EngineHost.Run(0.4f);
		sm.e1Attack();
		// By 0.9 s the hold is over and e1Attack plays again, making 3.
		Assert.Equal(3, sm.audioSound.playCount);
	}
}
