/*
 * Lists the player's heroes that can serve as material for the current select-character state
 * (strengthen, evolution, transcend or practise) in a drag panel that fills rows through the
 * UpdateItem callback. Coroutine_ReFreshHeroList filters Player_Info's HeroList into
 * m_HeroInfoList, sorts it by the sort panel's type and direction, resets flags, then rebuilds the
 * panel rows. m_HeroInfoList is the shared state. The Clear methods change the selected or choiced
 * flags on its entries and then make the active grid children redraw. During a refresh, touch is
 * disabled and a sync loading panel is shown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;



/// <summary>
/// 재료 경험치 인벤토리
/// </summary>
[UIPanelPrefabAttribute("Prefabs/UI/TeamSetting/Panel_MaterialInventory", "Anchor_Center")]
public class UIPanel_MaterialInventory : MonoBehaviour
{
    #region Variable

    /// <summary>
    /// Panel
    /// </summary>
    public GameObject DragPanel;
    
    /// <summary>
    /// Grid
    /// </summary>
    public GameObject Grid;


    /// <summary>
    /// Complet 카운트를 보여 줄 라벨
    /// </summary>
    public UILabel Own_Value;

    /// <summary>
    /// Sort 패널
    /// </summary>
    public UIPanel_InvenSort panel_InvenSort;

    /// <summary>
    /// 뽑기권을 보여줄 라벨
    /// </summary>
    public UILabel Own_Coupon_Value;

    /// <summary>
    /// Side Panel State
    /// </summary>
    private UIEventReceiver_SelectCharState m_SelectCharState = null;

    /// <summary>
    /// 플레이어가 보유한 용사
    /// </summary>
    List<HeroInfo> m_HeroInfoList = new List<HeroInfo>();

    #endregion

    #region Unity Methods

    void Awake()
    {
        PanelRoot.Register(this);

        // The state receiver is fetched once here; every filter, the flag reset, and the About
        // button read its CurrentState.
        m_SelectCharState = SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>();
    }

	/// <summary>
	/// Runs every frame: Own_Value shows the filtered list count and Own_Coupon_Value the
	/// RandomEvolutionTicket count. This overwrites the "heroes/slots" text that
	/// UpdateHeroInventory writes, so that text lasts at most until the next frame.
	/// </summary>
	void Update () 
    {
        // 보유 하고 있는 전직권 뽑기권 갯수
        Own_Value.text = m_HeroInfoList.Count.ToString();
        Own_Coupon_Value.text = Player_Info.instance.RandomEvolutionTicket.ToString();
	}

    void OnDestroy()
    {
        DragPanel = null;
        Grid = null;
        Own_Value = null;
        panel_InvenSort = null;
        Own_Coupon_Value = null;

        m_HeroInfoList = null;
        m_SelectCharState = null;
    }

    #endregion

    #region EventListener
    /// <summary>
    /// Evolution and transcend need a target hero from their panel. Without one, the coroutine logs
    /// an error and stops before touch is disabled, leaving the list and rows unchanged.
    /// </summary>
    public IEnumerator Coroutine_ReFreshHeroList()
    {
        HeroInfo targetHero = null;
        // 현제 진급 대상의 힘 정보
        if (m_SelectCharState.CurrentState == UIEventReceiver_SelectCharState.eState.eState_Evolution)
        {
            targetHero = (PanelRoot.Get<UIPanel_Evolution>() as UIPanel_Evolution).TargetHeroInfo;
            if (null == targetHero)
            {
                Debug.LogError("null evolution hero");
                yield break;
            }
        }
        // 현제 초월 대상의 힘 정보
        if (m_SelectCharState.CurrentState == UIEventReceiver_SelectCharState.eState.eState_Transcend)
        {
            targetHero = (PanelRoot.Get<UIPanel_Transcend>() as UIPanel_Transcend).TargetHeroInfo;
            if (null == targetHero)
            {
                Debug.LogError("null Transcend hero");
                yield break;
            }
        }

        // Touch is disabled and the loading panel shown here; both are undone only at the end of
        // this coroutine, after the rows are rebuilt.
        Player_Info.instance.useTouch(false);
        PanelRoot.Show<UIPanel_SyncLoading>();

        // Heroes that are targeted, used or delete-locked are skipped in every state. In a state
        // other than the four below, no hero is added and the list ends up empty.
        m_HeroInfoList.Clear();
        foreach (HeroInfo info in Player_Info.instance.HeroList.Values)
        {
            if (info.targeted)
                continue;

            if (info.used)
                continue;

            if (info.IsCharDeleteLock)      // 캐릭터 삭제 잠금
                continue;
            
            // Strengthen accepts every hero that passed the three checks above.
            if (m_SelectCharState.CurrentState == UIEventReceiver_SelectCharState.eState.eState_Strengthen)
            {
                m_HeroInfoList.Add(info);   // 레벨업 건에는 재료가 됨.
                continue;
            }  

            if (m_SelectCharState.CurrentState == UIEventReceiver_SelectCharState.eState.eState_Evolution)
            {
                // Evolution keeps only heroes whose Class and enchant_lv both equal the target's;
                // a match on just one of them is skipped.
                if (info.Class != targetHero.Class || info.enchant_lv != targetHero.enchant_lv)
                    continue;

                m_HeroInfoList.Add(info);
                continue;
            }

            if (m_SelectCharState.CurrentState == UIEventReceiver_SelectCharState.eState.eState_Transcend)
            {
                // A hero is added when it shares the target's Class and recordHeroInfo.Index, or
                // when it shares Class and Type and IsTranscendPiKun is true. It is skipped only
                // when both tests fail.
                if (( info.Class != targetHero.Class || info.recordHeroInfo.Index != targetHero.recordHeroInfo.Index ) &&  // 본인또한 제외
                    (info.Class != targetHero.Class || info.Type != targetHero.Type || false == info.IsTranscendPiKun))
                    continue;

                m_HeroInfoList.Add(info);
                continue;
            }

            if (m_SelectCharState.CurrentState == UIEventReceiver_SelectCharState.eState.eState_Practise)
            {
                // Practise drops heroes already at Total_LvMax: with a max of 30, level 30 is
                // skipped and level 29 is added.
                if (info.lv == info.Total_LvMax)
                    continue;
                m_HeroInfoList.Add(info);
                continue;
            }
        }


        // Sorting comes before the rebuild so UpdateItem binds rows by sorted index, and
        // UpdateHeroInventory resets the flags before the rows are recreated.
        yield return StartCoroutine(Coroutine_Sort());
        UpdateHeroInventory();
        yield return StartCoroutine(Coroutine_DeleteAllHeroList());
        yield return StartCoroutine(Coroutine_AddHeroList());

        
        PanelRoot.Hide<UIPanel_SyncLoading>();
        Player_Info.instance.useTouch(true);
    }

    /// <summary>
    /// Each sort type picks a comparer pair: eLow uses the plain comparer and any other direction
    /// uses the _Upper one. eDefault and eClass use the same class comparers, and a sort type not
    /// listed leaves the list in filter order.
    /// </summary>
    private IEnumerator Coroutine_Sort()
    {
        // 요기서 정렬
        switch (panel_InvenSort.CurrentSortType)
        {
            case UIPanel_InvenSort.eSortType.eDefault:
                {
                    if (panel_InvenSort.CurrentSortLowUpper == UIPanel_InvenSort.eSortLowUpper.eLow)
                        m_HeroInfoList.Sort(new HeroInfoComparer_Class());            // 정렬
                    else
                        m_HeroInfoList.Sort(new HeroInfoComparer_Class_Upper());            // 정렬
                }
                break;
            case UIPanel_InvenSort.eSortType.eAttack:
                {
                    if (panel_InvenSort.CurrentSortLowUpper == UIPanel_InvenSort.eSortLowUpper.eLow)
                        m_HeroInfoList.Sort(new HeroInfoComparer_Attack());
                    else
                        m_HeroInfoList.Sort(new HeroInfoComparer_Attack_Upper());
                }
                break;
            case UIPanel_InvenSort.eSortType.eDefense:
                {
                    if (panel_InvenSort.CurrentSortLowUpper == UIPanel_InvenSort.eSortLowUpper.eLow)
                        m_HeroInfoList.Sort(new HeroInfoComparer_Defense());
                    else
                        m_HeroInfoList.Sort(new HeroInfoComparer_Defense_Upper());
                }
                break;
            case UIPanel_InvenSort.eSortType.eHp:
                {
                    if (panel_InvenSort.CurrentSortLowUpper == UIPanel_InvenSort.eSortLowUpper.eLow)
                        m_HeroInfoList.Sort(new HeroInfoComparer_HpMax());
                    else
                        m_HeroInfoList.Sort(new HeroInfoComparer_HpMax_Upper());
                }
                break;
            case UIPanel_InvenSort.eSortType.eMagicAttack:
                {
                    if (panel_InvenSort.CurrentSortLowUpper == UIPanel_InvenSort.eSortLowUpper.eLow)
                        m_HeroInfoList.Sort(new HeroInfoComparer_MagicAttack());
                    else
                        m_HeroInfoList.Sort(new HeroInfoComparer_MagicAttack_Upper());
                }
                break;
            case UIPanel_InvenSort.eSortType.eMagicDefense:
                {
                    if (panel_InvenSort.CurrentSortLowUpper == UIPanel_InvenSort.eSortLowUpper.eLow)
                        m_HeroInfoList.Sort(new HeroInfoComparer_MagicDefense());
                    else
                        m_HeroInfoList.Sort(new HeroInfoComparer_MagicDefense_Upper());
                }
                break;
            case UIPanel_InvenSort.eSortType.eClass:
                {
                    if (panel_InvenSort.CurrentSortLowUpper == UIPanel_InvenSort.eSortLowUpper.eLow)
                        m_HeroInfoList.Sort(new HeroInfoComparer_Class());
                    else
                        m_HeroInfoList.Sort(new HeroInfoComparer_Class_Upper());
                }
                break;
            case UIPanel_InvenSort.eSortType.eLv:
                {
                    if (panel_InvenSort.CurrentSortLowUpper == UIPanel_InvenSort.eSortLowUpper.eLow)
                        m_HeroInfoList.Sort(new HeroInfoComparer_Lv());
                    else
                        m_HeroInfoList.Sort(new HeroInfoComparer_Lv_Upper());
                }
                break;
            case UIPanel_InvenSort.eSortType.eStrengthen:
                {
                    if (panel_InvenSort.CurrentSortLowUpper == UIPanel_InvenSort.eSortLowUpper.eLow)
                        m_HeroInfoList.Sort(new HeroInfoComparer_EnchantLv());
                    else
                        m_HeroInfoList.Sort(new HeroInfoComparer_EnchantLv_Upper());
                }
                break;
        }

        yield break;
    }

    /// <summary>
    /// 아이템 갱신 이벤트 함수(Background Thread->Main Thread)
    /// </summary>
    /// <param name="item"></param>
    /// <param name="index"></param>
    private void UpdateItem(UIListItem item, int index)
    {
        // An index at or past the end of the list is ignored, so that row keeps whatever it showed
        // before.
        if (index >= m_HeroInfoList.Count)
            return;
        
        UIItem hItem = item.Target.GetComponent<UIItem>();
        if (null != hItem)
        {
            // A row is rebound and redrawn when it has no hero yet, or when its hero's char_no
            // differs from the entry at this index; a matching char_no skips UpdateInfo.
            if (null != hItem.heroInfo)
            {
                if (hItem.heroInfo.char_no != m_HeroInfoList[index].char_no)        // 다를때만
                {
                    hItem.heroInfo = m_HeroInfoList[index];
                    hItem.UpdateInfo();
                }
            }
            else
            {
                hItem.heroInfo = m_HeroInfoList[index];
                hItem.UpdateInfo();
            }
            
        }
    }

    /// <summary>
    /// 아이템 추가
    /// </summary>
    private IEnumerator Coroutine_AddHeroList()
    {
        // The parent panel's widgetsAreStatic is switched off during the rebuild and restored to
        // its earlier value at the end.
        UIPanel panel = NGUITools.FindInParents<UIPanel>(DragPanel);

        bool widgetsAreStatic = panel.widgetsAreStatic;
        panel.widgetsAreStatic = false;

        // Init gets the row count and UpdateItem as the row filler. After it returns, the loop
        // below still waits one frame at a time until InitComplete is true.
        yield return StartCoroutine(DragPanel.GetComponent<UIDraggablePanel2>().Coroutine_Init(m_HeroInfoList.Count, UpdateItem, new WaitForEndOfFrame()));

        //wait until list grid/table of items creation is complete
        while (!DragPanel.GetComponent<UIDraggablePanel2>().InitComplete)
            yield return new WaitForEndOfFrame();

        // Grid layout, scroll reset and panel refresh come only after init, so they act on the
        // final set of children.
        Grid.GetComponent<UIGrid>().Reposition();
        DragPanel.GetComponent<UIDraggablePanel2>().ResetPosition();
        panel.Refresh();
        panel.widgetsAreStatic = widgetsAreStatic;
        yield break;
    }

    /// <summary>
    /// 아이템 삭제
    /// </summary>
    private IEnumerator Coroutine_DeleteAllHeroList()
    {
        // RemoveAll clears the drag panel's rows; this coroutine has no other yield, so it
        // finishes in the same step it starts.
        DragPanel.GetComponent<UIDraggablePanel2>().RemoveAll();

        yield break;
    }

    public void ReFreshHeroList()
    {
        // Starts the refresh without waiting for it; on return the list and rows are not rebuilt
        // yet.
        StartCoroutine(Coroutine_ReFreshHeroList());
    }

    /// <summary>
    /// 선택여부 초기화 : all은 한개만 초기화 할지.
    /// </summary>
    public void ClearAllSelectHeroList( bool all = false )
    {
        // With all false, only the first selected entry in list order is cleared; with all true,
        // every selected entry is. For entries A(selected), B, C(selected), false clears A only
        // and true clears A and C.
        foreach ( HeroInfo obj in m_HeroInfoList )
        {
            if( obj.selected == true )
            {
                obj.selected = false;
                if ( all == false )
                {
                    break;
                }
            }
        }

        // Every active grid child with a UIItem then redraws its state; inactive children and
        // children without UIItem are skipped.
        int childCount = Grid.transform.childCount;
        if (0 >= childCount)
            return;

        for (int i = 0; i < childCount; ++i)
        {
            var childTransform = Grid.transform.GetChild(i);
            if (null == childTransform)
                continue;

            GameObject child = childTransform.gameObject;
            if (null == child)
                continue;

            if (false == child.activeSelf)
                continue;

            UIItem item = child.GetComponent<UIItem>();
            if ( null != item)
            {
                item.Update_Item_State();
            }
        }
    }

    public void ClearAllChoicedHeroList( bool all = false )
    {
        // Same rule as ClearAllSelectHeroList but for the choiced flag, and the rows call
        // Update_Item_ChoicedCheck instead.
        foreach ( HeroInfo obj in m_HeroInfoList )
        {
            if ( obj.choiced == true )
            {
                obj.choiced = false;
                if ( all == false )
                {
                    break;
                }
            }
        }

        int childCount = Grid.transform.childCount;
        if ( 0 >= childCount )
            return;

        for ( int i = 0; i < childCount; ++i )
        {
            var childTransform = Grid.transform.GetChild( i );
            if ( null == childTransform )
                continue;

            GameObject child = childTransform.gameObject;
            if ( null == child )
                continue;

            if ( false == child.activeSelf )
                continue;

            UIItem item = child.GetComponent<UIItem>();
            if ( null != item )
            {
                item.Update_Item_ChoicedCheck();
            }
        }
    }

    public void ClearAllChoicedWithSelectHeroList(HeroInfo targethero = null)
    {
        // With a target, only the entry equal to it is cleared and the flag check below is never
        // reached, so a target not in the list clears nothing. Without a target, only the first
        // entry that is both choiced and selected is cleared.
        foreach (HeroInfo obj in m_HeroInfoList)
        {
            if (targethero != null)
            {
                if (obj == targethero)
                {
                    obj.choiced = false;
                    obj.selected = false;             
                    break;
                }
                else
                    continue;
            }          
            if (obj.choiced == true && obj.selected == true)
            {
                obj.choiced = false;
                obj.selected = false;
                break;
            }        
        }

        int childCount = Grid.transform.childCount;
        if (0 >= childCount)
            return;

        for (int i = 0; i < childCount; ++i)
        {
            var childTransform = Grid.transform.GetChild(i);
            if (null == childTransform)
                continue;

            GameObject child = childTransform.gameObject;
            if (null == child)
                continue;

            if (false == child.activeSelf)
                continue;

            // Both calls run because this method can change both choiced and selected on the same
            // entry.
            UIItem item = child.GetComponent<UIItem>();
            if (null != item)
            {
                item.Update_Item_ChoicedCheck();
                item.Update_Item_State();
            }
        }
    }


    /// <summary>
    /// 아이템 목록 갱신
    /// </summary>
    public void UpdateStateHeroList()
    {
        // Redraws the state of every active row without changing any flag in m_HeroInfoList.
        int childCount = Grid.transform.childCount;
        if (0 >= childCount)
            return;

        for (int i = 0; i < childCount; ++i)
        {
            var childTransform = Grid.transform.GetChild(i);
            if (null == childTransform)
                continue;

            GameObject child = childTransform.gameObject;
            if (null == child)
                continue;

            if (false == child.activeSelf)
                continue;

            UIItem item = child.GetComponent<UIItem>();
            if (null != item)
            {
                item.Update_Item_State();
            }
        }
    }
    /// <summary>
    /// 인벤토리 갱신
    /// </summary>
    public void UpdateHeroInventory()
    {
        // In the four material states, only choiced and owned are reset and selected is kept. In
        // any other state, selected is reset as well.
        if (m_SelectCharState.CurrentState == UIEventReceiver_SelectCharState.eState.eState_Strengthen ||
           m_SelectCharState.CurrentState == UIEventReceiver_SelectCharState.eState.eState_Evolution || 
           m_SelectCharState.CurrentState == UIEventReceiver_SelectCharState.eState.eState_Transcend ||
           m_SelectCharState.CurrentState == UIEventReceiver_SelectCharState.eState.eState_Practise)
        {
            foreach (HeroInfo info in m_HeroInfoList)
            {
                info.choiced = false;
                info.owned = false;
            }
        }
        else //강화창이 닫힐때 리스트 갱신!
        {
            foreach (HeroInfo info in m_HeroInfoList)
            {
                info.selected = false;
                info.choiced = false;
                info.owned = false;
            }
 
        }
        // Shows the total hero count over the slot count: 42 heroes and 50 slots give "42/50".
        Own_Value.text = Player_Info.instance.HeroList.Count.ToString() 
                       + "/"
                       + Player_Info.instance.HeroSlotCount.ToString();
    }

    private void OnClick_Button_Close()
    {
        // The close is handed to the state receiver instead of hiding this panel directly, after
        // the usual 0.4 TryLock guard.
        if (!UITouchBlocker.TryLock(0.4f))
            return;

        SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().OnClick_Button_Close_MaterialInventory();
    }

    /// <summary>
    /// Each of the four states maps to a fixed Table_About_Info record id (5, 6, 25 or 46). A
    /// missing record, or any other state, shows nothing.
    /// </summary>
    private void OnClick_About()
    {
        // 강화와 진급 TIP을 합치며 UIPanel_About_Enhancement 를 중립적인 이름인 UIPanel_About 로 바꿔준다.
        if (m_SelectCharState.CurrentState == UIEventReceiver_SelectCharState.eState.eState_Strengthen)
        {
            Record_AboutInfo schemaInfo = GameKernel.GameDatabase.FindRecord("Table_About_Info", 5) as Record_AboutInfo;
            if (null != schemaInfo)
            {
                PanelRoot.Show<UIPanel_About>().ShowLocaleString(schemaInfo.NameKey, schemaInfo.DescKey);
            }
        }
        else if (m_SelectCharState.CurrentState == UIEventReceiver_SelectCharState.eState.eState_Evolution)
        {
            Record_AboutInfo schemaInfo = GameKernel.GameDatabase.FindRecord("Table_About_Info", 6) as Record_AboutInfo;
            if (null != schemaInfo)
            {
                PanelRoot.Show<UIPanel_About>().ShowLocaleString(schemaInfo.NameKey, schemaInfo.DescKey);
            }
        }
        else if (m_SelectCharState.CurrentState == UIEventReceiver_SelectCharState.eState.eState_Transcend)
        {
            Record_AboutInfo schemaInfo = GameKernel.GameDatabase.FindRecord("Table_About_Info", 25) as Record_AboutInfo;
            if (null != schemaInfo)
            {
                PanelRoot.Show<UIPanel_About>().ShowLocaleString(schemaInfo.NameKey, schemaInfo.DescKey);
            }
        }
        else if (m_SelectCharState.CurrentState == UIEventReceiver_SelectCharState.eState.eState_Practise)
        {
            Record_AboutInfo schemaInfo = GameKernel.GameDatabase.FindRecord("Table_About_Info", 46) as Record_AboutInfo;
            if (null != schemaInfo)
            {
                PanelRoot.Show<UIPanel_About>().ShowLocaleString(schemaInfo.NameKey, schemaInfo.DescKey);
            }
        }
    }

    public void ReFreshHeroList_Sort()
    {
        // Because all defaults to false, only the first choiced entry is cleared before the
        // refresh restarts with the current sort settings. UpdateHeroInventory then clears choiced
        // on every entry that is kept.
        ClearAllChoicedHeroList();
        StartCoroutine(Coroutine_ReFreshHeroList());
    }
    #endregion
}
