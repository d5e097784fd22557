/// <summary>
/// The game modes: FCGAME is the only one and is Utility's default.
/// </summary>
public enum GameModes
{
	FCGAME
}
