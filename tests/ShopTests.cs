/*
 * Drives the shop screen through the engine host to check the cash shop, store start-up, ads, free
 * gold, the leaderboard and the gun unlock-early popup. Purchases go through the plug-in's test
 * hooks and fail unless AndroidInAppPurchaseManager.TestPurchasesSucceed is set. The one test that
 * sets it clears it again in a finally block. Results are read from shown texts and ConfigGame,
 * and again after Restart to confirm what was saved.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class ShopTests
{
	/// <summary>
	/// Null when no active MessageText exists, so an assertion can tell a missing message from its
	/// text.
	/// </summary>
	static string Message => GameObject.Find("MessageText")?.GetComponent<tk2dTextMesh>().text;

	/// <summary>The shop screen, started, with the cash shop open.</summary>
	static void OpenCashShop()
	{
		EngineHost.LoadScene(() => Scenes.BuildShopScreen());
		EngineHost.Run(0.1f);
		GameObject.Find("ShopScreen").SendMessage("showCashShop");
		EngineHost.Run(0.1f);
	}

	/// <summary>
	/// Counts every callback, success or fail alike, so a count of zero means the buyer got no
	/// answer.
	/// </summary>
	class Buyer : InAppPInterface
	{
		public int calls;
		public void OnSuccess() { calls++; }
		public void OnFail() { calls++; }
		public void OnSuccess(string mess) { calls++; }
		public void OnFail(string mess) { calls++; }
	}

	[Fact]
	public void UnpaidPurchaseWaitsThenFailsAndIgnoresASecondBuyMeanwhile()
	{
		TestSetup.Fresh();
		OpenCashShop();
		GameObject.Find("ItemCashShop1").SendMessage("OnBuy");
		// The first purchase shows the wait message with no OK button while it is pending.
		Assert.Equal("Please wait!", Message);
		Assert.Null(GameObject.Find("MessageOk"));
		Buyer other = new Buyer();
		// A second Buy made while the first is pending is ignored; its buyer is never called back.
		AdMobControllers.Instance.Buy("gem3", other);
		EngineHost.Run(0.1f);
		Assert.Equal("Fail", Message);
		Assert.Equal(0, other.calls);
		Assert.Equal(0, ConfigGame.getCoin());
		// After 0.1 s the unpaid purchase fails, pays nothing and clears isBuying.
		Assert.False(AdMobControllers.isBuying);
	}

	[Fact]
	public void PurchaseLetThroughPaysItsPackAndTheFirstPackBonusOnce()
	{
		TestSetup.Fresh();
		OpenCashShop();
		AndroidInAppPurchaseManager.TestPurchasesSucceed = true;
		try {
			GameObject.Find("ItemCashShop1").SendMessage("OnBuy");
			EngineHost.Run(0.1f);
			Assert.Equal("Success", Message);
			// Pack 1 pays 300000 coins plus the 5000000 first-pack bonus, five POWER items and
			// heroIsBought[11].
			Assert.Equal(300000 + 5000000, ConfigGame.getCoin());
			Assert.Equal(5, ConfigGame.getSoLuongItemInGame().getItemNo(DataCurrentItemInGame.DATAITEMINGAME.POWER));
			Assert.True(SaveLoadStateGame.Instance().dataStateGame.heroIsBought[11]);
			GameObject.Find("ItemCashShop7").SendMessage("OnBuy");
			EngineHost.Run(0.1f);
		} finally {
			AndroidInAppPurchaseManager.TestPurchasesSucceed = false;
		}
		// Pack 7 adds another 300000, 5300000 to 5600000, so the bonus was not paid a second time;
		// gems reach 300.
		Assert.Equal(5600000, ConfigGame.getCoin());
		Assert.Equal(300, ConfigGame.getGem());
		TestSetup.Restart();
		OpenCashShop();
		Assert.Equal(5600000, ConfigGame.getCoin());
		GameObject pack7 = GameObject.Find("ItemCashShop7");
		// After the restart, pack 7 is drawn gray and its collider is off, so it cannot be bought
		// again.
		Assert.Equal(Color.gray, pack7.GetComponent<tk2dSprite>().color);
		Assert.False(pack7.GetComponent<Collider>().enabled);
	}

	[Fact]
	public void WithoutTheStoreControllerAPurchaseSaysSorry()
	{
		TestSetup.Fresh();
		OpenCashShop();
		// A frame passes so the destroyed AdMobControllers is really gone before the buy.
		Object.Destroy(GameObject.Find("AdMobControllers"));
		EngineHost.Run(0.1f);
		GameObject.Find("ItemCashShop2").SendMessage("OnBuy");
		Assert.Equal("Sorry, We have some error!", Message);
	}

	[Fact]
	public void StartSetsUpTheStoreConsumesWhatIsStillOwnedAndLoadsTheAds()
	{
		TestSetup.Fresh();
		AndroidInAppPurchaseManager.instance.inventory.purchased.Add("gem2");
		GoogleMobileAd.InterstitialLoaded = false;
		EngineHost.LoadScene(() => Scenes.BuildShopScreen());
		EngineHost.Run(0.2f);
		Assert.True(AdMobControllers.isInit);
		// A gem2 purchase left in the inventory is consumed on start: 400 gems are paid and the
		// list is emptied.
		Assert.Equal(400, ConfigGame.getGem());
		Assert.Empty(AndroidInAppPurchaseManager.instance.inventory.purchased);
		Assert.True(GoogleMobileAd.InterstitialLoaded);
		Assert.True(AdMobControllers.coQC);
		Assert.Null(GameObject.Find("PopupQCVideo"));
		int shown = GoogleMobileAd.InterstitialsShown;
		AdMobControllers.Instance.DisplayInterstitial();
		// Showing an interstitial counts one more shown, and InterstitialLoaded is true again
		// straight after.
		Assert.Equal(shown + 1, GoogleMobileAd.InterstitialsShown);
		Assert.True(GoogleMobileAd.InterstitialLoaded);
	}

	[Fact]
	public void FirstBuyOfferShowsTheFirstTimeTheCashShopOpensOnly()
	{
		TestSetup.Fresh();
		OpenCashShop();
		Assert.Single(EngineHost.Objects, o => o.name.StartsWith("FirstBuyAdModel"));
		TestSetup.Restart();
		OpenCashShop();
		// The offer is not shown after the restart, so having seen it is stored in the save.
		Assert.DoesNotContain(EngineHost.Objects, o => o.name.StartsWith("FirstBuyAdModel"));
	}

	[Fact]
	public void FreeGoldVideoPaysFiveTimesThenTheOfferIsOff()
	{
		TestSetup.Fresh();
		// These are static fields, so the test sets them to start from no watches with the offer
		// on.
		ControlPopupQCVideo.countWatchVideo = 0;
		ControlPopupQCVideo.isActiveFreeGold = true;
		EngineHost.LoadScene(() => Scenes.BuildShopScreen());
		EngineHost.Run(0.1f);
		for (int i = 0; i < 6; i++) {
			GameObject.Find("ShopScreen").SendMessage("freeGold");
			GameObject.Find("PopupQCVideo").SendMessage("watchVideo");
			EngineHost.Run(0.1f);
		}
		// Six rounds: the sixth shows the no-more text and turns the offer off.
		Assert.Equal("No more free gold today", GameObject.Find("PopupQCVideoText").GetComponent<tk2dTextMesh>().text);
		Assert.False(ControlPopupQCVideo.isActiveFreeGold);
		TestSetup.Restart();
		// The five paid videos leave 10000 coins and 5 gems in the save.
		Assert.Equal(10000, ConfigGame.getCoin());
		Assert.Equal(5, ConfigGame.getGem());
	}

	[Fact]
	public void LeaderboardConnectsThenShowsAndScoresGoInOnlyWhenSignedIn()
	{
		TestSetup.Fresh();
		GooglePlayConnection.state = GPConnectionState.STATE_DISCONNECTED;
		EngineHost.LoadScene(() => Scenes.BuildShopScreen());
		GooglePlayManager.instance.scores.Clear();
		StringWriter log = new StringWriter();
		TextWriter console = System.Console.Out;
		// Console output goes to a StringWriter to catch the leaderboard log lines and is put back
		// in finally, even when an assertion fails.
		System.Console.SetOut(log);
		try {
			AdMobControllers.Instance.submitScoreGPGS(10);
			GameObject.Find("AdMobControllers").SendMessage("LogInOut");
			EngineHost.Run(0.1f);
			// The score of 10 was sent while disconnected, and nothing has been logged after the
			// first LogInOut.
			Assert.DoesNotContain("Leaderboard", log.ToString());
			AdMobControllers.Instance.submitScoreGPGS(20);
			GameObject.Find("AdMobControllers").SendMessage("LogInOut");
		} finally {
			System.Console.SetOut(console);
		}
		// The score of 20 was sent after sign-in, and the log holds its line; the click on sign-in
		// is stored as 1 in PlayerPrefs.
		Assert.Contains("Leaderboard YOUR_LEADERBOARD_ID: 20", log.ToString());
		Assert.Equal(1, PlayerPrefs.GetInt("clickSignIn"));
	}

	/// <summary>The unlock-early popup for gun 3 (P90: 50 gems in the table, so 5 here) with gems to spend.</summary>
	static UnlockEarlyPopup OpenUnlockEarly(int gems)
	{
		ConfigGame.tangGem(gems);
		EngineHost.LoadScene(() => Scenes.BuildShopScreen());
		EngineHost.Run(0.1f);
		GameObject.Find("GunShop").SendMessage("showUnlockEarly", 3);
		// Runs 1.1 s before the Find, which sees only active objects, so the popup must be up by
		// then.
		EngineHost.Run(1.1f);
		return GameObject.Find("UnlockEarlyPopup").GetComponent<UnlockEarlyPopup>();
	}

	[Fact]
	public void UnlockEarlyWithEnoughGemsTakesThemAndUnlocksTheGun()
	{
		TestSetup.Fresh();
		UnlockEarlyPopup popup = OpenUnlockEarly(7);
		Assert.Equal("5", popup.cost.text);
		Assert.Equal("P90", popup.nameSung.text);
		// The old-damage bar's width is the gun's damage over MAX_DAMAGE_GUN, compared to two
		// decimals.
		Assert.Equal(new DataCurrentGunUtils(3).damage / Constants.MAX_DAMAGE_GUN, popup.damageOld.ClipRect.width, 2);
		popup.gameObject.SendMessage("upgrade");
		Assert.Null(GameObject.Find("UnlockEarlyPopup"));
		Assert.Equal("Unlocked", GameObject.Find("GunShopState").GetComponent<tk2dTextMesh>().text);
		TestSetup.Restart();
		// 7 - 5 = 2 gems left, and gun 3 is recorded at unlockEarly[2].
		Assert.Equal(2, ConfigGame.getGem());
		Assert.True(SaveLoadStateGame.Instance().dataStateGame.unlockEarly[2]);
	}

	[Fact]
	public void UnlockEarlyWithTooFewGemsOpensTheCashShopPopupInstead()
	{
		TestSetup.Fresh();
		UnlockEarlyPopup popup = OpenUnlockEarly(4);
		popup.gameObject.SendMessage("upgrade");
		Assert.Null(GameObject.Find("UnlockEarlyPopup"));
		Assert.Equal("Not enough gems!", GameObject.Find("ChangeToCashShopText").GetComponent<tk2dTextMesh>().text);
		// With 4 gems nothing is spent; the popup closes and the cash-shop prompt appears, and
		// goCashShop opens the cash shop.
		Assert.Equal(4, ConfigGame.getGem());
		Assert.False(SaveLoadStateGame.Instance().dataStateGame.unlockEarly[2]);
		GameObject.Find("ChangeToCashShopPopup").SendMessage("goCashShop");
		Assert.NotNull(GameObject.Find("ItemCashShop1"));
	}
}
