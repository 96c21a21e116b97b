/*
 * Lets the player pick total battle heroes to reuse for a gem cost and submit that pick. On Start
 * it clears the reuse selection held in TotalBattleManager, then rebuilds a scrolling list with
 * one row per used hero; UpdateItem_HeroList gives each row its hero. Update redraws the selected
 * count and gem cost every frame from the manager, which keeps the selection state that the panel
 * and its rows share. The reuse button opens a gem confirmation whose yes callback, HeroReuse,
 * checks the player's gems, runs the manager's refresh coroutine, refreshes an open team setting
 * panel and then hides this one.
 */
using UnityEngine;  
using System;  
using System.Collections.Generic;  

[UIPanelPrefab("Prefabs/UI/TotalBattle/Panel_TotalBattleHeroReuse", "Anchor_Center")]
public class UIPanel_TotalBattleHeroReuse : MonoBehaviour  
{  
    [SerializeField] private UILabel m_Label_ReuseCount;  
    [SerializeField] private UILabel m_Label_GemCount;  
    [SerializeField] private UIPanel m_Panel_HeroList;  
    [SerializeField] private UIDraggablePanel2 m_DragPanel_HeroList;  
    [SerializeField] private UIGrid m_Grid_HeroList;  

    void Awake()  
    {  
        PanelRoot.Register<UIPanel_TotalBattleHeroReuse>(this, null);  
        // Stacking OnClose with UndoRoot lets an undo or back action close this panel the same way
        // the close button does.
        UndoRoot.StackCommand(this, OnClose, false);  
    }  

    void Start()  
    {  
        // The selection lives in TotalBattleManager, not in this panel, so it is cleared before
        // the rows are built and start reading it.
        TotalBattleManager.instance.ClearReuseSelectHero();  
        StartCoroutine(Coroutine_RefreshHeroList());  
    }  

    void Update()  
    {  
        // Polled every frame instead of updated on selection change, so rows that change the
        // selection in the manager show up here without calling back into the panel.
        m_Label_ReuseCount.text = string.Format(LocaleString.Find("TotalBattle.ReuseSelectCount"), TotalBattleManager.instance.GetReuseSelectHeroCount());  
        m_Label_GemCount.text = TotalBattleManager.instance.GetReuseGemCost().ToString();  
    }  

    void OnDestroy()  
    {  
        m_Label_ReuseCount = null;  
        m_Label_GemCount = null;  
        m_Panel_HeroList = null;  
        m_DragPanel_HeroList = null;  
        m_Grid_HeroList = null;  
    }  

    void OnClose()  
    {  
        PanelRoot.Hide(this);  
    }  

    void OnClick_Close()  
    {  
        // Each click handler asks UITouchBlocker for a 0.4 lock first and ignores the tap when the
        // lock is refused.
        if (!UITouchBlocker.TryLock(0.4f)) return;  
        OnClose();  
    }  

    void OnClick_Reuse()  
    {  
        if (!UITouchBlocker.TryLock(0.4f)) return;  

        // With nothing selected the confirmation never opens.
        if (TotalBattleManager.instance.GetReuseSelectHeroCount() <= 0) return;  

        int heroCount = TotalBattleManager.instance.GetReuseSelectHeroCount();  
        string szMessage = string.Format(LocaleString.Find("TotalBattle.HeroReuseMessage"),  
            TotalBattleManager.instance.GetReuseGemCost(), heroCount);  

        // The cost goes both into the message text and to the dialog itself; HeroReuse runs only
        // when the player confirms.
        PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage(szMessage,  
            TotalBattleManager.instance.GetReuseGemCost(), HeroReuse, null, string.Empty, string.Empty);  
    }  

