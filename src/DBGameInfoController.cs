/*
 * Keeps the store product catalogue for the bank and sale windows as a persistent singleton; Awake
 * keeps the first instance. InitSoomla rebuilds the bank and sale lists from Soomla's currency
 * packs. On platforms other than Android, RequestGameInfo can also post a "get_all" request, read
 * the server version and bank products from the XML reply, and then notify every
 * DbGameInfoReadedHandler. Lookups scan a list in order and return the first match.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using Soomla;
using Soomla.Store;
using UnityEngine;

[AddComponentMenu("FC/Controllers/DBGameController")]
public class DBGameInfoController : Singleton<DBGameInfoController>
{
	private static bool mStarted = false;
	
	/// <summary>
	/// Stays 0 until a "vers" node is parsed.
	/// </summary>
	private int mServerVersion;

	//
	// Money Bank
	//
	private List<IStoreItem> mBankProducts;
	/// <summary>
	/// Holds the currency packs of amount 1, typed as Gift. It is null until InitSoomla runs.
	/// </summary>
	private List<IStoreItem> mSaleProducts;

	/// <summary>
	/// Filled from StoreInfo.Currencies in InitSoomla.
	/// </summary>
	public List<VirtualCurrency> VirtualCurrencies;  
	
	//
	// server info 
	//
	
	public int getServerVersion()
	{
		return mServerVersion;	
	}


	//
	// money products info
	//
	
	public List<IStoreItem> getBankProducts()
	{
		return mBankProducts;
	}
	
	/// <summary>
	/// Returns null before InitSoomla runs or when no id matches. After a repeated parse,
	/// duplicates exist, and the earliest entry wins.
	/// </summary>
	public IStoreItem getBankItem(string pid) 
	{
		if (mBankProducts == null)
		{
			Debug.Log("IStoreItem return null");
			return null;
		}

		foreach (IStoreItem pr in mBankProducts) 
		{
			if (pr.getProductId() == pid) 
			{
				return pr;
			}
		}
		
		return null;
	}
	
	public IStoreItem getSaleItem(string pid)
	{
		if (mSaleProducts == null)
		{
			Debug.Log("IStoreItem return null");
			return null;
		}
		foreach (IStoreItem pr in mSaleProducts) 
		{
			if (pr.getProductId() == pid) 
			{
				return pr;
			}
		}
		
		return null;
	}
	
	
	/// <summary>
	/// Matches by product name instead of by id. It returns null silently, with no log.
	/// </summary>
	public IStoreItem getBankItemForName(string name)
	{
		if (mBankProducts == null)
		{
			return null;
		}
		
		foreach (IStoreItem pr in mBankProducts)
		{
			if (pr.getProductName () == name)
			{
				return pr;
			}
		}
		
		return null;
	}

	
	//
	// activity methods
	//
	
	private void Awake()
	{
		if (!mStarted)
		{
			mStarted = true;
			DontDestroyOnLoad (gameObject);
		}
		else
		{
			Destroy(gameObject);
			return;
		}
	}
	/// <summary>
	/// Replaces both lists on every call, which discards any server-parsed products. It must run
	/// before any lookup, or the lookups find nothing.
	/// </summary>
	public void InitSoomla()
	{
		mBankProducts = new List<IStoreItem>();
		mSaleProducts = new List<IStoreItem>();
		// load virtual currencies
		VirtualCurrencies = StoreInfo.Currencies;
		
		// load product packs
		var storeCurrencyPacks=StoreInfo.CurrencyPacks;
		
		foreach(var s in storeCurrencyPacks)
		{
			// This check comes first, so a pack of amount 1 goes to the sale list even if its id
			// is "silver10000". For example, amount 1 goes to sale as Gift, "silver10000" goes to
			// bank as Money1, and any other pack goes to bank as Money2.
			if(s.CurrencyAmount==1)
			{
				mSaleProducts.Add(new SoomlaStoreItem(s, InventoryObjectInfo.ConsumableMoneyType.Gift));
			}
			else if(s.ItemId=="silver10000")
			{
				mBankProducts.Add(new SoomlaStoreItem(s, InventoryObjectInfo.ConsumableMoneyType.Money1));
			}
			else 
			{
				mBankProducts.Add(new SoomlaStoreItem(s, InventoryObjectInfo.ConsumableMoneyType.Money2));
			}
		}
	}
	
	public void RequestGameInfo()
	{
		// On Android, no request is made, so the handlers are never notified from here.
		if (Application.platform != RuntimePlatform.Android) 
		{
			StartCoroutine (cor_readGameData());	
		}
	}
	
	
	IEnumerator cor_readGameData()
	{
		WWWForm form = new WWWForm ();
		form.AddField ("action", "get_all");
		WWW bwww = new WWW (UrlPath.get_mc_utils_path (), form); 
		// The reply text is parsed unconditionally once the request completes.
		yield return bwww;
		
		parseXmlResponse (bwww.text);
		
		sendMessageToHandlers ();
	}
	
	
	private void parseXmlResponse (string pXml)
	{
		XmlDocument xdoc = new XmlDocument ();
		// With a null resolver, external DTDs and entities in the reply are not fetched.
		xdoc.XmlResolver = null;
		print (pXml.Trim ());
		xdoc.LoadXml (pXml.Trim ());
		
		foreach (XmlNode node1 in xdoc.ChildNodes) 
		{
			if (node1.Name == "game_data") 
			{
				foreach (XmlNode node2 in node1.ChildNodes) 
				{
					if (node2.Name == "vers") 
					{
						// int.Parse throws on non-numeric text. After storing the version, this
						// also calls IsVisibleItemCount on StockSearchItemsController.
						mServerVersion = int.Parse (node2.InnerText);
						Singleton<StockSearchItemsController>.GetSingleton().IsVisibleItemCount();
					}
					else if (node2.Name == "bank_products") 
					{
						
						// Parsed products go straight into mBankProducts, so a repeated request
						// appends duplicates.
						foreach (XmlNode node3 in node2.ChildNodes) 
						{
							if (node3.Name == "bank_product") 
							{
								// Every attribute must be present, or reading .Value throws.
								// mBankProducts must already exist, which InitSoomla ensures.
								string pid = node3.Attributes["product_id"].Value;
								InventoryObjectInfo.ConsumableMoneyType type = getMoneyTypeFromString (node3.Attributes["product_type"].Value);
								int count = int.Parse (node3.Attributes["count"].Value);
								// Uses the invariant culture, so "0.99" parses to 0.99 whatever
								// the device locale.
								float price = float.Parse (node3.Attributes["price"].Value, System.Globalization.CultureInfo.InvariantCulture);
								bool isStock = getBoolFromInt (int.Parse (node3.Attributes["is_stock"].Value));
								
								BankProduct proBank = new BankProduct (pid, type, count, price, isStock);
								
								PrimeStoreItem item = new PrimeStoreItem(proBank);
								
								mBankProducts.Add (item);
							}
						}
					}
				}
			}
		}
		
	}
	
	/// <summary>
	/// The match is trimmed and case-insensitive: " Gold " gives Money2. Any unrecognised text
	/// falls back to Money1.
	/// </summary>
	private InventoryObjectInfo.ConsumableMoneyType getMoneyTypeFromString (string pStrMoneyType)
	{
		if (pStrMoneyType.Trim ().ToLower () == "silver") 
		{
			return InventoryObjectInfo.ConsumableMoneyType.Money1;
		} 
		else if (pStrMoneyType.Trim ().ToLower () == "gold")
		{
			return InventoryObjectInfo.ConsumableMoneyType.Money2;
		}
		return InventoryObjectInfo.ConsumableMoneyType.Money1;
	}
	
	private void sendMessageToHandlers ()
	{
		// Calls every handler found, in the order FindObjectsOfType returns them.
		DbGameInfoReadedHandler[] objs = U.FindObjectsOfType<DbGameInfoReadedHandler>();
		
		for (int i = 0; i < objs.Length; ++i) 
		{
			objs[i].OnDbGameInfoReaded();	
		}
	}
	
	/// <summary>
	/// Any non-zero value counts as true, so both 1 and 2 give true.
	/// </summary>
	private bool getBoolFromInt (int num)
	{
		if (num == 0) 
		{
			return false;
		} 
		else 
		{
			return true;
		}
	}
}
