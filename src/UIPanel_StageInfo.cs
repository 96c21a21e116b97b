/*
 * Runs the stage-entry panel. On Start it fills in the stage name, difficulty, monster icons,
 * round-buff prices and a grid of helper friends for m_stageIndex, then shows either the single
 * start button or the consecutive-battle controls. A round can start from the start button, from
 * the gem-for-stamina confirmation, or when the auto-battle countdown ends. Before starting, the
 * code checks gold for the ticked buffs, free hero slots and Mission play coin, then sets start
 * and shows Blocker before Coroutine_Start. OnStartGame resets the per-round static state and runs
 * Coroutine_RoundStrart, which sends the round-start request and, on success, builds party and
 * deck data and loads the "Level" scene. The start flag, read by most click handlers, blocks
 * further input while a start is pending and is cleared again when the server returns an error.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using eRecommendType = StageAppearInfo.eRecommendType;
using eDificulty = Player_Info.eDificulty;
using System;
using GameKernel;

[UIPanelPrefab(resPath: "Prefabs/UI/StageInfo/Panel_StageInfo", anchorName: "Anchor_Center")]
public class UIPanel_StageInfo : MonoBehaviour
{
	/// <summary>
	/// Monster portrait slots filled by SetIcon. At most indices 0 to 3 are written, so the array
	/// needs four elements once a stage lists four or more monsters. Slots not reached are never
	/// activated by this class.
	/// </summary>
	[SerializeField] private GameObject[]		monsterIcon;
	public UILabel stageName;
    /// <summary>
    /// Parent of the helper-friend rows. AddFriendsList adds children from FriendInfoPrefab and
    /// DeleteAllFriendsList destroys them. AddFriendsList expects a UIGrid on this object and a
    /// UIDraggablePanel on its parent.
    /// </summary>
    public GameObject Grid;
    public GameObject FriendInfoPrefab;
	public UILabel staminaUse;
	public UITypeIcon recommendType;
	public UILabel label_ItemExplain;
	public GameObject Button_Start;
	public UILabel label_Difficulty;

	#region AutoGame
	/// <summary>
	/// Container for the consecutive-battle controls. Start activates it only when the tutorial
	/// history exists and the console value is above zero; otherwise Button_Start is shown instead.
	/// </summary>
	public GameObject autoBattle;
	public UISprite Sprite_button_auto;
	public UILabel auto_staminaUse;
	public GameObject Auto_ButtonStart;
    public GameObject Auto_ButtonStop;
    public UILabel autoBattle_Cost;
    /// <summary>
    /// Countdown display. UpdateAutoGameButton shows it while GameOption.enableAutoGame is true,
    /// and Coroutine_AutoStart writes 3, 2, 1 and 0 into label_timer.
    /// </summary>
    public GameObject timer;
    public UILabel label_timer;
    /// <summary>
    /// Activated together with start = true whenever a round start is launched, and deactivated on
    /// close or when the server rejects the round.
    /// </summary>
    public GameObject Blocker;

    /// <summary>
    /// True from the moment a start coroutine is launched. Click handlers return early while it is
    /// set. Start, close, OnMoveTeamSetting and a failed server response set it back to false.
    /// </summary>
    private bool start =false;
    #endregion
    private int m_stageIndex;

    /// <summary>
    /// Start reads m_stageIndex once to fill the panel, so assigning it after Start has run does
    /// not refresh the labels or icons.
    /// </summary>
    public int stageIndex
    { 
        get{ return m_stageIndex;}
        set{ m_stageIndex = value; }
    }

	public UICheckbox checkbox_Add_HP;
	public UILabel Label_Add_HP_Explain;
	public UILabel Label_Add_HP_Price;
	
	public UICheckbox checkbox_Add_Atk;
	public UILabel Label_Add_Atk_Explain;
	public UILabel Label_Add_Atk_Price;
	
	public UICheckbox checkbox_Add_Def;
	public UILabel Label_Add_Def_Explain;
	public UILabel Label_Add_Def_Price;
	
	public UICheckbox checkbox_Add_FriendTime;
	public UILabel Label_Add_FriendTime_Explain;
	public UILabel Label_Add_FriendTime_Price;

    /// <summary>
    /// Ids 1 to 4 of Table_RoundBuffInfoList rows ticked by the checkbox handlers, each kept at
    /// most once. CalacCost sums their prices, Coroutine_RoundStrart sends them as
    /// i_used_buff_list, and Read_BuffInfo copies them into StartLevel_Info.startSkillList.
    /// </summary>
    private List<int> buffList = new List<int>();

    /// <summary>
    /// Registers the panel, pushes OnClick_Button_Close onto the undo stack, and hooks
    /// onShowFinished so the auto-start logic runs only after ShowHidePanel reports that the panel
    /// is shown.
    /// </summary>
    void Awake()
    {
        PanelRoot.Register(this);

        UndoRoot.StackCommand(this, OnClick_Button_Close);

        GetComponent<ShowHidePanel>().onShowFinished = onShowFinished;
    }

    #region ShowHidePanel
    /// <summary>
    /// With auto-battle on, replays the checks of OnClick_Button_Auto without its confirmation
    /// dialog and restarts the countdown. Any failing check ends auto mode through
    /// Release_Button_Auto. With auto-battle off, a pending StartLevel_Info.autoStart request
    /// triggers one normal start and is then cleared.
    /// </summary>
    void onShowFinished()
    {
		if( GameOption.enableAutoGame == true)
		{
			// Drops any pending one-shot start request, since in this branch the countdown below
			// replaces it.
			StartLevel_Info.autoStart = false;

			if(AutoGameCost() == false)
			{
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.NotStartShortageGold"));
                // Turns auto mode off and shows the end notice, so a failed check stops the chain
                // of repeated rounds instead of leaving the flag set.
                Release_Button_Auto();
				return;
			}

			if( CalacCost() == false)
			{
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.NotStartShortageGold_BuffItem"));
                Release_Button_Auto();
				return;
			}

            // The stage is looked up by m_stageIndex, while the auto-battle cost above comes from
            // CurrentLevelInfo.StageID.
            StageManager.Stage stage = WorldMapManager.instance.FindStageInfoClearInfo(m_stageIndex);
            if (stage == null)
            {
                Release_Button_Auto();
                return;
            }

			// At least two free hero slots are required. For example, 50 slots with 49 heroes
			// gives a margin of 1, which refuses the start and offers the team-setting screen.
			int inventory_margin 		= (int)Player_Info.instance.HeroSlotCount - Player_Info.instance.HeroList.Count;
			if( inventory_margin < 2)
			{
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.NotStartShortageInven2"), OnMoveTeamSetting);
				Release_Button_Auto();
				return ;
			}

            // An active ContinuousBattle buff from either the shop list or the event list waives
            // the stamina check further down. Each loop stops at the first match.
            bool has_buff = false;
            foreach (BuffInfo info in Player_Info.instance.Buff_UI_Mgr.BuffShopList)
            {
                if (info.buff_type != BuffInfo.FunctionType.ContinuousBattle)
                    continue;
                if (!info.IsActive())
                    continue;

                has_buff = true;
                break;
            }

            foreach (BuffInfo info in Player_Info.instance.Buff_UI_Mgr.BuffEventList)
            {
                if (info.buff_type != BuffInfo.FunctionType.ContinuousBattle)
                    continue;
                if (!info.IsActive())
                    continue;

                has_buff = true;
                break;
            }

            if (!has_buff && Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission).Current < stage.stageInfo.UseStamina)
			{
				// For a stage costing more than 1 stamina, the gem price shown is the full cost.
				// At a cost of 1 or less it is the shortfall: cost 1 with 0 coins asks for 1 gem.
				// OnUseGem_InstedStamina itself compares the player's gems against the full
				// UseStamina.
				if( 1 < stage.stageInfo.UseStamina)
				{
					string message = string.Format(LocaleString.Find("Shop.StaminaShortageUseGem"),stage.stageInfo.UseStamina);
					PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage(message, (int)stage.stageInfo.UseStamina, OnUseGem_InstedStamina);
                    Release_Button_Auto();
				}
				else
				{
					int need_gem = (int)stage.stageInfo.UseStamina - Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission).Current;
					string message = string.Format(LocaleString.Find("Shop.StaminaShortageUseGem"),need_gem);
					PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage(message, need_gem, OnUseGem_InstedStamina);
                    Release_Button_Auto();
				}
				return;
			}

            // Started by name so that StopCoroutine("Coroutine_AutoStart") in Release_Button_Auto
            // and OnAutoRelese can cancel it during the countdown.
            StartCoroutine("Coroutine_AutoStart");

		}
		else
		{
			if( StartLevel_Info.autoStart == true)
			{
				OnClick_Button_Start();
				StartLevel_Info.autoStart = false;
			}
		}
    }
    #endregion

    #region UI Function
    /// <summary>
    /// Resets the per-open UI state (buff ticks, blocker, timer, start flag) before reading data.
    /// If the stage lookup fails, only the friend list is built and the stage-specific labels and
    /// icons keep their prefab values.
    /// </summary>
    void Start()
    {
        buffList.Clear();
        Blocker.SetActive(false);
        timer.SetActive(false);
        start = false;

        label_ItemExplain.text = string.Empty;
        checkbox_Add_HP.isChecked = false;
        checkbox_Add_Atk.isChecked = false;
        checkbox_Add_Def.isChecked = false;
        checkbox_Add_FriendTime.isChecked = false;

        autoBattle_Cost.text = "0";

        // Difficulties not listed here leave label_Difficulty unchanged.
        switch (Player_Info.instance.difficulty)
        {
            case eDificulty.eEasy:
                label_Difficulty.text = LocaleString.Find("Lobby.Difficulty_Easy");
                break;
            case eDificulty.eNormal:
                label_Difficulty.text = LocaleString.Find("Lobby.Difficulty_Normal");
                break;
            case eDificulty.eHard:
                label_Difficulty.text = LocaleString.Find("Lobby.Difficulty_Hard");
                break;
            case eDificulty.eSnow:
                label_Difficulty.text = LocaleString.Find("Lobby.Difficulty_Winter");
                break;
            case eDificulty.eFire:
                label_Difficulty.text = LocaleString.Find("Lobby.Difficulty_Fire");
                break;
            case eDificulty.eCity:
                label_Difficulty.text = LocaleString.Find("Lobby.Difficulty_City");
                break;
			case eDificulty.eEast:
				label_Difficulty.text = LocaleString.Find("Lobby.Difficulty_East");
				break;
			case eDificulty.eEgypt:
				label_Difficulty.text = LocaleString.Find("Lobby.Difficulty_Egypt");
				break;

            default:
                break;
        }

        StageManager.Stage stage = WorldMapManager.instance.FindStageInfoClearInfo(m_stageIndex);

        if (stage == null)
        {
            ReFreshFriendsList();
            return;
        }

		// Shows the stage as map index, a dot, then name; map 3 with name "Cave" gives "3.Cave".
		stageName.text = string.Format("{0}.{1}", stage.stageInfo.MapIndex, stage.stageInfo.Name);
		SetIcon((int)stage.stageInfo.StageAppearInfoIndex);

        // 연속 전투 활성화 체크
        EventManager eventManager = GameKernel.Document.GetClass<EventManager>();

        // Auto-battle cost is read from the record for CurrentLevelInfo.StageID. AutoGameCost and
        // OnStartGame use the same lookup.
        Stage_Info storageStageInfo = WorldMapManager.instance.FindRecordStageInfo(Player_Info.instance.CurrentLevelInfo.StageID);

        if (storageStageInfo != null)
        {
            // The "#,0" pattern groups thousands, so 12500 becomes "-12,500" with the current
            // culture's separator. Without a record the label keeps the "0" set above.
            autoBattle_Cost.text = "-" + string.Format("{0:#,0}", storageStageInfo.AutoCost.Value);
        }

        // 튜토리얼이 끝났는지 판단
        if (eventManager != null && !eventManager.HasHistory("EndTutorial"))
        {
            // Shown while the tutorial is unfinished. If EventManager is null, this branch is
            // skipped and the console value alone decides.
            autoBattle.SetActive(false);
            Button_Start.SetActive(true);
            staminaUse.text = "-" + stage.stageInfo.UseStamina.ToString();
        }
        else if (0f < ConsoleValue.Find("consecutivelyBattle"))
        {
            // Consecutive-battle controls appear only after the tutorial history exists and the
            // console value is above zero. The start button is hidden in this mode.
            autoBattle.SetActive(true);
            Auto_ButtonStart.SetActive(true);
            Auto_ButtonStop.SetActive(false);

            Button_Start.SetActive(false);
            auto_staminaUse.text = "-" + stage.stageInfo.UseStamina.ToString();

            // Brings the button sprite, start/stop buttons and timer in line with
            // GameOption.enableAutoGame, which can still be true from a previous round.
            UpdateAutoGameButton();
        }
        else
        {
            autoBattle.SetActive(false);
            Button_Start.SetActive(true);
            staminaUse.text = "-" + stage.stageInfo.UseStamina.ToString();
        }

        UpdateInfo();
        ReFreshFriendsList();
    }
	/// <summary>
	/// Sets the widget reference fields to null. The objects themselves are not destroyed here, and
	/// buffList, m_stageIndex and start are left as they are.
	/// </summary>
	void OnDestroy()
	{
        monsterIcon = null;

		stageName = null;
		
		Grid = null;
		
		FriendInfoPrefab = null;
		
		staminaUse= null;

		recommendType = null;	
		
		label_ItemExplain= null;
		
		Button_Start = null;

		label_Difficulty = null;

        autoBattle= null;

        Sprite_button_auto= null;

		auto_staminaUse= null;

		Auto_ButtonStart= null;

        Auto_ButtonStop = null;
				
        autoBattle_Cost = null;

        timer = null;

        label_timer = null;

        Blocker = null;

        checkbox_Add_HP = null;
		Label_Add_HP_Explain = null;
		Label_Add_HP_Price = null;
		
        checkbox_Add_Atk = null;
		Label_Add_Atk_Explain = null;
		Label_Add_Atk_Price = null;
		
        checkbox_Add_Def = null;
		Label_Add_Def_Explain = null;
		Label_Add_Def_Price = null;
		
        checkbox_Add_FriendTime = null;
		Label_Add_FriendTime_Explain = null;
		Label_Add_FriendTime_Price = null;
	}

    /// <summary>
    /// Ignored once a start is pending. Otherwise it ends auto mode, drops the chosen helper friend
    /// on both the community and player side, and hides the panel. It is also what the undo stack
    /// calls.
    /// </summary>
    void OnClick_Button_Close()
    {
        if (start == true)
            return;

        Release_Button_Auto();

        CommunityManager.instance.JoinFriend = null;
        Player_Info.instance.PartyFriend = null;

        start = false;
        Blocker.SetActive(false);
        PanelRoot.Hide(this);

    }

	/// <summary>
	/// Scans Table_Stage_Appear_Info for the record whose Index equals i_appearIndex, fills monster
	/// icons from its AppearList, sets the recommended-type icon, then stops at that first match.
	/// If no record matches, nothing on the panel changes.
	/// </summary>
	private void SetIcon(int i_appearIndex)
	{
		TableBase appearTable = GameDatabase.FindTable( "Table_Stage_Appear_Info");
		StageAppearInfo appearInfo = null;
		foreach ( IRecord recordinfo in appearTable.Values)
		{
			appearInfo = recordinfo as StageAppearInfo;

			if ((int)appearInfo.Index != i_appearIndex)
				continue;

			int monsterSlotCount = 0;

			foreach ( AppearInfo item in appearInfo.AppearList)
			{
				// Entries whose hero cannot be created are skipped and take no icon slot.
				HeroInfo heroInfo = Player_Info.instance.CreateHero_ByIndex((int)item.Index, 0);
				if (heroInfo == null)
					continue;

				// Only monster entries (AppearType 1) place icons. Reward entries and any other
				// type fall through the switch untouched.
				switch ((SlotType)(int)item.AppearType)
				{
				case SlotType.monster:  // monster
					// Once four monsters are placed, this continue moves on to the next appear
					// entry, so extra monsters are ignored rather than overflowing the icon array.
					if (monsterSlotCount >= 4)
						continue;
					
					monsterIcon[monsterSlotCount].GetComponent<UIHero_Icon>().heroInfo = heroInfo;
					monsterIcon[monsterSlotCount].SetActive(true);
					
					monsterSlotCount++;
					break;
				}
			}

			// Recommend types other than these four leave the type icon unchanged.
			switch (appearInfo.RecommendType)
			{
			case eRecommendType.Ice:
				recommendType.HeroType = Hero_Formula_Info.eType.Ice;
				break;
			case eRecommendType.Fire:
				recommendType.HeroType = Hero_Formula_Info.eType.Fire;
				break;
			case eRecommendType.Electric:
				recommendType.HeroType = Hero_Formula_Info.eType.Electric;
				break;
			case eRecommendType.Earth:
				recommendType.HeroType = Hero_Formula_Info.eType.Earth;
				break;
			}
			break;
		}
	}

	/// <summary>
	/// Rows 1, 2, 3 and 4 of Table_RoundBuffInfoList feed the HP, Atk, Def and FriendTime
	/// checkboxes. These are the same ids the click handlers put into buffList. A missing row
	/// leaves that checkbox's labels as they were.
	/// </summary>
	void UpdateInfo()
	{
		Record_RoundBuffInfo roundBuffInfo = GameDatabase.FindRecord("Table_RoundBuffInfoList", (int)1) as Record_RoundBuffInfo;
		
		if( roundBuffInfo != null)
		{				
			Label_Add_HP_Explain.text = LocaleString.Find(roundBuffInfo.NameKey);
			Label_Add_HP_Price.text = string.Format("{0:#,0}",roundBuffInfo.Price.Value);
		}

		roundBuffInfo = GameDatabase.FindRecord("Table_RoundBuffInfoList", 2) as Record_RoundBuffInfo;
		
		if( roundBuffInfo != null)
		{				
			Label_Add_Atk_Explain.text = LocaleString.Find(roundBuffInfo.NameKey);
			Label_Add_Atk_Price.text = string.Format("{0:#,0}",roundBuffInfo.Price.Value);
		}

		roundBuffInfo = GameDatabase.FindRecord("Table_RoundBuffInfoList", (int)3) as Record_RoundBuffInfo;
		
		if( roundBuffInfo != null)
		{				
			Label_Add_Def_Explain.text = LocaleString.Find(roundBuffInfo.NameKey);
			Label_Add_Def_Price.text = string.Format("{0:#,0}",roundBuffInfo.Price.Value);
		}

		roundBuffInfo = GameDatabase.FindRecord("Table_RoundBuffInfoList", (int)4) as Record_RoundBuffInfo;
		
		if( roundBuffInfo != null)
		{				
			Label_Add_FriendTime_Explain.text = LocaleString.Find(roundBuffInfo.NameKey);
			Label_Add_FriendTime_Price.text = string.Format("{0:#,0}",roundBuffInfo.Price.Value);
		}

	}

    /// <summary>
    /// Rebuilds the grid from scratch. Deleting first keeps rows from earlier calls from piling up.
    /// </summary>
    public void ReFreshFriendsList()
    {
        DeleteAllFriendsList();
        AddFriendsList();

    }
	/// <summary>
	/// Builds at most 10 rows in this order: one random sample hero, then level-sorted friends that
	/// are not in the join-time group, then friends with an active join tag sorted by
	/// JoinTimeComparer. The panel's widgetsAreStatic is switched off while rows are added and
	/// restored at the end.
	/// </summary>
	private void AddFriendsList()
	{
		UIPanel panel = NGUITools.FindInParents<UIPanel>( Grid);
		bool widgetsAreStatic = panel.widgetsAreStatic;
		panel.widgetsAreStatic = false;

        List<FriendInfo> enableFriendInfo = new List<FriendInfo>();
		// Only friends whose hero, hero record and hero description all exist go into the
		// level-sorted list.
		foreach ( FriendInfo friend in CommunityManager.instance.FriendInfoList.Values)
		{
            if (friend == null)
                continue;

            if (friend.m_HeroInfo == null)
                continue;
            
            if (friend.m_HeroInfo.recordHeroInfo == null )
                continue;

            if ( friend.m_HeroInfo.recordHeroInfo.HeroDescInfo == null)
                continue;

			enableFriendInfo.Add(friend);
		}
		
		enableFriendInfo.Sort(new HeroLevelComparer());

        // Collects join-tag entries with time remaining above zero. Friends with ID 0 are skipped;
        // the sample hero below also uses ID 0.
        List<friend_tag_info_v25> sortJoinTimeList = new List<friend_tag_info_v25>();
		foreach ( FriendInfo friend in CommunityManager.instance.FriendInfoList.Values)
		{
			if (friend == null)
				continue;

            if (friend.ID == 0)
                continue;

			if (friend.m_HeroInfo == null )
				continue;

            friend_tag_info_v25 friend_tag_info = CommunityManager.instance.FindFriendTagInfo(friend.ID, CommunityManager.E_TagType.join_friend);

            if (friend_tag_info == null)
                continue;

            if (friend_tag_info.remain_sec > 0)
            {
                sortJoinTimeList.Add(friend_tag_info);
            }
		}
        sortJoinTimeList.Sort(new JoinTimeComparer());

        List<FriendInfo> sortFriendList = new List<FriendInfo>();
        foreach (friend_tag_info_v25 friend_tag_info in sortJoinTimeList)
        {
            FriendInfo friendInfo = null;
            // Each tag is mapped back to its FriendInfo by friend_user_no. Tags with no matching
            // dictionary entry are dropped. This list does not go through the record and
            // description checks of the first list.
            if (CommunityManager.instance.FriendInfoList.TryGetValue(friend_tag_info.friend_user_no, out friendInfo))
            {
                sortFriendList.Add(friendInfo);
            }
        }

        int checkCount = 0;

        // 체험 영웅
        TableBase heroExampleTable = GameDatabase.FindTable("Table_Hero_Example");
        if (heroExampleTable != null)
        {
            // Random.Range with int bounds excludes the upper bound, so this picks a key from 1 to
            // Count, e.g. 1 to 5 for five rows. If the picked key has no record, the sample hero
            // is simply left out.
            int setIndex = UnityEngine.Random.Range(0, heroExampleTable.Values.Count) + 1;

            Record_Hero_Example record = GameDatabase.FindRecord("Table_Hero_Example", setIndex) as Record_Hero_Example;

            if (record != null)
            {
                CreateHeroDesc desc = new CreateHeroDesc();
                desc.Clear();
                desc.char_no = 0;
                desc.char_index = record.HeroIndex;
                desc.char_level = record.Level;
                desc.enchant_lv = (byte)record.Strengthen;

                HeroInfo heroInfo = Player_Info.instance.CreateHero(desc);

                if (heroInfo != null)
                {
                    // Summon and spirit class heroes get transcend step 5 before UpdateTranscend
                    // recalculates the hero.
                    if ((int)heroInfo.Class == (int)HeroInfo.eJob.SUMMON || (int)heroInfo.Class == (int)HeroInfo.eJob.SPIRIT)
                    {
                        heroInfo.transcend_Step = 5;
                    }

                    heroInfo.UpdateTranscend();

                    // Wraps the sample hero in a FriendInfo with ID 0, a localized name, fixed
                    // level 30 and the System platform, so the same row prefab can display it.
                    FriendInfo friendInfo = new FriendInfo();
                    friendInfo.ID = 0;
                    friendInfo.m_HeroInfo = heroInfo;
                    friendInfo.NicName = LocaleString.Find("Lobby.HeroExample.Name");
                    friendInfo.Lv = 30;
                    friendInfo.Flatform_Logined = FriendInfo.E_FlatformType.System;

                    // The sample hero counts toward the 10-row cap, leaving nine rows for real
                    // friends.
                    ++checkCount;

                    GameObject newObject = NGUITools.AddChild(Grid, FriendInfoPrefab);
                    UIHelperInfo helperInfo = newObject.GetComponent<UIHelperInfo>();
                    helperInfo.friendInfo = friendInfo;

                    newObject.SetActive(true);
                }
            }
        }

        foreach ( FriendInfo friendInfo in enableFriendInfo)
		{
			if (friendInfo.m_HeroInfo == null )
				continue;

            bool alreadyList = false;
            // A friend that also has an active join tag is matched by Platform_User_ID and skipped
            // here, so it appears only once, in the join-time group below.
            foreach (FriendInfo sortFriendInfo in sortFriendList )
            {
                if (friendInfo.Platform_User_ID.Equals(sortFriendInfo.Platform_User_ID))
                {
                    alreadyList = true;
                }
            }
            if (alreadyList)
                continue;

            // The cap is checked before incrementing: when checkCount reaches 10, no more rows are
            // added from this list.
            if (checkCount == 10)
                break;
            
            ++checkCount;

            GameObject newObject = NGUITools.AddChild(Grid, FriendInfoPrefab);
            UIHelperInfo helperInfo = newObject.GetComponent<UIHelperInfo>();
            helperInfo.friendInfo = friendInfo;

            newObject.SetActive(true);
		}

        foreach (FriendInfo friendInfo in sortFriendList)
        {
			if (friendInfo.m_HeroInfo == null )
				continue;

            // Shares checkCount with the list above, so join-time friends only get whatever rows
            // remain under the cap of 10.
            if (checkCount == 10)
                break;
            
            ++checkCount;

            GameObject newObject = NGUITools.AddChild(Grid, FriendInfoPrefab);
            UIHelperInfo helperInfo = newObject.GetComponent<UIHelperInfo>();
            helperInfo.friendInfo = friendInfo;

            newObject.SetActive(true);
        }

        // After all rows exist, the scroll view is reset to its start and the grid lays out the
        // new children.
        Grid.transform.parent.GetComponent<UIDraggablePanel>().ResetPosition();
        Grid.GetComponent<UIGrid>().Reposition();

		panel.Refresh();
		
		panel.widgetsAreStatic = widgetsAreStatic;
	}
    /// <summary>
    /// Destroys children from the last index down so GetChild indices stay valid while the loop
    /// runs. Using DestroyImmediate empties the grid before AddFriendsList adds new rows in the
    /// same call. An empty grid returns early without touching the panel.
    /// </summary>
    private void DeleteAllFriendsList()
    {
        int childCount = Grid.transform.childCount;

        if (childCount <= 0)
            return;

        UIPanel panel = NGUITools.FindInParents<UIPanel>(Grid);
        bool widgetsAreStatic = panel.widgetsAreStatic;
        panel.widgetsAreStatic = false;

        for (int i = childCount - 1; i >= 0; --i)
        {
            Transform child = Grid.transform.GetChild(i);

            if (child == null)
                continue;

            GameObject childObject = child.gameObject;

            if (childObject == null)
                continue;

            NGUITools.DestroyImmediate(childObject);
        }

        Grid.transform.DetachChildren();
        panel.widgetsAreStatic = widgetsAreStatic;
    }
    
    /// <summary>
    /// Asks each row's UIHelperInfo to reset its selection button, again walking from the last
    /// child to the first.
    /// </summary>
    public void ClearAllSelectFriendsList()
    {
        int childCount = Grid.transform.childCount;

        if (childCount <= 0)
            return;

        for (int i = childCount - 1; i >= 0; --i)
        {
            Transform child = Grid.transform.GetChild(i);

            if (child == null)
                continue;

            GameObject childObject = child.gameObject;

            if (childObject == null)
                continue;

            UIHelperInfo info = childObject.GetComponent<UIHelperInfo>();

            info.Update_Button_Clear();
        }
    }

	/// <summary>
	/// Checkbox callback for round buff 1. Ticking adds the id once and shows its description.
	/// Unticking removes it and clears the shared description label, even when another buff is
	/// still ticked. While a start is pending, changes are ignored and buffList stays as sent.
	/// </summary>
	void OnClick_AddHP(bool i_flag)
	{
		if (start == true)
			return;

		if( i_flag == true)
		{
            if (buffList.Contains(1) == false)
                buffList.Add(1);

			Record_RoundBuffInfo roundBuffInfo = GameDatabase.FindRecord("Table_RoundBuffInfoList", 1) as Record_RoundBuffInfo;

			if( roundBuffInfo != null)
			{
				label_ItemExplain.text = LocaleString.Find(roundBuffInfo.DescKey);
			}
		}
		else
		{
            if (buffList.Contains(1) == true)
                buffList.Remove(1);

			label_ItemExplain.text = string.Empty;
		}
	}
	
	/// <summary>
	/// Same pattern as OnClick_AddHP for round buff id 2.
	/// </summary>
	void OnClick_AddAtk(bool i_flag)
	{
		if (start == true)
			return;

		if( i_flag == true)
		{
            if (buffList.Contains(2) == false)
                buffList.Add(2);
            
			Record_RoundBuffInfo roundBuffInfo = GameDatabase.FindRecord("Table_RoundBuffInfoList", 2) as Record_RoundBuffInfo;
			
			if( roundBuffInfo != null)
			{
				label_ItemExplain.text = LocaleString.Find(roundBuffInfo.DescKey);
			}
		}
		else
		{
            if (buffList.Contains(2) == true)
                buffList.Remove(2);

			label_ItemExplain.text = string.Empty;
		}
	}
	
	/// <summary>
	/// Same pattern as OnClick_AddHP for round buff id 3.
	/// </summary>
	void OnClick_AddDef(bool i_flag)
	{
		if (start == true)
			return;

		if( i_flag == true)
		{
            if (buffList.Contains(3) == false)
                buffList.Add(3);
            
			Record_RoundBuffInfo roundBuffInfo = GameDatabase.FindRecord("Table_RoundBuffInfoList", 3) as Record_RoundBuffInfo;
			
			if( roundBuffInfo != null)
			{
				label_ItemExplain.text = LocaleString.Find(roundBuffInfo.DescKey);
			}
		}
		else
		{
            if (buffList.Contains(3) == true)
                buffList.Remove(3);

			label_ItemExplain.text = string.Empty;
		}
	}
	
	/// <summary>
	/// Round buff id 4 can only be ticked with a chosen helper friend. Without one, the box is
	/// unticked again, a message is shown, and the id is not added.
	/// </summary>
	void OnClick_AddFriendTime(bool i_flag)
	{
		if (start == true)
			return;

		if( i_flag == true)
		{
            if (CommunityManager.instance.JoinFriend == null)
            {
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.NotStartNotFriend"));
                checkbox_Add_FriendTime.isChecked = false;
                return;
            }

            if (buffList.Contains(4) == false)
                buffList.Add(4);
            
			Record_RoundBuffInfo roundBuffInfo = GameDatabase.FindRecord("Table_RoundBuffInfoList", 4) as Record_RoundBuffInfo;
			
			if( roundBuffInfo != null)
			{
				label_ItemExplain.text = LocaleString.Find(roundBuffInfo.DescKey);
			}
		}
		else
		{
            if (buffList.Contains(4) == true)
                buffList.Remove(4);

			label_ItemExplain.text = string.Empty;
		}
	}

	#region AutoGame
	/// <summary>
	/// Passes when the stage record's AutoCost is at most the player's gold, e.g. cost 3,000 with
	/// 2,999 gold fails. Returns false when the record for CurrentLevelInfo.StageID is missing.
	/// </summary>
	bool AutoGameCost()
    {
        Stage_Info stageRecord = WorldMapManager.instance.FindRecordStageInfo(Player_Info.instance.CurrentLevelInfo.StageID);
        if (stageRecord == null)
            return false;

        if ( stageRecord.AutoCost <= Player_Info.instance.Gold )
            return true;

        return false;
    }

    /// <summary>
    /// Sums the prices of every ticked round buff and compares the total with gold. Prices 500 and
    /// 1,000 need at least 1,500 gold. With no buffs ticked the sum is 0 and the check passes. Ids
    /// without a table row add nothing.
    /// </summary>
    bool CalacCost()
    {
        int setValue = 0;
        Record_RoundBuffInfo roundBuffInfo = null;
        foreach (int index in buffList)
        {
            roundBuffInfo = GameDatabase.FindRecord("Table_RoundBuffInfoList", index) as Record_RoundBuffInfo;
            if( roundBuffInfo != null)
            {
                setValue += (int)roundBuffInfo.Price;
            }
        }        
        
        if (Player_Info.instance.Gold >= setValue )
            return true;

        return false;
    }



	/// <summary>
	/// Acts only while auto mode is on, so failure paths can call it in manual mode without showing
	/// the end notice. It hides the auto-battle message, cancels the countdown, clears the flag and
	/// refreshes the buttons.
	/// </summary>
	void Release_Button_Auto()
	{
        if (GameOption.enableAutoGame == true)
        {
            PanelRoot.Hide<UIPanel_Message_AutoBattle>();
            PanelRoot.Show<UIPanel_Message_Notice_Top>().ShowLocaleString("Common.AutoBattleEnd.Msg");

            StopCoroutine("Coroutine_AutoStart");
            GameOption.enableAutoGame = false;
            UpdateAutoGameButton();
        }
    }

    /// <summary>
    /// Same steps as Release_Button_Auto, but run whether or not auto mode is on.
    /// </summary>
    public void OnAutoRelese()
    {
        PanelRoot.Hide<UIPanel_Message_AutoBattle>();
        PanelRoot.Show<UIPanel_Message_Notice_Top>().ShowLocaleString("Common.AutoBattleEnd.Msg");

        StopCoroutine("Coroutine_AutoStart");
        GameOption.enableAutoGame = false;
        UpdateAutoGameButton();
    }

    /// <summary>
    /// Toggles auto-battle. When it is on, this call turns it off. When it is off, the checks run
    /// in this order: buff scan, auto cost, buff gold, stage lookup, hero slots, stamina. On
    /// success a Yes/No dialog showing the auto cost leads to OnAutoGameStart. Failures here only
    /// show messages, since auto mode is not yet on. A failed TryLock(0.4f) makes the click do
    /// nothing.
    /// </summary>
    void OnClick_Button_Auto()
    {
        if (start == true)
            return;

        if (!UITouchBlocker.TryLock(0.4f))
            return;

        if (GameOption.enableAutoGame == true)
        {
            OnAutoRelese();
        }
        else
        {
            // 활성된 연속 전투 버프가 있는지 체크.
            // 1. 유료 보유 아이템
            // 2. 사용중인 이벤트 버프
            bool has_buff = false;
            foreach (BuffInfo info in Player_Info.instance.Buff_UI_Mgr.BuffShopList)
            {
                if (info.buff_type != BuffInfo.FunctionType.ContinuousBattle)
                    continue;
                if (!info.IsActive())
                    continue;

                has_buff = true;
                break;
            }

            foreach (BuffInfo info in Player_Info.instance.Buff_UI_Mgr.BuffEventList)
            {
                if (info.buff_type != BuffInfo.FunctionType.ContinuousBattle)
                    continue;
                if (!info.IsActive())
                    continue;

                has_buff = true;
                break;
            }

            if (AutoGameCost() == false)
            {
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.NotStartShortageGold"));
                return;
            }

            if (CalacCost() == false)
            {
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.NotStartShortageGold_BuffItem"));
                return;
            }

            StageManager.Stage stage = WorldMapManager.instance.FindStageInfoClearInfo(m_stageIndex);
            if (stage == null)
                return;

            int inventory_margin = (int)Player_Info.instance.HeroSlotCount - Player_Info.instance.HeroList.Count;
            if (inventory_margin < 2)
            {
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.NotStartShortageInven2"), OnMoveTeamSetting);
                return;
            }

            // Without a continuous-battle buff and with too little Mission coin, the gem offer
            // uses the same price rule as onShowFinished; otherwise the confirmation dialog
            // follows.
            if (!has_buff && Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission).Current < stage.stageInfo.UseStamina)
            {
                if (1 < stage.stageInfo.UseStamina)
                {
                    string message = string.Format(LocaleString.Find("Shop.StaminaShortageUseGem"), stage.stageInfo.UseStamina);
                    PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage(message, (int)stage.stageInfo.UseStamina, OnUseGem_InstedStamina);
                }
                else
                {
                    int need_gem = (int)stage.stageInfo.UseStamina - Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission).Current;
                    string message = string.Format(LocaleString.Find("Shop.StaminaShortageUseGem"), need_gem);
                    PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage(message, need_gem, OnUseGem_InstedStamina);
                }
                return;
            }
            else
            {
                Stage_Info record = WorldMapManager.instance.FindRecordStageInfo(Player_Info.instance.CurrentLevelInfo.StageID);
                if (record == null)
                    return;

                PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(string.Format(LocaleString.Find("Lobby.AutoGameStart_Check"), record.AutoCost.Value), OnAutoGameStart, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
            }
        }
    }

    /// <summary>
    /// Sets the flag before the countdown so the button shows its stop state and the timer while
    /// counting. onShowFinished later reads this flag to chain the next round.
    /// </summary>
    void OnAutoGameStart()
    {
        GameOption.enableAutoGame = true;
        UpdateAutoGameButton();

        StartCoroutine("Coroutine_AutoStart");
    }

    /// <summary>
    /// Shows the auto-battle message and counts 3, 2, 1, 0 with a sound, about one second apart. It
    /// then launches the round without repeating the start-button checks, which callers run
    /// beforehand. Stopping it by name before the last step means no round starts.
    /// </summary>
    IEnumerator Coroutine_AutoStart()
    {
        PanelRoot.Show<UIPanel_Message_AutoBattle>().ShowLocaleString("Common.AutoBattleStart.Msg");

        label_timer.text = "3";
        AudioManager.instance.PlayOneShot(2, "numbercount");
        yield return new WaitForSeconds(1.0f);

        label_timer.text = "2";
        AudioManager.instance.PlayOneShot(2, "numbercount");
        yield return new WaitForSeconds(1.0f);

        label_timer.text = "1";
        AudioManager.instance.PlayOneShot(2, "numbercount");
        yield return new WaitForSeconds(1.0f);

        label_timer.text = "0";
        AudioManager.instance.PlayOneShot(2, "numbercount");

        Blocker.SetActive(true);
        start = true;
        StartCoroutine(Coroutine_Start(false));
    }


    /// <summary>
    /// Mirrors GameOption.enableAutoGame: when it is true, the stop button and timer are visible;
    /// when false, the start button is.
    /// </summary>
    void UpdateAutoGameButton()
    {
        if (GameOption.enableAutoGame == true)
        {
            Sprite_button_auto.spriteName = "s2_btn_default_gr";
            Auto_ButtonStart.SetActive(false);
            Auto_ButtonStop.SetActive(true);
            timer.SetActive(true);
        }
        else
        {
            Sprite_button_auto.spriteName = "s2_btn_default_y";
            Auto_ButtonStart.SetActive(true);
            Auto_ButtonStop.SetActive(false);
            timer.SetActive(false);
        }
    }
    #endregion
    /// <summary>
    /// Manual start path. It checks buff gold, stage, hero slots and stamina, but not the auto
    /// cost. Each failure also ends auto mode, so a failure reached from onShowFinished's replay
    /// cannot leave the chain running.
    /// </summary>
    public void OnClick_Button_Start()
    {
        if (start == true)
            return;

		if( CalacCost() == false)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.NotStartShortageGold_BuffItem"));
			Release_Button_Auto();
			return;
		}
        
        // 하려는 스테이지 정보를 가져온다.   
        StageManager.Stage stage = WorldMapManager.instance.FindStageInfoClearInfo( m_stageIndex );
        if (stage == null)
        {
            Release_Button_Auto();
            return;
        }
        
		int inventory_margin 		= (int)Player_Info.instance.HeroSlotCount - Player_Info.instance.HeroList.Count;
		if( inventory_margin < 2)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.NotStartShortageInven2"), OnMoveTeamSetting);
			Release_Button_Auto();
			return ;
		}

        bool has_buff = false;
        foreach (BuffInfo info in Player_Info.instance.Buff_UI_Mgr.BuffShopList)
        {
            if (info.buff_type != BuffInfo.FunctionType.ContinuousBattle)
                continue;
            if (!info.IsActive())
                continue;

            has_buff = true;
            break;
        }

        foreach (BuffInfo info in Player_Info.instance.Buff_UI_Mgr.BuffEventList)
        {
            if (info.buff_type != BuffInfo.FunctionType.ContinuousBattle)
                continue;
            if (!info.IsActive())
                continue;

            has_buff = true;
            break;
        }

        if (!has_buff && Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission).Current < stage.stageInfo.UseStamina)
        {
            if (1 < stage.stageInfo.UseStamina)
            {
                string message = string.Format(LocaleString.Find("Shop.StaminaShortageUseGem"), stage.stageInfo.UseStamina);
                PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage(message, (int)stage.stageInfo.UseStamina, OnUseGem_InstedStamina);
                // Auto mode is ended before the player answers the gem dialog, so accepting it
                // starts a single round.
                Release_Button_Auto();
            }
            else
            {
                int need_gem = (int)stage.stageInfo.UseStamina - Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission).Current;
                string message = string.Format(LocaleString.Find("Shop.StaminaShortageUseGem"), need_gem);
                PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage(message, need_gem, OnUseGem_InstedStamina);
                Release_Button_Auto();
            }
            return;
        }

        // Blocker and start are set before the coroutine so no second click can launch another
        // request.
        Blocker.SetActive(true);
        start = true;
        StartCoroutine(Coroutine_Start(false));
    }
    
    /// <summary>
    /// Yes-callback of the gem dialog. It needs at least UseStamina gems: for example, a cost of 3
    /// with 2 gems offers the gem shop instead. On success the round starts with use_gemstone set
    /// to 1.
    /// </summary>
    void OnUseGem_InstedStamina()
    {
        StageManager.Stage stage = WorldMapManager.instance.FindStageInfoClearInfo(m_stageIndex);
        if (stage == null)
            return;

        int needGem = (int)stage.stageInfo.UseStamina;
        if ((long)Player_Info.instance.Gem < needGem)
        {
            PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
            return;
        }
        Blocker.SetActive(true);
        start = true;
        StartCoroutine(Coroutine_Start(true));
    }
    
    void OnOpenGemShop()
    {
        PanelRoot.Show<UIPanel_GemShop>();
    }

    void OnOpenBuyStamina()
    {
        ShopManager.instance.OnOpenBuyStamina();
    }

    /// <summary>
    /// Confirm-callback of the hero-slot message. It drops the chosen friend, hides this panel and
    /// opens team setting through the character-select scene's event receiver.
    /// </summary>
    void OnMoveTeamSetting()
    {
        CommunityManager.instance.JoinFriend = null;
        Player_Info.instance.PartyFriend = null;

        start = false;
        PanelRoot.Hide(this);
        SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().OnOpenTeamSetting();
    }

	/// <summary>
	/// Rebuilds StartLevel_Info.startSkillList from three sources. First come the ticked round-buff
	/// ids. Then buff_value_2 of shop Exp, Gold and CharacterStatusUp buffs. Then buff_value_1 of
	/// event Exp and Gold buffs. It reads the in-game buff manager, so it runs after
	/// RefreshInGameBuffInfo has applied the server's response.
	/// </summary>
	void Read_BuffInfo()
	{
		StartLevel_Info.startSkillList.Clear();
		
		foreach( int index in buffList)
		{
            StartLevel_Info.startSkillList.Add((SecureInt)index);
		}

        foreach (BuffInfo shopInfo in Player_Info.instance.Buff_InGame_Mgr.BuffShopList)
        {
            if (shopInfo.buff_type == BuffInfo.FunctionType.ExpPotion
                || shopInfo.buff_type == BuffInfo.FunctionType.GoldPotion
                || shopInfo.buff_type == BuffInfo.FunctionType.CharacterStatusUp)
            {
                StartLevel_Info.startSkillList.Add((SecureInt)shopInfo.buff_value_2);
            }
        }

        foreach (BuffInfo eventInfo in Player_Info.instance.Buff_InGame_Mgr.BuffEventList)
        {
            if (eventInfo.buff_type == BuffInfo.FunctionType.ExpPotion
                || eventInfo.buff_type == BuffInfo.FunctionType.GoldPotion)
            {
                StartLevel_Info.startSkillList.Add((SecureInt)eventInfo.buff_value_1);
            }
        }
	}

    /// <summary>
    /// Stores the gem flag and runs OnStartGame in the same frame. The coroutine itself ends at
    /// once; the network wait happens in the coroutine OnStartGame starts.
    /// </summary>
    IEnumerator Coroutine_Start(bool i_useGem)
    {
		StartLevel_Info.useGemStone = i_useGem;
        OnStartGame(i_useGem);
        yield break;
    }

    /// <summary>
    /// Clears the static start, end and reward state of any previous round, then records the stage
    /// and story index for the new one. The stage record comes from CurrentLevelInfo.StageID, not
    /// from m_stageIndex.
    /// </summary>
    public void OnStartGame(bool i_useGem)
    {
        Stage_Info stageInfo = WorldMapManager.instance.FindRecordStageInfo(Player_Info.instance.CurrentLevelInfo.StageID);

        StartLevel_Info.Clear();
        Reward_Info.instance.RewardItemList.Clear();
        EndLevel_Info.Clear();

        StartLevel_Info.recordStageInfo = stageInfo;

        StoryManager.instance.Clear();
        StoryManager.instance.StageIndex = Player_Info.instance.CurrentLevelInfo.StageID;

        // During the tutorial, auto skill is enabled only on a stage already cleared; after the
        // tutorial it is always enabled.
        if (!GameKernel.Document.GetClass<EventManager>().HasHistory("EndTutorial"))
        {
			StartLevel_Info.enableAutoSkill = WorldMapManager.instance.IsStageClear(Player_Info.instance.CurrentLevelInfo.StageID);
        }
        else
        {
            StartLevel_Info.enableAutoSkill = true;
        }

		// Snapshots user level, experience and completed quest count before the round starts.
		StartLevel_Info.preUserLV = Player_Info.instance.Lv;
		StartLevel_Info.preUserExp = Player_Info.instance.Exp;

		StartLevel_Info.preQuestCompleteCount = QuestManager.instance.QuestCompleteCount;

        // A stage costing more than 1 stamina counts as a boss level: cost 2 gives true and cost 1
        // gives false.
        if (1 < stageInfo.UseStamina)
            StartLevel_Info.bossLevel = true;
        else
            StartLevel_Info.bossLevel = false;

        // 라운드 시작
        StartCoroutine(Coroutine_RoundStrart(i_useGem));
    }

    /// <summary>
    /// Sends the round-start request and waits for the reply. The request carries a copy of the
    /// ticked buff ids, the gem flag, the difficulty as group number, the used characters, the
    /// tutorial flag and the continuation flag. On success it fills StartLevel_Info, syncs
    /// currencies, tags the helper friend and loads the "Level" scene.
    /// </summary>
    public IEnumerator Coroutine_RoundStrart(bool i_useGem)
    {
        // 사용할 보석의 처리 0 : 사용 안함/1 : 사용함 
        byte useGem = 0;
        if (i_useGem)
            useGem = 1;

        List<int> listStartSkill = new List<int>();
        foreach (int index in buffList)
        {
            listStartSkill.Add(index);
        }

        // Array copy of buffList taken before the request, so later checkbox changes cannot alter
        // what is sent.
        int[] buff_listField = listStartSkill.ToArray();

        WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        // The tutorial flag is read and reset before the request, so only this one request reports
        // it as a tutorial stage.
        bool isTutorialStage = WorldMapManager.instance.IsTutorialStage;
        WorldMapManager.instance.IsTutorialStage = false;

        CoroutineExention.Coroutine<o_game_round_start_v19> ar = CryptoFacade.EncryptCallServiceEx<o_game_round_start_v19, i_game_round_start_v18, Game>( webFacade
			, new CryptoFacade.serviceMethod<o_game_round_start_v19, i_game_round_start_v18>(webFacade.Service.P_GAME_ROUND_START)
			, new CryptoFacade.encryptServiceMethod(webFacade.Service.BeginSP_CALL_RAW_GAME)
			, new CryptoFacade.encryptServiceMethodEnd(webFacade.Service.EndSP_CALL_RAW_GAME)
            , new i_game_round_start_v18
            {
                i_user_no = Player_Info.instance.User_no,
                i_mission_index = Player_Info.instance.CurrentLevelInfo.StageID,
                i_used_buff_list = buff_listField,
                use_gemstone = useGem,
                i_group_no = (byte)Player_Info.instance.difficulty,
                i_used_char_list = Player_Info.instance.MakeUsedCharInfoList(true).ToArray(),
                i_is_tutorial = isTutorialStage ? (byte)1 : (byte)0,
				use_continuation_mode = GameOption.enableAutoGame ? (byte)1 : (byte)0,
            }
        );

        yield return ar.coroutine;

        o_game_round_start_v19 output = ar.Value;
        // Any nonzero result releases the blocker and start flag and ends auto mode. Stamina,
        // money and prerequisite-mission codes get their own messages; all other codes go to
        // RootScript.HandleLogicErrorWebService.
        if (output.o_result != 0)
        {
            Blocker.SetActive(false);
            start = false;

            Release_Button_Auto();

            switch ((uint)output.o_result)
            {
                case (uint)Error_Define.Core.Result.ERROR_SERVICE_LOGIC_SHORTAGE_USER_ENERGY:
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage( LocaleString.Find("Lobby.ShortageStamina"));
                    break;
                case (uint)Error_Define.Core.Result.ERROR_SERVICE_LOGIC_SHORTAGE_ENERGY_FOR_COUNT_QUEST:
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage( LocaleString.Find("Lobby.ShortageStamina"));
                    break;
                case (uint)Error_Define.Core.Result.ERROR_SERVICE_LOGIC_SHORTAGE_USER_MONEY:
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage( LocaleString.Find("Shop.GoldShortageBuyGoldShop"));
                    break;
                case (uint)Error_Define.Core.Result.ERROR_SERVICE_LOGIC_NOT_CLEAR_PREVIOUS_MISSION:
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage( LocaleString.Find("Lobby.PreMissionNotCleared"));
                    break;
                default:
                    yield return RootScript.HandleLogicErrorWebService<o_game_round_start_v19>(output);
                    break;
            }

            yield break;
        }

        // Applies the buffs and events the server reports as active before Read_BuffInfo copies
        // them into the start skill list.
        Player_Info.instance.RefreshInGameBuffInfo(output.o_active_buffs, output.o_active_events, output.o_clan_buffs);
		Read_BuffInfo();

        // 인게임으로 넘어가기 위한 변수로 파티 정보 셋팅
        Play_Hero_Info[] partyList = new Play_Hero_Info[4];
        
        // Stays an empty list when there are no supporters, so StartLevel_Info.deckHeroList
        // becomes an empty array rather than null.
        List<Play_Hero_Info> deckHeroList = new List<Play_Hero_Info>();

        SortedDictionary<int, Play_Hero_Info> sortedDeckHeroList = new SortedDictionary<int, Play_Hero_Info>();

        List<SecureInt> teamDeckBuffList = Player_Info.instance.CurrentTeamDeckEffectList_SkillIndex;

        // Party slots below eSupporters_1 are built with the team-deck effects and stored at the
        // array index equal to the slot's enum value.
        foreach (KeyValuePair<Player_Info.ePartySlot, HeroInfo> pair in Player_Info.instance.CurrentPartyList)
        {
			int heroSkill = Player_Info.instance.Buff_InGame_Mgr.GetEventHeroBuffSKill((int)pair.Value.index);
            int StatusBuffSkill = (int)Player_Info.instance.Buff_InGame_Mgr.FindShopBuffInfoValue(BuffInfo.FunctionType.CharacterStatusUp);
			Play_Hero_Info playHeroInfo = Builder_Play_Hero_Info.Build((int)pair.Value.index, pair.Value.lv, pair.Value.enchant_lv, pair.Value.transcend_Step, (int)pair.Value.exp, pair.Value.char_no, pair.Value.Runes(), heroSkill, teamDeckBuffList, Player_Info.instance.UserLvExtensionInfo.CurrentStatus, pair.Value.EssenceStempList, StatusBuffSkill, pair.Value.EquipItemInfoList );
            playHeroInfo.recordHeroInfo = pair.Value.recordHeroInfo;

            if( pair.Key < Player_Info.ePartySlot.eSupporters_1)
            {
                partyList[(int)pair.Key] = playHeroInfo;
            }
        }
        // Supporter slots are built without team-deck effects, capped at five, and keyed by slot
        // value so the sorted dictionary yields them in slot order.
        foreach (KeyValuePair<Player_Info.ePartySlot, HeroInfo> pair in Player_Info.instance.CurrentPartyList)
        {
            if (pair.Key >= Player_Info.ePartySlot.eSupporters_1 && sortedDeckHeroList.Count < 5)
            {
                int heroSkill = Player_Info.instance.Buff_InGame_Mgr.GetEventHeroBuffSKill((int)pair.Value.index);
                int StatusBuffSkill = (int)Player_Info.instance.Buff_InGame_Mgr.FindShopBuffInfoValue(BuffInfo.FunctionType.CharacterStatusUp);
                Play_Hero_Info playHeroInfo = Builder_Play_Hero_Info.Build((int)pair.Value.index, pair.Value.lv, pair.Value.enchant_lv, pair.Value.transcend_Step, (int)pair.Value.exp, pair.Value.char_no, pair.Value.Runes(), heroSkill, null, Player_Info.instance.UserLvExtensionInfo.CurrentStatus, pair.Value.EssenceStempList, StatusBuffSkill, pair.Value.EquipItemInfoList);
                playHeroInfo.recordHeroInfo = pair.Value.recordHeroInfo;

                sortedDeckHeroList.Add((int)pair.Key, playHeroInfo);
            }
        }
        if (0 < sortedDeckHeroList.Count)
        {
            deckHeroList = new List<Play_Hero_Info>(sortedDeckHeroList.Values);
        }

        // The helper friend's hero is built without team-deck effects, level-extension status or
        // status buff, and takes index 3 of the party array, replacing anything placed there
        // above.
        if (Player_Info.instance.PartyFriend != null)
        {
            int heroSkill = Player_Info.instance.Buff_InGame_Mgr.GetEventHeroBuffSKill((int)Player_Info.instance.PartyFriend.index);
			Play_Hero_Info playHeroInfo = Builder_Play_Hero_Info.Build((int)Player_Info.instance.PartyFriend.index, Player_Info.instance.PartyFriend.lv, Player_Info.instance.PartyFriend.enchant_lv, Player_Info.instance.PartyFriend.transcend_Step, (int)Player_Info.instance.PartyFriend.exp, Player_Info.instance.PartyFriend.char_no, Player_Info.instance.PartyFriend.Runes(), heroSkill, null, null,  Player_Info.instance.PartyFriend.EssenceStempList, null, Player_Info.instance.PartyFriend.EquipItemInfoList );
            playHeroInfo.recordHeroInfo = Player_Info.instance.PartyFriend.recordHeroInfo;
            partyList[3] = playHeroInfo;
        }


        StartLevel_Info.partyList = partyList;
        StartLevel_Info.deckHeroList = deckHeroList.ToArray();
        
        // Game number and start time come from the server reply and identify this round.
        StartLevel_Info.gameNo = output.o_game_no;
        StartLevel_Info.game_start_time = output.o_game_start_time;

		// Play coin, gold and gems are overwritten with the server's values, so the client matches
		// what the start actually charged.
		Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission).SetServerSyncInfo(output.o_remain_play_coin, output.o_passed_sec);

        Player_Info.instance.Gold = output.o_cur_money;
        Player_Info.instance.Gem = (uint)output.o_cur_gemstone;

        // Waits for the join-friend tag call to finish before the scene change.
        if (CommunityManager.instance.JoinFriend != null)
        {
            yield return StartCoroutine(CommunityManager.instance.Coroutine_P_FRIEND_TAG_CU(CommunityManager.instance.JoinFriend.ID, CommunityManager.E_TagType.join_friend, true));
        }
		
		// Sets the world-map flag and fades out into the "Level" scene.
		StartLevel_Info.worldmapOpenMode = true;
		SceneState_SelectChar.instance.FadeOutLoadLevel("Level");
    }

    /// <summary>
    /// Values of AppearInfo.AppearType as read by SetIcon, which places icons only for monster.
    /// </summary>
    enum SlotType : int
    {
        monster     = 1,
        reward      = 2,
    }
}
#endregion
