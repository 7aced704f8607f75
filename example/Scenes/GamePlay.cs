using UnityEngine;
using Spine.Unity;

public static partial class Scenes
{
	/// <summary>
	/// The GamePlay scene of mission type 1..4: the sound, the camera rig "CameraRig" (its x is the
	/// view's left edge) with the shaking "Camera", the gun table, "MainGamePlay" with the HUD labels,
	/// the map, the result popup "PopupKetQua", the girl "Girl" and the aircraft "MayBay" (both off
	/// until the mission starts them), the tutorial with its popup "ControlFirstTurGame", the prefabs
	/// the mission code loads, and then the player's part (BuildPlayers).
	/// </summary>
	public static void BuildGamePlay(int typeCampaign)
	{
		ConfigGame.typeCampaign = typeCampaign;
		GpEnemyPrefabs();
		GpEffectPrefabs();

		GameObject sound = new GameObject("SoundManager");
		SoundManager soundManager = sound.AddComponent<SoundManager>();
		soundManager.audioMusic = sound.AddComponent<AudioSource>();
		soundManager.audioSound = sound.AddComponent<AudioSource>();

		GameObject rig = new GameObject("CameraRig");
		GameObject cam = GpChild("Camera", rig.transform, 0, 0, -1000);
		cam.AddComponent<CameraShake>().camTransform = rig.transform;

		new GameObject("InfoGunEquip").AddComponent<InfoGunEquip>();

		GameObject mainGo = new GameObject("MainGamePlay");
		MainGamePlay main = mainGo.AddComponent<MainGamePlay>();
		main.parentGamePlay = new GameObject("GamePlay").transform;
		main.txtCoin = GpText("txtCoin", mainGo.transform, 1000, 680, "");
		GameObject coinIcon = GpChild("CoinIngame", mainGo.transform, 960, 690, 0);
		coinIcon.AddComponent<tk2dSprite>().SetSprite("coin");
		coinIcon.AddComponent<CoinIngame>();
		main.txtKill = GpText("txtKill", mainGo.transform, 200, 680, "0");
		main.thieuTien = GpText("ThieuTien", mainGo.transform, 640, 400, "Not enough coins").gameObject;
		main.thieuTien.SetActive(false);
		main.createMap = new GameObject("Map").AddComponent<CreateMap1>();

		GameObject popupGo = new GameObject("PopupKetQua");
		PopupKetQua popup = popupGo.AddComponent<PopupKetQua>();
		popup.txtHealth = GpText("txtHealth", popupGo.transform, 0, 60, "");
		popup.txtKills = GpText("txtKills", popupGo.transform, 0, 20, "");
		popup.txtBonus = GpText("txtBonus", popupGo.transform, 0, -20, "");
		popup.txtGold = GpText("txtGold", popupGo.transform, 0, -60, "");
		popup.txtGem = GpText("txtGem", popupGo.transform, 0, -100, "");
		popup.txtContinue = GpText("txtContinue", popupGo.transform, 0, -160, "Continue");
		popup.sprieRank = GpChild("sprieRank", popupGo.transform, 150, 0, 0).AddComponent<tk2dSprite>();
		popup.titleSprite = GpChild("titleSprite", popupGo.transform, 0, 150, 0).AddComponent<tk2dSprite>();
		popupGo.SetActive(false);
		main.popupKetQua = popup;

		GameObject girl = new GameObject("Girl");
		girl.transform.parent = main.parentGamePlay;
		girl.AddComponent<SkeletonAnimation>();
		girl.AddComponent<Rigidbody>();
		GpMota(girl, MotaVatThe.TYPE_VATTHE.AiGirl, 30, 120);
		ControlGirlDeffect controlGirl = girl.AddComponent<ControlGirlDeffect>();
		controlGirl.idleAnimation = "idle";
		controlGirl.hitAnimation = "hit";
		controlGirl.dieAnimation = "die";
		controlGirl.moveAnimation = "move";
		// On layer 13, the layer enemies of the defense mission attack when they bump into it.
		controlGirl.bodyCollider = GpBox("BodyGirl", girl.transform, new Vector3(0, 60, 0), new Vector3(60, 120, 60));
		controlGirl.bodyCollider.layer = 13;
		girl.SetActive(false);
		main.controlGirl = controlGirl;

		GameObject mayBay = new GameObject("MayBay");
		mayBay.transform.parent = main.parentGamePlay;
		mayBay.AddComponent<SkeletonAnimation>();
		mayBay.AddComponent<Rigidbody>();
		ControlMayBay controlMayBay = mayBay.AddComponent<ControlMayBay>();
		controlMayBay.dungChoAnimation = "dungcho";
		controlMayBay.xhAnimation = "xuathien";
		controlMayBay.keoDayAnimation = "keoday";
		controlMayBay.bodyLeo = GpBox("bodyLeo", mayBay.transform, Vector3.zero, new Vector3(200, 300, 300));
		mayBay.SetActive(false);
		main.controlMayBay = controlMayBay;

		GameObject tur = new GameObject("ControlTurtoGamePlay");
		ControlTurtoGamePlay controlTur = tur.AddComponent<ControlTurtoGamePlay>();
		GameObject turPopup = GpChild("ControlFirstTurGame", tur.transform, 0, 0, -50);
		ControlFirstTurGame firstTur = turPopup.AddComponent<ControlFirstTurGame>();
		firstTur.caKhung = GpChild("caKhung", turPopup.transform, 640, 0, 0);
		firstTur.skMove = GpChild("skMove", firstTur.caKhung.transform, -200, 0, 0).AddComponent<SkeletonAnimation>();
		firstTur.skA = GpChild("skA", firstTur.caKhung.transform, 0, 0, 0).AddComponent<SkeletonAnimation>();
		firstTur.skB = GpChild("skB", firstTur.caKhung.transform, 200, 0, 0).AddComponent<SkeletonAnimation>();
		firstTur.helpSpine = firstTur.skA.gameObject.AddComponent<HelpSpine>();
		turPopup.SetActive(false);
		controlTur.listBuoc = new GameObject[] { turPopup };

		BuildPlayers(main);
	}

