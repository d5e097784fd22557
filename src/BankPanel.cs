/*
 * Drives the full bank window. On enable, it binds the close button, shows the current silver and
 * gold totals and keeps them updated through change handlers. It also adds a stock banner when a
 * bank promotion is active, and registers itself with CommerceController to receive NativeX and
 * SuperSonic gold rewards. SetupBank fills five fixed product slots by id, and BankController
 * calls it from the bring-in transition callback. Closing goes through BankController.HideBank,
 * and the object destroys itself after the dismiss transition.
 */
using UnityEngine;

[AddComponentMenu("FC/Windows/BankPanel")]
public class BankPanel : MonoBehaviour, INativeXMonetization, ISuperSonicMonetization
{
	int offsersSelector = 0;
	
	public UIButton closeButton;
	public UIButton NativeXButton;
	public UIButton SuperSonicButton;
	
	public SpriteText playerSilverCount;
	public SpriteText playerGoldCount;
	
	/// <summary>
	/// Needs at least five entries, because SetupBank indexes slots 0 through 4.
	/// </summary>
	public BankViewv2[] mBankViews;

	/// <summary>
	/// Local offset of the stock banner under this panel. The same point is drawn as a green gizmo
	/// in the editor.
	/// </summary>
	public Vector3 mLocalStockBankViewPosition = new Vector3(-300.7f, 180f, -0.2f);
	
	void OnEnable () 
	{
		Debug.Log ("On enable bank controller");

		this.closeButton.SetValueChangedDelegate (new EZValueChangedDelegate (this.OnCloseButton));
		
		playerSilverCount.Text = Game.getMonetaryManager().TotalSilver.ToString();
		playerGoldCount.Text = Game.getMonetaryManager().TotalGold.ToString();
		
		// Each delegate shows its second argument, the new total. For example, a silver change
		// from 100 to 250 sets the label to "250".
		this.GetComponent <PlayerSilverChangedHandler>()
			.RegisterAction(delegate(int os, int ns , int sa) {playerSilverCount.Text = ns.ToString();});
		this.GetComponent <PlayerGoldChangedHandler>()
			.RegisterAction(delegate(int og, int ng , int ag) {playerGoldCount.Text = ng.ToString();});
		
		SetupStockView ();
		
		SetupFreeButton();
	}
	
	private void SetupFreeButton()
	{
		// Makes this panel the NativeX and SuperSonic monetization target on CommerceController.
		// The buttons only open the ad banners; credit arrives through the add-money methods.
		CommerceController.getInstance().setNativeXMonetization(this);
		NativeXButton.SetValueChangedDelegate(OnNativeX);
		
		CommerceController.getInstance().setSuperSonicMonetization(this);
		SuperSonicButton.SetValueChangedDelegate(OnSuperSonic);
		
		// The NativeX fetch is started only after this panel has been registered as its target.
		CommerceController.getInstance().fetchNativeX();
		
	}
	
	private void OnNativeX(IUIObject btn)
	{
		NativeXController.getInstance().ShowBanner(NativeXAdPlacement.MAINMENU);
	}
	
	/// <summary>
	/// Credits the rewarded gold through the player's monetary manager, passing true as the second
	/// argument.
	/// </summary>
	public void addMoneyNativeX(int gold)
	{
		GS.Player.getMonetaryManager().AddGold(gold, true);
	}
	
	private void OnSuperSonic(IUIObject btn)
	{	
		SuperSonicController.getInstance().ShowBanner();
	}
	
	public void addMoneySuperSonic(int gold)
	{
		GS.Player.getMonetaryManager().AddGold(gold, true);
	}

	/// <summary>
	/// getBankItem returns null when the id is unknown or the products are not loaded yet.
	/// BankViewv2.SetupView then leaves that slot reset, with no buy handler.
	/// </summary>
	public void SetupBank () 
	{
		this.mBankViews[0].SetupView (Singleton<DBGameInfoController>.GetSingleton().getBankItem("silver10000"));
		this.mBankViews[1].SetupView (Singleton<DBGameInfoController>.GetSingleton().getBankItem("gold_35"));
		this.mBankViews[2].SetupView (Singleton<DBGameInfoController>.GetSingleton().getBankItem("gold_80"));
		this.mBankViews[3].SetupView (Singleton<DBGameInfoController>.GetSingleton().getBankItem("gold_500"));
		this.mBankViews[4].SetupView (Singleton<DBGameInfoController>.GetSingleton().getBankItem("gold_1200"));
	}
	
	/// <summary>
	/// The result of GetSingleton(false) is used directly, so a BankStockController must already
	/// exist before this panel is enabled.
	/// </summary>
	void SetupStockView ()
	{
		if (Singleton<BankStockController>.GetSingleton(false).IsActionValid()) 
		{
			GameObject prefab = null;
			// Because the prefab variable starts as null, "StockBankView" is loaded by name on
			// every call.
			U.LoadPrefabIfNeeded (ref prefab, "StockBankView");
			GameObject go = Instantiate (prefab) as GameObject;
			
			StockBankView view = go.GetComponent<StockBankView> ();
			view.SetupView ();
			go.transform.parent = this.transform;
			
			// HD screens double the banner's scale but keep the same local position.
			if(DeviceManager.isScreenHD())
			{
				go.transform.localScale = Vector3.one * 2f;
			}
			
			go.transform.localPosition = this.mLocalStockBankViewPosition;
		}
	}

	/// <summary>
	/// HideBank starts the dismiss transition. The delegate added next destroys this panel once
	/// that transition runs it. In the tutorial, the statistic "21" is also sent and the tutorial
	/// moves to the stage-13 window.
	/// </summary>
	void OnCloseButton (IUIObject obj) 
	{
		if (!Utility.ExistModalDialog) 
		{
			Singleton<BankController>.GetSingleton(false).HideBank ();
			GetComponent<UIPanel>().AddTempTransitionDelegate((p, t) =>
				{
					GameObject.Destroy (this.gameObject);
				});
			
			if (TutorialController.TutorialEnabled()) 
			{
				Singleton<GS>.GetSingleton().SendStatisticTuturial("21");
				Singleton<TutorialController>.GetSingleton().SetStage(TutorialStages.SHOW_TUTORIAL13_WINDOW);
			}
		}
	}

	void OnDrawGizmos ()
	{
		Gizmos.color = Color.green;
		Vector3 pos=transform.TransformPoint(mLocalStockBankViewPosition);
		Gizmos.DrawSphere(pos,5.0f);
	}
}
