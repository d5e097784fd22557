/*
 * Loads prefabs from fixed Resources paths, with an offer's path being "Offers/" plus its id. A
 * path that is not registered gives null.
 */
using UnityEngine;

public class PrefabsHolder
{
	public static GameObject getDarkTexturePrefab()
	{
		return Resources.Load("DarkTexture") as GameObject;
	}

	public static GameObject GetBankPanelPrefab()
	{
		return Resources.Load("BankPanel") as GameObject;
	}

	public static GameObject GetOfferPrefab(string offerId)
	{
		return Resources.Load("Offers/" + offerId) as GameObject;
	}
}
