/*
 * One invite row in a boss raid lobby, filled from either a FriendInfo or a GuildUserinfo that the
 * owner assigns before enabling it. On each enable the row hides its select controls, then fills
 * in the nickname, level and hero icon. It hides the select button when the player is below the
 * raid's entry level. Pressing select sends a raid invite through the chatting listener, marks the
 * id as invited in the wait room and refreshes the button so the same person cannot be invited
 * twice. Pressing clear removes the chosen party friend.
 */
using UnityEngine;
using System;
using System.Linq;

public class UIBossRaidFriendInfo : MonoBehaviour
{
    public UILabel label_Friend;
    public UILabel label_HeroName;
    public UILabel label_Lv;
    public UILabel Label_Nic;

    public UIHero_Icon Hero_Icon;

    public GameObject button_Select;
    public GameObject Select;
    public GameObject Remind_Time;

    public UILabel label_Time;

    public UISprite BackGround;

    private bool isUse = false;

    private FriendInfo m_friendInfo;
    /// <summary>
    /// When both sources are set, the friend wins in clicks and in the button checks.
    /// </summary>
    public FriendInfo friendInfo 
    {
        get { return m_friendInfo; } 
        set { m_friendInfo = value; } 
    }

    private GuildUserinfo m_guilduserInfo;
    public GuildUserinfo guilduserInfo
    {
        get { return m_guilduserInfo; }
        set { m_guilduserInfo = value; }
    }

    //FRC 창 열면 정보를 갱신합니다.
    void OnEnable()
    {
        // Order matters: Update_Button_Clear sets the button's visibility first, so the level
        // checks that follow can still hide it.
        isUse = false;

        Update_Button_Clear();
        Update_FriendInfo();
        Update_GuildUserinfo();
    }

    private void Update_GuildUserinfo()
    {
        if (m_guilduserInfo == null) return;
        // Rows without a hero, or with user_no 0, stay blank.
        if (m_guilduserInfo.Hero == null) return;
        if (m_guilduserInfo.user_no == 0) return;

        label_Lv.text = "Lv. " + m_guilduserInfo.Hero.lv.ToString();
        label_HeroName.text = m_guilduserInfo.Hero.Name;
        Label_Nic.text = m_guilduserInfo.nick_name;

        Hero_Icon.heroInfo = m_guilduserInfo.Hero;

        BackGround.color = new Color(0.8f, 0.63f, 0.33f);

        //레이드 입장 레벨 체크
        Record_RaidInfo _raidInfo = GameKernel.GameDatabase.FindRecord("Table_RaidInfo", 1) as Record_RaidInfo;
        // Row 1 of Table_RaidInfo gives the entry level; e.g. LimitLevel 30 against a level-25
        // user hides the select button.
        if ((_raidInfo.LimitLevel) > m_guilduserInfo.user_level)
        {
            button_Select.SetActive(false);
        }
    }

    private void Update_FriendInfo()
    {
        if (m_friendInfo == null) return;
        if (m_friendInfo.m_HeroInfo == null) return;

        label_Lv.text = "Lv. " + m_friendInfo.Lv.ToString();
        label_HeroName.text =  m_friendInfo.m_HeroInfo.Name;
        Label_Nic.text = m_friendInfo.NicName; 

        Hero_Icon.heroInfo = m_friendInfo.m_HeroInfo;

        BackGround.color = new Color(0.8f, 0.63f, 0.33f);

        //레이드 입장 레벨 체크
        Record_RaidInfo _raidInfo = GameKernel.GameDatabase.FindRecord("Table_RaidInfo", 1) as Record_RaidInfo;
        if ((_raidInfo.LimitLevel) > m_friendInfo.Lv)
        {
            button_Select.SetActive(false);
        }
    }

