using UnityEngine;
using System.Collections;

[UIPanelPrefab( "Prefabs/UI/TimeAttack/Panel_TimeAttackRanking", "Anchor_Center" )]
public class UIPanel_TimeAttackRanking : MonoBehaviour
{
	//랭킹
	public UILabel				m_Label_EndTime = null;								//시즌 종료 날짜
	public UILabel				m_Label_RemainTime = null;							//시즌 남은 시간

	public GameObject			m_TotalRankingList			= null;					//종합 랭킹 목록
	public UIPanel				m_Panel_TotalRanking		= null;					//종합 랭킹 패널
	public UIDraggablePanel2	m_DragPanel_TotalRanking	= null;					//종합 랭킹 드래그 패널
	public UIGrid				m_Grid_TotalRanking			= null;					//종합 랭킹 그리드
	public UIItem_TotalRanking	MyRanking					= null;					//나의 종합 랭킹 표시(목록에 없어도 보여준다)

	public GameObject			m_FriendRankingList			= null;					//친구 랭킹 목록
	public UIPanel				m_Panel_FriendRanking		= null;					//친구 랭킹 패널
	public UIDraggablePanel2	m_DragPanel_FriendRanking	= null;					//친구 랭킹 드래그 패널
	public UIGrid				m_Grid_FriendRanking		= null;					//친구 랭킹 그리드

	public GameObject			m_RewardList				= null;					//보상 목록
	public UIPanel				m_Panel_RewardList			= null;					//보상 패널
	public UIDraggablePanel2	m_DragPanel_RewardList		= null;					//보상 드래그 패널
	public UIGrid				m_Grid_RewardList			= null;					//보상 그리드
	public UIButton				Button_GetReward			= null;					//보상 버튼

	void Awake()
	{
		PanelRoot.Register< UIPanel_TimeAttackRanking >( this );
		
		UndoRoot.StackCommand( this , OnCallback_Close , false );		//이벤트 핸들러에 OnCallback_Close로 큐에 넣어두고 뒤로가기 이벤트 수신 당하면 OnCallback_Close가 불림
	}

