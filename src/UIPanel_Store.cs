/*
 * Runs a store panel with eight tabs. Each tab's radio handler shows one shop root and builds that
 * tab's grid of item widgets from lists held by ShopManager, loading a list first when it is
 * empty. The public Gacha_*, Buy* and GemFreeGem entry points store the chosen item in
 * m_ShopItemInfo or m_PremiumItemInfo, check currency and slot limits, and open a dialog whose
 * parameterless OK callback later reads that stored item. Each OK callback starts a coroutine that
 * blocks touch, shows FxPanel, awaits a ShopManager purchase coroutine, checks its result flag,
 * and plays the effect before opening a result popup. Awake and begineStore wire up show, close,
 * the two-second coin refresh and the check for pending store purchases.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;

[UIPanelPrefab("Prefabs/UI/Store/Panel_Store", "Anchor_Center")]
public class UIPanel_Store : MonoBehaviour
{
    /// <summary>
    /// Each value maps to one shop root in showTab and one radio in UpdateTabState, except
    /// eFreeGem, which has neither. showTab(eFreeGem) would deactivate all eight roots, and
    /// UpdateTabState leaves the radios untouched for it.
    /// </summary>
    public enum eTabState
    {
        ePremium,
        eHero,
        eFunction,
        eGold,
        eGem,
        eRune,
        eFreeGem,
        eSoulStone,
        eDimension,
    }

    /// <summary>
    /// Parent of the tab radios. begineStore and ClosePremiumTab both set its local x to -170 when
    /// they hide the premium radio, keeping its y and z.
    /// </summary>
    public GameObject       TabRoot;
    public GameObject       decoPremium;
    public UICheckbox       Radio_Premium;
    public UICheckbox       Radio_Hero;
    public UICheckbox       Radio_Function;
    public UICheckbox       Radio_Gold;
    public UICheckbox       Radio_Gem;
    public UICheckbox       Radio_Rune;
    public UICheckbox       Radio_SoulStone;
    public UICheckbox       Radio_Dimension;
    /// <summary>
    /// Shop roots, one per tab. showTab activates only the root that matches the selected state and
    /// deactivates the rest.
    /// </summary>
    public GameObject       Shop_Premium;
    public GameObject       Shop_Hero;
    public GameObject       Shop_Function;
    public GameObject       Shop_Gold;
    public GameObject       Shop_Gem;
    public GameObject       Shop_Rune;
    public GameObject       Shop_SoulStone;
    public GameObject       Shop_Dimension;
    /// <summary>
    /// Each tab has three parts: a drag panel to scroll, a grid whose children are the item
    /// widgets, and a prefab cloned into that grid. Every tab build coroutine except premium treats
    /// a grid with any children as already built.
    /// </summary>
    public UIDraggablePanel Shop_Premium_DragPanel;
    public GameObject       Shop_Premium_Grid;
    public GameObject       Shop_Premium_Prefab;
    public UIDraggablePanel Shop_Rune_DragPanel;
    public GameObject       Shop_Rune_Grid;
    public GameObject       Shop_Rune_Prefab;
    public UIDraggablePanel Shop_Hero_DragPanel;
    public GameObject       Shop_Hero_Grid;
    public GameObject       Shop_Hero_Prefab;
    public UIDraggablePanel Shop_Function_DragPanel;
    public GameObject       Shop_Function_Grid;
    public GameObject       Shop_Function_Prefab;
    public UIDraggablePanel Shop_Gold_DragPanel;
    public GameObject       Shop_Gold_Grid;
    public GameObject       Shop_Gold_Prefab;
    public UIDraggablePanel Shop_Gem_DragPanel;
    public GameObject       Shop_Gem_Grid;
    public GameObject       Shop_Gem_Prefab;
    public UIDraggablePanel Shop_SoulStone_DragPanel;
    public GameObject       Shop_SoulStone_Grid;
    public GameObject       Shop_SoulStone_Prefab;
    /// <summary>
    /// Shows the player's soul stone count. Refresh_SoulStoneTab repositions label_SoulStoneDesc
    /// beside it from the label's rendered width.
    /// </summary>
    public UILabel          label_SoulStone;
    public GameObject       label_SoulStoneDesc;
    public UIDraggablePanel Shop_Dimension_DragPanel;
    public GameObject       Shop_Dimension_Grid;
    public GameObject       Shop_Dimension_Prefab;
    /// <summary>
    /// Dimension stone counterpart of the soul stone label pair. Refresh_DimensionTab lays it out
    /// with the same rule.
    /// </summary>
    public UILabel          label_Dimension;
    public GameObject       label_DimensionDesc;
    public GameObject       subTab_noDimension;

    /// <summary>
    /// Currency bar that is only wanted when the store was opened from an arena screen. Awake hides
    /// it, every show begin hides it again, and begineStore re-enables it when an arena flag is
    /// set.
    /// </summary>
    public GameObject   TopSubMenu;

    /// <summary>
    /// Filled by Refresh_coin, which writes to these labels only while an arena flag is set,
    /// matching when TopSubMenu is visible.
    /// </summary>
    public UILabel label_UserStamina;
    public UILabel label_UserGem;
    public UILabel label_UserGold;
    public UILabel label_UserHonor;
    public UILabel label_UserFriendship;

    /// <summary>
    /// FxPanel stays active for the whole of each purchase coroutine. Coroutine_ShowFX instantiates
    /// FxPrefab under FxTrans at FxTrans's world position.
    /// </summary>
    public GameObject   FxPanel;
    public GameObject   FxTrans;
    public GameObject   FxPrefab;

    /// <summary>
    /// Item chosen by the last Gacha_*, BuyFunction or GemFreeGem call. The dialog OK callbacks
    /// take no arguments and read the item from here. If another entry point replaces it before the
    /// dialog is answered, the callback acts on the newer item.
    /// </summary>
    private ShopItemInfo            m_ShopItemInfo      = null;
    /// <summary>
    /// Package passed to the last BuyPremium call.
    /// </summary>
    private PackageItemInfo         m_PremiumItemInfo   = null;
    /// <summary>
    /// Starts on the hero tab. Start hands this value to UpdateTabState, and showTab overwrites it
    /// on every tab switch.
    /// </summary>
    private eTabState               m_CurrentTabState   = eTabState.eHero;
    public bool hero_Gacha_Tab_stand { get; set; }

    /// <summary>
    /// Assigning this only records a state and does not switch the displayed tab. A value set
    /// before Start runs chooses the first checked radio, because Start passes it to
    /// UpdateTabState.
    /// </summary>
    public eTabState CurrentTabState
    {
        get { return m_CurrentTabState; }
        set { m_CurrentTabState = value; }
    }

    private bool immediatelyHeroTab = false;

    public bool ImmediatelyHeroTab
    {
        get { return immediatelyHeroTab; }
        set { immediatelyHeroTab = value; }
    }

    /// <summary>
    /// Drops the references to scene objects and item info when the panel is destroyed, so this
    /// component stops holding them.
    /// </summary>
    void OnDestroy()
    {
        TabRoot                 = null;
        decoPremium             = null;
        Radio_Premium           = null;
        Radio_Hero              = null;
        Radio_Function          = null;
        Radio_Gold              = null;
        Radio_Gem               = null;
        Radio_Rune              = null;
        Radio_SoulStone         = null;
        Shop_Premium            = null;
        Shop_Hero               = null;
        Shop_Function           = null;
        Shop_Gold               = null;
        Shop_Gem                = null;
        Shop_Rune               = null;
        Shop_SoulStone         = null;
        Shop_Premium_DragPanel  = null;
        Shop_Premium_Grid       = null;
        Shop_Premium_Prefab     = null;
        Shop_Rune_DragPanel     = null;
        Shop_Rune_Grid          = null;
        Shop_Rune_Prefab        = null;
        Shop_Hero_DragPanel     = null;
        Shop_Hero_Grid          = null;
        Shop_Hero_Prefab        = null;
        Shop_Function_DragPanel = null;
        Shop_Function_Grid      = null;
        Shop_Function_Prefab    = null;
        Shop_Gold_DragPanel     = null;
        Shop_Gold_Grid          = null;
        Shop_Gold_Prefab        = null;
        Shop_Gem_DragPanel      = null;
        Shop_Gem_Grid           = null;
        Shop_Gem_Prefab         = null;
        Shop_SoulStone_DragPanel = null;
        Shop_SoulStone_Grid = null;
        Shop_SoulStone_Prefab = null;
        label_SoulStone = null;
        label_SoulStoneDesc = null;
        FxPanel                 = null;
        FxTrans                 = null;
        FxPrefab                = null;

        m_ShopItemInfo          = null;
        m_PremiumItemInfo       = null;

        Shop_Dimension_DragPanel = null;
        Shop_Dimension_Grid = null;
        Shop_Dimension_Prefab = null;
        label_Dimension = null;
    }

    /// <summary>
    /// Registers the panel with PanelRoot and pushes OnClose onto the undo stack, so undo closes
    /// the store through the same arena-aware path as the close button.
    /// </summary>
    void Awake()
    {
        PanelRoot.Register<UIPanel_Store>(this);
        UndoRoot.StackCommand(this, new UndoRoot.UndoCommand(OnClose), false);

        immediatelyHeroTab = false;

        // begineStore is hooked to ShowHidePanel's show-begin callback, so it runs at the start of
        // every show, not only once. This line needs a ShowHidePanel on the same GameObject.
        GetComponent<ShowHidePanel>().onShowBegin = begineStore;

        TopSubMenu.SetActive(false);
    }

    /// <summary>
    /// Returns to the arena screen that opened the store, then hides the panel. The network arena
    /// flag is checked first, so if both flags are set only the network arena reopens and only its
    /// flag is cleared.
    /// </summary>
    void OnClose()
    {
        if (RootScript.Get<UIEventReceiver_SelectCharState>().IsArenaNetOpen)
        {
            RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenArenaNet();
            RootScript.Get<UIEventReceiver_SelectCharState>().IsArenaNetOpen = false;
        }
        else if (RootScript.Get<UIEventReceiver_SelectCharState>().IsArenaOpen)
        {
            RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenArena();
            RootScript.Get<UIEventReceiver_SelectCharState>().IsArenaOpen = false;
        }
        // The store is hidden in every case, after any arena screen has been reopened.
        PanelRoot.Hide<UIPanel_Store>();
    }

    /// <summary>
    /// Runs each time the panel begins to show. It resets the premium radio, re-checks pending
    /// store purchases and decides again whether the arena currency bar is needed.
    /// </summary>
    void begineStore()
    {
        TopSubMenu.SetActive(false);

        // Guest accounts get a warning dialog, but the store still finishes opening behind it.
        if(GameOption.isGuestLogin)
        {
            UIPanel_Message_Confirm messageConfirm = PanelRoot.Show<UIPanel_Message_Confirm>();
            messageConfirm.ShowMessage(LocaleString.Find("System.Patch.State.GuestLoginWanning"));
        }

        // The premium tab is hidden on every show, and the tab row gets the same -170 x offset
        // that ClosePremiumTab applies.
        decoPremium.SetActive(false);
        Radio_Premium.gameObject.SetActive(false);
        TabRoot.transform.localPosition = new Vector3(-170.0f, TabRoot.transform.localPosition.y, TabRoot.transform.localPosition.z);

        // CheckPurchasedItem yields nothing before its check, so the pending purchase check
        // completes within this call.
        StartCoroutine(CheckPurchasedItem());

        // The coin labels are filled here at once, so they are not blank until Update's first
        // two-second tick.
        if (RootScript.Get<UIEventReceiver_SelectCharState>().IsArenaNetOpen || RootScript.Get<UIEventReceiver_SelectCharState>().IsArenaOpen)
        {
            TopSubMenu.SetActive(true);
            Refresh_coin();

        }
    }

    /// <summary>
    /// Seconds accumulated since the last coin refresh made by Update.
    /// </summary>
    float           deltaTime       = 0.0f;
    /// <summary>
    /// Calls Refresh_coin roughly every two seconds. deltaTime is reset to zero rather than reduced
    /// by 2, so the overshoot is dropped: after 2.03 s the next count starts at 0, not 0.03.
    /// </summary>
    void Update()
    {
        deltaTime += Time.deltaTime;

        if (2.0f <= deltaTime)
        {
            deltaTime = 0;
            Refresh_coin();
        }
    }

    /// <summary>
    /// Does nothing unless an arena flag is set. Gem, gold and honor use the n0 format, which
    /// groups thousands and shows no decimals, so 1234567 appears as 1,234,567 under an English
    /// culture. Stamina and friendship are printed as plain integers.
    /// </summary>
    public void Refresh_coin()
    {
        if (RootScript.Get<UIEventReceiver_SelectCharState>().IsArenaNetOpen || RootScript.Get<UIEventReceiver_SelectCharState>().IsArenaOpen)
        {
            // The stamina label shows the Current value of the Mission play coin.
            label_UserStamina.text = Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission).Current.ToString();
            label_UserGem.text = string.Format("{0:n0}", Player_Info.instance.Gem);
            label_UserGold.text = string.Format("{0:n0}", Player_Info.instance.Gold);
            label_UserHonor.text = string.Format("{0:n0}", Player_Info.instance.Honor_point);
            label_UserFriendship.text = Player_Info.instance.Friendship_point.ToString();
        }
    }

    /// <summary>
    /// Unlike the other tabs, premium always rebuilds. It deletes every existing widget, loads the
    /// package list if it is empty, then creates one widget per package, leaving out entries whose
    /// cash_type is G.
    /// </summary>
    private IEnumerator Coroutine_Refresh_PremiumTab()
    {
        yield return StartCoroutine(Coroutine_DeleteAllPremiumTabList());

        if (ShopManager.instance.PremiumInfoList.Count == 0)
            yield return StartCoroutine(ShopManager.instance.Coroutine_CreatePremiumInfoList());

        // widgetsAreStatic is switched off while children are added and restored to its previous
        // value afterwards, so the NGUI panel processes the new widgets. Every tab build and
        // delete in this class uses the same bracket.
        UIPanel panel = NGUITools.FindInParents<UIPanel>(Shop_Premium_DragPanel.gameObject);
        var widgetsAreStatic    = panel.widgetsAreStatic;
        panel.widgetsAreStatic  = false;
        GameObject          itemInfo    = null;
        int nameCount = 0;
        // Sold-out packages are all named 99, while other packages get two-digit sequence names.
        // For packages A, B (sold out) and C the names are 00, 99 and 01, so the sorted grid shows
        // A, C, B, putting every sold-out package last.
        int soldOutIndex = 99;

        foreach (PackageItemInfo item in ShopManager.instance.PremiumInfoList)
        {
            // Packages with cash_type G never appear in this tab. BuyPremium acts only on
            // cash_type C.
            if (item.cash_type == "G")
                continue;

            itemInfo = NGUITools.AddChild(Shop_Premium_Grid, Shop_Premium_Prefab);
            // The package is assigned before UpdateInfo, and IsSoldOut is read only after both
            // have run, so the widget's sold-out state is taken from the updated widget.
            itemInfo.GetComponent<UIPremium_ShopItem>().packageItemInfo    = item;
            itemInfo.GetComponent<UIPremium_ShopItem>().UpdateInfo();

            if (itemInfo.GetComponent<UIPremium_ShopItem>().IsSoldOut)
            {
                itemInfo.name = soldOutIndex.ToString();
            }
            else
            {
                itemInfo.name = (nameCount++).ToString("D2");
            }
        }

        // Layout runs in three steps: reset the scroll position, reorder the children, then
        // refresh the panel so the new layout is drawn.
        Shop_Premium_DragPanel.ResetPosition();

        // sorted makes Reposition order children by name, which the 00/99 naming depends on.
        Shop_Premium_Grid.GetComponent<UIGrid>().sorted = true;
        Shop_Premium_Grid.GetComponent<UIGrid>().Reposition();
        panel.Refresh();

        panel.widgetsAreStatic  = widgetsAreStatic;
    }

    /// <summary>
    /// Destroys every premium widget immediately, so the rebuild that follows starts from an empty
    /// grid. Returns at once when the grid has no children.
    /// </summary>
    private IEnumerator Coroutine_DeleteAllPremiumTabList()
    {
        int childCount  = Shop_Premium_Grid.transform.childCount;
        if (childCount <= 0)
            yield break;

        UIPanel panel   = NGUITools.FindInParents<UIPanel>(Shop_Premium_DragPanel.gameObject);

        var widgetsAreStatic    = panel.widgetsAreStatic;
        panel.widgetsAreStatic  = false;

        // Walks from the last child down, because DestroyImmediate removes a child at once and
        // would shift the indices of later children in a forward loop.
        for (int i = childCount - 1; i >= 0; i--)
        {
            Transform childTransform = Shop_Premium_Grid.transform.GetChild(i);
            if (childTransform == null)
                continue;

            GameObject child = childTransform.gameObject;
            if (child == null)
                continue;

            NGUITools.DestroyImmediate(child);
        }
        // Detaches any children still left under the grid after the loop.
        Shop_Premium_Grid.transform.DetachChildren();

        panel.widgetsAreStatic  = widgetsAreStatic;
    }

    /// <summary>
    /// Starts the full delete-and-rebuild of the premium grid, the same work OnClick_Radio_Premium
    /// does after showing the tab.
    /// </summary>
    public void Refresh_Premium_Tab()
    {
        StartCoroutine(Coroutine_Refresh_PremiumTab());
    }


    /// <summary>
    /// Builds the hero gacha grid once. If the grid already has children, only the scroll position
    /// is reset, so list changes after the first build reach the screen only through
    /// RefreshGachaHeroTab's per-widget UpdateInfo.
    /// </summary>
    private IEnumerator Coroutine_Refresh_HeroGachaTab()
    {
        if (0 < Shop_Hero_Grid.transform.childCount)
        {
            Shop_Hero_DragPanel.ResetPosition();
            yield break;
        }

        // ShopManager is asked for the list only when it is empty. If it is still empty after
        // loading, the loop adds nothing and an empty grid is laid out.
        if (ShopManager.instance.HeroGachaInfoList.Count == 0)
            yield return StartCoroutine(ShopManager.instance.Coroutine_CreateHeroGachaInfoList());

        UIPanel panel               = NGUITools.FindInParents<UIPanel>(Shop_Hero_DragPanel.gameObject);
        var     widgetsAreStatic    = panel.widgetsAreStatic;
        panel.widgetsAreStatic      = false;
        GameObject          itemInfo = null;

        foreach (ShopItemInfo item in ShopManager.instance.HeroGachaInfoList)
        {
            itemInfo = NGUITools.AddChild(Shop_Hero_Grid, Shop_Hero_Prefab);
            itemInfo.GetComponent<UIGachaHero_ShopItem>().shopItemInfo      = item;
            itemInfo.GetComponent<UIGachaHero_ShopItem>().UpdateInfo();
        }

        Shop_Hero_DragPanel.ResetPosition();

        Shop_Hero_Grid.GetComponent<UIGrid>().Reposition();
        panel.Refresh();

        panel.widgetsAreStatic      = widgetsAreStatic;
    }
    /// <summary>
    /// Builds the rune tab once, from two ShopManager lists. Each list is loaded on its own when
    /// empty, so one can be fetched while the other is reused.
    /// </summary>
    private IEnumerator Coroutine_Refresh_RuneGachaTab()
    {
        // NOTE: 로컬라이징 세팅때문에 룬뽑기,장비뽑기 버튼이 섞이는 문제 수정.
        // 문제가 발생한 이유는 찾지 못했음;
        if (0 < Shop_Rune_Grid.transform.childCount)
        {
            Shop_Rune_DragPanel.ResetPosition();
            yield break;
        }
        if (ShopManager.instance.RuneGachaInfoList.Count == 0)
            yield return StartCoroutine(ShopManager.instance.Coroutine_CreateRuneGachaInfoList());
        if (ShopManager.instance.EquipItemList.Count == 0)
            yield return StartCoroutine(ShopManager.instance.Coroutine_CreateEquipItemGachaInfoList());

        UIPanel panel               = NGUITools.FindInParents<UIPanel>(Shop_Rune_DragPanel.gameObject);
        var     widgetsAreStatic    = panel.widgetsAreStatic;
        panel.widgetsAreStatic      = false;
        GameObject itemInfo = null;

        // Equipment entries are added before rune entries, both into the same grid and with the
        // same widget prefab.
        foreach (ShopItemInfo item in ShopManager.instance.EquipItemList)
        {
            itemInfo = NGUITools.AddChild(Shop_Rune_Grid, Shop_Rune_Prefab);
            itemInfo.GetComponent<UIGachaRune_ShopItem>().shopItemInfo      = item;
            itemInfo.GetComponent<UIGachaRune_ShopItem>().UpdateInfo();
        }
        foreach (ShopItemInfo item in ShopManager.instance.RuneGachaInfoList)
        {
            itemInfo = NGUITools.AddChild(Shop_Rune_Grid, Shop_Rune_Prefab);
            itemInfo.GetComponent<UIGachaRune_ShopItem>().shopItemInfo      = item;
            itemInfo.GetComponent<UIGachaRune_ShopItem>().UpdateInfo();
        }

        Shop_Rune_DragPanel.ResetPosition();

        Shop_Rune_Grid.GetComponent<UIGrid>().Reposition();
        panel.Refresh();

        panel.widgetsAreStatic      = widgetsAreStatic;
    }

    /// <summary>
    /// Builds the function item tab once. The two inventory-extension types are left out of the
    /// list here.
    /// </summary>
    private IEnumerator Coroutine_Refresh_FunctionItemTab()
    {
        if (0 < Shop_Function_Grid.transform.childCount)
        {
            Shop_Function_DragPanel.ResetPosition();
            yield break;
        }

        if (ShopManager.instance.FunctionItemInfoList.Count == 0)
            yield return StartCoroutine(ShopManager.instance.Coroutine_CreateFunctionItemInfoList());

        UIPanel panel               = NGUITools.FindInParents<UIPanel>(Shop_Function_DragPanel.gameObject);
        var     widgetsAreStatic    = panel.widgetsAreStatic;
        panel.widgetsAreStatic      = false;
        GameObject          itemInfo = null;

        // Entries are added in list order, minus the skipped extension types. For example, a list
        // of stamina, inventory extension and EXP potion yields two widgets.
        foreach (ShopItemInfo item in ShopManager.instance.FunctionItemInfoList)
        {
            if (item.Type == ShopItem.eType.ExtendInven ||
                item.Type == ShopItem.eType.ExtendEquipItemInven)
                continue;
            itemInfo = NGUITools.AddChild(Shop_Function_Grid, Shop_Function_Prefab);
            itemInfo.GetComponent<UIFunction_ShopItem>().shopItemInfo       = item;
            itemInfo.GetComponent<UIFunction_ShopItem>().UpdateInfo();
        }

        Shop_Function_DragPanel.ResetPosition();
        // 순서 바뀌었다는 정보 반영
        Shop_Function_Grid.GetComponent<UIGrid>().Reposition();
        panel.Refresh();

        panel.widgetsAreStatic      = widgetsAreStatic;
    }

    /// <summary>
    /// Same build-once pattern as the hero tab, using GoldInfoList and UIGold_ShopItem widgets.
    /// </summary>
    private IEnumerator Coroutine_Refresh_GoldTab()
    {
        if (0 < Shop_Gold_Grid.transform.childCount)
        {
            Shop_Gold_DragPanel.ResetPosition();
            yield break;
        }

        if (ShopManager.instance.GoldInfoList.Count == 0)
            yield return StartCoroutine(ShopManager.instance.Coroutine_CreateGoldInfoList());

        UIPanel panel               = NGUITools.FindInParents<UIPanel>(Shop_Gold_DragPanel.gameObject);
        var     widgetsAreStatic    = panel.widgetsAreStatic;
        panel.widgetsAreStatic      = false;
        GameObject          itemInfo = null;

        foreach (ShopItemInfo item in ShopManager.instance.GoldInfoList)
        {
            itemInfo = NGUITools.AddChild(Shop_Gold_Grid, Shop_Gold_Prefab);
            itemInfo.GetComponent<UIGold_ShopItem>().shopItemInfo   = item;
            itemInfo.GetComponent<UIGold_ShopItem>().UpdateInfo();
        }

        Shop_Gold_DragPanel.ResetPosition();

        Shop_Gold_Grid.GetComponent<UIGrid>().Reposition();
        panel.Refresh();

        panel.widgetsAreStatic      = widgetsAreStatic;
    }

    /// <summary>
    /// Same build-once pattern, using GemInfoList and UIGem_ShopItem widgets.
    /// </summary>
    private IEnumerator Coroutine_Refresh_GemTab()
    {
        if (0 < Shop_Gem_Grid.transform.childCount)
        {
            Shop_Gem_DragPanel.ResetPosition();
            yield break;
        }

        if (ShopManager.instance.GemInfoList.Count == 0)
            yield return StartCoroutine(ShopManager.instance.Coroutine_CreateGemInfoList());

        UIPanel panel               = NGUITools.FindInParents<UIPanel>(Shop_Gem_DragPanel.gameObject);
        var     widgetsAreStatic    = panel.widgetsAreStatic;
        panel.widgetsAreStatic      = false;
        GameObject          itemInfo = null;

        foreach (ShopItemInfo item in ShopManager.instance.GemInfoList)
        {
            itemInfo = NGUITools.AddChild(Shop_Gem_Grid, Shop_Gem_Prefab);
            itemInfo.GetComponent<UIGem_ShopItem>().shopItemInfo    = item;
            itemInfo.GetComponent<UIGem_ShopItem>().UpdateInfo();
        }

        Shop_Gem_DragPanel.ResetPosition();

        Shop_Gem_Grid.GetComponent<UIGrid>().Reposition();
        panel.Refresh();

        panel.widgetsAreStatic      = widgetsAreStatic;
    }


    /// <summary>
    /// Build-once pattern for the dimension shop, which also refreshes the dimension stone label
    /// after a real build. The early return for an existing grid leaves the label as it is, and the
    /// dimension purchase coroutines call Refresh_DimensionTab themselves.
    /// </summary>
    private IEnumerator Coroutine_Refresh_DimensionTab()
    {
        if (0 < Shop_Dimension_Grid.transform.childCount)
        {
            Shop_Dimension_DragPanel.ResetPosition();
            yield break;
        }

        if (ShopManager.instance.DimensionShopList.Count == 0)
            yield return StartCoroutine(ShopManager.instance.Coroutine_CreateDimensionInfoList());

        UIPanel panel = NGUITools.FindInParents<UIPanel>(Shop_Dimension_DragPanel.gameObject);
        var widgetsAreStatic        = panel.widgetsAreStatic;
        panel.widgetsAreStatic      = false;
        GameObject itemInfo         = null;

        foreach (ShopItemInfo item in ShopManager.instance.DimensionShopList)
        {
            itemInfo = NGUITools.AddChild(Shop_Dimension_Grid, Shop_Dimension_Prefab);
            itemInfo.GetComponent<UIDimension_ShopItem>().shopItemInfo = item;
            itemInfo.GetComponent<UIDimension_ShopItem>().UpdateInfo();
        }

        Shop_Dimension_DragPanel.ResetPosition();

        Shop_Dimension_Grid.GetComponent<UIGrid>().Reposition();
        panel.Refresh();

        panel.widgetsAreStatic = widgetsAreStatic;

        Refresh_DimensionTab();
    }

    /// <summary>
    /// Writes the soul stone count with the #,0 format: 12345 becomes 12,345 and 0 stays 0. It then
    /// sets the description's x to minus the text width (relativeSize.x times the font size) minus
    /// descWidth, keeping its y and z, so the description moves as the number of digits changes.
    /// </summary>
    public void Refresh_SoulStoneTab()
    {
        label_SoulStone.text            = Player_Info.instance.SoulStone.ToString("#,0");
        float labelWidth    = label_SoulStone.relativeSize.x * label_SoulStone.font.size;
        float descWidth     = label_SoulStoneDesc.transform.localScale.x * label_SoulStoneDesc.transform.localScale.x;
        Vector3 descPosition = label_SoulStoneDesc.transform.localPosition;
        label_SoulStoneDesc.transform.localPosition = new Vector3(labelWidth * -1.0f - descWidth, descPosition.y, descPosition.z);
    }

    /// <summary>
    /// Same text format and positioning rule as Refresh_SoulStoneTab, applied to the dimension
    /// stone count and its description.
    /// </summary>
    public void Refresh_DimensionTab()
    {
        label_Dimension.text = Player_Info.instance.DimensionStone.ToString("#,0");
        float labelWidth    = label_Dimension.relativeSize.x * label_Dimension.font.size;
        float descWidth     = label_DimensionDesc.transform.localScale.x * label_DimensionDesc.transform.localScale.x;
        Vector3 descPosition = label_DimensionDesc.transform.localPosition;
        label_DimensionDesc.transform.localPosition = new Vector3(labelWidth * -1.0f - descWidth, descPosition.y, descPosition.z);
    }

    /// <summary>
    /// Forces a full rebuild of the soul stone list from outside, instead of the build-once
    /// behaviour the radio handler gets.
    /// </summary>
    public void Refresh_SoulStoneList()
    {
        StartCoroutine(Coroutine_LoadSoulStone());
    }

    /// <summary>
    /// Deletion and rebuild run one after the other as RootScript coroutines inside a
    /// UISyncLoadingLocker. The using block ends only after the rebuild coroutine has finished.
    /// </summary>
    private IEnumerator Coroutine_LoadSoulStone()
    {
        using (new UISyncLoadingLocker())
        {
            yield return RootScript.StartRootCoroutine(Coroutine_DeleteAllSoulStoneTab());
            yield return RootScript.StartRootCoroutine(Coroutine_Refresh_SoulStoneTab());
        }
    }

    /// <summary>
    /// Same reverse-order immediate deletion as the premium grid. Without it,
    /// Coroutine_Refresh_SoulStoneTab would see existing children and skip the rebuild.
    /// </summary>
    private IEnumerator Coroutine_DeleteAllSoulStoneTab()
    {
        int childCount = Shop_SoulStone_Grid.transform.childCount;
        if (childCount <= 0)
            yield break;

        UIPanel panel = NGUITools.FindInParents<UIPanel>(Shop_SoulStone_DragPanel.gameObject);

        var widgetsAreStatic        = panel.widgetsAreStatic;
        panel.widgetsAreStatic      = false;

        for (int i = childCount - 1; i >= 0; i--)
        {
            Transform childTransform = Shop_SoulStone_Grid.transform.GetChild(i);
            if (childTransform == null)
                continue;

            GameObject child = childTransform.gameObject;
            if (child == null)
                continue;

            NGUITools.DestroyImmediate(child);
        }

        Shop_SoulStone_Grid.transform.DetachChildren();
        panel.widgetsAreStatic      = widgetsAreStatic;
    }

    /// <summary>
    /// Reloads the list when it is empty or when ShopManager.NeedRefreshSoulStone is set. The grid
    /// itself is rebuilt only when it has no children, so a forced refresh must delete first, as
    /// Coroutine_LoadSoulStone does.
    /// </summary>
    private IEnumerator Coroutine_Refresh_SoulStoneTab()
    {
        if (0 < Shop_SoulStone_Grid.transform.childCount)
        {
            Shop_SoulStone_DragPanel.ResetPosition();
            yield break;
        }

        if (ShopManager.instance.StoreSoulStoneHeroList.Count == 0
            || ShopManager.instance.NeedRefreshSoulStone)
        {
            yield return StartCoroutine(ShopManager.instance.Coroutine_CreateSoulStoneHeroList());
        }

        UIPanel panel               = NGUITools.FindInParents<UIPanel>(Shop_SoulStone_DragPanel.gameObject);
        var widgetsAreStatic        = panel.widgetsAreStatic;
        panel.widgetsAreStatic      = false;
        GameObject itemInfo         = null;

        foreach (Store_SoulStoneHeroList item in ShopManager.instance.StoreSoulStoneHeroList)
        {
            itemInfo = NGUITools.AddChild(Shop_SoulStone_Grid, Shop_SoulStone_Prefab);
            itemInfo.GetComponent<UIItem_SoulStoneShop>().storeSoulStoneHeroList = item;
            itemInfo.GetComponent<UIItem_SoulStoneShop>().UpdateInfo();
        }

        Shop_SoulStone_DragPanel.ResetPosition();

        Shop_SoulStone_Grid.GetComponent<UIGrid>().Reposition();
        panel.Refresh();
        panel.widgetsAreStatic = widgetsAreStatic;

        // The soul stone label is refreshed only after a real build. The early return above skips
        // it.
        Refresh_SoulStoneTab();
    }

    /// <summary>
    /// Tells ShopManager the premium tab is off, hides its radio and decoration, and shifts the tab
    /// row. It then moves the selection to the hero tab by checking that radio through
    /// UpdateTabState.
    /// </summary>
    void ClosePremiumTab()
    {
        ShopManager.instance.IsShowPremiumTab = false;

        decoPremium.SetActive(false);
        Radio_Premium.gameObject.SetActive(false);
        TabRoot.transform.localPosition = new Vector3(-170.0f, TabRoot.transform.localPosition.y, TabRoot.transform.localPosition.z);
        m_CurrentTabState = eTabState.eHero;
        UpdateTabState();
    }

    /// <summary>
    /// Asks the Google Play service for in-app purchases that are still pending. If there are any,
    /// a confirm dialog is shown, and recording starts when that dialog finishes hiding.
    /// </summary>
    IEnumerator CheckPurchasedItem()
    {
        GooglePurchaseTemplate[] purchased = MarketService.instance.googlePlay.CheckRemainInAppPurchased();
        if (0 < purchased.Length)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Shop.PurchasedRemain", null);
            // The callback is set on the confirm panel's UIShowHidePanelAlphaScale, so recording
            // starts after the dialog is dismissed, not when it opens.
            PanelRoot.Get<UIPanel_Message_Confirm>().gameObject.GetComponent<UIShowHidePanelAlphaScale>().onHideFinished = OnPurchasedItemConsumeOk;
        }

        yield break;
    }

    /// <summary>
    /// Queries the pending purchases again instead of reusing the earlier result. Only the first
    /// pending purchase is recorded per call, and the last argument is always an empty string.
    /// </summary>
    void OnPurchasedItemConsumeOk()
    {
        GooglePurchaseTemplate[] purchaseDatas = MarketService.instance.googlePlay.CheckRemainInAppPurchased();
        if (0 < purchaseDatas.Length)
        {
            StartCoroutine(ShopManager.instance.OnPurchasedRecord_Google(
                purchaseDatas[0].SKU, 
                purchaseDatas[0].developerPayload, 
                purchaseDatas[0].orderId, 
                purchaseDatas[0].purchaseData, 
                purchaseDatas[0].signature, 
                string.Empty));
        }
    }

    /// <summary>
    /// Activates exactly one of the eight shop roots and records the state. The radios are left
    /// untouched, so the radio handlers are the only callers here.
    /// </summary>
    void showTab(eTabState tabState)
    {
        Shop_Premium    .SetActive(tabState == eTabState.ePremium);
        Shop_Gem        .SetActive(tabState == eTabState.eGem);
        Shop_Rune       .SetActive(tabState == eTabState.eRune);
        Shop_Gold       .SetActive(tabState == eTabState.eGold);
        Shop_Function   .SetActive(tabState == eTabState.eFunction);
        Shop_Hero       .SetActive(tabState == eTabState.eHero);
        Shop_SoulStone  .SetActive(tabState == eTabState.eSoulStone);
        Shop_Dimension   .SetActive(tabState == eTabState.eDimension);

        m_CurrentTabState = tabState;
    }

    /// <summary>
    /// The call with isActive false is ignored, so each handler acts only for its newly checked
    /// radio. It shows its root and then starts that tab's build coroutine.
    /// </summary>
    void OnClick_Radio_Premium(bool isActive)
    {
        if (false == isActive) return;

        showTab(eTabState.ePremium);
        // Premium is the one tab whose radio always triggers a full delete-and-rebuild of its
        // grid.
        StartCoroutine(Coroutine_Refresh_PremiumTab());
    }

    void OnClick_Radio_Hero(bool isActive)
    {
        if (false == isActive) return;

        showTab(eTabState.eHero);
        StartCoroutine(Coroutine_Refresh_HeroGachaTab());
    }

    void OnClick_Radio_Function(bool isActive)
    {
        if (false == isActive) return;

        showTab(eTabState.eFunction);
        StartCoroutine(Coroutine_Refresh_FunctionItemTab());
    }

    void OnClick_Radio_Gold(bool isActive)
    {
        if (false == isActive) return;

        showTab(eTabState.eGold);
        StartCoroutine(Coroutine_Refresh_GoldTab());
    }

    void OnClick_Radio_Gem(bool isActive)
    {
        if (false == isActive) return;

        showTab(eTabState.eGem);
        StartCoroutine(Coroutine_Refresh_GemTab());
    }

    void OnClick_Radio_Rune(bool isActive)
    {
        if (false == isActive) return;

        showTab(eTabState.eRune);
        StartCoroutine(Coroutine_Refresh_RuneGachaTab());
    }

    void OnClick_Radio_SoulStone(bool isActive)
    {
        if (false == isActive) return;

        showTab(eTabState.eSoulStone);
        // Takes the build-once path, so an already built soul stone grid is only rescrolled here.
        // Refresh_SoulStoneList is the forced rebuild.
        StartCoroutine(Coroutine_Refresh_SoulStoneTab());
    }

    void OnClick_Radio_Dimension(bool isActive)
    {
        if (false == isActive) return;

        showTab(eTabState.eDimension);
        StartCoroutine(Coroutine_Refresh_DimensionTab());
    }


    /// <summary>
    /// Changes tab by checking the radio instead of calling showTab. This method is also the yes/no
    /// callback for every gem-shortage prompt in this class.
    /// </summary>
    public void OnOpenGemShop()
    {
        Radio_Gem.isChecked = true;
    }

    /// <summary>
    /// Gold counterpart, used as the callback when a gold hero draw is short of gold.
    /// </summary>
    public void OnOpenGoldShop()
    {
        Radio_Gold.isChecked = true;
    }

    public void OnOpen_SoulStoneShop()
    {
        Radio_SoulStone.isChecked = true;
    }

    public void Gacha_Hero_OneMore()
    {
        if (m_ShopItemInfo == null)
            return;
    }

    /// <summary>
    /// Entry point from a hero gacha widget. After the touch lock and a hero slot check, the item
    /// type decides the currency check, the price shown and the dialog's OK callback. A quantity
    /// above 1 leads to GachaHero_Gem_10_OK, and a single draw goes to a single-draw callback.
    /// </summary>
    public void Gacha_Hero(ShopItemInfo i_itemInfo)
    {
        // If the touch lock can't be taken, the call returns before anything is stored or any
        // dialog opens.
        if (false == UITouchBlocker.TryLock(0.4f))
            return;

        // Stored before any check, so even a rejected purchase replaces the item that a later OK
        // callback would read.
        m_ShopItemInfo = i_itemInfo;

        // Counts slots as if the draw had already happened. With 45 heroes, 50 slots and an
        // 11-hero item, 56 > 50, so the shortage dialog opens and its OK leads to the hero
        // inventory extension.
        int totalCount = Player_Info.instance.HeroList.Count + m_ShopItemInfo.Quantity;

        if (Player_Info.instance.HeroSlotCount < totalCount)
        {
            UIPanel_Message_Confirm msg = PanelRoot.Show<UIPanel_Message_Confirm>();
            msg.ShowMessage(LocaleString.Find("Shop.InvenShortage"), OnOpenExtendHeroInven);
            return;
        }

        switch (m_ShopItemInfo.Type)
        {
            // The three lucky box types reach the break without opening any dialog.
            case ShopItem.eType.PremiumLuckyBoxNormal:
            case ShopItem.eType.PremiumLuckyBoxRare:
            case ShopItem.eType.PremiumLuckyBoxUnique:
                break;
            case ShopItem.eType.TopHero:
                {
                    // A quantity above 1 selects the multi-draw discount buff and the 10 callback.
                    // The buff is looked up once for the balance check and again to build the
                    // message.
                    if (1 < m_ShopItemInfo.Quantity)
                    {
                        {
                            BuffInfo buffInfo = Player_Info.instance.Buff_UI_Mgr.FindShopBuffInfo(BuffInfo.FunctionType.TopHeroBuyDiscount11Peice);
                            if (buffInfo != null)
                            {
                                // buff_value_1 is treated as a percentage of Price: Price 3000
                                // with value 10 gives (3000 / 100) * 10 = 300 off, so 2700 gems
                                // must be held.
                                int hasGemDiscount = (int)((m_ShopItemInfo.Price / 100.0f) * buffInfo.buff_value_1);
                                int salePrice = m_ShopItemInfo.Price - hasGemDiscount;

                                
                                if (Player_Info.instance.Gem < salePrice)
                                {
                                    PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop);
                                    return;
                                }
                            }
                            else if(Player_Info.instance.Gem < m_ShopItemInfo.Price) //11뽑할 수있는 보석이 있는지 확인
                            {
                                PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop);
                                
                                return;
                            }
                        }

                        // The message starts with the list price and is rebuilt with the sale
                        // price below when a buff exists.
                        string priceText    = string.Format("{0:#,0}", m_ShopItemInfo.Price);
                        string message      = string.Format(LocaleString.Find("Shop.HeroGemSummons"), priceText, m_ShopItemInfo.Quantity);

                        {
                            BuffInfo buffInfo = Player_Info.instance.Buff_UI_Mgr.FindShopBuffInfo(BuffInfo.FunctionType.TopHeroBuyDiscount11Peice);
                            if (buffInfo != null)
                            {
                                //이미 할인 받을 수 있는 상태입니다.
                                int hasGemDiscount = (int)((m_ShopItemInfo.Price / 100.0f) * buffInfo.buff_value_1);
                                int salePrice = m_ShopItemInfo.Price - hasGemDiscount;

                                priceText = string.Format("{0:#,0}", salePrice);
                                message = string.Format(LocaleString.Find("Shop.HeroGemSummons"), priceText, m_ShopItemInfo.Quantity);

                                // The discounted amount is both shown in the text and passed to
                                // the dialog, so the gem figure the dialog shows matches the
                                // balance check above.
                                PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage(message, salePrice, GachaHero_Gem_10_OK);
                            }
                            else
                            {
                                PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage(message, m_ShopItemInfo.Price, GachaHero_Gem_10_OK);
                            }
                        }
                    }
                    else
                    {
                        {
                            // The single-draw branch uses the 1-piece buff and the single gem
                            // callback, with the same integer discount.
                            BuffInfo buffInfo = Player_Info.instance.Buff_UI_Mgr.FindShopBuffInfo(BuffInfo.FunctionType.TopHeroBuyDiscount1Peice);
                            if (buffInfo != null)
                            {
                                //이미 할인 받을 수 있는 상태입니다.
                                int hasGemDiscount = (int)((m_ShopItemInfo.Price / 100.0f) * buffInfo.buff_value_1);
                                int salePrice = m_ShopItemInfo.Price - hasGemDiscount;
                                if (Player_Info.instance.Gem < salePrice)
                                {
                                    PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop);
                                    return;
                                }
                            }
                            else if (Player_Info.instance.Gem < m_ShopItemInfo.Price) //11뽑할 수있는 보석이 있는지 확인
                            {
                                PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop);

                                return;
                            }
                        }

                        string priceText = string.Format("{0:#,0}", m_ShopItemInfo.Price);
                        string message = string.Format(LocaleString.Find("Shop.HeroGemSummons"), priceText, m_ShopItemInfo.Quantity);

                        {
                            BuffInfo buffInfo = Player_Info.instance.Buff_UI_Mgr.FindShopBuffInfo(BuffInfo.FunctionType.TopHeroBuyDiscount1Peice);
                            if (buffInfo != null)
                            {
                                //이미 할인 받을 수 있는 상태입니다.
                                int hasGemDiscount = (int)((m_ShopItemInfo.Price / 100.0f) * buffInfo.buff_value_1);
                                int salePrice = m_ShopItemInfo.Price - hasGemDiscount;

                                priceText = string.Format("{0:#,0}", salePrice);
                                message = string.Format(LocaleString.Find("Shop.HeroGemSummons"), priceText, m_ShopItemInfo.Quantity);

                                PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage(message, salePrice, GachaHero_Gem_OK);
                            }
                            else
                            {
                                PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage(message, m_ShopItemInfo.Price, GachaHero_Gem_OK);
                            }
                        }
                    }
                }
                break;
            // Same flow as TopHero, using the _2 variants of the discount buffs.
            case ShopItem.eType.TopHero2:
                if (1 < m_ShopItemInfo.Quantity)    
                {
                    {
                        BuffInfo buffInfo = Player_Info.instance.Buff_UI_Mgr.FindShopBuffInfo(BuffInfo.FunctionType.TopHeroBuyDiscount11Peice_2);
                        if (buffInfo != null)
                        {
                            int hasGemDiscount = (int)((m_ShopItemInfo.Price / 100.0f) * buffInfo.buff_value_1);
                            int salePrice = m_ShopItemInfo.Price - hasGemDiscount;


                            if (Player_Info.instance.Gem < salePrice)
                            {
                                PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop);
                                return;
                            }
                        }
                        else if (Player_Info.instance.Gem < m_ShopItemInfo.Price) //11뽑할 수있는 보석이 있는지 확인
                        {
                            PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop);

                            return;
                        }
                    }

                    string priceText = string.Format("{0:#,0}", m_ShopItemInfo.Price);
                    string message = string.Format(LocaleString.Find("Shop.HeroGemSummons"), priceText, m_ShopItemInfo.Quantity);

                    {
                        BuffInfo buffInfo = Player_Info.instance.Buff_UI_Mgr.FindShopBuffInfo(BuffInfo.FunctionType.TopHeroBuyDiscount11Peice_2);
                        if (buffInfo != null)
                        {
                            //이미 할인 받을 수 있는 상태입니다.
                            int hasGemDiscount = (int)((m_ShopItemInfo.Price / 100.0f) * buffInfo.buff_value_1);
                            int salePrice = m_ShopItemInfo.Price - hasGemDiscount;

                            priceText = string.Format("{0:#,0}", salePrice);
                            message = string.Format(LocaleString.Find("Shop.HeroGemSummons"), priceText, m_ShopItemInfo.Quantity);

                            PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage(message, salePrice, GachaHero_Gem_10_OK);
                        }
                        else
                        {
                            PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage(message, m_ShopItemInfo.Price, GachaHero_Gem_10_OK);
                        }
                    }
                }
                else
                {
                    {
                        BuffInfo buffInfo = Player_Info.instance.Buff_UI_Mgr.FindShopBuffInfo(BuffInfo.FunctionType.TopHeroBuyDiscount1Peice_2);
                        if (buffInfo != null)
                        {
                            //이미 할인 받을 수 있는 상태입니다.
                            int hasGemDiscount = (int)((m_ShopItemInfo.Price / 100.0f) * buffInfo.buff_value_1);
                            int salePrice = m_ShopItemInfo.Price - hasGemDiscount;
                            if (Player_Info.instance.Gem < salePrice)
                            {
                                PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop);
                                return;
                            }
                        }
                        else if (Player_Info.instance.Gem < m_ShopItemInfo.Price) //11뽑할 수있는 보석이 있는지 확인
                        {
                            PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop);

                            return;
                        }
                    }

                    string priceText = string.Format("{0:#,0}", m_ShopItemInfo.Price);
                    string message = string.Format(LocaleString.Find("Shop.HeroGemSummons"), priceText, m_ShopItemInfo.Quantity);

                    {
                        BuffInfo buffInfo = Player_Info.instance.Buff_UI_Mgr.FindShopBuffInfo(BuffInfo.FunctionType.TopHeroBuyDiscount1Peice_2);
                        if (buffInfo != null)
                        {
                            //이미 할인 받을 수 있는 상태입니다.
                            int hasGemDiscount = (int)((m_ShopItemInfo.Price / 100.0f) * buffInfo.buff_value_1);
                            int salePrice = m_ShopItemInfo.Price - hasGemDiscount;

                            priceText = string.Format("{0:#,0}", salePrice);
                            message = string.Format(LocaleString.Find("Shop.HeroGemSummons"), priceText, m_ShopItemInfo.Quantity);

                            PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage(message, salePrice, GachaHero_Gem_OK);
                        }
                        else
                        {
                            PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage(message, m_ShopItemInfo.Price, GachaHero_Gem_OK);
                        }
                    }
                }
                    break;
            // Same flow as TopHero, using the Character discount buffs.
            case ShopItem.eType.HighHero:
                {
                    if (1 < m_ShopItemInfo.Quantity)
                    {
                        {
                            BuffInfo buffInfo = Player_Info.instance.Buff_UI_Mgr.FindShopBuffInfo(BuffInfo.FunctionType.CharacterBuyDiscount11Peice);
                            if (buffInfo != null)
                            {
                                //이미 할인 받을 수 있는 상태입니다.
                                int hasGemDiscount = (int)((m_ShopItemInfo.Price / 100.0f) * buffInfo.buff_value_1);
                                int salePrice = (int)(m_ShopItemInfo.Price - hasGemDiscount);


                                if (Player_Info.instance.Gem < salePrice)
                                {
                                    UIPanel_Message_YesNo msg = PanelRoot.Show<UIPanel_Message_YesNo>();
                                    msg.ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop);
                                    return;
                                }
                            }
                            else if (Player_Info.instance.Gem < m_ShopItemInfo.Price) //11뽑할 수있는 보석이 있는지 확인
                            {
                                UIPanel_Message_YesNo msg = PanelRoot.Show<UIPanel_Message_YesNo>();
                                msg.ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop);
                                return;
                            }
                        }

                        string priceText    = string.Format("{0:#,0}", m_ShopItemInfo.Price);
                        string message      = string.Format(LocaleString.Find("Shop.HeroGemSummons"), priceText, m_ShopItemInfo.Quantity);

                        {
                            BuffInfo buffInfo = Player_Info.instance.Buff_UI_Mgr.FindShopBuffInfo(BuffInfo.FunctionType.CharacterBuyDiscount11Peice);
                            if (buffInfo != null)
                            {
                                //이미 할인 받을 수 있는 상태입니다.
                                int hasGemDiscount = (int)((m_ShopItemInfo.Price / 100.0f) * buffInfo.buff_value_1);
                                int salePrice = m_ShopItemInfo.Price - hasGemDiscount;

                                priceText = string.Format("{0:#,0}", salePrice);
                                message = string.Format(LocaleString.Find("Shop.HeroGemSummons"), priceText, m_ShopItemInfo.Quantity);

                                UIPanel_Message_YesNo_UseGem UsePanel = PanelRoot.Show<UIPanel_Message_YesNo_UseGem>();
                                UsePanel.ShowMessage(message, salePrice, GachaHero_Gem_10_OK);
                            }
                            else
                            {
                                UIPanel_Message_YesNo_UseGem UsePanel = PanelRoot.Show<UIPanel_Message_YesNo_UseGem>();
                                UsePanel.ShowMessage(message, m_ShopItemInfo.Price, GachaHero_Gem_10_OK);
                            }
                        }
                    }
                    else
                    {
                        {
                            BuffInfo buffInfo = Player_Info.instance.Buff_UI_Mgr.FindShopBuffInfo(BuffInfo.FunctionType.CharacterBuyDiscount1Peice);
                            if (buffInfo != null)
                            {
                                //이미 할인 받을 수 있는 상태입니다.
                                float hasGemDiscount = (float)((m_ShopItemInfo.Price / 100.0f) * buffInfo.buff_value_1);
                                int salePrice = (int)(m_ShopItemInfo.Price - hasGemDiscount);
                                if (Player_Info.instance.Gem < salePrice)
                                {
                                    UIPanel_Message_YesNo msg = PanelRoot.Show<UIPanel_Message_YesNo>();
                                    msg.ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop);
                                    return;
                                }
                            }
                            else if (Player_Info.instance.Gem < m_ShopItemInfo.Price) //11뽑할 수있는 보석이 있는지 확인
                            {
                                UIPanel_Message_YesNo msg = PanelRoot.Show<UIPanel_Message_YesNo>();
                                msg.ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop);
                                return;
                            }
                        }

                        string priceText = string.Format("{0:#,0}", m_ShopItemInfo.Price);
                        string message = string.Format(LocaleString.Find("Shop.HeroGemSummons"), priceText, m_ShopItemInfo.Quantity);

                        {
                            BuffInfo buffInfo = Player_Info.instance.Buff_UI_Mgr.FindShopBuffInfo(BuffInfo.FunctionType.CharacterBuyDiscount1Peice);
                            if (buffInfo != null)
                            {
                                //이미 할인 받을 수 있는 상태입니다.
                                float hasGemDiscount = (float)((m_ShopItemInfo.Price / 100.0f) * buffInfo.buff_value_1);
                                int salePrice = (int)(m_ShopItemInfo.Price - hasGemDiscount);

                                priceText = string.Format("{0:#,0}", salePrice);
                                message = string.Format(LocaleString.Find("Shop.HeroGemSummons"), priceText, m_ShopItemInfo.Quantity);

                                UIPanel_Message_YesNo_UseGem UsePanel = PanelRoot.Show<UIPanel_Message_YesNo_UseGem>();
                                UsePanel.ShowMessage(message, salePrice, GachaHero_Gem_OK);
                            }
                            else
                            {
                                UIPanel_Message_YesNo_UseGem UsePanel = PanelRoot.Show<UIPanel_Message_YesNo_UseGem>();
                                UsePanel.ShowMessage(message, m_ShopItemInfo.Price, GachaHero_Gem_OK);
                            }
                        }
                    }
                }
                break;
            case ShopItem.eType.NormalHero:
                // The currency is chosen by CashType. A NormalHero with any other cash type
                // reaches the break without a dialog. Multi-draws paid in gold also go to
                // GachaHero_Gem_10_OK, which runs the eleven-draw coroutine.
                if(ShopItem.eCashType.Gold == m_ShopItemInfo.CashType) // 골드
                {
                    if (Player_Info.instance.Gold < m_ShopItemInfo.Price) //뽑할 수있는 골드가 있는지 확인
                    {
                        UIPanel_Message_YesNo msg = PanelRoot.Show<UIPanel_Message_YesNo>();
                        msg.ShowMessage(LocaleString.Find("Shop.GoldShortageBuyOpenGoldShop"), OnOpenGoldShop);
                        return;
                    }

                    string priceText = string.Format("{0:#,0}", m_ShopItemInfo.Price);
                    string message = string.Format(LocaleString.Find("Shop.HeroGoldSummons"), priceText, m_ShopItemInfo.Quantity);

                    if (1 < m_ShopItemInfo.Quantity)
                    {
                        PanelRoot.Show<UIPanel_Message_YesNo_UseGoods>().ShowMessage(message, m_ShopItemInfo.Price, UIPanel_Message_YesNo_UseGoods.Type.eGold, GachaHero_Gem_10_OK);
                    }
                    else
                    {
                        PanelRoot.Show<UIPanel_Message_YesNo_UseGoods>().ShowMessage(message, m_ShopItemInfo.Price, UIPanel_Message_YesNo_UseGoods.Type.eGold, GachaHero_Gold_OK);
                    }
                }
                else if(ShopItem.eCashType.FriendsPt == m_ShopItemInfo.CashType) // 우호도
                {
                    // A friendship point shortage only shows a notice and offers no shop shortcut.
                    // A friendship draw always takes the single-draw callback.
                    if (Player_Info.instance.Friendship_point < m_ShopItemInfo.Price) //뽑할 수있는 우호도가 있는지 확인
                    {
                        UIPanel_Message_Confirm msg = PanelRoot.Show<UIPanel_Message_Confirm>();
                        msg.ShowMessage(LocaleString.Find("Shop.FriendShipPTShortage"));
                        return;
                    }

                    string priceText = string.Format("{0:#,0}", m_ShopItemInfo.Price);
                    string message = string.Format(LocaleString.Find("Shop.HeroFriendsPtSummons"), priceText, m_ShopItemInfo.Quantity);
                    PanelRoot.Show<UIPanel_Message_YesNo_UseGoods>().ShowMessage(message, m_ShopItemInfo.Price, UIPanel_Message_YesNo_UseGoods.Type.eFriendsPT, GachaHero_FriendsPt_OK);
                }
                break;
            // Event heroes use one buff whatever the quantity, and the OK always leads to the
            // single-draw path with the gem flag set.
            case ShopItem.eType.EventHero:
                {
                    BuffInfo buffInfo = Player_Info.instance.Buff_UI_Mgr.FindShopBuffInfo(BuffInfo.FunctionType.EventCharacterBuyDiscount1Peice);
                    if (buffInfo != null)
                    {
                        //이미 할인 받을 수 있는 상태입니다.
                        int hasGemDiscount = (int)((m_ShopItemInfo.Price / 100.0f) * buffInfo.buff_value_1);
                        int salePrice = m_ShopItemInfo.Price - hasGemDiscount;
                        if (Player_Info.instance.Gem < salePrice)
                        {
                            UIPanel_Message_YesNo msg = PanelRoot.Show<UIPanel_Message_YesNo>();
                            msg.ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop);
                            return;
                        }
                    }
                    else if (Player_Info.instance.Gem < m_ShopItemInfo.Price) //11뽑할 수있는 보석이 있는지 확인
                    {
                        UIPanel_Message_YesNo msg = PanelRoot.Show<UIPanel_Message_YesNo>();
                        msg.ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop);
                        return;
                    }
                }


                {
                    string priceText = string.Format("{0:#,0}", m_ShopItemInfo.Price);
                    string message = string.Format(LocaleString.Find("Shop.HeroGemSummonsEvent"), priceText, m_ShopItemInfo.Quantity);


                    BuffInfo buffInfo = Player_Info.instance.Buff_UI_Mgr.FindShopBuffInfo(BuffInfo.FunctionType.EventCharacterBuyDiscount1Peice);
                    if (buffInfo != null)
                    {
                        //이미 할인 받을 수 있는 상태입니다.
                        int hasGemDiscount = (int)((m_ShopItemInfo.Price / 100.0f) * buffInfo.buff_value_1);
                        int salePrice = m_ShopItemInfo.Price - hasGemDiscount;

                        priceText = string.Format("{0:#,0}", salePrice);
                        message = string.Format(LocaleString.Find("Shop.HeroGemSummonsEvent"), priceText, m_ShopItemInfo.Quantity);


                        PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage(message, salePrice, GachaHero_Gem_OK);
                    }
                    else
                    {
                        PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage(message, m_ShopItemInfo.Price, GachaHero_Gem_OK);
                    }
                }
                break;

            // Bought through the Google store by product id and shop type, with no in-game
            // currency check.
            case ShopItem.eType.TakkenHero:
            {
                    ShopManager.instance.Buy_Google(m_ShopItemInfo.StoreProductId, m_ShopItemInfo.shop_type);
                }
                break;

            default:
                break;
        }
    }


    /// <summary>
    /// Entry point for a free draw. It runs the same slot check as Gacha_Hero, then opens a yes/no
    /// dialog whose lambda captures st_type, so the type reaches GachaHero_FreeChance_OK without
    /// being stored in a field.
    /// </summary>
    public void Gacha_Hero_FreeChance(ShopItemInfo i_itemInfo, string st_type)
    {
        if (false == UITouchBlocker.TryLock(0.4f))
            return;

        m_ShopItemInfo = i_itemInfo;
        int totalCount = Player_Info.instance.HeroList.Count + m_ShopItemInfo.Quantity;

        if (Player_Info.instance.HeroSlotCount < totalCount)
        {
            UIPanel_Message_Confirm msg = PanelRoot.Show<UIPanel_Message_Confirm>();
            msg.ShowMessage(LocaleString.Find("Shop.InvenShortage"), OnOpenExtendHeroInven);
            return;
        }

        UIPanel_Message_YesNo msgYesNo = PanelRoot.Show<UIPanel_Message_YesNo>();
        msgYesNo.ShowMessage(LocaleString.Find("Shop.GachaHero.isUseFreeChance"), ()=> GachaHero_FreeChance_OK(st_type));
    }

    void OnOpenExtendHeroInven()
    {
        ShopManager.instance.OnOpenExtendHeroInven();
    }

    void OnOpenExtendEquipItemInven()
    {
        ShopManager.instance.OnOpenExtendEquipItemInven();
    }


    /// <summary>
    /// The three single-draw callbacks differ only in which currency flag they set. Of the three,
    /// only the gem flag is forwarded to ShopManager, and it also decides whether a repeat cost is
    /// computed afterwards.
    /// </summary>
    void GachaHero_Gold_OK()
    {
        StartCoroutine(Coroutine_HeroGacha_1p(true, false, false));
    }

    public void GachaHero_Gem_OK()
    {
        StartCoroutine(Coroutine_HeroGacha_1p(false, true, false));
    }

    void GachaHero_FriendsPt_OK()
    {
        StartCoroutine(Coroutine_HeroGacha_1p(false, false, true));
    }

    public void GachaHero_Gem_10_OK()
    {
        StartCoroutine(Coroutine_HeroRooting_Gem_10());
    }

    public void GachaHero_FreeChance_OK(string type)
    {
        StartCoroutine(Coroutine_HeroGacha_FreeChance(type));
    }

    /// <summary>
    /// Single hero draw: blocks touch, shows FxPanel and waits for ShopManager.Coroutine_BuyHero_1.
    /// On success it plays the effect, opens the one-hero result popup with its repeat cost and
    /// then resets BuyHero_Info.
    /// </summary>
    IEnumerator Coroutine_HeroGacha_1p(bool i_gold, bool i_gem, bool i_friendsPt)
    {
        if (null == m_ShopItemInfo)
            yield break;

        Player_Info.instance.useTouch(false);

        FxPanel.SetActive(true);
        // The coroutine waits for the purchase to finish before BuyHeroOK is read.
        yield return StartCoroutine(ShopManager.instance.Coroutine_BuyHero_1(m_ShopItemInfo.Index, i_gem));

        if (true == ShopManager.instance.BuyHeroOK)
        {
            yield return StartCoroutine(Coroutine_ShowFX());
            // Recomputes the single-draw price to give the popup its repeat cost. Types other than
            // HighHero, TopHero and TopHero2 use the event buff, and every type uses the
            // float-then-truncate form.
            if (i_gem)
            {
                int salePrice = m_ShopItemInfo.Price;
                BuffInfo buffInfo = null;
                if (m_ShopItemInfo.Type == ShopItem.eType.HighHero)
                {
                    buffInfo = Player_Info.instance.Buff_UI_Mgr.FindShopBuffInfo(BuffInfo.FunctionType.CharacterBuyDiscount1Peice);
                }
                else if (m_ShopItemInfo.Type == ShopItem.eType.TopHero)
                {
                    buffInfo = Player_Info.instance.Buff_UI_Mgr.FindShopBuffInfo(BuffInfo.FunctionType.TopHeroBuyDiscount1Peice);
                }
                else if (m_ShopItemInfo.Type == ShopItem.eType.TopHero2)
                {
                    buffInfo = Player_Info.instance.Buff_UI_Mgr.FindShopBuffInfo(BuffInfo.FunctionType.TopHeroBuyDiscount1Peice_2);
                }
                else
                {
                    buffInfo = Player_Info.instance.Buff_UI_Mgr.FindShopBuffInfo(BuffInfo.FunctionType.EventCharacterBuyDiscount1Peice);
                }
                if (buffInfo != null)
                {
                    //이미 할인 받을 수 있는 상태입니다.
                    float hasGemDiscount = (float)((m_ShopItemInfo.Price / 100.0f) * buffInfo.buff_value_1);
                    salePrice = (int)(m_ShopItemInfo.Price - hasGemDiscount);
                }

                // The loop breaks after the first entry, so only the first hero in BuyHeroList is
                // shown and reported to CRM.
                foreach (var item in BuyHero_Info.instance.BuyHeroList)
                {
                    PanelRoot.Show<UIPanel_Rooting_Hero_Popup>().heroInfo = item.Value;
                    PanelRoot.Get<UIPanel_Rooting_Hero_Popup>().IsUseGem = true;
                    PanelRoot.Get<UIPanel_Rooting_Hero_Popup>().OneMore_Cost = salePrice;
                    PanelRoot.Get<UIPanel_Rooting_Hero_Popup>().ShopItemInfo = m_ShopItemInfo;
                    CRMManager.instance.SetCrmHero(CRMManager.E_CRM_TYPE.Buy, item.Value);
                    break;
                }
            }
            else
            {
                foreach (var item in BuyHero_Info.instance.BuyHeroList)
                {
                    PanelRoot.Show<UIPanel_Rooting_Hero_Popup>().heroInfo = item.Value;
                    PanelRoot.Get<UIPanel_Rooting_Hero_Popup>().IsUseGem = false;
                    PanelRoot.Get<UIPanel_Rooting_Hero_Popup>().OneMore_Cost = 0;
                    PanelRoot.Get<UIPanel_Rooting_Hero_Popup>().ShopItemInfo = m_ShopItemInfo;
                    CRMManager.instance.SetCrmHero(CRMManager.E_CRM_TYPE.Buy, item.Value);
                    break;
                }
            }

            // Reset after the popup has been given its HeroInfo, so the list starts empty for the
            // next draw.
            BuyHero_Info.instance.Reset();
        }
        FxPanel.SetActive(false);

        // Only gem draws refresh the hero widgets, and only while the hero tab is the visible one.
        if (true == i_gem)
        {
            if (true == Shop_Hero.activeSelf)
            {
                //다이아로 뽑았고 다른 화면을 보고 있지 않다면 Refresh
                RefreshGachaHeroTab();
            }
        }

        // Touch stays blocked for half a second after FxPanel closes, whether or not the purchase
        // succeeded.
        yield return new WaitForSeconds(0.5f);

        Player_Info.instance.useTouch(true);

        CRMManager.instance.ShowPopupShop();

        //컨텐츠 이용현황
        QuestManager.instance.GetHero_QuestUpdate();


        yield break;
    }

    /// <summary>
    /// Multi-hero draw, used for every hero purchase with quantity above 1, gold included. It waits
    /// for Coroutine_BuyHero_11, fills the multi-card popup, and sets its repeat cost in gems or
    /// gold according to CashType.
    /// </summary>
    IEnumerator Coroutine_HeroRooting_Gem_10()
    {
        if (null == m_ShopItemInfo)
            yield break;

        Player_Info.instance.useTouch(false);

        FxPanel.SetActive(true);
        yield return StartCoroutine(ShopManager.instance.Coroutine_BuyHero_11(m_ShopItemInfo.Index));

        if (true == ShopManager.instance.BuyHeroOK)
        {
            yield return StartCoroutine(Coroutine_ShowFX());

            // Types with no multi-draw buff, such as a gold NormalHero, keep the list price as the
            // repeat cost.
            int salePrice = m_ShopItemInfo.Price;
            BuffInfo buffInfo = null;
            if (m_ShopItemInfo.Type == ShopItem.eType.HighHero)
            {
                buffInfo = Player_Info.instance.Buff_UI_Mgr.FindShopBuffInfo(BuffInfo.FunctionType.CharacterBuyDiscount11Peice);
            }
            else if (m_ShopItemInfo.Type == ShopItem.eType.TopHero)
            {
                buffInfo = Player_Info.instance.Buff_UI_Mgr.FindShopBuffInfo(BuffInfo.FunctionType.TopHeroBuyDiscount11Peice);
            }
            else if (m_ShopItemInfo.Type == ShopItem.eType.TopHero2)
            {
                buffInfo = Player_Info.instance.Buff_UI_Mgr.FindShopBuffInfo(BuffInfo.FunctionType.TopHeroBuyDiscount11Peice_2);
            }
            if (buffInfo != null)
            {
                //이미 할인 받을 수 있는 상태입니다.
                float hasGemDiscount = (float)((m_ShopItemInfo.Price / 100.0f) * buffInfo.buff_value_1);
                salePrice = (int)(m_ShopItemInfo.Price - hasGemDiscount);
            }



            HeroInfo BuyHero = null;
            
            PanelRoot.Show<UIPanel_Rooting_Heroes_Popup>().IsShopMode = true;
            PanelRoot.Get<UIPanel_Rooting_Heroes_Popup>().ShopItemInfo = m_ShopItemInfo;
            UIPanel_Rooting_Heroes_Popup rooting = PanelRoot.Get<UIPanel_Rooting_Heroes_Popup>();
            rooting.ClearList();
            // Card i receives the i-th drawn hero, so m_GachaCardList needs at least as many
            // entries as BuyHeroList. BuyHero tracks the highest Class drawn, keeping the first on
            // ties, and that hero is the one reported to CRM.
            int i = 0;
            foreach (var item in BuyHero_Info.instance.BuyHeroList)
            {
                rooting.m_GachaCardList[i].heroInfo = item.Value;
                
                if (BuyHero == null)
                    BuyHero = item.Value;

                if (BuyHero.Class < item.Value.Class)
                    BuyHero = item.Value;
                i++;
            }
            // SetCardActive is called after every card has its hero assigned.
            rooting.SetCardActive();
            if (m_ShopItemInfo.CashType == ShopItem.eCashType.Gem)
            {
                PanelRoot.Get<UIPanel_Rooting_Heroes_Popup>().OneMore_Cost = salePrice;
            }
            else
            {
                PanelRoot.Get<UIPanel_Rooting_Heroes_Popup>().OneMore_Cost_Gold = salePrice;
            }
            CRMManager.instance.SetCrmHero(CRMManager.E_CRM_TYPE.Buy, BuyHero);

            BuyHero_Info.instance.Reset();
        }
        FxPanel.SetActive(false);

        // Unlike the single draw, this refreshes the hero widgets whatever currency was used, as
        // long as the hero tab is visible.
        if (true == Shop_Hero.activeSelf)
        {
            //임시 핵쓰
            RefreshGachaHeroTab();
        }


        yield return new WaitForSeconds(0.5f);

        Player_Info.instance.useTouch(true);

        //컨텐츠 이용현황
        QuestManager.instance.GetHero_QuestUpdate();
    }

    /// <summary>
    /// After a successful free draw, every widget whose item Index matches has FreeChangeOk cleared
    /// before the effect plays. The hero widgets are then refreshed whether or not the draw
    /// succeeded.
    /// </summary>
    IEnumerator Coroutine_HeroGacha_FreeChance(string type)
    {
        if (null == m_ShopItemInfo)
            yield break;

        Player_Info.instance.useTouch(false);

        FxPanel.SetActive(true);
        yield return StartCoroutine(ShopManager.instance.Coroutine_BuyHero_FreeChance(type));

        if (true == ShopManager.instance.BuyHeroOK)
        {
            UIGachaHero_ShopItem[] children = Shop_Hero_Grid.GetComponentsInChildren<UIGachaHero_ShopItem>();
            for (int i = 0; i < children.Length; i++)
            {
                if (children[i].shopItemInfo.Index == m_ShopItemInfo.Index)
                    children[i].FreeChangeOk = false;
            }

            yield return StartCoroutine(Coroutine_ShowFX());

            foreach (var item in BuyHero_Info.instance.BuyHeroList)
            {
                PanelRoot.Show<UIPanel_Rooting_Hero_Popup>().heroInfo = item.Value;
                PanelRoot.Get<UIPanel_Rooting_Hero_Popup>().IsUseGem = false;
                PanelRoot.Get<UIPanel_Rooting_Hero_Popup>().OneMore_Cost = 0;
                PanelRoot.Get<UIPanel_Rooting_Hero_Popup>().ShopItemInfo = m_ShopItemInfo;
                CRMManager.instance.SetCrmHero(CRMManager.E_CRM_TYPE.Buy, item.Value);
                break;
            }

            BuyHero_Info.instance.Reset();
        }
        FxPanel.SetActive(false);

        //임시 핵쓰
        RefreshGachaHeroTab();


        yield return new WaitForSeconds(0.5f);

        Player_Info.instance.useTouch(true);

        CRMManager.instance.ShowPopupShop();

        //컨텐츠 이용현황
        QuestManager.instance.GetHero_QuestUpdate();
    }

    /// <summary>
    /// Honor pays for RGBRune and GoldRune, and gems pay for the High variants. A quantity above 1
    /// selects Gacha_Rune_10_OK. Other types leave without a dialog.
    /// </summary>
    public void Gacha_Rune(ShopItemInfo i_itemInfo)
    {
        if (false == UITouchBlocker.TryLock(0.4f))
            return;

        m_ShopItemInfo = i_itemInfo;

        switch (m_ShopItemInfo.Type)
        {
            case ShopItem.eType.RGBRune:    //명예
                {
                    if (Player_Info.instance.Honor_point < m_ShopItemInfo.Price) //뽑할 수있는 명예가 있는지 확인
                    {
                        // An honor shortage only informs the player. Unlike a gem shortage, it
                        // offers no link to a shop.
                        PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Shop.HonorPTShortage"));

                        return;
                    }

                    string priceText    = string.Format("{0:#,0}", m_ShopItemInfo.Price);
                    string message      = string.Format(LocaleString.Find("Shop.RGBRuneFriendsPtGacha"), priceText, m_ShopItemInfo.Quantity);

                    if (1 < m_ShopItemInfo.Quantity)
                    {
                        PanelRoot.Show<UIPanel_Message_YesNo_UseGoods>().ShowMessage(
                            message, m_ShopItemInfo.Price,
                            UIPanel_Message_YesNo_UseGoods.Type.eHonor, Gacha_Rune_10_OK);
                    }
                    else
                    {
                        PanelRoot.Show<UIPanel_Message_YesNo_UseGoods>().ShowMessage(
                            message, m_ShopItemInfo.Price,
                            UIPanel_Message_YesNo_UseGoods.Type.eHonor, Gacha_Rune_OK);
                    }
                }
                break;
            case ShopItem.eType.GoldRune:   //명예
                {
                    if (Player_Info.instance.Honor_point < m_ShopItemInfo.Price) //뽑할 수있는 명예가 있는지 확인
                    {
                        PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Shop.HonorPTShortage"));

                        return;
                    }

                    string priceText    = string.Format("{0:#,0}", m_ShopItemInfo.Price);
                    string message      = string.Format(LocaleString.Find("Shop.GoldRuneFriendsPtGacha"), priceText, m_ShopItemInfo.Quantity);

                    if (1 < m_ShopItemInfo.Quantity)
                    {
                        PanelRoot.Show<UIPanel_Message_YesNo_UseGoods>().ShowMessage(
                            message, m_ShopItemInfo.Price,
                            UIPanel_Message_YesNo_UseGoods.Type.eHonor, Gacha_Rune_10_OK);
                    }
                    else
                    {
                        PanelRoot.Show<UIPanel_Message_YesNo_UseGoods>().ShowMessage(
                            message, m_ShopItemInfo.Price,
                            UIPanel_Message_YesNo_UseGoods.Type.eHonor, Gacha_Rune_OK);
                    }
                }
                break;
            case ShopItem.eType.HighRGBRune://뽑기권
                {
                    if (Player_Info.instance.Gem < m_ShopItemInfo.Price) //뽑할 수있는 보석이 있는지 확인
                    {
                        UIPanel_Message_YesNo msg = PanelRoot.Show<UIPanel_Message_YesNo>();
                        msg.ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop);

                        return;
                    }

                    string priceText = string.Format("{0:#,0}", m_ShopItemInfo.Price);
                    string message = string.Format(LocaleString.Find("Shop.RGBRuneHighGemGacha"), priceText, m_ShopItemInfo.Quantity);

                    if (1 < m_ShopItemInfo.Quantity)
                    {
                        UIPanel_Message_YesNo_UseGem UsePanel = PanelRoot.Show<UIPanel_Message_YesNo_UseGem>();
                        UsePanel.ShowMessage(message, m_ShopItemInfo.Price, Gacha_Rune_10_OK);
                    }
                    else
                    {
                        UIPanel_Message_YesNo_UseGem UsePanel = PanelRoot.Show<UIPanel_Message_YesNo_UseGem>();
                        UsePanel.ShowMessage(message, m_ShopItemInfo.Price, Gacha_Rune_OK);
                    }
                }
                break;
            case ShopItem.eType.HighGoldRune://뽑기권
                {
                    if (Player_Info.instance.Gem < m_ShopItemInfo.Price) //뽑할 수있는 보석이 있는지 확인
                    {
                        UIPanel_Message_YesNo msg = PanelRoot.Show<UIPanel_Message_YesNo>();
                        msg.ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop);

                        return;
                    }

                    string priceText = string.Format("{0:#,0}", m_ShopItemInfo.Price);
                    string message = string.Format(LocaleString.Find("Shop.GoldRunedHighGemGacha"), priceText, m_ShopItemInfo.Quantity);

                    if (1 < m_ShopItemInfo.Quantity)
                    {
                        UIPanel_Message_YesNo_UseGem UsePanel = PanelRoot.Show<UIPanel_Message_YesNo_UseGem>();
                        UsePanel.ShowMessage(message, m_ShopItemInfo.Price, Gacha_Rune_10_OK);
                    }
                    else
                    {
                        UIPanel_Message_YesNo_UseGem UsePanel = PanelRoot.Show<UIPanel_Message_YesNo_UseGem>();
                        UsePanel.ShowMessage(message, m_ShopItemInfo.Price, Gacha_Rune_OK);
                    }
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Reads m_ShopItemInfo.Index at confirm time and passes it as the group index.
    /// </summary>
    void Gacha_Rune_OK()
    {
        StartCoroutine(Coroutine_Gacha_Rune(m_ShopItemInfo.Index));
    }

    void Gacha_Rune_10_OK()
    {
        StartCoroutine(Coroutine_Gacha_Rune_10(m_ShopItemInfo.Index));
    }

    /// <summary>
    /// Buys one rune, then finds it among the player's runes by ShopManager.LastBuyRuneIndex. The
    /// effect and popup appear only if that lookup returns a rune.
    /// </summary>
    IEnumerator Coroutine_Gacha_Rune(int i_groupIndex, byte shopType = 0)
    {
        Player_Info.instance.useTouch(false);

        FxPanel.SetActive(true);
        yield return StartCoroutine(ShopManager.instance.Coroutine_BuyRune(i_groupIndex));
        
        if (false == ShopManager.instance.BuyRuneOK)
        {
            FxPanel.SetActive(false);
            yield break;
        }

        RuneInfo runeInfo = Player_Info.instance.FindRune(ShopManager.instance.LastBuyRuneIndex);
        if (null != runeInfo)
        {
            yield return StartCoroutine(Coroutine_ShowFX());

            PanelRoot.Show<UIPanel_Rooting_Item_Popup>().runeInfo = runeInfo;
        }

        FxPanel.SetActive(false);

        yield return new WaitForSeconds(0.5f);

        Player_Info.instance.useTouch(true);

        yield break;
    }

    /// <summary>
    /// Ten-rune path shared with the dimension shop, which passes shopType 1. Gacha_Rune_10_OK uses
    /// the default 0. Card i receives the i-th rune of LastBuyRuneList.
    /// </summary>
    IEnumerator Coroutine_Gacha_Rune_10(int i_groupIndex, byte shopType = 0)
    {
        Player_Info.instance.useTouch(false);

        FxPanel.SetActive(true);
        yield return StartCoroutine(ShopManager.instance.Coroutine_BuyRune10(i_groupIndex, shopType));

        if (false == ShopManager.instance.BuyRuneOK)
        {
            FxPanel.SetActive(false);
            yield break;
        }

        RuneInfo[] runeList = ShopManager.instance.LastBuyRuneList;
        if (null != runeList)
        {
            yield return StartCoroutine(Coroutine_ShowFX());

            // IsRuneMode is set on the multi-card popup before its list is cleared and filled with
            // runes.
            PanelRoot.Show<UIPanel_Rooting_Heroes_Popup>().IsRuneMode = true;
            UIPanel_Rooting_Heroes_Popup rooting = PanelRoot.Get<UIPanel_Rooting_Heroes_Popup>();
            rooting.ClearList();
            int i = 0;
            foreach (var item in runeList)
            {
                rooting.m_GachaCardList[i].runeInfo = item;
                i++;
            }
        }

        FxPanel.SetActive(false);

        yield return new WaitForSeconds(0.5f);

        Player_Info.instance.useTouch(true);

        yield break;
    }


    /// <summary>
    /// Checks gems first, then the absolute slot cap, then the unlocked slot count. Because of this
    /// order, a draw that would pass the cap shows the cap message rather than offering an
    /// extension.
    /// </summary>
    public void Gacha_EquipItem(ShopItemInfo i_itemInfo)
    {
        if (false == UITouchBlocker.TryLock(0.4f))
            return;

        m_ShopItemInfo = i_itemInfo;

        if (Player_Info.instance.Gem < m_ShopItemInfo.Price) //뽑할 수있는 보석이 있는지 확인
        {
            UIPanel_Message_YesNo msg = PanelRoot.Show<UIPanel_Message_YesNo>();
            msg.ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop);

            return;
        }

        // Example: 145 items in 150 unlocked slots with a cap of 200 leave 5 free slots. A 10-item
        // draw passes the cap check (155 ≤ 200) and reaches the extension prompt.
        int remainInvenSlot = Player_Info.instance.EquipItemSlotCount
        - Player_Info.instance.EquipItemList.Count;

        // Cap example: 195 items, a cap of 200 and a 10-item draw give 205 > 200, so the
        // full-inventory message shows the cap number.
        if (Player_Info.instance.EquipItemList.Count == Player_Info.instance.EquipItemSlotCount_Max
            || Player_Info.instance.EquipItemList.Count + m_ShopItemInfo.Quantity > Player_Info.instance.EquipItemSlotCount_Max)
        {
            UIPanel_Message_Confirm msg = PanelRoot.Show<UIPanel_Message_Confirm>();
            msg.ShowMessage(
                string.Format(LocaleString.Find("Shop.Equip.FullInven"),
                Player_Info.instance.EquipItemSlotCount_Max));
            return;
        }
        else if (remainInvenSlot < m_ShopItemInfo.Quantity)
        {
            UIPanel_Message_Confirm msg = PanelRoot.Show<UIPanel_Message_Confirm>();
            msg.ShowMessage(LocaleString.Find("Shop.Equip.InvenShortage"), OnOpenExtendEquipItemInven);
            return; 
        }

        // Both branches build the same message from the raw price and quantity. They differ only
        // in the callback, the 10 path being used for quantity above 1.
        if (m_ShopItemInfo.Quantity > 1)
        {
            string message = string.Format(LocaleString.Find("Shop.EquipItemGacha.Desc"),
                m_ShopItemInfo.Price, m_ShopItemInfo.Quantity);
            UIPanel_Message_YesNo_UseGem UsePanel = PanelRoot.Show<UIPanel_Message_YesNo_UseGem>();
            UsePanel.ShowMessage(message, m_ShopItemInfo.Price, Gacha_EquipItem_10_OK);
        }
        else
        {

            string message = string.Format(LocaleString.Find("Shop.EquipItemGacha.Desc"),
                m_ShopItemInfo.Price, m_ShopItemInfo.Quantity);
            UIPanel_Message_YesNo_UseGem UsePanel = PanelRoot.Show<UIPanel_Message_YesNo_UseGem>();
            UsePanel.ShowMessage(message, m_ShopItemInfo.Price, Gacha_EquipItem_1_OK);
        }
    }

    public void Gacha_EquipItem_10_OK()
    {
        StartCoroutine(Coroutine_Gacha_EquipItem_10(m_ShopItemInfo.Index));
    }

    public void Gacha_EquipItem_1_OK()
    {
        StartCoroutine(Coroutine_Gacha_EquipItem_1(m_ShopItemInfo.Index));
    }

    /// <summary>
    /// On failure, FxPanel is hidden and touch is restored at once, with no half-second wait.
    /// </summary>
    IEnumerator Coroutine_Gacha_EquipItem_1(int i_groupIndex)
    {
        Player_Info.instance.useTouch(false);

        FxPanel.SetActive(true);
        yield return StartCoroutine(ShopManager.instance.Coroutine_BuyEquipItem(i_groupIndex));

        if (false == ShopManager.instance.BuyEquipItemOK)
        {
            FxPanel.SetActive(false);
            Player_Info.instance.useTouch(true);
            yield break;
        }

        EquipItemInfo equipitemInfo = Player_Info.instance.FindEquipItem(ShopManager.instance.LastBuyEquipNo);
        if (null != equipitemInfo)
        {
            yield return StartCoroutine(Coroutine_ShowFX());

            PanelRoot.Show<UIPanel_Rooting_Item_Popup>().EquipItemInfo = equipitemInfo;
        }

        FxPanel.SetActive(false);
        yield return new WaitForSeconds(0.5f);



        Player_Info.instance.useTouch(true);

        yield break;
    }

    /// <summary>
    /// On failure, the result list is cleared so it can't be shown later. On success, card i
    /// receives LastBuyEquipNoList[i], so the popup needs at least that many cards.
    /// </summary>
    IEnumerator Coroutine_Gacha_EquipItem_10(int i_groupIndex)
    {
        Player_Info.instance.useTouch(false);

        FxPanel.SetActive(true);
        yield return StartCoroutine(ShopManager.instance.Coroutine_BuyEquipItem10(i_groupIndex));

        if (false == ShopManager.instance.BuyEquipItemOK)
        {
            FxPanel.SetActive(false);
            ShopManager.instance.LastBuyEquipNoList = null;
            yield return new WaitForSeconds(0.5f);

            Player_Info.instance.useTouch(true);
            yield break;
        }

        if (null != ShopManager.instance.LastBuyEquipNoList)
        {
            yield return StartCoroutine(Coroutine_ShowFX());
            PanelRoot.Show<UIPanel_Rooting_EquipItem_Popup>().ShopItemInfo = m_ShopItemInfo;
            PanelRoot.Get<UIPanel_Rooting_EquipItem_Popup>().isBuyShop = true;
            PanelRoot.Get<UIPanel_Rooting_EquipItem_Popup>().ClearList();
            for(int i = 0; i < ShopManager.instance.LastBuyEquipNoList.Length; i++)
            {
                PanelRoot.Get<UIPanel_Rooting_EquipItem_Popup>().m_GachaCardList[i].EquipItemInfo
                    = ShopManager.instance.LastBuyEquipNoList[i];
            }
        }

        FxPanel.SetActive(false);
        yield return new WaitForSeconds(0.5f);



        Player_Info.instance.useTouch(true);

        yield break;
    }

    /// <summary>
    /// Entry point for the dimension stone shop. It checks the dimension stone balance against
    /// Price, then picks the dialog's OK callback from the item type. Types without a case end
    /// without a dialog.
    /// </summary>
    public void Gacha_Dimension(ShopItemInfo i_itemInfo)
    {
        m_ShopItemInfo = i_itemInfo;

        if (Player_Info.instance.DimensionStone < m_ShopItemInfo.Price)
        {
            UIPanel_Message_Confirm msg = PanelRoot.Show<UIPanel_Message_Confirm>();
            msg.ShowMessage(LocaleString.Find("Shop.DimensionStone.ShortDimensionStone"), null);
            return;
        }

        switch (i_itemInfo.Type)
        {
            case ShopItem.eType.Dimension:
                PanelRoot.Show<UIPanel_Message_YesNo_UseGoods>().ShowMessage(      string.Format(LocaleString.Find("Shop.DimensionStone.BuyQA"), m_ShopItemInfo.Price),
                                                                                    m_ShopItemInfo.Price, UIPanel_Message_YesNo_UseGoods.Type.eDimensionStone, Gacha_Dimension_OK);
                break;
            case ShopItem.eType.transcendenceHero:  // 초월재료 
                break;
            case ShopItem.eType.HighRGBRune:        // 뽑기권
            case ShopItem.eType.HighGoldRune:       // 뽑기권
                // Rune tickets bought with dimension stones go through the ten-rune coroutine with
                // shopType 1.
                PanelRoot.Show<UIPanel_Message_YesNo_UseGoods>().ShowMessage(  string.Format(LocaleString.Find("Shop.DimensionStone.BuyQA"), m_ShopItemInfo.Price),
                                                                                m_ShopItemInfo.Price, UIPanel_Message_YesNo_UseGoods.Type.eDimensionStone, Gacha_Dimension_Rune_10_OK);
                break;
            case ShopItem.eType.EnchantWeaponStone:
            case ShopItem.eType.EnchantArmorStone:
            case ShopItem.eType.EnchantAccStone:    // 강화석
                // All three enchant stone types share one callback, and the group index later
                // decides which material is shown.
                PanelRoot.Show<UIPanel_Message_YesNo_UseGoods>().ShowMessage(  string.Format(LocaleString.Find("Shop.DimensionStone.BuyQA"), m_ShopItemInfo.Price),
                                                                                m_ShopItemInfo.Price, UIPanel_Message_YesNo_UseGoods.Type.eDimensionStone, Gacha_Dimension_EnchantStone);
                break;
        }

        
    }

    public void Gacha_Dimension_OK()
    {
        StartCoroutine(Coroutine_Gacha_Dimension(m_ShopItemInfo.Index));
    }

    public void Gacha_Dimension_Rune_10_OK()
    {
        StartCoroutine(Coroutine_Gacha_Rune_10(m_ShopItemInfo.Index, 1));
    }

    public void Gacha_Dimension_transcendence()
    {
    }
    public void Gacha_Dimension_EnchantStone()
    {
        StartCoroutine(Coroutine_Gacha_EnchantStone(m_ShopItemInfo.Index));
    }

    /// <summary>
    /// On success it shows the result panel with LastBuyDimensionList, then refreshes the stone
    /// label whether or not a list arrived.
    /// </summary>
    IEnumerator Coroutine_Gacha_Dimension(int i_groupIndex)
    {
        Player_Info.instance.useTouch(false);

        FxPanel.SetActive(true);
        yield return StartCoroutine(ShopManager.instance.Coroutine_BuyDimension(i_groupIndex));

        if (false == ShopManager.instance.BuyDimensionOK)
        {
            FxPanel.SetActive(false);
            ShopManager.instance.LastBuyDimensionList = null;
            yield return new WaitForSeconds(0.5f);

            Player_Info.instance.useTouch(true);
            yield break;
        }

        if (null != ShopManager.instance.LastBuyDimensionList)
        {
            yield return StartCoroutine(Coroutine_ShowFX());

            PanelRoot.Show<UIPanel_DimensionGacha_Result>().SetMaterial(ShopManager.instance.LastBuyDimensionList);
        }

        Refresh_DimensionTab();
        FxPanel.SetActive(false);
        yield return new WaitForSeconds(0.5f);

        Player_Info.instance.useTouch(true);

        yield break;
    }
    /// <summary>
    /// The group index is cast directly to MaterialItemInfo.eType, so the shop's enchant stone
    /// indices must equal those enum values. A count of zero skips the effect and the popup but
    /// still refreshes the stone label.
    /// </summary>
    IEnumerator Coroutine_Gacha_EnchantStone(int i_groupIndex)
    {
        Player_Info.instance.useTouch(false);

        FxPanel.SetActive(true);
        yield return StartCoroutine(ShopManager.instance.Coroutine_BuyDimension_EnchantStone(i_groupIndex));

        if (false == ShopManager.instance.BuyDimensionOK)
        {
            FxPanel.SetActive(false);
             ShopManager.instance.LastEnchantStoneCount = 0;
            yield return new WaitForSeconds(0.5f);

            Player_Info.instance.useTouch(true);
            yield break;
        }

        if (0 < ShopManager.instance.LastEnchantStoneCount)
        {
            MaterialItemInfo materialitem = new MaterialItemInfo();
            materialitem.Type = ((MaterialItemInfo.eType)i_groupIndex);
            materialitem.ItemCount = ShopManager.instance.LastEnchantStoneCount;

            yield return StartCoroutine(Coroutine_ShowFX());
            
            PanelRoot.Show<UIPanel_Rooting_Item_Popup>().MaterialItemInfo = materialitem;
        }

        Refresh_DimensionTab();
        FxPanel.SetActive(false);
        yield return new WaitForSeconds(0.5f);

        Player_Info.instance.useTouch(true);

        yield break;
    }

    /// <summary>
    /// Only cash_type C packages start a Google store purchase. Any other type only updates
    /// m_PremiumItemInfo.
    /// </summary>
    public void BuyPremium(PackageItemInfo packageItemInfo)
    {
        m_PremiumItemInfo = packageItemInfo;

        if(m_PremiumItemInfo.cash_type == "C")
        {
            string productID = m_PremiumItemInfo.product_id;
            ShopManager.instance.Buy_Google(productID, m_PremiumItemInfo.shop_type);
        }
    }


    void Premium_OK()
    {

    }


    /// <summary>
    /// Routes function items. Most check gems, or friendship points for Stamina, and open a
    /// dedicated panel or confirm dialog. Nickname change, growth crystals and non-gem sacrifice
    /// stamps go straight to the Google store.
    /// </summary>
    public void BuyFunction(ShopItemInfo i_itemInfo)
    {
        m_ShopItemInfo = i_itemInfo;

        switch (m_ShopItemInfo.Type)
        {
            case ShopItem.eType.Stamina:
                // Stamina with a cash type other than Gem or FriendsPt skips the balance check and
                // opens the recovery panel.
                if (m_ShopItemInfo.CashType == ShopItem.eCashType.Gem)
                {
                    if (Player_Info.instance.Gem < m_ShopItemInfo.Price) //뽑할 수있는 보석이 있는지 확인
                    {
                        PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop);
                        return;
                    }
                }
                else if (m_ShopItemInfo.CashType == ShopItem.eCashType.FriendsPt)
                {
                    if (Player_Info.instance.Friendship_point < m_ShopItemInfo.Price) //뽑할 수있는 우호도가 있는지 확인
                    {
                        PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Shop.FriendShipPTShortage"));
                        return;
                    }
                }

                PanelRoot.Show<UIPanel_Store_StaminaRecovery>().ItemInfo = m_ShopItemInfo;
                break;
            case ShopItem.eType.StaminaPotion:
                {   //스태미나 1분당1시간(기본 3시간)
                    if (Player_Info.instance.Gem < m_ShopItemInfo.Price) //뽑할 수있는 보석이 있는지 확인
                    {
                        PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop);
                        return;
                    }

                    string priceText    = string.Format("{0:#,0}", m_ShopItemInfo.Price);
                    // The period is in hours. ConvertPeriod renders it as day and hour text for
                    // the message.
                    string time         = ConvertPeriod(m_ShopItemInfo.Period);

                    string message      = string.Format(LocaleString.Find("Shop.BuyStaminaDay"), priceText, time);
                    PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage(message, m_ShopItemInfo.Price, BuyFuntion_Period);
                }
                break;
            case ShopItem.eType.ExpPotion:
                {   //경험치(0.5배)
                    if (Player_Info.instance.Gem < m_ShopItemInfo.Price) //뽑할 수있는 보석이 있는지 확인
                    {
                        PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop);

                        return;
                    }

                    string priceText    = string.Format("{0:#,0}", m_ShopItemInfo.Price);
                    string time         = ConvertPeriod(m_ShopItemInfo.Period);

                    string message      = string.Format(LocaleString.Find("Shop.BuyExpPotionDay"), priceText, time);
                    PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage(message, m_ShopItemInfo.Price, BuyFuntion_Period);
                }
                break;
            case ShopItem.eType.GoldPotion:
                {   //골드(0.5배)
                    if (Player_Info.instance.Gem < m_ShopItemInfo.Price) //뽑할 수있는 보석이 있는지 확인
                    {
                        PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop);

                        return;
                    }

                    string priceText    = string.Format("{0:#,0}", m_ShopItemInfo.Price);
                    string time         = ConvertPeriod(m_ShopItemInfo.Period);

                    string message      = string.Format(LocaleString.Find("Shop.BuyGoldPotionDay"), priceText, time);
                    PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage(message, m_ShopItemInfo.Price, BuyFuntion_Period);
                }
                break;
            // Only gem-priced extensions are checked here. Other currencies go straight to the
            // extension panel.
            case ShopItem.eType.ExtendInven:
                {
                    if (m_ShopItemInfo.CashType == ShopItem.eCashType.Gem
                        && Player_Info.instance.Gem < m_ShopItemInfo.Price)
                    {
                        PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop);
                        return;
                    }
                    PanelRoot.Show<UIPanel_Store_ExtendHeroInven>().UpdateInfo(
                        LocaleString.Find("Shop.BuyExtendInven"),
                        m_ShopItemInfo,
                        UIPanel_Store_ExtendHeroInven.E_ExtendSlotMode.eHero);
                        break;
                }
            // 유저의 레벨확장 값을 초기화.
            case ShopItem.eType.UserLvExtensionReset:
                {
                    if (Player_Info.instance.Gem < m_ShopItemInfo.Price)
                    {
                        PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop);
                        return;
                    }

                    string priceText    = string.Format("{0:#,0}", m_ShopItemInfo.Price);
                    string message      = string.Format(LocaleString.Find("Shop.BuyUserLvExtensionReset"), priceText);

                    UIPanel_Message_YesNo_UseGem UsePanel = PanelRoot.Show<UIPanel_Message_YesNo_UseGem>();
                    UsePanel.ShowMessage(   message,
                                            m_ShopItemInfo.Price,
                                            BuyFuntion_UserLvExtensionResetOK
                    );
                    break;
                }
            // NicNameChange always reaches the else branch, because the gem path here requires
            // SacrificeStamp.
            case ShopItem.eType.NicNameChange:
            case ShopItem.eType.SacrificeStamp:
                {
                    if (m_ShopItemInfo.CashType == ShopItem.eCashType.Gem
                        && m_ShopItemInfo.Type == ShopItem.eType.SacrificeStamp)
                    {
                        if (Player_Info.instance.Gem < m_ShopItemInfo.Price)
                        {
                            PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop);
                            return;
                        }
                        string priceText = string.Format("{0:#,0}", m_ShopItemInfo.Price);
                        string message = string.Format(LocaleString.Find("Shop.BuySacrificeStamp"), priceText
                            , m_ShopItemInfo.Quantity);

                        UIPanel_Message_YesNo_UseGem UsePanel = PanelRoot.Show<UIPanel_Message_YesNo_UseGem>();
                        UsePanel.ShowMessage(message
                            , m_ShopItemInfo.Price
                            , BuyFuntion_SacrificeStampOK
                        );
                    }
                    else
                    {
                        string productID = m_ShopItemInfo.StoreProductId;
                        ShopManager.instance.Buy_Google(productID, m_ShopItemInfo.shop_type);
                    }
                }
                break;

            case ShopItem.eType.ExtendMail:
                {
                    if (m_ShopItemInfo.CashType == ShopItem.eCashType.Gem
                        && Player_Info.instance.Gem < m_ShopItemInfo.Price)
                    {
                        PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop);
                        return;
                    }
                    PanelRoot.Show<UIPanel_Store_ExtendHeroInven>().UpdateInfo(
                        LocaleString.Find("Shop.BuyExtendMail"),
                        m_ShopItemInfo,
                        UIPanel_Store_ExtendHeroInven.E_ExtendSlotMode.eMail);
                }
                break;
            case ShopItem.eType.GrowthCrystal:
                {
                    string productID = m_ShopItemInfo.StoreProductId;
                    ShopManager.instance.Buy_Google(productID, m_ShopItemInfo.shop_type);
                }
                break;
            case ShopItem.eType.BigGrowthCrystal:
                {
                    string productID = m_ShopItemInfo.StoreProductId;
                    ShopManager.instance.Buy_Google(productID, m_ShopItemInfo.shop_type);
                }
                break;
            case ShopItem.eType.ExtendEquipItemInven:
                {
                    if (m_ShopItemInfo.CashType == ShopItem.eCashType.Gem
                        && Player_Info.instance.Gem < m_ShopItemInfo.Price)
                    {
                        PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"),
                                                                            OnOpenGemShop);
                        return;
                    }
                    PanelRoot.Show<UIPanel_Store_ExtendHeroInven>().UpdateInfo(
                        LocaleString.Find("Shop.BuyExtendInven"),
                        m_ShopItemInfo,
                        UIPanel_Store_ExtendHeroInven.E_ExtendSlotMode.eEquipItem);
                }
                break;
            default:
                break;
        }
    }


    /// <summary>
    /// Does nothing without a stored item. Otherwise it starts the reset purchase coroutine.
    /// </summary>
    void BuyFuntion_UserLvExtensionResetOK()
    {
        if (null == m_ShopItemInfo)
            return;
        StartCoroutine(Coroutine_BuyFunction_UserLvExtensionReset());
    }
    /// <summary>
    /// Waits 0.2 s and requests the reset. On success it recomputes the heroes' extension status
    /// before showing the confirmation, so the dialog appears after the stats are updated.
    /// </summary>
    public IEnumerator Coroutine_BuyFunction_UserLvExtensionReset()
    {
        Player_Info.instance.useTouch(false);

        yield return new WaitForSeconds(0.2f);

        yield return StartCoroutine(ShopManager.instance.Coroutine_BuyUserLvExtensionReset(m_ShopItemInfo));

        if (false == ShopManager.instance.BuyFuntionOK)
        {
            Player_Info.instance.useTouch(true);
            yield break;
        }
        yield return StartCoroutine(Player_Info.instance.Coroutine_Update_HerosFormula_ExtensionStatus());

        {
            UIPanel_Message_Confirm msg = PanelRoot.Show<UIPanel_Message_Confirm>();
            msg.ShowMessage(LocaleString.Find("Shop.BuyUserLvExtensionResetOk"), null);
        }

        yield return new WaitForSeconds(0.2f);

        Player_Info.instance.useTouch(true);

        yield break;
    }
    void BuyFuntion_SacrificeStampOK()
    {
        if (null == m_ShopItemInfo)
            return;

        StartCoroutine(Coroutine_BuyFuntion_SacrificeStamp());
    }

    /// <summary>
    /// Same shape as the reset purchase. The confirmation shows the bought quantity, and touch is
    /// restored after 0.2 s.
    /// </summary>
    public IEnumerator Coroutine_BuyFuntion_SacrificeStamp()
    {
        Player_Info.instance.useTouch(false);

        yield return new WaitForSeconds(0.2f);

        yield return StartCoroutine(ShopManager.instance.Coroutine_BuySacrificeStamp(m_ShopItemInfo));

        if (false == ShopManager.instance.BuyFuntionOK)
        {
            Player_Info.instance.useTouch(true);
            yield break;
        }

        {
            string message = string.Format(LocaleString.Find("Shop.BuySacrificeStampOk"), m_ShopItemInfo.Quantity);

            UIPanel_Message_Confirm msg = PanelRoot.Show<UIPanel_Message_Confirm>();
            msg.ShowMessage(message, null);
        }

        yield return new WaitForSeconds(0.2f);

        Player_Info.instance.useTouch(true);

        yield break;
    }

    /// <summary>
    /// Splits hours into days and leftover hours and leaves out zero parts. 50 gives "2" plus the
    /// Day text plus "2" plus the Hour text, 24 gives only the day part, and 0 gives an empty
    /// string. Negative input also gives an empty string, since neither part is positive.
    /// </summary>
    string ConvertPeriod(int i_period)
    {
        StringBuilder builder = new StringBuilder();

        int day         = i_period / 24;
        int hour        = i_period % 24;

        if (0 < day)
        {
            builder.Append(day.ToString());
            builder.Append(LocaleString.Find("Common.Day"));
        }

        if (0 < hour)
        {
            builder.Append(hour.ToString());
            builder.Append(LocaleString.Find("Common.Hour"));
        }

        return builder.ToString();
    }

    void BuyFuntion_Period()
    {
        if (null == m_ShopItemInfo)
            return;

        StartCoroutine(Coroutine_ShopBuyFuntion_Period());
    }


    /// <summary>
    /// After a successful purchase, the confirmation text depends on the potion type. Other types
    /// show nothing and only restore touch after the wait.
    /// </summary>
    public IEnumerator Coroutine_ShopBuyFuntion_Period()
    {
        Player_Info.instance.useTouch(false);

        yield return new WaitForSeconds(0.2f);

        yield return StartCoroutine(ShopManager.instance.Coroutine_BuyFuntion_Period(m_ShopItemInfo.Index));

        if (false == ShopManager.instance.BuyFuntionOK)
        {
            Player_Info.instance.useTouch(true);
            yield break;
        }

        switch (m_ShopItemInfo.Type)
        {
            case ShopItem.eType.StaminaPotion:
                {   //스태미나 1분당1시간(기본 3시간)
                    string time         = ConvertPeriod(m_ShopItemInfo.Period);
                    string message      = string.Format(LocaleString.Find("Shop.BuyStaminaDay_msg"), time);

                    UIPanel_Message_Confirm msg = PanelRoot.Show<UIPanel_Message_Confirm>();
                    msg.ShowMessage(message, null);
                }
                break;
            case ShopItem.eType.ExpPotion:
                {   //경험치(0.5배)
                    string time     = ConvertPeriod(m_ShopItemInfo.Period);

                    string message  =  string.Format(LocaleString.Find("Shop.BuyExpPotionDay_msg"), time);

                    UIPanel_Message_Confirm msg = PanelRoot.Show<UIPanel_Message_Confirm>();
                    msg.ShowMessage(message, null);
                }
                break;
            case ShopItem.eType.GoldPotion:
                {   //골드(0.5배)
                    string time     = ConvertPeriod(m_ShopItemInfo.Period);

                    string message  = string.Format(LocaleString.Find("Shop.BuyGoldPotionDay_msg"), time);

                    UIPanel_Message_Confirm msg = PanelRoot.Show<UIPanel_Message_Confirm>();
                    msg.ShowMessage(message, null);
                }
                break;
        }

        yield return new WaitForSeconds(0.5f);

        Player_Info.instance.useTouch(true);

        yield break;
    }

    /// <summary>
    /// Only the gem balance is checked here. The purchase itself is done by the
    /// UIPanel_Store_BuyGold component on the same GameObject.
    /// </summary>
    public void BuyGold(int i_price, int i_quantity)
    {
        if (Player_Info.instance.Gem < i_price)
        {
            PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop);
            return;
        }

        GetComponent<UIPanel_Store_BuyGold>().BuyGold(i_price, i_quantity);
    }

    /// <summary>
    /// Passes only the store product id and shop type to ShopManager.Buy_Google.
    /// </summary>
    public void BuyGem(string i_storeProductId, int i_quantity, int i_bonusQuantity, int i_price, string i_shopType)
    {
        ShopManager.instance.Buy_Google(i_storeProductId, i_shopType);
    }

    /// <summary>
    /// Index 1 opens the Cauly offerwall and 2 the IGAWorks offerwall. Other indices do nothing
    /// after the lock and the assignment.
    /// </summary>
    public void GemFreeGem(ShopItemInfo i_itemInfo)
    {
        if (false == UITouchBlocker.TryLock(0.4f))
            return;

        m_ShopItemInfo = i_itemInfo;

        if (m_ShopItemInfo.Index == 1)
        {
            CaulyObject.ShowOfferwall();
        }
        else if (m_ShopItemInfo.Index == 2)
        {
            IGAWorksObject.ShowOfferwall();
        }
    }

    /// <summary>
    /// The close button uses the same OnClose as the undo command, so arena return applies either
    /// way.
    /// </summary>
    void OnClick_Button_Close()
    {
        if (false == UITouchBlocker.TryLock(0.4f))
            return;

        OnClose();
    }

	/// <summary>
	/// Checks the radio that matches m_CurrentTabState. eFreeGem has no radio and falls to default,
	/// leaving the radios as they are.
	/// </summary>
	private void UpdateTabState()
	{
		switch(m_CurrentTabState)
		{
		case eTabState.ePremium:
			Radio_Premium.isChecked = true;
			break;
		case eTabState.eHero:
			Radio_Hero.isChecked = true;
			break;
		case eTabState.eFunction:
			Radio_Function.isChecked = true;
			break;
		case eTabState.eGold:
			Radio_Gold.isChecked = true;
			break;
		case eTabState.eGem:
			Radio_Gem.isChecked = true;
			break;
		case eTabState.eRune:
			Radio_Rune.isChecked = true;
			break;
        case eTabState.eSoulStone:
            Radio_SoulStone.isChecked = true;
            break;
        case eTabState.eDimension:
            Radio_Dimension.isChecked = true;
            break;
		default:
			break;
		}
	}


    /// <summary>
    /// Runs once after Awake and checks the starting tab's radio.
    /// </summary>
    void Start()
    {
		UpdateTabState();
    }
	
	
	#region FX

    /// <summary>
    /// Plays the explosion sound, spawns the effect under FxTrans at its position, and waits 1.1 s.
    /// Callers yield on this coroutine, so result popups open after that delay.
    /// </summary>
    IEnumerator Coroutine_ShowFX()
    {
        AudioManager.instance.PlayOneShot(2, "soulstone_explosion", true);
        GameObject fx = Instantiate(FxPrefab, FxTrans.transform.position, Quaternion.identity) as GameObject;
        fx.transform.parent = FxTrans.transform;
        yield return new WaitForSeconds(1.1f);
    }
    #endregion
    /// <summary>
    /// Re-runs UpdateInfo on each active hero widget without rebuilding the grid. Inactive children
    /// and children without the component are skipped, and nothing happens if the grid was never
    /// built.
    /// </summary>
    private void RefreshGachaHeroTab()
    {
        int childCount = Shop_Hero_Grid.transform.childCount;
        if (childCount <= 0)
            return;

        for (int i = 0; i < childCount; i++)
        {
            Transform childTransform = Shop_Hero_Grid.transform.GetChild(i);
            if (childTransform == null)
                continue;

            GameObject child = childTransform.gameObject;
            if (child == null)
                continue;

            if (child.activeSelf == false)
                continue;

            UIGachaHero_ShopItem item = child.GetComponent<UIGachaHero_ShopItem>();
            if (null != item)
                item.UpdateInfo();
        }
    }

    /// <summary>
    /// After the touch lock, opens SystemValue.subscriptionRetraction_url with Application.OpenURL.
    /// </summary>
    void OnClick_SubscriptionRetraction()
    {
        if (false == UITouchBlocker.TryLock(0.4f))
            return;

        Application.OpenURL(SystemValue.subscriptionRetraction_url);
    }
}
