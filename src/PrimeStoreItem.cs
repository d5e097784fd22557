/*
 * Adapts a BankProduct to IStoreItem. The product id serves as both id and name, the float price
 * widens to double, and buying passes the id to the Soomla store inventory.
 */
using Soomla.Store;

public class PrimeStoreItem : IStoreItem
{
	BankProduct mProduct;

	public PrimeStoreItem(BankProduct pProduct)
	{
		mProduct = pProduct;
	}

	public string getProductId()
	{
		return mProduct.pid;
	}

	public string getProductName()
	{
		return mProduct.pid;
	}

	public int getCount()
	{
		return mProduct.count;
	}

	public double getPrice()
	{
		return mProduct.price;
	}

	public InventoryObjectInfo.ConsumableMoneyType getProductType()
	{
		return mProduct.type;
	}

	public void buyItem()
	{
		StoreInventory.BuyItem(mProduct.pid);
	}
}
