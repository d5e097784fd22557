/*
 * Collects callbacks into one multicast and runs them in registration order when
 * OnDbGameInfoReaded is called. With none registered, the call does nothing.
 */
using System;
using UnityEngine;

public class DbGameInfoReadedHandler : MonoBehaviour
{
	Action actions;

	public void RegisterAction(Action action)
	{
		actions += action;
	}

	public void OnDbGameInfoReaded()
	{
		if (actions != null)
		{
			actions();
		}
	}
}
