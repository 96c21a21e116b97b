/*
 * Shows the hero collection as a scrolling, sortable list. ReFreshHeroList_Sort starts a coroutine
 * that turns touch off, copies Player_Info's book list, sorts it by the sort panel's chosen stat
 * and direction, and resets each entry's flags. It then updates the owned-count label, clears and
 * rebuilds the draggable list, and finally selects a default item. The draggable panel pulls each
 * visible entry through UpdateItem, so m_HeroInfoList must be copied and sorted before the rebuild
 * starts. DefaultSelect walks the Grid's children, so it can only run after the rebuild has
 * finished.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GameKernel;

[UIPanelPrefab( "Prefabs/UI/HeroBook/Panel_HeroBook", "Anchor_Center" )]
public class UIPanel_HeroBook : MonoBehaviour
{
	public GameObject DragPanel;
	public GameObject Grid;

	public UILabel Own_Value;

	public UIPanel_InvenSort panel_InvenSort;
	
	/// <summary>
	/// Sorted copy of the book entries; list position i is what UpdateItem binds to the item the
	/// draggable panel asks for with index i.
	/// </summary>
	List<HeroInfo> m_HeroInfoList = new List<HeroInfo>();

	/// <summary>
	/// Hero to select after the next rebuild, matched by recordHeroInfo.Index; null means the first
	/// active item is selected instead.
	/// </summary>
	private HeroInfo selectedHeroOnBegin;

	void Awake()
	{
		PanelRoot.Register<UIPanel_HeroBook>( this );
	}

	void OnDestroy()
	{
		DragPanel = null;
		Grid = null;
		Own_Value = null;
		panel_InvenSort = null;
		selectedHeroOnBegin = null;
		m_HeroInfoList = null;
	}

	public void SetSelectedHeroOnBegin( HeroInfo heroinfo )
	{
		selectedHeroOnBegin = heroinfo;
	}
	
	/// <summary>
	/// Touch stays off from the start of the refresh until DefaultSelect has picked an item, and
	/// only then is turned back on.
	/// </summary>
	IEnumerator Coroutine_BeginHeroList()
	{
		Player_Info.instance.useTouch( false );

		yield return StartCoroutine( Coroutine_ReFreshHeroList() );

		DefaultSelect();

		Player_Info.instance.useTouch( true );

	}

	
	IEnumerator Coroutine_ReFreshHeroList()
	{
		// The loading panel stays up across the sort, the rebuild and the waits inside it, and is
		// hidden as the last step.
		PanelRoot.Show<UIPanel_SyncLoading>();

		// 기존 List삭제
		m_HeroInfoList.Clear();
		
		// 최신 Get
		m_HeroInfoList = new List<HeroInfo>( Player_Info.instance.HeroBookList );
		
		// Sorting comes before the rebuild so the index each list item receives already reflects
		// the chosen order.
		yield return StartCoroutine( Coroutine_Sort() );

		// This clears owned on every entry; UpdateItem then recomputes owned for each entry the
		// first time it is displayed.
		UpdateHeroBook();

		yield return StartCoroutine( Coroutine_DeleteAllHeroList() );

		yield return StartCoroutine( Coroutine_AddHeroBookList() );

		PanelRoot.Hide<UIPanel_SyncLoading>();
	}


	IEnumerator Coroutine_Sort()
	{
		// Each stat has a pair of comparers: eLow picks the plain one, and any other direction
		// picks the _Upper one. A sort type not listed here leaves the list in Player_Info's
		// order. The method has no yield before its end, so it finishes in the same frame it is
		// started.
		switch( panel_InvenSort.CurrentSortType )
		{
			case UIPanel_InvenSort.eSortType.eAttack:
			
			  if( panel_InvenSort.CurrentSortLowUpper == UIPanel_InvenSort.eSortLowUpper.eLow ) m_HeroInfoList.Sort( new HeroInfoComparer_Attack() );
			  else m_HeroInfoList.Sort( new HeroInfoComparer_Attack_Upper() );
		
			  break;
			case UIPanel_InvenSort.eSortType.eDefense:
			
			  if( panel_InvenSort.CurrentSortLowUpper == UIPanel_InvenSort.eSortLowUpper.eLow ) m_HeroInfoList.Sort( new HeroInfoComparer_Defense() );
			  else m_HeroInfoList.Sort( new HeroInfoComparer_Defense_Upper() );
		
			  break;
			case UIPanel_InvenSort.eSortType.eHp:
			  
			  if( panel_InvenSort.CurrentSortLowUpper == UIPanel_InvenSort.eSortLowUpper.eLow ) m_HeroInfoList.Sort( new HeroInfoComparer_HpMax() );
			  else m_HeroInfoList.Sort( new HeroInfoComparer_HpMax_Upper() );
		
			  break;
			case UIPanel_InvenSort.eSortType.eMagicAttack:
			  
			  if( panel_InvenSort.CurrentSortLowUpper == UIPanel_InvenSort.eSortLowUpper.eLow ) m_HeroInfoList.Sort( new HeroInfoComparer_MagicAttack() );
			  else m_HeroInfoList.Sort( new HeroInfoComparer_MagicAttack_Upper() );
		
			  break;
			case UIPanel_InvenSort.eSortType.eMagicDefense:
			  
			  if( panel_InvenSort.CurrentSortLowUpper == UIPanel_InvenSort.eSortLowUpper.eLow ) m_HeroInfoList.Sort( new HeroInfoComparer_MagicDefense() );
			  else m_HeroInfoList.Sort( new HeroInfoComparer_MagicDefense_Upper() );
		
			  break;
			case UIPanel_InvenSort.eSortType.eClass:
			  if( panel_InvenSort.CurrentSortLowUpper == UIPanel_InvenSort.eSortLowUpper.eLow ) m_HeroInfoList.Sort( new HeroInfoComparer_Class() );
			  else m_HeroInfoList.Sort( new HeroInfoComparer_Class_Upper() );
			  break;
		}
		yield break;
	}


    void UpdateItem( UIListItem item, int index )
	{
		// Items with an index past the end of the list are left as they are.
		if( index >= m_HeroInfoList.Count ) return;

		UIItem_Book item_HeroBook = item.Target.GetComponent<UIItem_Book>();
	   
		if( null != item_HeroBook )
		{
			if( item_HeroBook.herobookInfo != null )
			{
				// An item is rebound only when it shows a different hero index, so asking again
				// for the same hero skips UpdateInfo.
				if( item_HeroBook.herobookInfo.index != m_HeroInfoList[index].index )
		    	{
		    		item_HeroBook.herobookInfo = m_HeroInfoList[index];
		    		// owned is queried from Player_Info only while it is false; once true, it
		    		// stays on the HeroInfo until the next UpdateHeroBook.
		    		if( !item_HeroBook.herobookInfo.owned )
		    		{
		    			item_HeroBook.herobookInfo.owned = Player_Info.instance.OwnHeroIllustCheck( item_HeroBook.herobookInfo.index );
		    		}
		    		item_HeroBook.UpdateInfo();
		    	}
			}
			else
			{
				item_HeroBook.herobookInfo = m_HeroInfoList[index];
		    	if( !item_HeroBook.herobookInfo.owned )
		    	{
		    		item_HeroBook.herobookInfo.owned = Player_Info.instance.OwnHeroIllustCheck( item_HeroBook.herobookInfo.index );
		    	}
		    	item_HeroBook.UpdateInfo();
			}
		}
    }

    IEnumerator Coroutine_AddHeroBookList()
    {
		// The panel's widgetsAreStatic flag is saved and turned off while items are created and
		// laid out, then restored after Refresh.
		UIPanel panel = NGUITools.FindInParents<UIPanel>( DragPanel );
		bool widgetsAreStatic = panel.widgetsAreStatic;
		panel.widgetsAreStatic = false;

		// Coroutine_Init receives the entry count and UpdateItem as the fill callback; after it
		// returns, InitComplete is still polled once per end of frame until it is set.
		yield return StartCoroutine( DragPanel.GetComponent<UIDraggablePanel2>().Coroutine_Init( m_HeroInfoList.Count, UpdateItem, new WaitForEndOfFrame() ) );
		while( !DragPanel.GetComponent<UIDraggablePanel2>().InitComplete )
		{
			yield return new WaitForEndOfFrame();
		}

		// The grid is laid out before the drag panel's position is reset, so the reset works on
		// the final layout.
		Grid.GetComponent<UIGrid>().Reposition();
		DragPanel.GetComponent<UIDraggablePanel2>().ResetPosition();

		panel.Refresh();
		panel.widgetsAreStatic = widgetsAreStatic;
    }

    IEnumerator Coroutine_DeleteAllHeroList()
    {
		DragPanel.GetComponent<UIDraggablePanel2>().RemoveAll();
		yield break;
    }



	/// <summary>
	/// The flag pass stops at the first entry with choiced set. Every active UIItem_Book under Grid
	/// is then asked to redraw its selection state.
	/// </summary>
	public void ClearAllChoicedHeroBookList()
	{
		foreach( HeroInfo a in m_HeroInfoList )
		{
			if( a.choiced )
			{
				a.choiced = false;
				break;
			}
		}

		int childs = Grid.transform.childCount;
		if( childs <= 0 ) return;

		for ( int i = 0; i < childs; i++ )
		{
			Transform child = Grid.transform.GetChild( i );
			if( child == null ) continue;
			GameObject go = child.gameObject;
			if( go == null ) continue;
			if( !go.activeSelf ) continue;
			UIItem_Book unit = go.GetComponent<UIItem_Book>();
			if( null != unit )
			{
				unit.Update_Item_Selection();
			}
		}
	}
	
	/// <summary>
	/// The count comes from Player_Info, not from the list. For example, 12 owned heroes and 40
	/// entries give "12/40".
	/// </summary>
	public void UpdateHeroBook()
	{
		foreach( HeroInfo a in m_HeroInfoList )
		{
			a.choiced = false;
			a.owned = false;
		}

		int ownBook = Player_Info.instance.OwnHeroIllustCount();

		Own_Value.text = ownBook.ToString()+"/"+m_HeroInfoList.Count.ToString();
	}

	/// <summary>
	/// Children are checked in Grid order, and inactive ones or ones without a UIItem_Book are
	/// skipped. If a preset hero exists but no item matches it, nothing is selected.
	/// </summary>
	private void DefaultSelect()
	{
		ClearAllChoicedHeroBookList();

		int childs = Grid.transform.childCount;
		
		if( childs <= 0 ) return;

		for ( int i = 0; i < childs; i++ )
		{
			Transform child = Grid.transform.GetChild( i );
			if( child == null ) continue;
			GameObject go = child.gameObject;
			if( go == null ) continue;
			if( !go.activeSelf ) continue;
			UIItem_Book unit = go.GetComponent<UIItem_Book>();
			if( null == unit ) continue;
			if( selectedHeroOnBegin == null )
			{
				unit.OnSelect();
				break;
			}
			else
			{
				if( unit.herobookInfo == null ) continue;
			    if( selectedHeroOnBegin.recordHeroInfo.Index != unit.herobookInfo.recordHeroInfo.Index ) continue;
				unit.OnSelect();
				break;
			}
		}
	}
	
	void OnCloseBook()
	{
		// The close request is dropped when UITouchBlocker.TryLock fails; otherwise
		// UIEventReceiver_SelectCharState handles it.
		if( !UITouchBlocker.TryLock( 0.4f ) ) return;

		RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseHeroBook();
	}

	/// <summary>
	/// Rebuilds and reselects the whole list, reading the sort panel's current type and direction.
	/// </summary>
	public void ReFreshHeroList_Sort()
	{
		StartCoroutine( Coroutine_BeginHeroList() );
	}
}
