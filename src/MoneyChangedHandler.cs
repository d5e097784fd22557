/*
 * Holds a multicast of callbacks run on each money change with the old total, new total and
 * change. With none registered, the change is ignored.
 */
using System;
using UnityEngine;

public class MoneyChangedHandler : MonoBehaviour
{
	Action<int, int, int> actions;

	public void RegisterAction(Action<int, int, int> action)
	{
		actions += action;
	}

	public void OnMoneyChanged(int pOld, int pNew, int pAdded)
	{
		if (actions != null)
		{
			actions(pOld, pNew, pAdded);
		}
	}
}
