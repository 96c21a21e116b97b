/*
 * Runs the lucky-box shop panel. Each time the panel opens, it rebuilds the item grid from
 * ShopManager's LuckyBoxInfoList and checks for Google in-app purchases that are still pending.
 * begineStore is hooked to the ShowHidePanel show event in Awake and starts both coroutines
 * together. The list refresh first destroys the old rows, asks ShopManager to build the list only
 * if it is empty, then adds one prefab row per item. A pending purchase brings up a confirm box,
 * and when that box finishes hiding, the first pending purchase is recorded.
 */
using System.Collections;
using UnityEngine;


/// <summary>
/// 장비 상점
/// </summary>
[UIPanelPrefabAttribute("Prefabs/UI/LuckyBox/Panel_LuckyBoxShop", "Anchor_Center")]
public class UIPanel_LuckyBoxShop : MonoBehaviour
{
    #region Variable

    /// <summary>
    /// Panel
    /// </summary>
    public UIDraggablePanel Shop_LuckyBox_DragPanel;

    /// <summary>
    /// Grid
    /// </summary>
    public GameObject Shop_LuckyBox_Grid;

    /// <summary>
    /// Prefab
    /// </summary>
    public GameObject Shop_LuckyBox_Prefab;

    /// <summary>
    /// Last item passed to BuyLuckyBox(ShopItemInfo); it is overwritten on each call and released
    /// in OnDestroy.
    /// </summary>
    ShopItemInfo m_PremiumItemInfo;

    #endregion

    #region UnityCallback

    void Awake()
    {
        PanelRoot.Register(this);

        UndoRoot.StackCommand(this, OnClick_Button_Close);

        // The refresh is tied to the show event rather than to Awake, so the list and pending
        // purchases are read again on every open of the same instance.
        GetComponent<ShowHidePanel>().onShowBegin = begineStore;
    }

    void OnDestroy()
    {
        Shop_LuckyBox_DragPanel = null;
        Shop_LuckyBox_Grid = null;
        Shop_LuckyBox_Prefab = null;
        m_PremiumItemInfo = null;
    }
    #endregion

    /// <summary>
    /// 스토어 갱신
    /// </summary>
    void begineStore()
    {
        // Both coroutines start in the same frame and run independently; neither waits for the
        // other to finish.
        StartCoroutine(CheckPurchasedItem());
        StartCoroutine(Coroutine_Refresh_LuckyBoxList());
    }

    public void Refresh_LuckyBoxList()
    {
        StartCoroutine(Coroutine_Refresh_LuckyBoxList());
    }

    /// <summary>
    ///  장식템 상점을 열때 갱신 해준다.
    /// </summary>
    /// <returns></returns>
    private IEnumerator Coroutine_Refresh_LuckyBoxList()
    {
        // Old rows are removed before new ones are added, otherwise the grid would hold the
        // previous rows plus the new set.
        yield return StartCoroutine(Coroutine_DeleteAllLuckyBoxList());
        // The list is built only when it is empty; a non-empty list is reused as is, so every
        // later open shows the items loaded the first time.
        if (0 == ShopManager.instance.LuckyBoxInfoList.Count)
        {
            yield return StartCoroutine(ShopManager.instance.Coroutine_CreateFunctionItemInfoList());
        }

        UIPanel panel = NGUITools.FindInParents<UIPanel>(Shop_LuckyBox_DragPanel.gameObject);

        // widgetsAreStatic is switched off while rows are added and then set back to whatever
        // value the panel had before.
        bool widgetsAreStatic = panel.widgetsAreStatic;
        panel.widgetsAreStatic = false;

        GameObject itemInfo = null;
        foreach (ShopItemInfo item in ShopManager.instance.LuckyBoxInfoList)
        {
            itemInfo         = NGUITools.AddChild(Shop_LuckyBox_Grid, Shop_LuckyBox_Prefab);
            itemInfo.GetComponent<UILuckyBox_ShopItem>().shopItemInfo = item;
            itemInfo.GetComponent<UILuckyBox_ShopItem>().UpdateInfo();
        }
        
        // Scroll position is reset and the grid laid out only after every row exists, then the
        // panel is refreshed so the new widgets are drawn.
        Shop_LuckyBox_DragPanel.ResetPosition();
        Shop_LuckyBox_Grid.GetComponent<UIGrid>().Reposition();

        panel.Refresh();
        panel.widgetsAreStatic = widgetsAreStatic;

        yield break;
    }

