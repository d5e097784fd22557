/*
 * Shows the active stock type's enum name, such as Bonus, in its text.
 */
using UnityEngine;

public class StockBankView : MonoBehaviour
{
	public SpriteText stockText;

	public void SetupView()
	{
		stockText.Text = Singleton<BankStockController>.GetSingleton().GetActiveStockType().ToString();
	}
}
