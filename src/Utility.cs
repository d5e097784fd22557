/*
 * Global flags, plus StringEqualsAny, which is true when the value exactly equals any candidate;
 * no candidates gives false.
 */
using System;

public class Utility
{
	public static bool ExistModalDialog;
	public static GameModes gm = GameModes.FCGAME;

	public static bool StringEqualsAny(string value, params string[] candidates)
	{
		return Array.IndexOf(candidates, value) >= 0;
	}
}
