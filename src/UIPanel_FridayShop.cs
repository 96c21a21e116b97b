/*
 * Runs the Friday package shop panel. When ShowHidePanel begins showing the panel, begineStore
 * starts two coroutines side by side. One warns guest users and offers to record leftover Google
 * Play purchases; the other fills the single Shop_Friday_item from ShopManager.FridayInfoList.
 * Purchases go from BuyFridayItem to ShopManager.Buy_Google, and Refresh_FridayItem runs the item
 * fill again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[UIPanelPrefab("Prefabs/UI/FridayShop/Panel_FridayShop", "Anchor_Center")]
public class UIPanel_FridayShop : MonoBehaviour
{
	#region members
	public GameObject Shop_Friday_item;
    private PackageItemInfo m_PremiumItemInfo;
    private int fridayInfoListCount = 0;
	#endregion
	
	#region MonoBehaviour
	
	private void Awake()
	{
        PanelRoot.Register<UIPanel_FridayShop>(this);
        UndoRoot.StackCommand(this, OnClick_Button_Close);
		// Both the pending-purchase check and the item fill start when ShowHidePanel reports that
		// the show is beginning.
		GetComponent<ShowHidePanel>().onShowBegin = begineStore;
	}
	
    private void OnDestroy()
    {
        m_PremiumItemInfo = null;
    }
    #endregion
	
	#region event called by showhidepanel
	private void begineStore()
	{   
		StartCoroutine(CheckPurchasedItem());
		StartCoroutine(Coroutine_Refresh_FridayItem());
	}
    #endregion


    #region OnClick/Tween
    private void OnClick_Button_Close()
    {
        PanelRoot.Hide(this);
    }
    #endregion
    public void Refresh_FridayItem()
    {
        fridayInfoListCount = 0;
        StartCoroutine(Coroutine_Refresh_FridayItem());
    }
    #region Coroutine

    private IEnumerator Coroutine_Refresh_FridayItem()
    {
        // The list is loaded from ShopManager only when it is empty. If it is still empty after
        // loading, the item is activated but its info is never set.
        if (ShopManager.instance.FridayInfoList.Count == 0)
        {
            yield return StartCoroutine(ShopManager.instance.Coroutine_CreatePremiumInfoList());
        }

        if (null != Shop_Friday_item)
        {
            Shop_Friday_item.SetActive(true);

            int enableBuyQuantity = 0;
            // The first entry whose purchase_cnt is zero or less is shown, and the loop stops
            // there; counts of 1, 0, 2 pick the second entry. If every count is positive, the loop
            // ends holding a positive value, and the last entry is shown as sold out below.
            foreach (var item in ShopManager.instance.FridayInfoList)
            {
                enableBuyQuantity = item.purchase_cnt;

                if (enableBuyQuantity <= 0)
                {
                    Shop_Friday_item.GetComponent<UIFriday_ShopItem>().packageItemInfo = item;
                    Shop_Friday_item.GetComponent<UIFriday_ShopItem>().UpdateInfo();
                    break;
                }
            }

            if (enableBuyQuantity > 0)
            {
                Shop_Friday_item.GetComponent<UIFriday_ShopItem>().packageItemInfo = ShopManager.instance.FridayInfoList[ShopManager.instance.FridayInfoList.Count-1];
                Shop_Friday_item.GetComponent<UIFriday_ShopItem>().UpdateInfo();
                Shop_Friday_item.GetComponent<UIFriday_ShopItem>().ShowSoldOut();
            }
        }
    }


    #endregion


    #region BuyCoin
    /// <summary>
    /// 구매할 패키지 선택시 호출
    /// </summary>
    /// <param name="packageItemInfo"></param>
    
    public void BuyFridayItem(PackageItemInfo packageItemInfo)
	{
		// Only cash_type "C" starts a Google Play purchase; other types only store the info.
		m_PremiumItemInfo = packageItemInfo;		
		if (m_PremiumItemInfo.cash_type == "C")
		{
			//프리미엄 결제 코드 
			ShopManager.instance.Buy_Google(m_PremiumItemInfo.product_id, m_PremiumItemInfo.shop_type);			
		}		
	}

	private IEnumerator CheckPurchasedItem()
    {
		if (GameOption.isGuestLogin)
        {
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("System.Patch.State.GuestLoginWanning"));
        }

        // Purchases found here are not recorded yet. Recording waits until the confirm panel
        // finishes hiding and calls OnPurchasedItemConsumeOk.
        var purchased = MarketService.instance.googlePlay.CheckRemainInAppPurchased();

        if (purchased.Length > 0)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Shop.PurchasedRemain");
            PanelRoot.Get<UIPanel_Message_Confirm>().gameObject.GetComponent<UIShowHidePanelAlphaScale>().onHideFinished = OnPurchasedItemConsumeOk;
        }

		yield break;
	}

    void OnPurchasedItemConsumeOk()
    {
        // The list is checked again when the message closes, and only the first remaining purchase
        // is recorded, with an empty string as the last argument.
        var purchased = MarketService.instance.googlePlay.CheckRemainInAppPurchased();

        if (purchased.Length > 0)
            StartCoroutine(ShopManager.instance.OnPurchasedRecord_Google(purchased[0].SKU, purchased[0].developerPayload, purchased[0].orderId, purchased[0].purchaseData, purchased[0].signature, string.Empty));
    }
    #endregion

    #region 자동결제 오류 조회 버튼

    private void OnClick_SubscriptionRetraction()
    {
        // The page opens only when UITouchBlocker.TryLock succeeds.
        if (!UITouchBlocker.TryLock())
            return;

        Application.OpenURL(SystemValue.subscriptionRetraction_url);
    }

    #endregion
}
