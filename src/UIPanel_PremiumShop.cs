/*
 * Builds and shows the premium shop's package list, one tab at a time. Each time the panel begins
 * showing, it checks for unconsumed Google Play purchases and rebuilds the list for the current
 * tab in eState. The rebuild clears the grid and loads ShopManager's package list if it is empty.
 * It then adds one prefab per package that matches the tab and names each one as a sort key for
 * the grid. The tab checkbox handlers change eState and run the same rebuild.
 */
using Facebook.MiniJSON;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Store/Panel_PremiumShop", "Anchor_Center")]
public class UIPanel_PremiumShop : MonoBehaviour {
    //References
    public UIDraggablePanel Shop_Premium_DragPanel;
    public GameObject Shop_Premium_Grid;
    public GameObject Shop_Premium_Prefab;
    public GameObject PremiumCheckBox;
    public GameObject HeroCheckBox;
    public GameObject Shop_EquipItemTab;
    public GameObject Shop_EtcTab;
    public GameObject HeroDeco;

    public enum eTab_State {
        ePremium, eEquipItem, eEssenceStamp, eStaminaGuild, eHeroPack,
    }

    /// <summary>
    /// The selected tab. The list rebuild reads it to decide which packages to show. Awake sets it,
    /// and the tab handlers change it.
    /// </summary>
    public eTab_State eState;

    #region private variables
    /// <summary>
    /// The package passed to the last BuyPremium call.
    /// </summary>
    PackageItemInfo m_PremiumItemInfo;
    #endregion

    #region Mono
    private void Awake()
    {
        PanelRoot.Register(this);
        UndoRoot.StackCommand(this, OnClick_Button_Close);

        var history = this.GetComponent<ShowHidePanel>();
        history.onShowBegin = this.begineStore;

        // Both branches start on the hero pack tab with its checkbox checked. The option only
        // decides whether the etc tab and the hero decoration are active.
        if (GameOption.enablePremiumShop == false)
        {
            eState = eTab_State.eHeroPack;
            Shop_EtcTab.SetActive(false);
            HeroDeco.SetActive(false);
            HeroCheckBox.GetComponent<UICheckbox>().startsChecked = true;
        }
        else
        {
            eState = eTab_State.eHeroPack;
            Shop_EtcTab.SetActive(true);
            HeroDeco.SetActive(true);
            HeroCheckBox.GetComponent<UICheckbox>().startsChecked = true;
        }
    }

    private void begineStore()
    {
        if (GameOption.isGuestLogin == true)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>()
                .ShowMessage(LocaleString.Find("System.Patch.State.GuestLoginWanning"), null);
        }

