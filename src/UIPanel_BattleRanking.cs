/*
 * Shows an arena ranking panel with three radio tabs (total ranking, friends ranking and a reward
 * table), each backed by a scrolling list that reuses its row objects. Picking a tab calls showTab
 * to activate that tab's root object, then starts a coroutine. The coroutine fetches data from
 * RankingManager if the cached list is empty, clears the drag list, and rebuilds it with a row
 * callback that copies the entry at that index into the row. Update rewrites the refresh label
 * once a second from ArenaManager.refreshTime, the cooldown that OnClick_Refresh starts before it
 * refetches the top ranks. When the panel finishes showing, the total tab is checked unless the
 * friend tab already is.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GameDataEditor;
using System;

[UIPanelPrefab("Prefabs/UI/Arena/Panel_BattleRanking", "Anchor_Center")]
public class UIPanel_BattleRanking : MonoBehaviour {

	
	public UICheckbox	Radio_TotalRankingList;			// 토탈 랭킹을 본다.
	public UICheckbox	Radio_FriendRankingList;		// 친구 랭킹을 본다.
	public UICheckbox	Radio_RewardList;				// 보상 리스트를 본다.
	
	public GameObject	TotalRanking;					// 토탈 랭킹 표시
	public GameObject	TotalRankingGrid;				
	public GameObject	TotalRankingDragPanel;			

	public GameObject	FriendsRanking;
	public GameObject	FriendsRankingGrid;
	public GameObject	FriendsRankingDragPanel;

	public GameObject	RewardList;
	public GameObject	RewardListGrid;
	public GameObject	RewardListDragPanel;

	public UIButton 	Button_GetReward;				// 보상 받기
	
	public UIItem_TotalRanking	MyRanking;				// 내 랭크

	public UIItem_ArenaRanking MyRanking_ReNew;

	public UILabel Label_Refresh;

	/// <summary>
	/// Written by showTab every time a tab is shown.
	/// </summary>
	eTabState	currentTabState = eTabState.TotalRanking;
	/// <summary>
	/// Seconds left until the refresh label is next rewritten; starting at 0 makes the first Update
	/// write it at once.
	/// </summary>
	double deltaTime = 0;
	/// <summary>
	/// Holds refreshTime as a TimeSpan so minutes and seconds can be read separately for the label.
	/// </summary>
	TimeSpan secondtime;

	void Awake() {
		PanelRoot.Register<UIPanel_BattleRanking>(this);
        // Picking the default tab waits for the ShowHidePanel's show-finished callback, not Awake
        // or Start.
        GetComponent<ShowHidePanel>().onShowFinished	= startSelectTotalRankingList;
	}

	void Start() {
		// The reward-claimed flag is read only here at Start, so the button stays as it was if the
		// flag changes while the panel is alive.
		if( ArenaManager.instance.CheckGetReward )
		{
			Button_GetReward.isEnabled = false;
		}
	}

	void Update()
	{
		// Counting down frame time limits the label work to about once a second, e.g. every 60
		// frames at 60 fps.
		deltaTime -= Time.deltaTime;

		if (deltaTime > 0)
			return;

		// Reset to 1 rather than adding 1, so any overshoot below zero is dropped instead of
		// carried over.
		deltaTime = 1;

		// Anything under 0.1 seconds counts as elapsed and is clamped to exactly 0, which lets the
		// refreshTime > 0 check in OnClick_Refresh pass again.
		if(ArenaManager.instance.refreshTime < 0.1f)
		{
			ArenaManager.instance.refreshTime = 0;
			Label_Refresh.text = LocaleString.Find("Arena.RefreshLabel");
		}
		else
		{
			secondtime = TimeSpan.FromSeconds(ArenaManager.instance.refreshTime);
			
			// For example, refreshTime 75.4 gives 1 minute 15 seconds, shown as "1:15"; seconds
			// are not zero-padded, so 65 shows "1:5".
			Label_Refresh.text = secondtime.Minutes + ":" + secondtime.Seconds;
		}
	}

    void OnDestroy() {
		// Clears the inspector references when the panel is destroyed.
		Radio_TotalRankingList			= null;
		Radio_FriendRankingList			= null;
		Radio_RewardList				= null;

		TotalRanking					= null;
		TotalRankingGrid				= null;
		TotalRankingDragPanel			= null;

		FriendsRanking					= null;
		FriendsRankingGrid				= null;
		FriendsRankingDragPanel			= null;

		RewardList						= null;
		RewardListGrid					= null;
		RewardListDragPanel				= null;

		Button_GetReward				= null;

		MyRanking						= null;
	}
	

	// 셀렉트 토탈 랭킹 리스트.
	void startSelectTotalRankingList() {
		// Leaves a checked friend tab as it is; this method only sets checkbox state and never
		// calls showTab or loads data itself.
		if (true == Radio_FriendRankingList.isChecked) {
			return;
		}		
		
		Radio_TotalRankingList.isChecked = true;
	}
	
	void showTab(eTabState tabState) {
		
		// Exactly one of the three tab roots ends up active, the one matching tabState.
		TotalRanking.SetActive(eTabState.TotalRanking == tabState);
		FriendsRanking.SetActive(eTabState.FriendRanking == tabState);
		RewardList.SetActive(eTabState.RewardList == tabState);

		currentTabState = tabState;
	}
	
	#region UICheckbox 이벤트/
	// 콜백, 토탈 랭킹 리스트 레디오 버튼.
	void OnClick_Radio_TotalRankingList(bool isActive) {
		// Only the checked (true) notification does anything, so a radio being unchecked neither
		// switches tabs nor reloads.
		if (false == isActive) {
			return;
		}		

		showTab(eTabState.TotalRanking);

		// Runs on every selection of the tab, though the coroutine refetches only when the cached
		// list is empty.
		StartCoroutine(Coroutine_ReFreshTotalRankingList());
	}
	#endregion
	
	#region UICheckbox 이벤트
	// 콜백, 친구들 랭킹 리스트 레디오 버튼.
	void OnClick_Radio_FriendRankingList(bool isActive) {
		if (false == isActive) {
			return;
		}		
		
		showTab(eTabState.FriendRanking);

		StartCoroutine(Coroutine_ReFreshFriendsRankingList());
	}
	#endregion

	#region UICheckbox 이벤트
	// 콜백, 보상 리스트 레디오 버튼.
	void OnClick_Radio_RewardList(bool isActive) {
		if (false == isActive)
		{			
			return;
		}

		showTab(eTabState.RewardList);
		
		StartCoroutine(Coroutine_ReFreshRankingRewardList());
	}
	#endregion
	
	//=====================================================================================
	//	토탈 랭킹
	//=====================================================================================
	#region 코루틴, 토탈 랭킹 리스트 갱신
	IEnumerator Coroutine_ReFreshTotalRankingList() {

		//내 랭킹.
		if(RankingManager.instance.MyRankingInfo_Arena != null)
		{
			// Showing the row depends on MyRankingInfo_Arena, but the row is filled from
			// MyRankArena.
			MyRanking_ReNew.gameObject.SetActive(true);
			MyRanking_ReNew.ArenaUserInfo = RankingManager.instance.MyRankArena;
		}


		// Refetches only when the cached total list is empty, so later tab switches reuse it;
		// OnClick_Refresh is what forces a fresh fetch.
		if(RankingManager.instance.RenewArenaRankingInfoTotalList.Count == 0)
		{
			yield return StartCoroutine(RankingManager.instance.Coroutine_GetArenaTopRank());
		}


		// Clearing must finish before the add step, which rebuilds the list from the current entry
		// count.
		yield return StartCoroutine(Coroutine_DeleteAllTotalRankingList());
		yield return StartCoroutine(Coroutine_AddTotalRankingList());
		yield break;

	}

	void UpdateItemTotalRanking(UIListItem item, int index)
	{
		// The drag list can ask for more rows than there are entries; those extra rows are left
		// untouched.
		if (index >= RankingManager.instance.RenewArenaRankingInfoTotalList.Count) //data source가 적으면 무조건 리턴.
			return;

		// A row without a UIItem_ArenaRanking component is skipped.
		UIItem_ArenaRanking uiItem_TotalRanking = item.Target.GetComponent<UIItem_ArenaRanking>();

		if(uiItem_TotalRanking != null)
		{
		
			if( uiItem_TotalRanking.ArenaUserInfo != null)
			{
				uiItem_TotalRanking.ArenaUserInfo = RankingManager.instance.RenewArenaRankingInfoTotalList[index];
			}
			else
			{
				uiItem_TotalRanking.ArenaUserInfo = RankingManager.instance.RenewArenaRankingInfoTotalList[index];
			}	
		}
	}

	IEnumerator Coroutine_AddTotalRankingList() {
		
		// widgetsAreStatic is turned off while rows are built and moved, and the saved value is
		// put back at the end.
		UIPanel panel = NGUITools.FindInParents<UIPanel>(TotalRankingDragPanel);		
		bool widgetsAreStatic = panel.widgetsAreStatic;		
		panel.widgetsAreStatic = false;				
		
		// Coroutine_Init gets the entry count and the row callback; InitComplete is then polled at
		// each end of frame in case setup finishes after the init coroutine returns.
		yield return StartCoroutine(TotalRankingDragPanel.GetComponent<UIDraggablePanel2>().Coroutine_Init(RankingManager.instance.RenewArenaRankingInfoTotalList.Count, UpdateItemTotalRanking, new WaitForEndOfFrame()));
		while (false == TotalRankingDragPanel.GetComponent<UIDraggablePanel2>().InitComplete) {
			yield return new WaitForEndOfFrame();
		}
		
		// After setup the grid is laid out, the scroll is reset to its start and the panel is
		// refreshed, in that order, before the static flag is restored.
		TotalRankingGrid.GetComponent<UIGrid>().Reposition();
		TotalRankingDragPanel.GetComponent<UIDraggablePanel2>().ResetPosition();
		panel.Refresh();		
		panel.widgetsAreStatic = widgetsAreStatic;
	}

	IEnumerator Coroutine_DeleteAllTotalRankingList() {
		// RemoveAll runs at once and the coroutine ends in the same frame, so the caller's yield
		// costs no extra frame.
		TotalRankingDragPanel.GetComponent<UIDraggablePanel2>().RemoveAll();
		yield break;
	}
	#endregion


	//=====================================================================================
	//	친구들 랭킹
	//=====================================================================================
	#region 코루틴, 친구들 랭킹 리스트 갱신
	IEnumerator Coroutine_ReFreshFriendsRankingList() {
		// Same rule as the total tab: the friend ranking is fetched only when the cached list
		// holds no entries.
		if (0 >= RankingManager.instance.RenewArenaRankingInfoFriendList.Count) {
			yield return StartCoroutine(RankingManager.instance.Coroutine_GetArenaFriendRank());
		}

		yield return StartCoroutine(Coroutine_DeleteAllFriendsRankingList());
		yield return StartCoroutine(Coroutine_AddFriendsRankingList());
	}

	void UpdateItemFriendsRanking(UIListItem item, int index) {
		if (index >= RankingManager.instance.RenewArenaRankingInfoFriendList.Count) {	//data source가 적으면 무조건 리턴.
			return;
		}
		
		UIItem_ArenaRanking uiItem_FriendRanking = item.Target.GetComponent<UIItem_ArenaRanking>();

		if (null != uiItem_FriendRanking )
		{
			uiItem_FriendRanking.ArenaUserInfo = RankingManager.instance.RenewArenaRankingInfoFriendList[index];
		}
	}
	
	IEnumerator Coroutine_AddFriendsRankingList() {
		UIPanel panel = NGUITools.FindInParents<UIPanel>(FriendsRankingDragPanel);		

		bool widgetsAreStatic = panel.widgetsAreStatic;		
		panel.widgetsAreStatic = false;
		yield return StartCoroutine(FriendsRankingDragPanel.GetComponent<UIDraggablePanel2>().Coroutine_Init(RankingManager.instance.RenewArenaRankingInfoFriendList.Count, UpdateItemFriendsRanking, new WaitForEndOfFrame()));
		while (false == FriendsRankingDragPanel.GetComponent<UIDraggablePanel2>().InitComplete) {
			yield return new WaitForEndOfFrame();
		}
		
		FriendsRankingGrid.GetComponent<UIGrid>().Reposition();
		FriendsRankingDragPanel.GetComponent<UIDraggablePanel2>().ResetPosition();
		panel.Refresh();		
		panel.widgetsAreStatic = widgetsAreStatic;
	}

	IEnumerator Coroutine_DeleteAllFriendsRankingList() {
		FriendsRankingDragPanel.GetComponent<UIDraggablePanel2>().RemoveAll();
		yield break;
	}
	#endregion

	//=====================================================================================
	//	보상 리스트
	//=====================================================================================
	#region 코루틴, 보상 리스트 갱신
	IEnumerator Coroutine_ReFreshRankingRewardList() {
		// If the reward grid has any child objects, the whole refresh is skipped, so the reward
		// table is built at most once while it has rows.
		if (0 < RewardListGrid.transform.childCount) {
			yield break;
		}

		if (0 == RankingManager.instance.ArenaRankingRewardList.Count) {
			// The reward list is created without yielding, unlike the ranking fetches.
			RankingManager.instance.CreateArenaRewardList();
		}

		yield return StartCoroutine(Coroutine_DeleteAllRankingRewardList());
		yield return StartCoroutine(Coroutine_AddRankingRewardList());
	}

	void UpdateItemRankingReward(UIListItem item, int index)
	{
		if (index >= RankingManager.instance.ArenaRankingRewardList.Count) //data source가 적으면 무조건 리턴.
			return;

		UIItem_TotalRanking_Reward uiItem_TotalRanking_Reward = item.Target.GetComponent<UIItem_TotalRanking_Reward>();
		// A row whose Rank already equals the entry's Index is not redrawn; e.g. a row showing 3
		// asked for an entry with Index 3 skips UpdateInfo.
		if (null != uiItem_TotalRanking_Reward && uiItem_TotalRanking_Reward.Rank != (int)RankingManager.instance.ArenaRankingRewardList[index].Index)
		{
			uiItem_TotalRanking_Reward.Rank = (int)RankingManager.instance.ArenaRankingRewardList[index].Index;
			uiItem_TotalRanking_Reward.RankDescKey = RankingManager.instance.ArenaRankingRewardList[index].DescKey;
			uiItem_TotalRanking_Reward.RewardCount = (int)RankingManager.instance.ArenaRankingRewardList[index].RewardCount;
			uiItem_TotalRanking_Reward.RewardCountDimension = (int)RankingManager.instance.ArenaRankingRewardList[index].RewardCountDimension;
			uiItem_TotalRanking_Reward.UpdateInfo(true);
		}
	}

	IEnumerator Coroutine_AddRankingRewardList() {
		UIPanel panel = NGUITools.FindInParents<UIPanel>(RewardListDragPanel);		
		bool widgetsAreStatic = panel.widgetsAreStatic;		

		panel.widgetsAreStatic = false;
						
		yield return StartCoroutine(RewardListDragPanel.GetComponent<UIDraggablePanel2>().Coroutine_Init(RankingManager.instance.ArenaRankingRewardList.Count, UpdateItemRankingReward, new WaitForEndOfFrame()));
		while (false == RewardListDragPanel.GetComponent<UIDraggablePanel2>().InitComplete) {
			yield return new WaitForEndOfFrame();
		}
		
		RewardListGrid.GetComponent<UIGrid>().Reposition();
		RewardListDragPanel.GetComponent<UIDraggablePanel2>().ResetPosition();
		panel.Refresh();		
		panel.widgetsAreStatic = widgetsAreStatic;
	}

	IEnumerator Coroutine_DeleteAllRankingRewardList() {
		RewardListDragPanel.GetComponent<UIDraggablePanel2>().RemoveAll();
		yield break;
	}
	#endregion

	//=====================================================================================
	//	보상받기 버튼
	//=====================================================================================
	void OnClick_GetReward()
	{
		// A tap is ignored when TryLock returns false, so repeated taps inside the lock window do
		// not send another reward request.
		if (UITouchBlocker.TryLock(0.4f) == false)
            return;
		// Started on this panel's MonoBehaviour, so Unity stops the coroutine if this object is
		// destroyed or deactivated.
		StartCoroutine(ArenaManager.instance.coroutine_P_ARENA_SEASON_REWARD());
	}

	//=====================================================================================
	//	갱신 버튼
	//=====================================================================================
	void OnClick_Refresh()
	{
		if (UITouchBlocker.TryLock(0.4f) == false)
            return;

		// Ignored while the cooldown is running; Update clamps it to 0 once under 0.1 seconds.
		if(ArenaManager.instance.refreshTime > 0) return;

		// The cooldown length comes from the "ArenaRefeshTime" console value; Update only displays
		// this value.
		ArenaManager.instance.refreshTime = ConsoleValue.Find("ArenaRefeshTime");
		// Switches to the total tab straight away, before the new data arrives.
		showTab(eTabState.TotalRanking);
		StartCoroutine(Coroutine_RefreshButton());

	}

	IEnumerator Coroutine_RefreshButton()
	{
		//내 랭킹.
		if(RankingManager.instance.MyRankingInfo_Arena != null)
		{
			MyRanking_ReNew.gameObject.SetActive(true);
			MyRanking_ReNew.ArenaUserInfo = RankingManager.instance.MyRankArena;
		}

		// Unlike the tab handler, this always refetches the top ranks, whether or not the list is
		// cached.
		yield return StartCoroutine(RankingManager.instance.Coroutine_GetArenaTopRank());
		Radio_TotalRankingList.isChecked = true;
		yield return StartCoroutine(Coroutine_DeleteAllTotalRankingList());
		yield return StartCoroutine(Coroutine_AddTotalRankingList());
	}
	
	//=====================================================================================
	//	복수하기 버튼
	//=====================================================================================
	public void OnClick_Revenge()
	{
		PanelRoot.Show<UIPanel_Revenge>();
		
		StartCoroutine(PanelRoot.Get<UIPanel_Revenge>().Coroutine_ReFreshList());
	}

	public void OnClick_Shop() 
	{
		if (UITouchBlocker.TryLock(0.4f) == false) return;
		
		
		// The arena-open flag is set before OnCloseArena runs, and the store opens afterwards on
		// its eDimension tab.
		RootScript.Get<UIEventReceiver_SelectCharState>().IsArenaOpen = true;
		RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseArena();
		PanelRoot.Show<UIPanel_Store>().CurrentTabState = global::UIPanel_Store.eTabState.eDimension;
	}

	/// <summary>
	/// Values are 0, 1 and 2 in the order the tabs are declared.
	/// </summary>
	enum eTabState
	{
		TotalRanking = 0,
		FriendRanking,
		RewardList,
	}
}
