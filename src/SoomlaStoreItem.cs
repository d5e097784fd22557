/*
 * Adapts a Soomla currency pack to IStoreItem, with the currency type supplied by the caller. The
 * name, amount and price come from the pack, and buying passes the pack's item id to the Soomla
 * store inventory.
 */
using Soomla.Store;

public class SoomlaStoreItem : IStoreItem
{
	VirtualCurrencyPack mPack;
	InventoryObjectInfo.ConsumableMoneyType mType;

	public SoomlaStoreItem(VirtualCurrencyPack pPack, InventoryObjectInfo.ConsumableMoneyType pType)
	{
		mPack = pPack;
		mType = pType;
	}

	public string getProductId()
	{
		return mPack.ItemId;
	}

	public string getProductName()
	{
		return mPack.Name;
	}

	public int getCount()
	{
		return mPack.CurrencyAmount;
	}

	public double getPrice()
	{
		return mPack.MarketPrice;
	}

	public InventoryObjectInfo.ConsumableMoneyType getProductType()
	{
		return mType;
	}

	public void buyItem()
	{
		StoreInventory.BuyItem(mPack.ItemId);
	}
}
