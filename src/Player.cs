/*
 * Per-player state: one MonetaryManager for the player's lifetime and an inventory of item counts
 * keyed by id.
 */
using System.Collections.Generic;

public class Player
{
	MonetaryManager monetaryManager = new MonetaryManager();
	public readonly Dictionary<string, int> inventory = new Dictionary<string, int>();

	public MonetaryManager getMonetaryManager()
	{
		return monetaryManager;
	}
}
