/*
 * Holds the bank promotion set up in the scene: its type, end time and offers.
 */
using System;
using UnityEngine;

public class BankStockController : MonoBehaviour
{
	public enum StockType
	{
		Discount,
		Bonus
	}

	public StockType stockType;
	public string endTime = "";
	public Offer[] offers = new Offer[0];

	public bool IsActionValid()
	{
		DateTime end;
		// False when endTime is empty, unparsable or already past.
		return DateTime.TryParse(endTime, out end) && DateTime.Now < end;
	}

	public StockType GetActiveStockType()
	{
		return stockType;
	}

	public Offer getOffer(string pOfferId)
	{
		// Null when no offer has that id; with duplicate ids, the first one wins.
		return Array.Find(offers, offer => offer.getOfferId() == pOfferId);
	}
}
