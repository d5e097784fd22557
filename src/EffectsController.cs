/*
 * Both emit methods ignore the position and add the count to the player's inventory under the id.
 * A new id counts up from zero, since TryGetValue leaves 0.
 */
using UnityEngine;

public class EffectsController : MonoBehaviour
{
	public void emitToolObject(string pId, Vector3 pPosition, int pCount)
	{
		giveToPlayer(pId, pCount);
	}

	public void emitConsumableObject(string pId, Vector3 pPosition, int pCount)
	{
		giveToPlayer(pId, pCount);
	}

	void giveToPlayer(string pId, int pCount)
	{
		int count;
		GS.Player.inventory.TryGetValue(pId, out count);
		GS.Player.inventory[pId] = count + pCount;
	}
}
