/*
 * The Soomla catalogue: silver and gold currencies and eight currency packs, each with a name,
 * item id, amount and price. SoomlaStore.Initialize copies these into StoreInfo, and purchases
 * find packs by item id, so ids must stay unique. Each gift pack carries an amount of 1.
 */
using Soomla.Store;

public class bankStoreAssets : IStoreAssets
{
	public VirtualCurrency[] GetCurrencies()
	{
		return new VirtualCurrency[]
		{
			new VirtualCurrency("Silver", "currency_silver"),
			new VirtualCurrency("Gold", "currency_gold")
		};
	}

	public VirtualCurrencyPack[] GetCurrencyPacks()
	{
		return new VirtualCurrencyPack[]
		{
			new VirtualCurrencyPack("10000 Silver", "silver10000", 10000, 0.99),
			new VirtualCurrencyPack("35 Gold", "gold_35", 35, 1.99),
			new VirtualCurrencyPack("80 Gold", "gold_80", 80, 3.99),
			new VirtualCurrencyPack("500 Gold", "gold_500", 500, 19.99),
			new VirtualCurrencyPack("1200 Gold", "gold_1200", 1200, 39.99),
			new VirtualCurrencyPack("Gift 99", "gift_99", 1, 0.99),
			new VirtualCurrencyPack("Gift 999", "gift_999", 1, 9.99),
			new VirtualCurrencyPack("Gift 9999", "gift_9999", 1, 99.99)
		};
	}
}
