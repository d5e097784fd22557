/// <summary>
/// Subtype that lets AddSilver find only the silver handlers in the scene.
/// </summary>
public class PlayerSilverChangedHandler : MoneyChangedHandler
{
}
