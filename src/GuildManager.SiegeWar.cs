/*
 * Fetches and updates guild siege and guild battle state from the server and caches it on
 * GuildManager for the UI. Every coroutine follows the same path: clear serverReadOK, build a
 * request from Player_Info and cached guild data, send it through
 * CryptoFacade.EncryptCallServiceEx on a fresh WebServiceFacade<Clan>, and yield until it
 * finishes. A nonzero o_result then goes to error handling; otherwise the response is copied into
 * m_GuildSiegeBattleInfo, guildBattleInfo or the member list and serverReadOK is set. Later battle
 * calls reuse the season and day stored by Coroutine_P_CLAN_WAR_R, and
 * Coroutine_P_CLAN_WAR_ROUND_END depends on the enemy and game number that
 * Coroutine_P_CLAN_WAR_ROUND_START stores, so a round is a start call followed by an end call.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 길드 정보를 들고 있는 곳
/// </summary>
public partial class GuildManager
{
    #region 성 공방전 관련 정보

    /// <summary>
    /// 정보 가져오기
    /// os_clan_siege_info_r
    /// </summary>
    public IEnumerator Coroutine_CLAN_SIEGE_INFO_R()
    {
        // serverReadOK is cleared first and set again only at the end of a successful read, so a
        // caller that yields on this coroutine can check it afterwards to tell success from an
        // error exit.
        serverReadOK = false;
        // A new facade is built for each call and stamped with the shared CryptoFacade._header
        // before the request goes out.
        WebServiceFacade<Clan> webFacade = new WebServiceFacade<Clan>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        i_clan_siege_info_r input = new i_clan_siege_info_r();
        input.i_user_no = Player_Info.instance.User_no;    /*                 사용자 번호 */
        input.i_clan_no = MyGuildInfo.guild_no;        /*                 혈맹 번호 */

        // The stored-procedure delegate and the raw Begin/End pair are handed to
        // EncryptCallServiceEx, which returns a handle whose coroutine must be yielded before
        // Value holds the decoded response.
        var arEncrypt = CryptoFacade.EncryptCallServiceEx<o_clan_siege_info_r, i_clan_siege_info_r, Clan>(
                            webFacade,
                            webFacade.Service.P_CLAN_SIEGE_INFO_R,
                            webFacade.Service.BeginSP_CALL_RAW,
                            webFacade.Service.EndSP_CALL_RAW,
                            input);
        yield return arEncrypt.coroutine;
        o_clan_siege_info_r output = arEncrypt.Value;

        // Zero means success; any other value is treated as an error code.
        if (output.o_result != 0)
        {
            // Only a default branch exists, so every nonzero result goes to the generic handler
            // and the coroutine exits with the cached siege data untouched and serverReadOK still
            // false.
            switch ((ERROR_CODE)output.o_result)
            {
                default:
                    yield return RootScript.HandleLogicErrorWebService(output);
                    yield break;
            }
        }

        ///기존 정보에서 업데이트
        m_GuildSiegeBattleInfo.iCastleNo = output.o_cur_siege_castle_no;
        m_GuildSiegeBattleInfo.iCastellanGuildNo = output.o_cur_castellan_clan_no;
        m_GuildSiegeBattleInfo.iGuild_SiegeScore = output.o_cur_siege_score;
        m_GuildSiegeBattleInfo.iMy_SiegeScore = output.o_cur_siege_my_score;
        m_GuildSiegeBattleInfo.iCurRanking = output.o_cur_rank;
        m_GuildSiegeBattleInfo.iCurSeason = output.o_cur_season;
        m_GuildSiegeBattleInfo.iCurRound = output.o_cur_round;
        // The raw siege state byte is cast straight to RemainTimeInfo.eType, so the server values
        // must match that enum. The season countdown, by contrast, is always typed as eEnd and
        // only its seconds come from the server.
        m_GuildSiegeBattleInfo.stRemainTimeInfo.eTimeType = (RemainTimeInfo.eType)output.o_siege_state;
        m_GuildSiegeBattleInfo.stRemainTimeInfo.RemainTime_Sec = output.o_state_remain_sec;
        m_GuildSiegeBattleInfo.stRemainTimeInfo_Season.eTimeType = RemainTimeInfo.eType.eEnd;
        m_GuildSiegeBattleInfo.stRemainTimeInfo_Season.RemainTime_Sec = output.o_season_remain_sec;

        //보상지급여부 
        m_GuildSiegeBattleInfo.IsSeasonReward = (output.o_pre_season_reward == (byte)1) ? true : false;
        // Only the byte value 1 counts as true; 0 or any other value such as 2 gives false.
        m_GuildSiegeBattleInfo.IsWinnerReward = (output.o_winner_reward_flag == (byte)1) ? true : false;

        //침공가능혈맹
        m_GuildSiegeBattleInfo.iCastellanGuildNo2 = output.o_clan_no_2;
        // These two extra clan numbers sit beside iCastellanGuildNo; Coroutine_CLAN_SIEGE_INFO_U
        // tests all three together to decide whether the player's score is reset.
        m_GuildSiegeBattleInfo.iCastellanGuildNo3 = output.o_clan_no_3;


        clan_siege_play_info[] all_info = output.o_clan_siege_play_infos;
        // When the play list is null, both the cached list and the members' siege stats keep their
        // previous values instead of being emptied.
        if(all_info != null)
        {
            m_GuildSiegeBattleInfo.list_Siege_Play_Info.Clear();
            m_GuildSiegeBattleInfo.list_Siege_Play_Info.AddRange(all_info);

            // Every member is reset to zero before matching, so a member with no play row ends at
            // 0 tries and 0 score. If one user had two rows, the later row would overwrite the
            // earlier one rather than being summed.
            for(int i=0; i<m_GuildUserinfoList.Count; ++i)
            {
                m_GuildUserinfoList[i].siegeBattleTotalCount = 0;
                m_GuildUserinfoList[i].privateScore = 0;

                for (int j = 0; j < all_info.Length; ++j)
			    {
			        if(m_GuildUserinfoList[i].user_no == all_info[j].user_no)
                    {
                        m_GuildUserinfoList[i].siegeBattleTotalCount = all_info[j].try_cnt;
                        m_GuildUserinfoList[i].privateScore = all_info[j].score;
                    }                    
			    }
            }
        }

        // History rows are cleared first, then rebuilt from the server list;
        // null entries are skipped, and a null list throws here.
        m_GuildSiegeBattleInfo.list_SiegeHistory.Clear();
        // Each row copies only the castle number and round into a new SiegeHistory, so any other
        // fields the server sends are not kept.
        for (int i = 0; i < output.o_castle_hist_list.Length; ++i)
        {
            if (output.o_castle_hist_list[i] == null)
                continue;

            Guild_SiegeBattleInfo.SiegeHistory History = new Guild_SiegeBattleInfo.SiegeHistory();
            History.iCastleNo = output.o_castle_hist_list[i].castle_no;
            History.iRound = output.o_castle_hist_list[i].round;
            m_GuildSiegeBattleInfo.list_SiegeHistory.Add(History);

        }

        // Reached only when every step above succeeded.
        serverReadOK = true;
        yield break;
    }

    /// <summary>
    /// 대상길드 변경 선택
    /// os_clan_siege_info_u
    /// </summary>
    public IEnumerator Coroutine_CLAN_SIEGE_INFO_U()
    {
        // Same success flag as the read, cleared until the update completes.
        serverReadOK = false;

        WebServiceFacade<Clan> webFacade = new WebServiceFacade<Clan>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        i_clan_siege_info_u input = new i_clan_siege_info_u();
        input.i_clan_no = MyGuildInfo.guild_no;        /*                 혈맹 번호 */
        input.i_user_no = Player_Info.instance.User_no;    /*                 사용자 번호 */
        // Season, state and round are sent from the cached m_GuildSiegeBattleInfo, which the siege
        // coroutines here fill from earlier server responses, so a siege read normally runs before
        // this update.
        input.i_season = m_GuildSiegeBattleInfo.iCurSeason;    /*                 시즌 (Optional) */
        // The cached enum is cast back to a byte, the reverse of the cast used when the state was
        // read.
        input.i_state = (byte)m_GuildSiegeBattleInfo.stRemainTimeInfo.eTimeType;    /*                 상태 (Optional) */
        input.i_round = m_GuildSiegeBattleInfo.iCurRound;

        var arEncrypt = CryptoFacade.EncryptCallServiceEx<o_clan_siege_info_u, i_clan_siege_info_u, Clan>(
                            webFacade,
                            webFacade.Service.P_CLAN_SIEGE_INFO_U,
                            webFacade.Service.BeginSP_CALL_RAW,
                            webFacade.Service.EndSP_CALL_RAW,
                            input);
        yield return arEncrypt.coroutine;
        o_clan_siege_info_u output = arEncrypt.Value;

        if (output.o_result != 0)
        {
            switch ((ERROR_CODE)output.o_result)
            {
                // On this code only the current state and both countdowns are refreshed from the
                // response. The generic error handler is not called, the other siege fields are
                // left as they were, and serverReadOK stays false.
                case ERROR_CODE.eERR_TSAVE_CANT_BREAK:
                    {
                        //현재상태와 남은 시간만 강제로 업데이트함
                        m_GuildSiegeBattleInfo.stRemainTimeInfo.eTimeType = (RemainTimeInfo.eType)output.o_cur_state;
                        m_GuildSiegeBattleInfo.stRemainTimeInfo.RemainTime_Sec = output.o_cur_state_remain_sec;
                        m_GuildSiegeBattleInfo.stRemainTimeInfo_Season.eTimeType = RemainTimeInfo.eType.eEnd;
                        m_GuildSiegeBattleInfo.stRemainTimeInfo_Season.RemainTime_Sec = output.o_season_remain_sec;
                    }
                    // Exiting here skips the full update below, including Clear_SiegePageInfo.
                    yield break;
                default:
                    yield return RootScript.HandleLogicErrorWebService(output);
                    yield break;
            }
        }

        ///기존 정보에서 업데이트
        m_GuildSiegeBattleInfo.iCastleNo = output.o_castle_no;
        // Unlike the read, this response carries no guild score, rank or per-member play list, so
        // those cached values are kept as they were.
        m_GuildSiegeBattleInfo.iCastellanGuildNo = output.o_castellan_clan_no;
        m_GuildSiegeBattleInfo.iCurSeason = output.o_cur_season;
        m_GuildSiegeBattleInfo.iCurRound = output.o_cur_round;
        m_GuildSiegeBattleInfo.stRemainTimeInfo.eTimeType = (RemainTimeInfo.eType)output.o_cur_state;
        m_GuildSiegeBattleInfo.stRemainTimeInfo.RemainTime_Sec = output.o_cur_state_remain_sec;
        m_GuildSiegeBattleInfo.stRemainTimeInfo_Season.eTimeType = RemainTimeInfo.eType.eEnd;
        m_GuildSiegeBattleInfo.stRemainTimeInfo_Season.RemainTime_Sec = output.o_season_remain_sec;

        //보상지급여부 
        m_GuildSiegeBattleInfo.IsSeasonReward = (output.o_season_reward_flag == (byte)1) ? true : false;
        m_GuildSiegeBattleInfo.IsWinnerReward = (output.o_winner_reward_flag == (byte)1) ? true : false;

        //침공가능혈맹
        m_GuildSiegeBattleInfo.iCastellanGuildNo2 = output.o_clan_no_2;
        m_GuildSiegeBattleInfo.iCastellanGuildNo3 = output.o_clan_no_3;

        //성주혈맹이 없는 상태이면 점수 초기화
        if(m_GuildSiegeBattleInfo.iCastellanGuildNo == 0 &&
            m_GuildSiegeBattleInfo.iCastellanGuildNo2 == 0 &&
            m_GuildSiegeBattleInfo.iCastellanGuildNo3 == 0)
        {
            m_GuildSiegeBattleInfo.iMy_SiegeScore = 0;
        }

        // 침공 선택시 플레이 스테이지 정보등 삭제
        GuildManager.instance.Clear_SiegePageInfo();

        serverReadOK = true;
        yield break;
    }

    #endregion

    #region 혈맹전 관련 정보

    /// <summary>
    /// A write-only switch: assigning true or false sets the war, play, board, history and rank
    /// refresh flags to that same value in one step.
    /// </summary>
    public bool NeedGuildBattleRead { set { NeedClanWarR = value; NeedClanWarPlayR = value; NeedClanWarBoardR = value; NeedClanWarHistoryR = value; NeedClanRankR = value; } }

    /// <summary>
    /// os_clan_war_r
    /// </summary>
    public IEnumerator Coroutine_P_CLAN_WAR_R()
    {
        // Cleared until the battle summary below has been applied.
        serverReadOK = false;
        WebServiceFacade<Clan> webFacade = new WebServiceFacade<Clan>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        i_clan_war_r input = new i_clan_war_r();
        // Only the user number is sent; the server's response is what fills the season and day
        // later calls send back.
        input.i_user_no = Player_Info.instance.User_no;    /*                 사용자 번호 */

        var arEncrypt = CryptoFacade.EncryptCallServiceEx<o_clan_war_r, i_clan_war_r, Clan>(
                            webFacade,
                            webFacade.Service.P_CLAN_WAR_R,
                            webFacade.Service.BeginSP_CALL_RAW,
                            webFacade.Service.EndSP_CALL_RAW,
                            input);
        yield return arEncrypt.coroutine;
        o_clan_war_r output = arEncrypt.Value;

        if (output.o_result != 0)
        {
            switch ((ERROR_CODE)output.o_result)
            {
                // Level or member shortfalls show the server error, reset this manager with
                // Initialize, and close the guild battle screen when a
                // UIEventReceiver_SelectCharState is registered.
                case ERROR_CODE.eERR_NOT_ENOUGH_CLAN_LEVEL:
                case ERROR_CODE.eERR_NOT_ENOUGH_CLAN_MEMBER:
                    yield return RootScript.HandleLogicErrorWebService(output);
                    instance.Initialize();

                    if (RootScript.ContainsKey<UIEventReceiver_SelectCharState>())
                    {
                        RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseGuildBattle();
                    }
                    break;

                // These time-window codes do not reset the manager. They mark all battle data for
                // refresh and show a sync message, leaving the screen open.
                case ERROR_CODE.eERR_NOT_TODAY_CLAN_FOR_STATE:  // 오늘의 혈맹 정보를 받을 수 없는 시간대입니다.
                case ERROR_CODE.eERR_NOT_USED_PLAT_CHAR:        // 12:00~13:00 사이는 상대클랜을 정할 수 없습니다.
                case ERROR_CODE.eERR_CLAN_WAR_PROC_READY:       // 준비중
                    NeedGuildBattleRead = true;
                    //오늘의 혈맹정보를 받을 수 없는 시간대입니다.
                    PanelRoot.Show<UIPanel_Message_Confirm>()
                        .ShowLocaleString("Lobby.Guild.Battle.Error.ServerSync", null);   // 오늘의 혈맹 정보를 받을 수 없어요.
                    break;
                // Same refresh-and-message handling, only with the member shortage text.
                case ERROR_CODE.eERR_CLAN_WAR_NOT_ENOUGH_CLAN: //혈맹원의 수가 부족하여 친선경기를 할 수 있는 혈맹이 없습니다.
                    {
                        NeedGuildBattleRead = true;
                        //혈맹원 부족
                        PanelRoot.Show<UIPanel_Message_Confirm>()
                            .ShowLocaleString("Lobby.Guild.Battle.Error.MemberShortage", null);   // 혈맹원이 부족하여, 혈맹전을 진행할 수 없어요.
                    }
                    break;
                // Matching is still in progress, so data is marked for refresh and the searching
                // message is shown.
                case ERROR_CODE.eERR_CLAN_WAR_SEARCH_TARGET: //상대 혈맹을 찾고 있습니다.
                    {
                        NeedGuildBattleRead = true;
                        //검색중
                        PanelRoot.Show<UIPanel_Message_Confirm>()
                            .ShowLocaleString("Lobby.Guild.Battle.Error.Searching", null);   // 오늘 혈맹증 대전 매치가 완료되지 않았어요.
                    }
                    break;

                default:			// 알수없는 오류
                    yield return RootScript.HandleLogicErrorWebService(output);
                    break;
            }

            // Every error branch ends here, so the guildBattleInfo fields below are written only
            // on success.
            yield break;
        }

        // The flag is set before the fields are copied and before the rank request, so it reports
        // the war read alone and not the rank fetch that follows.
        serverReadOK = true;

        guildBattleInfo.EnemyGuildNo = output.o_target_clan_no;
        guildBattleInfo.EnemyGuildName = output.o_target_clan_name;
        guildBattleInfo.TodayWinCount = output.o_day_win;
        guildBattleInfo.TodayLoseCount = output.o_day_lose;
        guildBattleInfo.SeasonWinCount = output.o_season_win;
        guildBattleInfo.SeasonLoseCount = output.o_season_lose;
        // Any nonzero o_need_reward enables the season reward, while IsDayReward below needs
        // exactly 1.
        guildBattleInfo.CanSeasonReward = output.o_need_reward == 0 ? false : true;
        guildBattleInfo.CurSeason = output.o_cur_season;
        // CurSeason and CurBattleDays are the values the play, board and round coroutines send
        // back, so this read has to succeed before those calls carry meaningful input.
        guildBattleInfo.CurBattleDays = output.o_clan_war_day;
        guildBattleInfo.CurRemainDaySec = output.o_remain_day_sec;
        guildBattleInfo.EnemyGuildMark = output.o_target_mark_icon;
        guildBattleInfo.EnemyGuildMarkBack = output.o_target_mark_back;
        guildBattleInfo.IsDayReward = output.o_need_day_reward == 1;
        //즉시 만료시간 변환을 위해...
        guildBattleInfo.SeasonEndTime = Player_Info.instance._serverDateTime.GetServerDateTime().AddSeconds(output.o_remain_season_sec);


        // The guild's battle rank is fetched through the root runner and awaited, so this
        // coroutine finishes only after the rank request ends.
        yield return RootScript.StartRootCoroutine(GuildRankingManager.instance.Coroutine_GetMyGuildBattleRank());
    }

    /// <summary>
    /// os_clan_war_play_r
    /// </summary>
    public IEnumerator Coroutine_P_CLAN_WAR_PLAY_R()
    {
        serverReadOK = false;

        WebServiceFacade<Clan> webFacade = new WebServiceFacade<Clan>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        i_clan_war_play_r input = new i_clan_war_play_r();
        input.i_user_no = Player_Info.instance.User_no;    /*                 사용자 번호 */
        // Season and day come from the last successful Coroutine_P_CLAN_WAR_R; the server can
        // reject them as past or next with the codes handled below.
        input.i_cur_season = guildBattleInfo.CurSeason;    /*                 시즌 */
        input.i_clan_war_day = guildBattleInfo.CurBattleDays;    /*                 혈맹전 일차 */

        var arEncrypt = CryptoFacade.EncryptCallServiceEx<o_clan_war_play_r, i_clan_war_play_r, Clan>(
                            webFacade,
                            webFacade.Service.P_CLAN_WAR_PLAY_R,
                            webFacade.Service.BeginSP_CALL_RAW,
                            webFacade.Service.EndSP_CALL_RAW,
                            input);
        yield return arEncrypt.coroutine;
        o_clan_war_play_r output = arEncrypt.Value;


        if (output.o_result != 0)
        {
            switch ((ERROR_CODE)output.o_result)
            {
                // Same handling as the level errors in the war read: show the error, reinitialize,
                // and close the battle screen when its receiver exists.
                case ERROR_CODE.eERR_NOT_TODAY_CLAN_FOR_STATE: //오늘의 혈맹 정보를 받을 수 없는 시간대입니다.
                    yield return RootScript.HandleLogicErrorWebService(output);
                    instance.Initialize();

                    if (RootScript.ContainsKey<UIEventReceiver_SelectCharState>())
                    {
                        RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseGuildBattle();
                    }
                    break;

                case ERROR_CODE.eERR_STATE_IS_PAST:  // 지난 년/라운드/ 스테이지 정보 요청실패
                case ERROR_CODE.eERR_STATE_IS_NEXT:  // 다음 시간대를 조회할 수 없습니다.
                    {
                        // The message coroutine is started without being awaited; its callback
                        // closes the battle screen and opens the guild info panel once the player
                        // confirms. The receiver is checked first, so nothing is shown when the
                        // select state is absent.
                        if (RootScript.ContainsKey<UIEventReceiver_SelectCharState>())
                        {
                            RootScript.StartRootCoroutine(PanelRoot.Show<UIPanel_Message_Confirm>().Coroutine_ShowMessage(LocaleString.Find("Lobby.Guild.Battle.EndBattle"), () =>
                            {
                                RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseGuildBattle();
                                PanelRoot.Show<UIPanel_Guild_Info>();
                            }));
                        }

                        // The refresh flags are set whether or not the message was shown.
                        NeedGuildBattleRead = true;
                    }
                    break;

                default:
                    yield return RootScript.HandleLogicErrorWebService(output);
                    break;
            }

            yield break;
        }

        serverReadOK = true;
        // Win and loss totals are refreshed from this response as well, so they track the latest
        // server counts even without a new war read.
        guildBattleInfo.TodayWinCount = output.o_day_win;
        guildBattleInfo.TodayLoseCount = output.o_day_lose;
        guildBattleInfo.SeasonWinCount = output.o_season_win;
        guildBattleInfo.SeasonLoseCount = output.o_season_lose;

        // The enemy roster is rebuilt from scratch on each successful read.
        guildBattleInfo.EnemyGuildUserInfos.Clear();
        for (int i = 0; i < output.o_infos.Length; ++i)
        {
            GuildUserinfo guildUser = new GuildUserinfo();
            guildUser.user_no = output.o_infos[i].user_no;
            guildUser.nick_name = output.o_infos[i].nick_name;
            guildUser.user_level = output.o_infos[i].user_level;
            guildUser.Public_Data = output.o_infos[i].public_data;
            // The reported play count is capped at MAX_GUILD_BATTLE_DAY_PLAY_COUNT, so a server
            // value above that cap is shown as the cap itself.
            guildUser.guildbattle_play_count = Mathf.Min(GuildBattleInfo.MAX_GUILD_BATTLE_DAY_PLAY_COUNT, (int)output.o_infos[i].play_count);
            // char_index is applied only when the member has no public data string, otherwise
            // CharIndex is left at its default.
            if (string.IsNullOrEmpty(output.o_infos[i].public_data))
            {
                guildUser.CharIndex = output.o_infos[i].char_index;
            }
            // Members whose Hero resolves to null after this setup are dropped from the roster.
            if (guildUser.Hero == null)
            {
                continue;
            }

            guildBattleInfo.EnemyGuildUserInfos.Add(guildUser);
        }

        // The roster is ordered by GuildUserComparer_GuildBattle after every rebuild.
        guildBattleInfo.EnemyGuildUserInfos.Sort(new GuildUserComparer_GuildBattle());

    }

    /// <summary>
    /// os_clan_war_board_r
    /// </summary>
    public IEnumerator Coroutine_P_CLAN_WAR_BOARD_R()
    {
        serverReadOK = false;

        WebServiceFacade<Clan> webFacade = new WebServiceFacade<Clan>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        i_clan_war_board_r input = new i_clan_war_board_r();
        input.i_user_no = Player_Info.instance.User_no;    /*                 사용자 번호 */
        input.i_cur_season = guildBattleInfo.CurSeason;    /*                 시즌 */
        input.i_clan_war_day = guildBattleInfo.CurBattleDays;    /*                 혈맹전 일차 */

        var arEncrypt = CryptoFacade.EncryptCallServiceEx<o_clan_war_board_r, i_clan_war_board_r, Clan>(
                            webFacade,
                            webFacade.Service.P_CLAN_WAR_BOARD_R,
                            webFacade.Service.BeginSP_CALL_RAW,
                            webFacade.Service.EndSP_CALL_RAW,
                            input);
        yield return arEncrypt.coroutine;
        o_clan_war_board_r output = arEncrypt.Value;

        if (output.o_result != 0)
        {
            switch ((ERROR_CODE)output.o_result)
            {
                // Same error handling as the play read: show the error, reinitialize and close the
                // battle screen for this state, and use the end-of-battle message and refresh
                // flags for past or next requests.
                case ERROR_CODE.eERR_NOT_TODAY_CLAN_FOR_STATE: //오늘의 혈맹 정보를 받을 수 없는 시간대입니다.
                    yield return RootScript.HandleLogicErrorWebService(output);
                    instance.Initialize();

                    if (RootScript.ContainsKey<UIEventReceiver_SelectCharState>())
                    {
                        RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseGuildBattle();
                    }
                    break;

                case ERROR_CODE.eERR_STATE_IS_PAST:  // 지난 년/라운드/ 스테이지 정보 요청실패
                case ERROR_CODE.eERR_STATE_IS_NEXT:  // 다음 시간대를 조회할 수 없습니다.
                    {
                        if (RootScript.ContainsKey<UIEventReceiver_SelectCharState>())
                        {
                            RootScript.StartRootCoroutine(PanelRoot.Show<UIPanel_Message_Confirm>().Coroutine_ShowMessage(LocaleString.Find("Lobby.Guild.Battle.EndBattle"), () =>
                            {
                                RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseGuildBattle();
                                PanelRoot.Show<UIPanel_Guild_Info>();
                            }));
                        }

                        NeedGuildBattleRead = true;
                    }
                    break;

                default:
                    yield return RootScript.HandleLogicErrorWebService(output);
                    break;
            }

            yield break;
        }

        serverReadOK = true;

        // Within this file, only the board read clears its own refresh flag on success; the other
        // reads leave their flags as they are.
        NeedClanWarBoardR = false;

        // The board is emptied and then refilled with the server rows, so rows added locally by a
        // round end are replaced by server data here.
        guildBattleInfo.GuildBattleBoards.Clear();
        guildBattleInfo.TodayWinCount = output.o_day_win;
        guildBattleInfo.TodayLoseCount = output.o_day_lose;
        guildBattleInfo.SeasonWinCount = output.o_season_win;
        guildBattleInfo.SeasonLoseCount = output.o_season_lose;
        guildBattleInfo.EnemyTodayWinCount = output.o_target_day_win;
        guildBattleInfo.EnemyTodayLoseCount = output.o_target_day_lose;
        guildBattleInfo.GuildBattleBoards.AddRange(output.o_infos);

        //혈맹전 정보 갱신
        for (int j = 0; j < GuildUserinfoList.Count; j++)
        {
            // Each member's battle total is recomputed as the sum of win plus lose over all board
            // rows with that user number. For example, rows of 2 wins 1 loss and 0 wins 1 loss
            // give a total of 4, and a member with no rows gets 0.
            GuildUserinfoList[j].guildBattleTotalCount = 0;

            for (int i = 0; i < guildBattleInfo.GuildBattleBoards.Count; i++)
            {
                if (GuildUserinfoList[j].user_no == guildBattleInfo.GuildBattleBoards[i].user_no)
                {
                    GuildUserinfoList[j].guildBattleTotalCount += guildBattleInfo.GuildBattleBoards[i].win + guildBattleInfo.GuildBattleBoards[i].lose;
                }
            }
        }
    }
    /// <summary>
    /// os_clan_war_round_start
    /// </summary>
    public IEnumerator Coroutine_P_CLAN_WAR_ROUND_START(long enemy_user_no, bool rand)
    {
        // Cleared until the round start is accepted.
        serverReadOK = false;

        WebServiceFacade<Clan> webFacade = new WebServiceFacade<Clan>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        // A hash from PlatformService, seeded with CryptoFacade.XcSeed, is attached to the
        // request; the round end request carries one too.
        string XhashValue = PlatformService.instance.GetXignCodeHash(CryptoFacade.XcSeed);

        i_clan_war_round_start input = new i_clan_war_round_start();
        input.xhash = XhashValue;
        input.i_user_no = Player_Info.instance.User_no;    /*                 사용자 번호 */
        input.i_cur_season = guildBattleInfo.CurSeason;    /*                 시즌 */
        input.i_clan_war_day = guildBattleInfo.CurBattleDays;    /*                 혈맹전 일차 */
        input.i_target_user_no = enemy_user_no;
        // The list of characters the player used is built by Player_Info and sent as an array.
        input.i_used_char_list = Player_Info.instance.MakeUsedModeCharInfoList(true).ToArray();    //사용한 캐릭터 리스트 (Optional)
        input.i_pub_data = GuildRankingManager.instance.GetRankingOpt_GuildBattle();
        // The bool is sent as a byte: 1 for a random target and 0 for the chosen enemy_user_no.
        input.i_random_choice = rand == true ? (byte)1 : (byte)0;

        var arEncrypt = CryptoFacade.EncryptCallServiceEx<o_clan_war_round_start, i_clan_war_round_start, Clan>(
                            webFacade,
                            webFacade.Service.P_CLAN_WAR_ROUND_START,
                            webFacade.Service.BeginSP_CALL_RAW,
                            webFacade.Service.EndSP_CALL_RAW,
                            input);
        yield return arEncrypt.coroutine;
        o_clan_war_round_start output = arEncrypt.Value;

        if (output.o_result != 0)
        {
            switch ((ERROR_CODE)output.o_result)
            {
                // Losing today's clan or its time window resets the manager and closes the battle
                // screen, like the read errors.
                case ERROR_CODE.eERR_NOT_TODAY_CLAN:
                case ERROR_CODE.eERR_NOT_TODAY_CLAN_FOR_STATE://오늘의 혈맹 정보를 받을 수 없는 시간대입니다.
                    yield return RootScript.HandleLogicErrorWebService(output);
                    instance.Initialize();

                    if (RootScript.ContainsKey<UIEventReceiver_SelectCharState>())
                    {
                        RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseGuildBattle();
                    }
                    break;

                case ERROR_CODE.eERR_STATE_IS_PAST:  // 지난 년/라운드/ 스테이지 정보 요청실패
                case ERROR_CODE.eERR_STATE_IS_NEXT:  // 다음 시간대를 조회할 수 없습니다.
                    {
                        // Here the refresh flags are set before the error is shown, then the
                        // battle screen is closed and the guild info panel opened only if the
                        // select receiver exists.
                        NeedGuildBattleRead = true;
                        yield return RootScript.HandleLogicErrorWebService(output);
                        if (RootScript.ContainsKey<UIEventReceiver_SelectCharState>())
                        {
                            RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseGuildBattle();
                            PanelRoot.Show<UIPanel_Guild_Info>();
                        }
                    }
                    break;

                // These three codes are handled exactly like default: only the generic error
                // handler runs.
                case ERROR_CODE.eERR_CLAN_WAR_OVER_PLAY_COIN: //5 회를 넘어 도전할수 없습니다.
                case ERROR_CODE.eERR_BADHACK_SUM_CHECK_FAIL:
                case ERROR_CODE.eERR_PROCESS_HACK_DETECTED://프로세스 해킹 감지
                    yield return RootScript.HandleLogicErrorWebService(output);
                    break;

                default:
                    yield return RootScript.HandleLogicErrorWebService(output);
                    break;
            }

            yield break;
        }

        serverReadOK = true;
        guildBattleInfo.SeasonWinCount = output.o_cur_season_win;
        guildBattleInfo.SeasonLoseCount = output.o_cur_season_lose;
        guildBattleInfo.TodayWinCount = output.o_cur_day_win;
        guildBattleInfo.TodayLoseCount = output.o_cur_day_lose;
        // The chosen enemy is stored only on success; the round end request and its board update
        // read it back.
        guildBattleInfo.EnemyUserNo = enemy_user_no;

        //게임 번호 전달 
        StartLevel_Info.game_start_time = output.o_game_start_time;
        StartLevel_Info.gameNo = output.o_game_no;
        Player_Info.instance.RefreshInGameBuffInfo(output.o_active_buffs, output.o_active_events, output.o_clan_buffs);
        // The guild battle play coin is resynced from the remaining coins and the elapsed seconds
        // the server reports.
        Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.GuildBattle).SetServerSyncInfo(output.o_remain_play_coin, output.o_passed_sec);

        // The enemy is looked up in the roster built by the play read; if it is not there, the
        // play count and EnemyNickName stay unchanged.
        GuildUserinfo guildUser = guildBattleInfo.FindEnemyUserInfo(enemy_user_no);
        if (guildUser != null)
        {
            //플레이 횟수는 1 증가된 것으로 보이게 해준다.
            guildUser.guildbattle_play_count = Mathf.Min(GuildBattleInfo.MAX_GUILD_BATTLE_DAY_PLAY_COUNT, guildUser.guildbattle_play_count + 1);
            // The nickname is cached so that a new board row created at round end can show the
            // target's name.
            guildBattleInfo.EnemyNickName = guildUser.nick_name;
        }

        yield break;
    }

    /// <summary>
    /// os_clan_war_round_end
    /// </summary>
    public IEnumerator Coroutine_P_CLAN_WAR_ROUND_END(byte isClear, int playRealSec)
    {
        // Cleared until the round result is recorded.
        serverReadOK = false;

        WebServiceFacade<Clan> webFacade = new WebServiceFacade<Clan>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        string XhashValue = PlatformService.instance.GetXignCodeHash(CryptoFacade.XcSeed);

        i_clan_war_round_end input = new i_clan_war_round_end();
        input.xhash = XhashValue;
        input.i_user_no = Player_Info.instance.User_no;    /*                 사용자 번호 */
        input.i_cur_season = guildBattleInfo.CurSeason;    /*                 시즌 */
        input.i_clan_war_day = guildBattleInfo.CurBattleDays;    /*                 혈맹전 일차 */
        input.i_stage_clear = isClear;    /*                 스테이지에서 클리어했는지 여부 */
        input.i_target_user_no = guildBattleInfo.EnemyUserNo;    /*                 혈맹원 번호 (Optional) */
        // Auto battle and auto skill counts are always sent as 0 from this method.
        input.i_auto_battle_cnt = 0;    /*                 자동사냥 횟수 (Optional) */
        input.i_auto_skill_cnt = 0;    /*                 자동스킬 횟수 (Optional) */
        input.i_game_no = StartLevel_Info.gameNo;
        // The player's own member entry supplies the play count sent as the current play coin, so
        // FindGuildUser_Owner has to find the player in the member list.
        input.i_cur_play_coin = FindGuildUser_Owner().guildbattle_play_count;
        input.i_pub_data = GuildRankingManager.instance.GetRankingOpt_GuildBattle();
        input.i_play_real_sec = playRealSec;

        var arEncrypt = CryptoFacade.EncryptCallServiceEx<o_clan_war_round_end, i_clan_war_round_end, Clan>(
                            webFacade,
                            webFacade.Service.P_CLAN_WAR_ROUND_END,
                            webFacade.Service.BeginSP_CALL_RAW,
                            webFacade.Service.EndSP_CALL_RAW,
                            input);
        yield return arEncrypt.coroutine;
        o_clan_war_round_end output = arEncrypt.Value;
        if (output.o_result != 0)
        {
            switch ((ERROR_CODE)output.o_result)
            {
                // Unlike the read errors, this branch reinitializes without closing the battle
                // screen.
                case ERROR_CODE.eERR_NOT_TODAY_CLAN_FOR_STATE: //오늘의 혈맹 정보를 받을 수 없는 시간대입니다.

                    yield return RootScript.HandleLogicErrorWebService(output);
                    instance.Initialize();
                    break;

                default:
                    yield return RootScript.HandleLogicErrorWebService(output);
                    break;
            }

            yield break;
        }

        serverReadOK = true;
        guildBattleInfo.SeasonWinCount = output.o_cur_season_win;
        guildBattleInfo.SeasonLoseCount = output.o_cur_season_lose;
        guildBattleInfo.TodayWinCount = output.o_cur_day_win;
        guildBattleInfo.TodayLoseCount = output.o_cur_day_lose;
        // The guild's point total is replaced with the server's current score.
        MyGuildInfo.guild_Point = output.o_cur_score;
        // Both scores are cast to int before subtracting, so a drop gives a negative gain. For
        // example, 1200 before and 1250 after stores 50.
        StartLevel_Info.getGuildPoint = (int)output.o_after_clan_score - (int)output.o_before_clan_score;

        GuildUserinfo guildUser = FindGuildUser_Owner();
        if (guildUser != null)
        {
            // The gain is the difference from the cached loyalty before it is overwritten. For
            // example, 300 cached and 320 returned gives 20; if the player's entry is missing,
            // neither value changes.
            StartLevel_Info.getServicePoint = (int)(output.o_cur_loyalty - guildUser.loyalty);
            guildUser.loyalty = output.o_cur_loyalty;
        }

        //명예포인트
        if (output.o_is_honor_point_updated == 1)
        {
            // Honor is updated only when the server flags it, and the gain is taken against the
            // old cached value. For example, 100 held and 130 returned gives 30.
            StartLevel_Info.getHonorPoint = output.o_cur_honor_point - Player_Info.instance.Honor_point;
            Player_Info.instance.Honor_point = output.o_cur_honor_point;
        }

        //혈맹전 승급전 결과 승점 
        StartLevel_Info.getGuildBattleWinPoint = output.o_add_medal;

        // A day change marks the state and raises every battle refresh flag, so the next screen
        // pass reloads the new day's data.
        if (output.o_is_day_changed == 1)
        {
            //날짜가 변경될경우 다시 혈맹전정보 받아오기 위해 값 세팅.
            guildBattleInfo.IsDayChange = true;
            NeedGuildBattleRead = true;
        }

        //기록 갱신
        bool isExist = false;
        // Every row of the player against the current enemy gets the result. isClear equal to 1
        // adds a win, and any other byte value adds a loss.
        for (int i = 0; i < guildBattleInfo.GuildBattleBoards.Count; i++)
        {
            if (guildBattleInfo.GuildBattleBoards[i].user_no == Player_Info.instance.User_no &&
                guildBattleInfo.GuildBattleBoards[i].target_user_no == guildBattleInfo.EnemyUserNo)
            {
                isExist = true;
                if (isClear == 1)
                {
                    guildBattleInfo.GuildBattleBoards[i].win += 1;
                }
                else
                {
                    guildBattleInfo.GuildBattleBoards[i].lose += 1;
                }
            }
        }

        // With no matching row, a new local row is built from the player's and enemy's cached
        // names and numbers, and its win or lose is incremented once. It is kept only until the
        // next board read replaces the whole list.
        if (isExist == false)
        {
            clan_war_board board = new clan_war_board();//Board
            board.clan_no = instance.MyGuildInfo.guild_no;
            board.user_no = Player_Info.instance.User_no;
            board.nick_name = Player_Info.instance.NicName;
            board.target_user_no = guildBattleInfo.EnemyUserNo;
            board.target_nick_name = guildBattleInfo.EnemyNickName;    
            if (isClear == 1)
            {
                board.win += 1;
            }
            else
            {
                board.lose += 1;
            }

            guildBattleInfo.GuildBattleBoards.Add(board);
        }
    }
    #endregion
}
