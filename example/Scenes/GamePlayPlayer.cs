using UnityEngine;
using Spine.Unity;

public static partial class Scenes
{
	/// <summary>
	/// The player's part of the GamePlay scene: the on-foot hero "Player" (P1) with its body, melee box,
	/// laser and item effect; the controls "BtnControlPlayer" holding the stick "StickWalk", the item
	/// buttons "BtnItem1".."BtnItem4" and the gun buttons "BtnGun1", "BtnGun2" (ControlItemInGame);
	/// the AI helper "AiHelper" beside the hero; the prefabs Player/Robot (the mech) and the bullets
	/// that data/infoGuns names. Fire1 shoots, Fire2 strikes with the melee weapon.
	/// </summary>
	public static void BuildPlayers(MainGamePlay main)
	{
		GameObject btns = new GameObject("BtnControlPlayer");
		TouchStick stick = GpChild("StickWalk", btns.transform, 150, 150, 0).AddComponent<TouchStick>();
		main.btnControlPlayer = btns;
		main.touchCtr = stick.gameObject;

		GameObject player = GpCharacter("Player", main.parentGamePlay, 300, 250, MotaVatThe.TYPE_VATTHE.Player, 60, 150);
		P1 p1 = player.AddComponent<P1>();
		GpPlayerAnims(p1);
		GpFighter(p1, stick, 60, 150);
		GameObject laser = GpChild("Laser", player.transform, 0, 0, 0);
		LazeEffect laze = laser.AddComponent<LazeEffect>();
		laze.tiaLaze = GpChild("LaserBeam", laser.transform, 40, 35, 0);
		GameObject hit = GpBox("LaserHit", laze.tiaLaze.transform, new Vector3(400, 0, 0), new Vector3(800, 120, 90));
		hit.AddComponent<Rigidbody>();
		MotaVatThe motaLaze = GpMota(hit, MotaVatThe.TYPE_VATTHE.AttackPlayer, 800, 120);
		motaLaze.isLazeGun = true;
		motaLaze.isSpecial = true;
		motaLaze.isDestroy = false;
		laze.tiaLaze.SetActive(false);
		p1.bulletLares = laser;
		GameObject effect = GpChild("EffectItem", player.transform, 0, 75, -1);
		p1.effectItem = effect.AddComponent<ControlEffectItem>();
		p1.effectItem.anim = effect.AddComponent<tk2dSpriteAnimator>();
		effect.SetActive(false);
		main.controlPlayer = p1;

		ControlItemInGame items = GpChild("ControlItemInGame", btns.transform, 0, 0, 0).AddComponent<ControlItemInGame>();
		items.listInfoItem = new System.Collections.Generic.List<InfoItemInGame>();
		for (int i = 1; i <= 4; i++) {
			InfoItemInGame item = GpChild("BtnItem" + i, btns.transform, 700 + 110 * i, 80, 0).AddComponent<InfoItemInGame>();
			item.iconItem = GpChild("IconItem" + i, item.transform, 0, 0, 0).AddComponent<tk2dSprite>();
			item.txtSoLuong = GpText("TxtItem" + i, item.transform, 30, -30, "");
			items.listInfoItem.Add(item);
		}
		items.listInfoGun = new System.Collections.Generic.List<InfoItemGunInGame>();
		for (int i = 1; i <= 2; i++) {
			InfoItemGunInGame gun = GpChild("BtnGun" + i, btns.transform, 1150, 150 + 110 * i, 0).AddComponent<InfoItemGunInGame>();
			gun.idBtnItem = i - 1;
			gun.iconGun = GpChild("IconGun" + i, gun.transform, 0, 0, 0).AddComponent<tk2dSprite>();
			gun.bgIcon = gun.gameObject.AddComponent<tk2dSprite>();
			gun.txtSLDan = GpText("TxtDan" + i, gun.transform, 30, -30, "");
			gun.iconBullet = GpChild("IconBullet" + i, gun.transform, 0, -30, 0);
			items.listInfoGun.Add(gun);
		}

		GameObject ai = GpCharacter("AiHelper", main.parentGamePlay, 200, 200, MotaVatThe.TYPE_VATTHE.AiHelper, 60, 150);
		AiControlPlayer aiPlayer = ai.AddComponent<AiControlPlayer>();
		GpPlayerAnims(aiPlayer);
		aiPlayer.stickWalk = stick;
		aiPlayer.bodyCollider = GpBox("AiBody", ai.transform, new Vector3(0, 75, 0), new Vector3(60, 150, 60));
		aiPlayer.txtTimeCountBoDi = GpText("AiTime", ai.transform, 0, 170, "");
		aiPlayer.iconHetDan = GpChild("AiHetDan", ai.transform, 0, 200, 0);
		aiPlayer.targetFollwer = player.transform;
		aiPlayer.isFollower = true;

		GameObject robot = EngineHost.Prefab("Player/Robot", "Robot");
		GpCharacter(robot, MotaVatThe.TYPE_VATTHE.Player, 100, 200);
		ControlRobot controlRobot = robot.AddComponent<ControlRobot>();
		controlRobot.typeRobotControl = 1;
		controlRobot.idleAnimation = "idle";
		controlRobot.attackThuongAnimation = "attack";
		controlRobot.moveAnimation = "move";
		controlRobot.dieAnimation = "die";
		controlRobot.xhAnimation = "xuathien";
		controlRobot.dungDayAnimation = "dungday";
		controlRobot.txtCountTime = GpText("RobotTime", robot.transform, 0, 220, "");
		GpFighter(controlRobot, stick, 100, 200);

		// Shots are boxes tall in y: what they hit is decided by the depth (z = y) of the lane.
		GameObject bullet = EngineHost.Prefab("Bullets/BulletMachine", "BulletMachine");
		bullet.AddComponent<tk2dSprite>().SetSprite("bullet");
		BoxCollider box = bullet.AddComponent<BoxCollider>();
		box.size = new Vector3(20, 120, 90);
		box.isTrigger = true;
		GpMota(bullet, MotaVatThe.TYPE_VATTHE.AttackPlayer, 20, 120);
		bullet.AddComponent<MoveBullet>();

		GameObject rocket = EngineHost.Prefab("Bullets/BulletRocket", "BulletRocket");
		rocket.AddComponent<tk2dSprite>().SetSprite("rocket");
		rocket.AddComponent<Rigidbody>();
		BulletRocket bulletRocket = rocket.AddComponent<BulletRocket>();
		bulletRocket.moveBullet = rocket.AddComponent<MoveBullet>();
		bulletRocket.bodyMove = GpBox("RocketBody", rocket.transform, Vector3.zero, new Vector3(30, 120, 90)).GetComponent<BoxCollider>();
		GameObject blast = GpBox("RocketBlast", rocket.transform, Vector3.zero, new Vector3(250, 250, 120));
		bulletRocket.colliderAttack = blast.GetComponent<BoxCollider>();
		bulletRocket.colliderAttack.enabled = false;
		MotaVatThe motaBlast = GpMota(blast, MotaVatThe.TYPE_VATTHE.AttackPlayer, 250, 250);
		motaBlast.isAoeDam = true;
		motaBlast.isDestroy = false;
	}

