/*
 * Keeps one persistent Unity object that starts the Soomla store with bankStoreAssets and turns
 * finished purchases into in-game rewards. Awake keeps the first instance across scene loads and
 * destroys later copies, so only the kept one runs Initialize. buyItem routes each purchase: an
 * amount of 1 goes to the fixed gift bundles, and any other amount goes to the currency credit,
 * tripled first when the action-bank flag is set.
 */
using UnityEngine;
using Soomla.Store;

	public class StoreController : MonoBehaviour 
	{
		PurcharsEventHandler handler;
		
		static StoreController instance = null;
		
		void Awake ()
		{
			if (instance == null) 
			{
				instance = this;
				DontDestroyOnLoad (gameObject);
				
				Initialize ();
			} 
			else 
			{
				Debug.Log ("no null instanse");
				// Later copies are removed so the event handler and store setup run only once.
				Destroy (gameObject);
			}
		}
		
		private void Initialize()
		{		
			handler = new PurcharsEventHandler();
			
			Debug.Log ("Soomla Plugin: Initialize Soomla Store");		
			SoomlaStore.Initialize(new bankStoreAssets());
		}
		
		public static StoreController getInstance()
		{
			return instance;
		}

		/// <summary>
		/// Besides answering, this stores the bonus in PlayerPrefs and removes the ActionBankButton
		/// object whenever the flag is set.
		/// </summary>
		bool checkX3Bonus()
		{
			Debug.Log (Singleton <GS> .GetSingleton().GetActionBank);

			if ( Singleton <GS> .GetSingleton().GetActionBank ) 
			{
				PlayerPrefs.SetInt("PLAYER_ACTION_BANK", 1);
				Destroy( Singleton<ActionBankButton> .GetSingleton().gameObject );
				return true;
			}
			return false;
		}

		public void buySaleProduct( string productID)
		{
		    // Product IDs not listed here grant nothing.
		    if ( productID == "gift_9999" )
			{			
				Game.getMonetaryManager().AddGold( 1500, true );
				Singleton<EffectsController> .GetSingleton().emitToolObject("T0009",new Vector3(0,0,-20), 10);				
				Singleton<EffectsController> .GetSingleton().emitToolObject("T0008",new Vector3(0,0,-20), 10);
				Singleton<EffectsController> .GetSingleton().emitConsumableObject("C00006",new Vector3(0,0,-20), 10);
				
			}
			else if ( productID == "gift_999" )
			{
				Game.getMonetaryManager().AddGold( 80, true );
				Singleton<EffectsController> .GetSingleton().emitToolObject("T0008",new Vector3(0,0,-20), 1);
				Singleton<EffectsController> .GetSingleton().emitConsumableObject("C00002",new Vector3(0,0,-20), 1);
			}
			else if ( productID == "gift_99" )
			{	
				Game.getMonetaryManager().AddGold( 5, true );
				Singleton<EffectsController> .GetSingleton().emitToolObject("T0001",new Vector3(0,0,-20), 1);

			}
		}
		
		public void buyBankProduct ( string ID, int Amount )
		{
			// Only this ID credits silver; every other ID credits gold.
			if ( ID == "silver10000" )
			{
				Game.getMonetaryManager().AddSilver( Amount, true, false);
			}
			else
			{
				Game.getMonetaryManager().AddGold( Amount, true);
			}
			
		}
		
		public void buyItem ( string ID, int Amount )
		{
		    // For example, Amount 500 with the bonus active credits 1500.
		    if ( Amount == 1 )
			{
				buySaleProduct( ID );
			}
			else      
			{
				if ( checkX3Bonus() )
				{
				   Amount = Amount * 3; 
				}
				buyBankProduct ( ID, Amount );
			}
		}
		
		public void initBeforePlugin()
		{
			Debug.Log ( "initBeforePlugin" );
			Singleton<DBGameInfoController> .GetSingleton().InitSoomla();
		}
		
		
		
	
}
