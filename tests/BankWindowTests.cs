/*
 * Exercises the bank window and the views around it against a freshly loaded scene. Each test
 * opens the panel through the Play helpers, drives it by pressing buttons and running frames, then
 * asserts on label text, visibility and shared singletons. The constructor reloads the scene
 * before every test. Tests close or destroy what they open, and they restore static switches such
 * as the level name, screen width and tutorial flag right after the call that reads them.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BankWindowTests
{
	/// <summary>
	/// Fetched after the scene load, so every test checks the same controller that ShowBank and the
	/// close buttons act on.
	/// </summary>
	readonly BankController bank;

	public BankWindowTests()
	{
		Scene.Load();
		bank = Singleton<BankController>.GetSingleton();
	}

	[Fact]
	public void PanelBalancesFollowThePlayersMoney()
	{
		BankPanel panel = Play.OpenBank();
		MonetaryManager money = Game.getMonetaryManager();
		money.AddGold(7, true);
		money.AddSilver(300, true, false);
		// No frame is run between the adds and these checks, so the labels are expected to follow
		// money changes immediately rather than on the next frame.
		Assert.Equal(money.TotalGold.ToString(), panel.playerGoldCount.Text);
		Assert.Equal(money.TotalSilver.ToString(), panel.playerSilverCount.Text);
		Play.Close(panel);
	}

	[Fact]
	public void OutsideTheMainRoomTheBankPausesTheTimerAndStacksItsPanel()
	{
		// Any level other than MainRoom is expected to take the path that pauses the search-room
		// timer and pushes the panel onto the window stack.
		Application.loadedLevelName = "SearchRoom";
		bank.ShowBank();
		// The second ShowBank checks that a repeated call still leaves exactly one BankPanel,
		// which Single below requires.
		bank.ShowBank();
		BankPanel panel = U.FindObjectsOfType<BankPanel>().Single();
		Assert.True(Singleton<SearchRoomTimer>.GetSingleton().paused);
		Assert.Same(panel.gameObject, U.windows.Peek());
		// The third view's count is empty right after showing and reads 80 only after one frame,
		// so the views fill on the first frame rather than inside ShowBank.
		Assert.Equal("", panel.mBankViews[2].countText.Text);
		Host.RunFrame();
		Assert.Equal("80", panel.mBankViews[2].countText.Text);

		Play.Close(panel);
		// Closing has to undo both side effects: the timer resumes and the window stack empties.
		Assert.False(Singleton<SearchRoomTimer>.GetSingleton().paused);
		Assert.Empty(U.windows);
		Assert.False(bank.IsVisible);
	}

	[Fact]
	public void CloseWaitsForModalDialogsAndStepsTheTutorial()
	{
		BankPanel panel = Play.OpenBank();
		// While a modal dialog is flagged, the close press is expected to leave the bank open. The
		// flag is cleared before the assertion so later closes are not blocked.
		Utility.ExistModalDialog = true;
		Play.Close(panel);
		Utility.ExistModalDialog = false;
		Assert.True(bank.IsVisible);

		TutorialController.tutorialEnabled = true;
		string log = Play.Logged(() => Play.Close(panel));
		TutorialController.tutorialEnabled = false;
		Assert.False(bank.IsVisible);
		Assert.False(panel);
		Assert.Contains("step=21", log);
		Assert.Equal(TutorialStages.SHOW_TUTORIAL13_WINDOW, Singleton<TutorialController>.GetSingleton().stage);
	}

	[Fact]
	public void MBankClosesTheBankAndSelectsOneTab()
	{
		// The prefab is built by hand so the test can wire the close button and both tabs.
		// Play.Make registers the builder and instantiates a copy.
		MBank mbank = Play.Make<MBank>("MBank", () =>
		{
			GameObject go = new GameObject("MBank");
			go.AddComponent<UIPanel>();
			MBank view = go.AddComponent<MBank>();
			view.closeButton = Scene.Child<UIButton>(go, "CloseButton");
			view.goldTab = Scene.Child<UIPanelTab>(go, "GoldTab");
			view.silverTab = Scene.Child<UIPanelTab>(go, "SilverTab");
			return go;
		});
		mbank.ActivateTab(BankTabType.SilverTab);
		Assert.True(mbank.silverTab.Value);
		// Activating gold after silver checks that the tabs are exclusive: only one stays on.
		mbank.ActivateTab(BankTabType.GoldTab);
		Assert.True(mbank.goldTab.Value);
		Assert.False(mbank.silverTab.Value);

		BankPanel panel = Play.OpenBank();
		// The MBank close button is expected to close the bank opened just above. The frame run
		// lets the close take effect.
		mbank.closeButton.Press();
		Host.RunFrame();
		Assert.False(bank.IsVisible);
		Object.Destroy(mbank.gameObject);
		Object.Destroy(panel.gameObject);
	}

	[Fact]
	public void BankPanelNewShowsTheProductsAndCloses()
	{
		// The wide screen holds only while the bank opens and the panel is built, which is when
		// the stock view is placed. The width is restored before the checks.
		Screen.width = 2048;
		Play.OpenBank();
		BankPanelNew panel = Play.Make<BankPanelNew>("BankPanelNew", () =>
		{
			GameObject go = new GameObject("BankPanelNew");
			go.AddComponent<UIPanel>();
			BankPanelNew view = go.AddComponent<BankPanelNew>();
			view.closeButton = Scene.Child<UIButton>(go, "CloseButton");
			view.mBankViews = Scene.BankViews(go);
			return go;
		});
		Screen.width = 1024;
		Assert.Equal(new[] { "10000", "35", "80", "500", "1200" }, panel.mBankViews.Select(v => v.countText.Text));
		StockBankView stock = U.FindObjectsOfType<StockBankView>().Single(v => v.transform.parent == panel.transform);
		Assert.Equal(new Vector3(-237.4f, 330f, -0.2f), stock.transform.localPosition);

		panel.closeButton.Press();
		Host.RunFrame();
		Assert.False(bank.IsVisible);
		Object.Destroy(panel.gameObject);
		Object.Destroy(U.FindObjectsOfType<BankPanel>()[0].gameObject);
	}

	[Fact]
	public void DealFrameShowsTheItemCappedAndResets()
	{
		// The registered item prefab is 240 by 160, and the frame is expected to halve it to 120
		// by 80.
		Host.AddPrefab("Items/T0008", () =>
		{
			SpriteBase sprite = new GameObject("T0008").AddComponent<SpriteBase>();
			sprite.SetSize(240, 160);
			return sprite.gameObject;
		});
		GameObject go = new GameObject("DealFrame");
		DealFrame frame = go.AddComponent<DealFrame>();
		frame.nameText = Scene.Child<SpriteText>(go, "NameText");
		frame.countText = Scene.Child<SpriteText>(go, "CountText");

		frame.Init(new DealFrameInitData { ObjectInfo = new InventoryObjectInfo { id = "T0008", name = "Lamp" }, Count = 3 });
		SpriteBase item = U.FindObjectsOfType<SpriteBase>().Single(s => s.transform.parent == frame.transform);
		Assert.Equal(("Lamp", "x 3"), (frame.nameText.Text, frame.countText.Text));
		Assert.Equal((120f, 80f), (item.width, item.height));

		// ResetView destroys the item sprite and clears the name. A later Init with Count 1 leaves
		// the count label empty, whereas 3 gave "x 3".
		frame.ResetView();
		Assert.False(item);
		Assert.Equal("", frame.nameText.Text);
		frame.Init(new DealFrameInitData { ObjectInfo = new InventoryObjectInfo { id = "T0008", name = "Lamp" }, Count = 1 });
		Assert.Equal("", frame.countText.Text);
	}

	[Fact]
	public void MoreGamesOpensThePageAtTheSetAddress()
	{
		GameObject go = new GameObject("MoreGames");
		go.AddComponent<UIButton>();
		go.AddComponent<MoreGamesController>();
		Host.RunFrame();
		// The server address is set after the frame run, so the button is expected to read it when
		// pressed, not at start. The key is deleted afterwards so other tests fall back to the
		// default.
		PlayerPrefs.SetString("SERVER_URL", "http://localhost:5000/");
		string log = Play.Logged(() => go.GetComponent<UIButton>().Press());
		PlayerPrefs.DeleteKey("SERVER_URL");
		Assert.Contains("OpenURL http://localhost:5000/more_games/", log);
	}
}
