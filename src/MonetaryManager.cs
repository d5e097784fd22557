/// <summary>
/// Keeps the player's silver and gold totals. Each Add changes a total by the amount. When notify
/// is set, it also calls every matching handler in the scene with the old total, new total and
/// amount; for example, 100 gold plus 35 reports (100, 135, 35).
/// </summary>
public class MonetaryManager
{
	public int TotalSilver { get; private set; }
	public int TotalGold { get; private set; }

	public void AddGold(int pGold, bool pNotify)
	{
		int oldGold = TotalGold;
		TotalGold += pGold;
		if (pNotify)
		{
			foreach (PlayerGoldChangedHandler handler in U.FindObjectsOfType<PlayerGoldChangedHandler>())
			{
				handler.OnMoneyChanged(oldGold, TotalGold, pGold);
			}
		}
	}

	public void AddSilver(int pSilver, bool pNotify, bool pFromBonus)
	{
		int oldSilver = TotalSilver;
		TotalSilver += pSilver;
		if (pNotify)
		{
			foreach (PlayerSilverChangedHandler handler in U.FindObjectsOfType<PlayerSilverChangedHandler>())
			{
				handler.OnMoneyChanged(oldSilver, TotalSilver, pSilver);
			}
		}
	}
}
