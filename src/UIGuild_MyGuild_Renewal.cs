/*
 * Drives the my-guild tab of the guild info panel. It fills the guild name, level, points, marks
 * and loyalty, the buff slots, status lines for tower, giant boss, siege and guild battle, and a
 * text board of notices and guild posts. Refresh runs the one-time fills and resets the board
 * radio, while Coroutine_RefreshGuildBoard builds the board text for the selected board. Update
 * polls GuildManager each frame to rebuild the board when it reports new items, requests siege
 * info at most once per five seconds, and rewrites the guild battle label. Most button handlers
 * hand off to other panels behind a short touch lock.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Text;

public class UIGuild_MyGuild_Renewal : UIPanel_Guild_Info.GuildTabFunction
{
    /// <summary>
    /// Set in Awake, so it points to the last instance that awoke.
    /// </summary>
    public static UIGuild_MyGuild_Renewal current;

    [System.Serializable]
    public class GUILD_BUFF_INFO
    {
        public GameObject m_Btn;
        public UISprite m_Icon;
        public UILabel m_Lv;
        BuffInfo m_BuffInfo;

        public BuffInfo BuffInfo 
        { 
            get
            {
                return m_BuffInfo;
            }
            set
            {
                m_BuffInfo = value;
                
                if (m_BuffInfo != null)
                {
                    m_Btn.SetActive(true);
                    m_Icon.spriteName = m_BuffInfo.sprite;
                    // The level is not stored on the buff; it is looked up from the buff type and
                    // its first value each time the slot is assigned.
                    m_Lv.text = "Lv." + GuildManager.instance.FindGuildBuffLevel(m_BuffInfo.buff_type, m_BuffInfo.buff_value_1);
                }
                else
                {
                    m_Btn.SetActive(false);
                }
            }
        }
    }

    [SerializeField]
    private UICheckbox[] m_Radio_GuildBoards;
    
    [SerializeField]
    private UIDraggablePanel2 m_DragPanel_GuildBoard;
    [SerializeField]
    private UIPanel m_Panel_GuildBoard;
    [SerializeField]
    private UIGrid m_Grid_GuildBoard;
    [SerializeField]
    private UILabel m_Label_Notice;
        
    [SerializeField]
    private UITextureFromAssetBundle m_GuildMark;
    [SerializeField]
    private UITextureFromAssetBundle m_GuildMarkBack;
    [SerializeField]
    private UILabel m_GuildLevel;
    [SerializeField]
    private UILabel m_GuildName;
    [SerializeField]
    private UILabel m_GuildPoint;    
    [SerializeField]
    private UILabel m_LoyaltyPoint;
    
    /// <summary>
    /// Filled in index order from the guild buff list; OnClick_GuildSkill_1 to _4 address the first
    /// four slots.
    /// </summary>
    [SerializeField]
    private GUILD_BUFF_INFO[] m_GuildBuffInfo;

    [SerializeField]
    private UIPanel_GuildSkill_Desc m_Panel_GuildBuffDesc;

    [SerializeField]
    private UILabel m_Label_GuildBoard;

    [SerializeField]
    private UILabel _Label_GuildDungeonFloor;      

    [SerializeField]
    private UILabel m_Label_GuildGiantBoss;

    [SerializeField]
    private UILabel m_Label_Guild_Siege;

    [SerializeField]
    private UILabel m_Label_GuildBattle;

    [SerializeField]
    private UISprite m_Sprite_GuildBattleBeta;

    /// <summary>
    /// SetRadio casts this enum to an int and uses it as the index into m_Radio_GuildBoards, so
    /// that array must be ordered All, UserBoard, GuildActivity.
    /// </summary>
    public enum eBOARD_INDEX
    {
        All,
        UserBoard,
        GuildActivity,
    }

    /// <summary>
    /// Remembers the last board built so Update can rebuild the same board when new items arrive.
    /// </summary>
    eBOARD_INDEX currentBoardIndex;

    // 성채공성전 옵저픽 추가 - Test
    public GameObject m_SiegeMode;

    /// <summary>
    /// Awake writes sprite names into entries 0 to 3, so the list needs at least four elements or
    /// the List indexer throws.
    /// </summary>
    public List<UITextureFromAssetBundle> m_textureList = new List<UITextureFromAssetBundle>();

    private void Awake()
    {
        current = this;

        m_textureList[0].spriteName = "btn_guildcon_tower";
        m_textureList[1].spriteName = "btn_guildcon_boss";
        m_textureList[2].spriteName = "btn_guildcon_fort";
        m_textureList[3].spriteName = "btn_guildcon_guildwar";

		// The beta marker is shown only when the console value equals exactly 1.
		int betaValue = (int)ConsoleValue.Find( "GuildBattleBeta" );
		m_Sprite_GuildBattleBeta.gameObject.SetActive( betaValue == 1 );
    }

    /// <summary>
    /// MinValue means the timer has not started yet; Update sets it on the first frame and then
    /// after each five-second check.
    /// </summary>
    private DateTime RefreshTime = DateTime.MinValue;
    //길드정보갱신은 처음에만 입니다. 그 아래 길드 게시판은 새로 갱신해 주어야 하구요.
    public override void Refresh()//정보값만 갖는다.
    {
        // RefreshGuildInfo returns early when there is no guild or no member entry for the player,
        // leaving those labels unchanged; the later steps run regardless.
        RefreshGuildInfo();
        // Each refresh resets the board selection to the first radio, the All board.
        m_Radio_GuildBoards[0].isChecked = true;
        RefreshGuildBuffInfo();
        Refresh_GuildContentInfo();
    }

    public override void SetActive(bool isActive)
    {
        gameObject.SetActive(isActive);
    }

    private void Start()
    {
        // Marks the current party group as the guild group when this tab starts.
        Player_Info.instance.CurrentModePartyGroup = Player_Info.ePartyGroup.eGroup_Guild;
        // 성채공성전 옵저픽 추가 - Test
        if ((int)ConsoleValue.Find("SiegeBattleOpen") == 0)
        {
            // Refresh_GuildContentInfo also writes this label, so whichever of the two runs later
            // decides the text that is shown.
            m_SiegeMode.GetComponent<UIButton>().isEnabled = false;
            m_Label_Guild_Siege.text = "Comming soon";
        }
    }
     

    private void Update()
    {
        // The flag is only read here, so every frame it stays true starts another rebuild of the
        // current board.
        if (GuildManager.instance.IsAddGuildBoardItem == true)
        {
            StartCoroutine(Coroutine_RefreshGuildBoard(this.currentBoardIndex));
        }

        // The first frame only starts the timer. After more than five seconds, siege info is
        // requested if its remaining time has run out, and the timer restarts whether or not a
        // request was sent.
        if (RefreshTime == DateTime.MinValue)
        {
            RefreshTime = DateTime.Now;
        }
        else if (RefreshTime.AddSeconds(5) < DateTime.Now)
        {
			//5초에 한번씩 갱신해주자.
			//반복해서 갱신되지 않도록 처리해주자.
			if (GuildManager.instance.GuildSiegeBattleInfo.stRemainTimeInfo.IsTimeOut() == true)
			{
				// This coroutine runs on this component, so it stops if the tab's GameObject is
				// deactivated.
				StartCoroutine( GuildManager.instance.Coroutine_CLAN_SIEGE_INFO_U() );
			}

            RefreshTime = DateTime.Now;
        }

        // The guild battle state text is rewritten every frame.
        m_Label_GuildBattle.text = GuildBattleInfo.GetGuildBattleStateName();
    }

    public void RefreshGuildBuffInfo()
    {
        // Every slot is cleared before it is filled, so slots beyond the buff count stay hidden.
        // For example, with 4 slots and 2 buffs, slots 2 and 3 end up null and hidden.
        for (int i = 0; i < m_GuildBuffInfo.Length; i++)
        {
            m_GuildBuffInfo[i].BuffInfo = null;

            if (i < GuildManager.instance.MyGuildInfo.guild_BuffList.Count)
                m_GuildBuffInfo[i].BuffInfo = GuildManager.instance.MyGuildInfo.guild_BuffList[i];
        }
    }

    public void Refresh_GuildContentInfo()
    {
        // 타워 확인
        int maxMissionId = 40000;
        // Finds the highest cleared mission index. The search starts from 40000, so an empty clear
        // list still yields a floor from that base.
        foreach (KeyValuePair<int, GuildDunseon_Clearinfo> item in GuildManager.instance.GuildDunseonClearinfo)
        {
            if (maxMissionId < item.Value.mission_index)
            {
                maxMissionId = item.Value.mission_index;
            }
        }
        // The shown floor is the floor of the highest cleared mission plus one. For example, if
        // FloorNumber returns 39 the label shows floor 40, and if it returns 40 the result is 41
        // and the cleared text is shown instead.
        int currentFloorNumber = Record_GuildDungeonReward_Info.FloorNumber(maxMissionId) + 1;
        if (currentFloorNumber > 40)
        {
            _Label_GuildDungeonFloor.text = string.Format(LocaleString.Find("Lobby.Guild.Tower.FloorClear"));
        }
        else
        {
            currentFloorNumber = Mathf.Min(currentFloorNumber, 40);
            _Label_GuildDungeonFloor.text = string.Format(LocaleString.Find("Lobby.Guild.Tower.Floor"), currentFloorNumber);
        }

        // 거대 몬스터 확인
        if (GuildManager.instance.GuildGiantBossInfo.IsClear == false)
        {
            m_Label_GuildGiantBoss.text = LocaleString.Find("Lobby.Guild.GuildGiantBoss.Appear");
        }
        else
        {
            m_Label_GuildGiantBoss.text = LocaleString.Find("Lobby.Guild.GuildGiantBoss.Clear");
        }

        // 공성전 확인
        m_Label_Guild_Siege.text = string.Empty;
        
        // Siege label order: when the castle belongs to the guild, the under-dungeon text is
        // shown. Otherwise, and only during siege time, a nonzero castle number gives the attack
        // text and zero gives the possible text. Outside siege time the label stays empty.
        if (GuildManager.instance.GuildSiegeBattleInfo.IsMyGuildCastle(GuildManager.instance.GuildSiegeBattleInfo.iCastleNo) == true)
        {
            m_Label_Guild_Siege.text = LocaleString.Find("Lobby.Guild.GuildContents.Siege.Comment.UnderDungeonOpen");
        }
        else
        {
            if (GuildManager.instance.GuildSiegeBattleInfo.IsSiegeTime() == true)
            {
                if (GuildManager.instance.GuildSiegeBattleInfo.iCastleNo != 0)
                {
                    m_Label_Guild_Siege.text = LocaleString.Find("Lobby.Guild.GuildContents.Siege.Comment.IsAttack");
                }
                else
                {
                    m_Label_Guild_Siege.text = LocaleString.Find("Lobby.Guild.GuildContents.Siege.Comment.Possible");
                }
            }
        }
    }

    public void SetRadio(eBOARD_INDEX index)
    {
        int iIndex = (int)index;
        // There is no range check; the enum value must be below the radio array length.
        m_Radio_GuildBoards[iIndex].isChecked = true;
    }

    public void OnRadio(eBOARD_INDEX eBoardIndex, bool isActive)
    {
        // Every case starts the same rebuild with its own index; isActive is not read here because
        // the callers already filter on it.
        switch (eBoardIndex)
        {
            case eBOARD_INDEX.All:
                StartCoroutine(Coroutine_RefreshGuildBoard(eBOARD_INDEX.All));
                break;
            case eBOARD_INDEX.GuildActivity:
                StartCoroutine(Coroutine_RefreshGuildBoard(eBOARD_INDEX.GuildActivity));
                break;
            case eBOARD_INDEX.UserBoard:
                StartCoroutine(Coroutine_RefreshGuildBoard(eBOARD_INDEX.UserBoard));
                break;
        }
    }

    public void OnRadio_All(bool isActive)
    {
        // Returning on false means only the radio being checked rebuilds the board.
        if (isActive == false)
            return;

        OnRadio(eBOARD_INDEX.All, isActive);
    }

    public void OnRadio_UserBoard(bool isActive)
    {
        if (isActive == false)
            return;

        OnRadio(eBOARD_INDEX.UserBoard, isActive);
    }

    public void OnRadio_GuildActivity(bool isActive)
    {
        if (isActive == false)
            return;

        OnRadio(eBOARD_INDEX.GuildActivity, isActive);
    }

    IEnumerator Coroutine_RefreshGuildBoard(eBOARD_INDEX boardIndex)
    {
        // Stored first so that Update can rebuild the same board later.
        currentBoardIndex = boardIndex;
        // The text is built in this order: the master dormancy warning, the formatted notice if
        // one exists, then the board items parsed for this index. The body finishes in one step;
        // the yield break only makes it a coroutine.
        StringBuilder sb = new StringBuilder();
        if (GuildManager.instance.IsMasterDormancy())
        {
            sb.Append(LocaleString.Find("Lobby.Guild.Comment.MasterDormancy"));
        }

        if (string.IsNullOrEmpty(GuildManager.instance.MyGuildInfo.notice_msg) == false)
        {
            sb.Append(string.Format(LocaleString.Find("Lobby.Guild.Comment.GuildNoticeFormat"), GuildManager.instance.MyGuildInfo.notice_msg));
        }
        sb.Append(GuildManager.instance.Parse_GuildBoardItem(boardIndex));
        m_Label_GuildBoard.text = sb.ToString();
        yield break;
    }

    //세부 정보 갖는다.
    public void RefreshGuildInfo()
    {
        GuildInfo info = GuildManager.instance.MyGuildInfo;
        if (info == null)
            return;

        GuildUserinfo user_info = GuildManager.instance.FindGuildUser( Player_Info.instance.User_no );
        if( user_info == null )
            return;

        m_GuildLevel.text = info.Lv.ToString();
        m_GuildName.text = info.guild_name;
        // Shows current/max points with group separators under the current culture; for example,
        // 12345 and 50000 give 12,345/50,000.
        m_GuildPoint.text = string.Format("{0:#,0}", info.guild_Point) + "/" + string.Format( "{0:#,0}", info.guild_Point_Max );
        m_LoyaltyPoint.text = string.Format( "{0:#,0}", user_info.loyalty );
        // The mark and background textures are named by their icon index numbers.
        m_GuildMark.spriteName = info.mark_icon_index.ToString();
        m_GuildMarkBack.spriteName = info.markBack_icon_index.ToString();
    }

	//정보확인
    void OnBtnClick_GuildDetailInfo()
    {
        // Opens the attendance reward panel and passes it the current guild info; this handler has
        // no touch lock.
        PanelRoot.Show<UIPanel_Guild_AttendanceReward>().GuildInfo = GuildManager.instance.MyGuildInfo;
    }

    //거대보스 
    void OnBtnClick_BigBoss()
    {
        // When TryLock returns false, the click is dropped.
        if (UITouchBlocker.TryLock(0.4f) == false)
            return;

        // Hides the guild panel before showing the giant boss panel.
        PanelRoot.Hide<UIPanel_Guild_Info>();
        PanelRoot.Show<UIPanel_GuildGiantBoss>();
    }

    void OnBtnClick_GuildTower()
    {
        if (UITouchBlocker.TryLock(0.4f) == false)
            return;

        // The tower opens through the character-select scene receiver and then the guild panel
        // hides; the battle handler below does not hide the panel.
        SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().OnOpenGuildDungeon();
        PanelRoot.Hide<UIPanel_Guild_Info>();
    }

    void OnBtnClick_GuildBattle()
    {
        if (UITouchBlocker.TryLock(0.4f) == false)
            return;

        SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().OnOpenGuildBattle();
    }

    // 성채공성전 옵저픽 추가 - Test
    void OnBtnClick_Siege()
    {
        if (UITouchBlocker.TryLock(0.4f) == false)
            return;

        SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().OnOpenSiegeBattle_CastleMap();
        PanelRoot.Hide<UIPanel_Guild_Info>();
    }

    void OnClick_GuildSkill(int index)
    {
        // Indices outside the slot array are ignored; an empty slot passes a null buffInfo to the
        // description panel.
        if (index < 0 || index >= m_GuildBuffInfo.Length)
            return;

        m_Panel_GuildBuffDesc.gameObject.SetActive(true);
        m_Panel_GuildBuffDesc.Index = index;
        m_Panel_GuildBuffDesc.buffInfo = m_GuildBuffInfo[index].BuffInfo;
    }

    void OnClick_GuildSkill_1()
    {
        OnClick_GuildSkill(0);
    }

    void OnClick_GuildSkill_2()
    {
        OnClick_GuildSkill(1);
    }

    void OnClick_GuildSkill_3()
    {
        OnClick_GuildSkill(2);
    }

    void OnClick_GuildSkill_4()
    {
        OnClick_GuildSkill(3);
    }
}
