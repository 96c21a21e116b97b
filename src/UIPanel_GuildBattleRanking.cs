/*
 * Shows five guild battle views, one at a time: the season total ranking, the battle history, the
 * reward table, the enemy members to fight, and a status board comparing both guilds' win points
 * for today. Each radio handler starts a refresh coroutine through RootScript, and that coroutine
 * holds a UISyncLoadingLocker while it works. It reads from the server only while the matching
 * GuildManager or GuildRankingManager flag is set, and clears the flag only after a successful
 * read. It then shows its own list root, hides the others, and rebuilds the draggable list from a
 * count and a per-row callback that indexes the shared list.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GameKernel;

[UIPanelPrefab("Prefabs/UI/GuildBattle/Panel_GuildBattleRanking", "Anchor_Center")]
public class UIPanel_GuildBattleRanking : MonoBehaviour {

	#region Widgets & vars
	
	/// <summary>
	/// Root of the total ranking view. Each view's refresh coroutine turns on its own root and
	/// turns off the other four, and uses that view's panel, drag panel and grid to rebuild the
	/// list.
	/// </summary>
	[SerializeField] GameObject m_TotalRankingList;
		[SerializeField] UIPanel m_Panel_TotalRanking;
		[SerializeField] UIDraggablePanel2 m_DragPanel_TotalRanking;
		[SerializeField] UIGrid m_Grid_TotalRanking;

	[SerializeField] GameObject m_RecordList;
		[SerializeField] UIPanel m_Panel_Record;
		[SerializeField] UIDraggablePanel2 m_DragPanel_Record;
		[SerializeField] UIGrid m_Grid_Record;

	[SerializeField] GameObject m_RewardList;
		[SerializeField] UIPanel m_Panel_Reward;
		[SerializeField] UIDraggablePanel2 m_DragPanel_Reward;
		[SerializeField] UIGrid m_Grid_Reward;

	[SerializeField] GameObject m_FightList;
		[SerializeField] UIPanel m_Panel_Fight;
		[SerializeField] UIDraggablePanel2 m_DragPanel_Fight;
		[SerializeField] UIGrid m_Grid_Fight;

	/// <summary>
	/// Root of the status view: header labels and marks for this guild and the enemy guild, plus a
	/// member list.
	/// </summary>
	[SerializeField] GameObject m_Status;
		[SerializeField] UITextureFromAssetBundle m_Texture_GuildMark;
		[SerializeField] UITextureFromAssetBundle m_Texture_GuildMarkBack;
		[SerializeField] UILabel m_Label_GuildName;
		[SerializeField] UILabel m_Label_Medal;

		[SerializeField] UITextureFromAssetBundle m_Texture_EnemyGuildMark;
		[SerializeField] UITextureFromAssetBundle m_Texture_EnemyGuildMarkBack;
		[SerializeField] UILabel m_Label_EnemyGuildName;
		[SerializeField] UILabel m_Label_EnemyMedal;

		[SerializeField] UIPanel m_Panel_UserStatus;
		[SerializeField] UIDraggablePanel2 m_DragPanel_UserStatus;
		[SerializeField] UIGrid m_Grid_UserStatus;

	/// <summary>
	/// Start checks this box, so the fight tab is the one selected when the panel opens.
	/// </summary>
	[SerializeField] UICheckbox m_Check_Fight;

	/// <summary>
	/// Row for this guild's own ranking entry, filled by Coroutine_RefreshTotalRanking before the
	/// full list is rebuilt.
	/// </summary>
	[SerializeField] UIItem_GuildTotalRanking m_MyTotalRankingInfo;
	[SerializeField] UIButton m_Button_Reward;

	[SerializeField] UILabel m_Label_SeasonRemainTime;

	#endregion

	#region Instance methods

	/// <summary>
	/// Registers this instance with PanelRoot, the same registry the floor nodes use through
	/// PanelRoot.Get to reach other panels.
	/// </summary>
	void Awake()
	{
		PanelRoot.Register(this);
	}

	// Use this for initialization
	void Start () {
		m_Check_Fight.isChecked = true;
		// The reward button's state is read once here; OnClick_SeasonReward later hands the button
		// itself to the reward request.
		m_Button_Reward.isEnabled = GuildManager.instance.guildBattleInfo.CanSeasonReward;
	}
	
	// Update is called once per frame
	void Update () {
		// Runs every frame so the countdown label follows server time.
		Update_SeasonRemainTime();
	}

	void OnDestroy()
	{
		m_TotalRankingList = null;
		m_Panel_TotalRanking = null;
		m_DragPanel_TotalRanking = null;
		m_Grid_TotalRanking = null;

		m_RecordList = null;
		m_Panel_Record = null;
		m_DragPanel_Record = null;
		m_Grid_Record = null;

		m_RewardList = null;
		m_Panel_Reward = null;
		m_DragPanel_Reward = null;
		m_Grid_Reward = null;

		m_FightList = null;
		m_Panel_Fight = null;
		m_DragPanel_Fight = null;
		m_Grid_Fight = null;

		m_Status = null;
		m_Texture_GuildMark = null;
		m_Texture_GuildMarkBack = null;
		m_Label_GuildName = null;
		m_Label_Medal = null;
		m_Texture_EnemyGuildMark = null;
		m_Texture_EnemyGuildMarkBack = null;
		m_Label_EnemyGuildName = null;
		m_Label_EnemyMedal = null;
		m_Panel_UserStatus = null;
		m_DragPanel_UserStatus = null;
		m_Grid_UserStatus = null;

		m_Check_Fight = null;

		m_MyTotalRankingInfo = null;
		m_Button_Reward = null;
		m_Label_SeasonRemainTime = null;
	}
	#endregion

	/// <summary>
	/// Shows only the largest nonzero unit of the time left until SeasonEndTime. For example, 2
	/// days 5 hours gives the days format with 2, 3 hours 20 minutes gives hours with 3, and 45
	/// seconds gives seconds with 45. Once the season end has passed, the days, hours and minutes
	/// tests all fail, so the seconds branch runs with a zero or negative value, such as -30.
	/// </summary>
	void Update_SeasonRemainTime()
	{
		// 길드전 시즌 남은 시간.
		System.DateTime nowTime = Player_Info.instance._serverDateTime.GetServerDateTime();
		System.TimeSpan remainTime = GuildManager.instance.guildBattleInfo.SeasonEndTime - nowTime;
		string remainString = string.Empty;
		// The cast truncates toward zero, so 23h59m left gives 0 days and falls through to the
		// hours branch, which shows 23.
		if((int)remainTime.TotalDays > 0)
			remainString = string.Format(LocaleString.Find("Lobby.Guild.Battle.RemainSeason.Days"), (int)remainTime.TotalDays);
		else
		{
			if(remainTime.Hours > 0)
				remainString = string.Format(LocaleString.Find("Lobby.Guild.Battle.RemainSeason.Hours"), remainTime.Hours);
			else
			{
				if(remainTime.Minutes > 0)
					remainString = string.Format(LocaleString.Find("Lobby.Guild.Battle.RemainSeason.Minutes"), remainTime.Minutes);
				else
					remainString = string.Format(LocaleString.Find("Lobby.Guild.Battle.RemainSeason.Sec"), remainTime.Seconds);
			}
		}		
		m_Label_SeasonRemainTime.text = remainString;	
	}

	/// <summary>
	/// Fetches this guild's rank first and then the full ranking. It stops at the first failed read
	/// without touching the view and leaves NeedClanRankR set, so the next selection of this tab
	/// retries.
	/// </summary>
	IEnumerator Coroutine_RefreshTotalRanking()
	{
		using(new UISyncLoadingLocker())
		{
			if(GuildManager.instance.NeedClanRankR)
			{
				yield return RootScript.StartRootCoroutine(GuildRankingManager.instance.Coroutine_GetMyGuildBattleRank());

				if(!GuildRankingManager.instance.GetGuildRank_OK)
					yield break;

				yield return RootScript.StartRootCoroutine(GuildRankingManager.instance.Coroutine_RefreshGuildBattleRanking());
	
				if(!GuildRankingManager.instance.GetGuildRank_OK)
					yield break;

				// Cleared only after both reads succeed; later tab switches reuse the cached
				// ranking data.
				GuildManager.instance.NeedClanRankR = false;
			}

			m_TotalRankingList.SetActive(true);
			m_RecordList.SetActive(false);
			m_RewardList.SetActive(false);
			m_FightList.SetActive(false);
			m_Status.SetActive(false);

			m_MyTotalRankingInfo.GuildRankingInfo = GuildRankingManager.instance.MyGuildBattleRankingInfo;

			// RemoveAll runs before Init, so the list is rebuilt from scratch with the current
			// count.
			yield return StartCoroutine(Coroutine_DeleteTotalRanking());
			yield return StartCoroutine(Coroutine_AddTotalRanking());
		}
	}

	/// <summary>
	/// Turns widgetsAreStatic off while rows are created and positioned, then restores the saved
	/// value. Coroutine_Init gets the row count, the row callback and an end-of-frame wait.
	/// InitComplete is then polled at each frame end before the scroll position and grid layout are
	/// reset.
	/// </summary>
	IEnumerator Coroutine_AddTotalRanking()
	{
		bool widgetsAreStatic = m_Panel_TotalRanking.widgetsAreStatic;
		m_Panel_TotalRanking.widgetsAreStatic = false;
		
		{
			yield return StartCoroutine(m_DragPanel_TotalRanking.Coroutine_Init(GuildRankingManager.instance.GuildBattleRankingList.Count, UpdateItem_TotalRanking, new WaitForEndOfFrame() ));

			while(!m_DragPanel_TotalRanking.InitComplete)
			{
				yield return new WaitForEndOfFrame();
			}

			m_DragPanel_TotalRanking.ResetPosition();
			m_Grid_TotalRanking.Reposition();
			
			m_Panel_TotalRanking.Refresh();
		}
		m_Panel_TotalRanking.widgetsAreStatic = widgetsAreStatic;
	}

	IEnumerator Coroutine_DeleteTotalRanking()
	{
		m_DragPanel_TotalRanking.RemoveAll();
		yield break;
	}

	/// <summary>
	/// Row callback for the drag panel. It skips rows whose target lacks the ranking component and
	/// any negative index.
	/// </summary>
	void UpdateItem_TotalRanking(UIListItem item, int index)
	{
		UIItem_GuildTotalRanking component = item.Target.GetComponent<UIItem_GuildTotalRanking>();
	
		if(component != null && index >= 0)
		{
			component.GuildRankingInfo = GuildRankingManager.instance.GuildBattleRankingList[index];
		}		
	}

	/// <summary>
	/// Same pattern as the total ranking, gated on NeedClanWarHistoryR and
	/// GuildManager.ServerReadOK; a failed read leaves the flag set and the view unchanged.
	/// </summary>
	IEnumerator Coroutine_RefreshRecordList()
	{
		using(new UISyncLoadingLocker())
		{
			if(GuildManager.instance.NeedClanWarHistoryR)
			{
				yield return RootScript.StartRootCoroutine(GuildManager.instance.Coroutine_P_CLAN_WAR_HISTORY_R());
	
				if(!GuildManager.instance.ServerReadOK)
					yield break;

				GuildManager.instance.NeedClanWarHistoryR = false;
			}

			m_TotalRankingList.SetActive(false);
			m_RecordList.SetActive(true);
			m_RewardList.SetActive(false);
			m_FightList.SetActive(false);
			m_Status.SetActive(false);

			yield return StartCoroutine(Coroutine_DeleteRecordList());
			yield return StartCoroutine(Coroutine_AddRecordList());
		}
	}

	IEnumerator Coroutine_AddRecordList()
	{
		bool widgetsAreStatic = m_Panel_Record.widgetsAreStatic;
		m_Panel_Record.widgetsAreStatic = false;

		{
			yield return StartCoroutine(m_DragPanel_Record.Coroutine_Init(GuildManager.instance.guildBattleInfo.GuildBattleHistoryList.Count, UpdateItem_RecordList, new WaitForEndOfFrame() ));

			while(!m_DragPanel_Record.InitComplete)
			{
				yield return new WaitForEndOfFrame();
			}

			m_DragPanel_Record.ResetPosition();
			m_Grid_Record.Reposition();
			
			m_Panel_Record.Refresh();
		}
		m_Panel_Record.widgetsAreStatic = widgetsAreStatic;
	}

	IEnumerator Coroutine_DeleteRecordList()
	{
		m_DragPanel_Record.RemoveAll();
		yield break;
	}

	/// <summary>
	/// Unlike the ranking callback, there is no index check here, so index must already lie within
	/// GuildBattleHistoryList.
	/// </summary>
	void UpdateItem_RecordList(UIListItem item, int index)
	{
		UIItem_GuildBattleRecord component = item.Target.GetComponent<UIItem_GuildBattleRecord>();
		if(component == null)
			return;
		component.History = GuildManager.instance.guildBattleInfo.GuildBattleHistoryList[index];
	}

	/// <summary>
	/// The reward view has no server read; it is built from the local reward table each time the
	/// tab is selected.
	/// </summary>
	IEnumerator Coroutine_RefreshRewardList()
	{
		using(new UISyncLoadingLocker())
		{
			m_TotalRankingList.SetActive(false);
			m_RecordList.SetActive(false);
			m_RewardList.SetActive(true);
			m_FightList.SetActive(false);
			m_Status.SetActive(false);

			yield return StartCoroutine(Coroutine_DeleteRewardList());
			yield return StartCoroutine(Coroutine_AddRewardList());
		}
	}

	IEnumerator Coroutine_AddRewardList()
	{
		bool widgetsAreStatic = m_Panel_Reward.widgetsAreStatic;
		m_Panel_Reward.widgetsAreStatic = false;
		// The row count is the number of records in Table_GuildBattle_Reward; each row resolves
		// its own content from its index through UpdateInfo.
		TableBase reward_table = GameDatabase.FindTable("Table_GuildBattle_Reward");
		{
			yield return StartCoroutine(m_DragPanel_Reward.Coroutine_Init(reward_table.Values.Count, UpdateItem_RewardList, new WaitForEndOfFrame() ));

			while(!m_DragPanel_Reward.InitComplete)
			{
				yield return new WaitForEndOfFrame();
			}

			m_DragPanel_Reward.ResetPosition();
			m_Grid_Reward.Reposition();
			
			m_Panel_Reward.Refresh();
		}
		m_Panel_Reward.widgetsAreStatic = widgetsAreStatic;
	}

	IEnumerator Coroutine_DeleteRewardList()
	{
		m_DragPanel_Reward.RemoveAll();
		yield break;
	}

	void UpdateItem_RewardList(UIListItem item, int index)
	{
		UIItem_GuildBattleReward component = item.Target.GetComponent<UIItem_GuildBattleReward>();
		
		if(component != null)
		{
			component.UpdateInfo(index);
		}		
	}

	/// <summary>
	/// Unlike the other views, this one shows its root and empties its list before the server read.
	/// If the read fails, the fight view stays visible and empty, and NeedClanWarPlayR stays set.
	/// </summary>
	IEnumerator Coroutine_RefreshFightList()
	{
		using(new UISyncLoadingLocker())
		{
			m_TotalRankingList.SetActive(false);
			m_RecordList.SetActive(false);
			m_RewardList.SetActive(false);
			m_FightList.SetActive(true);
			m_Status.SetActive(false);


			yield return StartCoroutine(Coroutine_DeleteFightList());

			if(GuildManager.instance.NeedClanWarPlayR)
			{
				yield return RootScript.StartRootCoroutine(GuildManager.instance.Coroutine_P_CLAN_WAR_PLAY_R());
	
				if(!GuildManager.instance.ServerReadOK)
					yield break;

				GuildManager.instance.NeedClanWarPlayR = false;
			}

			yield return StartCoroutine(Coroutine_AddFightList());
		}
	}

	/// <summary>
	/// Reorders the shared EnemyGuildUserInfos in place. Members below
	/// MAX_GUILD_BATTLE_DAY_PLAY_COUNT come first, sorted by GuildUserComparer_GuildBattle; members
	/// at or above the cap follow in their previous order. With a cap of 3 and A(3), B(1), C(0),
	/// the result is B and C in comparer order, then A.
	/// </summary>
	IEnumerator Coroutine_AddFightList()
	{
		bool widgetsAreStatic = m_Panel_Fight.widgetsAreStatic;
		m_Panel_Fight.widgetsAreStatic = false;

		List<GuildUserinfo> upperUsers = new List<GuildUserinfo>();
		List<GuildUserinfo> lowerUsers = new List<GuildUserinfo>();

		for(int i = 0; i < GuildManager.instance.guildBattleInfo.EnemyGuildUserInfos.Count; i++)
		{
			GuildUserinfo user = GuildManager.instance.guildBattleInfo.EnemyGuildUserInfos[i];
			if(user.guildbattle_play_count >= GuildBattleInfo.MAX_GUILD_BATTLE_DAY_PLAY_COUNT)
				lowerUsers.Add(user);
			else
				upperUsers.Add(user);
		}

		upperUsers.Sort(new GuildUserComparer_GuildBattle());
		// Clear and re-add keep the same list object, so UpdateItem_FightList and
		// Coroutine_RandomBattleStart index into the reordered list.
		GuildManager.instance.guildBattleInfo.EnemyGuildUserInfos.Clear();
		GuildManager.instance.guildBattleInfo.EnemyGuildUserInfos.AddRange(upperUsers);
		GuildManager.instance.guildBattleInfo.EnemyGuildUserInfos.AddRange(lowerUsers);

		{
			yield return StartCoroutine(m_DragPanel_Fight.Coroutine_Init(GuildManager.instance.guildBattleInfo.EnemyGuildUserInfos.Count, UpdateItem_FightList, new WaitForEndOfFrame() ));
			while(!m_DragPanel_Fight.InitComplete)
			{
				yield return new WaitForEndOfFrame();
			}

			m_DragPanel_Fight.ResetPosition();
			m_Grid_Fight.Reposition();
			
			m_Panel_Fight.Refresh();
		}
		m_Panel_Fight.widgetsAreStatic = widgetsAreStatic;
	}

	IEnumerator Coroutine_DeleteFightList()
	{
		m_DragPanel_Fight.RemoveAll();
		yield break;
	}

	void UpdateItem_FightList(UIListItem item, int index)
	{
		UIItem_GuildBattleMemberSelect component = item.Target.GetComponent<UIItem_GuildBattleMemberSelect>();
		
		if(component != null)
		{			
			component.GuildUserInfo = GuildManager.instance.guildBattleInfo.EnemyGuildUserInfos[index];
		}		
	}

	/// <summary>
	/// Reads the war board if NeedClanWarBoardR is set, then fills the header for both guilds
	/// before rebuilding the member list. The guild marks are numeric indices converted to sprite
	/// names.
	/// </summary>
	IEnumerator Coroutine_UpdateStatus()
	{
		using(new UISyncLoadingLocker())
		{
			if(GuildManager.instance.NeedClanWarBoardR)
			{
				yield return RootScript.StartRootCoroutine(GuildManager.instance.Coroutine_P_CLAN_WAR_BOARD_R());
	
				if(!GuildManager.instance.ServerReadOK)
					yield break;

				GuildManager.instance.NeedClanWarBoardR = false;
			}

			m_TotalRankingList.SetActive(false);
			m_RecordList.SetActive(false);
			m_RewardList.SetActive(false);
			m_FightList.SetActive(false);
			m_Status.SetActive(true);

			m_Texture_GuildMark.spriteName = GuildManager.instance.MyGuildInfo.mark_icon_index.ToString();
			m_Texture_GuildMarkBack.spriteName = GuildManager.instance.MyGuildInfo.markBack_icon_index.ToString();
			m_Label_GuildName.text = GuildManager.instance.MyGuildInfo.guild_name;
			m_Label_Medal.text = GuildManager.instance.guildBattleInfo.TodayWinPoint.ToString();
			m_Texture_EnemyGuildMark.spriteName = GuildManager.instance.guildBattleInfo.EnemyGuildMark.ToString();
			m_Texture_EnemyGuildMarkBack.spriteName = GuildManager.instance.guildBattleInfo.EnemyGuildMarkBack.ToString();
			m_Label_EnemyGuildName.text = GuildManager.instance.guildBattleInfo.EnemyGuildName;
			m_Label_EnemyMedal.text = GuildManager.instance.guildBattleInfo.EnemyTodayWinPoint.ToString();

			yield return StartCoroutine(Coroutine_DeleteUserStatus());
			yield return StartCoroutine(Coroutine_AddUserStatus());
		}
	}

	IEnumerator Coroutine_AddUserStatus()
	{
		// Unlike the other builders, this method only saves and restores widgetsAreStatic and
		// never turns it off during the rebuild.
		bool widgetsAreStatic = m_Panel_UserStatus.widgetsAreStatic;

		// sortList is the same object as GuildUserinfoList, so Sort reorders the shared list
		// itself; UpdateItem_UserStatus depends on this because it indexes GuildUserinfoList
		// directly.
		List<GuildUserinfo> sortList = GuildManager.instance.GuildUserinfoList;
		sortList.Sort(new GuildUserInfoComparer_CountBattle());

		yield return StartCoroutine(m_DragPanel_UserStatus.Coroutine_Init(sortList.Count , UpdateItem_UserStatus, new WaitForEndOfFrame() ));

		while(!m_DragPanel_UserStatus.InitComplete)
		{
			yield return new WaitForEndOfFrame();
		}

		m_DragPanel_UserStatus.ResetPosition();
		m_Grid_UserStatus.Reposition();
		
		m_Panel_UserStatus.Refresh();

		m_Panel_UserStatus.widgetsAreStatic = widgetsAreStatic;
	}

	IEnumerator Coroutine_DeleteUserStatus()
	{
		m_DragPanel_UserStatus.RemoveAll();
		yield break;
	}

	void UpdateItem_UserStatus(UIListItem item, int index)
	{
		UIItem_GuildUserCondition component = item.Target.GetComponent<UIItem_GuildUserCondition>();
		
		if(component != null && index >= 0)
		{			
			// The status mode is set before UserInfo is assigned.
			component.eStatus = UIItem_GuildUserCondition.eStatus_Condition.GuildBattle;
			component.UserInfo = GuildManager.instance.GuildUserinfoList[index];
		}		
	}

	/// <summary>
	/// A radio group also calls these handlers with false for the tab being turned off; only the
	/// newly checked tab starts a refresh, and it runs through RootScript rather than this
	/// component.
	/// </summary>
	void OnRadio_TotalRanking(bool isCheck)
	{
		if(!isCheck)
			return;

		RootScript.StartRootCoroutine(Coroutine_RefreshTotalRanking());
	}

	void OnRadio_BattleRecord(bool isCheck)
	{
		if(!isCheck)
			return;

		RootScript.StartRootCoroutine(Coroutine_RefreshRecordList());
	}

	void OnRadio_BattleReward(bool isCheck)
	{
		if(!isCheck)
			return;

		RootScript.StartRootCoroutine(Coroutine_RefreshRewardList());
	}

	void OnRadio_Fight(bool isCheck)
	{
		if(!isCheck)
			return;

		RootScript.StartRootCoroutine(Coroutine_RefreshFightList());
	}

	void OnRadio_Status(bool isCheck)
	{
		if(!isCheck)
			return;
		
		RootScript.StartRootCoroutine(Coroutine_UpdateStatus());
	}

	/// <summary>
	/// A click is ignored when UITouchBlocker.TryLock fails. The reward request runs on this
	/// component, and the button is passed along with it.
	/// </summary>
	void OnClick_SeasonReward()
	{
		if( UITouchBlocker.TryLock(0.4f) == false)
			return;

		StartCoroutine(RankingManager.instance.Coroutine_P_GAME_RECORD_RANKING_REWARD_C(RankingManager.eRankingType.GuildBattle, m_Button_Reward));
	}

	/// <summary>
	/// A random battle is refused with a message while the enemy guild still has remaining plays
	/// above zero, and also when the guild battle play coin is empty.
	/// </summary>
	void OnClick_RandomBattleStart()
	{
		if( UITouchBlocker.TryLock(0.4f) == false)
			return;

		if(GuildManager.instance.guildBattleInfo.EnemyGuildTotalRemainPlayCount > 0)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.Guild.Battle.RandomBattle.Msg1" );
			return;
		}

		var cost_coin = Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.GuildBattle);
		if(cost_coin.isEmpty == true)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.ShortageStaminaNumber" );
			return;
		}

		RootScript.StartRootCoroutine(Coroutine_RandomBattleStart());
	}

	/// <summary>
	/// Random.Range with int arguments excludes the upper bound, so any enemy member, including
	/// those at the daily cap, can be chosen. The battle starts by user_no while a loading locker
	/// is held.
	/// </summary>
	IEnumerator Coroutine_RandomBattleStart()
	{
		if(GuildManager.instance.guildBattleInfo.EnemyGuildUserInfos.Count <= 0)
			yield break;

		int random_index = Random.Range(0, GuildManager.instance.guildBattleInfo.EnemyGuildUserInfos.Count);

		if(random_index < 0 || random_index >= GuildManager.instance.guildBattleInfo.EnemyGuildUserInfos.Count)
			yield break;
			
		GuildUserinfo enemyUser = GuildManager.instance.guildBattleInfo.EnemyGuildUserInfos[random_index];
		if(enemyUser == null)
			yield break;

		using(new UISyncLoadingLocker())
		{
			yield return RootScript.StartRootCoroutine(GuildManager.instance.Coroutine_StartGuildBattle(enemyUser.user_no, false, true));
		}
	}

}
