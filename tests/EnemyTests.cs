/*
 * Plays mission 1 of the GamePlay scene through MissionTests' Play, Spawn, Hit and Kill helpers,
 * imported by the using static, and follows enemies from spawn to pool. Play stops the map's own
 * spawning unless asked to keep it. Most tests therefore place each enemy by hand, then advance
 * game time with EngineHost.Run or Step. They then check positions, hp, animations and the objects
 * alive in EngineHost.Objects. Spawn gives E1, E2 and onward in turn, so a test reaches a given
 * enemy type by spawning and switching off the ones before it.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static MissionTests;

/// <summary>The enemies from their spawn to their pool.</summary>
[Collection("engine")]
public class EnemyTests
{
	[Fact]
	public void EnemiesSpawnAtTheRightEdgeInTurnAndChaseTheNearestIsKnown()
	{
		// With enemies left on, the map spawns by itself: one enemy by 2 s, a second by 3.5 s.
		MainGamePlay main = Play(1, enemies: true);
		EngineHost.Run(2f);
		Transform first = Assert.Single(main.listEnemyInMap);
		Assert.Equal("E1(Clone)", first.name);
		// The first one appears at the right edge, x equal to wCamera, at a height between
		// endMoveBot and yMaxCamera.
		Assert.Equal(ConfigGameplayer.wCamera, first.position.x, 0);
		Assert.InRange(first.position.y, ConfigGameplayer.endMoveBot, ConfigGameplayer.yMaxCamera);
		EngineHost.Run(1.5f);
		Assert.Equal(2, main.listEnemyInMap.Count);
		// The earlier spawn, further along towards the player, is the one held as
		// enemyGanMucTieuNhat.
		Assert.Same(first, main.enemyGanMucTieuNhat);
		// 1.5 s at 100 a second towards the player, on the left.
		Assert.Equal(ConfigGameplayer.wCamera - 150, first.position.x, 3.0);

		// Two enemies are already out, so six more spawns make eight, and the next one, the ninth,
		// is E9.
		for (int i = 0; i < 6; i++)
			Spawn(main);
		AbstractEnemy boss = Spawn(main);
		Assert.IsType<E9>(boss);
		// The boss is placed 100 left of the edge with its body collider off; the collider comes
		// on only after about 2 s.
		Assert.Equal(ConfigGameplayer.wCamera - 100, boss.transform.position.x);
		Assert.False(boss.colliderBody.activeSelf);
		EngineHost.Run(2.1f);
		Assert.True(boss.colliderBody.activeSelf);
	}

	[Fact]
	public void AnEnemyInReachStrikesThePlayer()
	{
		MainGamePlay main = Play(1);
		MotaVatThe player = main.controlPlayer.motaChinhMinh;
		// At (380, 250) the enemy is already within reach of the player. Within 0.3 s it plays
		// attack and lands exactly one strike, so the player loses getAtk from full hp.
		AbstractEnemy e = Spawn(main, 380, 250);
		EngineHost.Run(0.3f);
		Assert.Equal("attack", e.skeletonAnimation.state.ToString());
		Assert.Equal(player.maxHp - e.infoEnemy.getAtk(), player.hp);
	}

	[Theory]
	[InlineData(5)]
	[InlineData(7)]
	[InlineData(8)]
	[InlineData(9)]
	public void AnEnemyOnThePlayerWithoutTargetStaysPut(int id)
	{
		MainGamePlay main = Play(1);
		// Switching off id - 1 earlier spawns makes the next spawn the enemy of that id. For 5, E1
		// to E4 go inactive and E5 comes next.
		for (int i = 1; i < id; i++)
			Spawn(main).gameObject.SetActive(false);
		AbstractEnemy e = Spawn(main);
		Vector3 at = main.controlPlayer.transform.position;
		e.transform.position = at;
		// Standing on the player with no target, the enemy must not drift along x over 2.5 s.
		e.targetFollow = null;
		EngineHost.Run(2.5f);
		Assert.Equal(at.x, e.transform.position.x);
	}

	[Fact]
	public void E5ThrowsItsNetFromAfarAndPullsItselfIn()
	{
		MainGamePlay main = Play(1);
		for (int i = 0; i < 4; i++)
			Spawn(main).gameObject.SetActive(false);
		// Four spawns switched off before it make this one E5, placed far out at x 600.
		AbstractEnemy e5 = Spawn(main, 600, 250);
		EngineHost.Step(1f / 60);
		Assert.Equal("banluoi", e5.skeletonAnimation.state.ToString());
		EngineHost.Run(1.5f);
		// 1.5 s later the net has pulled it from 600 to between 300 and 400.
		Assert.InRange(e5.transform.position.x, 300, 400);
	}

	[Fact]
	public void E6ShootsAtThePlayerFromAfar()
	{
		MainGamePlay main = Play(1);
		for (int i = 0; i < 5; i++)
			Spawn(main).gameObject.SetActive(false);
		AbstractEnemy e6 = Spawn(main, 650, 250);
		EngineHost.Run(0.5f);
		// After 0.5 s exactly one E6 bullet exists, while E6 itself has not moved from 650.
		GameObject shot = Assert.Single(EngineHost.Objects, o => o.name == "bulletE6(Clone)");
		Assert.Equal(650, e6.transform.position.x, 3.0);
		float x = shot.transform.position.x;
		EngineHost.Run(0.2f);
		Assert.True(shot.transform.position.x < x);
		EngineHost.Run(1.5f);
		// A destroyed object tests false: the bullet is gone by now, and the player has lost one
		// strike of E6's atk.
		Assert.False(shot);
		Assert.Equal(main.controlPlayer.motaChinhMinh.maxHp - e6.infoEnemy.getAtk(), main.controlPlayer.motaChinhMinh.hp);
	}

	[Fact]
	public void ArmourTakesTheHitsFirstThenHpWithDoubleOnACrit()
	{
		MainGamePlay main = Play(1);
		Spawn(main);
		Spawn(main);
		AbstractEnemy e3 = Spawn(main, 700, 250);
		MotaVatThe body = e3.motaChinhMinh;
		Hit(e3, 15);
		// E3, the third spawn, carries armour: 20 less a hit of 15 leaves 5, and hp is untouched.
		Assert.Equal((5, body.maxHp), (body.armor, body.hp));
		// A hit that drives the armour below zero still spares hp.
		Hit(e3, 15);
		Assert.Equal((-10, body.maxHp), (body.armor, body.hp));
		// With tileCrit at 100, the 3-damage hit is doubled and goes to hp, 6 off max. An X2Dam
		// marker appears and is gone within 0.6 s.
		Hit(e3, 3, m => m.tileCrit = 100);
		Assert.Equal(body.maxHp - 6, body.hp);
		GameObject mark = Assert.Single(EngineHost.Objects, o => o.name == "X2Dam(Clone)");
		EngineHost.Run(0.6f);
		Assert.False(mark);
	}

	[Fact]
	public void KnockbackPushesAndAPiercingShotGoesOnButHitsEachOnce()
	{
		MainGamePlay main = Play(1);
		AbstractEnemy e = Spawn(main, 700, 250);
		// A knockback of 120 along x over 0.5 s, one pierce, and a shot facing right.
		MotaVatThe shot = Hit(e, 1, m => { m.lucDayLai = new Vector2(120, 0); m.timeLucDay = 0.5f; m.indexCountXuyen = 1; m.isRight = true; });
		EngineHost.Run(0.5f);
		// 700 plus the push of 120 gives 820 once the 0.5 s have passed.
		Assert.Equal(820, e.transform.position.x, 5.0);
		Assert.Equal(0, shot.indexCountXuyen);
		Assert.True(shot);
		// The shot used its one pierce, 1 down to 0, yet still exists. Sending it again leaves hp
		// at max - 1, so it hits this enemy only once.
		e.SendMessage("OnTriggerEnter", shot.GetComponent<Collider>());
		Assert.Equal(e.motaChinhMinh.maxHp - 1, e.motaChinhMinh.hp);
	}

	[Fact]
	public void DeathPaysShowsPlusNCountsAndPoolsTheEnemyReset3sLater()
	{
		MainGamePlay main = Play(1);
		int coins = ConfigGame.getCoin();
		AbstractEnemy e = Spawn(main, 700, 250);
		Kill(e);
		// E1 pays 5 coins, shown at once in the coin and kill counters.
		Assert.Equal(coins + 5, ConfigGame.getCoin());
		Assert.Equal((coins + 5).ToString(), main.txtCoin.text);
		Assert.Equal("1", main.txtKill.text);
		Assert.Empty(main.listEnemyInMap);
		Assert.False(e.colliderBody.activeSelf);
		GameObject plus = Assert.Single(EngineHost.Objects, o => o.name == "CongCoin(Clone)");
		Assert.Equal("+5", plus.GetComponent<CongCoinEnemy>().txtCoin.text);
		float y = plus.transform.position.y;
		EngineHost.Run(0.5f);
		// The "+5" label rises 35 in 0.5 s, and by 1.1 s it is back in the listCoinT pool.
		Assert.Equal(y + 35, plus.transform.position.y, 2.0);
		EngineHost.Run(0.6f);
		Assert.Same(plus, Assert.Single(main.listCoinT));
		Assert.True(e.gameObject.activeSelf);
		// The dead enemy stays active about 3 s. It is then switched off into listE1 with
		// isEnemyDie cleared, hp back at max and its body collider on again.
		EngineHost.Run(2f);
		Assert.False(e.gameObject.activeSelf);
		Assert.Same(e.gameObject, Assert.Single(main.listE1));
		Assert.Equal((false, e.motaChinhMinh.maxHp), (e.isEnemyDie, e.motaChinhMinh.hp));
		Assert.True(e.colliderBody.activeSelf);
	}

	[Fact]
	public void Every40thKillDropsAnItemAndJasonAndTheBossAreCounted()
	{
		MainGamePlay main = Play(1);
		// At 38 kills, the next two are the 39th and the 40th; only the 40th drops an item.
		main.countKillEnemy = 38;
		// Nine spawns, E1 to E9, at x 600, 630 and on in steps of 30.
		AbstractEnemy[] all = Enumerable.Range(0, 9).Select(i => Spawn(main, 600 + 30 * i, 250)).ToArray();
		Kill(all[0]);
		Assert.DoesNotContain(EngineHost.Objects, o => o.name.StartsWith("Item"));
		Kill(all[1]);
		GameObject drop = Assert.Single(EngineHost.Objects, o => o.name.StartsWith("Item"));
		Assert.InRange(drop.GetComponent<MotaVatThe>().coinReward, 3, 6);
		// The item drops where the 40th kill stood, at all[1]'s x of 630, and carries a coin
		// reward of 3 to 6.
		Assert.Equal(630, drop.transform.position.x);
		// all[7] and all[8], the eighth and ninth spawns, each add one to the saved Jason and boss
		// kill counts.
		Kill(all[7]);
		Kill(all[8]);
		DataStateGame saved = SaveLoadStateGame.Instance().dataStateGame;
		Assert.Equal((1, 1), (saved.soLanKillJason, saved.soLanKillBoss));
	}
}
