/*
 * Counts any screen wider than 1024 pixels as HD; exactly 1024 does not count.
 */
using UnityEngine;

public class DeviceManager
{
	public static bool isScreenHD()
	{
		return Screen.width > 1024;
	}
}
