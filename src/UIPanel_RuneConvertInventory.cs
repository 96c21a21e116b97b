/*
 * Shows the player's runes in a scrolling list for the rune convert screen and keeps each rune's
 * locked flag between sessions. Every refresh copies `Player_Info.instance.RuneList` and filters
 * it, either by the `UIPanel_RuneConvert` tab or by a chosen compose or evolution class and type.
 * It then filters again by the `UIPanel_RuneInvenSort` choice and sorts by class. Finally it
 * rebuilds the `UIDraggablePanel2` list, which fills its slots through `UpdateItem`. Touch is off
 * and a loading panel is shown from the start of a refresh until the rebuild finishes. Locked
 * flags are read from `PlayerPrefs` in `Awake` and written back when the screen closes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;


[UIPanelPrefab( "Prefabs/UI/RuneSetting/Panel_RuneConvertInventory", "Anchor_Center" )]
public class UIPanel_RuneConvertInventory : MonoBehaviour {

	public GameObject			DragPanel;
	public GameObject			Grid;

	public UILabel				Own_Value;

	/// <summary>
	/// Zero means no compose target. The refresh methods test this before `targetEvolutionClass`,
	/// so if both are nonzero the compose path wins.
	/// </summary>
	int		targetComposeClass = 0;
	int		targetEvolutionClass = 0;

	Record_Rune_Info.eType targetComposeType = Record_Rune_Info.eType.red;
	Record_Rune_Info.eType targetEvolutionType = Record_Rune_Info.eType.red;

	public UIPanel_RuneInvenSort panel_RuneInvenSort;

	public int TargetComposeClass {
		get { return targetComposeClass; }
		set { targetComposeClass = value; }
	}

	public Record_Rune_Info.eType TargetComposeType {
		get { return targetComposeType; }
		set { targetComposeType = value; }
	}

	public int TargetEvolutionClass {
		get { return targetEvolutionClass; }
		set { targetEvolutionClass = value; }
	}

	public Record_Rune_Info.eType TargetEvolutionType {
		get { return targetEvolutionType; }
		set { targetEvolutionType = value; }
	}
	

	/// <summary>
	/// The filtered, sorted view that the list and the count label read. Each refresh swaps in a
	/// new list holding the same `RuneInfo` objects as `Player_Info` (they are reference objects,
	/// since their fields are set inside `foreach`), so changing a flag here also changes it in
	/// `RuneList`.
	/// </summary>
	List<RuneInfo>	m_RuneInfoList = new List<RuneInfo>();

	void Awake()
	{
		PanelRoot.Register<UIPanel_RuneConvertInventory>( this, null );


		// This must run before any refresh so that the `eLocked` sort filter sees the saved flags.
		LoadLocekdRuneList();
	}

	/// <summary>
	/// Recomputes the owned total every frame from the filtered list only. For example, two runes
	/// with counts 3 and 4 show "7".
	/// </summary>
	void Update()
	{
		int		temp_iCount = 0;
		foreach( RuneInfo temp_RuneInfo in m_RuneInfoList )
		{
			temp_iCount += (int)temp_RuneInfo.count;
		}
		Own_Value.text = temp_iCount.ToString();
	}

	void OnDestroy()
	{
		DragPanel			= null;
		Grid				= null;
		Own_Value			= null;
		panel_RuneInvenSort	= null;
		m_RuneInfoList		= null;
	}

	IEnumerator		Coroutine_ReFreshRuneList()
	{
		// The matching `useTouch(true)` and `Hide` calls come only at the very end, so every path
		// through this coroutine must reach them or input stays blocked.
		Player_Info.instance.useTouch( false );
		PanelRoot.Show<UIPanel_SyncLoading>();

		m_RuneInfoList.Clear();
		m_RuneInfoList = new List< RuneInfo >( Player_Info.instance.RuneList.Values );

		// Every tab uses this as the class ceiling, but the bound differs: compose needs a class
		// below it, while evolution, convert and sell allow a class equal to it.
		int	classOpen	= (int)ConsoleValue.Find("RuneClassOpen");

		if( PanelRoot.Get<UIPanel_RuneConvert>().CurrentTabState == UIPanel_RuneConvert.eTabState.eCompose ) {
			// The index only moves forward when an item is kept, because `RemoveAt` shifts the
			// next item into slot `i`. Every filter loop in this class works this way.
			for( int i = 0; i < m_RuneInfoList.Count; ) {
				if( m_RuneInfoList[i].recordRuneInfo.Class >= classOpen ) {
					m_RuneInfoList.RemoveAt( i );
				}
				else {
					++i;
				}
			}
		}
		else if( PanelRoot.Get<UIPanel_RuneConvert>().CurrentTabState == UIPanel_RuneConvert.eTabState.eEvolution ) {
			for( int i = 0; i < m_RuneInfoList.Count;) {
				// Evolution drops runes already at `ClassMax`, runes above `classOpen`, and king
				// runes.
				if( m_RuneInfoList[i].recordRuneInfo.Class == m_RuneInfoList[i].recordRuneInfo.ClassMax || m_RuneInfoList[i].recordRuneInfo.Class > classOpen ) {
					m_RuneInfoList.RemoveAt( i );
				}
				else if( m_RuneInfoList[i].recordRuneInfo.IsKing )	{
					m_RuneInfoList.RemoveAt( i );
				}
				else {
					++i;
				}
			}
		}
		else if( PanelRoot.Get<UIPanel_RuneConvert>().CurrentTabState == UIPanel_RuneConvert.eTabState.eConvert ) {
			// Convert keeps only runes whose class is between `convertEnableClass` and
			// `classOpen`, both ends included, that are not king runes.
			int	convertEnableClass	= (int)ConsoleValue.Find("RuneConvertEnableClass");

			for( int i = 0; i < m_RuneInfoList.Count;) {
				if( m_RuneInfoList[i].recordRuneInfo.Class < convertEnableClass ) {
					m_RuneInfoList.RemoveAt( i );
				}
				else if( m_RuneInfoList[i].recordRuneInfo.IsKing ) {
					m_RuneInfoList.RemoveAt( i );
				}
				else if ( m_RuneInfoList[i].recordRuneInfo.Class > classOpen ) {
					m_RuneInfoList.RemoveAt( i );
				}
				else {
					++i;
				}
			}
		}

		// This is a separate `if`, but the tab state has one value, so only one branch filters. A
		// tab outside these four leaves the list unfiltered by class.
		if( PanelRoot.Get<UIPanel_RuneConvert>().CurrentTabState == UIPanel_RuneConvert.eTabState.eSell ) {
			for( int i = 0; i < m_RuneInfoList.Count; ) {
				if( m_RuneInfoList[i].recordRuneInfo.Class > classOpen ) {
					m_RuneInfoList.RemoveAt( i );
				}
				else {
					++i;
				}
			}
		}

		// 정렬..

		yield return StartCoroutine( Coroutine_Sort() );

		// Updates the count label right away from the new list, before the visible rows are
		// rebuilt.
		UpdateRuneInventory();

		// The old rows are removed before `Coroutine_AddRuneList` sets up the panel for the new
		// row count.
		yield return StartCoroutine( Coroutine_DeleteAllRuneList() );
		yield return StartCoroutine( Coroutine_AddRuneList() );

		PanelRoot.Hide<UIPanel_SyncLoading>();
		Player_Info.instance.useTouch( true );
	}


	//룬인벤토리 왼쪽 대수에 따른 변경.
	IEnumerator		Coroutine_ReFreshRuneList_ComposeClass( Record_Rune_Info.eType i_iType, int i_iClass )
	{
		// Keeps only runes of exactly `i_iClass`. A gold type keeps only gold runes; any other
		// type keeps every non-gold rune, so passing red still admits green and blue.
		Player_Info.instance.useTouch( false );
		PanelRoot.Show<UIPanel_SyncLoading>();

		m_RuneInfoList.Clear();
		m_RuneInfoList = new List< RuneInfo >( Player_Info.instance.RuneList.Values );

		//// 대수 변경
		for( int i = 0; i < m_RuneInfoList.Count; )
		{
			if( m_RuneInfoList[i].recordRuneInfo.Class != i_iClass )
			{
				m_RuneInfoList.RemoveAt( i );
			}
			else
			{
				++i;
			}
		}

		if( i_iType == Record_Rune_Info.eType.gold )
		{
			for( int i = 0; i < m_RuneInfoList.Count; )
			{
				if( m_RuneInfoList[i].recordRuneInfo.Type != Record_Rune_Info.eType.gold )
				{
					m_RuneInfoList.RemoveAt( i );
				}
				else
				{
					++i;
				}
			}
		}
		else
		{
			for( int i = 0; i < m_RuneInfoList.Count; )
			{
				if( m_RuneInfoList[i].recordRuneInfo.Type == Record_Rune_Info.eType.gold )
				{
					m_RuneInfoList.RemoveAt( i );
				}
				else
				{
					++i;
				}
			}
		}

		
		yield return StartCoroutine( Coroutine_Sort() );

		UpdateRuneInventory();

		yield return StartCoroutine( Coroutine_DeleteAllRuneList() );
		yield return StartCoroutine( Coroutine_AddRuneList() );
		
		// Runs after the rebuild so the choice marks are refreshed on the new item objects.
		UpdateChoicedRuneList();

		PanelRoot.Hide<UIPanel_SyncLoading>();
		Player_Info.instance.useTouch( true );
	}

	//룬인벤토리 오른쪽 대수에 따른 변경
	IEnumerator		Coroutine_ReFreshRuneList_EvolutionClass( Record_Rune_Info.eType i_iType, int i_iClass )
	{
		// Shows the class above the target: a target class of 3 lists class-4 runes. The type rule
		// matches the compose version: gold alone, or all non-gold.
		Player_Info.instance.useTouch( false );
		PanelRoot.Show<UIPanel_SyncLoading>();

		m_RuneInfoList.Clear();
		m_RuneInfoList = new List<RuneInfo>( Player_Info.instance.RuneList.Values );

		// 대수 변경
		for( int i = 0; i < m_RuneInfoList.Count; )
		{
			if( m_RuneInfoList[i].recordRuneInfo.Class != i_iClass + 1)
			{
				m_RuneInfoList.RemoveAt(i);
			}
			else
			{
				++i;
			}
		}

		if( i_iType == Record_Rune_Info.eType.gold )
		{
			for( int i = 0; i < m_RuneInfoList.Count; )
			{
				if( m_RuneInfoList[i].recordRuneInfo.Type != Record_Rune_Info.eType.gold )
				{
					m_RuneInfoList.RemoveAt( i );
				}
				else
				{
					++i;
				}
			}
		}
		else
		{
			for( int i = 0; i < m_RuneInfoList.Count; )
			{
				if( m_RuneInfoList[i].recordRuneInfo.Type == Record_Rune_Info.eType.gold )
				{
					m_RuneInfoList.RemoveAt( i );
				}
				else
				{
					++i;
				}
			}
		}
		
		// 정렬..
		yield return StartCoroutine( Coroutine_Sort() );

		UpdateRuneInventory();

		yield return StartCoroutine( Coroutine_DeleteAllRuneList() );
		yield return StartCoroutine( Coroutine_AddRuneList() );
		
		UpdateChoicedRuneList();

		PanelRoot.Hide<UIPanel_SyncLoading>();
		Player_Info.instance.useTouch( true );
	}

	IEnumerator		Coroutine_Sort()
	{
		// Narrows the list further by the sort panel's filter. A sort type not named here leaves
		// the list as it is.
		switch( panel_RuneInvenSort.CurrentSortType )
		{
			case UIPanel_RuneInvenSort.eSortType.eRed :
			{
				for( int i = 0; i < m_RuneInfoList.Count; )
				{
					if( m_RuneInfoList[i].recordRuneInfo.Type != Record_Rune_Info.eType.red )
					{
						m_RuneInfoList.RemoveAt( i );

					}
					else 
					{
						++i;
					}
				}
				break;
			}

			case UIPanel_RuneInvenSort.eSortType.eGreen :
			{
				for( int i = 0; i < m_RuneInfoList.Count; )
				{
					if( m_RuneInfoList[i].recordRuneInfo.Type != Record_Rune_Info.eType.green )
					{
						m_RuneInfoList.RemoveAt( i );

					}
					else 
					{
						++i;
					}
				}
				break;
			}

			case UIPanel_RuneInvenSort.eSortType.eBlue :
			{
				for( int i = 0; i < m_RuneInfoList.Count; )
				{
					if( m_RuneInfoList[i].recordRuneInfo.Type != Record_Rune_Info.eType.blue )
					{
						m_RuneInfoList.RemoveAt( i );

					}
					else 
					{
						++i;
					}
				}
				break;
			}

			case UIPanel_RuneInvenSort.eSortType.eGold :
			{
				for( int i = 0; i < m_RuneInfoList.Count; )
				{
					// Gold keeps gold runes that are not king runes.
					if( m_RuneInfoList[i].recordRuneInfo.Type != Record_Rune_Info.eType.gold )
					{
						m_RuneInfoList.RemoveAt( i );
					}
					else if( m_RuneInfoList[i].recordRuneInfo.IsKing )
					{
						m_RuneInfoList.RemoveAt( i );
					}
					else 
					{
						++i;
					}
				}
				break;
			}

			case UIPanel_RuneInvenSort.eSortType.eLucky :
			{
				for( int i = 0; i < m_RuneInfoList.Count; )
				{
					if( !m_RuneInfoList[i].recordRuneInfo.IsLucky )
					{
						m_RuneInfoList.RemoveAt( i );
					}
					else 
					{
						++i;
					}
				}
				break;
			}

			case UIPanel_RuneInvenSort.eSortType.eKing :
			{
				for( int i = 0; i < m_RuneInfoList.Count; )
				{
					if( !m_RuneInfoList[i].recordRuneInfo.IsKing )
					{
						m_RuneInfoList.RemoveAt( i );

					}
					else if( m_RuneInfoList[i].recordRuneInfo.IsKing && m_RuneInfoList[i].recordRuneInfo.IsLucky )
					{
						m_RuneInfoList.RemoveAt( i );
					}
					else 
					{
						++i;
					}
				}
				break;
			}


			case UIPanel_RuneInvenSort.eSortType.eNormal :
			{
				for( int i = 0; i < m_RuneInfoList.Count;)
				{
					// Normal keeps runes that are neither gold nor king.
					if( m_RuneInfoList[i].recordRuneInfo.Type == Record_Rune_Info.eType.gold )
					{
						m_RuneInfoList.RemoveAt( i );
					}
					else if( m_RuneInfoList[i].recordRuneInfo.IsKing )
					{
						m_RuneInfoList.RemoveAt( i );
					}
					else 
					{
						++i;
					}
				}
				break;
			}

			case UIPanel_RuneInvenSort.eSortType.eLocked :
			{
				for( int i = 0; i < m_RuneInfoList.Count; )
				{
					// Relies on the `locked` flags set in `LoadLocekdRuneList`.
					if( !m_RuneInfoList[i].locked )
					{
						m_RuneInfoList.RemoveAt(i);
					}
					else 
					{
						++i;
					}
				}
				break;
			}
		}

		// The compose and sell tabs order with the `Choice` comparers, and the other tabs with the
		// plain class comparers. A `CurrentClassSortLowUpper` of 0 picks the non-`Upper` variant.
		if( PanelRoot.Get<UIPanel_RuneConvert>().CurrentTabState == UIPanel_RuneConvert.eTabState.eCompose 
			|| PanelRoot.Get<UIPanel_RuneConvert>().CurrentTabState == UIPanel_RuneConvert.eTabState.eSell )
		{
			if( panel_RuneInvenSort.CurrentClassSortLowUpper == 0 )
			{
				m_RuneInfoList.Sort( new RuneInfoComparer_Choice_Class() );
			}
			else
			{
				m_RuneInfoList.Sort( new RuneInfoComparer_Choice_Class_Upper() );
			}
		}
		else
		{
			if( panel_RuneInvenSort.CurrentClassSortLowUpper == 0 )
			{
				m_RuneInfoList.Sort( new RuneInfoComparer_Class() );
			}
			else
			{
				m_RuneInfoList.Sort( new RuneInfoComparer_Class_Upper() );
			}
		}
		
		
		
		yield break;
	}
	
	
	//DraggablePanel
	void		UpdateItem( UIListItem item, int index )
	{
		// This is the callback `UIDraggablePanel2` uses to fill a recycled slot. An index past the
		// list end is ignored, so that slot keeps whatever it showed before.
		if( index >= m_RuneInfoList.Count )
		{
			return;
		}

		UIItem_RuneConvert		temp_UIItemRune = item.Target.GetComponent< UIItem_RuneConvert >();
		if( null != temp_UIItemRune )
		{
			if( temp_UIItemRune.runeInfo != null )
			{
				// The rune `Index` is compared so that `UpdateInfo` runs only when a slot now
				// shows a different rune.
				if( temp_UIItemRune.runeInfo.Index != m_RuneInfoList[ index ].Index )
				{
					temp_UIItemRune.runeInfo = m_RuneInfoList[ index ];
					temp_UIItemRune.UpdateInfo();
				}
			}
			else
			{
				temp_UIItemRune.runeInfo = m_RuneInfoList[ index ];
				temp_UIItemRune.UpdateInfo();
			}
		}
 	}

	IEnumerator		Coroutine_AddRuneList()
	{
		int						Rows			= m_RuneInfoList.Count;

		UIPanel					temp_Panel		= NGUITools.FindInParents<UIPanel>( DragPanel );
		// Static widgets are turned off while rows are created and moved, and the saved setting is
		// put back at the end.
		bool 					temp_bWidgetStatic = temp_Panel.widgetsAreStatic;
		temp_Panel.widgetsAreStatic				= false;

		yield return StartCoroutine( DragPanel.GetComponent<UIDraggablePanel2>().Coroutine_Init( Rows, new UIDraggablePanel2.ChangeIndexDelegate( UpdateItem ), new WaitForEndOfFrame() ) );

		// Waits frame by frame, because `InitComplete` may still be false after `Coroutine_Init`
		// returns.
		while(false == DragPanel.GetComponent<UIDraggablePanel2>().InitComplete )
		{
			yield return new WaitForEndOfFrame();
		}


		// The grid is laid out and the scroll position reset only once every row exists.
		Grid.GetComponent<UIGrid>().Reposition();
		DragPanel.GetComponent<UIDraggablePanel2>().ResetPosition();
		temp_Panel.Refresh();

		temp_Panel.widgetsAreStatic	= temp_bWidgetStatic;
	}
	
	IEnumerator		Coroutine_DeleteAllRuneList()
	{
		DragPanel.GetComponent<UIDraggablePanel2>().RemoveAll();
		yield break;
	}

	/// <summary>
	/// Clearing both targets sends `ReFreshRuneList` down the default path, which also clears all
	/// choices.
	/// </summary>
	public void ResetRuneConvertInventory()
	{
		targetComposeClass = 0;
		targetComposeType = Record_Rune_Info.eType.red;
		targetEvolutionClass = 0;
		targetEvolutionType = Record_Rune_Info.eType.red;
		ReFreshRuneList();
	}

	public void ReFreshRuneList()
	{
		// Order matters: a compose target takes precedence over an evolution target, and only the
		// no-target path calls `ResetChoice`.
		if( targetComposeClass != 0 ) {
			//합성
			StartCoroutine( Coroutine_ReFreshRuneList_ComposeClass( targetComposeType, targetComposeClass ) );
		}
		else if( targetEvolutionClass != 0 ) {
			//진화
			StartCoroutine( Coroutine_ReFreshRuneList_EvolutionClass( targetEvolutionType, targetEvolutionClass ) );
		}
		else {
			// 초기화
			ResetChoice();

			StartCoroutine( Coroutine_ReFreshRuneList() );
		}
	}

	
	/// <summary>
	/// Does not clear `targetEvolutionClass`; compose still wins on later refreshes because it is
	/// tested first.
	/// </summary>
	public void ReFreshRuneList_ComposeClass( Record_Rune_Info.eType i_iType, int i_iClass )
	{
		targetComposeClass = i_iClass;
		targetComposeType = i_iType;

		StartCoroutine( Coroutine_ReFreshRuneList_ComposeClass( targetComposeType, targetComposeClass ) );
	}

	/// <summary>
	/// Leaves `targetComposeClass` as it is, so if that is nonzero, later `ReFreshRuneList` or
	/// `ReFreshRuneList_Sort` calls take the compose path instead.
	/// </summary>
	public void ReFreshRuneList_EvolutionClass( Record_Rune_Info.eType i_iType, int i_iClass )
	{
		targetEvolutionClass = i_iClass;
		targetEvolutionType = i_iType;
		StartCoroutine( Coroutine_ReFreshRuneList_EvolutionClass( targetEvolutionType, targetEvolutionClass ) );
	}

	public void UpdateChoicedRuneList()
	{
		// Only active grid children are updated, because inactive ones show no rune.
		int childCount = Grid.transform.childCount;
		if( 0 >= childCount )
			return;

		for( int i = 0; i < childCount; ++i )
		{
			Transform temp_Transform = Grid.transform.GetChild( i );
			if( temp_Transform == null ) {
				continue;
			}

			GameObject temp_GameObject = temp_Transform.gameObject;
			if( temp_GameObject == null )
			{
				continue;
			}

			if( false == temp_GameObject.activeSelf )
			{
				continue;
			}

			UIItem_RuneConvert temp_Item = temp_GameObject.GetComponent< UIItem_RuneConvert >();
			if( null != temp_Item )
			{
				temp_Item.Update_Item_ChoicedCheck();
			}
		}
	}

	/// <summary>
	/// Unlike `ResetChoice`, this touches only runes marked `choiced` and also redraws the choice
	/// marks on the visible items.
	/// </summary>
	public void ClearAllChoicedRuneList() {
		foreach( RuneInfo it in Player_Info.instance.RuneList.Values ) {
			if( it.choiced ) {
				it.choiced = false;
				it.choicedCount = 0;
			}
		}

		foreach( RuneInfo it in m_RuneInfoList ) {
			if( it.choiced ) {
				it.choiced = false;
				it.choicedCount = 0;
			}
		}

		int childCount = Grid.transform.childCount;
		if( 0 >= childCount )
			return;

		for( int i = 0; i < childCount; ++i ) {
			Transform temp_Transform = Grid.transform.GetChild( i );
			if( temp_Transform == null ) {
				continue;
			}

			GameObject temp_GameObject = temp_Transform.gameObject;
			if( temp_GameObject == null ) {
				continue;
			}
			if( false == temp_GameObject.activeSelf ) {
				continue;
			}
			UIItem_RuneConvert temp_Item = temp_GameObject.GetComponent<UIItem_RuneConvert>();
			if( null != temp_Item ) {
				temp_Item.Update_Item_ChoicedCheck();
			}
		}
	}

	public void UpdateRuneInventory()
	{
		// Calls the per-frame `Update` directly so the count label changes without waiting a
		// frame.
		Update();
	}

	// 선택된 룬들 리셋 - 껏다 켜면
	public void ResetChoice()
	{
		// Clears both collections; `m_RuneInfoList` mostly holds the same objects, but this also
		// covers anything not in `RuneList`.
		foreach( RuneInfo temp_RuneInfo in Player_Info.instance.RuneList.Values )
		{
			temp_RuneInfo.choiced		= false;
			temp_RuneInfo.choicedCount	= 0;
		}

		foreach( RuneInfo temp_RuneInfo in  m_RuneInfoList )
		{
			temp_RuneInfo.choiced		= false;
			temp_RuneInfo.choicedCount	= 0;
		}
	}
	

	public void OnCloseRuneConvert()
	{
		// 선택한거 모두 클리어
		ResetChoice();
		// The lock flags are saved on every close, after the choices are cleared.
		SaveLockedRuneList();
		
		PanelRoot.Hide<UIPanel_OwnGoods>();
		// Passes the close on to the scene's event receiver once this panel's own state is saved.
		SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().OnCloseRuneConvert();
	}

	/// <summary>
	/// Same branching as `ReFreshRuneList`, but the no-target path skips `ResetChoice`, so choices
	/// survive a change of sort.
	/// </summary>
	public void ReFreshRuneList_Sort()
	{
		if( targetComposeClass != 0 ) {
			//합성
			StartCoroutine( Coroutine_ReFreshRuneList_ComposeClass( targetComposeType, targetComposeClass ) );
		}
		else if( targetEvolutionClass != 0 ) {
			//진화
			StartCoroutine( Coroutine_ReFreshRuneList_EvolutionClass( targetEvolutionType, targetEvolutionClass ) );
		}
		else {
			StartCoroutine( Coroutine_ReFreshRuneList() );
		}
	}

	void LoadLocekdRuneList() {
		List<int> lockedRuneIndexList = new List<int>();
		List<RuneInfo>	runeInfoList = new List<RuneInfo>( Player_Info.instance.RuneList.Values );

		// The key is per user: `User_no` followed by a fixed suffix. A missing or empty value
		// means nothing is locked, and nothing is changed.
		string s = PlayerPrefs.GetString( "" + Player_Info.instance.User_no + ".Rune.IsLocked.Index", null );

		if( string.IsNullOrEmpty( s ) )
			return;

		string[] sTokens = s.Split( new[] { ',' } );
		// The loop stops one token short because `SaveLockedRuneList` ends every entry with a
		// comma. For example, "12,40," splits into "12", "40" and "", and the last token is
		// skipped. A token that is not a number makes `Int32.Parse` throw.
		for( int i = 0; i < sTokens.Length - 1; i++ ) {
			if( 0 >= sTokens[i].Length )
				continue;

			int n = System.Int32.Parse( sTokens[i] );
			lockedRuneIndexList.Add( n );
		}

		// Only the first rune with a matching `Index` is marked. Saved indices with no matching
		// rune are ignored, and runes not listed keep their current flag.
		for( int i = 0; i < lockedRuneIndexList.Count; i++ ) {
			for( int j = 0; j < runeInfoList.Count; j++ ) {
				if( runeInfoList[j].Index == lockedRuneIndexList[i] ) {
					runeInfoList[j].locked = true;
					break;
				}
			}
		}
	}

	void SaveLockedRuneList() {
		// Works on a copy so removing unlocked runes leaves `RuneList` untouched.
		List<RuneInfo>	lockedRuneList = new List<RuneInfo>( Player_Info.instance.RuneList.Values );

		for( int i = 0; i < lockedRuneList.Count; ) {
			if( !lockedRuneList[i].locked ) {
				lockedRuneList.RemoveAt( i );
			}
			else {
				i++;
			}
		}

		// Writes each locked `Index` followed by a comma, so no locked runes gives an empty
		// string, which loading treats as no locks.
		StringBuilder str = new StringBuilder();
		for( int i = 0; i < lockedRuneList.Count; i++ ) {
			str.Append( lockedRuneList[i].Index.ToString() );
			str.Append( ',' );
		}
		PlayerPrefs.SetString( "" + Player_Info.instance.User_no + ".Rune.IsLocked.Index", str.ToString() );
	}
}
