/// <summary>
/// Shortcut to the player's money manager; GS must have woken first, since Player is null before
/// that.
/// </summary>
public class Game
{
	public static MonetaryManager getMonetaryManager()
	{
		return GS.Player.getMonetaryManager();
	}
}
