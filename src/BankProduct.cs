/// <summary>
/// Plain data for one bank product: its id, currency type, amount and price, plus a stock flag.
/// PrimeStoreItem exposes it to the store.
/// </summary>
public class BankProduct
{
	public string pid;
	public InventoryObjectInfo.ConsumableMoneyType type;
	public int count;
	public float price;
	public bool isStock;

	public BankProduct(string pPid, InventoryObjectInfo.ConsumableMoneyType pType, int pCount, float pPrice, bool pIsStock)
	{
		pid = pPid;
		type = pType;
		count = pCount;
		price = pPrice;
		isStock = pIsStock;
	}
}