        StartCoroutine(CheckPurchasedItem());
        StartCoroutine(Coroutine_Refresh_PremiumTab());

    }

    #endregion

    #region 초기화
    public void Refresh_PremiumShopList()
    {
        StartCoroutine(Coroutine_Refresh_PremiumTab());
    }

    /// <summary>
    /// The rebuild waits for the old rows to be destroyed before it adds new ones, so old and new
    /// rows are never in the grid together.
    /// </summary>
    private IEnumerator Coroutine_Refresh_PremiumTab()
    {
        yield return StartCoroutine(Coroutine_DeleteAllPremiumTabList());

        // The package list is built only the first time it is needed. After that, ShopManager's
        // cached list is reused.
        if (ShopManager.instance.PremiumInfoList.Count == 0)
        {
            yield return StartCoroutine(ShopManager.instance.Coroutine_CreatePremiumInfoList());
        }

        var panel = NGUITools.FindInParents<UIPanel>(Shop_Premium_DragPanel.gameObject);
        var static_until = panel.widgetsAreStatic;
        // widgetsAreStatic is turned off while rows are added and positioned. Its earlier value is
        // restored at the end.
        panel.widgetsAreStatic = false;

        int i = 0;
        GameObject itemInfo = null;
        int nameCount = 1;
        int soldOutIndex = 99;

        List<PackageItemInfo> infolist = ShopManager.instance.PremiumInfoList;
        for (i = 0; i < infolist.Count; i++)
        {
            // Packages with cash type "G" are never listed on any tab.
            if (infolist[i].cash_type == "G")
                continue;

            // A package belongs to a tab when its title contains that tab's keyword, or one of two
            // keywords for the stamina/guild and equipment tabs.
            switch (eState)
            {
                case eTab_State.ePremium:
                    if (infolist[i].title.Contains("프리미엄") == false)
                        continue;
                    break;
                case eTab_State.eEssenceStamp:
                    if (infolist[i].title.Contains("정수각인") == false)
                        continue;
                    break;
                case eTab_State.eStaminaGuild:
                    if (infolist[i].title.Contains("스태미나") == false &&
                       infolist[i].title.Contains("길드") == false)
                        continue;
                    break;
                case eTab_State.eEquipItem:
                    if (infolist[i].title.Contains("장비") == false &&
                        infolist[i].title.Contains("파편") == false)
                        continue;
                    break;
                case eTab_State.eHeroPack:
                    if (infolist[i].title.Contains("영웅") == false)
                        continue;
                    break;
            }

            itemInfo = NGUITools.AddChild(Shop_Premium_Grid, Shop_Premium_Prefab);
            itemInfo.GetComponent<UIPremium_ShopItem>().packageItemInfo = infolist[i];
            itemInfo.GetComponent<UIPremium_ShopItem>().UpdateInfo();
                
            // The row name is the key the grid sorts by. Sold-out rows get "99", the new-hero
            // package gets "0" plus a console value, and every other row gets a two-digit counter.
            // For example, if the second of three rows is sold out, the names are "01", "99",
            // "02", so it sorts last.
            if (itemInfo.GetComponent<UIPremium_ShopItem>().IsSoldOut)
            {
                itemInfo.name = soldOutIndex.ToString();
            }
            else
            {
                if (infolist[i].title.Contains("신규영웅 패키지"))
                {
                    itemInfo.name = string.Format("{0}{1}","0", ConsoleValue.Find("HeroPackNumber"));
                }
                else
                {
                    itemInfo.name = (nameCount++).ToString("D2");
                }            
            }
        }

        // DragPanel의 타이트하게 조여진 바운더리를 풀어줌.
        Shop_Premium_DragPanel.ResetPosition();

        // Sorting is switched on before Reposition, so the rows are laid out in name order.
        Shop_Premium_Grid.GetComponent<UIGrid>().sorted = true;
        Shop_Premium_Grid.GetComponent<UIGrid>().Reposition();

        panel.Refresh();
        panel.widgetsAreStatic = static_until;
    }

    /// <summary>
    /// Destroys every row in the grid. It walks from the last child to the first, so removing a
    /// child does not shift the indices still to be visited.
    /// </summary>
    private IEnumerator Coroutine_DeleteAllPremiumTabList()
    {
        int childCount = this.Shop_Premium_Grid.transform.childCount;
        if (childCount <= 0)
            yield break;

        var panel = NGUITools.FindInParents<UIPanel>(Shop_Premium_DragPanel.gameObject);
        var static_until = panel.widgetsAreStatic;
        panel.widgetsAreStatic = false;

        for (int i = childCount - 1; i >= 0; i--)
        {
            var childTransform = this.Shop_Premium_Grid.transform.GetChild(i);
            if (childTransform == null)
                continue;

            var child = childTransform.gameObject;
            if (child == null)
                continue;

            // DestroyImmediate empties the grid within the same frame, before the rebuild adds new
            // children.
            NGUITools.DestroyImmediate(child);
        }

        this.Shop_Premium_Grid.transform.DetachChildren();

        panel.widgetsAreStatic = static_until;

        yield break;
    }

    private IEnumerator CheckPurchasedItem()
    {
        if (GameOption.isGuestLogin == true)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>()
                .ShowMessage(LocaleString.Find("System.Patch.State.GuestLoginWanning"), null);
        }

        // Any purchase still listed here is treated as bought but not yet recorded.
        GooglePurchaseTemplate[] purchased = MarketService.instance.googlePlay.CheckRemainInAppPurchased();

        if (purchased.Length > 0)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>()
                .ShowLocaleString("Shop.PurchasedRemain");
            // The record step runs only after the player closes the notice, through the panel's
            // hide-finished callback.
            PanelRoot.Get<UIPanel_Message_Confirm>().gameObject.GetComponent<UIShowHidePanelAlphaScale>().onHideFinished = this.OnPurchasedItemConsumeOk;
        }

        yield break;
    }

    /// <summary>
    /// Re-queries the remaining purchases when the notice closes. Only the first one found is
    /// passed to ShopManager to be recorded.
    /// </summary>
    private void OnPurchasedItemConsumeOk()
    {
        GooglePurchaseTemplate[] purchased = MarketService.instance.googlePlay.CheckRemainInAppPurchased();
        if (purchased.Length > 0)
            StartCoroutine(ShopManager.instance.OnPurchasedRecord_Google(purchased[0].SKU, purchased[0].developerPayload, purchased[0].orderId, purchased[0].purchaseData, purchased[0].signature, string.Empty));
    }
    #endregion

    #region 버튼
    void OnClick_Button_Close()
    {
        PanelRoot.Hide(this);
    }

    public void BuyPremium(PackageItemInfo packageItemInfo)
    {
        m_PremiumItemInfo = null;
        m_PremiumItemInfo = packageItemInfo;

        // Only packages with cash type "C" start a Google purchase. Any other cash type leaves the
        // call with no effect beyond storing the package.
        if (m_PremiumItemInfo.cash_type == "C")
        {
            // Google store product id to buy ID코드 + 상품명
            //판매유형 소문자
            ShopManager.instance.Buy_Google(m_PremiumItemInfo.product_id, m_PremiumItemInfo.shop_type);
            return;
        }
    }

    private void Premium_OK()
    {

    }

    private void OnClick_SubscriptionRetraction()
    {
        // The short touch lock keeps repeated taps from opening the link more than once.
        if (UITouchBlocker.TryLock(0.4f) == false)
            return;

        Application.OpenURL(SystemValue.subscriptionRetraction_url);
    }

    /// <summary>
    /// Checkbox callbacks also fire when a box is unchecked. Returning on false means only the
    /// newly checked tab changes eState and rebuilds the list.
    /// </summary>
    void OnClick_EssenceStamp(bool b)
    {
        if (!b) return;
        eState = eTab_State.eEssenceStamp;
        Refresh_PremiumShopList();

    }
    void OnClick_Premium(bool b)
    {
        if (!b) return;
        eState = eTab_State.ePremium;
        Refresh_PremiumShopList();

    }
    void OnClick_StaminaGuild(bool b)
    {
        if (!b) return;
        eState = eTab_State.eStaminaGuild;
        Refresh_PremiumShopList();

    }
    void OnClick_EquipItem(bool b)
    {
        if (!b) return;
        eState = eTab_State.eEquipItem;
        Refresh_PremiumShopList();

    }
    void OnClick_HeroPack(bool b)
    {
        if (!b) return;
        eState = eTab_State.eHeroPack; 
        Refresh_PremiumShopList();
    }
    #endregion

    /// <summary>
    /// Clears the serialized references and the stored package when the panel is destroyed.
    /// </summary>
    void OnDestroy()
    {
        Shop_Premium_DragPanel = null;
        Shop_Premium_Grid = null;
        Shop_Premium_Prefab = null;

        Shop_EquipItemTab = null;
        Shop_EtcTab = null;

        m_PremiumItemInfo = null;
    }
}