    void OnClick_MultiSelect()  
    {  
        if (!UITouchBlocker.TryLock(0.4f)) return;  

        if (TotalBattleManager.instance.GetUsedHeroCount() <= 0) return;  

        // When every used hero is already selected there is nothing to add, so only the
        // all-selected notice is shown.
        if (TotalBattleManager.instance.GetUsedHeroCount() == TotalBattleManager.instance.GetReuseSelectHeroCount()) {  
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("TotalBattle.HeroReuseAllSelect", null);  
            return;  
        }  

        // Selection is capped at 10; at or above the cap the same notice is shown.
        if (TotalBattleManager.instance.GetReuseSelectHeroCount() >= 10) {  
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("TotalBattle.HeroReuseAllSelect", null);  
            return;  
        }  

        // Walks used heroes in array order, adding those IsUsedHero accepts, and stops once the
        // count reaches 10. With 14 used heroes and none selected, and each add raising the count
        // by one, indices 0 to 9 are added and the loop breaks.
        for (int i = 0; i < TotalBattleManager.instance.GetUsedHeroCount(); i++)  
        {  
            HeroInfo info = TotalBattleManager.instance.GetUsedHeroFromArrayIndex(i);  
            if (info != null) {  
                if (TotalBattleManager.instance.IsUsedHero(info.char_no)) {  
                    TotalBattleManager.instance.AddReuseSelectHero(info);  
                }  

                if (TotalBattleManager.instance.GetReuseSelectHeroCount() >= 10)  
                    break;  
            }  
        }  

        // Existing rows are redrawn in place instead of rebuilding the list; rows without a
        // heroInfo are skipped.
        for (int i = 0; i < m_Grid_HeroList.transform.childCount; ++i) {  
            Transform child = m_Grid_HeroList.transform.GetChild(i);  
            UIItem_TotalBattleHeroReuse item = child.GetComponent<UIItem_TotalBattleHeroReuse>();  
            if (item != null) {  
                HeroInfo item_hero = item.heroInfo;  
                if (item_hero == null)  
                    continue;  

                item.UpdateInfo();  
            }  
        }  
    }  

    void OnOpenGemShop()  
    {  
        PanelRoot.Show<UIPanel_GemShop>();  
    }  

    void HeroReuse()  
    {  
        // Gems are checked at confirm time, not when the dialog opens; on a shortage a Yes/No
        // dialog offers the gem shop through OnOpenGemShop.
        if (Player_Info.instance.Gem < TotalBattleManager.instance.GetReuseGemCost()) {  
            PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"),  
                OnOpenGemShop, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));  
            return;  
        }  

        StartCoroutine(Coroutine_Reuse());  
    }  

    System.Collections.IEnumerator Coroutine_Reuse()  
    {  
        // The locker spans the yield, so it stays in place through the refresh and the team
        // setting update and is disposed before the panel hides.
        using (new UISyncLoadingLocker()) {  
            yield return StartCoroutine(TotalBattleManager.instance.Coroutine_P_ALL_OUT_WAR_REFRESH_CHAR_D());  
            if (PanelRoot.Contains<UIPanel_TotalBattleTeamSetting>()) {  
                PanelRoot.Get<UIPanel_TotalBattleTeamSetting>().Refresh_HeroList();  
            }  
        }  

        PanelRoot.Hide(this);  
    }  

    System.Collections.IEnumerator Coroutine_RefreshHeroList()  
    {  
        // Deleting before adding keeps a rebuild from leaving old rows behind.
        yield return StartCoroutine(Coroutine_DeleteHeroList());  
        yield return StartCoroutine(Coroutine_AddHeroList());  
    }  

    System.Collections.IEnumerator Coroutine_AddHeroList()  
    {  
        // NGUI panels with static widgets don't track widget changes, so this is turned off while
        // rows are created and placed, then restored at the end.
        bool widgetsAreStatic = m_Panel_HeroList.widgetsAreStatic;  
        m_Panel_HeroList.widgetsAreStatic = false;  
        yield return StartCoroutine(m_DragPanel_HeroList.Coroutine_Init(TotalBattleManager.instance.GetUsedHeroCount(),  
            UpdateItem_HeroList, new WaitForEndOfFrame()));  

        // The drag panel's init coroutine can return before InitComplete is set, so frames are
        // waited until it is.
        while (!m_DragPanel_HeroList.InitComplete) {  
            yield return new WaitForEndOfFrame();  
        }  

        m_DragPanel_HeroList.ResetPosition();  
        m_Grid_HeroList.Reposition();  
        m_Panel_HeroList.Refresh();  
        m_Panel_HeroList.widgetsAreStatic = widgetsAreStatic;  
        yield break;  
    }  

    System.Collections.IEnumerator Coroutine_DeleteHeroList()  
    {  
        m_DragPanel_HeroList.RemoveAll();  
        yield break;  
    }  

    /// <summary>
    /// Fill callback the drag panel calls per row index; a null hero leaves the row's previous
    /// heroInfo untouched.
    /// </summary>
    void UpdateItem_HeroList(UIListItem item, int index)  
    {  
        UIItem_TotalBattleHeroReuse uiReuseHeroItem = item.Target.GetComponent<UIItem_TotalBattleHeroReuse>();  
        if (uiReuseHeroItem == null)  
            return;  

        HeroInfo heroInfo = TotalBattleManager.instance.GetUsedHeroFromArrayIndex(index);  
        if (heroInfo != null) {  
            uiReuseHeroItem.heroInfo = heroInfo;  
        }  
    }  
}