	static GameObject GpCharacter(string name, Transform parent, float x, float y, MotaVatThe.TYPE_VATTHE type, float w, float h)
	{
		GameObject go = GpChild(name, parent, x, y, y);
		GpCharacter(go, type, w, h);
		return go;
	}

	/// <summary>Skeleton, Rigidbody, body description and the gun drawn in hand (slot "sung").</summary>
	static void GpCharacter(GameObject go, MotaVatThe.TYPE_VATTHE type, float w, float h)
	{
		go.AddComponent<SkeletonAnimation>();
		go.AddComponent<Rigidbody>();
		GpMota(go, type, w, h);
		go.AddComponent<HelpSpine>();
	}

	/// <summary>The stick, the body box and the melee box in front (its own Rigidbody, so that only the
	/// body takes hits), off until a strike.</summary>
	static void GpFighter(ControlPlayer player, TouchStick stick, float w, float h)
	{
		player.stickWalk = stick;
		player.bodyCollider = GpBox(player.name + "Body", player.transform, new Vector3(0, h / 2, 0), new Vector3(w, h, 60));
		player.attackCollider = GpBox(player.name + "Attack", player.transform, new Vector3(w, h / 2, 0), new Vector3(2 * w, h * 2 / 3, 60));
		player.attackCollider.AddComponent<Rigidbody>();
		GpMota(player.attackCollider, MotaVatThe.TYPE_VATTHE.AttackPlayer, 2 * w, h * 2 / 3).isDestroy = false;
		player.attackCollider.SetActive(false);
	}

	/// <summary>P1's and the helper's animations: the same field names on both.</summary>
	static void GpPlayerAnims(ControlPlayer player)
	{
		foreach (var f in player.GetType().GetFields()) {
			if (f.FieldType == typeof(string) && f.Name.EndsWith("Animation") && f.DeclaringType == player.GetType())
				f.SetValue(player, f.Name.Substring(0, f.Name.Length - "Animation".Length).ToLowerInvariant());
		}
	}
}
