/*
 * Shows event heroes from the player's buff event list in two tabs: entries with ex_option 0 go to
 * the regular tab and entries with ex_option 1 to the special tab, each tab with its own scrolling
 * list. Selecting a tab shows its list and starts a coroutine that turns the matching buff entries
 * into HeroInfo objects, updates the notice labels, then empties and refills that tab's draggable
 * list, with touch input off while this runs. A tab's list is built only while its cache is empty,
 * so later visits just refresh the labels. The labels show the stat bonus percentages from the
 * first matching entry's skill record, along with its event time.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using UnityEngine;

using GameKernel;
using Protocols;

[UIPanelPrefab("Prefabs/UI/Panel_EventHero", "Anchor_Center")]
public class UIPanel_EventHero : MonoBehaviour {

    /// <summary>
    /// Regular tab widgets: the container toggled by showTab, the draggable panel that creates one
    /// row per hero, and the grid that holds those rows.
    /// </summary>
    public GameObject EventHeroList                 = null;
    public GameObject DragPanel                     = null;
    public GameObject Grid                          = null;

    /// <summary>
    /// The same three widgets for the special tab.
    /// </summary>
    public GameObject SpecialEventHeroList          = null;
    public GameObject SpecialEventDragPanel         = null;
    public GameObject SpecialEventGrid              = null;

    /// <summary>
    /// Tab radios; their handlers act only when a radio becomes checked.
    /// </summary>
    public UICheckbox Radio_Event                   = null;
    public UICheckbox Radio_SpecialEvent            = null;

    /// <summary>
    /// Filled by UpdateEventHeroInfo, which blanks them or hides the third one when there is no
    /// matching buff entry.
    /// </summary>
    public UILabel label_Notice_1                   = null;
    public UILabel label_Notice_2                   = null;
    public UILabel label_Notice_3                   = null;
    public UILabel label_Time                       = null;

    enum eTabState
    {
        Event = 0,
        SpecialEvent
    }

    /// <summary>
    /// Set only by showTab. It decides which buff entry UpdateEventHeroInfo reads and which list
    /// ClearAllChoicedHeroList clears.
    /// </summary>
    eTabState currentTabState = eTabState.Event;

    /// <summary>
    /// Per-tab hero caches. A non-empty cache counts as already built, so the refresh coroutines
    /// skip the rebuild.
    /// </summary>
    List<HeroInfo> m_HeroInfoList               = new List<HeroInfo>();
    List<HeroInfo> m_SpecialHeroInfoList        = new List<HeroInfo>();

    void Awake()
    {        
        PanelRoot.Register(this);
        // Runs startRefreshHeroList each time the show animation finishes, so the panel opens on
        // the regular tab.
        GetComponent<ShowHidePanel>().onShowFinished = new ShowHidePanel.onEventHandler(startRefreshHeroList);
        UndoRoot.StackPanel(this, false);
    }

    void OnDestroy()
    {
        // Drops the widget and list references when the panel is destroyed.
        EventHeroList = null;
        DragPanel = null;
        Grid = null;

        SpecialEventHeroList = null;
        SpecialEventDragPanel = null;
        SpecialEventGrid = null;

        Radio_Event = null;
        Radio_SpecialEvent = null;

        label_Notice_1 = null;
        label_Notice_2 = null;
        label_Notice_3 = null;

        label_Time = null;

        m_HeroInfoList = null;
        m_SpecialHeroInfoList = null;
    }
    
    void startRefreshHeroList()
    {
        // With no event buffs at all, no tab is selected.
        if (Player_Info.instance.Buff_UI_Mgr.BuffEventHeroList.Count == 0)
            return;

        // Does nothing more when the regular radio is already checked. Otherwise it only sets the
        // radio, and the tab change is left to the radio.
        if (Radio_Event.isChecked == true)
            return;

        Radio_Event.isChecked = true;
    }

    void showTab(eTabState tabState)
    {
        // Both containers are set on every call, so exactly one tab's list is visible.
        EventHeroList.SetActive(tabState == eTabState.Event);
        SpecialEventHeroList.SetActive(tabState == eTabState.SpecialEvent);

        currentTabState = tabState;
    }

    #region event function
    void OnClick_Radio_Radio_Event(bool isActive)
    {
        // A radio switch also reports false for the radio being unchecked; ignoring that call
        // keeps the tab that was left from acting.
        if (isActive == false)
            return;

        showTab(eTabState.Event);
        StartCoroutine(Coroutine_ReFreshHeroList());
    }

    void OnClick_Radio_SpecialEvent(bool isActive)
    {
        if (isActive == false)
            return;
        
        showTab(eTabState.SpecialEvent);
        StartCoroutine(Coroutine_ReFreshSpecialEventHeroList());
    }
    #endregion event function

    IEnumerator Coroutine_ReFreshHeroList()
    {
        // Cached list: only the labels need refreshing, because the draggable list still holds its
        // rows.
        if (0 < m_HeroInfoList.Count)
        {
            UpdateEventHeroInfo();
            yield break;
        }

        // Touch stays off until the delete and add coroutines below both finish. The early return
        // above never disables it.
        Player_Info.instance.useTouch(false);

        HeroInfo event_hero = null;
        
        foreach (var item in Player_Info.instance.Buff_UI_Mgr.BuffEventHeroList)
        {
            if (item.ex_option == 0) // 일반 이벤트 영웅
            {
                // buff_value_1 is passed as the hero index and buff_value_2 is stored as the
                // hero's event skill. Entries whose hero cannot be created are skipped.
                event_hero = Player_Info.instance.CreateHero_ByIndex(item.buff_value_1, 0);

                if (event_hero == null)
                    continue;

                event_hero.event_skill = item.buff_value_2;
                m_HeroInfoList.Add(event_hero);
            }
        }

        UpdateEventHeroInfo();

        // Old rows are removed before new ones are added; yield return runs the two steps strictly
        // in order.
        yield return StartCoroutine(Coroutine_DeleteAllEventHeroList());
        yield return StartCoroutine(Coroutine_AddEventHeroList());

        Player_Info.instance.useTouch(true);
    }

    IEnumerator Coroutine_ReFreshSpecialEventHeroList()
    {
        // Mirrors Coroutine_ReFreshHeroList for ex_option 1 entries and the special tab's widgets.
        if (0 < m_SpecialHeroInfoList.Count)
        {
            UpdateEventHeroInfo();
            yield break;
        }

        Player_Info.instance.useTouch(false);

        HeroInfo event_hero = null;

        foreach (var item in Player_Info.instance.Buff_UI_Mgr.BuffEventHeroList)
        {
            if (item.ex_option == 1) // 스페셜 이벤트 영웅
            {
                event_hero = Player_Info.instance.CreateHero_ByIndex(item.buff_value_1, 0);

                if (event_hero == null)
                    continue;

                event_hero.event_skill = item.buff_value_2;
                m_SpecialHeroInfoList.Add(event_hero);
            }
        }

        UpdateEventHeroInfo();

        yield return StartCoroutine(Coroutine_DeleteAllSpecialEventHeroList());
        yield return StartCoroutine(Coroutine_AddSpecialEventHeroList());

        Player_Info.instance.useTouch(true);
    }

    private void UpdateItem(UIListItem item, int index)
    {
        // Rows past the end of the data are left untouched.
        if (index >= m_HeroInfoList.Count)
            return;

        UIItem_Book slot = item.Target.GetComponent<UIItem_Book>();

        slot.herobookInfo = m_HeroInfoList[index];
        // Ownership is looked up only while the flag is false, and a true result stays cached on
        // the HeroInfo.
        if (false == slot.herobookInfo.owned)
            slot.herobookInfo.owned = Player_Info.instance.OwnHeroIllustCheck((int)slot.herobookInfo.index);
        slot.UpdateInfo();
    }


    private void UpdateSpecialItem(UIListItem item, int index)
    {
        if (index >= m_SpecialHeroInfoList.Count)
            return;

        UIItem_Book slot = item.Target.GetComponent<UIItem_Book>();

        slot.herobookInfo = m_SpecialHeroInfoList[index];
        if (false == slot.herobookInfo.owned)
            slot.herobookInfo.owned = Player_Info.instance.OwnHeroIllustCheck((int)slot.herobookInfo.index);
        slot.UpdateInfo();
    }

    IEnumerator Coroutine_AddEventHeroList()
    {
        // Static widgets are turned off while rows are created and moved, and the saved setting is
        // restored at the end.
        UIPanel panel = NGUITools.FindInParents<UIPanel>(DragPanel);
        bool widgetsAreStatic = panel.widgetsAreStatic;
        panel.widgetsAreStatic = false;
        
        // Builds one row per cached hero, and UpdateItem binds each row to the HeroInfo at its
        // index.
        yield return StartCoroutine( DragPanel.GetComponent<UIDraggablePanel2>().Coroutine_Init(m_HeroInfoList.Count, UpdateItem, new WaitForEndOfFrame()) );

        // Waits further, frame by frame, until the panel reports that init is complete.
        while (DragPanel.GetComponent<UIDraggablePanel2>().InitComplete == false)
        {
            yield return new WaitForEndOfFrame();
        }//while

        // Lays out the grid first, then resets the scroll position and refreshes the panel so the
        // new layout is drawn.
        Grid.GetComponent<UIGrid>().Reposition();
        DragPanel.GetComponent<UIDraggablePanel2>().ResetPosition();
        panel.Refresh();
        panel.widgetsAreStatic = widgetsAreStatic;
    }

    /// <summary>
    /// Same steps as Coroutine_AddEventHeroList, using the special panel, the special grid and
    /// UpdateSpecialItem.
    /// </summary>
    IEnumerator Coroutine_AddSpecialEventHeroList()
    {
        UIPanel panel = NGUITools.FindInParents<UIPanel>(SpecialEventDragPanel);
        bool widgetsAreStatic = panel.widgetsAreStatic;
        panel.widgetsAreStatic = false;

        yield return StartCoroutine(SpecialEventDragPanel.GetComponent<UIDraggablePanel2>().Coroutine_Init(m_SpecialHeroInfoList.Count, UpdateSpecialItem, new WaitForEndOfFrame()));

        while (SpecialEventDragPanel.GetComponent<UIDraggablePanel2>().InitComplete == false)
        {
            yield return new WaitForEndOfFrame();
        }//while

        SpecialEventGrid.GetComponent<UIGrid>().Reposition();
        SpecialEventDragPanel.GetComponent<UIDraggablePanel2>().ResetPosition();
        panel.Refresh();
        panel.widgetsAreStatic = widgetsAreStatic;
    }

    IEnumerator Coroutine_DeleteAllEventHeroList()
    {
        // RemoveAll runs at once. The coroutine form lets the refresh chain it with yield return.
        DragPanel.GetComponent<UIDraggablePanel2>().RemoveAll();
        yield break;
    }

    IEnumerator Coroutine_DeleteAllSpecialEventHeroList()
    {
        SpecialEventDragPanel.GetComponent<UIDraggablePanel2>().RemoveAll();
        yield break;
    }

    /// <summary>
    /// Clears the selection in the tab that is currently shown.
    /// </summary>
    public void ClearAllChoicedHeroList()
    {
        if(currentTabState == eTabState.Event)
        {
            ClearAllChoicedEventHeroList();
        }
        else
        {
            ClearAllChoicedSpecialEventHeroList();
        }
    }

    public void ClearAllChoicedEventHeroList()
    { 
        // Stops at the first hero marked choiced, so at most one flag is cleared per call.
        foreach (HeroInfo item in m_HeroInfoList)
        {
            if (item.choiced)
            {
                item.choiced = false;
                break;
            }
        }

        // Each active child of the grid that has a UIItem_Book redraws its selection state from
        // its data.
        int count = Grid.transform.childCount;

        if (count <= 0)
            return;

        for (int i = 0; i < count; ++i)
        {
            Transform folder = Grid.transform.GetChild(i);

            if (folder == null)
                continue;

            GameObject go = folder.gameObject;

            if (go == null)
                continue;

            if (go.activeSelf == false)
                continue;

            UIItem_Book data = go.GetComponent<UIItem_Book>();

            if (null != data)
                data.Update_Item_Selection();
        }//for
    }

    /// <summary>
    /// Same as ClearAllChoicedEventHeroList, for the special list and grid.
    /// </summary>
    public void ClearAllChoicedSpecialEventHeroList()
    {
        foreach (HeroInfo item in m_SpecialHeroInfoList)
        {
            if (item.choiced)
            {
                item.choiced = false;
                break;
            }
        }

        int count = SpecialEventGrid.transform.childCount;

        if (count <= 0)
            return;

        for (int i = 0; i < count; ++i)
        {
            Transform folder = SpecialEventGrid.transform.GetChild(i);

            if (folder == null)
                continue;

            GameObject go = folder.gameObject;

            if (go == null)
                continue;

            if (go.activeSelf == false)
                continue;

            UIItem_Book data = go.GetComponent<UIItem_Book>();

            if (null != data)
                data.Update_Item_Selection();
        }//for
    }

    public void UpdateEventHeroInfo()
    {
        // All labels are made visible first, and the no-data paths below hide or blank them again.
        label_Notice_1.gameObject.SetActive(true);
        label_Notice_2.gameObject.SetActive(true);
        label_Notice_3.gameObject.SetActive(true);
        label_Time.gameObject.SetActive(true);

        if (Player_Info.instance.Buff_UI_Mgr.BuffEventHeroList.Count == 0)
        {
            label_Notice_1.text = string.Empty;
            label_Notice_2.text = string.Empty;
            label_Notice_3.gameObject.SetActive(false);
            label_Time.text = string.Empty;
            return;
        }

        BuffInfo eventHeroBuffInfo = null;

        // Takes the first buff entry whose ex_option matches the current tab.
        if(currentTabState == eTabState.Event)
        {	        
            foreach(var item in Player_Info.instance.Buff_UI_Mgr.BuffEventHeroList)
            {
                if(item.ex_option == 0)
                {
                    eventHeroBuffInfo = item;
                    break;
                }
            }
        }
        else
        {
            foreach (var item in Player_Info.instance.Buff_UI_Mgr.BuffEventHeroList)
            {
                if (item.ex_option == 1)
                {
                    eventHeroBuffInfo = item;
                    break;
                }
            }            
        }

        if (eventHeroBuffInfo == null)
        {
            label_Notice_1.text = string.Empty;
            label_Notice_2.text = string.Empty;
            label_Notice_3.gameObject.SetActive(false);
            label_Time.text = string.Empty;
            return;
        }

        int skillIndex = eventHeroBuffInfo.buff_value_2;

        int hp = 0;
        int atk = 0;
        int atkdef = 0;
        int magic = 0;
        int magicdef = 0;

        // Looks up the entry's skill and reads only the first action's effects. Each rate is
        // multiplied by 100 and truncated, so 0.155 becomes 15. If a stat appears twice, the later
        // effect wins. Stats that are missing stay 0.
        GameKernel.IRecord row = GameDatabase.FindRecord("Table_Skill_Info", skillIndex);
		
        if (row != null)
		{            
            Record_Skill_Info record = row as Record_Skill_Info;

            foreach (Action_Info actInfo in record.ActionList)
            {
                foreach (Effect_Info item in actInfo.EffectList)
                {
                    if (item.SrcValueName == Formula.eValue.maxhp_rate)
                    {
                        hp = (int)(item.SrcValue.Value * 100);
                    }
                    else if(item.SrcValueName == Formula.eValue.attackpower_rate)
                    {
                        atk = (int)(item.SrcValue.Value * 100);
                    }
                    else if (item.SrcValueName == Formula.eValue.attackdefensivepower_rate)
                    {
                        atkdef = (int)(item.SrcValue.Value * 100);
                    }
                    else if (item.SrcValueName == Formula.eValue.magicpower_rate)
                    {
                        magic = (int)(item.SrcValue.Value * 100);
                    }
                    else if (item.SrcValueName == Formula.eValue.magicdefensivepower_rate)
                    {
                        magicdef = (int)(item.SrcValue.Value * 100);
                    }
                }
                //첫 액션만 검사
                break;
            }
		}		

        // The first notice text depends on whether the entry is regular or special.
        if (eventHeroBuffInfo.ex_option == 0)
        {
            label_Notice_1.text = LocaleString.Find("Lobby.EventHero.Notice_1");
        }
        else
        {
            label_Notice_1.text = LocaleString.Find("Lobby.EventHero.Notice_1_Special");
        }

        // The five percentages fill the format string in the order hp, attack, attack defense,
        // magic, magic defense.
        label_Notice_2.text = string.Format(LocaleString.Find("Lobby.EventHero.Notice_2"), hp, atk, atkdef, magic, magicdef);

        StringBuilder strbuilder = new StringBuilder();
        // The localized event time label, a space, then the entry's month and day text.
        strbuilder.Append(LocaleString.Find("Common.EventTime"));
        strbuilder.Append(" ");
        strbuilder.Append(eventHeroBuffInfo.event_time_MonthDay);

        label_Time.text = strbuilder.ToString();

        // Resets choiced and owned on the regular list, whichever tab is shown, so UpdateItem
        // looks ownership up again the next time a row is bound.
        foreach (HeroInfo item in m_HeroInfoList)
        {
            item.choiced = false;
            item.owned = false;
        }
    }

    void OnClose()
    {
        // Hides the panel through PanelRoot, which it registered with in Awake.
        PanelRoot.Hide(this);
    }
}
