//
//			아프로디테 퀘스트
//
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;


/// <summary>
/// Minimum player levels that OnBtnClick_Shortcut checks before opening each mode.
/// </summary>
[UIPanelPrefab("Prefabs/UI/QuestOfAphrodite/Panel_QuestOfAphrodite", "Anchor_Center")]
public class UIPanel_QuestOfAphrodite : MonoBehaviour
{
	const int i_PikunMountain_Limit_Lv = 10;
	const int i_Tower_Limit_Lv = 9;
	const int i_Arena_Limit_Lv = 5;

	public UILabel label_Timer;
	public UILabel label_Count;

	public UILabel label_Quest_Info;
	public UILabel label_Quest_Desc;
	public GameObject button_Reward;
	public GameObject button_Shortcut;

	public UISprite sprite_Shortcut;
	
	[SerializeField]
	UIQuestRewardInfo	Current_rewardItem_Info;	
	[SerializeField]
	UIQuestRewardInfo	LastDay_rewardItem_Info;
	[SerializeField]
	UIQuestRewardRow[]  rewardItems;
	
	/// <summary>
	/// The active Aphrodite quest, or null when none remains. Update uses it to choose between the
	/// countdown text and the completed text.
	/// </summary>
	QuestInfo currentQuestInfo = null;
	/// <summary>
	/// Type of the active quest's first task; it picks the screen the shortcut opens.
	/// </summary>
	Quest_Task.eType current_Tesk;
	/// <summary>
	/// While true, the shortcut does nothing. SettingQuestInfoDesc clears it only when the shown
	/// quest is the active one and the coin count or task type allows it.
	/// </summary>
	bool bViewAnotherQuest = false;
	/// <summary>
	/// Aphrodite play coin, refreshed by Update_QuestInfo and read for the count label and the
	/// shortcut gate.
	/// </summary>
	PlayCoin cur_complete_count = null;
	
	/// <summary>
	/// Builds the timer text from the localized prefix, then days, hours and minutes, skipping any
	/// part that is zero. For 1 day 0 hours 5 minutes, it appends 1 with the day word and 5 with
	/// the minute word, each followed by a space. Seconds are dropped, so under a minute, or with
	/// no time left, only the prefix is returned.
	/// </summary>
	private string Remain_Time
	{
		get
		{
			System.Text.StringBuilder str = new System.Text.StringBuilder();
			System.TimeSpan remainTime = QuestManager.instance.Aphrodite_RemainTime;
			str.Append(LocaleString.Find("Lobby.Aphrodite.remainDaily.Timer"));
			if(0 >= remainTime.TotalSeconds)
			{
				str.Append(string.Empty);
				return str.ToString();
			}
			if(0 != remainTime.Days)
			{
				str.Append(remainTime.Days.ToString());
				str.Append(LocaleString.Find("Common.Day"));
				str.Append(" ");
			}
			if(0 != remainTime.Hours)
			{
				str.Append(remainTime.Hours.ToString());
				str.Append(LocaleString.Find("Common.Hour"));
				str.Append(" ");
			}
			if(0 != remainTime.Minutes)
			{
				str.Append(remainTime.Minutes.ToString());
				str.Append(LocaleString.Find("Common.Minute"));
				str.Append(" ");
			}
			return str.ToString();
		}
	}
	
	void Awake()
	{
		PanelRoot.Register<UIPanel_QuestOfAphrodite>(this);
		
		ShowHidePanel panel = GetComponent<ShowHidePanel>();
		// The show-finished event is wired to a handler with an empty body.
		ShowHidePanel.onEventHandler handler = new ShowHidePanel.onEventHandler(OnCallback_ShowFinished);
		panel.onShowFinished = handler;

		UndoRoot.StackPanel<UIPanel_QuestOfAphrodite>(this, false);
	}

	void OnCallback_ShowFinished()
	{
	}

