/*
 * Runs guild membership and guild-state actions as coroutines. Each one sends a single encrypted
 * request to the clan web service, waits for the reply, and then copies the server's values into
 * the manager's cached state: m_MyGuildInfo, m_guildBaseInfo and the member lists. Every request
 * coroutine clears serverReadOK first, and most set it back to true only at the end of their
 * success path. Most error paths pass the reply to RootScript.HandleLogicErrorWebService and exit
 * with the flag still false. Some coroutines chain others through RootScript.StartRootCoroutine,
 * and gems, scores and counts are taken from the server's reply rather than computed locally.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using GameKernel;

public partial class GuildManager
{
    /// <summary>
    /// Asks the server to take the current user out of their guild, and resets the cached guild
    /// data through Initialize when that succeeds. Two result codes get their own handling instead
    /// of the generic error path.
    /// </summary>
    public IEnumerator Coroutine_GuildWithdrawal()
    {
        // The flag is cleared before the request and raised only at the very end of the success
        // path, so every error branch below leaves it false.
        serverReadOK = false;
        // A new facade is built for each call, and its EShdValue is set from CryptoFacade._header
        // before EncryptCallServiceEx is invoked. Every coroutine in this file uses the same
        // order.
        WebServiceFacade<Clan> webFacade = new WebServiceFacade<Clan>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        // EncryptCallServiceEx combines the input object with the procedure and the Begin/End raw
        // call delegates. It returns a wrapper whose coroutine must be yielded before its Value
        // holds the typed reply.
        CoroutineExention.Coroutine<o_clan_leave> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_clan_leave, i_clan_leave, Clan>(
            webFacade
           , webFacade.Service.P_CLAN_LEAVE
           , webFacade.Service.BeginSP_CALL_RAW
           , webFacade.Service.EndSP_CALL_RAW
            , new i_clan_leave()
            {
                i_user_no = Player_Info.instance.User_no
            }
            );

        // Suspends this method until the web call has finished, so reading Value below is only
        // valid after this line.
        yield return arEncrypt.coroutine;

        o_clan_leave output = arEncrypt.Value;
        // A zero o_result is treated as success; any other code goes to the switch, and every case
        // ends the coroutine.
        if (output.o_result != 0)
        {
            switch (output.o_result)
            {
                // For this code the cached guild state is reset and any open guild info panel is
                // hidden before the generic error handler runs.
                case 250120002:
                    Initialize();
                    if (PanelRoot.Contains<UIPanel_Guild_Info>())
                    {
                        PanelRoot.Hide<UIPanel_Guild_Info>();
                    }
                    yield return RootScript.HandleLogicErrorWebService(output);
                    yield break;
                // For this code only the localized confirm message is shown;
                // HandleLogicErrorWebService is skipped and serverReadOK stays false.
                case 250120003:
                    UIPanel_Message_Confirm panel = PanelRoot.Show<UIPanel_Message_Confirm>();
                    panel.ShowMessage(LocaleString.Find("Lobby.Guild.Withdrawal.Master"), null);
                    yield break;
                default:
                    yield return RootScript.HandleLogicErrorWebService(output);
                    yield break;
            }
        }

        // Initialize runs before the flag is raised, so serverReadOK turns true only after the
        // cached guild data has been reset.
        Initialize();
        serverReadOK = true;
    }
    /// <summary>
    /// Sends the daily attendance request. It then updates the attendance counters, guild score and
    /// this user's member entry from the reply, shows a confirmation, and feeds guild attendance
    /// progress into the quest system.
    /// </summary>
    public IEnumerator Coroutine_Attend_And_Reward()
    {
        serverReadOK = false;
        WebServiceFacade<Clan> webFacade = new WebServiceFacade<Clan>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        CoroutineExention.Coroutine<o_clanner_attend_and_reward_cu> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_clanner_attend_and_reward_cu, i_clanner_attend_and_reward_cu, Clan>(
            webFacade
           , webFacade.Service.P_CLANNER_ATTEND_AND_REWARD_CU
           , webFacade.Service.BeginSP_CALL_RAW
           , webFacade.Service.EndSP_CALL_RAW
            , new i_clanner_attend_and_reward_cu()
            {
                i_user_no = Player_Info.instance.User_no
            }
            );

        yield return arEncrypt.coroutine;

        o_clanner_attend_and_reward_cu output = arEncrypt.Value;
        if (output.o_result != 0)
        {
            // Any failure force-releases the touch blocker right away. On the success path it is
            // released only through the TouchUnLock callback handed to the confirm panel.
            UITouchBlocker.ForcedUnlock();
            switch (output.o_result)
            {
                // Same handling as in withdrawal: reset local guild state, hide the guild info
                // panel if present, then run the generic error handler.
                case 250150002:
                    Initialize();
                    if (PanelRoot.Contains<UIPanel_Guild_Info>())
                    {
                        PanelRoot.Hide<UIPanel_Guild_Info>();
                    }
                    yield return RootScript.HandleLogicErrorWebService(output);
                    yield break;
                // Shows only the localized message and exits without the generic handler;
                // serverReadOK remains false.
                case 250150003:
                    UIPanel_Message_Confirm panel = PanelRoot.Show<UIPanel_Message_Confirm>();
                    panel.ShowMessage(LocaleString.Find("Lobby.Guild.Attendance.Already"), null);
                    yield break;
                default:
                    yield return RootScript.HandleLogicErrorWebService(output);
                    yield break;
            }
        }
        //갱신
        if (m_MyGuildInfo.attend_date.Date != DateTime.Now.Date)
        {
            // If the cached attend date is not today's local date, the old date and count are
            // saved as the previous attendance before being overwritten. Example: attend_date
            // yesterday with attend_cnt 5 gives prev_attend_date yesterday and prev_attend_cnt 5.
            // If the date is already today, the previous values are kept.
            m_MyGuildInfo.prev_attend_date = m_MyGuildInfo.attend_date.Date;
            m_MyGuildInfo.prev_attend_cnt = m_MyGuildInfo.attend_cnt;
        }

        // The count and guild points come straight from the reply instead of being incremented.
        // The attend date is stamped with the local clock's date.
        m_MyGuildInfo.attend_cnt = output.o_attend_count;
        m_MyGuildInfo.guild_Point = output.o_after_clan_score;
        m_MyGuildInfo.attend_date = DateTime.Now.Date;

        // This user's member entry is also updated when FindGuildUser finds one. If it yields
        // null, for example when members were never read, only m_MyGuildInfo changes.
        GuildUserinfo userInfo = instance.FindGuildUser(Player_Info.instance.User_no);
        if (userInfo != null)
        {
            userInfo.attend_date = DateTime.Now.Date;
            userInfo.score = output.o_cur_score;
        }

        // When the reply reports a reward, the mail reload is awaited before the message appears.
        // Both message variants format the post-attendance clan score into the localized text.
        if (0 < output.o_can_reward)
        {
            yield return RootScript.StartRootCoroutine(MailManager.instance.Coroutine_UpdateMail());
            UIPanel_Message_Confirm panel = PanelRoot.Show<UIPanel_Message_Confirm>();
            panel.ShowMessage(string.Format(LocaleString.Find("Lobby.Guild.Attendance.OK.GetReward"), output.o_after_clan_score), TouchUnLock);
        }
        else
        {
            UIPanel_Message_Confirm panel = PanelRoot.Show<UIPanel_Message_Confirm>();
            panel.ShowMessage(string.Format(LocaleString.Find("Lobby.Guild.Attendance.OK"), output.o_after_clan_score), TouchUnLock);
        }

        //뷰 갱신
        if (UIGuild_MyGuild_Renewal.current != null)
        {
            // The guild view is refreshed only when one is currently open, meaning current is not
            // null.
            UIGuild_MyGuild_Renewal.current.RefreshGuildInfo();
        }

        // Progress values for the guild attendance quest type: element 0 is set to 1 and element 1
        // keeps its default of 0.
        int[] clanAttendance = new int[2];
        clanAttendance[0] = 1;
        QuestManager.instance.RefreshDaliyQuestView();
        QuestManager.instance.UpdateGuildQuestProgress(Quest_Task.eType.guild_Attend, clanAttendance);
        // The quest flush is awaited before serverReadOK is raised, so the flag turns true only
        // after that coroutine finishes.
        yield return RootScript.StartRootCoroutine(QuestManager.instance.Coroutine_FlushQuestCreateAndUpdate());


        serverReadOK = true;
    }

    /// <summary>
    /// Callback given to the attendance confirm panels; it force-releases the touch blocker.
    /// </summary>
    private void TouchUnLock()
    {
        UITouchBlocker.ForcedUnlock();
    }

    /// <summary>
    /// Raises the guild by one grade. i_useGem is sent to the server unchanged; only the value 1
    /// makes the reply's gem total overwrite the player's gem count. The other cached values are
    /// refreshed afterwards.
    /// </summary>
    public IEnumerator Coroutine_GuildLvUp(int i_useGem = 0)
    {
        serverReadOK = false;
        WebServiceFacade<Clan> webFacade = new WebServiceFacade<Clan>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        // Both grades are derived from the cached level and cast to byte. For a level-3 guild the
        // server receives i_cur_grade 3 and i_selected_grade 4.
        CoroutineExention.Coroutine<o_clan_grade_up> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_clan_grade_up, i_clan_grade_up, Clan>(
            webFacade
           , webFacade.Service.P_CLAN_GRADE_UP
           , webFacade.Service.BeginSP_CALL_RAW
           , webFacade.Service.EndSP_CALL_RAW
           , new i_clan_grade_up()
           {
               i_user_no = Player_Info.instance.User_no
                ,
               i_cur_grade = (byte)m_MyGuildInfo.Lv,
               i_selected_grade = (byte)(m_MyGuildInfo.Lv + 1),
               i_clan_no = m_MyGuildInfo.guild_no,
               i_use_gem = i_useGem
           }
            );

        yield return arEncrypt.coroutine;

        o_clan_grade_up output = arEncrypt.Value;
        if (output.o_result != 0)
        {
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        if (i_useGem == (int)1)
        { Player_Info.instance.Gem = (uint)output.o_cur_gem_if_use_gem; }

        //갱신
        m_MyGuildInfo.guild_Point = output.o_cur_score;
        // The level is incremented locally rather than read from the reply. Record 1 of
        // Table_ClanConfiguration then supplies the limits for the new grade.
        m_MyGuildInfo.Lv = m_MyGuildInfo.Lv + 1;
        Record_ClanConfiguration rec = null;
        rec = GameDatabase.FindRecord("Table_ClanConfiguration", 1) as Record_ClanConfiguration;
        if (rec != null)
        {
            Clan_Grade info = null;
            // Linear search for the Grade entry whose Index equals the new level; going from 3 to
            // 4 selects the entry with Index 4. If the record or a matching entry is missing,
            // member_CountMax and guild_Point_Max keep their old values.
            foreach (Clan_Grade item in rec.Grade)
            {
                if ((int)item.Index == GuildManager.instance.MyGuildInfo.Lv)
                {
                    info = item;
                    break;
                }
            }
            if (info != null)
            {
                m_MyGuildInfo.member_CountMax = (int)info.MemberLimit;
                m_MyGuildInfo.guild_Point_Max = (ulong)info.MaxScore.Value;
            }
        }

        serverReadOK = true;
    }

    /// <summary>
    /// Buys one guild buff from the skill tree, using the tree entry's skill level, buff index and
    /// buy count. Guild points are updated from the reply. Only when i_Last is true does it also
    /// re-read the whole buff list.
    /// </summary>
    public IEnumerator Coroutine_GuildBuff_Create(GuildSkill_Tree_BuffInfo i_info, int i_useGem = 0, bool i_Last = false) // 버프 추가
    {
        serverReadOK = false;
        WebServiceFacade<Clan> webFacade = new WebServiceFacade<Clan>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        CoroutineExention.Coroutine<o_clan_buff_c> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_clan_buff_c, i_clan_buff_c, Clan>(
            webFacade
           , webFacade.Service.P_CLAN_BUFF_C
           , webFacade.Service.BeginSP_CALL_RAW
           , webFacade.Service.EndSP_CALL_RAW
           , new i_clan_buff_c()
           {
               i_user_no = Player_Info.instance.User_no,
               i_grade = (byte)m_MyGuildInfo.Lv,
               i_clan_no = m_MyGuildInfo.guild_no,
               i_selected_grade = i_info.SkillLv,
               i_clan_buff_index = (int)i_info.BuffSkill.Index,
               i_clan_buff_count = i_info.buyCount,
               i_use_gem = i_useGem
           }
            );

        yield return arEncrypt.coroutine;
        o_clan_buff_c output = arEncrypt.Value;
        if (output.o_result != 0)
        {
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        // Only i_useGem equal to 1 overwrites the player's gems with the server's remaining total.
        if (i_useGem == (int)1)
        { Player_Info.instance.Gem = (uint)output.o_cur_gem_if_use_gem; }

        //갱신
        m_MyGuildInfo.guild_Point = output.o_cur_score;

        // For calls with i_Last false, serverReadOK is never raised on success. It becomes true
        // only after a call with i_Last true has re-read the buffs.
        if (i_Last)
        {
            // Coroutine_GuildBuff_Read clears and raises the flag on its own; it is raised again
            // here after that read returns.
            yield return RootScript.StartRootCoroutine(Coroutine_GuildBuff_Read());
            serverReadOK = true;
        }
    }

    /// <summary>
    /// Replaces the cached guild buff list with the server's current buffs, then rebuilds the skill
    /// tree info from them.
    /// </summary>
    public IEnumerator Coroutine_GuildBuff_Read()
    {
        serverReadOK = false;
        WebServiceFacade<Clan> webFacade = new WebServiceFacade<Clan>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        CoroutineExention.Coroutine<o_clan_buff_r> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_clan_buff_r, i_clan_buff_r, Clan>(
            webFacade
           , webFacade.Service.P_CLAN_BUFF_R
           , webFacade.Service.BeginSP_CALL_RAW
           , webFacade.Service.EndSP_CALL_RAW
           , new i_clan_buff_r()
           {
               i_user_no = Player_Info.instance.User_no
           }
            );

        yield return arEncrypt.coroutine;

        o_clan_buff_r output = arEncrypt.Value;
        if (output.o_result != 0)
        {
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        //갱신
        m_MyGuildInfo.guild_BuffList.Clear();

        // The list is cleared only after a successful reply, so a failed read keeps the previous
        // buffs. Each server buff becomes one BuffInfo flagged as a guild buff and not an event
        // buff.
        for (int i = 0; i < output.buffs.Length; ++i)
        {
            clan_buff buffinfo = output.buffs[i];
            BuffInfo newBuff = new BuffInfo();
            newBuff.bEvent = false;
            newBuff.bGuild = true;
            newBuff.buff_type = (BuffInfo.FunctionType)buffinfo.buff_type;
            newBuff.buff_value_1 = buffinfo.buff_value;
            // Converts remaining seconds into an absolute local expiry time. A remain_sec of 3600
            // read at 14:00 gives expire_time 15:00.
            newBuff.expire_time = DateTime.Now.AddSeconds((double)buffinfo.remain_sec);
            // Only these three types get a title, description, sprite and secondary value. A buff
            // of any other type is still added, with those fields left at their defaults.
            switch (newBuff.buff_type)
            {
                case BuffInfo.FunctionType.ExpPotion:
                    newBuff.title = LocaleString.Find("Lobby.Guild.Skill");
                    // The secondary value and the description key are both looked up from the buff
                    // type together with buff_value_1.
                    newBuff.buff_value_2 = FindGuildBuffIndex(BuffInfo.FunctionType.ExpPotion, newBuff.buff_value_1);
                    string ExpDescKey = FindGuildBuffDescKey(BuffInfo.FunctionType.ExpPotion, newBuff.buff_value_1);
                    newBuff.desc = LocaleString.Find(ExpDescKey);
                    newBuff.sprite = "icon_buff_exp_guild";
                    break;
                case BuffInfo.FunctionType.GoldPotion:
                    newBuff.title = LocaleString.Find("Lobby.Guild.Skill");
                    newBuff.buff_value_2 = FindGuildBuffIndex(BuffInfo.FunctionType.GoldPotion, newBuff.buff_value_1);
                    string GoldDescKey = FindGuildBuffDescKey(BuffInfo.FunctionType.GoldPotion, newBuff.buff_value_1);
                    newBuff.desc = LocaleString.Find(GoldDescKey);
                    newBuff.sprite = "icon_buff_gold_guild";
                    break;
                case BuffInfo.FunctionType.HonorPotion:
                    newBuff.title = LocaleString.Find("Lobby.Guild.Skill");
                    newBuff.buff_value_2 = FindGuildBuffIndex(BuffInfo.FunctionType.HonorPotion, newBuff.buff_value_1);
                    string HonorDescKey = FindGuildBuffDescKey(BuffInfo.FunctionType.HonorPotion, newBuff.buff_value_1);
                    newBuff.desc = LocaleString.Find(HonorDescKey);
                    newBuff.sprite = "icon_buff_honor_guild";
                    break;

            }

            m_MyGuildInfo.guild_BuffList.Add(newBuff);
        }

        // Runs after the list is fully rebuilt, so the skill tree update sees every new buff.
        UpdateSkillTreeInfo();
        serverReadOK = true;
    }

    /// <summary>
    /// Starts the update coroutine on RootScript and returns without waiting for it.
    /// </summary>
    public void GuildUser_Info_Update(byte i_Veto)
    {
        RootScript.StartRootCoroutine(Coroutine_GuildUser_Info_Update(i_Veto));
    }

    /// <summary>
    /// Sends this user's nickname, level, leader hero index, public data and a veto value to their
    /// member record. It then mirrors the veto into the delegate_Master flags.
    /// </summary>
    public IEnumerator Coroutine_GuildUser_Info_Update(byte i_Veto)
    {
        serverReadOK = false;
        WebServiceFacade<Clan> webFacade = new WebServiceFacade<Clan>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        // The leader slot of party group 1 supplies the hero index and public data sent below.
        HeroInfo Leader = Player_Info.instance.GetPartyList(Player_Info.ePartyGroup.eGroup_1)[Player_Info.ePartySlot.eLeader];

        CoroutineExention.Coroutine<o_clanner_info_u> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_clanner_info_u, i_clanner_info_u, Clan>(
            webFacade
           , webFacade.Service.P_CLANNER_INFO_U
           , webFacade.Service.BeginSP_CALL_RAW
           , webFacade.Service.EndSP_CALL_RAW
           , new i_clanner_info_u()
           {
               i_user_no = Player_Info.instance.User_no,
               i_nick_name = Player_Info.instance.NicName,
               i_user_level = (short)Player_Info.instance.Lv,
               i_char_index = (int)Leader.index,
               i_veto = i_Veto,
               i_public_data = GetClannerPubData(Leader)
           }
            );

        yield return arEncrypt.coroutine;

        o_clanner_info_u output = arEncrypt.Value;
        // On failure the flag is raised and the coroutine ends without calling the error handler.
        // No dialog is shown and the delegate flags are left unchanged.
        if (output.o_result != 0)
        {
            serverReadOK = true;
            yield break;
        }

        //갱신
        if ((int)0 < i_Veto)
        {
            // Any veto above zero clears delegate_Master in both cached structures, and zero sets
            // it. For example, i_Veto 1 gives false and 0 gives true, keeping the two structures
            // in step.
            m_guildBaseInfo.delegate_Master = false;
            m_MyGuildInfo.delegate_Master = false;
        }
        else
        {
            m_guildBaseInfo.delegate_Master = true;
            m_MyGuildInfo.delegate_Master = true;
        }

        serverReadOK = true;
    }

    /// <summary>
    /// Saves the guild's introduction, notice, join-acceptance setting and clan-war setting, then
    /// caches the same values locally.
    /// </summary>
    public IEnumerator Coroutine_Guild_Info_Update(string i_Comment, string i_notice, byte i_need_accept,byte i_guildbattleallow)
    {
        serverReadOK = false;
        WebServiceFacade<Clan> webFacade = new WebServiceFacade<Clan>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        // i_block_all_application is always sent as 0 and i_level_lower_bound as 1; only the other
        // fields come from the parameters.
        CoroutineExention.Coroutine<o_clan_info_u> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_clan_info_u, i_clan_info_u, Clan>(
            webFacade
           , webFacade.Service.P_CLAN_INFO_U
           , webFacade.Service.BeginSP_CALL_RAW
           , webFacade.Service.EndSP_CALL_RAW
           , new i_clan_info_u()
           {
               i_user_no = Player_Info.instance.User_no,
               i_comment_message = i_Comment,
               i_need_accept_confirm = i_need_accept,
               i_block_all_application = 0,
               i_level_lower_bound = 1,
               i_notice_message = i_notice,
               i_block_clan_war = i_guildbattleallow
           }
            );

        yield return arEncrypt.coroutine;

        o_clan_info_u output = arEncrypt.Value;
        if (output.o_result != 0)
        {
            switch (output.o_result)
            {
                // For this code the flag is raised and the coroutine ends without updating the
                // cached fields or showing an error.
                case 250240003:
                    serverReadOK = true;
                    yield break;
                default:
                    yield return RootScript.HandleLogicErrorWebService(output);
                    yield break;
            }
        }

        //갱신
        m_MyGuildInfo.introduction_msg = i_Comment;
        m_MyGuildInfo.notice_msg = i_notice;
        // The parameter is sent as i_block_clan_war, so the cached guildBattleAllow is its
        // inverse: 0 gives true and 1 gives false.
        m_MyGuildInfo.guildBattleAllow = (i_guildbattleallow == (byte) 0);
        // free_Join is the inverse of i_need_accept: any value above zero gives false, and zero
        // gives true.
        if (0 < i_need_accept)
        { m_MyGuildInfo.free_Join = false; }
        else
        { m_MyGuildInfo.free_Join = true; }

        serverReadOK = true;
    }

    /// <summary>
    /// Loads every member of the user's own guild into m_GuildUserinfoList. From that list it
    /// derives the master's nickname, the user's own role flags and the member count, then runs the
    /// boss-player read.
    /// </summary>
    public IEnumerator Coroutine_Guild_User_Read_All()
    {
        serverReadOK = false;
        // The list is cleared before the request, so after a failed read it stays empty.
        m_GuildUserinfoList.Clear();

        WebServiceFacade<Clan> webFacade = new WebServiceFacade<Clan>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        CoroutineExention.Coroutine<o_clanner_read_all> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_clanner_read_all, i_clanner_read_all, Clan>(
            webFacade
           , webFacade.Service.P_CLANNER_READ_ALL
           , webFacade.Service.BeginSP_CALL_RAW
           , webFacade.Service.EndSP_CALL_RAW
           , new i_clanner_read_all()
           {
               i_user_no = Player_Info.instance.User_no,
               i_clan_no = m_MyGuildInfo.guild_no
           }
            );

        yield return arEncrypt.coroutine;

        o_clanner_read_all output = arEncrypt.Value;
        if (output.o_result != 0)
        {
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        //갱신

        GuildUserinfo info = null;
        clanner_info temp = null;
        // Each member in the reply becomes a GuildUserinfo that is not an applicant. A null or
        // empty message is stored as an empty string.
        for (int i = 0; i < output.clanners.Length; ++i)
        {
            temp = output.clanners[i];
            info = new GuildUserinfo();
            info.ApplicationUser = false;
            info.user_no = temp.user_no;
            info.clanner_grade = temp.clanner_grade;
            info.ipt_time = temp.ipt_time;
            info.last_login_time = temp.last_login_time;
            info.nick_name = temp.nick_name;
            info.user_level = temp.user_level;
            info.char_index = temp.char_index;
            info.attend_date = temp.attend_date;
            info.prev_attend_date = temp.prev_attend_date;
            info.message = (!string.IsNullOrEmpty(temp.clanner_message)) ? temp.clanner_message : string.Empty;
            info.last_message_time = temp.message_upt_date;
            info.score = temp.score;
            info.veto = temp.veto;
            info.loyalty = temp.loyalty;
            info.Public_Data = temp.public_data;
            m_GuildUserinfoList.Add(info);

            // Any grade-1 member's nickname is stored as master_nickName; if the reply held
            // several, the last one would win.
            if (( (int)info.clanner_grade == 1))
            {
                m_MyGuildInfo.master_nickName = info.nick_name;
            }

            // For the current user, grade 1 sets isGuild_Master and grade 2 sets
            // isGuild_SubMaster. Any other grade clears both.
            if (Player_Info.instance.User_no == info.user_no)
            {
                m_guildBaseInfo.isGuild_Master = ((int)info.clanner_grade == 1);
                m_guildBaseInfo.isGuild_SubMaster = ((int)info.clanner_grade == 2);
            }
        }

        // The member count is the reply's length. The boss-player read that follows is awaited
        // before serverReadOK is raised.
        MyGuildInfo.member_Count = output.clanners.Length;
        //기사단 보스 처치 유저 조회
        yield return RootScript.StartRootCoroutine(Coroutine_CLANNER_BOSS_PLAYERS_R());
        serverReadOK = true;
    }

    /// <summary>
    /// Reads the members of another guild, chosen by i_guild_no, into m_VisitGuildUserinfoList. The
    /// own member list, master name and role flags are left untouched.
    /// </summary>
    public IEnumerator Coroutine_Visit_Guild_User_Read_All(int i_guild_no)
    {
        serverReadOK = false;

        WebServiceFacade<Clan> webFacade = new WebServiceFacade<Clan>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        CoroutineExention.Coroutine<o_clanner_read_all> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_clanner_read_all, i_clanner_read_all, Clan>(
            webFacade
           , webFacade.Service.P_CLANNER_READ_ALL
           , webFacade.Service.BeginSP_CALL_RAW
           , webFacade.Service.EndSP_CALL_RAW
           , new i_clanner_read_all()
           {
               i_user_no = Player_Info.instance.User_no,
               i_clan_no = i_guild_no
           }
            );

        yield return arEncrypt.coroutine;

        o_clanner_read_all output = arEncrypt.Value;
        if (output.o_result != 0)
        {
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        //갱신
        m_VisitGuildUserinfoList.Clear();

        GuildUserinfo info = null;
        clanner_info temp = null;
        // Builds entries the same way as the own-guild read, but loyalty is not copied. The list
        // was cleared only after a successful reply.
        for (int i = 0; i < output.clanners.Length; ++i)
        {
            temp = output.clanners[i];
            info = new GuildUserinfo();
            info.ApplicationUser = false;
            info.user_no = temp.user_no;
            info.clanner_grade = temp.clanner_grade;
            info.ipt_time = temp.ipt_time;
            info.last_login_time = temp.last_login_time;
            info.nick_name = temp.nick_name;
            info.user_level = temp.user_level;
            info.char_index = temp.char_index;
            info.attend_date = temp.attend_date;
            info.prev_attend_date = temp.prev_attend_date;
            info.message = (!string.IsNullOrEmpty(temp.clanner_message)) ? temp.clanner_message : string.Empty;
            info.last_message_time = temp.message_upt_date;
            info.score = temp.score;
            info.veto = temp.veto;
            info.Public_Data = temp.public_data;
            m_VisitGuildUserinfoList.Add(info);
        }

        serverReadOK = true;

    }

    /// <summary>
    /// Sends this user's member message; no cached member entry is updated here.
    /// </summary>
    public IEnumerator Coroutine_MESSAGE_UPDATE(string i_Msg)
    {
        serverReadOK = false;
        WebServiceFacade<Clan> webFacade = new WebServiceFacade<Clan>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        CoroutineExention.Coroutine<o_clanner_message_update> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_clanner_message_update, i_clanner_message_update, Clan>(
            webFacade
           , webFacade.Service.P_CLANNER_MESSAGE_UPDATE
           , webFacade.Service.BeginSP_CALL_RAW
           , webFacade.Service.EndSP_CALL_RAW
           , new i_clanner_message_update()
           {
               i_user_no = Player_Info.instance.User_no,
               i_message = i_Msg
           }
            );

        yield return arEncrypt.coroutine;

        o_clanner_message_update output = arEncrypt.Value;
        if (output.o_result != 0)
        {
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }
        serverReadOK = true;
    }

    /// <summary>
    /// Reads the server's play-coin boards and syncs each matching local PlayCoin from them.
    /// </summary>
    public IEnumerator Coroutine_CLANNER_GAME_PLAY_BOARD_R()
    {
        serverReadOK = false;
        WebServiceFacade<Clan> webFacade = new WebServiceFacade<Clan>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        CoroutineExention.Coroutine<o_clanner_game_play_board_r> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_clanner_game_play_board_r, i_clanner_game_play_board_r, Clan>(
            webFacade
           , webFacade.Service.P_CLANNER_GAME_PLAY_BOARD_R
           , webFacade.Service.BeginSP_CALL_RAW
           , webFacade.Service.EndSP_CALL_RAW
           , new i_clanner_game_play_board_r()
           {
               i_user_no = Player_Info.instance.User_no
           }
            );

        yield return arEncrypt.coroutine;

        o_clanner_game_play_board_r output = arEncrypt.Value;
        if (output.o_result != 0)
        {
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        // A null board list skips syncing. Boards whose game type has no local PlayCoin are
        // skipped one by one.
        if (output.clanner_game_play_boards != null)
        {
            PlayCoin coin = null;
            foreach (clanner_game_play_board pBoardInfo in output.clanner_game_play_boards)
            {
                coin = Player_Info.instance.GetPlayCoin(pBoardInfo.game_type);
                if (coin != null)
                {
                    // Each coin takes the server's coin amount together with the seconds already
                    // passed, as reported by the board.
                    coin.SetServerSyncInfo(pBoardInfo.p_coin, pBoardInfo.passed_sec);
                }
            }
        }
        serverReadOK = true;
    }

    /// <summary>
    /// Sends the tower reward request with a fixed group number. It stamps reward_date and, for a
    /// type-4 reward, updates the player's gems and shows a reward popup.
    /// </summary>
    public IEnumerator Coroutine_CLANNER_TOWER_REWARD_INFO_U()
    {
        serverReadOK = false;
        WebServiceFacade<Clan> webFacade = new WebServiceFacade<Clan>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        CoroutineExention.Coroutine<o_clanner_tower_reward_info_u> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_clanner_tower_reward_info_u, i_clanner_tower_reward_info_u, Clan>(
            webFacade
           , webFacade.Service.P_CLANNER_TOWER_REWARD_INFO_U
           , webFacade.Service.BeginSP_CALL_RAW
           , webFacade.Service.EndSP_CALL_RAW
           , new i_clanner_tower_reward_info_u()
           {
               i_user_no = Player_Info.instance.User_no,
               i_group_no = 92
           }
            );

        yield return arEncrypt.coroutine;

        o_clanner_tower_reward_info_u output = arEncrypt.Value;
        if (output.o_result != 0)
        {
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        // reward_date is stamped with the local time as soon as the reply succeeds, whether or not
        // the reward below matches.
        instance.guildBaseInfo.reward_date  = DateTime.Now;

        // Only the first rewarded entry is examined. When its type is 4, the gem count is set from
        // o_db.o_cur_gemstone and the popup shows that entry's value.
        UserResult rewardInfo = output.o_mission_reward.rewarded_list[0];
        if (rewardInfo != null && rewardInfo.type == 4) //보상 Gem 갱신!
        {
            Player_Info.instance.Gem = (uint)output.o_db.o_cur_gemstone;

            // 보상 팝업
            UIPanel_Message_Confirm panel = PanelRoot. Show<UIPanel_Message_Confirm>();
            panel.ShowMessage(string.Format(LocaleString.Find("Lobby.GuildDungeon.GetReward"), rewardInfo.value), null);
        }

        serverReadOK = true;
    }

    /// <summary>
    /// Read-only view of m_CLAN_TOWER_START_OK; nothing in this file writes the field.
    /// </summary>
    public bool CLAN_TOWER_START_OK
    {
        get { return m_CLAN_TOWER_START_OK; }
    }
}
