/*
 * Opens and closes the bank window as one persistent controller. ShowBank spawns the bank panel
 * prefab and queues a one-shot transition callback that fills the panel's product views and adds a
 * dark backdrop, then starts the "Bring In Forward" transition. HideBank undoes this and
 * re-enables any search room timer. The mVisible flag guards both calls, so a second show while
 * open, or a hide while closed, does nothing. Neither call acts while a modal dialog exists.
 */
using UnityEngine;

public class BankController : Singleton<BankController> 
{
	/// <summary>
	/// Static, so it is shared by every instance: the first instance to run Start keeps itself
	/// across scene loads, and any later copy destroys itself.
	/// </summary>
	private static bool mStarted = false;
	
	bool mVisible = false;

	public GameObject bankPanelPrefab;
	GameObject bankPanelInst;
	
	/// <summary>
	/// Backdrop parented to the bank panel. It is made in the bring-in callback and destroyed at
	/// the very start of HideBank, before the dismiss transition plays.
	/// </summary>
	GameObject darkTexture;
	
	/// <summary>
	/// If the prefab holder gives nothing, no backdrop is made and darkTexture keeps its previous
	/// value. The backdrop sits at local (0, 0, 0.2) inside the panel.
	/// </summary>
	void createDarkTexture (GameObject pnl)	
	{
		GameObject go = PrefabsHolder.getDarkTexturePrefab ();
		
		if (go) 
		{
			this.darkTexture = (GameObject)Instantiate (go);
			this.darkTexture.transform.parent = pnl.transform;			
			this.darkTexture.transform.localPosition = new Vector3 (0f, 0f, 0.2f);
		}
	}
	
	/// <summary>
	/// The field is nulled after Destroy, so a repeated call is a no-op.
	/// </summary>
	void destroyDarkTexture ()
	{
		if (this.darkTexture) 
		{
			Destroy (this.darkTexture);
			this.darkTexture = null;
		}
	}
	
	void Start () 
	{
		if (!mStarted) 
		{
			mStarted = true;
			DontDestroyOnLoad (this.gameObject);
		} 
		else 
		{
			Destroy (this.gameObject);
			return;
		}
    }

	/// <summary>
	/// In the main room scenes, the search room timer is left running and the panel is not pushed
	/// onto the U stack. In every other scene, the timer is disabled and the panel is pushed.
	/// </summary>
	public void ShowBank () 
	{
		if (!this.mVisible && !Utility.ExistModalDialog) 
		{
			if(Utility.StringEqualsAny(Application.loadedLevelName, "MainRoom", "MainRoomHD", "MainRoomHD_OldGame","MainRoom_OldGame"))
			{
				mVisible = true;
			
				this.bankPanelPrefab = PrefabsHolder.GetBankPanelPrefab ();
				// The panel is spawned at the fixed position (5000, 5000, 100). Its delegate is
				// registered before StartTransition, so that transition is the one that can invoke
				// it.
				bankPanelInst = (Instantiate (this.bankPanelPrefab, new Vector3 (5000f, 5000f, 100f), Quaternion.identity) as GameObject);
				// In this branch, the views are filled before the backdrop is created. The other
				// branch does it in the reverse order.
				bankPanelInst.GetComponent<UIPanel>().AddTempTransitionDelegate((p, t) =>
				{
					bankPanelInst.GetComponent<BankPanel>().SetupBank();
					createDarkTexture (bankPanelInst);
				});
				bankPanelInst.GetComponent<UIPanel>().StartTransition("Bring In Forward");
			}
			else
			{
				// GetSingleton(false) is checked before use, so the timer is only touched when one
				// is present.
				if(Singleton<SearchRoomTimer>.GetSingleton(false))
				{
					Singleton<SearchRoomTimer>.GetSingleton(false).DisableTimer();
				}
				mVisible = true;
			
				this.bankPanelPrefab = PrefabsHolder.GetBankPanelPrefab ();
				bankPanelInst = (Instantiate (this.bankPanelPrefab, new Vector3 (5000f, 5000f, 100f), Quaternion.identity) as GameObject);
				bankPanelInst.GetComponent<UIPanel>().AddTempTransitionDelegate((p, t) =>
				{
					createDarkTexture (bankPanelInst);
					bankPanelInst.GetComponent<BankPanel>().SetupBank();
				});
				bankPanelInst.GetComponent<UIPanel>().StartTransition("Bring In Forward");
				// Only this branch pushes onto the U stack. HideBank pops only in FCGAME mode,
				// whichever branch pushed.
				U.AddToStack(bankPanelInst.gameObject);
			}
		}
	}
	
	public void HideBank () 
	{
		// Both branches re-enable the timer and drop the backdrop at once. They differ in when the
		// state is cleared.
		if (this.mVisible && !Utility.ExistModalDialog) 
		{
			// With a live panel, mVisible and bankPanelInst are cleared only in the dismiss
			// callback. Until then, IsVisible stays true and ShowBank refuses to open again.
			if (bankPanelInst) 
			{
				if(Singleton<SearchRoomTimer>.GetSingleton(false))
				{
					Singleton<SearchRoomTimer>.GetSingleton(false).EnableTimer();
				}
				destroyDarkTexture ();
				bankPanelInst.GetComponent<UIPanel>().AddTempTransitionDelegate((p, t) =>
				{
					mVisible = false;
					bankPanelInst = null;
				});
				bankPanelInst.GetComponent<UIPanel>().StartTransition("Dismiss Forward");
				if (Utility.gm == GameModes.FCGAME)
				{
					U.RemoveFromStack();
				}
			}
			else
			{
				if(Singleton<SearchRoomTimer>.GetSingleton(false))
				{
					Singleton<SearchRoomTimer>.GetSingleton(false).EnableTimer();
				}
				destroyDarkTexture ();
				// The panel is already gone (for example, destroyed elsewhere), so the state is
				// reset at once without a transition.
				this.mVisible = false;
				bankPanelInst = null;
				if (Utility.gm == GameModes.FCGAME)
				{
					U.RemoveFromStack();
				}

			}
		}
	}
	
	/// <summary>
	/// Reads mVisible, which HideBank may clear only after the dismiss transition has finished.
	/// </summary>
	public bool IsVisible
	{
		get
		{
			return this.mVisible;
		}
	}
}
