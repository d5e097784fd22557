/// <summary>
/// Subtype that lets AddGold find only the gold handlers in the scene.
/// </summary>
public class PlayerGoldChangedHandler : MoneyChangedHandler
{
}