	void Start()
	{
		//-----------------------------------------------------------
		// 보상 버튼
		Button_GetReward.isEnabled = (Player_Info.instance.TimeAttackPrevRankPoint > 0);		//보상 받을 수 있는지 여부(이 값을 가지고 있으면 보상이 가능함)

		//-----------------------------------------------------------
		// 랭킹 끝, 남은 시간
		m_Label_EndTime.text   = Player_Info.instance.TimeAttackEndTimeStr;
		m_Label_RemainTime.text = Player_Info.instance.TimeAttackRemainTimeStr;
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

	//보상 받기
	void OnClick_GetReward()
	{
		if(!UITouchBlocker.TryLock(0.4f))		//터치 블럭 잠그기
			return;
		
		// Disabled before the request so it cannot be sent twice; the button is passed to the
		// request coroutine, which re-enables it.
		Button_GetReward.isEnabled = false;																							//보상 버튼 비활성화, 서버로 부터 응답을 받으면 활성화 됨
		StartCoroutine(  RankingManager.instance.Coroutine_P_GAME_RECORD_RANKING_REWARD_C(RankingManager.eRankingType.TimeAttack, Button_GetReward) );		//보상 받기 요청(서버에 보상 기록)
	}

	//====================================================================================================================================================
	//토글들
	void OnRadio_TotalRanking( bool isCheck )
	{
		// Radio toggles also call their handlers on uncheck; only the newly checked tab does any
		// work.
		if( isCheck == false )
			return;

		m_TotalRankingList.SetActive( true );
		m_FriendRankingList.SetActive( false );
		m_RewardList.SetActive( false );

		// Runs on the root runner rather than this component, so it is not tied to this panel's
		// own coroutines.
		RootScript.StartRootCoroutine( Coroutine_RefreshTotalRanking() );
	}

	void OnRadio_FriendList( bool isCheck )
	{
		if( isCheck == false )
			return;

		m_TotalRankingList.SetActive( false );
		m_FriendRankingList.SetActive( true );
		m_RewardList.SetActive( false );

		RootScript.StartRootCoroutine( Coroutine_RefreshFriendRanking() );
	}

	void OnRadio_RewardList( bool isCheck )
	{
		if( isCheck == false )
			return;

		m_TotalRankingList.SetActive( false );
		m_FriendRankingList.SetActive( false );
		m_RewardList.SetActive( true );

		RootScript.StartRootCoroutine( Coroutine_RefreshRewardList() );
	}


	//-------------------------------------------------------------------------------------------------
	//랭킹 갱신

	//종합 랭킹 갱신
	IEnumerator Coroutine_RefreshTotalRanking()
	{
		// The week rank is fetched again only when my info was already loaded once; if it never
		// was, MyRanking stays in its prefab state.
		if(RankingManager.instance.MyRankingInfo_TimeAttack != null)		//가져온 내 정보가 있으면
		{
			yield return StartCoroutine( RankingManager.instance.Coroutine_GetMyRank( RankingManager.eRankingType.TimeAttack, RankPeriod.WEEK ) );
			MyRanking.gameObject.SetActive(true);
			MyRanking.UserRankingInfo = RankingManager.instance.MyRankingInfo_TimeAttack;
		}

		// The top-50 list is fetched only when the cached list is empty; a non-empty cache is
		// shown as it is. If the fetch fails the old rows are kept and nothing is rebuilt.
		if( RankingManager.instance.TimeAttackRankingInfoTotalList.Count == 0 )		//랭킹 유저 정보가 없으면
		{
			yield return StartCoroutine( RankingManager.instance.Coroutine_GetTopRank( RankingManager.eRankingType.TimeAttack, 50, RankPeriod.WEEK ) );

			if( RankingManager.instance.GetTopRank_OK == false )			//랭킹 유저 가져오기 실패했으면
			{
				yield break;
			}	
		}

		yield return StartCoroutine( Coroutine_DeleteTotalRanking() );							//드래그 패널과 그리드 목록을 비운다
		yield return StartCoroutine( Coroutine_AddTotalRanking() );								//종합 랭킹 목록 추가
	}
	
	//종합 랭킹 추가
	IEnumerator Coroutine_AddTotalRanking( )
	{
		// widgetsAreStatic is turned off while the items are built so that new widgets get laid
		// out, then set back to its earlier value.
		bool bBackup_Widgets = m_Panel_TotalRanking.widgetsAreStatic;
		m_Panel_TotalRanking.widgetsAreStatic = false;

		// Coroutine_Init may return before every item is filled, so the loop below waits frame by
		// frame until InitComplete is set.
		yield return StartCoroutine( m_DragPanel_TotalRanking.Coroutine_Init( RankingManager.instance.TimeAttackRankingInfoTotalList.Count, UpdateItem_TotalRanking, new WaitForEndOfFrame() ) );

		while( m_DragPanel_TotalRanking.InitComplete == false )
		{
			yield return new WaitForEndOfFrame();
		}

		m_DragPanel_TotalRanking.ResetPosition();			//드래그 패널 처음으로 이동(위치 보정)
		m_Grid_TotalRanking.Reposition();					//드래그 그리드 정렬
		m_Panel_TotalRanking.Refresh();						//처음 위치로 오게했음으로 화면에 다시 그려준다(드래그 이동을 하지 않으면 그리지 않음으로 다시 그려줌		)

		m_Panel_TotalRanking.widgetsAreStatic = bBackup_Widgets;
	}

	//종합 랭킹 삭제
	IEnumerator Coroutine_DeleteTotalRanking()
	{
		m_DragPanel_TotalRanking.RemoveAll();

		yield break;
	}

	void UpdateItem_TotalRanking( UIListItem item, int index )
	{
		UIItem_TotalRanking cs_Item = item.Target.GetComponent< UIItem_TotalRanking >();

		// A negative index means no data for this slot, and the item keeps its old contents.
		if( cs_Item != null && index >= 0 )
		{
			cs_Item.UserRankingInfo = RankingManager.instance.TimeAttackRankingInfoTotalList[ index ];
		}
	}

	//친구 랭킹 갱신
	IEnumerator Coroutine_RefreshFriendRanking()
	{
		if(RankingManager.instance.TimeAttackRankingInfoFriendsList.Count == 0)		//가져온 친구 정보가 없으면
		{
			yield return StartCoroutine( RankingManager.instance.Coroutine_GetMemberScore( RankingManager.eRankingType.TimeAttack, RankPeriod.WEEK )  );
			
			// Success is read from GetTopRank_OK, the same flag the top-rank fetch sets.
			if( RankingManager.instance.GetTopRank_OK == false )			//친구 정보 가져오기 실패했으면
			{
				yield break;
			}	
		}
		
		// Ranks are recomputed and sorted on every friend tab visit, including cached data, before
		// the list is rebuilt.
		yield return StartCoroutine(  RankingManager.instance.Coroutine_UpdateTimeAttackMyFriendsRankingInfo() );		//정보들을 정렬을 위해 순위를 저장 하고 정렬한다.
		
		yield return StartCoroutine( Coroutine_DeleteFriendRanking() );												//드래그 패널과 그리드 목록을 비운다
		yield return StartCoroutine( Coroutine_AddFriendRanking() );												//그리드에 친구 랭킹 목록을 추가한다.
	}
	
	//친구 랭킹 추가
	IEnumerator Coroutine_AddFriendRanking()
	{
		bool bBackup_Widgets = m_Panel_FriendRanking.widgetsAreStatic;
		m_Panel_FriendRanking.widgetsAreStatic = false;
		
		yield return StartCoroutine( m_DragPanel_FriendRanking.Coroutine_Init( RankingManager.instance.TimeAttackRankingInfoFriendsList.Count, UpdateItem_FriendRanking, new WaitForEndOfFrame() ) );
		
		while( m_DragPanel_FriendRanking.InitComplete == false )
		{
			yield return new WaitForEndOfFrame();
		}
		
		m_DragPanel_FriendRanking.ResetPosition();			//드래그 패널 처음으로 이동(위치 보정)
		m_Grid_FriendRanking.Reposition();					//드래그 그리드 정렬
		m_Panel_FriendRanking.Refresh();						//처음 위치로 오게했음으로 화면에 다시 그려준다(드래그 이동을 하지 않으면 그리지 않음으로 다시 그려줌		)
		
		m_Panel_FriendRanking.widgetsAreStatic = bBackup_Widgets;
	}
	
	//친구 랭킹 삭제
	IEnumerator Coroutine_DeleteFriendRanking()
	{
		m_DragPanel_FriendRanking.RemoveAll();
		
		yield break;
	}
	
	void UpdateItem_FriendRanking( UIListItem item, int index )
	{
		UIItem_TotalRanking cs_Item = item.Target.GetComponent< UIItem_TotalRanking >();
		
		if( cs_Item != null && index >= 0 )
		{
			cs_Item.UserRankingInfo = RankingManager.instance.TimeAttackRankingInfoFriendsList[ index ];
		}
	}

	//보상 목록 갱신
	IEnumerator Coroutine_RefreshRewardList()
	{
		yield return StartCoroutine( Coroutine_DeleteRewardList() );					//드래그 패널과 그리드 목록을 비운다
		yield return StartCoroutine( Coroutine_AddRewardList() );						//보상 목록 추가
	}
	
	//보상 목록 추가
	IEnumerator Coroutine_AddRewardList( )
	{
		bool bBackup_Widgets = m_Panel_RewardList.widgetsAreStatic;
		m_Panel_RewardList.widgetsAreStatic = false;
		
		//랭킹 보상 정보 등록 추가
		GameKernel.TableBase table = GameKernel.GameDatabase.FindTable( "Table_TimeAttack_Reward" );
		
		// Assumes Table_TimeAttack_Reward exists; there is no null check here, unlike
		// Update_StageList.
		yield return StartCoroutine( m_DragPanel_RewardList.Coroutine_Init( table.Values.Count, UpdateItem_RewardList, new WaitForEndOfFrame() ) );
		
		while( m_DragPanel_RewardList.InitComplete == false )
		{
			yield return new WaitForEndOfFrame();
		}
		
		m_DragPanel_RewardList.ResetPosition();			//드래그 패널 처음으로 이동(위치 보정)
		m_Grid_RewardList.Reposition();					//드래그 그리드 정렬
		m_Panel_RewardList.Refresh();						//처음 위치로 오게했음으로 화면에 다시 그려준다(드래그 이동을 하지 않으면 그리지 않음으로 다시 그려줌		)
		
		m_Panel_RewardList.widgetsAreStatic = bBackup_Widgets;
	}

	//보상 목록 삭제
	IEnumerator Coroutine_DeleteRewardList()
	{
		m_DragPanel_RewardList.RemoveAll();
		
		yield break;
	}
	
	void UpdateItem_RewardList( UIListItem item, int index )
	{
		UIItem_TotalRanking_Reward cs_Item = item.Target.GetComponent< UIItem_TotalRanking_Reward >();

		if( null != cs_Item )
		{
			//랭킹 보상 정보 등록 추가
			Record_TimeAttackReward recordReward= GameKernel.GameDatabase.FindRecord ("Table_TimeAttack_Reward", (index+1)) as Record_TimeAttackReward;

			if( recordReward != null )
			{
				cs_Item.Rank = recordReward.Index;
				cs_Item.RankDescKey = recordReward.DescKey;
				cs_Item.RewardCount = recordReward.RewardCount;
				cs_Item.UpdateInfo( false );
			}
		}
	}
}
