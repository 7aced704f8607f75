/*
 * Runs a loaded gameplay scene through the engine host to check the player on foot, its guns and
 * melee, the item buttons, the mech, the AI helper and item pickup. Every test starts with Play,
 * which resets the engine and the save, clears the input and lets the test edit the save before
 * the scene is built. Play also stops the map's own spawning, so Enemy is the only source of
 * enemies. CFInput axes and buttons stay set until cleared, so tests release them after the frames
 * they need. Time moves only through EngineHost.Step and Run, so every timing assertion counts
 * simulated seconds.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The player on foot, its items and guns, the mech, the AI helper and the climb out.</summary>
[Collection("engine")]
public class PlayerTests
{
	/// <summary>
	/// Zeroes the axes and both fire buttons, since CFInput keeps whatever a previous test left. It
	/// marks the in-game tutor finished and runs the save callback on the fresh DataStateGame
	/// before LoadScene, so those edits are the values the scene reads. The type is passed
	/// unchanged to Scenes.BuildGamePlay.
	/// </summary>
	static MainGamePlay Play(Action<DataStateGame> save = null, int type = 1, bool ai = false)
	{
		TestSetup.Fresh();
		CFInput.SetAxis("Horizontal", 0);
		CFInput.SetAxis("Vertical", 0);
		Button("Fire1", false);
		Button("Fire2", false);
		Prefs.Instance().setHadFinishTutorInGame();
		save?.Invoke(SaveLoadStateGame.Instance().dataStateGame);
		EngineHost.LoadScene(() => Scenes.BuildGamePlay(type));
		MainGamePlay main = MainGamePlay.Instance;
		// One frame is stepped so the scene has started before its createEnemy invoke is cancelled
		// and AiHelper is looked up.
		EngineHost.Step(1f / 60);
		// No enemies but the test's own, and the helper only where the test wants it.
		main.createMap.CancelInvoke("createEnemy");
		if (!ai)
			GameObject.Find("AiHelper").SetActive(false);
		return main;
	}

	/// <summary>
	/// Calls the named method on the components of the active object with that name; if no such
	/// object is active, Find returns null and the call throws.
	/// </summary>
	static void Send(string obj, string method) => GameObject.Find(obj).SendMessage(method);

	static void Button(string name, bool down) => CFInput.SetButton(name, down);

	/// <summary>An enemy of the map, put at (x, y) facing the player's side.</summary>
	static AbstractEnemy Enemy(MainGamePlay main, float x, float y)
	{
		// Calls the map's own createEnemy by hand, now that the invoke no longer does, and takes
		// the last entry of listEnemyInMap as the enemy just made.
		main.createMap.SendMessage("createEnemy");
		Transform e = main.listEnemyInMap.Last();
		// z is given the same value as y, so (380, 250) ends at (380, 250, 250).
		e.position = new Vector3(x, y, y);
		return e.GetComponent<AbstractEnemy>();
	}

	/// <summary>
	/// Three seconds of full right and up input stop the player at x 900 and at y endMoveTop, so
	/// both axes are clamped. The camera's x then sits half a camera width to the left, 900 -
	/// wCamera / 2. A precision of 0 compares after rounding to whole units.
	/// </summary>
	[Fact]
	public void OnFootMovesInsideTheAreaAndTheCameraFollows()
	{
		MainGamePlay main = Play();
		Transform player = main.controlPlayer.transform;
		CFInput.SetAxis("Horizontal", 1);
		CFInput.SetAxis("Vertical", 1);
		EngineHost.Run(3f);
		CFInput.SetAxis("Horizontal", 0);
		CFInput.SetAxis("Vertical", 0);
		Assert.Equal(900, player.position.x, 0);
		Assert.Equal(ConfigGameplayer.endMoveTop, player.position.y, 1);
		Assert.Equal(900 - ConfigGameplayer.wCamera / 2, CameraShake.Instance.camTransform.position.x, 0);
	}

	[Fact]
	public void ShootsTheGunOfItsButtonAndBuysAPackWhenTheAmmoRunsOut()
	{
		// The gun in the second slot is id 2 and its ammo sits in bulletContain[1], one below the
		// id; one round and 1000 coins are enough to force a pack purchase.
		MainGamePlay main = Play(s => { s.currentGunIdOptionSecond = 2; s.bulletContain[1] = 1; s.coinNo = 1000; });
		Send("BtnGun2", "clickBtnGun");
		Button("Fire1", true);
		EngineHost.Step(1f / 60);
		Button("Fire1", false);
		// One frame with Fire1 down fires exactly one BulletMachine.
		Assert.Single(EngineHost.Objects, o => o.name == "BulletMachine(Clone)");
		// The last round went, so a pack of 20 was bought for 600 coins.
		Assert.Equal("20", GameObject.Find("TxtDan2").GetComponent<tk2dTextMesh>().text);
		// 1000 - 600 = 400 coins left after the pack.
		Assert.Equal(400, ConfigGame.getCoin());
		AbstractEnemy enemy = Enemy(main, 500, 250);
		EngineHost.Run(0.5f);
		Assert.True(enemy.motaChinhMinh.hp < enemy.motaChinhMinh.maxHp);
	}

	[Fact]
	public void TheRocketOfTheStrongGunBlastsTheEnemyItHits()
	{
		// Gun 13 keeps its rounds in bulletContain[12].
		MainGamePlay main = Play(s => { s.currentGunIdOptionSecond = 13; s.bulletContain[12] = 5; });
		AbstractEnemy enemy = Enemy(main, 700, 250);
		// Turning off the enemy's AbstractEnemy component keeps its own behaviour from running, so
		// the rocket hit is the only change to its hp.
		enemy.enabled = false;
		enemy.motaChinhMinh.hp = 100;
		Send("BtnGun2", "clickBtnGun");
		Button("Fire1", true);
		EngineHost.Step(1f / 60);
		Button("Fire1", false);
		Assert.Equal("attackmanh", main.controlPlayer.skeletonAnimation.state.ToString());
		EngineHost.Run(1f);
		// The rocket took 30 of the 100 hp and has been removed within the second.
		Assert.Equal(70, enemy.motaChinhMinh.hp);
		Assert.DoesNotContain(EngineHost.Objects, o => o.name == "BulletRocket(Clone)");
	}

	[Fact]
	public void TheLastRoundWithoutCoinsForAPackFiresAndGivesTheNotice()
	{
		MainGamePlay main = Play(s => { s.currentGunIdOptionSecond = 2; s.bulletContain[1] = 1; });
		Send("BtnGun2", "clickBtnGun");
		Button("Fire1", true);
		EngineHost.Step(1f / 60);
		Button("Fire1", false);
		// The fresh save has no coins, so the 600-coin pack cannot be bought: thieuTien is shown,
		// the last round still fires and the count drops to 0.
		Assert.True(main.thieuTien.activeSelf);
		Assert.Single(EngineHost.Objects, o => o.name == "BulletMachine(Clone)");
		Assert.Equal("0", GameObject.Find("TxtDan2").GetComponent<tk2dTextMesh>().text);
	}

	[Fact]
	public void StrikesWithTheMeleeWeapon()
	{
		MainGamePlay main = Play();
		AbstractEnemy enemy = Enemy(main, 380, 250);
		enemy.enabled = false;
		Button("Fire2", true);
		EngineHost.Run(0.4f);
		Button("Fire2", false);
		// Holding Fire2 for 0.4 s sets isCamGay, takes 10 hp from the still enemy and switches the
		// attackCollider off again by the end.
		Assert.True(main.controlPlayer.isCamGay);
		Assert.Equal(enemy.motaChinhMinh.maxHp - 10, enemy.motaChinhMinh.hp);
		Assert.False(main.controlPlayer.attackCollider.activeSelf);
	}

	[Fact]
	public void IsHitWithASafeWindowAndKnockbackThenDiesIntoTheLostPopup()
	{
		MainGamePlay main = Play();
		ControlPlayer player = main.controlPlayer;
		Enemy(main, 360, 250).motaAttackCuaMinh.indexDam = 10;
		int hp = player.motaChinhMinh.hp;
		// Steps at most 300 frames, five simulated seconds, until the first hit lands, so the test
		// neither hangs nor relies on the enemy's exact attack timing.
		for (int i = 0; i < 300 && player.motaChinhMinh.hp == hp; i++)
			EngineHost.Step(1f / 60);
		Assert.Equal(hp - 10, player.motaChinhMinh.hp);
		// An indexDam of 10 takes exactly 10 hp on foot, and isActiveKhung is set right after the
		// hit.
		Assert.True(player.isActiveKhung);
		EngineHost.Run(0.3f);
		// Within 0.3 s the knockback has pushed the player below x 300.
		Assert.True(player.transform.position.x < 300);
		// At hp 1 the next hit is fatal; five seconds cover that hit and the popupKetQua, and
		// soLanChet counts the one death.
		player.motaChinhMinh.hp = 1;
		EngineHost.Run(5f);
		Assert.True(main.isPlayerDie);
		Assert.True(main.popupKetQua.gameObject.activeSelf);
		Assert.Equal(1, SaveLoadStateGame.Instance().dataStateGame.soLanChet);
	}

	[Fact]
	public void ItemButtonsSpendAndApplyHpDefAndPower()
	{
		// noItemOwned holds a count per item index, and listItemSelectInGame maps the four item
		// buttons to those indexes, with -1 leaving the fourth empty. Here BtnItem1, 2 and 3 use
		// items 0, 1 and 2.
		MainGamePlay main = Play(s => { s.noItemOwned = new[] { 2, 1, 1, 0, 0, 0 }; s.listItemSelectInGame = new[] { 0, 1, 2, -1 }; });
		ControlPlayer player = main.controlPlayer;
		player.motaChinhMinh.hp = 20;
		Send("BtnItem1", "btnClickItem");
		// 20 + 50 = 70, and the count of item 0 drops from 2 to 1.
		Assert.Equal(70, player.motaChinhMinh.hp);
		Assert.Equal("1", GameObject.Find("TxtItem1").GetComponent<tk2dTextMesh>().text);
		Assert.True(player.effectItem.gameObject.activeSelf);
		Send("BtnItem1", "btnClickItem");
		// The second use stops at 100 rather than reaching 120.
		Assert.Equal(100, player.motaChinhMinh.hp);
		Send("BtnItem2", "btnClickItem");
		Send("BtnItem3", "btnClickItem");
		Assert.Equal(new[] { 0, 0, 0 }, SaveLoadStateGame.Instance().dataStateGame.noItemOwned.Take(3));
		AbstractEnemy enemy = Enemy(main, 380, 250);
		enemy.enabled = false;
		Button("Fire2", true);
		EngineHost.Run(0.4f);
		Button("Fire2", false);
		// With the power item on, the melee hit takes 15 instead of the 10 seen in
		// StrikesWithTheMeleeWeapon.
		Assert.Equal(enemy.motaChinhMinh.maxHp - 15, enemy.motaChinhMinh.hp);
		enemy.enabled = true;
		enemy.motaAttackCuaMinh.indexDam = 10;
		for (int i = 0; i < 300 && player.motaChinhMinh.hp == 100; i++)
			EngineHost.Step(1f / 60);
		// With the defense item on, an indexDam of 10 takes only 5 hp: 100 - 5 = 95.
		Assert.Equal(95, player.motaChinhMinh.hp);
	}

	[Fact]
	public void SpeedUpLastsThirtySeconds()
	{
		MainGamePlay main = Play(s => { s.noItemOwned[3] = 1; s.listItemSelectInGame[0] = 3; });
		float speed = main.controlPlayer.moveSpeed;
		Send("BtnItem1", "btnClickItem");
		Assert.Equal(speed * 1.3f, main.controlPlayer.moveSpeed, 3);
		// 30.1 s passes the 30-second limit by a tenth, and the speed is back to its value before
		// the item.
		EngineHost.Run(30.1f);
		Assert.Equal(speed, main.controlPlayer.moveSpeed, 3);
	}

	[Fact]
	public void GunButtonsSwitchGunsAndTheLaserFiresWhileHeld()
	{
		// Gun 9 keeps its rounds in bulletContain[8].
		MainGamePlay main = Play(s => { s.currentGunIdOptionSecond = 9; s.bulletContain[8] = 50; });
		ControlPlayer player = main.controlPlayer;
		Send("BtnGun2", "clickBtnGun");
		// Clicking BtnGun2 makes the second-slot gun, id 9, the current gun, sets both isLaser and
		// camSungManh, and swaps the "sung" attachment.
		Assert.Equal(9, SaveLoadStateGame.Instance().dataStateGame.currentGunIdSelect);
		Assert.True(player.isLaser && player.camSungManh);
		Assert.Equal("Lasergun", player.skeletonAnimation.skeleton.attachments["sung"]);
		Button("Fire1", true);
		EngineHost.Run(0.1f);
		Assert.True(player.bulletLares.GetComponent<LazeEffect>().tiaLaze.activeSelf);
		// 0.1 s of holding Fire1 spends one round, 50 to 49, while the beam is shown; releasing it
		// hides the beam.
		Assert.Equal("49", GameObject.Find("TxtDan2").GetComponent<tk2dTextMesh>().text);
		Button("Fire1", false);
		EngineHost.Run(0.1f);
		Assert.False(player.bulletLares.GetComponent<LazeEffect>().tiaLaze.activeSelf);
		Send("BtnGun1", "clickBtnGun");
		// BtnGun1 brings back the basic gun and clears both laser flags.
		Assert.False(player.isLaser || player.camSungManh);
		Assert.Equal("Basic_gun", player.skeletonAnimation.skeleton.attachments["sung"]);
	}

	[Fact]
	public void TheMechLandsCountsDownTwentySecondsAndDiesBackToTheHero()
	{
		MainGamePlay main = Play(s => { s.noItemOwned[5] = 1; s.listItemSelectInGame[3] = 5; });
		ControlPlayer hero = main.controlPlayer;
		Send("BtnItem4", "btnClickItem");
		// The mech item puts a ControlRobot in controlPlayer and keeps the hero, switched off, in
		// playerOldVehicle; the robot starts at 100 hp.
		ControlRobot robot = Assert.IsType<ControlRobot>(main.controlPlayer);
		Assert.Same(hero, main.playerOldVehicle);
		Assert.False(hero.gameObject.activeSelf);
		Assert.Equal(100, robot.motaChinhMinh.hp);
		// After 2.5 s the landing is over, so isXuatHien is false and the countdown reads 20.
		EngineHost.Run(2.5f);
		Assert.False(robot.isXuatHien);
		Assert.Equal("20", robot.txtCountTime.text);
		// The footsteps come back when the mech walks on after a stop.
		AudioSource fx = SoundManager.Instance.audioSound;
		CFInput.SetAxis("Horizontal", -1);
		EngineHost.Run(1f);
		CFInput.SetAxis("Horizontal", 0);
		EngineHost.Run(0.5f);
		// The count is read after a half-second stop, so the check below counts only the footsteps
		// of the second walk.
		int steps = fx.playCount;
		CFInput.SetAxis("Horizontal", 1);
		EngineHost.Run(1f);
		CFInput.SetAxis("Horizontal", 0);
		Assert.True(fx.playCount > steps);
		Button("Fire1", true);
		EngineHost.Step(1f / 60);
		Button("Fire1", false);
		Assert.Contains(EngineHost.Objects, o => o.name == "BulletMachine(Clone)");
		// 23 more seconds pass the 20-second countdown; the hero is controlPlayer again,
		// playerOldVehicle is cleared and the Robot clone is destroyed.
		EngineHost.Run(23f);
		Assert.Same(hero, main.controlPlayer);
		Assert.Null(main.playerOldVehicle);
		Assert.True(hero.gameObject.activeSelf);
		Assert.DoesNotContain(EngineHost.Objects, o => o.name == "Robot(Clone)");
	}

	[Fact]
	public void TheMeleeMechStrikesWithItsDamage()
	{
		// Item 4 in the fourth slot lands the melee mech; 2.5 s lets the landing finish before the
		// strike.
		MainGamePlay main = Play(s => { s.noItemOwned[4] = 1; s.listItemSelectInGame[3] = 4; });
		Send("BtnItem4", "btnClickItem");
		EngineHost.Run(2.5f);
		AbstractEnemy enemy = Enemy(main, 420, 250);
		enemy.enabled = false;
		enemy.motaChinhMinh.hp = 100;
		Button("Fire2", true);
		EngineHost.Run(0.4f);
		Button("Fire2", false);
		// 100 - 70 = 30 taken by the melee mech, against 10 for the hero on foot.
		Assert.Equal(70, enemy.motaChinhMinh.hp);
	}

	[Fact]
	public void TheAiHelperTargetsShootsAndLeavesAfterTwentySeconds()
	{
		MainGamePlay main = Play(ai: true);
		AiControlPlayer ai = GameObject.Find("AiHelper").GetComponent<AiControlPlayer>();
		AbstractEnemy enemy = Enemy(main, 700, 250);
		enemy.enabled = false;
		// Raising hp and maxHp to 1000 keeps the enemy alive under the helper's fire, so both the
		// target and the damage can be checked.
		enemy.motaChinhMinh.hp = enemy.motaChinhMinh.maxHp = 1000;
		EngineHost.Run(2f);
		Assert.Same(enemy.transform, ai.targetEnemy);
		Assert.True(enemy.motaChinhMinh.hp < enemy.motaChinhMinh.maxHp);
		// About 20.5 s after the scene starts, the countdown text is hidden; after 25.5 s the
		// AiHelper object is gone.
		EngineHost.Run(18.5f);
		Assert.False(ai.txtTimeCountBoDi.gameObject.activeSelf);
		EngineHost.Run(5f);
		Assert.Null(GameObject.Find("AiHelper"));
	}

	[Fact]
	public void PicksUpTheDroppedItem()
	{
		MainGamePlay main = Play();
		// Item type 3 adds one to noItemOwned[2], one below its number, and the Item3 clone is
		// removed on pickup within 0.1 s.
		main.createItemInGame(3, 300, 250);
		EngineHost.Run(0.1f);
		Assert.Equal(1, SaveLoadStateGame.Instance().dataStateGame.noItemOwned[2]);
		Assert.DoesNotContain(EngineHost.Objects, o => o.name == "Item3(Clone)");
	}

	[Fact]
	public void DefenseUpNeverTakesADamageBelowOne()
	{
		MainGamePlay main = Play(s => { s.noItemOwned[1] = 1; s.listItemSelectInGame[0] = 1; });
		Send("BtnItem1", "btnClickItem");
		AbstractEnemy enemy = Enemy(main, 360, 250);
		enemy.motaAttackCuaMinh.indexDam = 1;
		for (int i = 0; i < 300 && main.controlPlayer.motaChinhMinh.hp == 100; i++)
			EngineHost.Step(1f / 60);
		// Defense turned an indexDam of 10 into 5 above, but here an indexDam of 1 still takes a
		// whole point, 100 to 99.
		Assert.Equal(99, main.controlPlayer.motaChinhMinh.hp);
	}
}
