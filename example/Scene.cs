/*
 * Load does its setup once per process. It starts the in-process server at the URL UrlPath builds,
 * registers prefab builders under the Resources paths the game loads, and adds one scene object
 * per controller. It also gives the bank stock a bonus offer lasting a day, then runs a first
 * frame. Child and BankViews make named child objects and return their components for the scripts'
 * fields.
 */
using System;
using UnityEngine;

// Unity's part: the scene objects and the prefabs that the editor would hold (blank art), and the first frame.
public static class Scene
{
	static bool loaded;

	public static void Load()
	{
		// A second call would start another listener on the same prefix and add duplicate
		// controllers.
		if (loaded)
		{
			return;
		}
		loaded = true;
		GameServer.Start(UrlPath.get_mc_utils_path());
		// Each Instantiate of a registered path calls its builder for a fresh copy, and the prefab
		// object itself never joins the scene.
		Host.AddPrefab("BankPanel", BankPanelPrefab);
		Host.AddPrefab("DarkTexture", () => new GameObject("DarkTexture"));
		Host.AddPrefab("StockBankView", () =>
		{
			StockBankView view = new GameObject("StockBankView").AddComponent<StockBankView>();
			view.stockText = Child<SpriteText>(view.gameObject, "StockText");
			return view.gameObject;
		});
		// The id in this path matches the offer set up below and the fifth bank view's offer id,
		// as PrefabsHolder.GetOfferPrefab loads "Offers/" plus the id.
		Host.AddPrefab("Offers/bonus20", () =>
		{
			BonusStockView view = new GameObject("OfferBadge").AddComponent<BonusStockView>();
			view.bonusText = Child<SpriteText>(view.gameObject, "BonusText");
			return view.gameObject;
		});
		Host.AddPrefab("Items/SilverCoins", () => new GameObject("SilverCoins").AddComponent<SpriteBase>().gameObject);
		Host.AddPrefab("Items/GoldCoins", () => new GameObject("GoldCoins").AddComponent<SpriteBase>().gameObject);

		// Made outside Instantiate, these objects are in the scene at once, so each AddComponent
		// runs Awake immediately, and GS's Awake creates the Player.
		new GameObject("GS").AddComponent<GS>();
		new GameObject("DBGameInfoController").AddComponent<DBGameInfoController>();
		new GameObject("StoreController").AddComponent<StoreController>();
		new GameObject("BankController").AddComponent<BankController>();
		BankStockController stock = new GameObject("BankStockController").AddComponent<BankStockController>();
		stock.stockType = BankStockController.StockType.Bonus;
		// Sortable local time one day ahead, so IsActionValid parses it and stays true during the
		// run.
		stock.endTime = DateTime.Now.AddDays(1).ToString("s");
		stock.offers = new Offer[] { new Offer { offerId = "bonus20", bonusPercent = 20 } };
		new GameObject("TutorialController").AddComponent<TutorialController>();
		new GameObject("SearchRoomTimer").AddComponent<SearchRoomTimer>();
		GameObject sound = new GameObject("SoundController");
		sound.AddComponent<SoundController>().buySound = sound.AddComponent<AudioSource>();
		new GameObject("EffectsController").AddComponent<EffectsController>();
		Host.RunFrame();
	}

	public static T Child<T>(GameObject parent, string name) where T : Component
	{
		GameObject go = new GameObject(name);
		// Inside a prefab builder GameObject.building is set, so the child waits with its prefab
		// and wakes only after every field has been filled.
		go.transform.parent = parent.transform;
		return go.AddComponent<T>();
	}

	public static BankViewv2[] BankViews(GameObject panel)
	{
		BankViewv2[] views = new BankViewv2[5];
		for (int i = 0; i < views.Length; i++)
		{
			views[i] = Child<BankViewv2>(panel, "BankView" + i);
			views[i].forText = Child<SpriteText>(views[i].gameObject, "ForText");
			views[i].countText = Child<SpriteText>(views[i].gameObject, "CountText");
			views[i].priceText = Child<SpriteText>(views[i].gameObject, "PriceText");
			views[i].buyButton = Child<UIButton>(views[i].gameObject, "BuyButton");
		}
		// Only the last of the five views carries an offer id.
		views[4].offer_id = "bonus20";
		return views;
	}

	static GameObject BankPanelPrefab()
	{
		GameObject go = new GameObject("BankPanel");
		go.AddComponent<UIPanel>();
		go.AddComponent<PlayerSilverChangedHandler>();
		go.AddComponent<PlayerGoldChangedHandler>();
		BankPanel panel = go.AddComponent<BankPanel>();
		panel.closeButton = Child<UIButton>(go, "CloseButton");
		panel.NativeXButton = Child<UIButton>(go, "NativeXButton");
		panel.SuperSonicButton = Child<UIButton>(go, "SuperSonicButton");
		panel.playerSilverCount = Child<SpriteText>(go, "SilverCount");
		panel.playerGoldCount = Child<SpriteText>(go, "GoldCount");
		panel.mBankViews = BankViews(go);
		return go;
	}
}
