/*
 * Shows one purchasable bank product: its count, a "$x.xx" price, a silver or gold coin icon and a
 * bound buy button. SetupView first clears the slot with ResetView, then fills it from an
 * IStoreItem or from explicit values. It then calls UpdateForStockView, which can add a red
 * discount frame for stock products. Separately, for an active bonus promotion matching offer_id,
 * it adds an offer badge and shifts the icon, count and "for" text to the right. Pressing buy
 * plays a sound and starts the store purchase, but only on Android.
 */
using Soomla.Store;
using UnityEngine;

public class BankViewv2 : MonoBehaviour
{
    /// <summary>
    /// Static, so it is shared by every view. It becomes false on the first buy press in any slot.
    /// </summary>
    private static bool mFirstTransaction = true;

    public SpriteText forText;
    public SpriteText countText;
    public SpriteText priceText;

    GameObject coinIcon = null;
    public UIButton buyButton;

    private InventoryObjectInfo.ConsumableMoneyType mMoneyType;
    /// <summary>
    /// Set only by the public SetupView. The private overload leaves it as it was.
    /// </summary>
    private IStoreItem mBankProduct;
    
    public string offer_id;

    private int mCount;
    private float mPrice;
    private bool mIsStockProduct;
    private GameObject mStockFrameInstance;

    /// <summary>
    /// These offsets are added to the current positions when a bonus badge is shown, rather than
    /// setting fixed positions.
    /// </summary>
    private float coinRightOffset = 80f;
    private float forTextOffset = 15f;
    private float countRightOffset = 30f;

    /// <summary>
    /// Overwritten in CreateCoinsIcon with y = 0, on both SD and HD.
    /// </summary>
    private Vector3 localPositionOfCoinView = new Vector3(-440f, -100f, -0.6f);
    private Vector3 LOCAL_POSITION_OF_STOCK_FOR_TEXT = new Vector3(-23f, -113f, -0.2f);
    private Vector3 LOCAL_POSITION_OF_STOCK_RED_FRAME = new Vector3(-346f, -106f, 0f);

    /// <summary>
    /// In OnDrawGizmos, this is drawn as a world position. In UpdateForStockView, it is applied as
    /// a local position.
    /// </summary>
    public Vector3 localOfferViewPosition = new Vector3(-78,4.5f,-0.2f);
    
    /// <summary>
    /// On HD screens, this editor callback replaces the two stock position fields.
    /// UpdateForStockView then uses those same fields.
    /// </summary>
    void OnDrawGizmos()
    {
    	if(DeviceManager.isScreenHD())
		{
    		LOCAL_POSITION_OF_STOCK_FOR_TEXT = new Vector3(23f, 0f, -0.2f);
    		LOCAL_POSITION_OF_STOCK_RED_FRAME = new Vector3(-376f, -106f, 0f);
		}
    	
        Gizmos.color = Color.red;
        Vector3 pos = transform.TransformPoint(localPositionOfCoinView);
        Gizmos.DrawSphere(pos, 5.0f);
        
        Gizmos.color = Color.yellow;
        Gizmos.DrawSphere(localOfferViewPosition,8.0f);
        
        Gizmos.color = Color.blue;
        Vector3 pos_stock = transform.TransformPoint(LOCAL_POSITION_OF_STOCK_RED_FRAME);
        Gizmos.DrawSphere(pos_stock, 5.0f);
    }

    /// <summary>
    /// Clears the count and price, destroys the icon and the stock frame, and unbinds the buy
    /// button. The "for" text and any shifted positions are not restored.
    /// </summary>
    void ResetView()
    {
        countText.Text = string.Empty;
        priceText.Text = string.Empty;
        if (coinIcon)
        {
            Destroy(coinIcon);
            coinIcon = null;
        }
        if (mStockFrameInstance)
        {
            Destroy(mStockFrameInstance);
            mStockFrameInstance = null;
        }
        buyButton.SetValueChangedDelegate(null);
    }

    /// <summary>
    /// A null product leaves the slot reset and unbuyable. Prices use two decimals, so 4.99 shows
    /// as "$4.99" and 5 as "$5.00". mIsStockProduct is always false here, so only the bonus badge
    /// part of UpdateForStockView can apply.
    /// </summary>
    public void SetupView(IStoreItem pBankProduct)
    {
        ResetView();
        mBankProduct = pBankProduct;
        if (mBankProduct != null)
        {
            mCount = mBankProduct.getCount();
            mPrice = (float)mBankProduct.getPrice();
            mMoneyType = mBankProduct.getProductType();
            // bind
            CreateCoinsIcon();
            buyButton.SetValueChangedDelegate(OnBuyButton);
            countText.Text = mCount.ToString();
            priceText.Text = string.Format("${0:F2}", mPrice);
            mIsStockProduct = false;
            UpdateForStockView(mIsStockProduct);
            Debug.Log("Setup " + pBankProduct.getProductName());
        }
    }
    
