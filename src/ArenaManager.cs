/*
 * Coordinates arena play on the client. It keeps arena state that lasts across screens: the
 * current round number, the chosen opponent, and the revenge and battle-record lists. Each server
 * procedure is wrapped in a coroutine that builds an encrypted request, waits for it, sends
 * failures to RootScript.HandleLogicErrorWebService and copies the results into Player_Info,
 * RankingManager, GuildManager and StartLevel_Info. The normal arena runs opponent list, then
 * opponent info, then round start, then round end, and each step reads fields the previous one
 * stored. The monster arena runs round create, opponent search, round start and round end over its
 * own round number and opponent fields. Calling these steps out of order sends zero or stale
 * values from the shared singleton.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Text;
using System.Collections.Generic;
using GameKernel;

public class ArenaManager
{
    /// <summary>
    /// Holds the shared instance. The constructor, not the getter, assigns it, so every new
    /// ArenaManager() replaces whatever instance was stored before.
    /// </summary>
    private static ArenaManager _instance;

    /// <summary>
    /// Number of the current normal arena round. Initialize and every opponent search set it to
    /// zero, a successful round start sets it, and the round end and keep-win requests send it
    /// back.
    /// </summary>
    long arena_no = 0;

    /// <summary>
    /// Sent as i_seq_no by Coroutine_P_ARENA_REVENGE_END_U.
    /// </summary>
    long revenge_seq_no = 0;

    /// <summary>
    /// Backs Arena_WinCntAcc_Prev. A successful keep-win call resets it to 0.
    /// </summary>
    int arena_win_cntacc_prev = 0;

    /// <summary>
    /// Point value from the last successful monster arena search, sent back unchanged by the
    /// monster round start request.
    /// </summary>
    int monsterMyRmdPoint { set; get; }
    /// <summary>
    /// Opponent's point value from the same monster arena search, sent back unchanged as
    /// i_target_rmd at monster round start.
    /// </summary>
    int monsterEnemyRmdPoint { set; get; }

    o_arena_battle_user_r enemyUserInfo;
    o_arena_revenge_start_u revengeUserInfo;
    /// <summary>
    /// Opponent for the normal arena flow, stored by Coroutine_P_ARENA_OPPONENT_INFO_R. Round start
    /// and round end dereference its o_target_user_no while building their requests, so they throw
    /// if it is still null.
    /// </summary>
    o_arena_opponent_info_r enemyUserInfo_ReNew;

    /// <summary>
    /// Round number of the monster arena. Coroutine_P_MINOR_ARENA_ROUND_C sets it, and the search,
    /// start and end calls of that mode send it.
    /// </summary>
    long monster_arena_no = 0;
    /// <summary>
    /// Opponent from the last successful monster arena search. Monster round start and round end
    /// dereference it.
    /// </summary>
    o_minor_arena_battle_user_r monster_enemyUserInfo;

    public bool ClosedRevengePanel;
    public bool CheckGetReward;
    public double refreshTime;

    public ArenaManager()
    {
        _instance = this;
    }

    /// <summary>
    /// The getter only has to construct an object, because the constructor stores itself into
    /// _instance. There is no locking around this check.
    /// </summary>
    public static ArenaManager instance
    {
        get
        {
            if (_instance == null)
                new ArenaManager();
            return _instance;
        }
    }

    public long Monster_Arena_no
    {
        get { return monster_arena_no; }
        set { monster_arena_no = value; }
    }

    int myRmdPoint
    {
        get;
        set;
    }

    int enemyRmdPoint
    {
        get;
        set;
    }

    public long Arena_no
    {
        get { return arena_no; }
        set { arena_no = value; }
    }

    public int Arena_WinCntAcc_Prev
    {
        get { return arena_win_cntacc_prev; }
        private set { arena_win_cntacc_prev = value; }
    }

    int arena_atk_count = 0;
    public int Arena_Attack_Count
    {
        get { return arena_atk_count; }
        set { arena_atk_count = value; }
    }

    public o_arena_battle_user_r EnemyUserInfo
    {
        get { return enemyUserInfo; }
        set { enemyUserInfo = value; }
    }

    public o_arena_opponent_info_r EnemyUserInfo_ReNew
    {
        get { return enemyUserInfo_ReNew; }
    }

    /// <summary>
    /// Opponents from the last search. Each successful search replaces the whole list, and a reply
    /// with no opponents empties it.
    /// </summary>
    List<opponent_info> enemyUserInfo_Three = new List<opponent_info>();
    public List<opponent_info> EnemyUserInfo_Three
    {
        get { return enemyUserInfo_Three; }
    }

    public o_minor_arena_battle_user_r MonsterEnemyUserInfo
    {
        get { return monster_enemyUserInfo; }
        set { monster_enemyUserInfo = value; }
    }

    /// <summary>
    /// Set by a successful search to server time plus ArenaSearchTime seconds. Initialize puts it
    /// back to DateTime.MinValue.
    /// </summary>
    public DateTime ArenaTrySearch = DateTime.MinValue;

    List<Revenge_User> m_RevengeList = new List<Revenge_User>();
    public List<Revenge_User> RevengeList
    {
        get { return m_RevengeList; }
    }

    List<arena_battle_record_v27> m_BattleRecordList = new List<arena_battle_record_v27>();
    public List<arena_battle_record_v27> BattleRecordList
    {
        get { return m_BattleRecordList; }
    }

    public o_arena_revenge_start_u RevengeUserInfo
    {
        get { return revengeUserInfo; }
        set { revengeUserInfo = value; }
    }

    public bool arenaopponents = false;

    /// <summary>
    /// Resets part of the session state and always returns true. BattleRecordList, the monster
    /// arena fields and enemyUserInfo_ReNew are left untouched.
    /// </summary>
    public bool Initialize()
    {   
        arena_no = 0;
        m_RevengeList.Clear();

        CheckGetReward = false;

        ArenaTrySearch = DateTime.MinValue;
        enemyUserInfo_Three.Clear();

        return true;
    }

    public void Release()
    {
        enemyUserInfo_Three.Clear();
    }

    /// <summary>
    /// Removes the first revenge entry whose battle record has the given sequence number; with no
    /// match the list is unchanged. The break right after Remove is required, because continuing a
    /// foreach over a List that was just modified throws InvalidOperationException.
    /// </summary>
    public void RemoveRevengeList(long i_Seq)
    {
        foreach (var item in m_RevengeList)
        {
            if (item.battle_record.seq_no == i_Seq)
            {
                m_RevengeList.Remove(item);
                break;
            }
        }
    }

    //우승연속승리횟수./. 아레나 연승 수에 따른 gemstone 사용량 정보.
    public int GetArenaKeepWinPrice(int i_successiveCount)
    {
        // Scans every record of Table_Arena_KeepWin_Price and keeps the price of the last one, in
        // the table's enumeration order, whose Successive is at most the count. Records of other
        // types are skipped. With records (1,10), (3,30), (5,50) in that order, a count of 4 gives
        // 30 and a count of 0 gives 0.
        int calGemstone = 0;

        Record_ArenaKeepWinPrice tempRecKeep = null;
        TableBase tableKeepPrice = GameDatabase.FindTable("Table_Arena_KeepWin_Price");
        foreach (IRecord rec in tableKeepPrice.Values)
        {
            tempRecKeep = rec as Record_ArenaKeepWinPrice;
            if (tempRecKeep != null)
            {
                if (i_successiveCount >= tempRecKeep.Successive)
                    calGemstone = tempRecKeep.Price;
            }
        }

        return calGemstone;
    }

    /// <summary>
    /// Requests the opponent list. arenaopponents becomes true only when the server succeeds and
    /// returns at least one opponent; only on that path is the list refilled and the search time
    /// set.
    /// </summary>
    public IEnumerator Coroutine_P_ARENA_OPPONENTS_R()
    {
        arenaopponents = false;
        WebServiceFacade<Arena> webFacade = new WebServiceFacade<Arena>();

        //for xhash.
        String hash = PlatformService.instance.GetXignCodeHash(CryptoFacade.XcSeed);

        CoroutineExention.Coroutine<o_arena_opponents_r> co = CryptoFacade.EncryptCallServiceEx<o_arena_opponents_r, i_arena_opponents_r, Arena>
        (webFacade,
        webFacade.Service.P_ARENA_OPPONENTS_R,
        webFacade.Service.BeginSP_CALL_RAW,
        webFacade.Service.EndSP_CALL_RAW,
        new i_arena_opponents_r
        {
            i_user_no = Player_Info.instance.User_no,
            xhash = hash
        }
        );

        // Suspends until the encrypted call finishes. co.Value is only read after this point.
        yield return co.coroutine;

        o_arena_opponents_r output = co.Value;

        // Cleared before the result check, so a failed or empty search also leaves no round
        // number.
        arena_no = 0;

        if (output.o_result != (int)eWebResult.WR_SUCCESS)
        {
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        // A null opponent array and an empty one are handled alike: the list is emptied and
        // arenaopponents stays false.
        if (output.opponents == null)
        {
            enemyUserInfo_Three.Clear();
            yield break;
        }

        if(output.opponents.Length <=0)
        {
            enemyUserInfo_Three.Clear();
            yield break;
        }

        arenaopponents = true;

        // Uses server time, not the device clock. For example, server time 12:00:00 with
        // ArenaSearchTime 30 gives 12:00:30.
        ArenaTrySearch = Player_Info.instance._serverDateTime.GetServerDateTime().AddSeconds(ConsoleValue.Find("ArenaSearchTime"));

        enemyUserInfo_Three.Clear();
        for (int i = 0; i < output.opponents.Length; i++)
        {
            enemyUserInfo_Three.Add(output.opponents[i]);
        }
    }

    public bool CheckBattleStart = false;
    /// <summary>
    /// Starts a normal arena round against enemyUserInfo_ReNew, so
    /// Coroutine_P_ARENA_OPPONENT_INFO_R must have succeeded first. CheckBattleStart is false while
    /// the call runs and on failure, and true only after success.
    /// </summary>
    public IEnumerator Coroutine_P_ARENA_ROUND_START_RENEW()
    {
        CheckBattleStart = false;

        // The platform update is awaited to completion before the hash is taken for this request.
        yield return RootScript.StartRootCoroutine(PlatformService.instance.Coroutine_UpdateXignCode());

        WebServiceFacade<Arena> webFacade = new WebServiceFacade<Arena>();

        //for xhash.
        String hash = PlatformService.instance.GetXignCodeHash(CryptoFacade.XcSeed);

        CoroutineExention.Coroutine<o_arena_round_start> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_arena_round_start, i_arena_round_start, Arena>
        (webFacade,
        webFacade.Service.P_ARENA_ROUND_START,
        webFacade.Service.BeginSP_CALL_RAW,
        webFacade.Service.EndSP_CALL_RAW,
        new i_arena_round_start
        {
            i_user_no = Player_Info.instance.User_no,
            i_target_user_no = enemyUserInfo_ReNew.o_target_user_no,
            xhash = hash,
            i_used_char_list = Player_Info.instance.MakeUsedCharInfoList(false).ToArray(),
            i_buff_idx = get_SkillServerIdx(Player_Info.instance.player_buff),
        }
        );

        yield return arEncrypt.coroutine;

        o_arena_round_start output = arEncrypt.Value;

        if (output.o_result != (int)eWebResult.WR_SUCCESS)
        {
            yield return RootScript.HandleLogicErrorWebService(output);
            CheckBattleStart = false;
            yield break;
        }
        CheckBattleStart = true;
        // Stored for the later round end and keep-win requests.
        arena_no = output.o_arena_no;

        // Both the arena play coins and the stamina are resynchronised from the server, using the
        // elapsed seconds it reports.
        Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Arena).SetServerSyncInfo(output.o_remain_play_coin, output.o_passed_sec);
        Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission).SetServerSyncInfo(output.o_remain_stamina, output.o_passed_sec);
    }

    /// <summary>
    /// Reports the round result for arena_no. ExitPanel only changes the failure path: it loads the
    /// Character_select level instead of running the error handler.
    /// </summary>
    public IEnumerator Coroutine_P_ARENA_ROUND_END_RENEW(bool i_win, bool ExitPanel = false)
    {
        byte winFlag = 0;

        if (i_win)
            winFlag = 1;

        yield return RootScript.StartRootCoroutine(PlatformService.instance.Coroutine_UpdateXignCode());

        WebServiceFacade<Arena> webFacade = new WebServiceFacade<Arena>();

        //for xhash.
        String hash = PlatformService.instance.GetXignCodeHash(CryptoFacade.XcSeed);

        CoroutineExention.Coroutine<o_arena_round_end> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_arena_round_end, i_arena_round_end, Arena>
        (webFacade,
        webFacade.Service.P_ARENA_ROUND_END,
        webFacade.Service.BeginSP_CALL_RAW,
        webFacade.Service.EndSP_CALL_RAW,
        new i_arena_round_end
            {
                i_user_no = Player_Info.instance.User_no,
                i_arena_no = arena_no,
                i_win_flag = winFlag,
                i_target_user_no = enemyUserInfo_ReNew.o_target_user_no,
                xhash = hash
            });

        yield return arEncrypt.coroutine;

        o_arena_round_end output = arEncrypt.Value;

        if (output.o_result != (int)eWebResult.WR_SUCCESS)
        {
            if (ExitPanel)
                LevelFacade.LoadLevel("Character_select");
            else
                yield return RootScript.HandleLogicErrorWebService(output);

            yield break;
        }

        // Computed before DimensionStone is overwritten, so it holds this round's gain. For
        // example, 1200 from the server against 1000 locally gives 200.
        StartLevel_Info.getDimensionStone = (int)(output.o_dimension_stone - Player_Info.instance.DimensionStone);

        Player_Info.instance.DimensionStone = (uint)output.o_dimension_stone;
        Player_Info.instance.Arena_defeat_count = output.o_my_defeat_cnt;
        Player_Info.instance.Arena_win_count = output.o_my_win_cnt;
        RankingManager.instance.MyRankArena.rank = output.o_my_rank_e;
        // Start rank minus end rank. Moving from rank 120 to rank 100 gives 20, and a fall in rank
        // gives a negative number.
        StartLevel_Info.getRankingUpGrade = output.o_my_rank_s - output.o_my_rank_e;

        RankingManager.instance.MyRankArena.defence_cnt = (sbyte)output.o_my_def_cnt_e;

        // The elapsed seconds are passed as 0 here, unlike at round start.
        Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Arena).SetServerSyncInfo(output.o_remain_play_coin, 0);

        // Guild figures change only when the server flags a score change, guild info is loaded and
        // the player is found in its member list. Otherwise getGuildPoint and getServicePoint keep
        // their earlier values.
        if(output.o_is_changed_score == 1)
        {
            if(GuildManager.instance.MyGuildInfo != null)
            {
                GuildManager.instance.MyGuildInfo.guild_Point = output.o_after_clan_score;
                GuildUserinfo Info = GuildManager.instance.FindGuildUser(Player_Info.instance.User_no);
                if(Info != null)
                {
                    StartLevel_Info.getGuildPoint = (int)(output.o_after_clan_score - output.o_before_clan_score);
                    // The loyalty gain uses the local value before the lines below overwrite it,
                    // so this order matters.
                    StartLevel_Info.getServicePoint = (int)(output.o_cur_loyalty - Info.loyalty);

                    Info.score = output.o_cur_score;
                    Info.loyalty = output.o_cur_loyalty;
                }                        
            }                      
        }
    }

    /// <summary>
    /// Loads one opponent's details. On success it replaces enemyUserInfo_ReNew; on a null reply or
    /// a failure the previous value stays.
    /// </summary>
    public IEnumerator Coroutine_P_ARENA_OPPONENT_INFO_R(long target_UserNo)
    {
        WebServiceFacade<Arena> webFacade = new WebServiceFacade<Arena>();

        //for xhash.
        String hash = PlatformService.instance.GetXignCodeHash(CryptoFacade.XcSeed);

        CoroutineExention.Coroutine<o_arena_opponent_info_r> co = CryptoFacade.EncryptCallServiceEx<o_arena_opponent_info_r, i_arena_opponent_info_r, Arena>
        (webFacade,
        webFacade.Service.P_ARENA_OPPONENT_INFO_R,
        webFacade.Service.BeginSP_CALL_RAW,
        webFacade.Service.EndSP_CALL_RAW,
        new i_arena_opponent_info_r
        {
            i_user_no = Player_Info.instance.User_no,
            xhash = hash,
            i_target_user_no = target_UserNo
        }
        );

        yield return co.coroutine;

        o_arena_opponent_info_r output = co.Value;

        if (output == null)
        {
            yield break;
        }
        if (output.o_result != (int)eWebResult.WR_SUCCESS)
        {
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        // Writes through the singleton rather than this, so calling this on another ArenaManager
        // object still updates the shared instance.
        instance.enemyUserInfo_ReNew = output;

    }

    //아레나 로비 진입
    public IEnumerator Coroutine_P_ARENA_LOBBY_R()
    {
        // Built before the call so that the same string is both sent and stored as
        // MyRankArena.pub_data.
        string pubData = Get_ArenaPubData();

        WebServiceFacade<Arena> webFacade = new WebServiceFacade<Arena>();

        //for xhash.
        String hash = PlatformService.instance.GetXignCodeHash(CryptoFacade.XcSeed);

        CoroutineExention.Coroutine<o_arena_lobby_r> co = CryptoFacade.EncryptCallServiceEx<o_arena_lobby_r, i_arena_lobby_r, Arena>
        (webFacade,
        webFacade.Service.P_ARENA_LOBBY_R,
        webFacade.Service.BeginSP_CALL_RAW,
        webFacade.Service.EndSP_CALL_RAW,
        new i_arena_lobby_r
        {
            i_user_no = Player_Info.instance.User_no,
            xhash = hash,
            i_pub_data = pubData
        }
        );

        yield return co.coroutine;

        o_arena_lobby_r output = co.Value;

        if(output == null)
        {
        	yield break;
        }

        if (output.o_result != (int)eWebResult.WR_SUCCESS)
        {
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        // A fresh rank object replaces the previous one every time the lobby loads.
        RankingManager.instance.MyRankArena = new arena_top_rank();
        RankingManager.instance.MyRankArena.rank = output.o_rank;
        RankingManager.instance.MyRankArena.pub_data = pubData;
        RankingManager.instance.MyRankArena.defence_cnt = (sbyte)output.o_defence_cnt;
        RankingManager.instance.MyRankArena.user_no = Player_Info.instance.User_no;

        UserRankingInfo_Total userInfo = new UserRankingInfo_Total();
        userInfo.Reset();
        userInfo.user_Ranking = output.o_rank;
        // Arena_no is a long and is narrowed to int here.
        userInfo.version = (int)instance.Arena_no;
        userInfo.user_no = Player_Info.instance.User_no;
        // The rank value also fills user_RankingPoint.
        userInfo.user_RankingPoint = output.o_rank;
        userInfo.user_lv = (int)Player_Info.instance.Lv;
        userInfo.user_name = Player_Info.instance.NicName;

        Player_Info.instance.Arena_win_count = output.o_win_cnt;
        Player_Info.instance.Arena_defeat_count = output.o_defeat_cnt;
        // The server's buff index is converted back to the client value by get_SkillClientIdx.
        Player_Info.instance.player_buff = get_SkillClientIdx(output.o_buff_idx);

        RankingManager.instance.MyRankingInfo_Arena = userInfo;

        // Battle records are replaced with the server's list, not merged into it.
        m_BattleRecordList.Clear();

        m_BattleRecordList.AddRange(output.battle_records);

    }

    /// <summary>
    /// Builds a pipe-separated string: level, nickname, then five values per arena party entry
    /// (index, lv, transcend_Step, enchant_lv, EssenceStemp_Step). For example, level 30 with one
    /// member holding 101, 20, 1, 3 and 0 gives "30|Nick|101|20|1|3|0".
    /// </summary>
    public string Get_ArenaPubData()
    {
        StringBuilder StrPub = new StringBuilder(Player_Info.instance.Lv.ToString());
        StrPub.Append("|" + Player_Info.instance.NicName);

        foreach (var item in Player_Info.instance.GetPartyList(Player_Info.ePartyGroup.eGroup_Arena))
        {
            // Stops at the first slot past eParty_2, so this relies on the party list enumerating
            // slots in ascending order. Later slots are never written.
            if (item.Key > Player_Info.ePartySlot.eParty_2)
                break;

            StrPub.Append("|" + item.Value.index);
            StrPub.Append("|" + item.Value.lv);
            StrPub.Append("|" + item.Value.transcend_Step);
            StrPub.Append("|" + item.Value.enchant_lv);
            StrPub.Append("|" + item.Value.EssenceStemp_Step);
        }

        return StrPub.ToString();
    }

    /// <summary>
    /// Maps 2004, 2005 and 2006 to 1, 2 and 3. Any other value falls back to 1, the same as 2004.
    /// </summary>
    public byte get_SkillServerIdx(int idx)
    {
        switch (idx)
        {
            case 2004:
                return 1;
            case 2005:
                return 2;
            case 2006:
                return 3;
            default:
                return 1;
        }
    }

    /// <summary>
    /// Inverse of get_SkillServerIdx. Unknown bytes fall back to 2004, so an unknown client value
    /// that goes through both methods ends as 2004.
    /// </summary>
    public int get_SkillClientIdx(byte idx)
    {
        switch (idx)
        {
            case 1:
                return 2004;
            case 2:
                return 2005;
            case 3:
                return 2006;
            default:
                return 2004;
        }
    }


    /// <summary>
    /// Claims the season reward. CheckGetReward is set and the reward button, if its panel exists,
    /// is disabled before the request is sent.
    /// </summary>
    public IEnumerator coroutine_P_ARENA_SEASON_REWARD()
    {
        CheckGetReward = true;

        if (PanelRoot.Contains<UIPanel_BattleRanking>())
        {
            PanelRoot.Get<UIPanel_BattleRanking>().Button_GetReward.isEnabled = false;
        }

        WebServiceFacade<Arena> webFacade = new WebServiceFacade<Arena>();

        CoroutineExention.Coroutine<o_arena_season_reward> co =
            CryptoFacade.EncryptCallServiceEx<o_arena_season_reward, i_arena_season_reward, Arena>
            (
                webFacade,
                webFacade.Service.P_ARENA_SEASON_REWARD,
                webFacade.Service.BeginSP_CALL_RAW,
                webFacade.Service.EndSP_CALL_RAW,
                new i_arena_season_reward
                {
                    i_user_no = Player_Info.instance.User_no
                }
            );

        yield return co.coroutine;

        o_arena_season_reward output = co.Value;

        if (output == null)
        {
            getRevengeReward = false;
            yield break;
        }
        if (output.o_result != (int)eWebResult.WR_SUCCESS)
        {
            getRevengeReward = false;
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        // The message format depends on whether dimension stones were added. The free gem amount
        // is always shown.
        if(output.o_add_dimension_stone != 0)
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(string.Format(LocaleString.Find("Arena.WeekReward.DimensionStone"), output.o_add_free_gemstone, output.o_add_dimension_stone));
        else
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(string.Format(LocaleString.Find("Arena.WeekReward.Gem"), output.o_add_free_gemstone));

        // The gem total is the sum of the paid and free gemstones the server reports.
        Player_Info.instance.Gem = (uint)(output.o_real_gemstone + output.o_free_gemstone);
        Player_Info.instance.DimensionStone = (uint)output.o_dimension_stone;

        yield break;
    }

    /// <summary>
    /// Uses the culture's own week rule and first day of the week. A null culture falls back to the
    /// current culture, so the same date can give different weeks on devices with different
    /// locales.
    /// </summary>
    public int GetWeekOfYear(DateTime sourceDate, System.Globalization.CultureInfo cultureInfo)
    {
        if (cultureInfo == null)
            cultureInfo = System.Globalization.CultureInfo.CurrentCulture;
        System.Globalization.CalendarWeekRule ruleType = cultureInfo.DateTimeFormat.CalendarWeekRule;
        DayOfWeek firstDayOfWeek = cultureInfo.DateTimeFormat.FirstDayOfWeek;
        return cultureInfo.Calendar.GetWeekOfYear(sourceDate, ruleType, firstDayOfWeek);
    }

    public int GetWeekOfYear(DateTime sourceDate)
    {
        return GetWeekOfYear(sourceDate, null);
    }

    /// <summary>
    /// Spends keepwin_gemstone to keep the win streak for arena_no, sending the previous
    /// accumulated win count. On success the streak and gems come from the server, and the stored
    /// previous count is reset to 0.
    /// </summary>
    public IEnumerator Coroutine_P_ARENA_ROUND_KEEPWIN_U(int keepwin_gemstone, int i_winCount)
    {
        WebServiceFacade<Arena> webFacade = new WebServiceFacade<Arena>();

        CoroutineExention.Coroutine<o_arena_round_keepwin_u> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_arena_round_keepwin_u, i_arena_round_keepwin_u, Arena>
        (webFacade,
        webFacade.Service.P_ARENA_ROUND_KEEPWIN_U,
        webFacade.Service.BeginSP_CALL_RAW,
        webFacade.Service.EndSP_CALL_RAW,
        new i_arena_round_keepwin_u
        {
            i_user_no = Player_Info.instance.User_no,
            i_arena_no = arena_no,
            i_use_gemstone = keepwin_gemstone,
            i_prev_win_cnt_acc = i_winCount
        }
        );

        yield return arEncrypt.coroutine;

        o_arena_round_keepwin_u output = arEncrypt.Value;

        if (output.o_result != (int)eWebResult.WR_SUCCESS)
        {
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        Player_Info.instance.Arena_win_cnt_acc = output.o_win_cnt_acc;
        // Arena_last_keep_win is only ever set to 1 here. A returned count of zero leaves it as it
        // was.
        if(output.o_win_cnt_acc != 0)
            Player_Info.instance.Arena_last_keep_win = 1;

        arena_win_cntacc_prev = 0;

        Player_Info.instance.Gem = (uint)output.o_cur_gemstone;

        // The server's start time is handed to the next game through StartLevel_Info.
        StartLevel_Info.game_start_time = output.o_game_start_time;

        yield break;
    }

    private bool getRevengeReward = false;

    /// <summary>
    /// Reports a revenge battle result. The auto battle and auto skill options are sent as 1 or 0,
    /// and only honor points are taken from the reply.
    /// </summary>
    public IEnumerator Coroutine_P_ARENA_REVENGE_END_U(sbyte i_WinFlag ,int i_playTime)
    {
        WebServiceFacade<Arena> webFacade = new WebServiceFacade<Arena>();

        CoroutineExention.Coroutine<o_arena_revenge_end_u> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_arena_revenge_end_u, i_arena_revenge_end_u, Arena>
        (webFacade,
        webFacade.Service.P_ARENA_REVENGE_END_U,
        webFacade.Service.BeginSP_CALL_RAW,
        webFacade.Service.EndSP_CALL_RAW,
        new i_arena_revenge_end_u
        {
            i_user_no = Player_Info.instance.User_no,
            i_seq_no = revenge_seq_no,
            i_win_flag = i_WinFlag,
            i_honor_point_s = Player_Info.instance.Honor_point,
            i_play_real_sec = i_playTime,
            i_auto_battle_cnt = GameOption.autoBattle ? (sbyte)1 : (sbyte)0,
            i_auto_skill_cnt = GameOption.autoSkill ? (sbyte)1 : (sbyte)0
        });

        yield return arEncrypt.coroutine;

        o_arena_revenge_end_u output = arEncrypt.Value;

        if(output == null)
        {
            yield break;
        }

        if (output.o_result != (int)eWebResult.WR_SUCCESS)
        {
           yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        Player_Info.instance.Honor_point = output.o_cur_honor_point;

        yield break;
    }

    /// <summary>
    /// Opens a monster arena round, optionally paid with gems. The returned round number is stored
    /// for the monster search, start and end calls and is also copied to StartLevel_Info.gameNo.
    /// </summary>
    public IEnumerator Coroutine_P_MINOR_ARENA_ROUND_C(bool i_useGem)
    {
        byte useGem = 0;

        if (i_useGem)
            useGem = 1;

        WebServiceFacade<Arena> webFacade = new WebServiceFacade<Arena>();

        CoroutineExention.Coroutine<o_minor_arena_round_c> co = CryptoFacade.EncryptCallServiceEx<o_minor_arena_round_c, i_minor_arena_round_c, Arena>
        (webFacade,
        webFacade.Service.P_MINOR_ARENA_ROUND_C,
        webFacade.Service.BeginSP_CALL_RAW,
        webFacade.Service.EndSP_CALL_RAW,
        new i_minor_arena_round_c 
        {
            i_user_no = Player_Info.instance.User_no,
            use_gemstone = useGem
        });

        yield return co.coroutine;

        o_minor_arena_round_c output = co.Value;

        if (output.o_result != (int)eWebResult.WR_SUCCESS)
        {
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        StartLevel_Info.gameNo = output.o_arena_no;
        monster_arena_no = output.o_arena_no;

        Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Monster).SetServerSyncInfo(output.o_remain_play_coin, output.o_passed_sec);

        Player_Info.instance.Gem = (uint)output.o_cur_gemstone;

        yield break;
    }

    /// <summary>
    /// What a monster arena search is paid with.
    /// </summary>
    public enum CURRENCY_TYPE : byte { FREE = 0, GEM = 1 }

    /// <summary>
    /// Searches for a monster arena opponent for monster_arena_no, paid as i_currency_type (see
    /// CURRENCY_TYPE). On success the opponent and both point values are kept for round start and
    /// end, and gems and gold are synced.
    /// </summary>
    public IEnumerator Coroutine_P_MINOR_ARENA_BATTLE_USER_R(Byte i_currency_type)
    {
        yield return RootScript.StartRootCoroutine(PlatformService.instance.Coroutine_UpdateXignCode());

        WebServiceFacade<Arena> webFacade = new WebServiceFacade<Arena>();

        //for xhash.
        String hash = PlatformService.instance.GetXignCodeHash(CryptoFacade.XcSeed);

        CoroutineExention.Coroutine<o_minor_arena_battle_user_r> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_minor_arena_battle_user_r, i_minor_arena_battle_user_r, Arena>
        (webFacade,
        webFacade.Service.P_MINOR_ARENA_BATTLE_USER_R,
        webFacade.Service.BeginSP_CALL_RAW,
        webFacade.Service.EndSP_CALL_RAW,
        new i_minor_arena_battle_user_r
        {
            i_user_no = Player_Info.instance.User_no,
            i_arena_no = monster_arena_no,
            currency_type = i_currency_type,
            xhash = hash
        }
        );

        yield return arEncrypt.coroutine;

        o_minor_arena_battle_user_r output = arEncrypt.Value;

        if (output.o_result != (int)eWebResult.WR_SUCCESS)
        {
            yield return RootScript.HandleLogicErrorWebService(output);
            // After the error handler, the result code is yielded as a last value, so a caller
            // stepping this enumerator can read it from Current.
            yield return output.o_result;
            yield break;
        }

        monster_enemyUserInfo = output;

        monsterMyRmdPoint = output.o_user_rmd;
        monsterEnemyRmdPoint = output.o_target_rmd;

        Player_Info.instance.Gem = (uint)output.o_cur_gemstone;
        Player_Info.instance.Gold = output.o_cur_money;

        yield break;
    }

    /// <summary>
    /// Starts the monster round against the opponent from the last search, sending the stored point
    /// values back unchanged.
    /// </summary>
    public IEnumerator Coroutine_P_MINOR_ARENA_ROUND_START_U()
    {
        yield return RootScript.StartRootCoroutine(PlatformService.instance.Coroutine_UpdateXignCode());

        WebServiceFacade<Arena> webFacade = new WebServiceFacade<Arena>();

        // Read before the request and reset to 0 only after the server accepts, so a failed start
        // keeps the flag.
        sbyte keep_win = Player_Info.instance.Monster_last_keep_win;

        //for xhash.
        String hash = PlatformService.instance.GetXignCodeHash(CryptoFacade.XcSeed);

        CoroutineExention.Coroutine<o_minor_arena_round_start_u> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_minor_arena_round_start_u, i_minor_arena_round_start_u, Arena>
        (webFacade,
        webFacade.Service.P_MINOR_ARENA_ROUND_START_U,
        webFacade.Service.BeginSP_CALL_RAW,
        webFacade.Service.EndSP_CALL_RAW,
        new i_minor_arena_round_start_u
        {
            i_user_no = Player_Info.instance.User_no,
            i_arena_no = monster_arena_no,
            i_target_user_no = monster_enemyUserInfo.o_target_user_no,
            i_target_user_level = monster_enemyUserInfo.o_target_user_level,
            i_used_char_list = Player_Info.instance.MakeUsedMonsterCharInfoList().ToArray(),
            i_keep_win = keep_win,
            i_target_rmd = monsterEnemyRmdPoint,
            i_user_rmd = monsterMyRmdPoint,
			xhash = hash
        }
        );

        yield return arEncrypt.coroutine;

        o_minor_arena_round_start_u output = arEncrypt.Value;

        if (output.o_result != (int)eWebResult.WR_SUCCESS)
        {
            yield return RootScript.HandleLogicErrorWebService(output);
            yield return output.o_result;
            yield break;
        }

        Player_Info.instance.Monster_last_keep_win = 0;

        StartLevel_Info.game_start_time = output.o_game_start_time;
    }

    /// <summary>
    /// Reports the monster round result with the rank and honor points the caller supplies. The
    /// server's totals then replace the local rank point, honor point, and win and defeat counts.
    /// </summary>
    public IEnumerator Coroutine_P_MINOR_ARENA_ROUND_END_U(bool i_win, int i_takeRankPoint, int i_takeHonorPoint, int i_playTime)
    {
        byte winFlag = 0;

        if (i_win)
            winFlag = 1;

        // Ranking option string for the Monster ranking type with index 0, sent as i_pub_data.
        string rankOpt = RankingManager.instance.GetRankingOpt(RankingManager.eRankingType.Monster, 0);

        yield return RootScript.StartRootCoroutine(PlatformService.instance.Coroutine_UpdateXignCode());

        WebServiceFacade<Arena> webFacade = new WebServiceFacade<Arena>();

        //for xhash.
        String hash = PlatformService.instance.GetXignCodeHash(CryptoFacade.XcSeed);

        CoroutineExention.Coroutine<o_minor_arena_round_end_u> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_minor_arena_round_end_u, i_minor_arena_round_end_u, Arena>
        (webFacade,
        webFacade.Service.P_MINOR_ARENA_ROUND_END_U,
        webFacade.Service.BeginSP_CALL_RAW,
        webFacade.Service.EndSP_CALL_RAW,
        new i_minor_arena_round_end_u
        {
            i_user_no = Player_Info.instance.User_no,
            i_arena_no = monster_arena_no,
            i_win_flag = winFlag,
            i_rank_point = i_takeRankPoint,
            i_honor_point = i_takeHonorPoint,
            i_target_user_no = monster_enemyUserInfo.o_target_user_no,
            i_pub_data = rankOpt,
            xhash = hash
        });

        yield return arEncrypt.coroutine;

        o_minor_arena_round_end_u output = arEncrypt.Value;

        if (output.o_result != (int)eWebResult.WR_SUCCESS)
        {
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        Player_Info.instance.Monster_rank_point = output.o_cur_rank_point;
        Player_Info.instance.Honor_point = output.o_cur_honor_point;
        Player_Info.instance.Monster_win_count = output.o_win_cnt;
        Player_Info.instance.Monster_defeat_count = output.o_defeat_cnt;

        yield break;
    }
}
