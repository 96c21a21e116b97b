/*
 * Guild main panel with five tabs; the checkboxes in m_tabs and the content objects in m_tab_funcs
 * are both indexed by eTAB_INDEX. As the show begins, it refreshes guild data from the server for
 * each action flag that GuildActionReceiver reports when reset. After showing, it records today's
 * attendance with input locked and then checks the MyGuild tab. Each tab's checkbox callback goes
 * through OnTab, which toggles the tab content and refreshes it when the tab turns on.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

[UIPanelPrefab("Prefabs/UI/Guild/Panel_Guild_Info", "Anchor_Center")]
public class UIPanel_Guild_Info : MonoBehaviour
{
    public enum eTAB_INDEX
    {
        MyGuild,
        Shop,
        Search,
        Member,
        Manager,
    }

    [Serializable]
    public abstract class GuildTabFunction : MonoBehaviour
    {
        public abstract void Refresh();
        public abstract void SetActive(bool isActive);
    }
    
    [SerializeField]
    UICheckbox[]          m_tabs;
    [SerializeField] 
    GuildTabFunction[]    m_tab_funcs;

    [SerializeField]
    GameObject      m_ChattingButton;

    public GameObject JoinWaitingNew;
    public GameObject sprite_beta;

    void Awake()
    {
        m_ChattingButton.SetActive(true);

        PanelRoot.Register<UIPanel_Guild_Info>(this);
        UndoRoot.StackCommand(this, OnCallback_Close);

        GetComponent<ShowHidePanel>().onCoroutineShowBegin  = OnCallbackCoroutine_ShowBegin;
        GetComponent<ShowHidePanel>().onCoroutineShowFinished = OnCallbackCoroutine_ShowFinished;
        GetComponent<ShowHidePanel>().onShowFinished        = OnCallback_ShowFinished;

        Player_Info.instance.CurrentModePartyGroup = Player_Info.ePartyGroup.eGroup_Guild;
    }

    void OnDestroy()
    {
        JoinWaitingNew = null;
        sprite_beta = null;

        m_tabs = null;
        m_tab_funcs = null;

        m_ChattingButton = null;
    }

    void OnCallback_Close()
    {
        PanelRoot.Hide(this);
    }

    void OnClick_Button_Close()
    {
        PanelRoot.Hide(this);
    }

    //처음 화면을 구성한다.
    IEnumerator OnCallbackCoroutine_ShowBegin()
    {
        // Each fetch runs only when ResetAction returns true for its flag. Each request is yielded
        // before the next check, so they run one after another and EnableJoinWaitingNewMark at the
        // end sees the applications read here.
        if (GuildActionReceiver.instance.ResetAction(GuildActionReceiver.E_Type.OnClanUIClanReadRefresh))
        {
            yield return RootScript.StartRootCoroutine(GuildManager.instance.Coroutine_Clan_Read());
        }

        if (GuildActionReceiver.instance.ResetAction(GuildActionReceiver.E_Type.OnClanUIClannerReadAll))
        {
            yield return RootScript.StartRootCoroutine(GuildManager.instance.Coroutine_Guild_User_Read_All());
        }

        if (GuildActionReceiver.instance.ResetAction(GuildActionReceiver.E_Type.OnClanApplicationUser))
        {    
            yield return RootScript.StartRootCoroutine(GuildManager.instance.Coroutine_ReadApplications());
        }

        if (GuildActionReceiver.instance.ResetAction(GuildActionReceiver.E_Type.OnClanMissionClearReadRefresh))
        {
            yield return RootScript.StartRootCoroutine(GuildManager.instance.Coroutine_CLAN_MISSION_CLEAR_INFO_R());
        }

        if (GuildManager.instance.IsCanGuildShopRefresh())
        {
            // Unlike the other requests, this one runs on the panel's own coroutine rather than
            // through RootScript.
            yield return StartCoroutine(GuildManager.instance.Coroutine_RefreshGuildInfo());
        }

        if (GuildManager.instance.GuildSiegeBattleInfo.stRemainTimeInfo.IsTimeOut())
        {
            yield return RootScript.StartRootCoroutine(GuildManager.instance.Coroutine_CLAN_SIEGE_INFO_U());
        }

        EnableJoinWaitingNewMark();

        yield break;
    }

    IEnumerator OnCallbackCoroutine_ShowFinished()
    {
        GuildUserinfo userInfo = GuildManager.instance.FindGuildUser(Player_Info.instance.User_no);

        // Attendance is sent only for a player found in the guild member list who has not attended
        // today. Touch input stays locked through the request and for 3 more seconds.
        if (userInfo != null && userInfo.IsAttend_Today() == false)
        {
            UITouchBlocker.ForcedtLock();
            yield return StartCoroutine(GuildManager.instance.Coroutine_Attend_And_Reward());
            yield return new WaitForSeconds(3f);
            UITouchBlocker.ForcedUnlock();
        }

        yield break;
    }

    void OnCallback_ShowFinished()
    {
        RootScript.Get<UIEventReceiver_SelectCharState>().SetDefalutModeParty(Player_Info.ePartyGroup.eGroup_Guild, GameOption.GameModePartyFlags.eMax);
        // The first tab is opened by checking its box in SetTab rather than by calling OnTab
        // directly.
        SetTab(eTAB_INDEX.MyGuild);
    }

    public void SetTab(eTAB_INDEX index)
    {
        int iIndex = (int)index;
        // index must be below m_tabs.Length; unlike OnTab, no bounds check is made here.
        m_tabs[iIndex].isChecked = true;
    }

    void OnTab(eTAB_INDEX eTabIndex, bool isActive)
    {
        // A tab with no function object is ignored, such as Manager when m_tab_funcs has only four
        // entries.
        if ((int)eTabIndex >= m_tab_funcs.Length)
            return;

        int iIndex = (int)eTabIndex;
        m_tab_funcs[iIndex].SetActive(isActive);
        if(isActive)
            m_tab_funcs[iIndex].Refresh();
    }

    void OnCheck_MyGuild(bool isActive)
    {
        OnTab(eTAB_INDEX.MyGuild, isActive);
    }

    void OnCheck_Store(bool isActive)
    {
        OnTab(eTAB_INDEX.Shop, isActive);
    }

    void OnCheck_Search(bool isActive)
    {
        OnTab(eTAB_INDEX.Search, isActive);
    }

    void OnCheck_Member(bool isActive)
    {
        OnTab(eTAB_INDEX.Member, isActive);
    }

    void OnCheck_Manager(bool isActive)
    {
        OnTab(eTAB_INDEX.Manager, isActive);
    }

    void OnClick_Chat()
    {
        if (!UITouchBlocker.TryLock(0.4f))
            return;

        ChattingManager.instance.CurrentGroup = ChattingManager.CHATTING_GROUP.Chat_Guild;

        PanelRoot.Show<UIPanel_Chatting>();
    }

    public void EnableJoinWaitingNewMark()
    {
        // The new-applicant mark shows only for the guild master with a new application pending;
        // in every other case it is hidden.
        if (GuildManager.instance.IsGuildMaster())
        {
            if (GuildManager.instance.IsExistNewApplicationUser())
            {
                JoinWaitingNew.SetActive(true);
            }
            else
            {
                JoinWaitingNew.SetActive(false);
            }
        }
        else
        {
            JoinWaitingNew.SetActive(false);
        }
    }
}
