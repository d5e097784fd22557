/// <summary>
/// The two bank tabs, one for gold and one for silver.
/// </summary>
public enum BankTabType
{
	GoldTab,
	SilverTab
}
