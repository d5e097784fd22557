/*
 * Checks the bank's bonus offer visuals and its ad buttons on panels opened through Play.OpenBank,
 * each closed at the end of its test. ChildOf finds components by their direct parent, which is
 * how a view's badge, sprite and stock view are reached.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class StockAndAdsTests
{
	public StockAndAdsTests()
	{
		Scene.Load();
	}

	static T ChildOf<T>(Component parent) where T : Component
	{
		// Single throws when the parent has no child of type T or more than one.
		return U.FindObjectsOfType<T>().Single(c => c.transform.parent == parent.transform);
	}

	[Fact]
	public void ABonusStockBadgesItsOfferUntilItEnds()
	{
		BankPanel panel = Play.OpenBank();
		BankViewv2 view = panel.mBankViews[4];
		// The fifth view carries a "+20%" badge and a shifted layout: sprite at -360, count at 30
		// and "for" text at 15.
		Assert.Equal("+20%", ChildOf<BonusStockView>(view).bonusText.Text);
		Assert.Equal(-360f, ChildOf<SpriteBase>(view).transform.localPosition.x);
		Assert.Equal((30f, 15f), (view.countText.transform.localPosition.x, view.forText.transform.localPosition.x));

		BankStockController stock = Singleton<BankStockController>.GetSingleton();
		string endTime = stock.endTime;
		// An end time one minute in the past, written in sortable "s" format, makes SetupView lay
		// out the ended offer. The sprite moves back to -440 and the count stays at 30. The saved
		// end time is put back right after.
		stock.endTime = DateTime.Now.AddMinutes(-1).ToString("s");
		view.SetupView(Singleton<DBGameInfoController>.GetSingleton().getBankItem("gold_1200"));
		stock.endTime = endTime;
		Assert.Single(U.FindObjectsOfType<BonusStockView>());
		Assert.Equal(-440f, ChildOf<SpriteBase>(view).transform.localPosition.x);
		Assert.Equal(30f, view.countText.transform.localPosition.x);
		Play.Close(panel);
	}

	[Fact]
	public void AValidStockPutsItsViewOnTheBankPanel()
	{
		// At width 2048 the stock view is expected at the panel's stored position with scale 2.
		Screen.width = 2048;
		BankPanel panel = Play.OpenBank();
		Screen.width = 1024;
		StockBankView view = ChildOf<StockBankView>(panel);
		Assert.Equal(panel.mLocalStockBankViewPosition, view.transform.localPosition);
		Assert.Equal(Vector3.one * 2, view.transform.localScale);
		Assert.Equal("Bonus", view.stockText.Text);
		Play.Close(panel);
	}

	[Fact]
	public void AdButtonsShowAdsAndTheirRewardsPayGold()
	{
		BankPanel panel = Play.OpenBank();
		string log = Play.Logged(() =>
		{
			panel.NativeXButton.Press();
			panel.SuperSonicButton.Press();
		});
		MonetaryManager money = Game.getMonetaryManager();
		int gold = money.TotalGold;
		// Rewards reported after the presses are added to gold: 5 + 7 = 12. The gold label
		// follows.
		NativeXController.getInstance().ReportReward(5);
		SuperSonicController.getInstance().ReportReward(7);
		Assert.Contains("NativeX shows an ad for MAINMENU", log);
		Assert.Contains("SuperSonic shows an ad", log);
		Assert.Equal(gold + 12, money.TotalGold);
		Assert.Equal(money.TotalGold.ToString(), panel.playerGoldCount.Text);
		Play.Close(panel);
	}
}
