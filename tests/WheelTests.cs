/*
 * Checks the three prize wheels on the map screen: coin, gem and item, numbered 1 to 3 as cot. A
 * spin is started by message and run past its timeXoay. The prize in the wheel's window is then
 * read from the item positions, and Paid works out what the purse should hold. Purse reads coins,
 * gems and the total item count, and is compared again after Restart to confirm the prize was
 * saved.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class WheelTests
{
	/// <summary>
	/// Coin wheel prizes for ids 1 to 9, indexed by id - 1.
	/// </summary>
	static readonly int[] coinPrizes = { 5000, 6000, 8000, 12000, 15000, 20000, 50000, 200000, 1000000 };
	/// <summary>
	/// Ids 10 to 12 of the coin wheel pay gems instead, indexed by id - 10.
	/// </summary>
	static readonly int[] coinWheelGems = { 1, 2, 5 };
	/// <summary>
	/// Gem wheel prizes for ids 1 to 12.
	/// </summary>
	static readonly int[] gemPrizes = { 2, 3, 4, 6, 8, 10, 15, 20, 50, 100, 500, 1000 };

	static DataStateGame State => SaveLoadStateGame.Instance().dataStateGame;

	static QuaySoPopupManager OpenWheels()
	{
		EngineHost.LoadScene(() => Scenes.BuildMapScreen());
		EngineHost.Run(0.1f);
		GameObject.Find("MapScreenPopupManager").SendMessage("showQuaySo");
		return GameObject.Find("QuaySoPopup").GetComponent<QuaySoPopupManager>();
	}

	/// <summary>The prize id (1..12) whose item stands in the wheel's window, halfway between its two points.</summary>
	static int PrizeInWindow(ControlQuaySo wheel)
	{
		// The window's middle is the mean y of beginPoint and endPoint, and the item within 0.5 of
		// it is the prize. Index 0 is id 1; with no match FindIndex gives -1, and -1 + 1 = 0 fails
		// the InRange check.
		float middle = (wheel.section.beginPoint.position.y + wheel.section.endPoint.position.y) / 2;
		return Array.FindIndex(wheel.section.items, t => Math.Abs(t.position.y - middle) < 0.5f) + 1;
	}

	/// <summary>Coins, gems and item counts after a prize of the wheel, from what the player had.</summary>
	static (int coins, int gems, int items) Paid(int cot, int id, (int coins, int gems, int items) had)
	{
		// For example, coin wheel id 7 adds 50000 coins and id 11 adds coinWheelGems[1] = 2 gems.
		// On the item wheel, odd ids add one item and even ids add two.
		if (cot == 1)
			return id <= 9 ? (had.coins + coinPrizes[id - 1], had.gems, had.items) : (had.coins, had.gems + coinWheelGems[id - 10], had.items);
		if (cot == 2)
			return (had.coins, had.gems + gemPrizes[id - 1], had.items);
		return (had.coins, had.gems, had.items + (id % 2 == 1 ? 1 : 2));
	}

	static (int coins, int gems, int items) Purse() => (ConfigGame.getCoin(), ConfigGame.getGem(), State.noItemOwned.Sum());

	static ControlQuaySo Wheel(QuaySoPopupManager m, int cot) => cot == 1 ? m.controlQuayCoin : cot == 2 ? m.controlQuayGem : m.controlQuayItem;

	/// <summary>
	/// Indexed by cot, so entry 0 is never used.
	/// </summary>
	static readonly string[] spins = { "", "quayCoin", "quayGem", "quayItem" };

	[Theory]
	[InlineData(1, false)]
	[InlineData(2, false)]
	[InlineData(3, false)]
	[InlineData(1, true)]
	[InlineData(2, true)]
	[InlineData(3, true)]
	public void SpinStopsOnAPrizeWhichIsPaidAndSaved(int cot, bool paid)
	{
		TestSetup.Fresh();
		if (paid) {
			State.freeXoayCoinToday = State.freeXoayGemToday = State.freeXoayItemToday = false;
			ConfigGame.tangCoin(10000);
			ConfigGame.tangGem(10);
		}
		QuaySoPopupManager manager = OpenWheels();
		ControlQuaySo wheel = Wheel(manager, cot);
		Assert.Equal(Color.white, wheel.btnXoay.color);
		Assert.Equal(paid ? wheel.textCost : "Free", wheel.textXoay.text);
		var had = Purse();
		manager.gameObject.SendMessage(spins[cot]);
		// A paid coin spin costs 10000 coins; the other two wheels cost 5 gems.
		if (paid)
			had = cot == 1 ? (had.coins - 10000, had.gems, had.items) : (had.coins, had.gems - 5, had.items);
		// Another spin while this one turns is refused.
		manager.gameObject.SendMessage(spins[cot % 3 + 1]);
		// In a free run only the spun wheel's free flag is used up, leaving 2 of 3 true; in a paid
		// run all three were already false.
		Assert.Equal(paid ? 0 : 2, new[] { State.freeXoayCoinToday, State.freeXoayGemToday, State.freeXoayItemToday }.Count(b => b));
		EngineHost.Run(wheel.timeXoay + 1f);
		int id = PrizeInWindow(wheel);
		Assert.InRange(id, 1, 12);
		var expected = Paid(cot, id, had);
		Assert.Equal(expected, Purse());
		Assert.False(manager.isAnyXoayActive());
		TestSetup.Restart();
		Assert.Equal(expected, Purse());
	}

	[Theory]
	[InlineData(1, 9999, 100)]
	[InlineData(2, 100000, 4)]
	[InlineData(3, 100000, 4)]
	public void SpinWithTooFewCoinsOrGemsIsRefused(int cot, int coins, int gems)
	{
		TestSetup.Fresh();
		// With no free spins, 9999 coins is one short of the coin wheel's 10000 and 4 gems one
		// short of the 5 the other wheels cost. The button is gray, no spin starts and the purse
		// is unchanged.
		State.freeXoayCoinToday = State.freeXoayGemToday = State.freeXoayItemToday = false;
		ConfigGame.tangCoin(coins);
		ConfigGame.tangGem(gems);
		QuaySoPopupManager manager = OpenWheels();
		ControlQuaySo wheel = Wheel(manager, cot);
		Assert.Equal(Color.gray, wheel.btnXoay.color);
		manager.gameObject.SendMessage(spins[cot]);
		Assert.False(manager.isAnyXoayActive());
		EngineHost.Run(wheel.timeXoay + 1f);
		Assert.Equal((coins, gems, 0), Purse());
	}

	[Fact]
	public void TheMapHearsWhenTheLastFreeSpinIsUsed()
	{
		TestSetup.Fresh();
		// Only the item wheel's free spin is left; using it removes IconQuaySoFree, and close then
		// removes the popup.
		State.freeXoayCoinToday = State.freeXoayGemToday = false;
		QuaySoPopupManager manager = OpenWheels();
		Assert.NotNull(GameObject.Find("IconQuaySoFree"));
		manager.gameObject.SendMessage("quayItem");
		EngineHost.Run(manager.controlQuayItem.timeXoay + 1f);
		Assert.Null(GameObject.Find("IconQuaySoFree"));
		manager.gameObject.SendMessage("close");
		Assert.Null(GameObject.Find("QuaySoPopup"));
	}
}