    private void OnClick_Button_Select()
    {
        if (!UITouchBlocker.TryLock(0.4f))
            return;

        // The raid index and room key come from the current boss raid room and are used both in
        // the invite and in the shown message.
        ushort i_raidindex = NetGameMode.GetGameModet<NetBossRaidGameMode>().GetRoomInfo().GetRaidIndex();
        uint i_roomkey = NetGameMode.GetGameModet<NetBossRaidGameMode>().GetRoomInfo().GetRoomKey();
        Debug.Log("FRIEND with raidindex ="+ i_raidindex+ "roomkey=" + i_roomkey);

        if (m_friendInfo != null)
        {
            // The id is recorded first, so the Update_Button_Clear call at the end can hide the
            // button for this person.
            if (PanelRoot.Contains<UIPanel_NetPlayWaitRoom>())
            {
                PanelRoot.Get<UIPanel_NetPlayWaitRoom>().AddInvitedUserID(m_friendInfo.ID);
            }

            RootScript.Get<BestHttpChattingListener>().SendInviteRealRaidMessage(m_friendInfo.ID, i_raidindex, i_roomkey);

            string str = string.Format(LocaleString.Find("NetPlay.BossRaid.friendinviate"), m_friendInfo.NicName, i_roomkey);
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(str, null);
        }
        else
        {
            if (PanelRoot.Contains<UIPanel_NetPlayWaitRoom>())
            {
                // Guild members are identified by user_no, where friends use ID.
                PanelRoot.Get<UIPanel_NetPlayWaitRoom>().AddInvitedUserID(m_guilduserInfo.user_no);
            }

            RootScript.Get<BestHttpChattingListener>().SendInviteRealRaidMessage(m_guilduserInfo.user_no, i_raidindex, i_roomkey);

            string str = string.Format(LocaleString.Find("NetPlay.BossRaid.friendinviate"), m_guilduserInfo.nick_name, i_roomkey);
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(str, null);
        }

        Update_Button_Clear();
    }

    private void OnClick_Button_Clear()
    {
        if (!UITouchBlocker.TryLock(0.4f))
            return;

        Select.SetActive(false);
        Remind_Time.SetActive(false);
        button_Select.SetActive(false);

        // The friend-time checkboxes are on the buff shop panel when it is open and otherwise on
        // the stage info panel; whichever is used gets unchecked.
        if (PanelRoot.Contains<UIPanel_BuffShopNFriends>())
        {
            if (PanelRoot.Get<UIPanel_BuffShopNFriends>().checkbox_Add_FriendTime.isChecked == true)
            {
                PanelRoot.Get<UIPanel_BuffShopNFriends>().checkbox_Add_FriendTime.isChecked = false;
            }
            if (PanelRoot.Get<UIPanel_BuffShopNFriends>().checkbox_Add_FriendTime_Small.isChecked == true)
            {
                PanelRoot.Get<UIPanel_BuffShopNFriends>().checkbox_Add_FriendTime_Small.isChecked = false;
            }
        }
        else
        {
            if (PanelRoot.Get<UIPanel_StageInfo>().checkbox_Add_FriendTime.isChecked == true)
            {
                PanelRoot.Get<UIPanel_StageInfo>().checkbox_Add_FriendTime.isChecked = false;
            }
        }

        // Clearing both references removes the friend from the party setup.
        CommunityManager.instance.JoinFriend = null;
        Player_Info.instance.PartyFriend = null;
    }

    public void Update_Button_Clear()
    {
        if (!isUse)
        {
            Select.SetActive(false);
            Remind_Time.SetActive(false);
            button_Select.SetActive(false);
        }

        if (PanelRoot.Contains<UIPanel_NetPlayWaitRoom>())
        {
            if (m_friendInfo != null)
            {
                // In the wait room the button shows only for ids not yet invited; outside it, the
                // button keeps the state the block above left.
                button_Select.SetActive(!PanelRoot.Get<UIPanel_NetPlayWaitRoom>().IsInvitedUserID(m_friendInfo.ID));
            }
            else
            {
                button_Select.SetActive(!PanelRoot.Get<UIPanel_NetPlayWaitRoom>().IsInvitedUserID(m_guilduserInfo.user_no));
            }
        }
    }
}
