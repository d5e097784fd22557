// Stand-in for the Soomla store: its catalogue and events, and billing that answers unpaid unless a test's own call makes it pay.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Soomla.Store
{
	public class VirtualCurrency
	{
		public string Name, ItemId;

		public VirtualCurrency(string name, string itemId)
		{
			Name = name;
			ItemId = itemId;
		}
	}

	public class VirtualCurrencyPack
	{
		public string Name, ItemId;
		public int CurrencyAmount;
		public double MarketPrice;

		public VirtualCurrencyPack(string name, string itemId, int currencyAmount, double marketPrice)
		{
			Name = name;
			ItemId = itemId;
			CurrencyAmount = currencyAmount;
			MarketPrice = marketPrice;
		}
	}

	public interface IStoreAssets
	{
		VirtualCurrency[] GetCurrencies();
		VirtualCurrencyPack[] GetCurrencyPacks();
	}

	public static class StoreInfo
	{
		public static List<VirtualCurrency> Currencies = new List<VirtualCurrency>();
		public static List<VirtualCurrencyPack> CurrencyPacks = new List<VirtualCurrencyPack>();
	}

	public static class StoreEvents
	{
		public static Action OnSoomlaStoreInitialized = delegate { };
		public static Action<VirtualCurrencyPack> OnMarketPurchase = delegate { };
	}

	public static class SoomlaStore
	{
		public static void Initialize(IStoreAssets storeAssets)
		{
			StoreInfo.Currencies = new List<VirtualCurrency>(storeAssets.GetCurrencies());
			StoreInfo.CurrencyPacks = new List<VirtualCurrencyPack>(storeAssets.GetCurrencyPacks());
			StoreEvents.OnSoomlaStoreInitialized();
		}
	}

	public static class StoreInventory
	{
		static bool payNext;

		// For a test's own call only: billing pays the next purchase.
		public static void PayNextPurchase()
		{
			payNext = true;
		}

		public static void BuyItem(string itemId)
		{
			VirtualCurrencyPack pack = StoreInfo.CurrencyPacks.Find(p => p.ItemId == itemId);
			// Unlike Soomla, where BuyItem opens the platform's billing and an unknown id throws
			// VirtualItemNotFoundException, this pays only after PayNextPurchase and otherwise
			// logs a cancel.
			if (!payNext || pack == null)
			{
				Debug.Log("Billing: purchase of " + itemId + " cancelled");
				return;
			}
			payNext = false;
			StoreEvents.OnMarketPurchase(pack);
		}
	}
}
