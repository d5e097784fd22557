/*
 * A tabbed bank window. OnEnable binds the close button. Closing asks BankController to hide the
 * bank, destroys this object after the dismiss transition and, during the tutorial, moves to the
 * stage-13 window. ActivateTab selects the gold or silver tab.
 */
using UnityEngine;

public class MBank : MonoBehaviour
{
    public UIButton closeButton;
    public UIPanelTab goldTab;
    public UIPanelTab silverTab;
    private bool initialized = false;

    public void OnEnable()
    {
		this.closeButton.SetValueChangedDelegate(new EZValueChangedDelegate(this.OnCloseButton));
    }

	/// <summary>
	/// This does nothing while a modal dialog is open, so the window stays up.
	/// </summary>
	private void OnCloseButton(IUIObject obj)
    {
		if (!Utility.ExistModalDialog) 
		{
			Singleton<BankController>.GetSingleton (false).HideBank ();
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

    /// <summary>
    /// Only sets initialized to true. Later calls change nothing.
    /// </summary>
    public void Fix()
    {
        if (!this.initialized)
        {
            this.initialized = true;            
        }
    }

    /// <summary>
    /// Any value other than SilverTab, including unlisted ones, selects the gold tab.
    /// </summary>
    public void ActivateTab(BankTabType pBankTabType)
    {
        switch (pBankTabType)
        {
            case BankTabType.GoldTab:
                goldTab.Value = true;                
                break;

            case BankTabType.SilverTab:
                silverTab.Value = true;                
                break;

            default:
                goldTab.Value = true;                
                break;
        }
    }   
}