	/// <summary>
	/// Enemy/E1..E9: E5..E9 with their own scripts; E1..E4, which have no script of their own in the
	/// project, are E5's melee zombie without the net (isPhiVao off), with their own stats (idEnemy). Each has a skeleton, a
	/// Rigidbody, its MotaVatThe, a body box and an attack box in front (it faces left at scale 1).
	/// </summary>
	static void GpEnemyPrefabs()
	{
		for (int id = 1; id <= 9; id++) {
			GameObject e = EngineHost.Prefab("Enemy/E" + id, "E" + id);
			e.AddComponent<SkeletonAnimation>();
			e.AddComponent<Rigidbody>();
			MotaVatThe mota = GpMota(e, id == 9 ? MotaVatThe.TYPE_VATTHE.Boss_Enemy : MotaVatThe.TYPE_VATTHE.Enemy, 40, 120);
			if (id == 3 || id == 9) {
				mota.armor = mota.maxArmor = 20 * id / 3;
			}
			GameObject body = GpBox("body", e.transform, new Vector3(0, 60, 0), new Vector3(60, 120, 60));
			GameObject attack = GpBox("attack", e.transform, new Vector3(-60, 60, 0), new Vector3(80, 80, 60));
			MotaVatThe motaAttack = GpMota(attack, MotaVatThe.TYPE_VATTHE.AttackEnemy, 80, 80);
			motaAttack.isDestroy = false;
			motaAttack.lucDayLai = new Vector2(60, 0);
			motaAttack.timeLucDay = 0.2f;
			AbstractEnemy enemy;
			switch (id) {
			case 7:
				enemy = e.AddComponent<E7>();
				GpAnims(enemy);
				break;
			case 6:
				E6 e6 = e.AddComponent<E6>();
				GpAnims(e6);
				e6.toaDoStartBan = GpChild("toaDoStartBan", e.transform, -40, 80, 0).transform;
				enemy = e6;
				enemy.rangeXAttack = 400;
				enemy.timeActiveAttack = 2f;
				break;
			case 8:
				enemy = e.AddComponent<E8>();
				GpAnims(enemy);
				break;
			case 9:
				E9 e9 = e.AddComponent<E9>();
				GpAnims(e9);
				enemy = e9;
				enemy.timeActiveAttack = 1.5f;
				break;
			default:
				enemy = e.AddComponent<E5>();
				GpAnims(enemy);
				enemy.isPhiVao = id == 5;
				break;
			}
			enemy.idEnemy = id;
			enemy.coinKillEnemy = 5 * id;
			enemy.moveSpeed = id == 9 ? 60 : 100;
			if (enemy.rangeXAttack == 0) {
				enemy.rangeXAttack = 20;
			}
			enemy.rangeYAttack = 10;
			enemy.colliderBody = body;
			enemy.colliderAttack = attack;
		}
	}