    /// <summary>
    /// Same layout as the public overload, but from explicit values, with the stock flag chosen by
    /// the caller.
    /// </summary>
    private void SetupView(int pCount, float pPrice,
                                         InventoryObjectInfo.ConsumableMoneyType pMoneyType, bool pIsStockProduct)
    {
        ResetView();
        mCount = pCount;
        mPrice = pPrice;
        mMoneyType = pMoneyType;
        // bind
        CreateCoinsIcon();
        buyButton.SetValueChangedDelegate(OnBuyButton);
        countText.Text = mCount.ToString();
        priceText.Text = string.Format("${0:F2}", mPrice);
        mIsStockProduct = pIsStockProduct;
        UpdateForStockView(mIsStockProduct);
    }
    
    private void UpdateForStockView(bool isStock)
    {
    	if (isStock) 
    	{
            // The red frame is added only for a stock product while a Discount promotion is
            // active. It also moves the "for" text to the stock position.
            if(Singleton<BankStockController>.GetSingleton(false).IsActionValid())
            {
                if (Singleton<BankStockController>.GetSingleton().GetActiveStockType() == BankStockController.StockType.Discount)
            		{
                    GameObject g = Resources.Load("StockProductFrame", typeof(GameObject)) as GameObject;
            		    mStockFrameInstance = Instantiate(g) as GameObject;
                    mStockFrameInstance.transform.parent = this.transform;
                    mStockFrameInstance.transform.localPosition = LOCAL_POSITION_OF_STOCK_RED_FRAME;
            		
            		if (DeviceManager.isScreenHD())
            		{
            		    mStockFrameInstance.transform.localScale = Vector3.one * 2;
            		}
                
                    forText.transform.localPosition = LOCAL_POSITION_OF_STOCK_FOR_TEXT;
            	}
            }
            
        }
        
        
        // This part runs for every slot, stock or not. It needs an active Bonus promotion, a
        // non-empty offer_id and a matching offer.
        BankStockController stockController = Singleton<BankStockController>.GetSingleton();
        if(stockController.IsActionValid())
        {	
        	if(stockController.GetActiveStockType() == BankStockController.StockType.Bonus && !string.IsNullOrEmpty(offer_id))
        	{
        		Offer offer = stockController.getOffer(offer_id);
        		if(offer != null)
        		{
        			GameObject offerPrefab = PrefabsHolder.GetOfferPrefab(offer.getOfferId());
        			GameObject go = (GameObject)Instantiate(offerPrefab);
        			go.transform.parent = this.transform;
		    		if(DeviceManager.isScreenHD())
		    		{
		    			// The badge's scale is set explicitly in both cases: 2 on HD, 1 otherwise.
		    			go.transform.localScale = Vector3.one * 2;
		    		}
		    		else
		    		{
		    			go.transform.localScale = Vector3.one;
		    		}
		    		
		    		go.transform.localPosition = localOfferViewPosition;
		    		
		    		go.GetComponent<BonusStockView>().initWithOffer(offer);
		    		
		    		// coinIcon must exist at this point, which holds only when the money type is
		    		// Money1 or Money2.
		    		coinIcon.transform.localPosition += Vector3.right * coinRightOffset;
		    		countText.transform.localPosition += Vector3.right * countRightOffset;
		    		forText.transform.localPosition += Vector3.right * forTextOffset;
        		}
        	}
        }
    }

    /// <summary>
    /// Only Money1 (silver) and Money2 (gold) load an icon. Any other type, such as Gift, leaves
    /// coinIcon null. The icon is sized 58×40 on SD and 96×64 on HD, at the same local position.
    /// </summary>
    private void CreateCoinsIcon()
    {
        GameObject g = null;
        switch (mMoneyType)
        {
            case InventoryObjectInfo.ConsumableMoneyType.Money1:
                U.LoadPrefabIfNeeded(ref g, "Items/SilverCoins");
                break;
            case InventoryObjectInfo.ConsumableMoneyType.Money2:
                U.LoadPrefabIfNeeded(ref g, "Items/GoldCoins");
                break;
        }
        if (g)
        {

            coinIcon = Instantiate(g) as GameObject;
            coinIcon.transform.parent = this.transform;
            
        	if (!DeviceManager.isScreenHD())
        	{	
        		localPositionOfCoinView = new Vector3(-440f, 0f , -0.6f);
        		coinIcon.GetComponent<SpriteBase>().SetSize(58.0f, 40.0f);
        	}
    		else
    		{	
    			localPositionOfCoinView = new Vector3(-440f, 0f , -0.6f);
    			coinIcon.GetComponent<SpriteBase>().SetSize(96.0f, 64.0f);
    		}
            coinIcon.transform.localPosition = localPositionOfCoinView;
        }
    }
    
    /// <summary>
    /// Does nothing while a modal dialog is open or there is no player. On platforms other than
    /// Android, only the sound plays.
    /// </summary>
    private void OnBuyButton(IUIObject btn)
    {
		if (!Utility.ExistModalDialog && GS.Player != null)
		{	
            if (SoundController.Instance)
            {
                SoundController.Instance.BuyItem();
            }

            if (mFirstTransaction)
            {
                mFirstTransaction = false;
            }
            if (Application.platform == RuntimePlatform.Android)
            {
                mBankProduct.buyItem();
            }
        }
    }

}
