using System;
using UnityEngine;

public class Utility
{
	public static bool ExistModalDialog;
	public static GameModes gm = GameModes.FCGAME;

	public static bool StringEqualsAny(string value, params string[] candidates)
	{
		return Array.IndexOf(candidates, value) >= 0;
	}

	public static void LoadPrefabIdNeeded(ref GameObject prefab, string path)
	{
		U.LoadPrefabIfNeeded(ref prefab, path);
	}
}
