/*
 * Builds and shows a rune catalogue split into five tabs (red, green, blue, gold and duel), each a
 * grid whose RuneInfoList this panel fills from the rune table. Start waits for
 * Coroutine_CreateRuneList to fill all five lists before it shows the stored tab and refreshes it,
 * so no grid refreshes with empty data. The tab radios and the three sort buttons only change
 * which grid is active or which sort flag is set, and then refresh the active grid through
 * Refresh_UpdateRuneList. Closing goes through the undo stack, where Awake registers the close
 * handler.
 */
using UnityEngine;
using System.Collections;

[UIPanelPrefab("Prefabs/UI/RuneSetting/Panel_RuneBook", "Anchor_Center")]
public class UIPanel_RuneBook : MonoBehaviour {
	public enum eTabRuneState {
		eRed,
		eGreen,
		eBlue,
		eGold,
		eDuel,
	}
	
	public enum eSortClassLowUpper {
		eClassLow,
		eClassUpper,
		eClassSame,
	}
	
	/// <summary>
	/// Read by Refresh_UpdateRuneList to pick the grid to refresh, so it must match the book left
	/// active by ShowTab.
	/// </summary>
	eTabRuneState 		m_CurrentTabState 	= eTabRuneState.eRed;
	eSortClassLowUpper 	m_CurrentLowUpper 	= eSortClassLowUpper.eClassLow;
	
	public eTabRuneState CurrentTabState {
		get { return m_CurrentTabState; }
		set { m_CurrentTabState = value; }
	}
	
	public eSortClassLowUpper CurrentLowUpper {
		get { return m_CurrentLowUpper; }
		set { m_CurrentLowUpper = value; }
	}
	
	public GameObject RuneBook_Red;
	public GameObject RuneBook_Blue;
	public GameObject RuneBook_Green;
	public GameObject RuneBook_Gold;
	public GameObject RuneBook_Duel;
	
	public GameObject LowCheck;
	public GameObject UpperCheck;
	public GameObject SameCheck;
	
	/// <summary>
	/// Registering the close handler as an undo command lets a back action run OnClick_Button_Close
	/// like the close button does.
	/// </summary>
	void Awake( )	{
		PanelRoot.Register<UIPanel_RuneBook>(this);
		
		// Undo관련 처리
		UndoRoot.StackCommand(this, OnClick_Button_Close);
	}

	// Use this for initialization
	IEnumerator Start () {
		// The lists must be filled before ShowTab and Refresh_UpdateRuneList run, or the first
		// refresh would draw empty grids.
		yield return StartCoroutine( Coroutine_CreateRuneList( ) );
		
		ShowTab( m_CurrentTabState );

		// Start always resets the sort to low and sets the three check marks to match, whatever
		// value the property held before.
		CurrentLowUpper = eSortClassLowUpper.eClassLow;
			
		LowCheck.SetActive( true );
		UpperCheck.SetActive( false );
		SameCheck.SetActive( false );
		
		Refresh_UpdateRuneList();		
	}
	
	void OnDestroy()
	{
		RuneBook_Red 		= null;
		RuneBook_Blue		= null;
		RuneBook_Green		= null;
		RuneBook_Gold		= null;
		RuneBook_Duel		= null;
		
		LowCheck			= null;
		UpperCheck			= null;
		SameCheck			= null;
	}
	
