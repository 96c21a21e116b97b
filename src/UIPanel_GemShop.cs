/*
 * Runs the gem shop panel. When ShowHidePanel begins showing the panel, begineStore starts the
 * pending-purchase check and the gem list build side by side. The list is built once into
 * Shop_Gem_Grid from ShopManager.GemInfoList, and later shows only reset the scroll position.
 * Purchases go to ShopManager.Buy_Google, and leftover Google Play purchases are recorded after
 * the player closes the confirm message.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[UIPanelPrefab("Prefabs/UI/Store/Panel_GemShop", "Anchor_Center")]
public class UIPanel_GemShop : MonoBehaviour
{
	#region members
	public UIDraggablePanel Shop_Gem_DragPanel;
	public GameObject Shop_Gem_Grid;
	public GameObject Shop_Gem_Prefab;
	#endregion
	
	#region MonoBehaviour
	
	
	private IEnumerator Coroutine_Refresh_GemList()
    {
        // Existing children mean the list is already built, so only the drag panel is rewound; the
        // items are not updated with newer data.
        if (0 < Shop_Gem_Grid.transform.childCount)
        {
            Shop_Gem_DragPanel.ResetPosition();
            yield break;
        }

        if (ShopManager.instance.GemInfoList.Count == 0)
        {
            yield return StartCoroutine(ShopManager.instance.Coroutine_CreateGemInfoList());
        }

        var panel = NGUITools.FindInParents<UIPanel>(Shop_Gem_DragPanel.gameObject);
        // Static widgets are switched off while children are added and laid out, and the saved
        // setting is restored at the end.
        var widgetsAreStatic = panel.widgetsAreStatic;

        panel.widgetsAreStatic = false;

        GameObject itemInfo = null;

        foreach (var item in ShopManager.instance.GemInfoList)
        {
            itemInfo = NGUITools.AddChild(Shop_Gem_Grid, Shop_Gem_Prefab);

            itemInfo.GetComponent<UIGem_ShopItem>().shopItemInfo = item;
            itemInfo.GetComponent<UIGem_ShopItem>().UpdateInfo();
        }

        // After the items are added, the scroll is reset, the grid positions the items and the
        // panel is refreshed before the saved static setting is put back.
        Shop_Gem_DragPanel.ResetPosition();

        Shop_Gem_Grid.GetComponent<UIGrid>().Reposition();
        panel.Refresh();
        panel.widgetsAreStatic = widgetsAreStatic;
    }

    private void Awake()
	{
        PanelRoot.Register<UIPanel_GemShop>( this);
        UndoRoot.StackCommand(this, OnClick_Button_Close);
		GetComponent<ShowHidePanel>().onShowBegin = begineStore;
	}

    private void OnDestroy()
    {
        Shop_Gem_DragPanel = null;
        Shop_Gem_Grid = null;
        Shop_Gem_Prefab = null;
    }
    #endregion
	
	#region event called by showhidepanel
	private void begineStore()
	{   
		StartCoroutine(CheckPurchasedItem());
		StartCoroutine(Coroutine_Refresh_GemList());
	}
    #endregion

    #region BuyCoin

    private IEnumerator CheckPurchasedItem()
    {
        if (GameOption.isGuestLogin)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("System.Patch.State.GuestLoginWanning"));
        }

        //결재 복원 처리
        var purchased = MarketService.instance.googlePlay.CheckRemainInAppPurchased();

        // Recording is deferred to OnPurchasedItemConsumeOk, which runs when the confirm panel
        // finishes hiding and checks the pending list again.
        if (purchased.Length > 0)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Shop.PurchasedRemain");
            PanelRoot.Get<UIPanel_Message_Confirm>().gameObject.GetComponent<UIShowHidePanelAlphaScale>().onHideFinished = OnPurchasedItemConsumeOk;
        }

        yield break;
    }

    void OnPurchasedItemConsumeOk()
    {
        var purchased = MarketService.instance.googlePlay.CheckRemainInAppPurchased();

        if (purchased.Length > 0)
            StartCoroutine(ShopManager.instance.OnPurchasedRecord_Google(purchased[0].SKU, purchased[0].developerPayload, purchased[0].orderId, purchased[0].purchaseData, purchased[0].signature, string.Empty));
    }

    public void BuyGem(string i_storeProductId, int i_quantity, int i_bonusQuantity, int i_price, string i_shopType)
    {
            ShopManager.instance.Buy_Google(i_storeProductId, i_shopType);
    }
    #endregion

    #region OnClick

    private void OnClick_Button_Close()
    {
        PanelRoot.Hide<UIPanel_GemShop>();
    }

    #endregion

    #region 자동결제 오류 조회 버튼

    private void OnClick_SubscriptionRetraction()
    {
        // The page is not opened when UITouchBlocker.TryLock fails.
        if (!UITouchBlocker.TryLock())
            return;

        Application.OpenURL(SystemValue.subscriptionRetraction_url);
    }

    #endregion
}