	/// <summary>
	/// Names the enemy script's Spine animations after their fields (moveAnimation plays "move",
	/// Die2Animation "die2") and its half-health slot and attachment.
	/// </summary>
	static void GpAnims(AbstractEnemy enemy)
	{
		foreach (var f in enemy.GetType().GetFields()) {
			if (f.FieldType == typeof(string) && f.Name.EndsWith("Animation"))
				f.SetValue(enemy, f.Name.Substring(0, f.Name.Length - "Animation".Length).ToLowerInvariant());
		}
		foreach (string slot in new[] { "heatSlot", "heatAttachment" }) {
			var f = enemy.GetType().GetField(slot);
			if (f != null)
				f.SetValue(enemy, slot == "heatSlot" ? "head" : "head_hurt");
		}
	}

	/// <summary>
	/// The pooled and one-shot objects: blood drop, hit effect, E6's shot, the "+N" coins, the x2
	/// mark, the girl's call for help and the six item drops.
	/// </summary>
	static void GpEffectPrefabs()
	{
		GameObject blood = EngineHost.Prefab("ItemEnemy/GiotMau", "GiotMau");
		blood.AddComponent<tk2dSprite>().SetSprite("giotmau");
		blood.AddComponent<ControlGiotMau>();

		GameObject hit = EngineHost.Prefab("Effect/EffectGunHit", "EffectGunHit");
		hit.AddComponent<AutoHideAnim>().anim = hit.AddComponent<tk2dSpriteAnimator>();

		GameObject bullet = EngineHost.Prefab("ItemEnemy/bulletE6", "bulletE6");
		bullet.AddComponent<tk2dSprite>().SetSprite("bulletE6");
		bullet.AddComponent<BoxCollider>().size = new Vector3(20, 20, 60);
		bullet.GetComponent<BoxCollider>().isTrigger = true;
		GpMota(bullet, MotaVatThe.TYPE_VATTHE.AttackEnemy, 20, 20);
		bullet.AddComponent<MoveScript>();

		GameObject coin = EngineHost.Prefab("Effect/CongCoin", "CongCoin");
		CongCoinEnemy congCoin = coin.AddComponent<CongCoinEnemy>();
		congCoin.spriteCoin = coin.AddComponent<tk2dSprite>();
		congCoin.spriteCoin.SetSprite("coin");
		congCoin.txtCoin = GpText("txtCongCoin", coin.transform, 30, 0, "");

		EngineHost.Prefab("Effect/X2Dam", "X2Dam").AddComponent<tk2dSprite>().SetSprite("x2");

		GameObject talk = EngineHost.Prefab("Effect/TalkHelp", "TalkHelp");
		talk.AddComponent<tk2dSprite>().SetSprite("help");
		talk.AddComponent<CtrTalkHelp>();

		string[] icons = { "hp_potion", "cloth", "hand_box", "shoes", "mecha1", "mecha2" };
		for (int id = 1; id <= 6; id++) {
			GameObject item = EngineHost.Prefab("ItemEnemy/Item" + id, "Item" + id);
			item.AddComponent<tk2dSprite>().SetSprite(icons[id - 1]);
			item.AddComponent<BoxCollider>().size = new Vector3(50, 50, 60);
			item.GetComponent<BoxCollider>().isTrigger = true;
			MotaVatThe mota = GpMota(item, MotaVatThe.TYPE_VATTHE.Coin, 50, 50);
			mota.coinReward = id;
			mota.isDestroy = false;
		}
	}

	static GameObject GpChild(string name, Transform parent, float x, float y, float z)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static tk2dTextMesh GpText(string name, Transform parent, float x, float y, string text)
	{
		tk2dTextMesh mesh = GpChild(name, parent, x, y, 0).AddComponent<tk2dTextMesh>();
		mesh.text = text;
		return mesh;
	}

	static GameObject GpBox(string name, Transform parent, Vector3 center, Vector3 size)
	{
		GameObject go = GpChild(name, parent, 0, 0, 0);
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.center = center;
		box.size = size;
		box.isTrigger = true;
		return go;
	}

	static MotaVatThe GpMota(GameObject go, MotaVatThe.TYPE_VATTHE type, float width, float height)
	{
		MotaVatThe mota = go.AddComponent<MotaVatThe>();
		mota.typeVatThe = type;
		mota.widthVatThe = width;
		mota.heightVatThe = height;
		return mota;
	}
}
