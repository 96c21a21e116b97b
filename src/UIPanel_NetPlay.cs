/*
 * Drives the boss raid lobby panel: it shows the player's raid rank, points, best difficulty, best
 * clear time and current party, and refreshes the join count and event countdown every frame. When
 * the panel finishes showing, it may create a room automatically. Room creation and room search
 * both check entry counts and stamina first, and a stamina shortfall can be paid with gems. The
 * game's UseGem flag records which way the entry was paid before the request goes out. Back key,
 * exit button and invite-refuse checkbox lead back to the competition popup or write a player
 * preference.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[UIPanelPrefab("Prefabs/UI/NetPlay/Panel_NetPlay", "Anchor_Center")]
public class UIPanel_NetPlay : MonoBehaviour 
{
	// 팟 슬롯 빈 액자.
	public GameObject PartySlotEmpty1;
	public GameObject PartySlotEmpty2;

	/// <summary>
	/// Indexed by party slot number: entry i shows the hero in slot i of the current party group.
	/// </summary>
	public List<UIHero_Icon> m_PartySlotInfoList = new List<UIHero_Icon>();

	public UILabel Label_MyRank_Value;				// 나의 랭킹.
	public UILabel Label_RankPoint_Value;			// 레이드 랭킹 점수.
	public UILabel Label_ClearStage_Value;			// 레이드 난이도.

	public UILabel Label_ClearTime_Value;			// 레이드 최단 클리어 시간.

	public UILabel Label_JoinCount_Value;
	public UILabel Label_RemainTimeValue;

	public GameObject NetPlayCover_Close;
	public GameObject NetPlayButton_Serch;
	public UIButton Button_RoomSerch;
	public UIInput Input_RoomSearch;
	public UICheckbox Checkbox_InviteRefuse;		// 초대 거절.
	
	// Use this for initialization
	void Awake () 
	{
		// Register instance.
		PanelRoot.Register<UIPanel_NetPlay>(this);
		// 백키 지원.
		UndoRoot.StackCommand(this, NetPlayExit);
		
		GetComponent<ShowHidePanel>().onShowBegin = startUpdateNetPlayInfo;
		GetComponent<ShowHidePanel>().onShowFinished = MakeRoom;

		// The preference stores 1 for "accept invites" and 0 for "refuse", so the checkbox is
		// ticked only when the stored value is not 1; with no stored value the default of 1 leaves
		// it unticked.
		Checkbox_InviteRefuse.isChecked = PlayerPrefs.GetInt("__RaidInviteRefuse__", 1) == 1 ? false : true;
	}

	/// <summary>
	/// Runs when the panel finishes showing. Each check that fails returns before any room is made,
	/// and a stamina shortfall hands control to the gem prompt callbacks.
	/// </summary>
	private void MakeRoom()
	{
		NetPlay_BossRaidGame netplaybossraid = NetGameMode.GetGameModet<NetBossRaidGameMode>().GetGame();

		if( netplaybossraid.AutoMakeRoom == false ) return;

		// 스테이지를 정하지 않고 들어온 경우에는 방을 만들지 않습니다. (초기 값이 0입니다.)
		if( netplaybossraid.uBossRaidIndex == 0 ) return;

		PlayCoin crtPlayCoin = Player_Info.instance.GetPlayCoin( PlayCoin.PlayCoinType.NetPlay );
		if( crtPlayCoin.isEmpty == true )
		{
			// 참여횟수 부족 알림.
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString( "Lobby.ShortageStaminaNumber", null );
			return;
		}
		
		// 레이드 정보를 테이블에서 가져오면 된다는데 레이드 이름도여??
		// Raid costs and limits are always read from record 1 of Table_RaidInfo, whatever raid
		// index is selected.
		Record_RaidInfo crtTable_RaidInfo = GameKernel.GameDatabase.FindRecord( "Table_RaidInfo", 1 ) as Record_RaidInfo;
		
		// 스태미나 부족 => 잼으로 구매 할 것인가??
		crtPlayCoin = Player_Info.instance.GetPlayCoin( PlayCoin.PlayCoinType.Mission );

		// 현재 보유 스태미너가 부족 하다면
		if (crtPlayCoin.Current < crtTable_RaidInfo.UseStamina)
		{
			string message = string.Format( LocaleString.Find( "NetPlay.StaminaShortageUseGem" ), crtTable_RaidInfo.UseGemstone );
			PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage( message, crtTable_RaidInfo.UseGemstone, OnUseGem_InstedTicket, OnNoUseGem );
			return;
		}
		
		// Reaching here means stamina covers the cost, so the entry is marked as not paid with
		// gems before the room request starts.
		netplaybossraid.UseGem = false;
		StartCoroutine( coroutin_MakeRoom() );
	}
	
	/// <summary>
	/// The server address and port must be fetched before the room is created, and creation is
	/// skipped if no valid address came back. The raid index is read again here, so the value
	/// current at that moment is used.
	/// </summary>
	private IEnumerator coroutin_MakeRoom()
	{
		NetPlay_BossRaidGame netplaybossraid = NetGameMode.GetGameModet<NetBossRaidGameMode>().GetGame();
		
		if( null != netplaybossraid )
		{
			yield return StartCoroutine( netplaybossraid.WebBossRaidServerIPandPort() );
			
			if( true == netplaybossraid.IsValidServerIP() )
				yield return StartCoroutine( netplaybossraid.Coroutine_CreateRoom( NetGameMode.GetGameModet<NetBossRaidGameMode>().GetGame().uBossRaidIndex ) );
		}
	}

	// 방만들때 스태미나 부족 - 다이아로 하지 않겠습니다.
	private void OnNoUseGem()
	{
		NetGameMode.GetGameModet<NetBossRaidGameMode>().GetGame().FriendInfoClear();

		// Resetting the index to 0 makes any later MakeRoom call stop at its index check until a
		// stage is chosen again.
		NetGameMode.GetGameModet<NetBossRaidGameMode>().GetGame().uBossRaidIndex = 0 ;
	}

	// 방만들때 스태미나 부족 - 다이아로 구매 합니다.
	private void OnUseGem_InstedTicket()
	{
		NetPlay_BossRaidGame netplaybossraid = NetGameMode.GetGameModet<NetBossRaidGameMode>().GetGame();

		// 레이드 정보를 테이블에서 가져오면 된다는데 레이드 이름도여??
		Record_RaidInfo crtTable_RaidInfo = GameKernel.GameDatabase.FindRecord( "Table_RaidInfo", 1 ) as Record_RaidInfo;
		
		// 다이아가 부족 하다면
		if ( Player_Info.instance.Gem < crtTable_RaidInfo.UseGemstone )
		{
			// 부족함 - 상점 GO
			PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage( LocaleString.Find( "Shop.GemShortageBuyGem" ),  
																			 OnOpenGemShop,
																			 null,
																				 LocaleString.Find( "Common.Yes"),
																				 LocaleString.Find( "Common.No") );
			return;
		}

		// 스테미너를 다이아 사용했다.
		netplaybossraid.UseGem = true;
		StartCoroutine( coroutin_MakeRoom() );
	}
	
	// 상점 오픈하기.
	private void OnOpenGemShop()
	{
		PanelRoot.Show<UIPanel_GemShop>();
	}
	
	/// <summary>
	/// Registered as the back-key command in Awake. It differs from OnClick_NetPlayExit in also
	/// hiding the ranking panel's drag list.
	/// </summary>
	void NetPlayExit()
	{
		NetPlay_BossRaidGame netplaybossraid = NetGameMode.GetGameModet<NetBossRaidGameMode>().GetGame();
		netplaybossraid.FriendInfoClear();

		// 리스트 닫기.
		UIPanel_NetPlayRanking crtNetPlayRankingPanel = PanelRoot.Get<UIPanel_NetPlayRanking>();
		crtNetPlayRankingPanel.BossRaideDragPanel.SetActive( false );

		// 필드 에서 컨텐츠 선택 창으로 넘어간다.
		UIEventReceiver_SelectCharState uiEventReceiver_SelectCharState = RootScript.Get<UIEventReceiver_SelectCharState>();
		uiEventReceiver_SelectCharState.OnCloseNetPlay();
		
		PanelRoot.Show<UIPanel_CompetitionMode_Popup>();
	}

	// 시작 하자마자 DB 값에 있는 데로 셋팅 해준다.
	private void startUpdateNetPlayInfo()
	{
		StartCoroutine( Coroutine_UpdateNetPlayInfo() );
	}
	
	/// <summary>
	/// Splits seconds into whole minutes and remaining seconds: 125 gives 2 minutes 5 seconds, and
	/// 45 gives only the seconds part because the minute count is 0. An input of 0 takes its own
	/// branch and shows a zero for both units.
	/// </summary>
	private string clearTimeToString_Locale( int i_clearTime )
	{	
		if( 0 == i_clearTime )
			return string.Format("0{0} 0{1}", LocaleString.Find( "Level.Window.LevelClearResult.Minute" ), LocaleString.Find( "Level.Window.LevelClearResult.Second" ) ); 
		
		string builder = string.Empty;
		int time =  (int)(i_clearTime/60.0f);
		int time2 = (int)(i_clearTime%60);
		
		if( time == 0 )
			builder = time2.ToString() + LocaleString.Find( "Level.Window.LevelClearResult.Second" );
		else 
			builder = time.ToString() + LocaleString.Find( "Level.Window.LevelClearResult.Minute" ) + " " + time2.ToString() + LocaleString.Find( "Level.Window.LevelClearResult.Second" );
		
		return builder;
	}
	 
	/// <summary>
	/// Join count and remaining time are rebuilt every frame, so they follow coin and server-time
	/// changes while the panel is open.
	/// </summary>
	void Update()
	{
		PlayCoin crtNetPlayCoinInfo = Player_Info.instance.GetPlayCoin( PlayCoin.PlayCoinType.NetPlay );
		Label_JoinCount_Value.text = crtNetPlayCoinInfo.Current + "/" + crtNetPlayCoinInfo.Max + LocaleString.Find( "Common.Number" );

		// 남은 시간
		BossRaidCurrentTime();
	}
	
	private void UpdateNetPlayInfo()
	{	
		// 내 레이드 랭킹 순위과 순위별 점수.
		if( 0 < RankingManager.instance.BossRaidRankPercent )
		{
			// Percent is shown to two decimals, e.g. 3.5 becomes "3.50"; a percent of 0 or less
			// leaves only the rank number.
			string percentString = string.Format( "{0:F2}", RankingManager.instance.BossRaidRankPercent );
			Label_MyRank_Value.text = RankingManager.instance.BossRaidRank.ToString() + LocaleString.Find( "Wave.rank" ) + "(" + percentString  + "%)";
		}
		else
		{
			Label_MyRank_Value.text = RankingManager.instance.BossRaidRank.ToString() + LocaleString.Find( "Wave.rank" );
		}
		
		// 랭킹 순위 포인트.
		Label_RankPoint_Value.text = Player_Info.instance.Raid_Rank_Point.Value.ToString("#,0") + LocaleString.Find( "Wave.point" );
		// 가장 높게 클리어한 난이보.
		Label_ClearStage_Value.text = NetGameMode.GetDifficultyString( (int)Player_Info.instance.Raid_Best_Index );
		// 최단 클리어 시간.
		Label_ClearTime_Value.text = clearTimeToString_Locale( (int)Player_Info.instance.Raid_Best_Sec );
		
		// Only slots 1 and 2 have an empty-frame object, so slot 0 toggles nothing extra when it
		// is filled or empty.
		for( int i=0; i<m_PartySlotInfoList.Count; ++i )
		{
			// 팟 슬롯의 장착 유무에 따라서 보여준다.
			if( Player_Info.instance.FindParty( Player_Info.instance.CurrentPartyGroup, ( Player_Info.ePartySlot )i ) != null )
			{
				m_PartySlotInfoList[i].heroInfo = Player_Info.instance.FindParty( Player_Info.instance.CurrentPartyGroup, ( Player_Info.ePartySlot )i );
				
				if( 1 == i )	PartySlotEmpty1.SetActive( false );
				else if( 2 == i ) PartySlotEmpty2.SetActive( false );
			}
			else
			{
				// 푸시용 빈 아이콘 
				m_PartySlotInfoList[i].gameObject.SetActive( false );
				
				if( 1 == i )	PartySlotEmpty1.SetActive( true );
				else if( 2 == i ) PartySlotEmpty2.SetActive( true );
			}
		}
	}
	
	/// <summary>
	/// Does the refresh at once and ends without waiting a frame.
	/// </summary>
	private IEnumerator Coroutine_UpdateNetPlayInfo()
	{	
		UpdateNetPlayInfo();
		yield break;
	}
	
	/// 버튼================================================
	// 팟 설정 오픈
	public void	OnClick_TeamSetting()
	{
		// 팟 설정 오픈
		// 1. NetPlay 창을 닫는다.
		// 2. 캐릭창을 띄운다.
		// 3. 넷플레이 값을 ON상태롤 해준다.
		
		if( false == UITouchBlocker.TryLock( 0.4f ) )
			return;
		
		// 아래 3가지는 NetCharState에서 이벤트 받아서 처리
		RootScript.Get<UIEventReceiver_SelectCharState>().IsBossRaidOpen = true;
		RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseNetPlay();
		RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenTeamSetting();
	}
	
	// 넷플레이 나가기
	void OnClick_NetPlayExit()
	{
		if( false == UITouchBlocker.TryLock( 0.4f ) )
			return;
		
		NetGameMode.GetGameModet<NetBossRaidGameMode>().GetGame().FriendInfoClear();
		RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseNetPlay();
		PanelRoot.Show<UIPanel_CompetitionMode_Popup>();
	}
	
	/// <summary>
	/// Checks run in this order: entry count, level limit, then stamina. Only when all pass is the
	/// entry marked as not gem-paid and the search handed to the ranking panel.
	/// </summary>
	void OnClick_RoomSerch()
	{
		if( false == UITouchBlocker.TryLock( 0.4f ) )
			return;
		
		PlayCoin crtPlayCoin = Player_Info.instance.GetPlayCoin( PlayCoin.PlayCoinType.NetPlay );
		if( true == crtPlayCoin.isEmpty )
		{
			// 참여횟수 부족 알림.
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString( "Lobby.ShortageStaminaNumber", null );
			return;
		}
		
		// 레이드 정보를 테이블에서 가져오면 된다는데 레이드 이름도여??
		Record_RaidInfo crtTable_RaidInfo = GameKernel.GameDatabase.FindRecord( "Table_RaidInfo", 1 ) as Record_RaidInfo;

		if( crtTable_RaidInfo.LimitLevel > Player_Info.instance.Lv )
		{
			string message = string.Format( LocaleString.Find( "NetPlay.LimitLevel" ), crtTable_RaidInfo.LimitLevel );
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage( message, null );
			return;
		}

		crtPlayCoin = Player_Info.instance.GetPlayCoin( PlayCoin.PlayCoinType.Mission );
		// 현재 보유 스태미너가 부족 하다면
		if ( crtPlayCoin.Current < crtTable_RaidInfo.UseStamina )
		{
			string message = string.Format( LocaleString.Find( "NetPlay.StaminaShortageUseGem" ), crtTable_RaidInfo.UseGemstone );
			PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage( message, crtTable_RaidInfo.UseGemstone, OnUseGem_InstedTicket_RoomSearch, null );
			return;
		}
		
		NetPlay_BossRaidGame netplaybossraid = NetGameMode.GetGameModet<NetBossRaidGameMode>().GetGame();
		netplaybossraid.UseGem = false;
		PanelRoot.Get<UIPanel_NetPlayRanking>().OnClick_RoomSerch();
	}
	
	/// <summary>
	/// Yes-callback of the search stamina prompt; no No-callback is passed there, so declining
	/// changes nothing.
	/// </summary>
	private void OnUseGem_InstedTicket_RoomSearch()
	{
		// 레이드 정보를 테이블에서 가져오면 된다는데 레이드 이름도여??
		Record_RaidInfo crtTable_RaidInfo = GameKernel.GameDatabase.FindRecord( "Table_RaidInfo", 1 ) as Record_RaidInfo;
		
		// 다이아가 부족 하다면
		if ( Player_Info.instance.Gem < crtTable_RaidInfo.UseGemstone )
		{
			// 부족함 - 상점 GO
			PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage( LocaleString.Find( "Shop.GemShortageBuyGem" ),  
																			 OnOpenGemShop,
																			 null,
																				 LocaleString.Find( "Common.Yes"),
																				 LocaleString.Find( "Common.No") );
			return;
		}
		
		NetPlay_BossRaidGame netplaybossraid = NetGameMode.GetGameModet<NetBossRaidGameMode>().GetGame();
		netplaybossraid.UseGem = true;
		PanelRoot.Get<UIPanel_NetPlayRanking>().OnClick_RoomSerch();
	}
	
	private void OnSubmit_BossRaid_Search( string i_inputString )
	{
		if( string.IsNullOrEmpty( i_inputString ) ==  true  ) return;
		
		// 인풋창에 입력한 숫자만큼만 잡습니다.
		int lenth = i_inputString.Length;
		// Room numbers are limited to 7 characters: "12345678" (length 8) shows the warning and
		// leaves the input text as it was.
		if( 7 < lenth )
		{
			// 방번호 자릿수 체크.
			string checknumber = LocaleString.Find( "Common.BossRaidRoomNumberExcess" );
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage( checknumber, null );
			return;
		}
		
		// 제한 없이 자유롭게
		Input_RoomSearch.text = i_inputString;
	}
	
	// 남은 시간 표시
	private void BossRaidCurrentTime()
	{
		NetPlay_BossRaidGame netplaybossraid = NetGameMode.GetGameModet<NetBossRaidGameMode>().GetGame();
		
		// 계속 여기서 초기화 시킨다.
		TimeEventBossRaid crtBossRaidevent = new TimeEventBossRaid();
		if( null != netplaybossraid )
		{
			crtBossRaidevent.ClearAll();
			crtBossRaidevent.GetRaidList( netplaybossraid.BossRaidPeriodlist );
		}
		
		if( crtBossRaidevent.FindBossRaidCurrentEventInfo() != null )
		{
			System.DateTime currentTime = Player_Info.instance._serverDateTime.GetServerDateTime();
			System.TimeSpan remainDatespan = crtBossRaidevent.FindBossRaidCurrentEventInfo().endTime - currentTime;
			
			// Hours come from TotalHours, so they can exceed 24: 1 day 2 h 3 m 4 s is shown as
			// "26:03:04".
			Label_RemainTimeValue.text = string.Format( "{0:00}:{1:00}:{2:00}", (int)remainDatespan.TotalHours, remainDatespan.Minutes, remainDatespan.Seconds );
		}
		else
		{
			// With no current raid event the countdown label is cleared.
			Label_RemainTimeValue.text = string.Empty;
		}
	}
	
	void OnCheck_InviteRefuse( bool isChecked )
	{
		string key = "__RaidInviteRefuse__";
		int value = 0;
		
		// Ticked means refuse and is stored as 0, matching how Awake reads the key back.
		value = isChecked == true ? 0 : 1;
		
		PlayerPrefs.SetInt( key, value );
	}
}
