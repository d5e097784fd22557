using UnityEngine;

/// <summary>
/// Same menu path as BankPanel, so both appear under one entry name.
/// </summary>
[AddComponentMenu("FC/Windows/BankPanel")]
public class BankPanelNew : MonoBehaviour
{
	int offsersSelector = 0;
	public BankViewv2[] mBankViews;
	
	Vector3 mLocalStockBankViewPosition = new Vector3(-118.7f, 165f, -0.2f);
	
	void OnEnable () 
	{
		SetupBank ();
		SetupStockView ();
	}

	/// <summary>
	/// Intentionally empty; the views in mBankViews are never filled here.
	/// </summary>
	public void SetupBank () 
	{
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
				Vector3 scale = new Vector3(2,2,2);
				go.transform.localScale = scale;
				
				// The HD position is exactly double the SD one (-118.7*2, 165*2), matching the 2x
				// scale.
				mLocalStockBankViewPosition = new Vector3(-236.7f, 330f, -0.2f);
			}
			
			go.transform.localPosition = this.mLocalStockBankViewPosition;
		}
	}

	/// <summary>
	/// Not bound to any button in this class.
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
