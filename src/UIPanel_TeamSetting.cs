/*
 * Drives the team setting panel. It picks which stored party group is being edited and mirrors
 * that group's slots, leader skill and team deck effect into the UI. It also turns slot clicks
 * into insert, move, swap and remove requests on Player_Info. Two selectors coexist:
 * CurrentModePartyGroup is edited whenever CheckModeParty reports a mode screen open, and
 * CurrentPartyGroup is edited otherwise, while the monster group is checked first for both slot
 * refresh and selection. An edit starts with SelectHero, which enters select mode and shows arrows
 * on valid targets; then OnClickSlot's coroutine validates the change, Player_Info coroutines
 * store it, and exitEditMode redraws the slots and the inventory panel. Tab handlers share
 * m_selectHeroInfo, isSelectMode and the updating flag, and they redraw through
 * TeamSetting_Default.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GameKernel;

[UIPanelPrefab("Prefabs/UI/TeamSetting/Panel_TeamSetting", "Anchor_Center")]
public class UIPanel_TeamSetting : MonoBehaviour
{
    /// <summary>
    /// Radios for the first four hero groups and the monster group. SetRadioColliderState toggles
    /// exactly these five colliders during hero selection, and HasMonsterPartyLeader re-checks the
    /// monster radio to keep that tab shown.
    /// </summary>
    public UICheckbox Radio_Party1;
    public UICheckbox Radio_Party2;
    public UICheckbox Radio_Party3;
    public UICheckbox Radio_Party4;
    public UICheckbox Radio_PartyMonster;
    
    public GameObject Party2_Lock;
    public GameObject Party3_Lock;
    public GameObject Party4_Lock;
    
    /// <summary>
    /// Main party slot widgets, indexed directly by party slot value; the update and select code
    /// treats slot values up to eParty_2 as entries of this list.
    /// </summary>
    public List<PartySlotInfo> m_PartySlotInfoList = new List<PartySlotInfo>();
    /// <summary>
    /// Supporter slot widgets. Entry i stands for party slot 3 + i, and slot values from
    /// eSupporters_1 onward are mapped back to an entry by subtracting eSupporters_1.
    /// </summary>
    public List<SupporterSlotInfo> m_SupportersSlotInfoList = new List<SupporterSlotInfo>();

    /// <summary>
    /// Slot widgets for the monster group, filled by _UpdateMonsterPartySlotInfo and reset together
    /// with the hero lists in ClearSelectedHero.
    /// </summary>
    public List<PartySlotInfo> m_MonsterPartySlotInfoList = new List<PartySlotInfo>();
    
    public GameObject Deco_MonsterTab;
    public GameObject Button_Cancel;
	/// <summary>
	/// Effect object kept hidden until the show animation finishes, and hidden again as the hide
	/// animation begins.
	/// </summary>
	public GameObject fxObject;
    
    /// <summary>
    /// Show the displayed group's leader skill text and its first team deck effect; each falls back
    /// to the localized no-have text inside color tags.
    /// </summary>
    public UILabel label_leaderSkill_value;
    public UILabel label_teamDeckEffect_value;

    /// <summary>
    /// Roots of the hero and monster slot layouts; TeamSetting_Default and
    /// OnClick_Radio_PartyMonster each enable one root and disable the other.
    /// </summary>
    public GameObject HeroPartySettingsRoot;
    public GameObject MonsterPartySettingsRoot;
    
    //[dbg]TeamSetting
    public GameObject button_TeamSelect;
    /// <summary>
    /// Name of the group being edited, read from CurrentModePartyGroup in mode screens and from
    /// CurrentPartyGroup otherwise.
    /// </summary>
    public UILabel label_CustomParty;
    /// <summary>
    /// Dropdown opened by OnClick_TeamSettingOption. TeamSetting_Default flips its shown state, so
    /// Start forces it closed afterwards.
    /// </summary>
    public GameObject Team_DropDown;

    private bool isModeParty;
    public bool IsModeParty { get { return isModeParty; } }

    /// <summary>
    /// True from SelectHero until ClearSelectedHero; while set, slot clicks place the selected hero
    /// instead of opening the info popup.
    /// </summary>
    private bool isSelectMode;
    public bool IsSelectMode { get { return isSelectMode; } }

    /// <summary>
    /// Hero picked for placement. It is kept across tab switches, so TeamSetting_Default and the
    /// monster tab can select it again after redrawing the slots.
    /// </summary>
    private HeroInfo m_selectHeroInfo;
    public HeroInfo selectHeroInfo { get { return m_selectHeroInfo; } }

    /// <summary>
    /// Visible only in mode screens; Start gives it a different text when CheckModePartyIsBattle is
    /// true and hides it outside mode screens.
    /// </summary>
    public UILabel Label_NoChangeModeParty;

    private void Awake()
    {
        // Registers the panel so other code, and this class itself through PanelRoot.Get, can
        // reach it.
        PanelRoot.Register<UIPanel_TeamSetting>(this);

        // Binds the back action to exitTeamSetting, which refuses to close while the leader and
        // mode-group rules fail.
        UndoRoot.StackCommand(this, exitTeamSetting);

        // Starts hidden; the ShowHidePanel callbacks below turn it on after the show animation and
        // off when hiding starts.
        fxObject.SetActive(false);
        // Effect visibility is tied to the show and hide callbacks, so the effect appears only
        // once the panel is fully shown.
        GetComponent<ShowHidePanel>().onShowFinished = onShowFinished;
        GetComponent<ShowHidePanel>().onHideBegin = onHideBegin;

        // Remembers the hero group that was current when the panel opened; the monster group is
        // never stored as the previous group.
        if (Player_Info.instance.CurrentPartyGroup != Player_Info.ePartyGroup.eGroup_Monster)
        {
            Player_Info.instance.PrevPartyGroup = Player_Info.instance.CurrentPartyGroup;
        }
    }

    void OnDestroy()
    {
        fxObject = null;
    }

    private void onShowFinished()
    {
        fxObject.SetActive(true);
    }

    private void onHideBegin()
    {
        fxObject.SetActive(false);
    }

    #region back

    /// <summary>
    /// Back handler. It closes the panel through OnCloseTeamSetting only when three checks pass:
    /// the monster group, if current, has a leader; the current party has a leader; and the current
    /// group is not a mode group. Each failed check pushes this method back onto the undo stack, so
    /// the next back action runs the same checks again.
    /// </summary>
    private void exitTeamSetting()
    {
		// HasMonsterPartyLeader shows its own message when it fails, so this branch only re-stacks
		// the command.
		if (!PanelRoot.Get<UIPanel_TeamSetting>().HasMonsterPartyLeader())
        {
            UndoRoot.StackCommand(this, exitTeamSetting);

            return;
        }

        if (!Player_Info.instance.HasCurrentPartyLeader())
        {
            // A current party without a leader blocks closing and shows the need-leader message.
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.TeamSetting.NeedLeader");

            UndoRoot.StackCommand(this, exitTeamSetting);

            return;
        }

        //[dbg] mode parti에서 나갈때 하나라도 없다면 메시지
        if (CheckCurrentPartyGroupIsModeParty())
        {
            // The panel can't be closed while CurrentPartyGroup holds one of the groups matched
            // below; a message is shown and the back command is stacked again.
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.TeamSetting.ModePartyNoCeo"));
            UndoRoot.StackCommand(this, exitTeamSetting);

            return;
        }

        RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseTeamSetting();
    }

    //[dbg] mode party
    private bool CheckCurrentPartyGroupIsModeParty() 
    {
        // Compares the regular selector, CurrentPartyGroup, against five mode groups; the separate
        // CurrentModePartyGroup is not consulted here.
        if (Player_Info.instance.CurrentPartyGroup == Player_Info.ePartyGroup.eGroup_Arena
            || Player_Info.instance.CurrentPartyGroup == Player_Info.ePartyGroup.eGroup_Guild
            || Player_Info.instance.CurrentPartyGroup == Player_Info.ePartyGroup.eGroup_InfiniteWave
            || Player_Info.instance.CurrentPartyGroup == Player_Info.ePartyGroup.eGroup_Tower
            || Player_Info.instance.CurrentPartyGroup == Player_Info.ePartyGroup.eGroup_ArenaNet)
        {
            return true;
        }
        return false;
    }

    //[dbg]mode party battle
    private bool CheckModePartyIsBattle()
    {
        // Narrower than CheckModeParty. Only the arena, guild battle, tower and wave screens count
        // here, so the guild boss, dungeon, castle map, siege and networked arena screens get the
        // other notice text in Start.
        if (RootScript.Get<UIEventReceiver_SelectCharState>().IsArenaOpen
            || RootScript.Get<UIEventReceiver_SelectCharState>().IsGuildBattleOpen
            || RootScript.Get<UIEventReceiver_SelectCharState>().IsTowerOpen
            || RootScript.Get<UIEventReceiver_SelectCharState>().IsWaveOpen)
        {
            return true;
        }
        return false;
    }
    #endregion

    void Start()
	{
        //[dbg]TeamSetting mode party setting
        m_selectHeroInfo = null;
        // Mode screens edit CurrentModePartyGroup, so the label and later redraws read that
        // selector; other screens read CurrentPartyGroup.
        if (CheckModeParty())
        {
            label_CustomParty.text = Player_Info.instance.GetCurrentPartyName(Player_Info.instance.CurrentModePartyGroup);
            // Battle screens get a different localized notice from the other mode screens.
            if (CheckModePartyIsBattle())
            {
                Label_NoChangeModeParty.text = string.Format(LocaleString.Find("Lobby.TeamSetting.ThisMustPartyApply"));
            }
            else
            {
                Label_NoChangeModeParty.text = LocaleString.Find("Lobby.TeamSetting.ThisPartyApply");
            }

            //[dbg] mode party guild
            if (CheckModeParty_isGuild())
            {
                // Within mode screens, the team select button stays usable only for the guild
                // screens listed in CheckModeParty_isGuild.
                button_TeamSelect.GetComponent<UIButton>().isEnabled = true;
            }
            else
            {
                button_TeamSelect.GetComponent<UIButton>().isEnabled = false;
            }
        }
        else
        {
            label_CustomParty.text = Player_Info.instance.GetCurrentPartyName(Player_Info.instance.CurrentPartyGroup);
            Label_NoChangeModeParty.gameObject.SetActive(false);
        }

        // Redraws the slots and the inventory for the chosen group. It also flips the dropdown,
        // which the next line then forces off.
        TeamSetting_Default();

        //[dbg]TeamSetting dropdown
        Team_DropDown.SetActive(false);
	}

    //[dbg] mode party check
    public bool CheckModeParty() 
	{
		// True when any mode screen is open. Inside the branch the networked arena flag decides
		// alone: with IsArenaNetOpen set, the result is true only in ArenaNetLeague mode, even if
		// IsArenaOpen is also set. Example: arena and networked arena both open in a non-league
		// mode returns false.
		if (RootScript.Get<UIEventReceiver_SelectCharState>().IsArenaOpen
		|| RootScript.Get<UIEventReceiver_SelectCharState>().IsGuildBattleOpen
        || RootScript.Get<UIEventReceiver_SelectCharState>().IsGuildGiantBossOpen
        || RootScript.Get<UIEventReceiver_SelectCharState>().IsGuildDungeonOpen
        || RootScript.Get<UIEventReceiver_SelectCharState>().IsGuildCastleMapOpen
        || RootScript.Get<UIEventReceiver_SelectCharState>().IsSiegeBattleOpen
        || RootScript.Get<UIEventReceiver_SelectCharState>().IsTowerOpen
		|| RootScript.Get<UIEventReceiver_SelectCharState>().IsWaveOpen
        || RootScript.Get<UIEventReceiver_SelectCharState>().IsArenaNetOpen)
		{
            if (RootScript.Get<UIEventReceiver_SelectCharState>().IsArenaNetOpen)
            {
                if (ArenaNetManager.instance.Mode == ArenaNetManager.eMode.ArenaNetLeague)
                {
                    return true;
                }
                return false;
            }
            return true;
        }
		return false;
	}
    #region ModePartyGuild

    /// <summary>
    /// Subset of CheckModeParty covering four guild-related screens; Start and ClearSelectedHero
    /// use it to decide whether button_TeamSelect is enabled.
    /// </summary>
    public bool CheckModeParty_isGuild()
    {
        if (RootScript.Get<UIEventReceiver_SelectCharState>().IsGuildGiantBossOpen
        || RootScript.Get<UIEventReceiver_SelectCharState>().IsGuildDungeonOpen
        || RootScript.Get<UIEventReceiver_SelectCharState>().IsGuildCastleMapOpen
        || RootScript.Get<UIEventReceiver_SelectCharState>().IsSiegeBattleOpen
            )
        {
            return true;
        }
        return false;
    }

    #endregion

    #region Click_ToggleParty

    /// <summary>
    /// Each group tab handler follows the same steps. It takes the short touch lock, ignores clicks
    /// while the panel is hiding, and stays put if the monster tab lacks a leader. It then checks
    /// the level gate if there is one, stores the group into the mode or regular selector, updates
    /// the name label and redraws. A repeated click inside the lock time is dropped.
    /// </summary>
    private void OnClick_Radio_Party1()
    {
        // block to prevent concurrency
        if (!UITouchBlocker.TryLock(0.4f))
        {
            return;
        }
        // Clicks that arrive while the panel is being hidden are dropped, so the group is not
        // changed during closing.
        if (RootScript.Get<UIEventReceiver_SelectCharState>().IsTeamSettingPanelHiding)
        {
            return;
        }

        //monster탭에 리더가 없다면 그대로있기.
        if (!HasMonsterPartyLeader())
        {
            // Stays on the monster tab; HasMonsterPartyLeader has already shown the message and
            // re-checked the monster radio.
            return;
        }

        //[dbg]TeamSetting ModeParty || GroupParty
        if (CheckModeParty())
        {
            // Mode screens change only CurrentModePartyGroup, leaving CurrentPartyGroup and
            // PrevPartyGroup untouched.
            Player_Info.instance.CurrentModePartyGroup = Player_Info.ePartyGroup.eGroup_1;
            label_CustomParty.text = Player_Info.instance.GetCurrentPartyName(Player_Info.instance.CurrentModePartyGroup);
        }
        else
        {
            Player_Info.instance.CurrentPartyGroup = Player_Info.ePartyGroup.eGroup_1;
            label_CustomParty.text = Player_Info.instance.GetCurrentPartyName(Player_Info.instance.CurrentPartyGroup);
        }
        TeamSetting_Default();
    }
    
    private void OnClick_Radio_Party2()
    {
        // block to prevent concurrency
        if (!UITouchBlocker.TryLock(0.4f))
        {
            return;
        }
        if (RootScript.Get<UIEventReceiver_SelectCharState>().IsTeamSettingPanelHiding)
        {
            return;
        }

        //monster탭에 리더가 없다면 그대로있기.
        if (!HasMonsterPartyLeader())
        {
            return;
        }

        // Group 2 needs player level 10. At level 9 only the lock message appears; the current
        // group and the UI stay unchanged.
        if (Player_Info.instance.Lv < 10)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.TeamSetting.LockParty2");
        }
		else
		{
            //[dbg]TeamSetting ModeParty || GroupParty
            if (CheckModeParty())
            {
                Player_Info.instance.CurrentModePartyGroup = Player_Info.ePartyGroup.eGroup_2;
                label_CustomParty.text = Player_Info.instance.GetCurrentPartyName(Player_Info.instance.CurrentModePartyGroup);
            }
            else
            {
                Player_Info.instance.CurrentPartyGroup = Player_Info.ePartyGroup.eGroup_2;
                label_CustomParty.text = Player_Info.instance.GetCurrentPartyName(Player_Info.instance.CurrentPartyGroup);
            }
            TeamSetting_Default();
        }
    }
    
    private void OnClick_Radio_Party3()
    {
        // block to prevent concurrency
        if (!UITouchBlocker.TryLock(0.4f))
        {
            return;
        }
        if (RootScript.Get<UIEventReceiver_SelectCharState>().IsTeamSettingPanelHiding)
        {
            return;
        }

        //monster탭에 리더가 없다면 그대로있기.
        if (!HasMonsterPartyLeader())
        {
            return;
        }

        // Group 3 needs level 15 and is handled like group 2.
        if (Player_Info.instance.Lv < 15)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.TeamSetting.LockParty3");
        }
        else
        {
            //[dbg]TeamSetting ModeParty || GroupParty
            if (CheckModeParty())
            {
                Player_Info.instance.CurrentModePartyGroup = Player_Info.ePartyGroup.eGroup_3;
                label_CustomParty.text = Player_Info.instance.GetCurrentPartyName(Player_Info.instance.CurrentModePartyGroup);
            }
            else
            {
                Player_Info.instance.CurrentPartyGroup = Player_Info.ePartyGroup.eGroup_3;
                label_CustomParty.text = Player_Info.instance.GetCurrentPartyName(Player_Info.instance.CurrentPartyGroup);
            }
            TeamSetting_Default();
        }
    }
    
    private void OnClick_Radio_Party4()
    {
        // block to prevent concurrency
        if (!UITouchBlocker.TryLock(0.4f))
        {
            return;
        }
        if (RootScript.Get<UIEventReceiver_SelectCharState>().IsTeamSettingPanelHiding)
        {
            return;
        }

        //monster탭에 리더가 없다면 그대로있기.
        if (!HasMonsterPartyLeader())
        {
            return;
        }

        // Group 4 needs level 20 and follows the same mode or regular selector choice.
        if (Player_Info.instance.Lv < 20)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.TeamSetting.LockParty4");
        }
        else
        {
            //[dbg]TeamSetting ModeParty || GroupParty
            if (CheckModeParty())
            {
                Player_Info.instance.CurrentModePartyGroup = Player_Info.ePartyGroup.eGroup_4;
                label_CustomParty.text = Player_Info.instance.GetCurrentPartyName(Player_Info.instance.CurrentModePartyGroup);
            }
            else
            {
                Player_Info.instance.CurrentPartyGroup = Player_Info.ePartyGroup.eGroup_4;
                label_CustomParty.text = Player_Info.instance.GetCurrentPartyName(Player_Info.instance.CurrentPartyGroup);
            }
            TeamSetting_Default();
        }
    }

    private void OnClick_Radio_Party5()
    {
        // block to prevent concurrency
        if (!UITouchBlocker.TryLock(0.4f))
        {
            return;
        }
        if (RootScript.Get<UIEventReceiver_SelectCharState>().IsTeamSettingPanelHiding)
        {
            return;
        }

        //monster탭에 리더가 없다면 그대로있기.
        if (!HasMonsterPartyLeader())
        {
            return;
        }

        // Group 5 needs level 25; once that is met it goes to the mode or regular selector like
        // the lower groups.
        if (Player_Info.instance.Lv < 25)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.TeamSetting.LockParty5");
        }
        else
        {
            //[dbg]TeamSetting ModeParty || GroupParty
            if (CheckModeParty())
            {
                Player_Info.instance.CurrentModePartyGroup = Player_Info.ePartyGroup.eGroup_5;
                label_CustomParty.text = Player_Info.instance.GetCurrentPartyName(Player_Info.instance.CurrentModePartyGroup);
            }
            else
            {
                Player_Info.instance.CurrentPartyGroup = Player_Info.ePartyGroup.eGroup_5;
                label_CustomParty.text = Player_Info.instance.GetCurrentPartyName(Player_Info.instance.CurrentPartyGroup);
            }
            TeamSetting_Default();
        }
    }

    private void OnClick_Radio_Party6()
    {
        // block to prevent concurrency
        if (!UITouchBlocker.TryLock(0.4f))
        {
            return;
        }
        if (RootScript.Get<UIEventReceiver_SelectCharState>().IsTeamSettingPanelHiding)
        {
            return;
        }

        //monster탭에 리더가 없다면 그대로있기.
        if (!HasMonsterPartyLeader())
        {
            return;
        }

        // Group 6 needs level 30 and always writes CurrentPartyGroup, even in mode screens. The
        // redraw then still reads CurrentModePartyGroup in a mode screen, while the label reads
        // CurrentPartyGroup.
        if (Player_Info.instance.Lv < 30)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.TeamSetting.LockParty6");
        }
        else
        {
            Player_Info.instance.CurrentPartyGroup = Player_Info.ePartyGroup.eGroup_6;
            TeamSetting_Default();
            label_CustomParty.text = Player_Info.instance.GetCurrentPartyName(Player_Info.instance.CurrentPartyGroup);
        }
    }

    /// <summary>
    /// Monster tab: switches the visible root to the monster slots and makes eGroup_Monster
    /// current. Unlike the hero tabs, it takes no touch lock and runs no leader check.
    /// </summary>
    private void OnClick_Radio_PartyMonster()
    {
        if (RootScript.Get<UIEventReceiver_SelectCharState>().IsTeamSettingPanelHiding)
        {
            return;
        }

        //[dbg]TeamSetting
        HeroPartySettingsRoot.SetActive(false);
        MonsterPartySettingsRoot.SetActive(true);
        Player_Info.instance.CurrentPartyGroup = Player_Info.ePartyGroup.eGroup_Monster;

        // A hero picked before the switch stays selected, and its target arrows are recomputed
        // against the monster slots.
        if (m_selectHeroInfo != null)
        {
            UpdatePartySlotInfo();

            SelectHero(m_selectHeroInfo);
        }
        else
        {
            ClearSelectedHero();
            UpdatePartySlotInfo();

            // Without a selection, the inventory is filtered to eLessThanLevel3 and its choices
            // are cleared; TeamSetting_Default sets the filter back to eNone.
            PanelRoot.Get<UIPanel_Inventory>().CurrentFilterType = UIPanel_Inventory.eFilterType.eLessThanLevel3;

            PanelRoot.Get<UIPanel_Inventory>().ClearAllChoicedHeroList();
            PanelRoot.Get<UIPanel_Inventory>().UpdateStateHeroList();
        }
    }

    /// <summary>
    /// The guild groups have no level gate and follow the mode or regular selector like group 1;
    /// the two handlers below repeat this flow for eGroup_Guild1 and eGroup_Guild2.
    /// </summary>
    private void OnClick_Radio_Guild()
    {
        // block to prevent concurrency
        if (!UITouchBlocker.TryLock(0.4f))
        {
            return;
        }
        if (RootScript.Get<UIEventReceiver_SelectCharState>().IsTeamSettingPanelHiding)
        {
            return;
        }

        //monster탭에 리더가 없다면 그대로있기.
        if (!HasMonsterPartyLeader())
        {
            return;
        }

        //[dbg]TeamSetting ModeParty || GroupParty
        if (CheckModeParty())
        {
            Player_Info.instance.CurrentModePartyGroup = Player_Info.ePartyGroup.eGroup_Guild;
            label_CustomParty.text = Player_Info.instance.GetCurrentPartyName(Player_Info.instance.CurrentModePartyGroup);
        }
        else
        {
            Player_Info.instance.CurrentPartyGroup = Player_Info.ePartyGroup.eGroup_Guild;
            label_CustomParty.text = Player_Info.instance.GetCurrentPartyName(Player_Info.instance.CurrentPartyGroup);
        }
        TeamSetting_Default();
    }

    private void OnClick_Radio_Guild1()
    {
        // block to prevent concurrency
        if (!UITouchBlocker.TryLock(0.4f))
        {
            return;
        }
        if (RootScript.Get<UIEventReceiver_SelectCharState>().IsTeamSettingPanelHiding)
        {
            return;
        }

        //monster탭에 리더가 없다면 그대로있기.
        if (!HasMonsterPartyLeader())
        {
            return;
        }

        //[dbg]TeamSetting ModeParty || GroupParty
        if (CheckModeParty())
        {
            Player_Info.instance.CurrentModePartyGroup = Player_Info.ePartyGroup.eGroup_Guild1;
            label_CustomParty.text = Player_Info.instance.GetCurrentPartyName(Player_Info.instance.CurrentModePartyGroup);
        }
        else
        {
            Player_Info.instance.CurrentPartyGroup = Player_Info.ePartyGroup.eGroup_Guild1;
            label_CustomParty.text = Player_Info.instance.GetCurrentPartyName(Player_Info.instance.CurrentPartyGroup);
        }
        TeamSetting_Default();
    }

    private void OnClick_Radio_Guild2()
    {
        // block to prevent concurrency
        if (!UITouchBlocker.TryLock(0.4f))
        {
            return;
        }
        if (RootScript.Get<UIEventReceiver_SelectCharState>().IsTeamSettingPanelHiding)
        {
            return;
        }

        //monster탭에 리더가 없다면 그대로있기.
        if (!HasMonsterPartyLeader())
        {
            return;
        }

        //[dbg]TeamSetting ModeParty || GroupParty
        if (CheckModeParty())
        {
            Player_Info.instance.CurrentModePartyGroup = Player_Info.ePartyGroup.eGroup_Guild2;
            label_CustomParty.text = Player_Info.instance.GetCurrentPartyName(Player_Info.instance.CurrentModePartyGroup);
        }
        else
        {
            Player_Info.instance.CurrentPartyGroup = Player_Info.ePartyGroup.eGroup_Guild2;
            label_CustomParty.text = Player_Info.instance.GetCurrentPartyName(Player_Info.instance.CurrentPartyGroup);
        }
        TeamSetting_Default();
    }

    private void OnClick_Radio_Wave()
    {
        // block to prevent concurrency
        if (!UITouchBlocker.TryLock(0.4f))
        {
            return;
        }
        if (RootScript.Get<UIEventReceiver_SelectCharState>().IsTeamSettingPanelHiding)
        {
            return;
        }

        //monster탭에 리더가 없다면 그대로있기.
        if (!HasMonsterPartyLeader())
        {
            return;
        }

        // The wave group needs level 7 and, like group 6, always writes CurrentPartyGroup; it
        // redraws before setting the label.
        if (Player_Info.instance.Lv < 7)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.TeamSetting.LockPartyWave");
        }
        else
        {
            Player_Info.instance.CurrentPartyGroup = Player_Info.ePartyGroup.eGroup_InfiniteWave;
            TeamSetting_Default();
            label_CustomParty.text = Player_Info.instance.GetCurrentPartyName(Player_Info.instance.CurrentPartyGroup);
        }
    }

    private void OnClick_Radio_Tower()
    {
        // block to prevent concurrency
        if (!UITouchBlocker.TryLock(0.4f))
        {
            return;
        }
        if (RootScript.Get<UIEventReceiver_SelectCharState>().IsTeamSettingPanelHiding)
        {
            return;
        }

        //monster탭에 리더가 없다면 그대로있기.
        if (!HasMonsterPartyLeader())
        {
            return;
        }

        // The tower group needs level 9 and follows the mode or regular selector like groups 1 to
        // 5.
        if (Player_Info.instance.Lv < 9)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.TeamSetting.LockPartyTower");
        }
        else
        {
            //[dbg]TeamSetting ModeParty || GroupParty
            if (CheckModeParty())
            {
                Player_Info.instance.CurrentModePartyGroup = Player_Info.ePartyGroup.eGroup_Tower;
                label_CustomParty.text = Player_Info.instance.GetCurrentPartyName(Player_Info.instance.CurrentModePartyGroup);
            }
            else
            {
                Player_Info.instance.CurrentPartyGroup = Player_Info.ePartyGroup.eGroup_Tower;
                label_CustomParty.text = Player_Info.instance.GetCurrentPartyName(Player_Info.instance.CurrentPartyGroup);
            }
            TeamSetting_Default();
        }
    }

    private void OnClick_Radio_Arena()
    {
        // block to prevent concurrency
        if (!UITouchBlocker.TryLock(0.4f))
        {
            return;
        }
        if (RootScript.Get<UIEventReceiver_SelectCharState>().IsTeamSettingPanelHiding)
        {
            return;
        }

        //monster탭에 리더가 없다면 그대로있기.
        if (!HasMonsterPartyLeader())
        {
            return;
        }

        // The arena group has no level gate and always writes CurrentPartyGroup; the redraw runs
        // before the label update.
        Player_Info.instance.CurrentPartyGroup = Player_Info.ePartyGroup.eGroup_Arena;
        TeamSetting_Default();
        label_CustomParty.text = Player_Info.instance.GetCurrentPartyName(Player_Info.instance.CurrentPartyGroup);
    }

	private void OnClick_Radio_ArenaNet()
	{
		// block to prevent concurrency
		if (!UITouchBlocker.TryLock(0.4f))
		{
			return;
		}
		if (RootScript.Get<UIEventReceiver_SelectCharState>().IsTeamSettingPanelHiding)
		{
			return;
		}

        //monster 탭에 리더가 없다면 그대로있기.
        if (!HasMonsterPartyLeader())
        {
            return;
        }

        // The networked arena group is handled the same way as the arena group.
        Player_Info.instance.CurrentPartyGroup = Player_Info.ePartyGroup.eGroup_ArenaNet;
        TeamSetting_Default();
        label_CustomParty.text = Player_Info.instance.GetCurrentPartyName(Player_Info.instance.CurrentPartyGroup);
	}
    
    #endregion

    /// <summary>
    /// Returns false only when three things hold: the monster group is current, the inventory hero
    /// list is not empty, and the group has no leader. In that case it shows the need-leader
    /// message and keeps the monster radio checked. With an empty hero list it returns true, so the
    /// tab can be left without a leader; any other current group always yields true.
    /// </summary>
    public bool HasMonsterPartyLeader()
    {
        //[dbg]TeamSeeeting monsterParty에는 없을수도잇음
        if (Player_Info.instance.CurrentPartyGroup == Player_Info.ePartyGroup.eGroup_Monster && PanelRoot.Get<UIPanel_Inventory>().IsHeroListEmpty == false
            && Player_Info.instance.HasCurrentPartyLeader() == false)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.TeamSetting.NeedLeader");

            Radio_PartyMonster.isChecked = true;
            return false;
        }
        return true;
    }

    /// <summary>
    /// Re-runs the tab handler for the current group. Groups 1 to 4 and the monster group have
    /// cases, and any other group does nothing. When the monster screen is open, only the monster
    /// tab is refreshed, whatever group is current.
    /// </summary>
    private void UpdateTabState()
    {
        //몬스터탭오픈시 몬스터만 수정
        if (!SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().IsMonsterOpen)
        {
            switch (Player_Info.instance.CurrentPartyGroup)
            {
                case Player_Info.ePartyGroup.eGroup_1: OnClick_Radio_Party1(); break;
                case Player_Info.ePartyGroup.eGroup_2: OnClick_Radio_Party2(); break;
                case Player_Info.ePartyGroup.eGroup_3: OnClick_Radio_Party3(); break;
                case Player_Info.ePartyGroup.eGroup_4: OnClick_Radio_Party4(); break;
                case Player_Info.ePartyGroup.eGroup_Monster: OnClick_Radio_PartyMonster(); break;
            }
        }
        else
        {
            OnClick_Radio_PartyMonster();
        }
    }

    /// <summary>
    /// Redraws the slots from Player_Info for the active selector, checking the monster group
    /// first. Pass false to avoid starting the team deck coroutine again, as the auto-equip path
    /// does after it has just updated the deck.
    /// </summary>
    public void UpdatePartySlotInfo(bool i_findTeamDeck = true)
    {
        if (Player_Info.instance.CurrentPartyGroup == Player_Info.ePartyGroup.eGroup_Monster)
        {
            _UpdateMonsterPartySlotInfo(i_findTeamDeck);
        }
        else if (CheckModeParty()) 
        {
            _UpdateModePartySlotInfo(i_findTeamDeck);
        }
        else
        {
            _UpdatePartySlotInfo(i_findTeamDeck);
        }
    }

    /// <summary>
    /// Fills main slot i from CurrentModePartyGroup and supporter entry i from slot 3 + i, and
    /// hides every arrow. It then writes the leader skill label and the label for the first team
    /// deck effect.
    /// </summary>
    private void _UpdateModePartySlotInfo(bool i_findTeamDeck = true)
    {
        for (int i = 0; i < m_PartySlotInfoList.Count; ++i)
        {
            // An empty slot gets a null hero and IsEmpty set, and UpdateInfo then draws it from
            // those values.
            if (Player_Info.instance.FindParty(Player_Info.instance.CurrentModePartyGroup, (Player_Info.ePartySlot)i) != null)
            {
                m_PartySlotInfoList[i].partySlot.heroInfo = Player_Info.instance.FindParty(Player_Info.instance.CurrentModePartyGroup, (Player_Info.ePartySlot)i);
                m_PartySlotInfoList[i].partySlot.IsEmpty = false;
            }
            else
            {
                m_PartySlotInfoList[i].partySlot.heroInfo = null;
                m_PartySlotInfoList[i].partySlot.IsEmpty = true;
            }

            m_PartySlotInfoList[i].partySlot.UpdateInfo();
            // Arrows are hidden on every redraw; callers that keep a selection call SelectHero
            // afterwards to show them again.
            m_PartySlotInfoList[i].allow.SetActive(false);
        }

        for (int i = 0; i < m_SupportersSlotInfoList.Count; ++i)
        {
            Player_Info.ePartySlot slotIndex = (Player_Info.ePartySlot)(3 + i);

            // The return leaves the whole method. Once a supporter entry maps to eMax or beyond,
            // the leader skill and team deck labels below are not updated in that call.
            if ((int)Player_Info.ePartySlot.eMax <= (int)slotIndex)
            {
                return;
            }

            if (Player_Info.instance.FindParty(Player_Info.instance.CurrentModePartyGroup, slotIndex) != null)
            {
                m_SupportersSlotInfoList[i].supporterSlot.heroInfo = Player_Info.instance.FindParty(Player_Info.instance.CurrentModePartyGroup, slotIndex);
                m_SupportersSlotInfoList[i].supporterSlot.IsEmpty = false;
            }
            else
            {
                m_SupportersSlotInfoList[i].supporterSlot.heroInfo = null;
                m_SupportersSlotInfoList[i].supporterSlot.IsEmpty = true;
            }

            m_SupportersSlotInfoList[i].supporterSlot.UpdateInfo();
            m_SupportersSlotInfoList[i].allow.SetActive(false);
        }

        // Leader skill text comes from the leader's record. With no leader, or with a leader
        // record whose skill record is null, the no-have text is shown.
        HeroInfo heroLeader = Player_Info.instance.FindParty(Player_Info.instance.CurrentModePartyGroup, Player_Info.ePartySlot.eLeader);
        if (heroLeader != null)
        {
            if (heroLeader.recordHeroInfo.HeroLeaderSkill.recordSkillInfo != null)
                label_leaderSkill_value.text = heroLeader.recordHeroInfo.HeroLeaderSkill.recordSkillInfo.Description;
            else
                label_leaderSkill_value.text = "[ff0000]" + LocaleString.Find("Common.NoHave") + "[-]";
        }
        else
        {
            label_leaderSkill_value.text = "[ff0000]" + LocaleString.Find("Common.NoHave") + "[-]";
        }

        if (i_findTeamDeck)
        {
            // A started coroutine runs only up to its first yield before the code below reads the
            // effect list, so the label shows the list as it is at that point.
            StartCoroutine(Player_Info.instance.Coroutine_Update_Current_ModeTeamDeckEffect());
        }

        // Only the first entry of the list is shown. A null list, an empty list, or an index with
        // no Table_TeamDeckEffect_Info record all fall back to the no-have text.
        List<SecureInt> teamDeckEffectList = Player_Info.instance.GetTeamDeckEffectList(Player_Info.instance.CurrentModePartyGroup);
        if (teamDeckEffectList == null)
        {
            label_teamDeckEffect_value.text = "[ff0000]" + LocaleString.Find("Common.NoHave") + "[-]";
        }
        else if (teamDeckEffectList.Count == 0)
        {
            label_teamDeckEffect_value.text = "[ff0000]" + LocaleString.Find("Common.NoHave") + "[-]";
        }
        else
        {
            Record_TeamDeckEffect_Info info = GameDatabase.FindRecord("Table_TeamDeckEffect_Info", teamDeckEffectList[0]) as Record_TeamDeckEffect_Info;
            if (info == null)
            {
                label_teamDeckEffect_value.text = "[ff0000]" + LocaleString.Find("Common.NoHave") + "[-]";
            }
            else
            {
                label_teamDeckEffect_value.text = info.desc;
            }
        }
    }

    /// <summary>
    /// Same refresh as the mode variant, but it reads CurrentPartyGroup and starts the regular team
    /// deck coroutine.
    /// </summary>
    private void _UpdatePartySlotInfo(bool i_findTeamDeck = true)
    {
        for (int i = 0; i < m_PartySlotInfoList.Count; ++i)
        {
            if (Player_Info.instance.FindParty(Player_Info.instance.CurrentPartyGroup, (Player_Info.ePartySlot)i) != null)
            {
                m_PartySlotInfoList[i].partySlot.heroInfo = Player_Info.instance.FindParty(Player_Info.instance.CurrentPartyGroup, (Player_Info.ePartySlot)i);
                m_PartySlotInfoList[i].partySlot.IsEmpty = false;
            }
            else
            {
                m_PartySlotInfoList[i].partySlot.heroInfo = null;
                m_PartySlotInfoList[i].partySlot.IsEmpty = true;
            }

            m_PartySlotInfoList[i].partySlot.UpdateInfo();
            m_PartySlotInfoList[i].allow.SetActive(false);
        }

        for (int i = 0; i < m_SupportersSlotInfoList.Count; ++i)
        {
            Player_Info.ePartySlot slotIndex = (Player_Info.ePartySlot)(3 + i);

            // Same early return as in the mode variant: reaching eMax skips the label updates
            // below.
            if ((int)Player_Info.ePartySlot.eMax <= (int)slotIndex)
            {
                return;
            }

            if (Player_Info.instance.FindParty(Player_Info.instance.CurrentPartyGroup, slotIndex) != null)
            {
                m_SupportersSlotInfoList[i].supporterSlot.heroInfo = Player_Info.instance.FindParty(Player_Info.instance.CurrentPartyGroup, slotIndex);
                m_SupportersSlotInfoList[i].supporterSlot.IsEmpty = false;
            }
            else
            {
                m_SupportersSlotInfoList[i].supporterSlot.heroInfo = null;
                m_SupportersSlotInfoList[i].supporterSlot.IsEmpty = true;
            }

            m_SupportersSlotInfoList[i].supporterSlot.UpdateInfo();
            m_SupportersSlotInfoList[i].allow.SetActive(false);
        }

        HeroInfo heroLeader = Player_Info.instance.FindParty(Player_Info.instance.CurrentPartyGroup, Player_Info.ePartySlot.eLeader);
        if (heroLeader != null)
        {
            if (heroLeader.recordHeroInfo.HeroLeaderSkill.recordSkillInfo != null)
                label_leaderSkill_value.text = heroLeader.recordHeroInfo.HeroLeaderSkill.recordSkillInfo.Description;
            else
                label_leaderSkill_value.text = "[ff0000]" + LocaleString.Find("Common.NoHave") + "[-]";
        }
        else
        {
            label_leaderSkill_value.text = "[ff0000]" + LocaleString.Find("Common.NoHave") + "[-]";
        }

        if (i_findTeamDeck)
        {
            StartCoroutine(Player_Info.instance.Coroutine_Update_Current_TeamDeckEffect());
        }

        List<SecureInt> teamDeckEffectList = Player_Info.instance.GetTeamDeckEffectList(Player_Info.instance.CurrentPartyGroup);
        if (teamDeckEffectList == null)
        {
            label_teamDeckEffect_value.text = "[ff0000]" + LocaleString.Find("Common.NoHave") + "[-]";
        }
        else if (teamDeckEffectList.Count == 0)
        {
            label_teamDeckEffect_value.text = "[ff0000]" + LocaleString.Find("Common.NoHave") + "[-]";
        }
        else
        {
            Record_TeamDeckEffect_Info info = GameDatabase.FindRecord("Table_TeamDeckEffect_Info", teamDeckEffectList[0]) as Record_TeamDeckEffect_Info;
            if (info == null)
            {
                label_teamDeckEffect_value.text = "[ff0000]" + LocaleString.Find("Common.NoHave") + "[-]";
            }
            else
            {
                label_teamDeckEffect_value.text = info.desc;
            }
        }
    }

    /// <summary>
    /// The monster refresh touches only the monster slot list and leaves the leader skill and team
    /// deck labels as they were.
    /// </summary>
    private void _UpdateMonsterPartySlotInfo(bool i_findTeamDeck = true)
    {
        for (int i = 0; i < m_MonsterPartySlotInfoList.Count; ++i)
        {
            if (Player_Info.instance.FindParty(Player_Info.ePartyGroup.eGroup_Monster, (Player_Info.ePartySlot)i) != null)
            {
                m_MonsterPartySlotInfoList[i].partySlot.heroInfo = Player_Info.instance.FindParty(Player_Info.ePartyGroup.eGroup_Monster, (Player_Info.ePartySlot)i);
                m_MonsterPartySlotInfoList[i].partySlot.IsEmpty = false;
            }
            else
            {
                m_MonsterPartySlotInfoList[i].partySlot.heroInfo = null;
                m_MonsterPartySlotInfoList[i].partySlot.IsEmpty = true;
            }

            m_MonsterPartySlotInfoList[i].partySlot.UpdateInfo();
            m_MonsterPartySlotInfoList[i].allow.SetActive(false);
        }
    }

    /// <summary>
    /// Enters select mode for a hero; a null argument behaves like ClearSelectedHero. It disables
    /// the five group radios and the team select button while a placement is pending. It then shows
    /// arrows on valid targets for the monster, mode or regular selector, checked in that order.
    /// </summary>
    public void SelectHero(HeroInfo i_heroInfo)
    {
        if (i_heroInfo == null)
        {
            ClearSelectedHero();
            return;
        }

        m_selectHeroInfo = i_heroInfo;
        isSelectMode = true;

        SetRadioColliderState(false);

        Button_Cancel.SetActive(true);
        button_TeamSelect.GetComponent<UIButton>().isEnabled = false;
 
        if (Player_Info.instance.CurrentPartyGroup == Player_Info.ePartyGroup.eGroup_Monster)
        {
            _SelectMonster();
        }
        else if (CheckModeParty()) 
        {
            _SelectModeHero();
        }
        else 
        {
            _SelectHero();
        }
    }

    /// <summary>
    /// Covers only the four hero group radios and the monster radio; the other tab handlers are not
    /// affected.
    /// </summary>
    public void SetRadioColliderState(bool i_flag)
    {
        Radio_Party1.gameObject.GetComponent<BoxCollider>().enabled = i_flag;
        Radio_Party2.gameObject.GetComponent<BoxCollider>().enabled = i_flag;
        Radio_Party3.gameObject.GetComponent<BoxCollider>().enabled = i_flag;
        Radio_Party4.gameObject.GetComponent<BoxCollider>().enabled = i_flag;
        Radio_PartyMonster.gameObject.GetComponent<BoxCollider>().enabled = i_flag;
    }

    /// <summary>
    /// Shows placement arrows for the regular group. If the selected hero leads CurrentPartyGroup,
    /// only filled slots get arrows; any other hero gets arrows on every slot. The hero's own slot
    /// then loses its arrow.
    /// </summary>
    private void _SelectHero()
    {
        foreach (PartySlotInfo slotInfo in m_PartySlotInfoList)
        {
            if (Player_Info.instance.IsCurrentLeader(m_selectHeroInfo))
            {
                if (!slotInfo.partySlot.IsEmpty)
                {
                    slotInfo.allow.SetActive(true);
                    // Reset puts the arrow tween back to its start each time the arrow is shown.
                    slotInfo.allow.GetComponent<TweenPosition>().Reset();
                }
            }
            else
            {
                slotInfo.allow.SetActive(true);
                slotInfo.allow.GetComponent<TweenPosition>().Reset();
            }
        }
        
        foreach (SupporterSlotInfo slotInfo in m_SupportersSlotInfoList)
        {
            if (Player_Info.instance.IsCurrentLeader(m_selectHeroInfo))
            {
                if (!slotInfo.supporterSlot.IsEmpty)
                {
                    slotInfo.allow.SetActive(true);
                    slotInfo.allow.GetComponent<TweenPosition>().Reset();
                }
            }
            else
            {
                slotInfo.allow.SetActive(true);
                slotInfo.allow.GetComponent<TweenPosition>().Reset();
            }
        }
        
        // FindPartySlot gives -1 for a hero that is not in the group; then every arrow set above
        // stays visible.
        int currentSlotIndex = Player_Info.instance.FindPartySlot(Player_Info.instance.CurrentPartyGroup, m_selectHeroInfo);
        if (currentSlotIndex == -1)
        {
            return;
        }

        // Slots up to eParty_2 index the main list directly. Higher slots map to supporter entries
        // by subtracting eSupporters_1, so the second supporter slot gives entry 1.
        if ((int)Player_Info.ePartySlot.eParty_2 >= currentSlotIndex)
        {
            m_PartySlotInfoList[currentSlotIndex].allow.SetActive(false);
        }
        else
        {
            int supporterCurrentSlotIndex = currentSlotIndex - (int)Player_Info.ePartySlot.eSupporters_1;
            m_SupportersSlotInfoList[supporterCurrentSlotIndex].allow.SetActive(false);
        }
    }

    /// <summary>
    /// Mode variant of _SelectHero; it checks leadership and the hero's own slot against
    /// CurrentModePartyGroup.
    /// </summary>
    private void _SelectModeHero()
    {
        foreach (PartySlotInfo slotInfo in m_PartySlotInfoList)
        {
            if (Player_Info.instance.IsCurrentModeLeader(m_selectHeroInfo))
            {
                if (!slotInfo.partySlot.IsEmpty)
                {
                    slotInfo.allow.SetActive(true);
                    slotInfo.allow.GetComponent<TweenPosition>().Reset();
                }
            }
            else
            {
                slotInfo.allow.SetActive(true);
                slotInfo.allow.GetComponent<TweenPosition>().Reset();
            }
        }

        foreach (SupporterSlotInfo slotInfo in m_SupportersSlotInfoList)
        {
            if (Player_Info.instance.IsCurrentModeLeader(m_selectHeroInfo))
            {
                if (!slotInfo.supporterSlot.IsEmpty)
                {
                    slotInfo.allow.SetActive(true);
                    slotInfo.allow.GetComponent<TweenPosition>().Reset();
                }
            }
            else
            {
                slotInfo.allow.SetActive(true);
                slotInfo.allow.GetComponent<TweenPosition>().Reset();
            }
        }

        int currentSlotIndex = Player_Info.instance.FindPartySlot(Player_Info.instance.CurrentModePartyGroup, m_selectHeroInfo);
        if (currentSlotIndex == -1)
        {
            return;
        }

        if ((int)Player_Info.ePartySlot.eParty_2 >= currentSlotIndex)
        {
            m_PartySlotInfoList[currentSlotIndex].allow.SetActive(false);
        }
        else
        {
            int supporterCurrentSlotIndex = currentSlotIndex - (int)Player_Info.ePartySlot.eSupporters_1;
            m_SupportersSlotInfoList[supporterCurrentSlotIndex].allow.SetActive(false);
        }
    }

    /// <summary>
    /// Monster variant. Leadership is checked with IsCurrentLeader against the current group, which
    /// is the monster group here, and the hero's own slot keeps its arrow.
    /// </summary>
    private void _SelectMonster()
    {
        foreach (PartySlotInfo slotInfo in m_MonsterPartySlotInfoList)
        {
            if (Player_Info.instance.IsCurrentLeader(m_selectHeroInfo))
            {
                if (!slotInfo.partySlot.IsEmpty)
                {
                    slotInfo.allow.SetActive(true);
                    slotInfo.allow.GetComponent<TweenPosition>().Reset();
                }
            }
            else
            {
                slotInfo.allow.SetActive(true);
                slotInfo.allow.GetComponent<TweenPosition>().Reset();
            }
        }
    }

    /// <summary>
    /// Leaves select mode: clears the hero, re-enables the five radios, hides the cancel button,
    /// and resets and hides the arrows on all three slot lists.
    /// </summary>
    public void ClearSelectedHero()
    {
        m_selectHeroInfo = null;
        isSelectMode = false;

        SetRadioColliderState(true);

        Button_Cancel.SetActive(false);

        foreach (PartySlotInfo slotInfo in m_PartySlotInfoList)
        {
            // Resetting before hiding leaves each tween at its start, ready for the next
            // SelectHero.
            slotInfo.allow.GetComponent<TweenPosition>().Reset();
            slotInfo.allow.SetActive(false);
        }
        
        foreach (SupporterSlotInfo slotInfo in m_SupportersSlotInfoList)
        {
            slotInfo.allow.GetComponent<TweenPosition>().Reset();
            slotInfo.allow.SetActive(false);
        }

        foreach (PartySlotInfo slotInfo in m_MonsterPartySlotInfoList)
        {
            slotInfo.allow.GetComponent<TweenPosition>().Reset();
            slotInfo.allow.SetActive(false);
        }

        //[dbg] modeparty 활성화 비활성화
        if (CheckModeParty()) 
        {
            // In mode screens the button follows the same guild rule as in Start; outside mode
            // screens it is always enabled.
            if (CheckModeParty_isGuild())
            {
                button_TeamSelect.GetComponent<UIButton>().isEnabled = true;
            }
            else
            {
                button_TeamSelect.GetComponent<UIButton>().isEnabled = false;
            }
        }
        else
        {
            button_TeamSelect.GetComponent<UIButton>().isEnabled = true;
        }
    }

    /// <summary>
    /// Set while a set or move coroutine is storing a change. OnClickSlot ignores clicks during
    /// that time, so two stores cannot overlap.
    /// </summary>
    private bool updating;
    public void OnClickSlot(HeroInfo i_heroInfo, int i_iSlotIndex)
    {
        if (updating)
            return;

        StartCoroutine(Coroutine_ClickSlot(i_heroInfo, i_iSlotIndex));
    }

    /// <summary>
    /// Outside select mode, a click on a filled slot opens the hero info popup and a click on an
    /// empty slot is ignored. In select mode it finds the hero in the clicked slot and the selected
    /// hero's current slot, and rejects a no-op or a matching-index conflict. It then opens the
    /// change popup for an occupied target, inserts a hero not yet in the party, or moves a party
    /// member into the empty slot.
    /// </summary>
    private IEnumerator Coroutine_ClickSlot(HeroInfo i_heroInfo, int i_iSlotIndex)
    {
        if (!isSelectMode)
        {
            //[dbg]TeamSetting 빈곳에 삽입하려했을때?
            if (i_heroInfo == null)
            {
                yield break;
            }
            PanelRoot.Show<UIPanel_HeroInfo_Popup>().heroInfo = i_heroInfo;

            yield break;
        }

        HeroInfo newHero = m_selectHeroInfo;
        HeroInfo oldHero = null;
        int newHeroSlotIndex = 0;

        // Both lookups use the active selector; the slot lookup returns -1 for a hero outside the
        // party, a case handled further down.
        if (CheckModeParty())
        {
            oldHero = Player_Info.instance.FindCurrentModeParty((Player_Info.ePartySlot)i_iSlotIndex);
            newHeroSlotIndex = Player_Info.instance.FindCurrentModePartySlot(newHero);
        }
        else
        {
            oldHero = Player_Info.instance.FindCurrentParty((Player_Info.ePartySlot)i_iSlotIndex);
            newHeroSlotIndex = Player_Info.instance.FindCurrentPartySlot(newHero);
        }

        // Clicking the selected hero's own slot just ends the selection.
        if (oldHero == newHero)
        {
            ClearSelectedHero();
            PanelRoot.Get<UIPanel_Inventory>().ClearAllChoicedHeroList();
            yield break;
        }

        // Builds a trial copy of the party in slot order, with eight entries from eLeader through
        // eSupporters_5, so the change can be checked before anything is stored.
        List<HeroInfo> listParty = new List<HeroInfo>();
        if (CheckModeParty())
        {
            listParty.Add(Player_Info.instance.FindCurrentModeParty((Player_Info.ePartySlot)Player_Info.ePartySlot.eLeader));
            listParty.Add(Player_Info.instance.FindCurrentModeParty((Player_Info.ePartySlot)Player_Info.ePartySlot.eParty_1));
            listParty.Add(Player_Info.instance.FindCurrentModeParty((Player_Info.ePartySlot)Player_Info.ePartySlot.eParty_2));
            listParty.Add(Player_Info.instance.FindCurrentModeParty((Player_Info.ePartySlot)Player_Info.ePartySlot.eSupporters_1));
            listParty.Add(Player_Info.instance.FindCurrentModeParty((Player_Info.ePartySlot)Player_Info.ePartySlot.eSupporters_2));
            listParty.Add(Player_Info.instance.FindCurrentModeParty((Player_Info.ePartySlot)Player_Info.ePartySlot.eSupporters_3));
            listParty.Add(Player_Info.instance.FindCurrentModeParty((Player_Info.ePartySlot)Player_Info.ePartySlot.eSupporters_4));
            listParty.Add(Player_Info.instance.FindCurrentModeParty((Player_Info.ePartySlot)Player_Info.ePartySlot.eSupporters_5));
        }
        else
        {
            listParty.Add(Player_Info.instance.FindCurrentParty((Player_Info.ePartySlot)Player_Info.ePartySlot.eLeader));
            listParty.Add(Player_Info.instance.FindCurrentParty((Player_Info.ePartySlot)Player_Info.ePartySlot.eParty_1));
            listParty.Add(Player_Info.instance.FindCurrentParty((Player_Info.ePartySlot)Player_Info.ePartySlot.eParty_2));
            listParty.Add(Player_Info.instance.FindCurrentParty((Player_Info.ePartySlot)Player_Info.ePartySlot.eSupporters_1));
            listParty.Add(Player_Info.instance.FindCurrentParty((Player_Info.ePartySlot)Player_Info.ePartySlot.eSupporters_2));
            listParty.Add(Player_Info.instance.FindCurrentParty((Player_Info.ePartySlot)Player_Info.ePartySlot.eSupporters_3));
            listParty.Add(Player_Info.instance.FindCurrentParty((Player_Info.ePartySlot)Player_Info.ePartySlot.eSupporters_4));
            listParty.Add(Player_Info.instance.FindCurrentParty((Player_Info.ePartySlot)Player_Info.ePartySlot.eSupporters_5));
        }
        
        // Applies the change to the copy. The selected hero goes to the clicked slot, and if it
        // was already in the party, the clicked slot's previous hero takes its old slot. Example:
        // a hero in slot 4 dropped onto slot 1, which holds B, gives slot 1 the hero and slot 4 B.
        listParty[i_iSlotIndex] = newHero;
        if (newHeroSlotIndex != -1)
            listParty[newHeroSlotIndex] = oldHero;

        // 중복 계급검사
        for (int i = 0; i < (int)Player_Info.ePartySlot.eMax; ++i)
        {
            // Conflict check over the trial party; the monster group skips it entirely. Two
            // different heroes that match on both index % 10000 and index / 1000000 cancel the
            // change. Example: 1230042 and 1990042 both give 42 and 1, so the selection is cleared
            // and an error is shown. The loops run to eMax and expect one list entry per slot.
            if (Player_Info.instance.CurrentPartyGroup == Player_Info.ePartyGroup.eGroup_Monster) break;

            HeroInfo srcHero = listParty[i];
            if (srcHero == null)
            {
                continue;
            }
            
            for (int j = 0; j < (int)Player_Info.ePartySlot.eMax; ++j)
            {
                HeroInfo destHero = listParty[j];
                if (destHero == null)
                {
                    continue;
                }

                if (srcHero == destHero)
                {
                    continue;
                }

                if (srcHero.index % 10000 == destHero.index % 10000
                    && srcHero.index / 1000000 == destHero.index / 1000000)
                {
                    ClearSelectedHero();
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.TeamSetting.JoinParty.Error");
                    yield break;
                }
            }
        }

        // The trial copy is only needed for the check and is emptied here.
        listParty.Clear();

        // An occupied target is handed to the change popup together with the clicked slot, the
        // hero there and the selected hero. Nothing is stored on this path, and updating stays
        // false.
        if (oldHero != null)
        {
            UIPanel_ChangePopup panelChangePopup = PanelRoot.Show<UIPanel_ChangePopup>();
            panelChangePopup.Src_SlotIndex = i_iSlotIndex;
            panelChangePopup.src_heroInfo = oldHero;
            panelChangePopup.dest_heroInfo = newHero;
            yield break;
        }
        
        // Blocks further slot clicks until the store coroutine below has finished.
        updating = true;
        
        // A negative slot means the selected hero is not in the party yet, so it is inserted
        // directly into the empty target.
        if (newHeroSlotIndex < 0)
        {
            yield return StartCoroutine(Coroutine_SetParty(i_iSlotIndex, newHero));
            updating = false;
            yield break;
        }
        
        // Otherwise the hero already sits in the party and moves into the empty clicked slot;
        // updating is cleared only after the move coroutine ends.
        yield return StartCoroutine(Coroutine_MoveParty(newHero, newHeroSlotIndex, i_iSlotIndex));
        updating = false;
    }

    /// <summary>
    /// Common ending of each edit: clears the selection, redraws the slots and refreshes the
    /// inventory. In sell, extraction or crush mode the inventory list is only refreshed; otherwise
    /// its choices are cleared and hero states recomputed.
    /// </summary>
    private void exitEditMode()
    {
        ClearSelectedHero();

        UpdatePartySlotInfo();

        if (PanelRoot.Get<UIPanel_Inventory>().SellMode || PanelRoot.Get<UIPanel_Inventory>().ExtractionMode || PanelRoot.Get<UIPanel_Inventory>().HeroCrushMode)
            PanelRoot.Get<UIPanel_Inventory>().ReFreshHeroList();
        else
        {
            PanelRoot.Get<UIPanel_Inventory>().ClearAllChoicedHeroList();
            PanelRoot.Get<UIPanel_Inventory>().UpdateStateHeroList();
        }
    }

    /// <summary>
    /// Removes the selected hero from the active group. The hero is passed to the coroutine before
    /// exitEditMode clears m_selectHeroInfo, so the removal still has the hero to take out.
    /// </summary>
    public void OnExitParty()
    {
        if (m_selectHeroInfo == null)
        {
            return;
        }

        StartCoroutine(Coroutine_ExitParty(m_selectHeroInfo));

        exitEditMode();
    }

    public void OnClick_Cancel()
    {
        if (!UITouchBlocker.TryLock(0.4f))
        {
            return;
        }

        exitEditMode();
    }

    /// <summary>
    /// Moves a party member between two slots of the active group. The old slot is emptied before
    /// the hero is inserted at the new one, so the hero is not held in both slots.
    /// </summary>
    private IEnumerator Coroutine_MoveParty(HeroInfo i_heroInfo, int i_slotFrom, int i_slotTo)
    {
        // 만약 내가 포지션을 변경해야 되는데, 내가 리더라면...
		if (!CheckModeParty() ? Player_Info.instance.IsCurrentLeader(i_heroInfo) : Player_Info.instance.IsCurrentModeLeader(i_heroInfo))
        {
            // A leader move stops here without a notice and without calling exitEditMode, unlike
            // Coroutine_ExitParty.
            yield break;
        }

        // 이전 포지션을 위치를 초기화
        yield return StartCoroutine(Player_Info.instance.Coroutine_RemovePartyList(!CheckModeParty() ? Player_Info.instance.CurrentPartyGroup : Player_Info.instance.CurrentModePartyGroup, (Player_Info.ePartySlot)i_slotFrom, true));
        // 새로운 포지션에 추가
        yield return StartCoroutine(Player_Info.instance.Coroutine_InsertPartyList(!CheckModeParty() ? Player_Info.instance.CurrentPartyGroup : Player_Info.instance.CurrentModePartyGroup, (Player_Info.ePartySlot)i_slotTo, i_heroInfo, true));

        exitEditMode();
    }

    /// <summary>
    /// Removes a hero from the active group. The leader cannot be removed: a notice is shown and
    /// edit mode ends.
    /// </summary>
    private IEnumerator Coroutine_ExitParty(HeroInfo i_heroInfo)
    {
        int slotIndex = 0;
        
        if (CheckModeParty())
        {
            // 만약 내가 포지션을 변경해야 되는데, 내가 리더라면...
            if (Player_Info.instance.IsCurrentModeLeader(i_heroInfo))
            {
                PanelRoot.Show<UIPanel_Message_Notice>().ShowLocaleString("Lobby.TeamSetting.CannotMoveLeader", null, true);
                exitEditMode();
                yield break;
            }

            // 이전 포지션을 위치를 초기화
            slotIndex = Player_Info.instance.FindPartySlot(Player_Info.instance.CurrentModePartyGroup, i_heroInfo);
        }
        else
        {
            // 만약 내가 포지션을 변경해야 되는데, 내가 리더라면...
            if (Player_Info.instance.IsCurrentLeader(i_heroInfo))
            {
                PanelRoot.Show<UIPanel_Message_Notice>().ShowLocaleString("Lobby.TeamSetting.CannotMoveLeader", null, true);
                exitEditMode();
                yield break;
            }

            // 이전 포지션을 위치를 초기화
            slotIndex = Player_Info.instance.FindPartySlot(Player_Info.instance.CurrentPartyGroup, i_heroInfo);
        }

        // A hero not found in the group, slot -1, leads to no store call and no redraw from this
        // coroutine.
        if (slotIndex != -1)
        {
            yield return StartCoroutine(Player_Info.instance.Coroutine_RemovePartyList(!CheckModeParty() ? Player_Info.instance.CurrentPartyGroup : Player_Info.instance.CurrentModePartyGroup, (Player_Info.ePartySlot)slotIndex, true));
            exitEditMode();
        }
    }

    /// <summary>
    /// Swaps two slots of the active group through Player_Info, then ends edit mode.
    /// </summary>
    private IEnumerator Coroutine_SwapParty(int i_iSlotIndexA, int i_iSlotIndexB)
    {
        yield return StartCoroutine(Player_Info.instance.Coroutine_SwapPartyList(!CheckModeParty() ? Player_Info.instance.CurrentPartyGroup : Player_Info.instance.CurrentModePartyGroup, (Player_Info.ePartySlot)i_iSlotIndexA, (Player_Info.ePartySlot)i_iSlotIndexB));
        exitEditMode();
    }

    /// <summary>
    /// Looks up both heroes' slots in the active group. If neither hero is in the party, nothing
    /// happens. If the destination hero is missing, it is set into the source hero's slot,
    /// replacing the source. If both are present, their slots are swapped; for example, a source in
    /// slot 1 and a destination in slot 4 swap slots 1 and 4.
    /// </summary>
    public void OnChangeParty(HeroInfo i_heroInfoSrc, HeroInfo i_heroInfoDest)
    {
        int fromSlotIndex = 0;
        int toSlotIndex = 0;
        if (CheckModeParty())
        {
            fromSlotIndex = Player_Info.instance.FindCurrentModePartySlot(i_heroInfoSrc);
            toSlotIndex = Player_Info.instance.FindCurrentModePartySlot(i_heroInfoDest);
        }
        else 
        {
            fromSlotIndex = Player_Info.instance.FindCurrentPartySlot(i_heroInfoSrc);
            toSlotIndex = Player_Info.instance.FindCurrentPartySlot(i_heroInfoDest);
        }

        if (fromSlotIndex < 0 && toSlotIndex < 0)
            return;

        if (toSlotIndex < 0)
        {
            StartCoroutine(Coroutine_SetParty(fromSlotIndex, i_heroInfoDest));
        }
        else
        {
            StartCoroutine(Coroutine_SwapParty(fromSlotIndex, toSlotIndex));
        }
    }

    /// <summary>
    /// Inserts the selected hero at a slot of CurrentPartyGroup, using the regular selector even in
    /// mode screens, then ends edit mode; with no selection it does nothing.
    /// </summary>
    private IEnumerator Coroutine_ChangeParty(int i_iSlotIndex)
    {
        if (m_selectHeroInfo == null)
        {
            yield break;
        }
        
        yield return StartCoroutine(Player_Info.instance.Coroutine_InsertPartyList(Player_Info.instance.CurrentPartyGroup, (Player_Info.ePartySlot)i_iSlotIndex, m_selectHeroInfo, true));
        
        exitEditMode();
    }
    
    /// <summary>
    /// Stores a hero in a slot of the active group, or null to empty the slot. Emptying a slot that
    /// is already empty returns before touching Player_Info. IsPartyChange is raised before the
    /// insert coroutine starts.
    /// </summary>
    private IEnumerator Coroutine_SetParty(int i_iSlotIndex, HeroInfo i_newHeroInfo)
    {
        Player_Info.ePartySlot eSlot = (Player_Info.ePartySlot)i_iSlotIndex;

        if (i_newHeroInfo == null)
        {
            HeroInfo heroInfo = null;
            
            if (CheckModeParty())
            {
                heroInfo = Player_Info.instance.FindCurrentModeParty(eSlot);
            }
            else
            {
                heroInfo = Player_Info.instance.FindCurrentParty(eSlot);
            }

            if (heroInfo == null)
            {
                yield break;
            }
        }

        Player_Info.instance.IsPartyChange = true;
        yield return StartCoroutine(Player_Info.instance.Coroutine_InsertPartyList(!CheckModeParty() ? Player_Info.instance.CurrentPartyGroup : Player_Info.instance.CurrentModePartyGroup, eSlot, i_newHeroInfo, true));

        exitEditMode();
    }

    /// <summary>
    /// Opens the team deck effect panel only when four conditions hold: the touch lock is free, no
    /// hero is being placed, the item inventory is not showing, and the hero inventory is not in
    /// sell, extraction or crush mode.
    /// </summary>
    private void OnClick_TeamDeckEffect()
    {
        // block to prevent concurrency
        if (!UITouchBlocker.TryLock(0.4f))
        {
            return;
        }

        if (isSelectMode)
        {
            return;
        }

        if (PanelRoot.Contains<UIPanel_ItemInventory>())
        {
            return;
        }

        if (PanelRoot.Get<UIPanel_Inventory>().SellMode || PanelRoot.Get<UIPanel_Inventory>().ExtractionMode || PanelRoot.Get<UIPanel_Inventory>().HeroCrushMode)
        {
            return;
        }

        PanelRoot.Show<UIPanel_TeamDeckEffect>();
    }

    public void OnEquip_TeamDeckEffect(int i_TeamDeckEffectIndex)
    {
        StartCoroutine(Coroutine_AutoEquip_TeamDeckEffect(i_TeamDeckEffectIndex));
    }

    /// <summary>
    /// Holds a forced touch lock for the whole equip request and releases it on both the failure
    /// path and the success path.
    /// </summary>
    private IEnumerator Coroutine_AutoEquip_TeamDeckEffect(int i_TeamDeckEffectIndex)
    {
        UITouchBlocker.ForcedtLock();

        yield return StartCoroutine(Player_Info.instance.Coroutine_AutoEquip_TeamDeckEffect(!CheckModeParty() ? Player_Info.instance.CurrentPartyGroup : Player_Info.instance.CurrentModePartyGroup, i_TeamDeckEffectIndex));

        // autoEquip_OK is read after Player_Info's coroutine ends; when it is false, only the
        // effect list is refreshed.
        if (!Player_Info.instance.autoEquip_OK)
        {
            PanelRoot.Get<UIPanel_TeamDeckEffect>().RefreshTeamDeckEffectList();

            UITouchBlocker.ForcedUnlock();
            yield break;
        }

        // Passing false redraws the slots without starting the team deck coroutine again; then the
        // inventory choices are cleared and the effect list is refreshed.
        UpdatePartySlotInfo(false);

        PanelRoot.Get<UIPanel_Inventory>().ClearAllChoicedHeroList();
        PanelRoot.Get<UIPanel_Inventory>().UpdateStateHeroList();

        PanelRoot.Get<UIPanel_TeamDeckEffect>().RefreshTeamDeckEffectList();

        UITouchBlocker.ForcedUnlock();
    }

    //[dbg]TeamSetting click dropdown
    public void OnClick_TeamSettingOption()
    {
        // Adds a click handler that closes the dropdown, then flips the dropdown's shown state.
        UIGenericEventHandler.AddHandler(UIGenericEventHandler.eEventType.Click, TeamSettingOptionClose);
        Team_DropDown.SetActive(!Team_DropDown.activeSelf);
    }

    public void TeamSettingOptionClose()
    {
        Team_DropDown.SetActive(false);
    }

    /// <summary>
    /// Shows the hero slot layout and redraws the active group. A pending selection is kept and its
    /// arrows are recomputed. Without one, the inventory filter goes back to eNone and its choices
    /// are cleared.
    /// </summary>
    private void TeamSetting_Default()
    {
        HeroPartySettingsRoot.SetActive(true);
        MonsterPartySettingsRoot.SetActive(false);

        if (m_selectHeroInfo != null)
        {
            UpdatePartySlotInfo();

            SelectHero(m_selectHeroInfo);
        }
        else
        {
            ClearSelectedHero();
            UpdatePartySlotInfo();

            PanelRoot.Get<UIPanel_Inventory>().CurrentFilterType = UIPanel_Inventory.eFilterType.eNone;

            PanelRoot.Get<UIPanel_Inventory>().ClearAllChoicedHeroList();
            PanelRoot.Get<UIPanel_Inventory>().UpdateStateHeroList();

            // The flip runs on each redraw without a selection, so repeated calls alternate the
            // dropdown; Start closes it right after its own call.
            Team_DropDown.SetActive(!Team_DropDown.activeSelf);
        }
    }

    /// <summary>
    /// Opens the help panel, subject to the same short touch lock as the tab handlers.
    /// </summary>
    public void OnBtnClick_Help()
    {
        if (!UITouchBlocker.TryLock(0.4f))
            return;

        PanelRoot.Show<UIPanel_Help>();
    }
}
