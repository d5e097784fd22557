/// <summary>
/// Receives gold rewarded by SuperSonic, which CommerceController forwards to it.
/// </summary>
public interface ISuperSonicMonetization
{
	void addMoneySuperSonic(int gold);
}
