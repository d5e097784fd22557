/// <summary>
/// Receives gold rewarded by NativeX, which CommerceController forwards to it.
/// </summary>
public interface INativeXMonetization
{
	void addMoneyNativeX(int gold);
}
