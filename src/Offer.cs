/*
 * One promotion offer, holding its id and bonus percent; BankStockController looks offers up by
 * that id.
 */
using System;

[Serializable]
public class Offer
{
	public string offerId;
	public int bonusPercent;

	public string getOfferId()
	{
		return offerId;
	}
}