	/// <summary>
	/// Runs as a coroutine. It first waits for the coin-time read, but only when the quest manager
	/// reports it is needed. Next it waits for the all-clear check. Only then does it fill the
	/// panel.
	/// </summary>
	IEnumerator Start()
	{		
		if(QuestManager.instance.IsNeedReadCoinTime)
		{
			yield return StartCoroutine(QuestManager.instance.Coroutine_P_QUEST_APHRODITE_CONIN_R());
		}
		yield return StartCoroutine(QuestManager.instance.Coroutine_CheckAllAphrodteQuestClear());
		Update_QuestInfo();
	}
	
	/// <summary>
	/// Drops this panel's references to its widgets, reward slots and quest data.
	/// </summary>
	void Destroy()
	{
		label_Timer		= null;
		label_Count		= null;
		label_Quest_Info = null;
		label_Quest_Desc = null;
		button_Reward = null;
		button_Shortcut = null;
		sprite_Shortcut = null;	
		
		Current_rewardItem_Info = null;
		LastDay_rewardItem_Info = null;
		rewardItems		= null;
		
		currentQuestInfo= null;
		cur_complete_count = null;
	}
	
	/// <summary>
	/// Update redraws the timer label once every activeTime seconds, and delaTime gathers frame
	/// time until then.
	/// </summary>
	float activeTime = 1.0f;
	float delaTime = 0.0f;
	void Update()
	{
		delaTime += Time.deltaTime;
		
		if(delaTime < activeTime)
			return;
		// Reset to zero rather than reduced by activeTime, so time beyond the second is dropped.
		delaTime = 0.0f;
		
		if(null != currentQuestInfo)
		{
			label_Timer.text = Remain_Time;
		}
		else
		{
			label_Timer.text = LocaleString.Find("Lobby.Aphrodite.Complete.Timer");
		}		
	}
	
	/// <summary>
	/// Rebuilds the panel in order. It hides both buttons and reads the coin for the count label.
	/// It then fills either the active quest's details or the all-complete state. Finally, it
	/// redraws the reward rows.
	/// </summary>
	public void Update_QuestInfo()
	{
		button_Reward.SetActive(false);
		button_Shortcut.SetActive(false);
		
		cur_complete_count = Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.AphroditeQuest);
		
		// Current coin value against the maximum read from ConsoleValue.
		label_Count.text = string.Format(LocaleString.Find("Lobby.Aphrodite.remainDaily.count"),
										cur_complete_count.Current, (int)ConsoleValue.Find("AphroditeQuestMaxCount"));
		
		currentQuestInfo = QuestManager.instance.CurrentAphroditeQuestInfo();
		
		if(null != currentQuestInfo)
		{
			// Only the first task of a quest is used anywhere in this panel.
			current_Tesk	= currentQuestInfo.TaskList[0].Type;
			
			SettingQuestInfoDesc(currentQuestInfo);
			label_Timer.text = Remain_Time;
		}
		else
		{
			label_Quest_Info.text = LocaleString.Find("Lobby.Aphrodite.Complete.All");
			label_Quest_Desc.text = string.Empty;
			label_Timer.text = LocaleString.Find("Lobby.Aphrodite.Complete.Timer");
			
			// With no active quest, the current reward slot is emptied. The shortcut stays visible
			// in the deactivated colour, with bViewAnotherQuest set so clicks do nothing.
			Current_rewardItem_Info.RewardInfo = null;
			Current_rewardItem_Info.Refresh();
			bViewAnotherQuest = true;
			button_Shortcut.SetActive(true);
			button_Reward.SetActive(false);
			sprite_Shortcut.color = ColorPackage.color_deactivate;
		}
		
