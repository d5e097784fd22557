/// <summary>
/// Common shape of a buyable bank item, implemented over a BankProduct and over a Soomla currency
/// pack.
/// </summary>
public interface IStoreItem
{
	string getProductId();
	string getProductName();
	int getCount();
	double getPrice();
	InventoryObjectInfo.ConsumableMoneyType getProductType();
	void buyItem();
}
