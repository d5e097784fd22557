/*
 * Runs one session against the in-process server: Scene.Load sets everything up, then the game
 * info is requested and printed. Next the bank is shown in the main room and its panel's texts are
 * printed. Finally the panel is closed and the bank's visibility is printed, with a frame run
 * after both the show and the close.
 */
using System;
using UnityEngine;

// Plays one short session: the server's game info, then the bank opened in the main room and closed.
public static class Program
{
	public static void Main()
	{
		Scene.Load();
		DBGameInfoController gameInfo = Singleton<DBGameInfoController>.GetSingleton();
		gameInfo.RequestGameInfo();
		Console.WriteLine("Server version " + gameInfo.getServerVersion() + ", bank products: " + gameInfo.getBankProducts().Count);

		Application.loadedLevelName = "MainRoom";
		Singleton<BankController>.GetSingleton().ShowBank();
		Host.RunFrame();
		// Indexing the first match throws if no BankPanel is in the scene yet.
		BankPanel panel = U.FindObjectsOfType<BankPanel>()[0];
		Console.WriteLine("Silver " + panel.playerSilverCount.Text + ", gold " + panel.playerGoldCount.Text);
		foreach (BankViewv2 view in panel.mBankViews)
		{
			Console.WriteLine(view.gameObject.name + ": " + view.countText.Text + " for " + view.priceText.Text);
		}

		panel.closeButton.Press();
		Host.RunFrame();
		Console.WriteLine("Bank visible: " + Singleton<BankController>.GetSingleton().IsVisible);
	}
}