		SettingRewardIcon();
	}
	
	/// <summary>
	/// Fills the labels and current reward slot for questInfo, which may be the active quest or
	/// another quest picked for viewing. Both buttons first reset to the dimmed shortcut. They
	/// change only when the shown quest is the active one and either the coin count is above zero
	/// or the task is the completion type.
	/// </summary>
	void SettingQuestInfoDesc(QuestInfo questInfo)
	{
		// The quest text and the count suffix are joined before formatting, so the combined string
		// takes goal, progress and goal as arguments 0, 1 and 2.
		label_Quest_Info.text = questInfo.Desc + LocaleString.Find("Aphrodite.remainQuest.count");
		label_Quest_Info.text = string.Format(label_Quest_Info.text, questInfo.TaskList[0].Goal, 
											questInfo.TaskList[0].Progress, questInfo.TaskList[0].Goal);
		label_Quest_Desc.text = string.Format(questInfo.TaskList[0].Desc, questInfo.TaskList[0].Goal);
		
		Current_rewardItem_Info.RewardInfo = questInfo.RewardList[0];
		Current_rewardItem_Info.Refresh();
		button_Shortcut.SetActive(false);
		button_Reward.SetActive(false);
		bViewAnotherQuest = true;
		button_Shortcut.SetActive(true);
		button_Reward.SetActive(false);
		sprite_Shortcut.color = ColorPackage.color_deactivate;
		
		if(null != currentQuestInfo)
		{	
			// For example, an active quest at progress 3 of goal 3 with one coin shows the reward
			// button. At progress 1 of 3, the shortcut stays, turns vermilion and becomes
			// clickable.
			if(0 < cur_complete_count.Current || currentQuestInfo.TaskList[0].Type == Quest_Task.eType.aphroditeQuestComplete)
			{
				if(currentQuestInfo == questInfo)
				{
					bViewAnotherQuest = false;
					if(questInfo.TaskList[0].Progress >= questInfo.TaskList[0].Goal)
					{
						button_Shortcut.SetActive(false);
						button_Reward.SetActive(true);
						sprite_Shortcut.color = ColorPackage.color_vermilion;
					}
					else
					{
						sprite_Shortcut.color = ColorPackage.color_vermilion;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Shows another quest's details and moves the row highlight. Each non-completion row gets
	/// IsToday true only if its quest index matches questInfo, and its selection is then redrawn.
	/// </summary>
	public void Update_ViewQuestInfo(QuestInfo questInfo)
	{
		if(null != questInfo)
		{
			SettingQuestInfoDesc(questInfo);
			
			int	i_Today_Key = questInfo.Index;
			
			// 보상 선택 체크표시
			foreach(KeyValuePair<int, QuestInfo> pair in QuestManager.instance.AphroditeTotalQuestList)
			{
				if(null != pair.Value)
				{
					if(pair.Value.TaskList[0].Type != Quest_Task.eType.aphroditeQuestComplete)
					{
						if(i_Today_Key == pair.Value.Index)
						{
							// Rows are addressed by quest Sequence, so each Sequence has to be a
							// valid index into rewardItems.
							rewardItems[pair.Value.Sequence].IsToday = true;
							rewardItems[pair.Value.Sequence].RefreshSelect();
						}
						else
						{
							rewardItems[pair.Value.Sequence].IsToday = false;
							rewardItems[pair.Value.Sequence].RefreshSelect();
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Draws one reward row per quest in the total list. A quest still found among the progress
	/// quests is drawn unfinished. A quest not found there is drawn finished, with its progress set
	/// to its goal. Completion-type quests fill the last-day slot instead of a row. The row whose
	/// index equals Aphrodite_Current_Index is marked as today.
	/// </summary>
	void SettingRewardIcon()
	{
		//리스트 설정
		int	i_Today_Key = QuestManager.instance.Aphrodite_Current_Index;
		QuestInfo questInfo =  null;
		
		foreach(KeyValuePair<int, QuestInfo> pair in QuestManager.instance.AphroditeTotalQuestList)
		{
			if(null != pair.Value)
			{	
				// A null result means the quest is not among the in-progress ones, and the else
				// branch below draws it as finished.
				questInfo = QuestManager.instance.FindProgressAphroditeQuestInfo(pair.Value.Index);
				
				if(null != questInfo)
				{
					if(questInfo.TaskList[0].Type == Quest_Task.eType.aphroditeQuestComplete)
					{
						//보상 받은 내역
						LastDay_rewardItem_Info.RewardInfo	= questInfo.RewardList[0];
						LastDay_rewardItem_Info.Refresh();
					}
					else
					{
						rewardItems[questInfo.Sequence].QuestInfo = questInfo;
						
						if(i_Today_Key == questInfo.Index)
						{
							rewardItems[questInfo.Sequence].IsToday = true;
							rewardItems[questInfo.Sequence].IsFinish = false;
						}
						else
						{
							rewardItems[questInfo.Sequence].IsToday = false;
							rewardItems[questInfo.Sequence].IsFinish = false;
						}
						rewardItems[questInfo.Sequence].Refresh();
					}
				}
				else
				{
					if(pair.Value.TaskList[0].Type != Quest_Task.eType.aphroditeQuestComplete)
					{
						// Writes the goal into this QuestInfo's progress so the row draws as full.
						pair.Value.TaskList[0].Progress = pair.Value.TaskList[0].Goal;
						rewardItems[pair.Value.Sequence].QuestInfo = pair.Value;
						
						if(i_Today_Key == pair.Value.Index)
						{
							rewardItems[pair.Value.Sequence].IsToday = true;
							rewardItems[pair.Value.Sequence].IsFinish = true;
						}
						else
						{
							rewardItems[pair.Value.Sequence].IsToday = false;
							rewardItems[pair.Value.Sequence].IsFinish = true;
						}
						rewardItems[pair.Value.Sequence].Refresh();
					}
					else if(pair.Value.TaskList[0].Type == Quest_Task.eType.aphroditeQuestComplete)  //보상 받은 내역
					{
						LastDay_rewardItem_Info.RewardInfo	= pair.Value.RewardList[0];
						LastDay_rewardItem_Info.IsFinish = true;
						LastDay_rewardItem_Info.Refresh();						
					}
				}
			}
		}
	}
	
	void OnBtnClick_Close()
	{
		PanelRoot.Hide(this);
	}
	
	/// <summary>
	/// Opens the screen matching the active quest's first task type, then hides this panel. It
	/// exits early when TryLock fails or bViewAnotherQuest is set. Failed level or coin checks show
	/// a message and return before the hide, so the panel stays open. A false LoginOK only skips
	/// opening the screen, and the panel still hides.
	/// </summary>
	void OnBtnClick_Shortcut()
	{
		if(false == UITouchBlocker.TryLock(0.4f))
			return;
		
		if(true == bViewAnotherQuest)
			return;
		
		switch(current_Tesk)
		{
		case Quest_Task.eType.mission_try:		
		case Quest_Task.eType.friend_join:	
			RootScript.Get<UIEventReceiver_SelectCharState>().OpenWorldMap();
			break;

		case Quest_Task.eType.get_gold:	
			PanelRoot.Show<UIPanel_Store>().CurrentTabState = UIPanel_Store.eTabState.eGold;		
			break;

		case Quest_Task.eType.use_stamina:	
			RootScript.Get<UIEventReceiver_SelectCharState>().OpenWorldMap();
			break;

		case Quest_Task.eType.get_hero:	
            PanelRoot.Show<UIPanel_Store>().ImmediatelyHeroTab = true;
			break;

		case Quest_Task.eType.convert_Rune:	
			RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenRuneConvert();
			break;

		case Quest_Task.eType.check_specialEvent:	
			PanelRoot.Show<UIPanel_WebEvent>().PageURL = Protocol_beldetix_WebLobby.GetUrl();
			PanelRoot.Get<UIPanel_WebEvent>().OnCloseCallback(QuestManager.instance.CheckSpecialEvent_QuestUpdate);
			break;
			
		case Quest_Task.eType.get_Item_InMailBox:	
			PanelRoot.Show<UIPanel_Mail>();
			break;

		case Quest_Task.eType.vote_achieve_max:	
            PanelRoot.Hide<UIPanel_TopMenu>();
            PanelRoot.Hide<UIPanel_BottomMenu>();
			PanelRoot.Show<UIPanel_HallOfHeroes>();
			break;	
			
		case Quest_Task.eType.mix_achieve:	
		case Quest_Task.eType.get_soulStone:	
		case Quest_Task.eType.essenceStamp_try:	
		case Quest_Task.eType.transcend_try:	
			RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenTeamSetting();
			break;
		
		case Quest_Task.eType.practise_try:	
			RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenPractiseSetting();
		
			break;

		case Quest_Task.eType.totalWar_try:	
			// The required level is written inline here: 30 for total war, and 7 for the wave
			// cases below.
			if(30 > Player_Info.instance.Lv)
			{
				string money_str = string.Format(LocaleString.Find("Lobby.Competition.LvLimit"), 30);
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(money_str, null);
				return;
			}
			
			RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenTotalBattle();			
			break;		
			
		case Quest_Task.eType.wave_try:		
		case Quest_Task.eType.wave_success:		
			if(7 > Player_Info.instance.Lv)
			{
				string money_str = string.Format(LocaleString.Find("Lobby.Competition.LvLimit"), 7);
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(money_str, null);
				return;
			}

			if(true == Player_Info.instance.LoginOK)
			{
				RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenWave();
			}
			break;

		case Quest_Task.eType.eventdungeon_try:	
			RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenEventModeList();
			break;

		case Quest_Task.eType.arena_try:		
		case Quest_Task.eType.arena_success:		
		case Quest_Task.eType.arena_fail:		
			if(i_Arena_Limit_Lv > Player_Info.instance.Lv)
			{
				string money_str = string.Format(LocaleString.Find("Lobby.Competition.LvLimit"), 5);
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(money_str, null);
				return;
			}

			if(true == Player_Info.instance.LoginOK)
			{
				RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenArena();
			}
			break;

		case Quest_Task.eType.tower_try:
			if(i_Tower_Limit_Lv > Player_Info.instance.Lv)
			{
				string money_str = string.Format(LocaleString.Find("Lobby.Competition.LvLimit"), i_Tower_Limit_Lv);
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(money_str, null);
				return;
			}

			if(true == Player_Info.instance.LoginOK)
			{
				RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenTower();
			}
			break;
			
		// The other cases use direct calls instead of this coroutine path.
		case Quest_Task.eType.AttributeDungeon_try:
			// The panel is hidden right after the switch, so this and the data request run
			// through the root coroutine runner.
			RootScript.StartRootCoroutine(Coroutine_AttributeDungeon_try());
			break;
			
		case Quest_Task.eType.pikunMountain_try:
			// The mode opens only when the console value is exactly 1. Otherwise a not-ready
			// message is shown and the panel still hides.
			if(1f == ConsoleValue.Find("Mode.PiKun.Open"))
			{
				if(i_PikunMountain_Limit_Lv > Player_Info.instance.Lv)
				{
					string money_str = string.Format(LocaleString.Find("Lobby.Competition.LvLimit"), i_PikunMountain_Limit_Lv);
					PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(money_str, null);
					return;
				}

				if(true == Player_Info.instance.LoginOK)
				{
					if(!Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Pig).isEmpty)
					{
						RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenPikunMountain();
					}
					else
					{
						int count = (int)ConsoleValue.Find("PigMaxCoin");
						// A configured maximum above one selects the message that includes the
						// count.
						if(1 < count)
						{
							string money_str = string.Format(LocaleString.Find("Lobby.Competition.Pikun.Limit.Event"), count);
							PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(money_str, null);
						}
						else
						{
							string money_str = string.Format(LocaleString.Find("Lobby.Competition.Pikun.Limit"));
							PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(money_str, null);
						}
						return;
					}
				}
			}
			else
			{
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.Ready");				
			}			
			break;
		}	
		PanelRoot.Hide(this);
	}

	/// <summary>
	/// Waits for the attribute data coroutine on the root runner, then opens the dungeon only if
	/// LoginOK is true.
	/// </summary>
	IEnumerator Coroutine_AttributeDungeon_try()
	{
		yield return RootScript.StartRootCoroutine(Player_Info.instance.Coroutine_P_GET_GAME_ATTRIBUTE_DATA());
		if(true == Player_Info.instance.LoginOK)
		{
			RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenAttributeDungeon();
		}
	}
		
	/// <summary>
	/// Returns early if TryLock fails. Otherwise it plays a sound and starts the Aphrodite progress
	/// coroutine.
	/// </summary>
	void OnBtnClick_Reward()
	{
		if(false == UITouchBlocker.TryLock(0.4f))
			return;
		
		AudioManager.instance.PlayOneShot(2, "get_gold");
		StartCoroutine(QuestManager.instance.Coroutine_P_QUEST_APHRODITE_PROGRESS_D());
	}
}
