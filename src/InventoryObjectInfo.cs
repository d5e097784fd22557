/*
 * An item's description: getNameLoc returns the name unchanged, and GetGamePrefab loads "Items/"
 * plus the id, or null if that path is not registered.
 */
using UnityEngine;

public class InventoryObjectInfo
{
	public enum ConsumableMoneyType
	{
		Money1,
		Money2,
		Gift
	}

	public string id;
	public string name;

	public string getNameLoc()
	{
		return name;
	}

	public GameObject GetGamePrefab()
	{
		return Resources.Load("Items/" + id) as GameObject;
	}
}
