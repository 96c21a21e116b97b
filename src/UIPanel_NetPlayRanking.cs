/*
 * Shows the boss raid ranking screen: four radio tabs switch between a stage list, a weekly total
 * ranking, a weekly friends ranking and a weekly reward table. Each tab has a root object that
 * showTab toggles and a drag panel whose item slots are filled through an index callback. Picking
 * a tab runs a refresh coroutine that gets or updates the data, clears the drag panel and rebuilds
 * it. Every frame the panel also checks the boss raid game for a pending invitation and shows an
 * invite popup. Accepting the invite checks play coins, level and stamina, with a gem payment as
 * the fallback.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[UIPanelPrefab("Prefabs/UI/NetPlay/Panel_NetPlayRanking", "Anchor_Center")]
public class UIPanel_NetPlayRanking : MonoBehaviour {
	public UICheckbox Radio_BossRaideList;
	public UICheckbox Radio_FriendRankingList;
	public UICheckbox Radio_RewardList;
	public UICheckbox Radio_TotalRankingList;
	public GameObject BossRaidRanking;
	public GameObject BossRaidGrid;
	public GameObject BossRaideDragPanel;
	public GameObject FriendsRanking;
	public GameObject FriendsRankingGrid;
	public GameObject FriendsRankingDragPanel;
	public GameObject RewardList;
	public GameObject RewardListGrid;
	public GameObject RewardListDragPanel;
	public GameObject TotalRankingList;
	public GameObject TotalRankingListGrid;
	public GameObject TotalRankingDragPanel;
	public UIButton Button_GetReward;
	public UILabel Label_Notice;
	public UILabel Label_CurrentEvent_Time;
	public UILabel Label_TitleRemainTime;
	public UIItem_TotalRanking MyRankingItem;
	public GameObject  	 Panel_Invite;
	public UILabel       Label_InviteMessage;

	/// <summary>
	/// Stage entries copied from level record 110 on each boss raid refresh; UpdateItemBossRaidList
	/// reads them by slot index.
	/// </summary>
	List<Stage_Info>   m_BossRaidList 	   = new List<Stage_Info>();

	void Awake () {
		PanelRoot.Register<UIPanel_NetPlayRanking>(this);
		// The boss raid tab is selected once the show finishes, not in Awake, so the tab switch
		// happens on a panel that is already displayed.
		GetComponent<ShowHidePanel>().onShowFinished = startSelectBossRaidList;
	}

	void Start () {
		Label_Notice.text = LocaleString.Find("NetPlay.BossRaid.RankinNotice");
		// The reward button is usable only when Raid_Prev_Week is above zero, so 0 or a negative
		// value leaves it disabled for the panel's lifetime.
		Button_GetReward.isEnabled = (Player_Info.instance.Raid_Prev_Week > 0);

		ChattingManager.instance.BossRaidMessage.Clear();
	}
   
	void Update()
	{
		CheckRaidInvate();
	}

	/// <summary>
	/// Polled every frame by Update, so the popup follows the m_Invate flag within a frame. The
	/// message is reformatted each frame while the flag is set. With no boss raid game, the popup
	/// keeps whatever state it had.
	/// </summary>
	void CheckRaidInvate()
	{
		var raidgame = NetGameMode.GetGameModet<NetBossRaidGameMode>().GetGame();
		if(null != raidgame)
		{
			if( true == raidgame.GetInvateData().m_Invate)
			{
				Panel_Invite.SetActive(true);
				Label_InviteMessage.text = string.Format(LocaleString.Find("NetPlay.BossRaid.InviteMessage"), 
															raidgame.GetInvateData().nickName, 
															raidgame.GetInvateData().m_roomkey,
															NetGameMode.GetDifficultyString(raidgame.GetInvateData().m_raidindex));
			}
			else
			{				
				Panel_Invite.SetActive(false);
			}
		}
	}
    
	/// <summary>
	/// A friends tab that is already checked is kept; otherwise the boss raid radio is checked.
	/// </summary>
	void startSelectBossRaidList() {
        if(Radio_FriendRankingList.isChecked) {
		    return;
        }
        Radio_BossRaideList.isChecked = true;
	}
   
	/// <summary>
	/// CompleteRewardList has no root in showTab, so passing it would hide all four tab roots.
	/// </summary>
	enum eTabState
	{
		TotalRanking,
		FriendRanking,
		RewardList,
		CompleteRewardList,
		BossRaid,
	}

	/// <summary>
	/// Each root is compared against the same state, so at most one of the four is active after the
	/// call.
	/// </summary>
	void showTab(eTabState tabState)
	{
		BossRaidRanking.SetActive(tabState == eTabState.BossRaid);
		FriendsRanking.SetActive(tabState == eTabState.FriendRanking);
		RewardList.SetActive(tabState == eTabState.RewardList);
		TotalRankingList.SetActive(tabState == eTabState.TotalRanking);
	}

	/// <summary>
	/// The radio handlers get false for the tab being unchecked and do nothing then; only the newly
	/// checked tab refreshes. Each check starts a new refresh coroutine.
	/// </summary>
	void OnClick_Radio_BossRaidList(bool isActive)
	{
		if(!isActive)
			return;
		showTab(eTabState.BossRaid);
		StartCoroutine(Coroutine_ReFreshBossRaidList());
	}

	void OnClick_Radio_TotalRankingList(bool isActive)
	{
		if(!isActive)
		{
			return;
		}
		showTab(eTabState.TotalRanking);

		StartCoroutine(Coroutine_ReFreshTotalRankingList());
	}

	void OnClick_Radio_FriendRankingList(bool isActive)
	{
		if(!isActive)
		{
			return;
		}
		showTab(eTabState.FriendRanking);

		StartCoroutine(Coroutine_ReFreshFriendsRankingList());
	}

	void OnClick_Radio_RewardList(bool isActive)
	{
		if(!isActive)
		{
			return;
		}
		showTab(eTabState.RewardList);

		StartCoroutine(Coroutine_ReFreshRankingRewardList());
	}


	/// <summary>
	/// The data is gathered first, then the old items are removed and the new ones added. If record
	/// 110 is missing, the coroutine stops before the delete step, so the previously built items
	/// stay on screen while m_BossRaidList is already empty.
	/// </summary>
	IEnumerator Coroutine_ReFreshBossRaidList()
	{
		m_BossRaidList.Clear();
        Record_Level_Info recordLevelInfo = GameKernel.GameDatabase.FindRecord("Table_Level_Info", 110) as Record_Level_Info;

		if (null == recordLevelInfo)
			yield break;

        foreach(Stage_Info info in recordLevelInfo.StageList) {
            m_BossRaidList.Add(info);
        }
        
		yield return StartCoroutine(Coroutine_DeleteAllBossRaidList());
		yield return StartCoroutine(Coroutine_AddBossRaidList());
	}

	/// <summary>
	/// Called by the drag panel for each slot it fills; an index at or past the list count leaves
	/// the slot untouched.
	/// </summary>
	void UpdateItemBossRaidList(UIListItem item , int index)
	{
		// 아이템이 끝을 벗어나면 취소시킵니다.
		if(index >= m_BossRaidList.Count)
			return;

		UIItem_BossRaid itemNetPlay_Ranking_BossRaid
			= item.Target.GetComponent< UIItem_BossRaid >();

		if( null != itemNetPlay_Ranking_BossRaid )
		{
			itemNetPlay_Ranking_BossRaid.StageInfo = m_BossRaidList[ index ];
			itemNetPlay_Ranking_BossRaid.UpdateInfo();
		}
	}

	/// <summary>
	/// widgetsAreStatic is saved and turned off while items are created and moved, then restored
	/// after Refresh, so the panel can redraw the moved widgets. The InitComplete loop waits frame
	/// by frame in case the Init coroutine returns before setup ends. Grid reposition comes before
	/// the scroll reset so the reset uses the final layout.
	/// </summary>
	IEnumerator Coroutine_AddBossRaidList()
	{
		UIPanel panel = NGUITools.FindInParents<UIPanel>( BossRaideDragPanel );
		bool widgetsAreStatic = panel.widgetsAreStatic;
		panel.widgetsAreStatic = false;
		yield return StartCoroutine( BossRaideDragPanel.GetComponent< UIDraggablePanel2 >().Coroutine_Init( m_BossRaidList.Count , UpdateItemBossRaidList, new WaitForEndOfFrame() ) );
		while( ! BossRaideDragPanel.GetComponent< UIDraggablePanel2 >().InitComplete )
			yield return new WaitForEndOfFrame();
		BossRaidGrid.GetComponent< UIGrid >().Reposition();
		BossRaideDragPanel.GetComponent< UIDraggablePanel2 >().ResetPosition();
		panel.Refresh();
		panel.widgetsAreStatic = widgetsAreStatic;
	}
	/// <summary>
	/// Removal finishes in the first step; the coroutine form only lets callers chain it with yield
	/// return.
	/// </summary>
	IEnumerator Coroutine_DeleteAllBossRaidList()
	{
		BossRaideDragPanel.GetComponent< UIDraggablePanel2 >().RemoveAll();
		yield break;
	}





	/// <summary>
	/// An empty cached list triggers a network fetch of the top 50 weekly boss raid ranks; any
	/// entries already cached only get updated. If the fetch reports failure, the old items stay. A
	/// fetch that returns zero entries leaves the list empty, so the next visit fetches again.
	/// </summary>
	IEnumerator Coroutine_ReFreshTotalRankingList()
	{
		if(RankingManager.instance.BossRaidRankingInfoTotalList.Count == 0)
		{
			// 네트워크를 통해 받아옵니다.
			yield return StartCoroutine(RankingManager.instance.Coroutine_GetTopRank( RankingManager.eRankingType.BossRaid , 50 ,RankPeriod.WEEK ));
			if( !RankingManager.instance.GetTopRank_OK )
				yield break;

		}
		else
		{
			// 업데이트만 시켜줍니다.
			yield return StartCoroutine(RankingManager.instance.Coroutine_UpdateBossRaidTotalRankingInfo());
		}

		yield return StartCoroutine(Coroutine_DeleteAllTotalRankingList());
		yield return StartCoroutine(Coroutine_AddTotalRankingList());
	}

	IEnumerator Coroutine_DeleteAllTotalRankingList()
	{
		TotalRankingDragPanel.GetComponent< UIDraggablePanel2 >().RemoveAll();
		yield break;
	}

	/// <summary>
	/// A slot is redrawn only when it is empty or shows a different user_no. For example, if the
	/// slot already holds user 7 and index 3 is user 7 again, nothing is reassigned.
	/// </summary>
	void UpdateItemTotalRanking(UIListItem item , int index)
	{
		// 아이템이 끝을 벗어나면 취소시킵니다.
		if(index >= RankingManager.instance.BossRaidRankingInfoTotalList.Count)
			return;

		UIItem_TotalRanking itemTotalRanking
			= item.Target.GetComponent< UIItem_TotalRanking >();

		if( null != itemTotalRanking )
		{
			if(itemTotalRanking.UserRankingInfo!=null)
			{
				if(itemTotalRanking.UserRankingInfo.user_no != RankingManager.instance.BossRaidRankingInfoTotalList[index].user_no)
				{
					itemTotalRanking.UserRankingInfo = RankingManager.instance.BossRaidRankingInfoTotalList[index];
					itemTotalRanking.UpdateUserRankingInfo(false);
				}
			}
			else
			{
				itemTotalRanking.UserRankingInfo = RankingManager.instance.BossRaidRankingInfoTotalList[index];
				itemTotalRanking.UpdateUserRankingInfo(false);
			}
		}
	}

	/// <summary>
	/// Same build order as the boss raid list, with the slot count taken from the total ranking
	/// list at the time Init is called.
	/// </summary>
	IEnumerator Coroutine_AddTotalRankingList()
	{
		UIPanel panel = NGUITools.FindInParents<UIPanel>( TotalRankingDragPanel );
		bool widgetsAreStatic = panel.widgetsAreStatic;
		panel.widgetsAreStatic = false;
		yield return StartCoroutine( TotalRankingDragPanel.GetComponent< UIDraggablePanel2 >().Coroutine_Init( RankingManager.instance.BossRaidRankingInfoTotalList.Count , UpdateItemTotalRanking, new WaitForEndOfFrame() ) );
		while( ! TotalRankingDragPanel.GetComponent< UIDraggablePanel2 >().InitComplete )
			yield return new WaitForEndOfFrame();
		TotalRankingListGrid.GetComponent< UIGrid >().Reposition();
		TotalRankingDragPanel.GetComponent< UIDraggablePanel2 >().ResetPosition();
		panel.Refresh();
		panel.widgetsAreStatic = widgetsAreStatic;
	}








	/// <summary>
	/// Same flow as the total ranking, but the first visit requests weekly member scores instead of
	/// a top-50 list.
	/// </summary>
	IEnumerator Coroutine_ReFreshFriendsRankingList()
	{
		if(RankingManager.instance.BossRaidRankingInfoFriendsList.Count == 0)
		{
			// 네트워크를 통해 받아옵니다.
			yield return StartCoroutine(RankingManager.instance.Coroutine_GetMemberScore( RankingManager.eRankingType.BossRaid , RankPeriod.WEEK ));
			if( !RankingManager.instance.GetMemberScore_OK )
				yield break;

		}
		else
		{
			// 업데이트만 시켜줍니다.
			yield return StartCoroutine(RankingManager.instance.Coroutine_UpdateBossRaidMyFriendsRankingInfo());
		}

		yield return StartCoroutine(Coroutine_DeleteAllFriendsRankingList());
		yield return StartCoroutine(Coroutine_AddFriendsRankingList());
	}

	IEnumerator Coroutine_DeleteAllFriendsRankingList()
	{
		FriendsRankingDragPanel.GetComponent< UIDraggablePanel2 >().RemoveAll();
		yield break;
	}

	/// <summary>
	/// Identical slot logic to UpdateItemTotalRanking, reading the friends list and also comparing
	/// by user_no.
	/// </summary>
	void UpdateItemFriendsRanking(UIListItem item , int index)
	{
		// 아이템이 끝을 벗어나면 취소시킵니다.
		if(index >= RankingManager.instance.BossRaidRankingInfoFriendsList.Count)
			return;

		UIItem_TotalRanking itemTotalRanking
			= item.Target.GetComponent< UIItem_TotalRanking >();

		if( null != itemTotalRanking )
		{
			if(itemTotalRanking.UserRankingInfo!=null)
			{
				if(itemTotalRanking.UserRankingInfo.user_no != RankingManager.instance.BossRaidRankingInfoFriendsList[index].user_no)
				{
					itemTotalRanking.UserRankingInfo = RankingManager.instance.BossRaidRankingInfoFriendsList[index];
					itemTotalRanking.UpdateUserRankingInfo(false);
				}
			}
			else
			{
				itemTotalRanking.UserRankingInfo = RankingManager.instance.BossRaidRankingInfoFriendsList[index];
				itemTotalRanking.UpdateUserRankingInfo(false);
			}
	}
	}

	IEnumerator Coroutine_AddFriendsRankingList()
	{
		UIPanel panel = NGUITools.FindInParents<UIPanel>( FriendsRankingDragPanel );
		bool widgetsAreStatic = panel.widgetsAreStatic;
		panel.widgetsAreStatic = false;
		yield return StartCoroutine( FriendsRankingDragPanel.GetComponent< UIDraggablePanel2 >().Coroutine_Init( RankingManager.instance.BossRaidRankingInfoFriendsList.Count , UpdateItemFriendsRanking, new WaitForEndOfFrame() ) );
		while( ! FriendsRankingDragPanel.GetComponent< UIDraggablePanel2 >().InitComplete )
			yield return new WaitForEndOfFrame();
		FriendsRankingGrid.GetComponent< UIGrid >().Reposition();
		FriendsRankingDragPanel.GetComponent< UIDraggablePanel2 >().ResetPosition();
		panel.Refresh();
		panel.widgetsAreStatic = widgetsAreStatic;
	}






	/// <summary>
	/// The list is built only while the grid has no children. Once any item exists, later visits
	/// leave the reward list as it is.
	/// </summary>
	IEnumerator Coroutine_ReFreshRankingRewardList()
	{
		// 리스트가 비어있을떄만 갱신합니다.
		if(0 < RewardListGrid.transform.childCount )
			yield break;

		yield return StartCoroutine(Coroutine_DeleteAllRankingRewardList());
		yield return StartCoroutine(Coroutine_AddRankingRewardList());
		
	
    }

	IEnumerator Coroutine_DeleteAllRankingRewardList()
	{
		RewardListDragPanel.GetComponent< UIDraggablePanel2 >().RemoveAll();
		yield break;
	}

	/// <summary>
	/// Slot index maps to reward key index + 1, so slot 0 shows record 1. A key with no record
	/// leaves the slot's previous reward in place.
	/// </summary>
	void UpdateItemRankingReward(UIListItem item , int index)
	{

		UIItem_Raid_TotalRanking_Reward itemTotalReward
			= item.Target.GetComponent< UIItem_Raid_TotalRanking_Reward >();

		if( null != itemTotalReward )
		{
			Record_RaidWeeklyReward Record = GameKernel.GameDatabase.FindRecord("Table_Raid_WeeklyReward" , index + 1) as Record_RaidWeeklyReward;
			if( null == Record )
				return;
			
			itemTotalReward.RewardRecord	= Record;
			

		}
	}

	/// <summary>
	/// The slot count is the number of rows in the reward table, so the slots ask for keys 1
	/// through that count.
	/// </summary>
	IEnumerator Coroutine_AddRankingRewardList()
	{
		UIPanel panel = NGUITools.FindInParents<UIPanel>( RewardListDragPanel );
		bool widgetsAreStatic = panel.widgetsAreStatic;
		panel.widgetsAreStatic = false;
		GameKernel.TableBase rewardTable = GameKernel.GameDatabase.FindTable("Table_Raid_WeeklyReward");

		yield return StartCoroutine( RewardListDragPanel.GetComponent< UIDraggablePanel2 >().Coroutine_Init( rewardTable.Values.Count , UpdateItemRankingReward, new WaitForEndOfFrame() ) );
		while( ! RewardListDragPanel.GetComponent< UIDraggablePanel2 >().InitComplete )
			yield return new WaitForEndOfFrame();
		RewardListGrid.GetComponent< UIGrid >().Reposition();
		RewardListDragPanel.GetComponent< UIDraggablePanel2 >().ResetPosition();
		panel.Refresh();
		panel.widgetsAreStatic = widgetsAreStatic;
	}
    
	void OnClick_GetReward() {

		// The 0.4 second touch lock drops repeated taps, so a double tap does not send two reward
		// requests.
		if( !UITouchBlocker.TryLock(0.4f) )
			return;
		StartCoroutine(RankingManager.instance.Coroutine_P_GAME_RECORD_RANKING_REWARD_C(RankingManager.eRankingType.BossRaid,Button_GetReward));
	}

	/// <summary>
	/// Reads the search text from the UIPanel_NetPlay input. Empty text and text that is not an
	/// integer each show their own message; "-1" still parses and goes on to the search.
	/// </summary>
	public void OnClick_RoomSerch()
	{
		string RoomSearchText = PanelRoot.Get<UIPanel_NetPlay>().Input_RoomSearch.text;
		
		if(string.IsNullOrEmpty(RoomSearchText))
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Common.BossRaidRoomNumberNoInPut"),null);
			return;
		}
		
		int outInt = 0;
        if(int.TryParse(RoomSearchText,out outInt)) {
            StartCoroutine(Coroutine_RoomSerch(outInt));
        } else {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Common.BossRaidNoNumber"),null);
        }
	}

	/// <summary>
	/// The server address is fetched before searching, and the search runs only if it is valid. The
	/// int is cast to uint, so -1 becomes 4294967295.
	/// </summary>
	public IEnumerator Coroutine_RoomSerch(int roomKey)
	{
		NetPlay_BossRaidGame netplaybossraid = NetGameMode.GetGameModet<NetBossRaidGameMode>().GetGame();
		if( null != netplaybossraid ) {
			yield return StartCoroutine( netplaybossraid.WebBossRaidServerIPandPort() );
		
			if( netplaybossraid.IsValidServerIP() ) {
				yield return StartCoroutine(netplaybossraid.Coroutine_RoomSerch((uint)roomKey));
			}
		}
	}
	
	/// <summary>
	/// The checks run in order: an empty NetPlay coin, then the level limit from RaidInfo record 1,
	/// then Mission coins against UseStamina. The first two cancel the invite, and Update then
	/// hides the popup. A stamina shortage offers the gem prompt and returns with the invite still
	/// pending. When every check passes, the invite is accepted without gems.
	/// </summary>
	public void OnClick_InviteEnterRoom()
	{

		if( !UITouchBlocker.TryLock(0.4f) )
			return;

		var raidgame = NetGameMode.GetGameModet<NetBossRaidGameMode>().GetGame();
		if(raidgame.GetInvateData().m_Invate==true)
		{
			PlayCoin playcoin = Player_Info.instance.GetPlayCoin( PlayCoin.PlayCoinType.NetPlay );
			if(playcoin.isEmpty)
			{
				raidgame.GetInvateData().m_Invate=false;
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.ShortageStaminaNumber",null);
				return;
			}
			
			Record_RaidInfo recordRaidInfo = GameKernel.GameDatabase.FindRecord("Table_RaidInfo" , 1 ) as Record_RaidInfo;
			if(recordRaidInfo.LimitLevel > Player_Info.instance.Lv)
			{
				raidgame.GetInvateData().m_Invate=false;
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(string.Format( LocaleString.Find("NetPlay.LimitLevel"), recordRaidInfo.LimitLevel),null);
				return;
			}
			
			playcoin = Player_Info.instance.GetPlayCoin( PlayCoin.PlayCoinType.Mission );
			if(playcoin.Current < recordRaidInfo.UseStamina) {
				string sz = string.Format(LocaleString.Find("NetPlay.StaminaShortageUseGem"), recordRaidInfo.UseGemstone);
				PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage( sz, recordRaidInfo.UseGemstone, OnUseGem_InstedTicket_RoomInvited, OnCloseGemShop, string.Empty, string.Empty );
				return;
			} else {
				raidgame.UseGem = false;
				raidgame.GetInvateData().RaidInviteAccept();
			}
		}
		
		Panel_Invite.SetActive(false);
		return;
	}
	
	/// <summary>
	/// Clearing m_Invate stops Update from showing the popup again on the next frame.
	/// </summary>
	public void OnClick_ClosePanelInvite()
	{
		if( !UITouchBlocker.TryLock(0.4f) )
			return;

		var raidgame = NetGameMode.GetGameModet<NetBossRaidGameMode>().GetGame();
		raidgame.GetInvateData().m_Invate=false;
		Panel_Invite.SetActive(false);
	}

	/// <summary>
	/// Runs when the gem prompt is accepted. The gem count is checked again here; if it is below
	/// UseGemstone, the player is offered the gem shop instead. Otherwise the invite is accepted
	/// with UseGem set, so the stay uses gems in place of stamina.
	/// </summary>
	void OnUseGem_InstedTicket_RoomInvited() {

		Record_RaidInfo recordRaidInfo = GameKernel.GameDatabase.FindRecord("Table_RaidInfo" , 1 ) as Record_RaidInfo;

		if( Player_Info.instance.Gem < recordRaidInfo.UseGemstone ) {
			PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage( LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop, OnCloseGemShop, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No") );
		} else {
			NetPlay_BossRaidGame raidgame = NetGameMode.GetGameModet<NetBossRaidGameMode>().GetGame();
			raidgame.UseGem = true;
			raidgame.GetInvateData().RaidInviteAccept();
		}
	}

	void OnOpenGemShop()
	{
		PanelRoot.Show<UIPanel_GemShop>();
	}
	/// <summary>
	/// Used as the decline action of both gem prompts; clearing the flag cancels the invite, and
	/// Update hides the popup.
	/// </summary>
	void OnCloseGemShop()
	{
		var raidgame = NetGameMode.GetGameModet<NetBossRaidGameMode>().GetGame();
		raidgame.GetInvateData().m_Invate=false;
	}

}
