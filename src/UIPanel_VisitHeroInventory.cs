/*
 * Shows a visited friend's heroes as a scrollable, sortable list and then picks a starting hero in
 * it. A refresh copies the hero values out of VisitFriendManager and sorts them with the comparer
 * chosen in panel_InvenSort. It then resets each hero's choiced and owned flags, clears the
 * UIDraggablePanel2 rows and rebuilds them, and each row pulls its data through UpdateItem by
 * index. Once rows exist under Grid, DefaultSelect selects either the first active row or the row
 * that matches the hero given to SetSelectedHeroOnBegin. Touch input is off for the whole rebuild,
 * and the sync loading panel covers the refresh.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Visit/Panel_VisitHeroInventory", "Anchor_Center")]
public class UIPanel_VisitHeroInventory : MonoBehaviour
{
	public GameObject DragPanel;		// 히어로 리스트
	/// <summary>
	/// Working copy of the visited heroes in display order. Each refresh replaces it with a new
	/// list, and rows read from it by position.
	/// </summary>
	private List<HeroInfo> m_HeroInfoList = new List<HeroInfo>();

	public GameObject Grid;
	public UILabel Own_Value;

	/// <summary>
	/// Hero to preselect after a rebuild, matched by recordHeroInfo.Index. When it is null, the
	/// first active row is selected instead.
	/// </summary>
	private HeroInfo selectedHeroOnBegin;

	/* 정렬 추가 */
	public UIPanel_InvenSort panel_InvenSort;

	void Awake()
	{
		PanelRoot.Register<UIPanel_VisitHeroInventory>(this);
	}

	private void OnDestroy()
	{
		DragPanel = null;
		Grid = null;
		Own_Value = null;

		selectedHeroOnBegin = null;
		panel_InvenSort = null;

		m_HeroInfoList = null;
	}

    /// <summary>
    /// Only stores the hero. It takes effect at the next DefaultSelect, so call it before
    /// ReFreshHeroList_Sort.
    /// </summary>
    public void SetSelectedHeroOnBegin(HeroInfo heroinfo)
    {
        selectedHeroOnBegin = heroinfo;
    }

    private IEnumerator Coroutine_BeginHeroList()
    {
        // Touch stays blocked until rows are built and a selection is made. DefaultSelect must run
        // after the refresh because it walks the Grid children that the refresh creates.
        Player_Info.instance.useTouch(false);

        yield return StartCoroutine(Coroutine_ReFreshHeroList());

        DefaultSelect();

        Player_Info.instance.useTouch(true);
    }

    //리스트 정렬
    private IEnumerator Coroutine_Sort()
    {
        // Each sort type maps to a pair of comparers: the plain one for eLow and the _Upper one
        // for any other direction. For example, eAttack with eLow sorts with
        // HeroInfoComparer_Attack. The break inside each branch leaves the switch. A sort type
        // with no case leaves the list in the order the dictionary values were copied.
        switch (panel_InvenSort.CurrentSortType)
        {
            case UIPanel_InvenSort.eSortType.eDefault:
                if (panel_InvenSort.CurrentSortLowUpper == UIPanel_InvenSort.eSortLowUpper.eLow)
                {
                    m_HeroInfoList.Sort(new HeroInfoComparer_Default());
                    break;
                }
                else
                {
                    m_HeroInfoList.Sort(new HeroInfoComparer_Default_Upper());
                    break;
                }



            case UIPanel_InvenSort.eSortType.eAttack:
                if (panel_InvenSort.CurrentSortLowUpper == UIPanel_InvenSort.eSortLowUpper.eLow)
                {
                    m_HeroInfoList.Sort(new HeroInfoComparer_Attack());
                    break;
                }
                else
                {
                    m_HeroInfoList.Sort(new HeroInfoComparer_Attack_Upper());
                    break;
                }



            case UIPanel_InvenSort.eSortType.eDefense:
                if (panel_InvenSort.CurrentSortLowUpper == UIPanel_InvenSort.eSortLowUpper.eLow)
                {
                    m_HeroInfoList.Sort(new HeroInfoComparer_Defense());
                    break;
                }
                else
                {
                    m_HeroInfoList.Sort(new HeroInfoComparer_Defense_Upper());
                    break;
                }



            case UIPanel_InvenSort.eSortType.eHp:
                if (panel_InvenSort.CurrentSortLowUpper == UIPanel_InvenSort.eSortLowUpper.eLow)
                {
                    m_HeroInfoList.Sort(new HeroInfoComparer_HpMax());
                    break;
                }
                else
                {
                    m_HeroInfoList.Sort(new HeroInfoComparer_HpMax_Upper());
                    break;
                }



            case UIPanel_InvenSort.eSortType.eMagicAttack:
                if (panel_InvenSort.CurrentSortLowUpper == UIPanel_InvenSort.eSortLowUpper.eLow)
                {
                    m_HeroInfoList.Sort(new HeroInfoComparer_MagicAttack());
                    break;
                }
                else
                {
                    m_HeroInfoList.Sort(new HeroInfoComparer_MagicAttack_Upper());
                    break;
                }



            case UIPanel_InvenSort.eSortType.eMagicDefense:
                if (panel_InvenSort.CurrentSortLowUpper == UIPanel_InvenSort.eSortLowUpper.eLow)
                {
                    m_HeroInfoList.Sort(new HeroInfoComparer_MagicDefense());
                    break;
                }
                else
                {
                    m_HeroInfoList.Sort(new HeroInfoComparer_MagicDefense_Upper());
                    break;
                }


            case UIPanel_InvenSort.eSortType.eClass:
                if (panel_InvenSort.CurrentSortLowUpper == UIPanel_InvenSort.eSortLowUpper.eLow)
                {
                    m_HeroInfoList.Sort(new HeroInfoComparer_Class());
                    break;
                }
                else
                {
                    m_HeroInfoList.Sort(new HeroInfoComparer_Class_Upper());
                    break;
                }


            case UIPanel_InvenSort.eSortType.eLv:
                if (panel_InvenSort.CurrentSortLowUpper == UIPanel_InvenSort.eSortLowUpper.eLow)
                {
                    m_HeroInfoList.Sort(new HeroInfoComparer_Lv());
                    break;
                }
                else
                {
                    m_HeroInfoList.Sort(new HeroInfoComparer_Lv_Upper());
                    break;
                }



            case UIPanel_InvenSort.eSortType.eStrengthen:
                if (panel_InvenSort.CurrentSortLowUpper == UIPanel_InvenSort.eSortLowUpper.eLow)
                {
                    m_HeroInfoList.Sort(new HeroInfoComparer_EnchantLv());
                    break;
                }
                else
                {
                    m_HeroInfoList.Sort(new HeroInfoComparer_EnchantLv_Upper());
                    break;
                }

        }
        // Finishes in its first step, so the caller's yield resumes with the list already sorted.
        yield break;

    }
    


    // 풀갱신
    private IEnumerator Coroutine_ReFreshHeroList()
    {
        PanelRoot.Show<UIPanel_SyncLoading>();

        // 리스트 초기화
        m_HeroInfoList.Clear();
        // A new list is built from the dictionary values, so sorting it leaves VisitHeroList's own
        // order unchanged.
        m_HeroInfoList = new List<HeroInfo>(VisitFriendManager.instance.VisitHeroList.Values);

        yield return StartCoroutine(Coroutine_Sort());

        // Runs after sorting and before the rows are rebuilt, so the new rows see heroes with
        // choiced and owned already false.
        UpdateVisitHeroInventory();

        yield return StartCoroutine(Coroutine_DeleteAllHeroList());
        yield return StartCoroutine(Coroutine_AddHeroList());

        PanelRoot.Hide<UIPanel_SyncLoading>();

    }

	/// <summary>
	/// Row callback handed to UIDraggablePanel2.Coroutine_Init; index is a position in
	/// m_HeroInfoList. An index past the end of the list leaves the row untouched.
	/// </summary>
	void UpdateItem(UIListItem item, int index)
    {
        if(m_HeroInfoList.Count <= index)
        {
            return;
        }

		// 프리팹 선언 (해당 인덱스에 있는 프리팹 넘김)
		UIItem LocalUIItem = item.Target.GetComponent<UIItem>();
		LocalUIItem.heroInfo = m_HeroInfoList[index];
		LocalUIItem.UpdateInfo();

		// 리스트 돌리면서 깔끔하게 나오지 않던 현상을 수정
		if (null != LocalUIItem)
		{
			if (null != LocalUIItem.heroInfo)
			{
				// The row is rewritten only when it holds a different hero by char_no, or no hero
				// at all.
				if (LocalUIItem.heroInfo.char_no != m_HeroInfoList[index].char_no)
				{
					LocalUIItem.heroInfo = m_HeroInfoList[index];
					LocalUIItem.UpdateInfo();
				}
			}
			else
			{
				LocalUIItem.heroInfo = m_HeroInfoList[index];
				LocalUIItem.UpdateInfo();
			}
		}
	}

    /* 리스트 재구성 - 리프레시 이용 */
    private IEnumerator Coroutine_AddHeroList()
    {
		// widgetsAreStatic is switched off while rows are created and moved, and the saved value
		// is put back at the end.
		UIPanel panel = NGUITools.FindInParents<UIPanel>(DragPanel);
        bool widgetsAreStatic = panel.widgetsAreStatic;
        panel.widgetsAreStatic = false;

		yield return StartCoroutine(DragPanel.GetComponent<UIDraggablePanel2>().Coroutine_Init(m_HeroInfoList.Count, UpdateItem, new WaitForEndOfFrame()));
		// Init may still be running after its coroutine returns, so this polls InitComplete at
		// each frame end before laying out rows.
		while (DragPanel.GetComponent<UIDraggablePanel2>().InitComplete == false)
		{
			yield return new WaitForEndOfFrame();
		}

		// Layout runs in a fixed order: grid positions first, then the drag panel position reset,
		// then the panel refresh with the original static flag restored.
		Grid.GetComponent<UIGrid>().Reposition();
        DragPanel.GetComponent<UIDraggablePanel2>().ResetPosition();
        panel.Refresh();
        panel.widgetsAreStatic = widgetsAreStatic;
    }

	private IEnumerator Coroutine_DeleteAllHeroList()
	{
		// Removes the existing rows before Coroutine_AddHeroList builds new ones. It completes in
		// a single step.
		DragPanel.GetComponent<UIDraggablePanel2>().RemoveAll();

		yield break;
	}

	/* 모든 추천 영웅 초기화 */
    public void ClearAllChoicedHeroList()
    {
        // Clears choiced on the first chosen hero it finds and stops there.
        foreach (HeroInfo item in m_HeroInfoList)
        {
            if (item.choiced == true)
            {
                item.choiced = false;
                break;
            }
        }

        // Each active child row that has a UIItem then re-reads its choiced state. Inactive rows,
        // and children without a UIItem, are skipped.
        int childCount = Grid.transform.childCount;
        if (childCount <= 0)
        {
            return;
        }
        Transform childTransform;
        GameObject child;
        UIItem LocalUIItem;

        for (int i = 0; i < childCount; i++)
        {
            // 자식
            childTransform = Grid.transform.GetChild(i);
            if (null == childTransform)
            {
                continue;
            }

            child = childTransform.gameObject;
            if (null == child)
            {
                continue;
            }

            if (false == child.activeSelf)
            {
                continue;
            }

            // 컴포넌트 초기화
            LocalUIItem = child.GetComponent<UIItem>();
            if (null != LocalUIItem)
            {
                LocalUIItem.Update_Item_ChoicedCheck();
            }
        }
    }

	public void UpdateVisitHeroInventory()
    {
        // Every listed hero gets choiced and owned set to false. The label shows the VisitHeroList
        // count, which equals the list length after a refresh.
        foreach(HeroInfo item in m_HeroInfoList)
        {
            item.choiced = false;
            item.owned = false;
        }
        Own_Value.text = VisitFriendManager.instance.VisitHeroList.Count.ToString();
    }

	private void DefaultSelect()
    {
        // Previous choice marks are cleared before a row is selected below.
        ClearAllChoicedHeroList();

        // 현재 리스트의 갱신이 끝났는지 파악 (다를 경우 가진 오브젝트가 적다.)
        int childCount = Grid.transform.childCount;
        if (childCount <= 0)
        {
            return;
        }

        Transform childTransform;
        GameObject child;
        UIItem LocalUIItem;

        for (int i = 0; i < childCount; i++)
        {
            // 자식
            childTransform = Grid.transform.GetChild(i);
            if (null == childTransform)
            {
                continue;
            }

            child = childTransform.gameObject;
            if (null == child)
            {
                continue;
            }

            if (false == child.activeSelf)
            {
                continue;
            }

            // 컴포넌트 초기화
            LocalUIItem = child.GetComponent<UIItem>();

            if (null == LocalUIItem)
            {
                continue;
            }


            // 히어로 닫기라면 맨 앞을 고른다.
            if (null == selectedHeroOnBegin)
            {
                LocalUIItem.OnSelect();
                break;
            }
            else if (null == LocalUIItem.heroInfo)
            {
                continue;
            }
            else
            {
                
                //현재 보고 있는 히어로라면 그 히어로로 고른다.
                if (selectedHeroOnBegin.recordHeroInfo.Index != LocalUIItem.heroInfo.recordHeroInfo.Index)
                {
                    continue;
                }
                else
                {
                    LocalUIItem.OnSelect();
                    break;
                }
            }
        }
        
    }

    //방문화면 닫기 버튼
    private void OnCloseVisitHeroInventory()
    {
        // When TryLock(0.4f) fails, the tap is ignored and the panel stays open.
        if (false == UITouchBlocker.TryLock(0.4f))
        {
            return;
        }
        RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseVisitHeroInfo();
    }
    
    //SortManager 에서 Sorting 버튼을 누르면 불리는 메서드
    public void ReFreshHeroList_Sort()
    {
        // Runs the whole begin flow again: block touch, rebuild from VisitFriendManager with the
        // current sort settings, reselect, then unblock.
        StartCoroutine(Coroutine_BeginHeroList());
    }
}