	/// <summary>
	/// Clears all five grid lists and refills them in table order. A loading panel covers the UI
	/// until the loop ends.
	/// </summary>
	System.Collections.IEnumerator Coroutine_CreateRuneList( ) {
		PanelRoot.Show<UIPanel_SyncLoading>( );
				
		System.Collections.Generic.List<RuneInfo> redRune 	= RuneBook_Red.GetComponent<UIGrid_RuneList>().RuneInfoList;
		System.Collections.Generic.List<RuneInfo> BlueRune 	= RuneBook_Blue.GetComponent<UIGrid_RuneList>().RuneInfoList;
		System.Collections.Generic.List<RuneInfo> GreenRune = RuneBook_Green.GetComponent<UIGrid_RuneList>().RuneInfoList;
		System.Collections.Generic.List<RuneInfo> GoldRune 	= RuneBook_Gold.GetComponent<UIGrid_RuneList>().RuneInfoList;
		System.Collections.Generic.List<RuneInfo> DuelRune 	= RuneBook_Duel.GetComponent<UIGrid_RuneList>().RuneInfoList;
				
		redRune.Clear();
		BlueRune.Clear();
		GreenRune.Clear();
		GoldRune.Clear();
		DuelRune.Clear();	
		
		// table.Values is read by index, so each grid keeps the table's record order.
		GameKernel.TableBase table = GameKernel.GameDatabase.FindTable( "Table_Rune_Info" );
		int count = table.Values.Count;
		for( int i=0; i<count; i++ ) {
			GameKernel.IRecord record = table.Values[i];
			
			Record_Rune_Info cRecord_runeInfo = record as Record_Rune_Info;
			
			// Lucky records are skipped; reading goes on with the next record,
			// whatever its type.
			if (cRecord_runeInfo.IsLucky) continue;
				
			RuneInfo rune = new RuneInfo();
			rune.recordRuneInfo 		= cRecord_runeInfo;
			
			// A king rune goes into the duel list and also into its colour list by the switch
			// below, so it shows under two tabs.
			if (cRecord_runeInfo.IsKing)
				DuelRune.Add(rune);

			// A type with no case here is added to no colour list; it can still be in the duel
			// list if it is a king.
			switch( cRecord_runeInfo.Type ) {
				case Record_Rune_Info.eType.red :
					redRune.Add(rune);
					break;
				case Record_Rune_Info.eType.blue :
					BlueRune.Add(rune);
					break;
				case Record_Rune_Info.eType.green :
					GreenRune.Add(rune);
					break;
				case Record_Rune_Info.eType.gold :
					GoldRune.Add(rune);
					break;
			}
			
			// With 120 records the loop pauses after i = 0, 50 and 100, three frames in all, so a
			// large table does not freeze one frame. A lucky record skipped by continue never
			// reaches this check, so its index yields no pause.
			if(i % 50 == 0)
				yield return new WaitForEndOfFrame();
				
		}
		PanelRoot.Hide<UIPanel_SyncLoading>( );
		
		yield break;
	}
	
	System.Collections.IEnumerator Coroutine_CreateList( )	{
		Player_Info.instance.useTouch( false );

		PanelRoot.Show<UIPanel_SyncLoading>( );
		
		yield return StartCoroutine( Coroutine_CreateRuneList( ) );
		
		PanelRoot.Hide<UIPanel_SyncLoading>( );
		
		Player_Info.instance.useTouch( true );
	}
	/// <summary>
	/// Exactly one of the five books is active after this call. The stored state is what
	/// Refresh_UpdateRuneList reads later.
	/// </summary>
	public void ShowTab( eTabRuneState RuneState )
	{		
		RuneBook_Red.SetActive( eTabRuneState.eRed == RuneState );
		RuneBook_Blue.SetActive( eTabRuneState.eBlue == RuneState );
		RuneBook_Green.SetActive( eTabRuneState.eGreen == RuneState );
		RuneBook_Gold.SetActive( eTabRuneState.eGold == RuneState );
		RuneBook_Duel.SetActive( eTabRuneState.eDuel == RuneState );

		m_CurrentTabState = RuneState;
	}
	
	/// <summary>
	/// Only a call with a true argument switches the tab. A call with false, such as when the radio
	/// is unchecked, returns here, so each tab change runs ShowTab once.
	/// </summary>
	public void OnClick_Radio_Red( bool i_isCheck ) {
		if( false == i_isCheck ) {
			return;
		}
		ShowTab( eTabRuneState.eRed );
	}
	
	public void OnClick_Radio_Green( bool i_isCheck ) {
		if( false == i_isCheck ) {
			return;
		}
		ShowTab( eTabRuneState.eGreen );
	}
	
	public void OnClick_Radio_Blue( bool i_isCheck ) {
		if( false == i_isCheck ) {
			return;
		}
		ShowTab( eTabRuneState.eBlue );
	}

