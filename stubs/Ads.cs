// Stand-in for the NativeX and SuperSonic ad SDKs: they show nothing and pay nothing by themselves; a test's own call reports a reward.
using System;
using UnityEngine;

public enum NativeXAdPlacement { MAINMENU }

public class AdProvider
{
	public Action<int> onReward;

	public void ReportReward(int gold)
	{
		onReward(gold);
	}
}

public class NativeXController : AdProvider
{
	static readonly NativeXController instance = new NativeXController();

	public static NativeXController getInstance()
	{
		return instance;
	}

	public void FetchAd(NativeXAdPlacement placement)
	{
		Debug.Log("NativeX fetches an ad for " + placement);
	}

	public void ShowBanner(NativeXAdPlacement placement)
	{
		Debug.Log("NativeX shows an ad for " + placement);
	}
}

public class SuperSonicController : AdProvider
{
	static readonly SuperSonicController instance = new SuperSonicController();

	public static SuperSonicController getInstance()
	{
		return instance;
	}

	public void ShowBanner()
	{
		Debug.Log("SuperSonic shows an ad");
	}
}
