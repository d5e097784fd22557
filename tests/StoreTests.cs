/*
 * Checks the store-backed bank. It covers how catalogue products land in the bank and sale lists,
 * how purchases pay out gold, silver and items, and how the one-time promotion triples the first
 * gold pack. Money and product lookups come from singletons shared with the scene loaded in the
 * constructor.
 */
using System.Collections.Generic;
using System.Linq;
using Soomla.Store;
using UnityEngine;
using Xunit;

public class StoreTests
{
	readonly DBGameInfoController info;
	readonly MonetaryManager money;

	public StoreTests()
	{
		Scene.Load();
		info = Singleton<DBGameInfoController>.GetSingleton();
		money = Game.getMonetaryManager();
	}

	[Fact]
	public void TheStoreFillsTheBankAndItsViews()
	{
		Assert.Equal(80, info.getBankItem("gold_80").getCount());
		Assert.Equal(InventoryObjectInfo.ConsumableMoneyType.Money2, info.getBankItem("gold_80").getProductType());
		Assert.Equal(InventoryObjectInfo.ConsumableMoneyType.Money1, info.getBankItem("silver10000").getProductType());
		// gift_999 is a sale item but not a bank item, so the bank lookup returns null for it.
		Assert.NotNull(info.getSaleItem("gift_999"));
		Assert.Null(info.getBankItem("gift_999"));

		BankPanel panel = Play.OpenBank();
		Assert.Equal(new[] { "10000 $0.99", "35 $1.99", "80 $3.99", "500 $19.99", "1200 $39.99" },
			panel.mBankViews.Select(v => v.countText.Text + " " + v.priceText.Text));
		// gold_7 is not one of the shown packs. Setting a view up with it leaves both labels
		// empty.
		panel.mBankViews[0].SetupView(info.getBankItem("gold_7"));
		Assert.Equal("", panel.mBankViews[0].countText.Text + panel.mBankViews[0].priceText.Text);
		Play.Close(panel);
	}

	[Fact]
	public void PaidPurchasesAddTheirPackAndTheFirstIsTripled()
	{
		// Zero marks the promotion as unused. After the first paid purchase the test expects 1 and
		// the promotion button destroyed.
		PlayerPrefs.SetInt("PLAYER_ACTION_BANK", 0);
		GameObject promotion = new GameObject("ActionBankButton");
		promotion.AddComponent<ActionBankButton>();
		BankPanel panel = Play.OpenBank();
		UIButton gold80 = panel.mBankViews[2].buyButton;
		int gold = money.TotalGold;
		int silver = money.TotalSilver;

		// An unpaid press on Android adds nothing. A paid press off Android plays the sound but
		// still adds no gold.
		Application.platform = RuntimePlatform.Android;
		gold80.Press();
		Assert.Equal(gold, money.TotalGold);
		Application.platform = RuntimePlatform.LinuxPlayer;
		StoreInventory.PayNextPurchase();
		Assert.Contains("SoundController plays", Play.Logged(() => gold80.Press()));
		Assert.Equal(gold, money.TotalGold);

		Application.platform = RuntimePlatform.Android;
		// The next Android press pays the 80 pack tripled by the promotion, 80 × 3 = 240. Later
		// paid presses add 80 more gold and 10000 silver.
		Assert.Contains("SoundController plays", Play.Logged(() => gold80.Press()));
		Assert.Equal(gold + 240, money.TotalGold);
		StoreInventory.PayNextPurchase();
		gold80.Press();
		StoreInventory.PayNextPurchase();
		panel.mBankViews[0].buyButton.Press();
		Application.platform = RuntimePlatform.LinuxPlayer;
		Assert.Equal(gold + 240 + 80, money.TotalGold);
		Assert.Equal(silver + 10000, money.TotalSilver);
		Assert.Equal(money.TotalGold.ToString(), panel.playerGoldCount.Text);
		Assert.Equal(1, PlayerPrefs.GetInt("PLAYER_ACTION_BANK"));
		Assert.False(promotion);
		Play.Close(panel);
	}

	[Fact]
	public void AGiftPackGivesGoldAndItems()
	{
		int gold = money.TotalGold;
		int tools = GS.Player.inventory.GetValueOrDefault("T0008");
		int consumables = GS.Player.inventory.GetValueOrDefault("C00002");
		// Buying gift_999 straight from the store controller adds 80 gold and one each of T0008
		// and C00002.
		StoreController.getInstance().buyItem("gift_999", 1);
		Assert.Equal(gold + 80, money.TotalGold);
		Assert.Equal(tools + 1, GS.Player.inventory["T0008"]);
		Assert.Equal(consumables + 1, GS.Player.inventory["C00002"]);
	}
}
