/*
 * On construction, subscribes to Soomla store events and forwards them to StoreController. Store
 * initialization calls initBeforePlugin, and a market purchase calls buyItem with the pack's id
 * and amount. Each new instance adds another subscription.
 */
using Soomla.Store;

public class PurcharsEventHandler
{
	public PurcharsEventHandler()
	{
		StoreEvents.OnSoomlaStoreInitialized += onSoomlaStoreInitialized;
		StoreEvents.OnMarketPurchase += onMarketPurchase;
	}

	public void onSoomlaStoreInitialized()
	{
		StoreController.getInstance().initBeforePlugin();
	}

	public void onMarketPurchase(VirtualCurrencyPack pPack)
	{
		StoreController.getInstance().buyItem(pPack.ItemId, pPack.CurrencyAmount);
	}
}
