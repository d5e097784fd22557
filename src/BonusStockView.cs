/*
 * Shows an offer's bonus percent as text, so 20 becomes "+20%".
 */
using UnityEngine;

public class BonusStockView : MonoBehaviour
{
	public SpriteText bonusText;

	public void initWithOffer(Offer pOffer)
	{
		bonusText.Text = "+" + pOffer.bonusPercent + "%";
	}
}
