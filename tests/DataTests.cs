using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The tables written by createdata, read back into their models, and the gun visuals table.</summary>
[Collection("engine")]
public class DataTests
{
	[Fact]
	public void CreateDataWritesEveryTableAsCommitted()
	{
		TestSetup.Fresh();
		string[] tables = { "Gun", "Heroes", "Zombie", "Campaign", "Achivement", "DailyMission", "ItemGame", "Mecha" };
		// A GUID in "N" format gives a new 32-digit folder name on each run, so files from an
		// earlier run cannot be mistaken for output of this one.
		string tmp = Path.Combine(Path.GetTempPath(), "zs-data-" + Guid.NewGuid().ToString("N"));
		foreach (string t in tables)
			Directory.CreateDirectory(Path.Combine(tmp, "Assets/MainCode/Resources/JSON", t));
		string cwd = Environment.CurrentDirectory;
		// Main runs with tmp as the working directory, and the files are then read back from under
		// tmp. The finally restores the old directory even when Main throws or the assertion
		// fails.
		Environment.CurrentDirectory = tmp;
		try { Assert.Equal(0, Program.Main(new[] { "createdata" })); } finally { Environment.CurrentDirectory = cwd; }
		int[] counts = new int[tables.Length];
		for (int i = 0; i < tables.Length; i++) {
			string committed = Path.Combine(TestSetup.RepoRoot, "Assets/MainCode/Resources/JSON", tables[i]);
			string[] written = Directory.GetFiles(Path.Combine(tmp, "Assets/MainCode/Resources/JSON", tables[i]));
			counts[i] = written.Length;
			// Both name lists are sorted before comparing, so the same set of files passes
			// whatever order the file system lists them in. The loop below then compares each
			// file's text in full.
			Assert.Equal(Directory.GetFiles(committed).Select(Path.GetFileName).OrderBy(n => n), written.Select(Path.GetFileName).OrderBy(n => n));
			foreach (string f in written)
				Assert.Equal(File.ReadAllText(Path.Combine(committed, Path.GetFileName(f))), File.ReadAllText(f));
		}
		// Files per table, in the order of tables: 13 guns, 14 heroes, 9 zombies, 30 campaign
		// days, 30 achievements, 7 daily missions, 6 items and 2 mechas. The tests below use the
		// same sizes: 13 guns, day 30 as the last day and six items.
		Assert.Equal(new[] { 13, 14, 9, 30, 30, 7, 6, 2 }, counts);
	}

	[Fact]
	public void RowsReadBackWhatTheirWriterPut()
	{
		TestSetup.Fresh();
		ModelConfigGun ak = ControlConfigGun.getDataGun(5);
		// A tuple lets one assertion report every field of the row at once; id 5 of the Gun table
		// is the AK-47.
		Assert.Equal(("AK-47", 11f, 6f, 1f, 2.5f, 0.2f, 0.1f), (ak.getName(), ak.getDamage(), ak.getSpeedShooting(), ak.getWeight(), ak.getDamageIncreasePerLevel(), ak.SpeedShootingIncreasePerlevel, ak.WeightIncreasePerleve));
		Assert.Equal((1500, 50, 160), (ak.getPricePackBullet(), ak.getNumberBulletPerPackage(), ak.getCostGem()));
		ModelConfigGun srl = ControlConfigGun.getDataGun(13);
		Assert.Equal(("SRL", true, 250), (srl.getName(), srl.isOnlyBuyCash, srl.priceGUpgradeLevel3));
		ModelConfigHeroes may = ControlConfigHeroes.getData(3);
		Assert.Equal(("May", 100, 10, 1.2f, false), (may.name, may.hp, may.meleeAttackDamage, may.speed, may.onlyBuyByGem));
		Assert.True(ControlConfigHeroes.getData(14).onlyBuyByGem);
		Assert.Equal((300, 20, 150), (ControlConfigZombie.getData(9).getHp(), ControlConfigZombie.getData(9).getAtk(), ControlConfigZombie.getData(9).coinDrop));
		Assert.Equal(("Office walker", 30), (ControlConfigZombie.getData(1).engName, ControlConfigZombie.getData(1).getHp()));
		// The campaign row is chosen by the saved day, so setting daySurvive to 12 makes
		// getDataCampaignUtils return day 12.
		SaveLoadStateGame.Instance().dataStateGame.daySurvive = 12;
		ModelConfigCampaign day12 = ConfigGame.getDataCampaignUtils().infoDetailCampaign;
		Assert.Equal((65, 65, 27000, 1), (day12.killExtermenate, day12.timeSurvival, day12.coinReward, day12.gemReward));
		// Day 12 lists all nine zombie ids, 1 to 9.
		Assert.Equal(Enumerable.Range(1, 9), day12.idZombie);
		ModelAchivement a30 = ControlConfigAchivement.getData(30);
		Assert.Equal(("Zombify yourself", 0, 10), (a30.name, a30.coinReward, a30.goldReward));
		ModelConfigDailyMission m5 = ControlConfigDailyMission.getData(5);
		Assert.Equal(("Finish 7 Mission", 0, 5), (m5.decs, m5.rewardC, m5.rewardG));
		Assert.Equal(("Ranged Mech", 35000), (ControlConfigItemGame.getData(6).name, ControlConfigItemGame.getData(6).price));
		ModelConfigMecha mk1 = ControlConfigMecha.getData(1);
		Assert.Equal(("MK-I", 30, 1, 0.8f, 200, 20), (mk1.name, mk1.damage, mk1.speedAttack, mk1.speedMoving, mk1.maxHp, mk1.expireDate));
	}

	[Fact]
	public void AnIdWithNoFileThrows()
	{
		TestSetup.Fresh();
		// numb says 7 items, but only six are written.
		Assert.Throws<NullReferenceException>(() => ControlConfigItemGame.getData(ControlConfigItemGame.numb));
		// The campaign table ends at day 30.
		SaveLoadStateGame.Instance().dataStateGame.daySurvive = 31;
		Assert.Throws<NullReferenceException>(() => ConfigGame.getDataCampaignUtils());
	}

	[Fact]
	public void InfoGunEquipFillsTheThirteenGunsWithTheirType()
	{
		TestSetup.Fresh();
		// The scene builder only adds InfoGunEquip; its list is already filled when LoadScene
		// returns, as the asserts below require.
		EngineHost.LoadScene(() => new GameObject("InfoGunEquip").AddComponent<InfoGunEquip>());
		var guns = InfoGunEquip.Instance.listInfoGun;
		Assert.Equal(InfoSung.listSung, guns.Select(g => g.name));
		// Each type is the gun's name with hyphens removed: "AK-47" gives TYPE_GUN.AK47.
		// Enum.Parse throws on a name with no such member, so a missing type also fails the test.
		Assert.Equal(InfoSung.listSung.Select(n => Enum.Parse<InfoItemGun.TYPE_GUN>(n.Replace("-", ""))), guns.Select(g => g.typeGun));
	}
}
