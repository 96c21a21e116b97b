/*
 * Guild attendance reward popup. Assigning GuildInfo fills the introduction and shows today's and
 * yesterday's attendance against the member maximum. From the configuration grade matching the
 * guild's level, it then fills one attendance-count label and one reward label per reward group.
 * Each reward line joins the group's rewards with " + ". It picks a localized format by reward
 * Type and, for Type 5, by ItemIndex.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text;

[UIPanelPrefab("Prefabs/UI/Guild/Panel_Guild_AttendanceReward", "Anchor_Center")]
public class UIPanel_Guild_AttendanceReward : MonoBehaviour
{
    [SerializeField]
    private UILabel m_Label_GuildIntro;
    [SerializeField]
    private UILabel m_Label_TodayAttend;
    [SerializeField]
    private UILabel m_Label_YesterdayAttend;
    [SerializeField]
    private UILabel m_Label_RewardAttend;

    /// <summary>
    /// Indexed by reward group Index minus 1. Labels are only ever activated here, so entries for
    /// groups absent from the grade keep their prefab active state.
    /// </summary>
    public List<UILabel> AttendanceCountList = new List<UILabel>();
    public List<UILabel> AttendanceRewardList = new List<UILabel>();
    
    private GuildInfo m_GuildInfo;
    /// <summary>
    /// Write-only. Each assignment redraws the panel, and assigning null leaves the labels as they
    /// were.
    /// </summary>
    public GuildInfo GuildInfo 
    { 
        set 
        { 
            m_GuildInfo = value; 
            UpdateInfo(); 
        } 
    }

    void Awake()
    {
        PanelRoot.Register<UIPanel_Guild_AttendanceReward>(this);
        UndoRoot.StackCommand(this, onExit);
    }

    void onExit()
    {
        PanelRoot.Hide(this);
    }

    void OnDestroy() 
    { 
        m_Label_GuildIntro = null;
        m_Label_TodayAttend = null;
        m_Label_YesterdayAttend = null;
        m_Label_RewardAttend = null;

        AttendanceCountList = null;
        AttendanceRewardList = null;
    }

    void UpdateInfo()
    {
        if(m_GuildInfo == null)
            return;

        if (string.IsNullOrEmpty(m_GuildInfo.introduction_msg))
        {
            m_Label_GuildIntro.text = m_GuildInfo.guild_name + LocaleString.Find("Lobby.Guild.Introduction.Msg.Default");
        }
        else
            m_Label_GuildIntro.text = m_GuildInfo.introduction_msg;

        // Example: 12 members attending today in a guild whose maximum is 30 renders the localized
        // label followed by " : 12/30".
        m_Label_TodayAttend.text = string.Format("{0} : {1}/{2}", LocaleString.Find("Lobby.Guild.TodayAttend"), m_GuildInfo.GetAttend_Today(), m_GuildInfo.member_CountMax);
        m_Label_YesterdayAttend.text = string.Format("{0} : {1}/{2}", LocaleString.Find("Lobby.Guild.YesterdayAttend"), m_GuildInfo.GetAttend_Yesterday(), m_GuildInfo.member_CountMax);

        m_Label_RewardAttend.text = string.Format(LocaleString.Find("Lobby.Guild.AttendanceGuildReward2"), m_GuildInfo.Lv);

        Record_ClanConfiguration record = GameKernel.GameDatabase.FindRecord("Table_ClanConfiguration", 1) as Record_ClanConfiguration;
        
		if(record != null)
		{
            // If no grade matches the guild level, currentGrade stays null and the reward loop
            // below is skipped.
            Clan_Grade currentGrade = null;

			foreach(Clan_Grade grade in record.Grade)
			{
				// The first grade whose Index equals the guild level is used.
				if(grade.Index.Value == m_GuildInfo.Lv)
				{
					currentGrade = grade;
					break;
				}
			}

            if (currentGrade != null)
            foreach (Clan_RewardGroup rewardGroup in currentGrade.RewardGroup)
            {
               // Group Index is 1-based: a group with Index 1 fills the first label of each list,
               // so both lists need at least as many entries as the largest group Index.
               int index = rewardGroup.Index.Value - 1;

               AttendanceCountList[index].text = string.Format(LocaleString.Find("Lobby.Guild.AttendanceCount.value"), rewardGroup.UserCount.Value); ;
               AttendanceCountList[index].gameObject.SetActive(true);
                
               StringBuilder SB = new StringBuilder();
               // Example: a group with a Gold reward, then a Type 5 reward with ItemIndex 3,
               // yields the Gold text, " + ", then the Honor text.
               for (int i = 0; i < rewardGroup.Reward.Length; i++)
               {
                   if (i > 0)
                       SB.Append(" + ");

                   // A Type 5 reward with an ItemIndex not listed below, or a reward whose Type is
                   // neither 5 nor 1, appends no text. The " + " separator is still added before
                   // it when i > 0.
                   if (rewardGroup.Reward[i].Type.Value == 5)
                   {
                       if (rewardGroup.Reward[i].ItemIndex == 1)
                       {
                           SB.Append(string.Format(LocaleString.Find("Lobby.Guild.AttendanceReward.Stemina"), rewardGroup.Reward[i].Amount.Value));
                       }
                       else if (rewardGroup.Reward[i].ItemIndex == 3)
                       {
                           SB.Append(string.Format(LocaleString.Find("Lobby.Guild.AttendanceReward.Honor"), rewardGroup.Reward[i].Amount.Value));
                       }
                       else if (rewardGroup.Reward[i].ItemIndex == 6)
                       {
                           SB.Append(string.Format(LocaleString.Find("Lobby.Guild.AttendanceReward.Karma"), rewardGroup.Reward[i].Amount.Value));
                       }
                       else if (rewardGroup.Reward[i].ItemIndex == 7)
                       {
                           SB.Append(string.Format(LocaleString.Find("Lobby.Guild.AttendanceReward.Essence.Ice"), rewardGroup.Reward[i].Amount.Value));
                       }
                       else if (rewardGroup.Reward[i].ItemIndex == 8)
                       {
                           SB.Append(string.Format(LocaleString.Find("Lobby.Guild.AttendanceReward.Essence.Electric"), rewardGroup.Reward[i].Amount.Value));
                       }
                       else if (rewardGroup.Reward[i].ItemIndex == 9)
                       {
                           SB.Append(string.Format(LocaleString.Find("Lobby.Guild.AttendanceReward.Essence.Earth"), rewardGroup.Reward[i].Amount.Value));
                       }
                       else if (rewardGroup.Reward[i].ItemIndex == 10)
                       {
                           SB.Append(string.Format(LocaleString.Find("Lobby.Guild.AttendanceReward.Essence.Fire"), rewardGroup.Reward[i].Amount.Value));
                       }
                   } 
                   else if (rewardGroup.Reward[i].Type.Value == 1)
                   {
                       SB.Append(string.Format(LocaleString.Find("Lobby.Guild.AttendanceReward.Gold"), rewardGroup.Reward[i].Amount.Value));
                   }
               }

               AttendanceRewardList[index].text = SB.ToString();
               AttendanceRewardList[index].gameObject.SetActive(true);
            }
		}
    }

    private void OnClick_Button_Close()
    {
        PanelRoot.Hide(this);
    }
}
