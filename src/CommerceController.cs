/// <summary>
/// Lazily created process-wide router for ad rewards. On the first getInstance call it points the
/// NativeX and SuperSonic reward callbacks at the matching monetization targets. The lambdas read
/// the targets only when a reward arrives, so a target set later still receives it, but one must be
/// set before any reward comes. fetchNativeX requests a main-menu ad.
/// </summary>
public class CommerceController
{
	static CommerceController instance;

	INativeXMonetization nativeXMonetization;
	ISuperSonicMonetization superSonicMonetization;

	public static CommerceController getInstance()
	{
		if (instance == null)
		{
			instance = new CommerceController();
			NativeXController.getInstance().onReward = gold => instance.nativeXMonetization.addMoneyNativeX(gold);
			SuperSonicController.getInstance().onReward = gold => instance.superSonicMonetization.addMoneySuperSonic(gold);
		}
		return instance;
	}

	public void setNativeXMonetization(INativeXMonetization pMonetization)
	{
		nativeXMonetization = pMonetization;
	}

	public void setSuperSonicMonetization(ISuperSonicMonetization pMonetization)
	{
		superSonicMonetization = pMonetization;
	}

	public void fetchNativeX()
	{
		NativeXController.getInstance().FetchAd(NativeXAdPlacement.MAINMENU);
	}
}
