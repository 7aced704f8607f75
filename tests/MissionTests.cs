/*
 * Builds the GamePlay scene for mission types 1 to 4 and plays each to its result popup, then
 * checks the saved reward after TestSetup.Restart. On day 1, type 1 is won by ten kills. Types 2
 * to 4 are won by reaching the aircraft that comes a little after 10 s. A mission is lost when the
 * player or the girl dies, or when the running girl leaves the screen. The helpers at the top are
 * shared with EnemyTests; Spawn and Hit stand in for the map's timer and for a physics trigger.
 * Later tests cover blood and hit-effect pooling, the rocket, the spinning coin and the tutorial
 * pause.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The mission of each type to its end and reward, the effects, the tutorial.</summary>
[Collection("engine")]
public class MissionTests
{
	/// <summary>The GamePlay scene of mission `type` after its first frame, the tutorial done, the AI
	/// helper away; spawning stopped unless `enemies`.</summary>
	internal static MainGamePlay Play(int type, bool enemies = false, int day = 1)
	{
		TestSetup.Fresh();
		// Marking the tutorial done keeps its popup, which sets timeScale to 0, out of these
		// scenes; the last test runs without this call.
		Prefs.Instance().setHadFinishTutorInGame();
		if (day > 1)
			ConfigGame.setDay(day);
		EngineHost.LoadScene(() => Scenes.BuildGamePlay(type));
		GameObject.Find("AiHelper").SetActive(false);
		EngineHost.Step(1f / 60);
		// Cancelling the repeating createEnemy leaves Spawn as the only source of enemies, so
		// listEnemyInMap.Last() in Spawn is the one just made.
		if (!enemies)
			MainGamePlay.Instance.createMap.CancelInvoke("createEnemy");
		return MainGamePlay.Instance;
	}

	/// <summary>The map's next enemy (E1, E2, ... in turn).</summary>
	internal static AbstractEnemy Spawn(MainGamePlay main, float x = 0, float y = 0)
	{
		main.createMap.SendMessage("createEnemy");
		AbstractEnemy e = main.listEnemyInMap.Last().GetComponent<AbstractEnemy>();
		// An x of 0 keeps the spawn point. Otherwise z is set equal to y, so (600, 250) becomes
		// (600, 250, 250).
		if (x > 0)
			e.transform.position = new Vector3(x, y, y);
		return e;
	}

	/// <summary>A shot of the player's side reaching the enemy, as a trigger would bring it.</summary>
	internal static MotaVatThe Hit(AbstractEnemy e, int dam, Action<MotaVatThe> set = null)
	{
		// The shot stands at the enemy, and its collider is handed straight to OnTriggerEnter as a
		// trigger would bring it.
		GameObject shot = new GameObject("Shot");
		shot.transform.position = e.transform.position;
		BoxCollider box = shot.AddComponent<BoxCollider>();
		box.enabled = false;
		MotaVatThe mota = shot.AddComponent<MotaVatThe>();
		mota.typeVatThe = MotaVatThe.TYPE_VATTHE.AttackPlayer;
		mota.indexDam = dam;
		// set runs before the hit, so a test can give the shot a crit chance, knockback or
		// piercing first.
		set?.Invoke(mota);
		e.SendMessage("OnTriggerEnter", box);
		return mota;
	}

	internal static void Kill(AbstractEnemy e)
	{
		// Several hits of 1000 can be needed, since armour takes the hits first and a hit that
		// drives it below zero still spares hp.
		while (!e.isEnemyDie)
			Hit(e, 1000);
	}

	static DataStateGame Saved => SaveLoadStateGame.Instance().dataStateGame;

	/// <summary>
	/// Position of the mission type among the saved campaign slots, or -1 if it is not there.
	/// </summary>
	static int Slot(int type) => Array.IndexOf(Saved.itemCampaignRandomIndex, type);

	static void AssertPopup(MainGamePlay main, bool win)
	{
		Assert.True(main.popupKetQua.gameObject.activeSelf);
		// The popup's title sprite name tells a win from a loss.
		Assert.Equal(win ? "txtThang" : "txtThua", main.popupKetQua.titleSprite.spriteName);
	}

	[Fact]
	public void ExterminateIsWonByTheKillThatReachesTheDaysCountAndThePaySurvivesARestart()
	{
		MainGamePlay main = Play(1);
		int coins = ConfigGame.getCoin(), gems = ConfigGame.getGem(), slot = Slot(1);
		// The popup stays hidden until the tenth kill. Each kill's coinKillEnemy is added to the
		// expected coin total.
		for (int i = 0; i < 10; i++) {
			Assert.False(main.popupKetQua.gameObject.activeSelf);
			AbstractEnemy e = Spawn(main);
			coins += e.coinKillEnemy;
			Kill(e);
		}
		AssertPopup(main, true);
		Assert.Equal("10", main.popupKetQua.txtKills.text);
		Assert.Equal("100%", main.popupKetQua.txtHealth.text);
		// Full health is rank S: twice the day's 5000 coins.
		Assert.Equal("10000", main.popupKetQua.txtGold.text);
		// 1.5 s after the win, timeScale is 0, so the game is paused behind the popup.
		EngineHost.Run(1.5f);
		Assert.Equal(0f, Time.timeScale);

		// After a restart, the saved state holds the coins plus kill pay plus 10000, one more gem,
		// the slot finished and 10 zombies killed.
		TestSetup.Restart();
		Assert.Equal(coins + 10000, Saved.coinNo);
		Assert.Equal(gems + 1, Saved.gemNo);
		Assert.True(Saved.isCampaignFinish(slot));
		Assert.Equal(10, Saved.soZombieDaGiet);
	}

	[Theory]
	[InlineData(2)]
	[InlineData(3)]
	[InlineData(4)]
	public void TheAircraftComesAfterTheDaysSecondsTheGirlClimbsInAndReachingItWins(int type)
	{
		MainGamePlay main = Play(type);
		GameObject girl = main.controlGirl.gameObject;
		// The girl is out only in types 3 and 4.
		Assert.Equal(type > 2, girl.activeSelf);
		EngineHost.Run(9.8f);
		Assert.False(main.controlMayBay.gameObject.activeSelf);
		if (type == 4)
			Assert.Equal(450 + 80 * 9.8, girl.transform.position.x, 5.0);
		EngineHost.Run(0.4f);
		// Between 9.8 s and 10.2 s the aircraft arrives, placed 640 right of the camera's x.
		Assert.True(main.isMayBayDon);
		Assert.Equal(CameraShake.Instance.camTransform.position.x + 640, main.controlMayBay.transform.position.x);
		EngineHost.Run(1.5f);
		// 1.5 s later the girl has climbed in and is switched off, but no popup shows until the
		// player stands at the aircraft.
		Assert.False(girl.activeSelf);
		Assert.False(main.popupKetQua.gameObject.activeSelf);

		main.controlPlayer.transform.position = main.controlMayBay.transform.position;
		EngineHost.Run(2f);
		AssertPopup(main, true);
		Assert.True(Saved.isCampaignFinish(Slot(type)));
		// Winning pays one gem and marks the mission's slot finished.
		Assert.Equal(1, Saved.gemNo);
	}

	[Fact]
	public void SurvivalIsLostWhenThePlayerDiesAndTheAircraftNeverComes()
	{
		MainGamePlay main = Play(2);
		AbstractEnemy e = Spawn(main);
		MotaVatThe strike = e.colliderAttack.GetComponent<MotaVatThe>();
		strike.indexDam = 1000;
		// The spawned enemy's attack collider, raised to 1000 damage, is handed straight to the
		// player's trigger.
		main.controlPlayer.SendMessage("OnTriggerEnter", e.colliderAttack.GetComponent<Collider>());
		// 11 s runs past the aircraft's time of about 10 s; after the death it does not arrive,
		// and nothing is paid.
		EngineHost.Run(11f);
		AssertPopup(main, false);
		Assert.False(main.controlMayBay.gameObject.activeSelf);
		Assert.Equal(0, Saved.gemNo);
		Assert.False(Saved.isCampaignFinish(Slot(2)));
	}

	[Fact]
	public void DefenseIsLostWhenEnemiesBumpingIntoTheGirlKillHerAndTheMapStops()
	{
		MainGamePlay main = Play(3, enemies: true);
		ControlGirlDeffect girl = main.controlGirl;
		AbstractEnemy e = Spawn(main, 500, 250);
		// Placed at 500, the enemy bumps into the girl within 0.3 s.
		EngineHost.Run(0.3f);
		// The bump on her layer made it strike; a strike takes at most 15.
		Assert.Equal(50 - Math.Min(15, e.infoEnemy.getAtk()), girl.motaChinhMinh.hp);
		Collider strike = e.colliderAttack.GetComponent<Collider>();
		// With the strike raised to 100, it is sent to her trigger until she dies. Her death marks
		// the player dead and stops the spawning.
		e.colliderAttack.GetComponent<MotaVatThe>().indexDam = 100;
		while (!girl.isDie)
			girl.SendMessage("OnTriggerEnter", strike);
		Assert.True(main.isPlayerDie);
		Assert.False(main.createMap.IsInvoking("createEnemy"));
		// The lost popup comes between 1.4 s and 1.6 s after her death.
		EngineHost.Run(1.4f);
		Assert.False(main.popupKetQua.gameObject.activeSelf);
		EngineHost.Run(0.2f);
		AssertPopup(main, false);
	}

	[Fact]
	public void BattlefieldIsLostWhenTheRunningGirlLeavesTheScreenAfterCallingForHelp()
	{
		// Day 2 of type 4. The test steps frame by frame until the girl dies, counting the frames
		// in which a TalkHelp call is on screen.
		MainGamePlay main = Play(4, day: 2);
		ControlGirlDeffect girl = main.controlGirl;
		int calls = 0;
		while (!girl.isDie) {
			EngineHost.Step(1f / 60);
			calls += EngineHost.Objects.Count(o => o.name == "TalkHelp(Clone)") > 0 ? 1 : 0;
		}
		Assert.True(calls > 0);
		// She dies only once past the right edge plus 80, off the screen.
		Assert.True(girl.transform.position.x > ConfigGameplayer.wCamera + 80);
		EngineHost.Run(1.6f);
		AssertPopup(main, false);
		// 1.6 s later the lost popup is up and each TalkHelp call is gone.
		Assert.DoesNotContain(EngineHost.Objects, o => o.name == "TalkHelp(Clone)");
	}

	[Theory]
	[InlineData(1, "Player")]
	[InlineData(3, "Girl")]
	[InlineData(3, "Wall")]
	[InlineData(4, "Girl")]
	public void AnEnemyWithoutTargetGoesForThePlayerTheDefencesOrTheGirl(int type, string target)
	{
		MainGamePlay main = Play(type);
		// An object with MotaVatThe added to listVcDefence serves as a defence, which in type 3 is
		// chosen over the girl.
		if (target == "Wall") {
			GameObject wall = new GameObject("Wall");
			wall.AddComponent<MotaVatThe>();
			main.listVcDefence.Add(wall.transform);
		}
		AbstractEnemy e = Spawn(main);
		// With no target given, setTargetAttack picks one by mission: the player in type 1, the
		// girl in types 3 and 4, or the added wall.
		e.setTargetAttack(null);
		Assert.Equal(target, e.targetFollow.name);
		Assert.NotNull(e.motaTarget);
	}

	[Fact]
	public void HitsThrowBloodAndAnEffectThatGoBackToTheirPools()
	{
		MainGamePlay main = Play(1);
		AbstractEnemy e = Spawn(main, 600, 250);
		Hit(e, 1);
		// One hit throws two drops of blood and one active hit effect.
		GameObject[] blood = EngineHost.Objects.Where(o => o.name == "GiotMau(Clone)").ToArray();
		Assert.Equal(2, blood.Length);
		Assert.Single(EngineHost.Objects, o => o.name == "EffectGunHit(Clone)" && o.activeSelf);
		EngineHost.Run(1f);
		Assert.All(blood, b => Assert.False(b.activeSelf));
		// After 1 s both drops are inactive in listGiotMauT, and the effect is in listEffectGunT.
		Assert.Equal(2, main.listGiotMauT.Count);
		Assert.Single(main.listEffectGunT);
		Hit(e, 1);
		// The next hit takes both drops from the pool: the pool empties and no third GiotMau
		// object is made.
		Assert.Empty(main.listGiotMauT);
		Assert.Equal(2, EngineHost.Objects.Count(o => o.name == "GiotMau(Clone)"));
	}

	[Fact]
	public void TheRocketBlastsEnemiesAroundAndShakesTheCamera()
	{
		MainGamePlay main = Play(1);
		AbstractEnemy near = Spawn(main, 600, 250), far = Spawn(main, 900, 250);
		GameObject rocket = UnityEngine.Object.Instantiate(Resources.Load("Bullets/BulletRocket")) as GameObject;
		// Damage is set to 5, so each enemy's hp shows whether the blast caught it.
		rocket.GetComponent<BulletRocket>().colliderAttack.GetComponent<MotaVatThe>().indexDam = 5;
		rocket.GetComponent<BulletRocket>().setupActiveBullet(480, 300, 250, true, 600);
		Transform cam = CameraShake.Instance.transform;
		Vector3 still = cam.localPosition;
		EngineHost.Run(0.3f);
		// Within 0.3 s the rocket takes 5 from the enemy at 600, leaves the one at 900 whole, and
		// is destroyed.
		Assert.Equal(near.motaChinhMinh.maxHp - 5, near.motaChinhMinh.hp);
		Assert.Equal(far.motaChinhMinh.maxHp, far.motaChinhMinh.hp);
		Assert.False(rocket);
		Assert.True(CameraShake.Instance.shake > 0);
		// The camera shakes away from its resting local position and is back there 0.6 s later.
		Assert.NotEqual(still, cam.localPosition);
		EngineHost.Run(0.6f);
		Assert.Equal(still, cam.localPosition);
	}

	[Fact]
	public void TheCoinBesideTheCountSpins()
	{
		Play(1);
		Transform coin = GameObject.Find("CoinIngame").transform;
		EngineHost.Run(0.5f);
		// The coin flips its x scale as a spin would: about -1 at 0.5 s and back to 1 at 1 s, to
		// one decimal.
		Assert.Equal(-1f, coin.localScale.x, 1);
		EngineHost.Run(0.5f);
		Assert.Equal(1f, coin.localScale.x, 1);
	}

	[Fact]
	public void TheTutorialPopupPausesTheGameUntilClosedThenTheNextStepComesOnce()
	{
		TestSetup.Fresh();
		// Without the tutorial flag, the scene opens the first tutorial step.
		EngineHost.LoadScene(() => Scenes.BuildGamePlay(1));
		EngineHost.Run(1.2f);
		Transform panel = GameObject.Find("caKhung").transform;
		// By 1.2 s the panel has slid to y 0, the game is paused and the walk stick is not there
		// yet; no enemy comes in the next 3 s.
		Assert.Equal(0f, panel.localPosition.y, 0);
		Assert.Equal(0f, Time.timeScale);
		Assert.Null(GameObject.Find("StickWalk"));
		EngineHost.Run(3f);
		Assert.Empty(MainGamePlay.Instance.listEnemyInMap);

		// Within 0.6 s of closing, timeScale is back to 1, the walk stick is present, the step
		// moves to 1 and the popup is removed. Enemies then come within 2 s.
		GameObject.Find("ControlFirstTurGame").SendMessage("clickClose");
		EngineHost.Run(0.6f);
		Assert.Equal(1f, Time.timeScale);
		Assert.NotNull(GameObject.Find("StickWalk"));
		Assert.Equal(1, ControlTurtoGamePlay.Instance.idTur);
		Assert.Null(GameObject.Find("ControlFirstTurGame"));
		EngineHost.Run(2f);
		Assert.NotEmpty(MainGamePlay.Instance.listEnemyInMap);

		// After a restart the saved progress keeps the first step from showing again.
		TestSetup.Restart();
		EngineHost.LoadScene(() => Scenes.BuildGamePlay(1));
		EngineHost.Run(0.1f);
		Assert.Null(GameObject.Find("ControlFirstTurGame"));
		Assert.Equal(1f, Time.timeScale);
	}
}