    /// <summary>
    /// 갱신시 리스트를 지워준다.
    /// </summary>
    /// <returns></returns>
    private IEnumerator Coroutine_DeleteAllLuckyBoxList()
    {
        // Children are destroyed from the last index down, because DestroyImmediate removes each
        // child from the transform at once and would shift the indices still to visit.
        int _childCount = Shop_LuckyBox_Grid.transform.childCount;

        // An empty grid returns before the parent panel is looked up or changed.
        if (0 >= _childCount)
            yield break;

        UIPanel panel = NGUITools.FindInParents<UIPanel>(Shop_LuckyBox_DragPanel.gameObject);

        bool widgetsAreStatic = panel.widgetsAreStatic;
        panel.widgetsAreStatic = false;

        for (int i = _childCount - 1; i >= 0; --i)
        {
            var kid_transform = Shop_LuckyBox_Grid.transform.GetChild(i);
            if (null == kid_transform)
                continue;

            GameObject kid = kid_transform.gameObject;
            if (null == kid)
                continue;

            NGUITools.DestroyImmediate(kid);
        }
        // After the loop, DetachChildren unparents any children that are still attached to the
        // grid.
        Shop_LuckyBox_Grid.transform.DetachChildren();

        panel.widgetsAreStatic = widgetsAreStatic;

        yield break;
    }

    private IEnumerator CheckPurchasedItem()
    {
        // 게스트 경고 메시지
        if (GameOption.isGuestLogin)
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("System.Patch.State.GuestLoginWanning"), null);

        // One notice is shown however many purchases remain; OnPurchasedItemConsumeOk checks again
        // when it closes instead of reusing this array.
        GooglePurchaseTemplate[] purchased = MarketService.instance.googlePlay.CheckRemainInAppPurchased();
        if (0 < purchased.Length)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Shop.PurchasedRemain", null);
            // The consume step is attached to the confirm panel's hide-finished event, so it runs
            // only after the player dismisses the notice.
            PanelRoot.Get<UIPanel_Message_Confirm>().gameObject.GetComponent<UIShowHidePanelAlphaScale>().onHideFinished = OnPurchasedItemConsumeOk;
        }
        yield break;
    }

    private void OnPurchasedItemConsumeOk()
    {
        GooglePurchaseTemplate[] purchased = MarketService.instance.googlePlay.CheckRemainInAppPurchased();
        // Only the first remaining purchase is recorded per call, with string.Empty passed as the
        // last argument.
        if (0 < purchased.Length)
            StartCoroutine(ShopManager.instance.OnPurchasedRecord_Google(purchased[0].SKU, purchased[0].developerPayload, purchased[0].orderId, purchased[0].purchaseData, purchased[0].signature, string.Empty));
    }

    /// <summary>
    /// If TryLock(0.4f) returns false the tap is dropped; otherwise the purchase request goes to
    /// ShopManager.Buy_Google.
    /// </summary>
    public void BuyLuckyBox(string i_storeProductId, int i_quantity, int i_bonusQuantity, int i_price, string i_shopType)
    {
        if (!UITouchBlocker.TryLock(0.4f))
            return;

        ShopManager.instance.Buy_Google(i_storeProductId, i_shopType);
    }

    private void OnClick_Button_Close()
    {
        PanelRoot.Hide<UIPanel_LuckyBoxShop>();
    }

    /// <summary>
    /// The item is stored in every case, but a purchase starts only when shop_type is exactly
    /// "Function"; this path does not take the touch lock.
    /// </summary>
    public void BuyLuckyBox(ShopItemInfo shopItemInfo)
    {
        m_PremiumItemInfo = shopItemInfo;

        if (m_PremiumItemInfo.shop_type == "Function")
        {
            ShopManager.instance.Buy_Google(m_PremiumItemInfo.StoreProductId, m_PremiumItemInfo.shop_type);
        }
    }

    private void Premium_OK()
    {

    }

    private void OnClick_SubscriptionRetraction()
    {
      // 중복 호출 방지 
      if ( !UITouchBlocker.TryLock( 0.4f ) )
        return;

      // Uses the same 0.4 TryLock guard as the buy path, then opens the URL held in
      // SystemValue.subscriptionRetraction_url.
      string subscriptionURL = SystemValue.subscriptionRetraction_url;
      Application.OpenURL( subscriptionURL );
    }
}
