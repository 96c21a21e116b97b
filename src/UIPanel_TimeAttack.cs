/*
 * Lists every time-attack stage and watches for the season's end. Awake registers the panel and
 * its back-button close. Start fills the grid with one item per Table_TimeAttack record. Each
 * frame it checks the remaining season time, and once it reaches zero it shows a single confirm
 * message. Confirming that message refreshes the rankings and hides the open popups.
 */
using UnityEngine;

[UIPanelPrefab( "Prefabs/UI/TimeAttack/Panel_TimeAttack", "Anchor_Center" )]
public class UIPanel_TimeAttack : MonoBehaviour
{
	public GameObject		m_ItemTimeAttackStage	= null;
	public GameObject		m_StageList				= null;
	public UIPanel			m_Panel_StageList		= null;
	public UIDraggablePanel m_DragPanel_StageList	= null;
	public UIGrid			m_Grid_StageList		= null;

	/// <summary>
	/// This is set once, so the season-end message is shown at most once for each panel instance.
	/// </summary>
	bool m_isSeasonEnd = false;		//시즌 종료

	void Awake()
	{
		PanelRoot.Register< UIPanel_TimeAttack >( this );
		
		// A back event hides this panel through OnCallback_Close.
		UndoRoot.StackCommand( this , OnCallback_Close , false );		//이벤트 핸들러에 OnCallback_Close로 큐에 넣어두고 뒤로가기 이벤트 수신 당하면 OnCallback_Close가 불림
	}

	void Start()
	{
		Update_StageList();		//닷지 숲, 데블 셀, 데이나이트 에비뉴 등 지역 목록
	}

	void Update()
	{
		if(Player_Info.instance.TimeAttackRemainSec <= 0 && !m_isSeasonEnd)
		{	
			m_isSeasonEnd = true;
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString( "TotalBattle.SeasonEnd" , Close_SeasonEnd );
		}
	}
	
	void Close_SeasonEnd()
	{
		//종합랭킹 갱신
		RootScript.StartRootCoroutine( RankingManager.instance.Coroutine_RefreshTimeAttack() );

		//모든 팝업 닫기
		if( PanelRoot.Contains< UIPanel_TimeAttack >() )
		{
			PanelRoot.Hide<UIPanel_TimeAttack>();
		}
		
		if( PanelRoot.Contains< UIPanel_BuffShopNFriends >() )			//버프샵 팝업이 되어있으면,
		{
			PanelRoot.Hide< UIPanel_BuffShopNFriends >();				//버프샵 닫기
		}

		if(PanelRoot.Contains<UIPanel_About>())							//어바웃 팝업이 되어있으면,
		{
			PanelRoot.Hide<UIPanel_About>();							//어바웃 닫기
		}
		
		if(PanelRoot.Contains<UIPanel_Message_Confirm>())				//메시지 팝업이 되어있으면,
		{
			PanelRoot.Hide<UIPanel_Message_Confirm>();					//메시지 팝업 닫기
		}
	}

	void OnClick_Close()
	{
		if(!UITouchBlocker.TryLock(0.4f))		//터치 블럭 잠그기
			return;
		
		PanelRoot.Hide(this);
	}
	
	void OnCallback_Close()
	{
		PanelRoot.Hide(this);
	}

	//랭킹 보기
	void OnClick_Ranking()
	{
		if(!UITouchBlocker.TryLock(0.4f))		//터치 블럭 잠그기
			return;
		
		PanelRoot.Show<UIPanel_TimeAttackRanking>();
	}

	//스테이지 목록 갱신
	public void Update_StageList( )
	{
		// 1. Refresh item
		GameKernel.TableBase table = GameKernel.GameDatabase.FindTable( "Table_TimeAttack" );
		if(table == null) 
		{
			return;
		}

		int count  = table.Values.Count;

		int position = 0;
		for (position= 0; position < count; position++)
		{
			GameObject item_Object = null;

			// Existing grid children are reused, and a copy of the item template is added only
			// when the grid has too few.
			if (position < m_Grid_StageList.transform.childCount)
			{
				item_Object = m_Grid_StageList.transform.GetChild(position).gameObject;
			}
			else			
			{
				item_Object = NGUITools.AddChild ( m_Grid_StageList.gameObject, m_ItemTimeAttackStage.gameObject );
			}

			item_Object.SetActive( true );

			UIItem_TimeAttackStage item_TimeAttackStage = item_Object.GetComponent< UIItem_TimeAttackStage >();

			if(table != null)
			{
				if (position < 0 || position >= table.Values.Count) 
				{
					return;
				}

				item_TimeAttackStage.Record = table.Values[position] as Record_TimeAttackStageInfo;
			}
		}

		// Leftover children are hidden, not destroyed, e.g. 5 children and 3 records leave
		// children 3 and 4 inactive.
		for( ; position < m_Grid_StageList.transform.childCount ; position++)
		{
			m_Grid_StageList.transform.GetChild(position).gameObject.SetActive( false );
		}

		// The grid is laid out only after items are shown or hidden, and then the drag panel
		// returns to the start.
		m_Grid_StageList.Reposition();
		m_DragPanel_StageList.ResetPosition();
		m_Panel_StageList.Refresh();
	}
}
