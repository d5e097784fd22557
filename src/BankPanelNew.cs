/*
 * A simpler bank window. On enable, it binds close, fills the five product slots and adds the
 * optional stock banner, with no balance labels or ad buttons. Closing behaves as in BankPanel,
 * except that no tutorial statistic is sent.
 */
using UnityEngine;

[AddComponentMenu("FC/Windows/BankPanel")]
public class BankPanelNew : MonoBehaviour
{
	int offsersSelector = 0;
	public UIButton closeButton;
	public BankViewv2[] mBankViews;
	
	/// <summary>
	/// Not exposed in the inspector. On HD screens, SetupStockView overwrites it, and the red gizmo
	/// then shows the new value.
	/// </summary>
	Vector3 mLocalStockBankViewPosition = new Vector3(-118.7f, 165f, -0.2f);
	
	void OnEnable () 
	{
		this.closeButton.SetValueChangedDelegate (new EZValueChangedDelegate (this.OnCloseButton));
		// SetupBank runs directly here, so DBGameInfoController's product lists must already be
		// built, or every slot stays empty.
		SetupBank ();
		SetupStockView ();
	}

	public void SetupBank () 
	{
		this.mBankViews[0].SetupView (Singleton<DBGameInfoController>.GetSingleton().getBankItem("silver10000"));
		this.mBankViews[1].SetupView (Singleton<DBGameInfoController>.GetSingleton().getBankItem("gold_35"));
		this.mBankViews[2].SetupView (Singleton<DBGameInfoController>.GetSingleton().getBankItem("gold_80"));
		this.mBankViews[3].SetupView (Singleton<DBGameInfoController>.GetSingleton().getBankItem("gold_500"));
		this.mBankViews[4].SetupView (Singleton<DBGameInfoController>.GetSingleton().getBankItem("gold_1200"));
	}
	
	void SetupStockView ()
	{
		if (Singleton<BankStockController>.GetSingleton(false).IsActionValid()) 
		{
			GameObject prefab = null;
			U.LoadPrefabIfNeeded (ref prefab, "StockBankView");
			GameObject go = Instantiate (prefab) as GameObject;
			
			StockBankView view = go.GetComponent<StockBankView> ();
			view.SetupView ();
			go.transform.parent = this.transform;
			
			if(DeviceManager.isScreenHD())
			{
				go.transform.localScale = Vector3.one * 2f;
				
				// The position is doubled to match the 2x scale: -118.7 × 2 = -237.4 and 165 × 2 =
				// 330.
				mLocalStockBankViewPosition = new Vector3(-237.4f, 330f, -0.2f);
			}
			
			go.transform.localPosition = this.mLocalStockBankViewPosition;
		}
	}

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
				Singleton<TutorialController>.GetSingleton().SetStage(TutorialStages.SHOW_TUTORIAL13_WINDOW);
			}
		}
	}

	void OnDrawGizmos ()
	{
		Gizmos.color = Color.red;
		Vector3 pos=transform.TransformPoint(mLocalStockBankViewPosition);
		Gizmos.DrawSphere(pos,5.0f);
	}
}
