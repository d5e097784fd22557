/*
 * Drives DBGameInfoController.RequestGameInfo and checks how the reply changes the bank product
 * list and the server version. A registered DbGameInfoReadedHandler counts callbacks in told, so
 * each test can see whether a successful read was announced. Products are compared only past the
 * count taken before the request.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameInfoTests
{
	readonly DBGameInfoController info;
	int told;

	public GameInfoTests()
	{
		Scene.Load();
		info = Singleton<DBGameInfoController>.GetSingleton();
		// told starts at zero for each test instance and rises once per handler callback.
		new GameObject("Handler").AddComponent<DbGameInfoReadedHandler>().RegisterAction(() => told++);
	}

	[Fact]
	public void TheServersProductsJoinTheBank()
	{
		Application.platform = RuntimePlatform.LinuxPlayer;
		int before = info.getBankProducts().Count;
		info.RequestGameInfo();
		Assert.Equal(7, info.getServerVersion());
		Assert.Equal(1, told);
		// Each product is formatted as id, count, two-decimal price and money type, in the order
		// the reply adds them.
		Assert.Equal(new[] { "silver50000 50000 4.99 Money1", "gold_3000 3000 49.99 Money2", "crystal_10 10 0.99 Money1" },
			info.getBankProducts().Skip(before).Select(p => $"{p.getProductId()} {p.getCount()} {p.getPrice():F2} {p.getProductType()}"));
	}

	[Fact]
	public void ADotPriceReadsUnderACommaLocale()
	{
		Application.platform = RuntimePlatform.LinuxPlayer;
		int before = info.getBankProducts().Count;
		CultureInfo culture = CultureInfo.CurrentCulture;
		// fr-FR uses a comma as its decimal separator, so this checks that dot prices still parse.
		// The finally restores the culture even if the request throws.
		CultureInfo.CurrentCulture = new CultureInfo("fr-FR");
		try
		{
			info.RequestGameInfo();
		}
		finally
		{
			CultureInfo.CurrentCulture = culture;
		}
		Assert.Equal(1, told);
		Assert.Equal(new[] { 4.99, 49.99, 0.99 }, info.getBankProducts().Skip(before).Select(p => System.Math.Round(p.getPrice(), 2)));
	}

	[Fact]
	public void NoRequestOnAndroidAndABadReplyAddsNothing()
	{
		int before = info.getBankProducts().Count;
		Application.platform = RuntimePlatform.Android;
		string androidLog = Play.Logged(() => info.RequestGameInfo());
		Application.platform = RuntimePlatform.LinuxPlayer;
		// With SERVER_URL pointed at a port that serves no game data, the reply cannot be parsed.
		// The test expects an XmlException in the log, no new products and no handler call.
		PlayerPrefs.SetString("SERVER_URL", "http://127.0.0.1:9/");
		string log = Play.Logged(() => info.RequestGameInfo());
		PlayerPrefs.DeleteKey("SERVER_URL");

		// On Android no request is made, so no game_data request appears in its log.
		Assert.DoesNotContain("game_data", androidLog);
		Assert.Contains("XmlException", log);
		Assert.Equal(before, info.getBankProducts().Count);
		Assert.Equal(0, told);
	}
}