	public void OnClick_Radio_Gold( bool i_isCheck )
	{
		if( false == i_isCheck ) {
			return;
		}
		ShowTab( eTabRuneState.eGold );
	}
	public void OnClick_Radio_Duel( bool i_isCheck )
	{
		if( false == i_isCheck ) {
			return;
		}
		ShowTab( eTabRuneState.eDuel );
	}
	
	// 룰 북에서 나갈 때
	public void OnClick_Button_Close( )	{
		PanelRoot.Hide(this);
	}
	
	public void OnClick_Button_Low() {
		// If TryLock fails the click is dropped, so rapid presses within the lock time cannot
		// stack refreshes.
		if( UITouchBlocker.TryLock( 0.4f ) ) {
			// Pressing the option that is already chosen does nothing and causes no refresh.
			if( eSortClassLowUpper.eClassLow == CurrentLowUpper ) {
				return;
			}
			CurrentLowUpper = eSortClassLowUpper.eClassLow;
			
			LowCheck.SetActive( true );
			UpperCheck.SetActive( false );
			SameCheck.SetActive( false );
		
			Refresh_UpdateRuneList();
				
		}
	}
	
	public void OnClick_Button_Upper() {
		if( UITouchBlocker.TryLock( 0.4f ) ) {
			if( eSortClassLowUpper.eClassUpper == CurrentLowUpper ) {
				return;
			}
			
			CurrentLowUpper = eSortClassLowUpper.eClassUpper;
			
			LowCheck.SetActive( false );
			UpperCheck.SetActive( true );
			SameCheck.SetActive( false );
		
			Refresh_UpdateRuneList();
				
		}
	}
	
	public void OnClick_Button_Same()
	{
		if( UITouchBlocker.TryLock( 0.4f ) ) {
			if( eSortClassLowUpper.eClassSame == CurrentLowUpper ) {
				return;
			}
			CurrentLowUpper = eSortClassLowUpper.eClassSame;
			
			LowCheck.SetActive( false );
			UpperCheck.SetActive( false );
			SameCheck.SetActive( true );
		
			Refresh_UpdateRuneList();
				
		}
	}
	
	// 가이드 버튼 구분코드
	void OnClick_Button_RuneGuide()
	{
		if( UITouchBlocker.TryLock( 0.4f ) ) {
			// When this console value is 0 the guide button does nothing.
			if( 0 == ConsoleValue.Find("RuneGuide") ) {
				return;
			}
			UIPanel_WebEvent panelWebEvent = PanelRoot.Show<UIPanel_WebEvent>();
			panelWebEvent.PageURL = "http://guide.example/ArticleList.nhn?board=runeguide";
				
		}
	}
	
	// SortClass를 변경함으로 UpdateRuneList 갱신한다.
	public void Refresh_UpdateRuneList()
	{
		// Only the grid of the current tab is refreshed; grids of the other tabs are left as they
		// are.
		switch ( CurrentTabState )
		{
		case eTabRuneState.eRed:
			{
				UIGrid_RuneList cUIGrid_RuneList 	= RuneBook_Red.GetComponent<UIGrid_RuneList>();
				cUIGrid_RuneList.ReFreshRuneList();
			}
			break;
		case eTabRuneState.eBlue:
			{
				UIGrid_RuneList cUIGrid_RuneList = RuneBook_Blue.GetComponent<UIGrid_RuneList>();
				cUIGrid_RuneList.ReFreshRuneList();
			}
			break;
		case eTabRuneState.eGreen:
			{
				UIGrid_RuneList cUIGrid_RuneList = RuneBook_Green.GetComponent<UIGrid_RuneList>();
				cUIGrid_RuneList.ReFreshRuneList();
			}
			break;
		case eTabRuneState.eGold:
			{
				UIGrid_RuneList cUIGrid_RuneList = RuneBook_Gold.GetComponent<UIGrid_RuneList>();
				cUIGrid_RuneList.ReFreshRuneList();
			}
			break;
		case eTabRuneState.eDuel:
			{
				UIGrid_RuneList cUIGrid_RuneList = RuneBook_Duel.GetComponent<UIGrid_RuneList>();
				cUIGrid_RuneList.ReFreshRuneList();
			}
			break;
		}
	}
}
