/*
 * Holds the client-side state of a real-time arena PvP match, in a normal mode and a league mode,
 * and drives its steps through one lazily created shared instance. Web-service coroutines start
 * and end rounds on the server and copy the returned counters, currencies and play-coin timers
 * into Player_Info and StartLevel_Info. Packet methods post and parse binary messages on the
 * network entity for room entry, ban picks and the chosen heroes. Entry acknowledgements fill the
 * my/enemy party tables, the selected-heroes acknowledgement builds the enemy's heroes, and the
 * battle-start coroutine turns the local selection into the party of the Level scene. Round start
 * must precede its _U report and the round end, because they read the game number it stores and
 * the round end resets it to 0.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using GameKernel;


public class ArenaNetManager
{
    /// <summary>
    /// Chooses which round-end procedure Coroutine_ArenaPvPEnd runs and which ready panel the
    /// battle-start coroutine waits on; with None neither branch runs. Clear does not reset it, so
    /// it keeps its value across matches until set again.
    /// </summary>
    public enum eMode
    {
        None = 0,
        ArenaNet,
        ArenaNetLeague,
    }

    /// <summary>
    /// Clear puts this back to Normal; apart from its property and Clear, no code in this class
    /// reads it.
    /// </summary>
    public enum eArenaNetMode
    {
        Normal = 0,
        Friend,
    }

    // win_flag of a match ended without a result (the 2 sent on a disconnect below)
    public enum SKIP_REASON
    {
        CONTINUE = 2,
    }

    private static ArenaNetManager _instance;
    /// <summary>
    /// The getter only calls the constructor, which stores itself in _instance, so the result of
    /// the new expression is not needed. Any later explicit construction replaces the shared
    /// instance, because the constructor always overwrites _instance.
    /// </summary>
    public static ArenaNetManager instance
    {
        get
        {
            if (_instance == null)
            {
                new ArenaNetManager();
            }
            return _instance;
        }
    }
    /// <summary>
    /// Not readonly. It caps AddMySelectedHero, is the threshold of IsCanStart, and gates the
    /// team-deck lookups, which index the first three selected heroes.
    /// </summary>
    public static int MAX_SELECTED_HERO_COUNT = 3;
    /// <summary>
    /// Read only by IsCanStartLeague, which needs this many distinct, non-limited hero kinds among
    /// all owned heroes.
    /// </summary>
    public static int MAX_SELECTED_HERO_LEAGUE_COUNT = 5;

    public ArenaNetManager()
    {
        _instance = this;
    }

    /// <summary>
    /// Null until PACKET_ACK_SELECTED_HEROINFO builds it for the enemy, so LoadEnemyList must run
    /// after that acknowledgement. Clear does not reset it.
    /// </summary>
    private List<Play_Hero_Info> enemyList;

    /// <summary>
    /// Group, then slot, to hero, copied from the local party lists when the own entry
    /// acknowledgement arrives. Empty slots are stored as null, so a present key does not imply a
    /// hero; AutoSelectHero skips both cases.
    /// </summary>
    private Dictionary<Player_Info.ePartyGroup, Dictionary<Player_Info.ePartySlot, HeroInfo>> m_MyHeroInfoAll = new Dictionary<Player_Info.ePartyGroup, Dictionary<Player_Info.ePartySlot, HeroInfo>>();
    /// <summary>
    /// Same shape as the local table but built from the enemy's entry packet; slots sent without a
    /// hero hold null.
    /// </summary>
    private Dictionary<Player_Info.ePartyGroup, Dictionary<Player_Info.ePartySlot, HeroInfo>> m_EnemyHeroAll = new Dictionary<Player_Info.ePartyGroup, Dictionary<Player_Info.ePartySlot, HeroInfo>>();

    /// <summary>
    /// The order is significant: positions 0, 1 and 2 feed the team-deck lookup as leader and party
    /// slots, become slot_idx in MakeUsedCharInfoList, and become the partyList positions of the
    /// battle.
    /// </summary>
    private List<HeroInfo> m_MySelectedHero = new List<HeroInfo>();
    private List<HeroInfo> m_EnemySelectedHero = new List<HeroInfo>();

    private eMode m_eMode = eMode.None;
    private eArenaNetMode m_eArenaNetMode = eArenaNetMode.Normal;
    /// <summary>
    /// Sent as use_gemstone by both round-start procedures.
    /// </summary>
    private byte m_useGem = 0;
    /// <summary>
    /// Set from the entry acknowledgement of the other user; sent as the target of round starts and
    /// used as the key of the enemy in ArenaPlayers.
    /// </summary>
    private long m_enemyUserID = 0;
    private uint m_enemyUserLevel = 0;
    private string m_enemyNickName = string.Empty;
    /// <summary>
    /// Filled from the enemy's selected-heroes packet and sent back by the round-start _U reports.
    /// </summary>
    private long m_enemyGameNo = 0;
    private int m_enemyPvpLeagueRankWeek = 0;
    private int m_enemyPvpLeagueRankPoint = 0;
    /// <summary>
    /// The pair of match-start rank values is set only through the properties and is sent unchanged
    /// by both league round start and league round end.
    /// </summary>
    private int m_rankPointWhenMatchStart = 0;
    private int m_rankWeekWhenMatchStart = 0;
    private long m_FriendUserNo = 0;

    /// <summary>
    /// Hero indices barred from selection, compared by kind through IsSameHero.
    /// Coroutine_P_GET_PVP_BLOCK_CHAR_INFO replaces the whole list and each received ban pick
    /// appends one index; Clear leaves it as it is.
    /// </summary>
    private List<int> m_HeroLimit = new List<int>();
    /// <summary>
    /// Filled on first access by the BanPickHeroList getter and not cleared anywhere in this class,
    /// so once it has entries it keeps them across matches.
    /// </summary>
    private List<HeroInfo> m_BanPickHeroList = new List<HeroInfo>();

    private HeroInfo m_MyBanHero = null;
    private HeroInfo m_EnemyBanHero = null;

    /// <summary>
    /// Lowered when the room-entry packet is posted and raised when the selected heroes are posted.
    /// </summary>
    private bool m_Ready = false;
    private bool m_isStart = false;
    /// <summary>
    /// Lowered at the start of each round-end coroutine and raised only as the last step of a
    /// successful one, so it stays false when the server rejects the result.
    /// </summary>
    private bool m_isPvpRoundEnd = false;
    /// <summary>
    /// Raised by the entry acknowledgement for the side that gets start position 1, and by a
    /// received ban pick while fewer than two picks are counted.
    /// </summary>
    private bool m_isBanPick = false;
    /// <summary>
    /// Incremented once per ban sent and once per ban received; IsBanPickComplete turns true at 2.
    /// </summary>
    private int m_banPickCount = 0;

    public bool IsReconnectable = false;
    public bool IsLimitReconnect = false;

    /// <summary>
    /// Written by Coroutine_P_GET_PVP_IP, which first empties it and the port, so after a failed
    /// call the address is empty and the port 0.
    /// </summary>
    public string MatchServerIP = string.Empty;
    public ushort MatchServerPort = 0;
    public string PlayServerIP = string.Empty;
    public ushort PlayServerPort = 0;
    /// <summary>
    /// Written into the room-entry packet right after the user id.
    /// </summary>
    public uint RoomIndex = 0;

    public DateTime m_CurDateTime = DateTime.MinValue;

    /// <summary>
    /// Raised only by a successful Coroutine_P_GET_PVP_IP and not lowered anywhere in this class.
    /// </summary>
    public bool ProcedureCallSuccess = false;

    public List<Play_Hero_Info> EnemyList { get { return enemyList; } }
    public eMode Mode { get { return m_eMode; } set { m_eMode = value; } }
    public eArenaNetMode ArenaNetMode { get { return m_eArenaNetMode; } set { m_eArenaNetMode = value; } }
    public byte UseGem { get { return m_useGem; } set { m_useGem = value; } }
    public long EnemyUserID { get { return m_enemyUserID; } set { m_enemyUserID = value; } }
    public uint EnemyUserLevel { get { return m_enemyUserLevel; } set { m_enemyUserLevel = value; } }
    public string EnemyNickName { get { return m_enemyNickName; } set { m_enemyNickName = value; } }
    public long EnemyGameNo { get { return m_enemyGameNo; } set { m_enemyGameNo = value; } }
    public int EnemyPvpLeagueRankWeek { get { return m_enemyPvpLeagueRankWeek; } set { m_enemyPvpLeagueRankWeek = value; } }
    public int EnemyPvpLeagueRankPoint { get { return m_enemyPvpLeagueRankPoint; } set { m_enemyPvpLeagueRankPoint = value; } }
    public int RankPointWhenMatchStart { get { return m_rankPointWhenMatchStart; } set { m_rankPointWhenMatchStart = value; } }
    public int RankWeekWhenMatchStart { get { return m_rankWeekWhenMatchStart; } set { m_rankWeekWhenMatchStart = value; } }
    public long FriendUserNo { get { return m_FriendUserNo; } set { m_FriendUserNo = value; } }
    public List<int> HeroLimit { get { return m_HeroLimit; } set { m_HeroLimit = value; } }
    /// <summary>
    /// Builds the list lazily when it is empty; if the hero book has no qualifying entries the list
    /// stays empty and the build runs again on every access.
    /// </summary>
    public List<HeroInfo> BanPickHeroList
    {
        get
        {
            if (m_BanPickHeroList.Count <= 0)
            {
                _CalcBanPickHeroList();
            }
            return m_BanPickHeroList;
        }
    }
    public HeroInfo MyBanHero { get { return m_MyBanHero; } set { m_MyBanHero = value; } }
    public HeroInfo EnemyBanHero { get { return m_EnemyBanHero; } set { m_EnemyBanHero = value; } }
    public bool IsReady { get { return m_Ready; } }
    public bool IsStart { get { return m_isStart; } }
    public bool IsPvpRoundEnd { get { return m_isPvpRoundEnd; } set { m_isPvpRoundEnd = value; } }
    public bool IsBanPick { get { return m_isBanPick; } set { m_isBanPick = value; } }
    public int BanPickCount { get { return m_banPickCount; } set { m_banPickCount = value; } }
    /// <summary>
    /// Example: one ban posted (count 1) plus one ban received (count 2) makes this true.
    /// </summary>
    public bool IsBanPickComplete { get { return m_banPickCount >= 2; } }
    public DateTime CurDateTime { get { return m_CurDateTime; } set { m_CurDateTime = value; } }
    /// <summary>
    /// Both damage totals are zeroed by Clear; nothing in this class writes other values.
    /// </summary>
    public Int64 MyTotalDamage { get; set; }
    public Int64 EnemyTotalDamage { get; set; }

    /// <summary>
    /// Resets per-match data: hero tables, selections, enemy identity and rank, start flags,
    /// ban-pick state, friend number and reconnect flags. It does not touch mode, gem use,
    /// enemyList, m_HeroLimit, the ban-pick candidate cache, server addresses or IsPvpRoundEnd. The
    /// selected lists are emptied without lowering each hero's selected flag; ClearSelectedHero
    /// does both.
    /// </summary>
    public void Clear()
    {
        m_MyHeroInfoAll.Clear();
        m_EnemyHeroAll.Clear();
        m_MySelectedHero.Clear();
        m_EnemySelectedHero.Clear();

        m_enemyUserID = 0;
        m_enemyUserLevel = 0;
        m_enemyNickName = string.Empty;
        m_enemyGameNo = 0;
        m_enemyPvpLeagueRankWeek = 0;
        m_enemyPvpLeagueRankPoint = 0;
        m_rankWeekWhenMatchStart = 0;
        m_rankPointWhenMatchStart = 0;
        m_Ready = false;
        m_isStart = false;
        m_isBanPick = false;
        m_banPickCount = 0;
        m_FriendUserNo = 0;
        m_eArenaNetMode = eArenaNetMode.Normal;
        m_MyBanHero = null;
        m_EnemyBanHero = null;

        MyTotalDamage = 0;
        EnemyTotalDamage = 0;

        IsReconnectable = false;
        IsLimitReconnect = false;

        // The entity is null when there is no network connection, the same case the battle-start
        // coroutine handles as a disconnect, so the user infos are cleared only when it exists.
        if (Swift.Infra.Manager.INSTANCE.Entity != null)
        {
            Swift.Infra.Manager.INSTANCE.Entity.Logic.ClearUserInfos();
        }
    }

    /// <summary>
    /// The selected flag lives on the HeroInfo objects, which are still referenced by the party
    /// tables, so each flag is lowered before the list is emptied; emptying the list alone would
    /// leave the heroes marked.
    /// </summary>
    public void ClearSelectedHero()
    {
        for (int i = 0; i < m_MySelectedHero.Count; i++)
        {
            m_MySelectedHero[i].selected = false;
        }
        m_MySelectedHero.Clear();

        for (int i = 0; i < m_EnemySelectedHero.Count; i++)
        {
            m_EnemySelectedHero[i].selected = false;
        }
        m_EnemySelectedHero.Clear();
    }

    /// <summary>
    /// Makes sure the hero book is built, then appends every book entry whose record class equals
    /// CharacterInfo.Class.Resource. It appends without clearing, which matches the getter calling
    /// it only when the list is empty.
    /// </summary>
    private void _CalcBanPickHeroList()
    {
        if (Player_Info.instance.HeroBookList.Count == 0)
        {
            Player_Info.instance.InitHeroBookNewList();
            Player_Info.instance.InitHeroBookList();
        }

        foreach (HeroInfo heroInfo in Player_Info.instance.HeroBookList)
        {
            if (CharacterInfo.Class.Resource == heroInfo.recordHeroInfo.HeroDescInfo.Class)
            {
                m_BanPickHeroList.Add(heroInfo);
            }
        }
    }

    #region Procedure

    /// <summary>
    /// Asks the server to reset the local PvP record for the current week. Result 106070001 ends
    /// the coroutine silently; any other non-zero result goes to the shared error handler; on
    /// success the week and win/lose/draw counts are copied in. Coroutine_P_ARENA_PVP_REWARD_U also
    /// starts this on one of its error codes.
    /// </summary>
    public System.Collections.IEnumerator Coroutine_P_ARENA_PVP_RECORD_RESET_U()
    {
        WebServiceFacade<Arena> webFacade = new WebServiceFacade<Arena>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        CoroutineExention.Coroutine<o_arena_pvp_record_reset_u> call = CryptoFacade.EncryptCallServiceEx<o_arena_pvp_record_reset_u, i_arena_pvp_record_reset_u, Arena>
        (
            webFacade,
            webFacade.Service.P_ARENA_PVP_RECORD_RESET_U,
            webFacade.Service.BeginSP_CALL_RAW,
            webFacade.Service.EndSP_CALL_RAW,
            new i_arena_pvp_record_reset_u()
            {
                i_user_no = Player_Info.instance.User_no,
                i_pvp_week = Player_Info.instance.Pvp_week,
            }
        );
        // Yielding the call's coroutine waits for the web response; call.Value is read only after
        // this point.
        yield return call.coroutine;

        o_arena_pvp_record_reset_u output = call.Value;
        if (output.o_result != 0)
        {
            if (output.o_result != 106070001)
            {
                yield return RootScript.HandleLogicErrorWebService<o_arena_pvp_record_reset_u>(output);
            }
            yield break;
        }

        // Compared before Pvp_week is overwritten below. Example: stored week 12 and returned week
        // 13 reset the claimed reward win count to 0, then the week becomes 13; if the order were
        // swapped the weeks would always match.
        if (Player_Info.instance.Pvp_week != output.o_pvp_week)
            Player_Info.instance.Pvp_reward_win_cnt = 0;

        Player_Info.instance.Pvp_week = output.o_pvp_week;
        Player_Info.instance.Pvp_win_cnt = output.o_win_cnt;
        Player_Info.instance.Pvp_lose_cnt = output.o_lose_cnt;
        Player_Info.instance.Pvp_draw_cnt = output.o_draw_cnt;
    }

    /// <summary>
    /// Looks up the match server address for this user. It clears the stored address before the
    /// call, so callers see an empty IP and port 0 unless the call succeeded.
    /// </summary>
    public System.Collections.IEnumerator Coroutine_P_GET_PVP_IP()
    {
        MatchServerIP = string.Empty;
        MatchServerPort = 0;

        WebServiceFacade<Arena> webFacade = new WebServiceFacade<Arena>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        CoroutineExention.Coroutine<o_get_pvp_ip> call = CryptoFacade.EncryptCallServiceEx<o_get_pvp_ip, i_get_pvp_ip, Arena>
        (
            webFacade,
            webFacade.Service.P_GET_PVP_IP,
            webFacade.Service.BeginSP_CALL_RAW,
            webFacade.Service.EndSP_CALL_RAW,
            new i_get_pvp_ip()
            {
                i_user_no = Player_Info.instance.User_no
            }
        );
        yield return call.coroutine;

        o_get_pvp_ip output = call.Value;
        if (output.o_result != 0)
        {
            yield return RootScript.HandleLogicErrorWebService<o_get_pvp_ip>(output);
            yield break;
        }

        // The flag and the address are written only here, after a zero result.
        ProcedureCallSuccess = true;
        MatchServerIP = output.ip;
        MatchServerPort = output.port;
    }

    /// <summary>
    /// Starts a normal arena round on the server. It first resets the start, end, reward and story
    /// state and points StartLevel_Info at stage record 16001 in arena net mode, then refreshes the
    /// platform hash and sends the enemy's id and level. On success it stores the game number and
    /// start time and syncs week, counters, gems and the PvP play coin.
    /// </summary>
    public System.Collections.IEnumerator Coroutine_P_ARENA_PVP_ROUND_START()
    {
        Stage_Info recordStageInfo = WorldMapManager.instance.FindRecordStageInfo(16001);

        // 게임 시작, 종료에 필요한 기본 정보 세팅부터
        StartLevel_Info.Clear();
        Reward_Info.instance.RewardItemList.Clear();
        EndLevel_Info.Clear();
        StoryManager.instance.Clear();

        StartLevel_Info.recordStageInfo = recordStageInfo;
        StartLevel_Info.arenaNetMode = true;

        // The hash update is awaited before GetXignCodeHash reads the hash, so the request carries
        // the refreshed value.
        yield return RootScript.StartRootCoroutine(PlatformService.instance.Coroutine_UpdateXignCode());

        WebServiceFacade<Arena> webFacade = new WebServiceFacade<Arena>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        string hash = PlatformService.instance.GetXignCodeHash(CryptoFacade.XcSeed);
        CoroutineExention.Coroutine<o_arena_pvp_round_start> call = CryptoFacade.EncryptCallServiceEx<o_arena_pvp_round_start, i_arena_pvp_round_start, Arena>
        (
            webFacade,
            webFacade.Service.P_ARENA_PVP_ROUND_START,
            webFacade.Service.BeginSP_CALL_RAW,
            webFacade.Service.EndSP_CALL_RAW,
            new i_arena_pvp_round_start()
            {
                i_user_no = Player_Info.instance.User_no,
                use_gemstone = m_useGem,
                xhash = hash,
                i_target_user_no = m_enemyUserID,
                i_target_user_level = (short)m_enemyUserLevel
            }
        );
        yield return call.coroutine;

        o_arena_pvp_round_start output = call.Value;
        if (output.o_result != 0)
        {
            yield return RootScript.HandleLogicErrorWebService<o_arena_pvp_round_start>(output);
            yield break;
        }

        // The _U report and the round-end procedure read these two values back, and the round end
        // sets them to 0 and MinValue again.
        StartLevel_Info.gameNo = output.o_game_no;
        StartLevel_Info.game_start_time = output.o_game_start_time;

        // Same week check as in the record reset: done before Pvp_week is overwritten so a new
        // week resets the claimed reward count.
        if (Player_Info.instance.Pvp_week != output.o_cur_week)
            Player_Info.instance.Pvp_reward_win_cnt = 0;

        Player_Info.instance.Pvp_week = output.o_cur_week;
        Player_Info.instance.Pvp_win_cnt = output.o_win_cnt;
        Player_Info.instance.Pvp_lose_cnt = output.o_lose_cnt;
        Player_Info.instance.Pvp_draw_cnt = output.o_draw_cnt;
        Player_Info.instance.Pvp_total_win_cnt = output.o_total_win_cnt;
        Player_Info.instance.Pvp_total_lose_cnt = output.o_total_lose_cnt;
        Player_Info.instance.Pvp_total_draw_cnt = output.o_total_draw_cnt;
        // The server's gem count is cast to UInt32 for the local field.
        Player_Info.instance.Gem = (System.UInt32)output.o_cur_gemstone;

        // Syncs the PvP play coin from the remaining count and the seconds passed that the server
        // reports.
        Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Pvp).SetServerSyncInfo(output.o_remain_play_coin, output.o_passed_sec);
    }

    /// <summary>
    /// League counterpart of the round start, using stage record 16002 and sending the enemy's rank
    /// week and points and the local match-start rank plus a ranking option string. On success it
    /// updates league counters, gems and both the league and Mission play coins; unlike the normal
    /// start it does not touch Pvp_week or the reward win count.
    /// </summary>
    public System.Collections.IEnumerator Coroutine_P_ARENA_PVP_LEAGUE_ROUND_START()
    {
        Stage_Info recordStageInfo = WorldMapManager.instance.FindRecordStageInfo(16002);

        // 게임 시작, 종료에 필요한 기본 정보 세팅부터
        StartLevel_Info.Clear();
        Reward_Info.instance.RewardItemList.Clear();
        EndLevel_Info.Clear();
        StoryManager.instance.Clear();

        StartLevel_Info.recordStageInfo = recordStageInfo;
        StartLevel_Info.arenaNetMode = true;

        // Requires party group 1 to have a leader entry: the dictionary indexer throws
        // KeyNotFoundException if eLeader is absent.
        HeroInfo leaderHeroInfo = Player_Info.instance.GetPartyList(Player_Info.ePartyGroup.eGroup_1)[Player_Info.ePartySlot.eLeader];
        // The ranking option is built from the party leader here, while the league round end
        // builds it from the first selected hero.
        string rankOpt = RankingManager.instance.GetRankingOpt(RankingManager.eRankingType.PvpLeague, 0, 0, 0, leaderHeroInfo);

        yield return RootScript.StartRootCoroutine(PlatformService.instance.Coroutine_UpdateXignCode());

        WebServiceFacade<Arena> webFacade = new WebServiceFacade<Arena>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        string hash = PlatformService.instance.GetXignCodeHash(CryptoFacade.XcSeed);
        CoroutineExention.Coroutine<o_arena_pvp_league_round_start> call = CryptoFacade.EncryptCallServiceEx<o_arena_pvp_league_round_start, i_arena_pvp_league_round_start, Arena>
        (
            webFacade,
            webFacade.Service.P_ARENA_PVP_LEAGUE_ROUND_START,
            webFacade.Service.BeginSP_CALL_RAW,
            webFacade.Service.EndSP_CALL_RAW,
            new i_arena_pvp_league_round_start()
            {
                i_user_no = Player_Info.instance.User_no,
                use_gemstone = m_useGem,
                xhash = hash,
                i_target_user_no = m_enemyUserID,
                i_target_user_level = (short)m_enemyUserLevel,
                i_target_user_rank_week = m_enemyPvpLeagueRankWeek,
                i_target_user_rank_point = m_enemyPvpLeagueRankPoint,
                i_rank_week_when_match_start = m_rankWeekWhenMatchStart,
                i_rank_point_when_match_start = m_rankPointWhenMatchStart,
                i_pub_data = rankOpt
            }
        );
        yield return call.coroutine;

        o_arena_pvp_league_round_start output = call.Value;
        if (output.o_result != 0)
        {
            yield return RootScript.HandleLogicErrorWebService<o_arena_pvp_league_round_start>(output);
            yield break;
        }

        StartLevel_Info.gameNo = output.o_game_no;
        StartLevel_Info.game_start_time = output.o_game_start_time;

        Player_Info.instance.Pvp_League_Win_Cnt = output.o_win_cnt;
        Player_Info.instance.Pvp_League_Lose_Cnt = output.o_lose_cnt;
        Player_Info.instance.Pvp_League_Draw_Cnt = output.o_draw_cnt;
        Player_Info.instance.Pvp_League_Rank_Week = output.o_cur_week;
        Player_Info.instance.Gem = (System.UInt32)output.o_cur_gemstone;

        Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.PvpLeague).SetServerSyncInfo(output.o_remain_play_coin_l, output.o_passed_sec_l);
        Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission).SetServerSyncInfo(output.o_remain_play_coin_m, output.o_passed_sec_m);
    }

    /// <summary>
    /// Reports the heroes used in the round. It sends the game number and start time stored by
    /// Coroutine_P_ARENA_PVP_ROUND_START, so it must follow a successful start, plus the enemy's
    /// game number from the selected-heroes packet. A zero result needs no handling.
    /// </summary>
    public System.Collections.IEnumerator Coroutine_P_ARENA_PVP_ROUND_START_U()
    {
        WebServiceFacade<Arena> webFacade = new WebServiceFacade<Arena>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        CoroutineExention.Coroutine<o_arena_pvp_round_start_u> call = CryptoFacade.EncryptCallServiceEx<o_arena_pvp_round_start_u, i_arena_pvp_round_start_u, Arena>
        (
            webFacade,
            webFacade.Service.P_ARENA_PVP_ROUND_START_U,
            webFacade.Service.BeginSP_CALL_RAW,
            webFacade.Service.EndSP_CALL_RAW,
            new i_arena_pvp_round_start_u()
            {
                i_user_no = Player_Info.instance.User_no,
                i_game_no = StartLevel_Info.gameNo,
                i_target_user_game_no = m_enemyGameNo,
                i_game_starttime = StartLevel_Info.game_start_time,
                i_used_char_list = MakeUsedCharInfoList().ToArray()
            }
        );
        yield return call.coroutine;

        o_arena_pvp_round_start_u output = call.Value;
        if (output.o_result != 0)
        {
            yield return RootScript.HandleLogicErrorWebService<o_arena_pvp_round_start_u>(output);
            yield break;
        }
    }

    /// <summary>
    /// League counterpart of the _U report, with the same fields and the same dependency on the
    /// league round start having stored gameNo and game_start_time.
    /// </summary>
    public System.Collections.IEnumerator Coroutine_P_ARENA_PVP_LEAGUE_ROUND_START_U()
    {
        WebServiceFacade<Arena> webFacade = new WebServiceFacade<Arena>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        CoroutineExention.Coroutine<o_arena_pvp_league_round_start_u> call = CryptoFacade.EncryptCallServiceEx<o_arena_pvp_league_round_start_u, i_arena_pvp_league_round_start_u, Arena>
        (
            webFacade,
            webFacade.Service.P_ARENA_PVP_LEAGUE_ROUND_START_U,
            webFacade.Service.BeginSP_CALL_RAW,
            webFacade.Service.EndSP_CALL_RAW,
            new i_arena_pvp_league_round_start_u()
            {
                i_user_no = Player_Info.instance.User_no,
                i_game_no = StartLevel_Info.gameNo,
                i_target_user_game_no = m_enemyGameNo,
                i_game_starttime = StartLevel_Info.game_start_time,
                i_used_char_list = MakeUsedCharInfoList().ToArray()
            }
        );
        yield return call.coroutine;

        o_arena_pvp_league_round_start_u output = call.Value;
        if (output.o_result != 0)
        {
            yield return RootScript.HandleLogicErrorWebService<o_arena_pvp_league_round_start_u>(output);
            yield break;
        }
    }

    /// <summary>
    /// Routes the result to the round-end procedure of the current mode and waits for it; with mode
    /// None nothing is sent. The battle-start coroutine calls this with 2 when the match ends by
    /// disconnect.
    /// </summary>
    public System.Collections.IEnumerator Coroutine_ArenaPvPEnd(byte win_flag, int play_sec)
    {
        switch (m_eMode)
        {
            case eMode.ArenaNet:
                yield return RootScript.StartRootCoroutine(Coroutine_P_ARENA_PVP_ROUND_END(win_flag, play_sec));
                break;
            case eMode.ArenaNetLeague:
                yield return RootScript.StartRootCoroutine(Coroutine_P_ARENA_PVP_LEAGUE_ROUND_END(win_flag, play_sec));
                break;
        }
    }

    /// <summary>
    /// Sends the result of a normal round with the auto flags as 1/0, the real play seconds and the
    /// current PvP coin count cast to short. On success it clears the stored game number and start
    /// time, records the honor and guild deltas for the result screen, syncs the counters and
    /// raises the round-end flag.
    /// </summary>
    public System.Collections.IEnumerator Coroutine_P_ARENA_PVP_ROUND_END(byte win_flag, int play_sec)
    {
        // Lowered first, so an early exit on error leaves it false; only the last line of a
        // successful run raises it.
        instance.IsPvpRoundEnd = false;

        yield return RootScript.StartRootCoroutine(PlatformService.instance.Coroutine_UpdateXignCode());

        WebServiceFacade<Arena> webFacade = new WebServiceFacade<Arena>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        string hash = PlatformService.instance.GetXignCodeHash(CryptoFacade.XcSeed);
        CoroutineExention.Coroutine<o_arena_pvp_round_end> call = CryptoFacade.EncryptCallServiceEx<o_arena_pvp_round_end, i_arena_pvp_round_end, Arena>
        (
            webFacade,
            webFacade.Service.P_ARENA_PVP_ROUND_END,
            webFacade.Service.BeginSP_CALL_RAW,
            webFacade.Service.EndSP_CALL_RAW,
            new i_arena_pvp_round_end()
            {
                i_user_no = Player_Info.instance.User_no,
                i_game_no = StartLevel_Info.gameNo,
                i_win_flag = win_flag,
                xhash = hash,
                i_auto_battle_cnt = (GameOption.autoBattle) ? (sbyte)1 : (sbyte)0,
                i_auto_skill_cnt = (GameOption.autoSkill) ? (sbyte)1 : (sbyte)0,
                i_play_real_sec = play_sec,
                i_remain_play_coin = (short)Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Pvp).Current
            }
        );
        yield return call.coroutine;

        o_arena_pvp_round_end output = call.Value;
        if (output.o_result != 0)
        {
            yield return RootScript.HandleLogicErrorWebService<o_arena_pvp_round_end>(output);
            // On failure inside the Level scene the screen is faded out over 0.2 seconds after the
            // error is handled; the coroutine then ends without updating anything.
            if (UnityEngine.Application.loadedLevelName == "Level")
            {
                PanelRoot.Show<UIPanel_Fade>();
                yield return RootScript.StartRootCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f));
            }
            yield break;
        }

        // Clearing the game number and start time here means a second round end or _U report
        // cannot reuse this round's values.
        StartLevel_Info.gameNo = 0;
        StartLevel_Info.game_start_time = DateTime.MinValue;

        if (Player_Info.instance.Pvp_week != output.o_cur_week)
            Player_Info.instance.Pvp_reward_win_cnt = 0;

        // Computed before Honor_point is overwritten. Example: stored 500 and returned 530 give
        // getHonorPoint 30.
        StartLevel_Info.getHonorPoint = output.o_cur_honor_point - Player_Info.instance.Honor_point;

        Player_Info.instance.Pvp_week = output.o_cur_week;
        Player_Info.instance.Pvp_win_cnt = output.o_win_cnt;
        Player_Info.instance.Pvp_lose_cnt = output.o_lose_cnt;
        Player_Info.instance.Pvp_draw_cnt = output.o_draw_cnt;
        Player_Info.instance.Pvp_total_win_cnt = output.o_total_win_cnt;
        Player_Info.instance.Pvp_total_lose_cnt = output.o_total_lose_cnt;
        Player_Info.instance.Pvp_total_draw_cnt = output.o_total_draw_cnt;
        Player_Info.instance.Honor_point = output.o_cur_honor_point;

        // Guild data is updated only when the server flags a score change and the player has guild
        // info.
        if (output.o_is_changed_score == 1 && GuildManager.instance.MyGuildInfo != null)
        {
            GuildManager.instance.MyGuildInfo.guild_Point = output.o_after_clan_score;
            GuildUserinfo userinfo = GuildManager.instance.FindGuildUser(Player_Info.instance.User_no);
            if (userinfo != null)
            {
                // The guild point delta comes from the server's before and after scores. Example:
                // before 1200, after 1215 gives 15.
                StartLevel_Info.getGuildPoint = (Int32)(output.o_after_clan_score - output.o_before_clan_score);
                // Read before userinfo.loyalty is overwritten below. Example: stored loyalty 100
                // and returned 112 give getServicePoint 12.
                StartLevel_Info.getServicePoint = (Int32)(output.o_cur_loyalty - userinfo.loyalty);

                userinfo.score = output.o_cur_score;
                userinfo.loyalty = output.o_cur_loyalty;
            }
        }

        m_isPvpRoundEnd = true;
    }

    /// <summary>
    /// Sends the result of a league round with the auto flags, play seconds, remaining league
    /// coins, a ranking option and the four rank values kept from match start. On success it
    /// records the rank point and dimension stone deltas, syncs league counters, rank, stones and
    /// the league coin, applies guild changes and raises the round-end flag.
    /// </summary>
    public System.Collections.IEnumerator Coroutine_P_ARENA_PVP_LEAGUE_ROUND_END(byte win_flag, int play_sec)
    {
        instance.IsPvpRoundEnd = false;

        // GetMySelectedHero returns null when nothing is selected, so the ranking option is then
        // built from a null hero.
        HeroInfo leaderHeroInfo = instance.GetMySelectedHero(0);
        string rankOpt = RankingManager.instance.GetRankingOpt(RankingManager.eRankingType.PvpLeague, 0, 0, 0, leaderHeroInfo);

        yield return RootScript.StartRootCoroutine(PlatformService.instance.Coroutine_UpdateXignCode());

        WebServiceFacade<Arena> webFacade = new WebServiceFacade<Arena>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        string hash = PlatformService.instance.GetXignCodeHash(CryptoFacade.XcSeed);
        CoroutineExention.Coroutine<o_arena_pvp_league_round_end> call = CryptoFacade.EncryptCallServiceEx<o_arena_pvp_league_round_end, i_arena_pvp_league_round_end, Arena>
        (
            webFacade,
            webFacade.Service.P_ARENA_PVP_LEAGUE_ROUND_END,
            webFacade.Service.BeginSP_CALL_RAW,
            webFacade.Service.EndSP_CALL_RAW,
            new i_arena_pvp_league_round_end()
            {
                i_user_no = Player_Info.instance.User_no,
                i_game_no = StartLevel_Info.gameNo,
                i_win_flag = win_flag,
                xhash = hash,
                i_auto_battle_cnt = (GameOption.autoBattle) ? (sbyte)1 : (sbyte)0,
                i_auto_skill_cnt = (GameOption.autoSkill) ? (sbyte)1 : (sbyte)0,
                i_play_real_sec = play_sec,
                i_remain_play_coin = (short)Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.PvpLeague).Current,
                i_pub_data = rankOpt,
                i_rank_week_when_match_start = m_rankWeekWhenMatchStart,
                i_rank_point_when_match_start = m_rankPointWhenMatchStart,
                i_target_user_rank_week = m_enemyPvpLeagueRankWeek,
                i_target_user_rank_point = m_enemyPvpLeagueRankPoint
            }
        );
        yield return call.coroutine;

        o_arena_pvp_league_round_end output = call.Value;
        if (output.o_result != 0)
        {
            yield return RootScript.HandleLogicErrorWebService<o_arena_pvp_league_round_end>(output);
            // On failure inside the Level scene the screen fades out and Character_select is
            // loaded; elsewhere the arena net UI is reopened. In both cases nothing is synced.
            if (UnityEngine.Application.loadedLevelName == "Level")
            {
                PanelRoot.Show<UIPanel_Fade>();
                yield return RootScript.StartRootCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f));
                LevelFacade.LoadLevel("Character_select");
            }
            else
            {
                RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenArenaNet();
            }
            yield break;
        }

        StartLevel_Info.gameNo = 0;
        StartLevel_Info.game_start_time = DateTime.MinValue;
        // The rank point delta is taken directly from the server, unlike the stone delta, which is
        // derived.
        StartLevel_Info.getRankPoint = output.o_add_rank_point;
        // Derived before DimensionStone is overwritten. Example: stored 1000 and returned 1040
        // give getDimensionStone 40.
        StartLevel_Info.getDimensionStone = output.o_cur_dimension_stone - (int)Player_Info.instance.DimensionStone;

        Player_Info.instance.Pvp_League_Win_Cnt = output.o_win_cnt;
        Player_Info.instance.Pvp_League_Lose_Cnt = output.o_lose_cnt;
        Player_Info.instance.Pvp_League_Draw_Cnt = output.o_draw_cnt;
        Player_Info.instance.Pvp_League_Rank_Point = output.o_cur_rank_point;
        Player_Info.instance.Pvp_League_Rank_Week = output.o_cur_week;
        Player_Info.instance.DimensionStone = (System.UInt32)output.o_cur_dimension_stone;

        // Only the league play coin is synced here; the Mission coin is synced only at league
        // round start.
        Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.PvpLeague).SetServerSyncInfo(output.o_p_coin_l, output.o_passed_sec_l);

        if (output.o_is_changed_score == 1 && GuildManager.instance.MyGuildInfo != null)
        {
            GuildManager.instance.MyGuildInfo.guild_Point = output.o_after_clan_score;
            GuildUserinfo userinfo = GuildManager.instance.FindGuildUser(Player_Info.instance.User_no);
            if (userinfo != null)
            {
                StartLevel_Info.getGuildPoint = (Int32)(output.o_after_clan_score - output.o_before_clan_score);
                StartLevel_Info.getServicePoint = (Int32)(output.o_cur_loyalty - userinfo.loyalty);

                userinfo.score = output.o_cur_score;
                userinfo.loyalty = output.o_cur_loyalty;
            }
        }

        m_isPvpRoundEnd = true;
    }

    /// <summary>
    /// Claims the weekly win reward for win_count wins, sending the current win count and week. On
    /// success it records win_count as the claimed count, waits for a mail check, shows a message
    /// with that count and refreshes the reward panel if it is open.
    /// </summary>
    public System.Collections.IEnumerator Coroutine_P_ARENA_PVP_REWARD_U(int win_count)
    {
        WebServiceFacade<Arena> webFacade = new WebServiceFacade<Arena>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        CoroutineExention.Coroutine<o_arena_pvp_reward_u> call = CryptoFacade.EncryptCallServiceEx<o_arena_pvp_reward_u, i_arena_pvp_reward_u, Arena>
        (
            webFacade,
            webFacade.Service.P_ARENA_PVP_REWARD_U,
            webFacade.Service.BeginSP_CALL_RAW,
            webFacade.Service.EndSP_CALL_RAW,
            new i_arena_pvp_reward_u()
            {
                i_user_no = Player_Info.instance.User_no,
                i_pvp_win_cnt = Player_Info.instance.Pvp_win_cnt,
                i_reward_win_cnt = win_count,
                i_pvp_week = Player_Info.instance.Pvp_week
            }
        );
        yield return call.coroutine;

        o_arena_pvp_reward_u output = call.Value;
        if (output.o_result != 0)
        {
            switch (output.o_result)
            {
                // For this code the record reset is started without waiting, so it runs alongside
                // the error handling and may update the week and counters afterwards.
                case 106110001:
                    RootScript.StartRootCoroutine(Coroutine_P_ARENA_PVP_RECORD_RESET_U());
                    yield return RootScript.HandleLogicErrorWebService<o_arena_pvp_reward_u>(output);
                    break;
                default:
                    yield return RootScript.HandleLogicErrorWebService<o_arena_pvp_reward_u>(output);
                    break;
            }
            yield break;
        }

        // Stored only after a zero result, so a rejected claim leaves the previous claimed count.
        Player_Info.instance.Pvp_reward_win_cnt = win_count;

        yield return RootScript.StartRootCoroutine(MailManager.instance.Coroutine_MailCheck(true, false, false));
        PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(string.Format(LocaleString.Find("Arena.Net.Reward.Msg"), win_count), null);

        if (PanelRoot.Contains<UIPanel_BattleArenaNetReward>())
        {
            PanelRoot.Get<UIPanel_BattleArenaNetReward>().RefreshRewardListItem();
        }
    }

    /// <summary>
    /// Fetches the list of hero indices blocked for this user. On failure the previous m_HeroLimit
    /// stays as it was.
    /// </summary>
    public System.Collections.IEnumerator Coroutine_P_GET_PVP_BLOCK_CHAR_INFO()
    {
        WebServiceFacade<Arena> webFacade = new WebServiceFacade<Arena>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        CoroutineExention.Coroutine<o_get_pvp_block_char_info> call = CryptoFacade.EncryptCallServiceEx<o_get_pvp_block_char_info, i_get_pvp_block_char_info, Arena>
        (
            webFacade,
            webFacade.Service.P_GET_PVP_BLOCK_CHAR_INFO,
            webFacade.Service.BeginSP_CALL_RAW,
            webFacade.Service.EndSP_CALL_RAW,
            new i_get_pvp_block_char_info()
            {
                i_user_no = Player_Info.instance.User_no
            }
        );
        yield return call.coroutine;

        o_get_pvp_block_char_info output = call.Value;
        if (output.o_result != 0)
        {
            yield return RootScript.HandleLogicErrorWebService<o_get_pvp_block_char_info>(output);
            yield break;
        }

        // Clear then AddRange replaces the list, so indices appended earlier by received ban picks
        // are dropped.
        m_HeroLimit.Clear();
        m_HeroLimit.AddRange(output.o_char_infos);
    }
    #endregion

    #region MyHeroSelect

    /// <summary>
    /// Creates the inner slot table for a group on first use; a second call for the same group and
    /// slot overwrites, and null is stored as given.
    /// </summary>
    public void SetMyHeroAll(Player_Info.ePartyGroup group, Player_Info.ePartySlot slot, HeroInfo hero)
    {
        if (!m_MyHeroInfoAll.ContainsKey(group))
        {
            m_MyHeroInfoAll[group] = new Dictionary<Player_Info.ePartySlot, HeroInfo>();
        }
        m_MyHeroInfoAll[group][slot] = hero;
    }

    /// <summary>
    /// Returns null both when the group or slot is missing and when a null was stored there;
    /// callers cannot tell the cases apart.
    /// </summary>
    public HeroInfo GetMyHeroAll(Player_Info.ePartyGroup group, Player_Info.ePartySlot slot)
    {
        if (m_MyHeroInfoAll.ContainsKey(group))
        {
            if (m_MyHeroInfoAll[group].ContainsKey(slot))
            {
                return m_MyHeroInfoAll[group][slot];
            }
        }
        return null;
    }

    public void SetEnemyHeroAll(Player_Info.ePartyGroup group, Player_Info.ePartySlot slot, HeroInfo hero)
    {
        if (!m_EnemyHeroAll.ContainsKey(group))
        {
            m_EnemyHeroAll[group] = new Dictionary<Player_Info.ePartySlot, HeroInfo>();
        }
        m_EnemyHeroAll[group][slot] = hero;
    }

    /// <summary>
    /// Same lookup as the local table; null means no hero was sent for that slot or the slot is
    /// unknown.
    /// </summary>
    public HeroInfo GetEnemyHeroAll(Player_Info.ePartyGroup group, Player_Info.ePartySlot slot)
    {
        if (m_EnemyHeroAll.ContainsKey(group))
        {
            if (m_EnemyHeroAll[group].ContainsKey(slot))
            {
                return m_EnemyHeroAll[group][slot];
            }
        }
        return null;
    }

    public int GetMySelectedHeroCount()
    {
        return m_MySelectedHero.Count;
    }

    /// <summary>
    /// Silently ignores heroes beyond MAX_SELECTED_HERO_COUNT. It does no duplicate, limit or
    /// selected-flag handling; AutoSelectHero does those steps itself.
    /// </summary>
    public void AddMySelectedHero(HeroInfo hero)
    {
        if (m_MySelectedHero.Count >= ArenaNetManager.MAX_SELECTED_HERO_COUNT)
            return;

        m_MySelectedHero.Add(hero);
    }

    /// <summary>
    /// Null is ignored; otherwise List.Remove drops the first matching entry, and the hero's
    /// selected flag is left as it is.
    /// </summary>
    public void DelMySelectedHero(HeroInfo hero)
    {
        if (hero != null)
            m_MySelectedHero.Remove(hero);
    }

    /// <summary>
    /// Out-of-range indices, including any index on an empty list, return null instead of throwing.
    /// </summary>
    public HeroInfo GetMySelectedHero(int index)
    {
        if (0 > index || index >= m_MySelectedHero.Count)
            return null;

        return m_MySelectedHero[index];
    }

    /// <summary>
    /// Tops up the selection from the local party table in group order, then slot order, keeping
    /// heroes already chosen. A slot is skipped when missing, null, limited, or of the same kind as
    /// a selected hero; each accepted hero is marked selected.
    /// </summary>
    public void AutoSelectHero()
    {
        for (int g = (int)Player_Info.ePartyGroup.eGroup_1; g < (int)Player_Info.ePartyGroup.eMax; g++)
        {
            for (int s = (int)Player_Info.ePartySlot.eLeader; s < (int)Player_Info.ePartySlot.eMax; s++)
            {
                // Checked before every slot, so the walk stops as soon as three heroes are held,
                // counting heroes selected before the call.
                if (m_MySelectedHero.Count >= 3)
                    return;

                if (false == m_MyHeroInfoAll.ContainsKey((Player_Info.ePartyGroup)g)) continue;
                Dictionary<Player_Info.ePartySlot, HeroInfo> dicHero = m_MyHeroInfoAll[(Player_Info.ePartyGroup)g];
                if (false == dicHero.ContainsKey((Player_Info.ePartySlot)s)) continue;
                HeroInfo heroInfo = dicHero[(Player_Info.ePartySlot)s];
                // Example: with heroes 1020015 and 1050015 in two slots, only the first is taken,
                // since IsSameHero treats them as one kind.
                if (null == heroInfo) continue;

                if (IsHeroLimit(heroInfo))
                    continue;

                // 이미 선택한 동일 케릭터인지 체크
                bool isSameHero = false;
                for (int h = 0; h < m_MySelectedHero.Count; h++)
                {
                    if (IsSameHero(heroInfo.index, m_MySelectedHero[h].index))
                    {
                        isSameHero = true;
                        break;
                    }
                }

                if (isSameHero)
                    continue;

                heroInfo.selected = true;
                m_MySelectedHero.Add(heroInfo);
            }
        }
    }

    /// <summary>
    /// Counts distinct, non-limited hero kinds across every party group and slot of Player_Info,
    /// not the table filled on room entry, and allows starting when at least
    /// MAX_SELECTED_HERO_COUNT kinds exist. Example: heroes A, a same-kind copy of A, B and a
    /// blocked C give two kinds, so it returns false.
    /// </summary>
    public bool IsCanStart()
    {
        List<SecureInt> list = new List<SecureInt>();

        for (int g = (int)Player_Info.ePartyGroup.eGroup_1; g < (int)Player_Info.ePartyGroup.eMax; g++)
        {
            for (int s = (int)Player_Info.ePartySlot.eLeader; s < (int)Player_Info.ePartySlot.eMax; s++)
            {
                // A group without a party list, or without this slot, is skipped rather than
                // treated as an error.
                if (null == Player_Info.instance.GetPartyList((Player_Info.ePartyGroup)g) || false == Player_Info.instance.GetPartyList((Player_Info.ePartyGroup)g).ContainsKey((Player_Info.ePartySlot)s))
                    continue;
                HeroInfo heroInfo = Player_Info.instance.GetPartyList((Player_Info.ePartyGroup)g)[(Player_Info.ePartySlot)s];
                if (null == heroInfo) continue;

                if (IsHeroLimit(heroInfo))
                    continue;

                if (IsHeroContains(list, heroInfo.index))
                    continue;

                list.Add(heroInfo.index);
            }
        }

        return (list.Count >= ArenaNetManager.MAX_SELECTED_HERO_COUNT);
    }

    /// <summary>
    /// Same distinct-kind count as IsCanStart but over the whole owned hero collection, with the
    /// league threshold of MAX_SELECTED_HERO_LEAGUE_COUNT.
    /// </summary>
    public bool IsCanStartLeague()
    {
        // The dictionary values are copied into a list so they can be read by position; the loop
        // bound is the dictionary count, which equals the list's length.
        List<HeroInfo> heroList = new List<HeroInfo>(Player_Info.instance.HeroList.Values);
        List<SecureInt> list = new List<SecureInt>();

        for (int i = 0; i < Player_Info.instance.HeroList.Count; i++)
        {
            HeroInfo heroInfo = heroList[i];
            if (null == heroInfo) continue;

            if (IsHeroLimit(heroInfo))
                continue;

            if (IsHeroContains(list, heroInfo.index))
                continue;

            list.Add(heroInfo.index);
        }

        return (list.Count >= ArenaNetManager.MAX_SELECTED_HERO_LEAGUE_COUNT);
    }

    /// <summary>
    /// Two indices count as the same kind when their remainders modulo 10000 and their quotients by
    /// 1000000 both match, so digits in between are ignored. Example: 1020015 and 1050015 both give
    /// 15 and 1, so true; 1020015 and 2020015 give quotients 1 and 2, so false.
    /// </summary>
    public bool IsSameHero(int srcIndex, int destIndex)
    {
        // 친구를 제외하고 같은 종류의 케릭터인지 체크 (동일 종류 케릭터는 파티에 설정할수 없다...)
        if ((srcIndex % 10000) == (destIndex % 10000) && (srcIndex / 1000000) == (destIndex / 1000000))
            return true;

        return false;
    }

    /// <summary>
    /// Linear scan; each SecureInt element is converted to int when passed to IsSameHero.
    /// </summary>
    public bool IsHeroContains(List<SecureInt> list, int srcIndex)
    {
        for (int i = 0; i < list.Count; i++)
        {
            if (IsSameHero(list[i], srcIndex))
                return true;
        }
        return false;
    }

    #endregion

    #region EnemyHeroSelect

    /// <summary>
    /// No cap or duplicate check; PACKET_ACK_SELECTED_HEROINFO adds one hero per entry it builds.
    /// </summary>
    public void AddEnemySelectedHero(HeroInfo hero)
    {
        m_EnemySelectedHero.Add(hero);
    }

    /// <summary>
    /// Out-of-range indices return null, as for the local selection.
    /// </summary>
    public HeroInfo GetEnemySelectedHero(int index)
    {
        if (0 > index || index >= m_EnemySelectedHero.Count)
            return null;

        return m_EnemySelectedHero[index];
    }

    /// <summary>
    /// Preloads the resources of every enemy hero, builds one networked enemy avatar from
    /// enemyList, registers it in ArenaPlayers under the enemy user id, replacing any entry there,
    /// and makes it the enemy leader avatar. It needs enemyList from the selected-heroes
    /// acknowledgement and a live network entity.
    /// </summary>
    public void LoadEnemyList()
    {
        foreach (Play_Hero_Info playHeroInfo in enemyList)
        {
            SceneState_Level.instance.Preload_Hero(playHeroInfo.recordHeroInfo.Index);
        }

        LevelArenaNetReceiver_Swift.Arena_User_Info user = null;
        // The as cast yields null if the created unit is not an Avatar_NetUnit, and the next line
        // would then fail on it.
        user = new LevelArenaNetReceiver_Swift.Arena_User_Info(AvatarManager.instance.CreateArenaNetUnit(enemyList.ToArray(), Avatar.eGroup.Enemy, new AvatarController_ArenaNetUnit(), null, false) as Avatar_NetUnit);
        user.UserAvatar.user_no = m_enemyUserID;
        Swift.Infra.Manager.INSTANCE.Entity.Logic.ArenaPlayers[m_enemyUserID] = user;
        AvatarManager.instance.avatarEnemyLeader = user.UserAvatar;
    }

    #endregion

    #region Util

    #region MakePacket

    /// <summary>
    /// Turns each selected hero into a used_char_info whose slot_idx is its list position,
    /// narrowing grade, level and enchant values to small integer types. Runes go into a fixed
    /// array indexed by rune key, with unused positions left at 0.
    /// </summary>
    public List<used_char_info> MakeUsedCharInfoList()
    {
        List<used_char_info> list = new List<used_char_info>();

        for (int i = 0; i < m_MySelectedHero.Count; i++)
        {
            HeroInfo heroInfo = m_MySelectedHero[i];

            int[] rune_list = new int[Record_Rune_Info.s_rune_max_count];
            foreach (KeyValuePair<int, RuneInfo> runeInfo in heroInfo.runeInfoList)
            {
                // The rune key is the array position, so every key must be below
                // Record_Rune_Info.s_rune_max_count. Example: with a maximum of 4, runes {0: 501,
                // 2: 777} give [501, 0, 777, 0].
                rune_list[runeInfo.Key] = runeInfo.Value.recordRuneInfo.Index.Value;
            }

            list.Add
            (
                new used_char_info()
                {
                    slot_idx = (sbyte)i,
                    char_no = heroInfo.char_no,
                    char_index = heroInfo.index,
                    char_grade = (sbyte)heroInfo.Class,
                    char_level = (byte)(int)heroInfo.lv,
                    enchant_level = (byte)heroInfo.enchant_lv.Value,
                    enchant_level2 = (byte)heroInfo.transcend_Step.Value,
                    char_exp = heroInfo.exp,
                    rune_list = rune_list,
                }
            );
        }

        return list;
    }

    #endregion

    #region Hero

    /// <summary>
    /// A hero is limited when it is a practice hero, when IsTranscendPiKun is set, or when it is of
    /// the same kind as any index in m_HeroLimit, which includes blocked heroes and received bans.
    /// </summary>
    public bool IsHeroLimit(HeroInfo heroInfo)
    {
        if (heroInfo.IsPractiseHero)
        {
            return true;
        }

        if (heroInfo.IsTranscendPiKun)
        {
            return true;
        }

        for (int i = 0; i < m_HeroLimit.Count; i++)
        {
            int heroNo = m_HeroLimit[i];
            if (IsSameHero(heroInfo.index, heroNo))
            {
                return true;
            }
        }

        return false;
    }

    public int GetHeroLimitCount()
    {
        return m_HeroLimit.Count;
    }

    #endregion

    #endregion

    #region NetworkPacket

    /// <summary>
    /// Posts the room-entry message: user id, room index, mode, level, nickname, league rank week
    /// and points, then a byte telling whether party data follows. When it does, each group writes
    /// its number and each slot writes its number, a presence byte and six hero fields. The
    /// receiver reads this party block in the same order, so the layouts must change together.
    /// </summary>
    public void PACKET_ENTER_ROOM(bool include_character, byte mode)
    {
        // for Receive packet
        m_Ready = false;

        Swift.Infra.Network.Packet.Writer writer = new Swift.Infra.Network.Packet.Writer(0x00060003);
        writer.Write(Swift.Infra.Manager.INSTANCE.Entity.UserId);
        writer.Write(RoomIndex);
        writer.Write(mode);
        writer.Write(Player_Info.instance.Lv);
        writer.Write(Player_Info.instance.NicName);
        writer.Write((int)Player_Info.instance.Pvp_League_Rank_Week);
        writer.Write((int)Player_Info.instance.Pvp_League_Rank_Point);

        writer.Write(include_character ? (byte)1 : (byte)0);
        if (include_character)
        {
            for (int g = (int)Player_Info.ePartyGroup.eGroup_1; g < (int)Player_Info.ePartyGroup.eMax; g++)
            {
                Dictionary<Player_Info.ePartySlot, HeroInfo> dicHero = Player_Info.instance.GetPartyList((Player_Info.ePartyGroup)g);
                writer.Write(g);

                for (int s = (int)Player_Info.ePartySlot.eLeader; s < (int)Player_Info.ePartySlot.eMax; s++)
                {
                    HeroInfo heroInfo = null;
                    // A group with no party list writes every slot as absent, so the receiver
                    // still reads the full grid of groups and slots.
                    bool contains = dicHero != null && dicHero.TryGetValue((Player_Info.ePartySlot)s, out heroInfo);
                    writer.Write(s);

                    if (contains)
                    {
                        writer.Write((byte)1);
                        writer.Write(heroInfo.char_no);
                        writer.Write(heroInfo.index.Value);
                        writer.Write(heroInfo.lv.Value);
                        writer.Write(heroInfo.enchant_lv.Value);
                        writer.Write(heroInfo.transcend_Step.Value);
                        writer.Write(heroInfo.ultimate_dataField);
                    }
                    else
                    {
                        writer.Write((byte)0);
                    }
                }
            }
        }

        Swift.Infra.Manager.INSTANCE.Entity.Post(writer);
    }

    /// <summary>
    /// Reads one player's entry acknowledgement. The first one seen while the start position is 0
    /// assigns positions: the own echo gives position 1 and the first ban, another user gives
    /// position 2. For the own echo the local parties are copied into the my-hero table and nothing
    /// more is read; for the enemy its identity and rank are stored and, when party data is
    /// present, its heroes are rebuilt.
    /// </summary>
    public void PACKET_ACK_ENTER_ROOM(Swift.Infra.Network.Packet.Reader reader)
    {
        Int64 user_no = 0;
        uint lv = 0;
        byte mode = 0;
        uint userLevel = 0;
        string userName = string.Empty;
        byte mode_character = 0;
        int pvpLeagueRankWeek = 0;
        int pvpLeagueRankPoint = 0;

        reader.Read(out user_no);
        reader.Read(out lv);
        reader.Read(out mode);
        reader.Read(out userLevel);
        reader.Read(out userName);
        reader.Read(out pvpLeagueRankWeek);
        reader.Read(out pvpLeagueRankPoint);
        reader.Read(out mode_character);

        // Example: own echo first gives StartPosition 1 and m_isBanPick true; the enemy's entry
        // that follows finds a non-zero position and changes neither.
        if (Swift.Infra.Manager.INSTANCE.Entity.StartPosition == 0)
        {
            if (Swift.Infra.Manager.INSTANCE.Entity.UserId == user_no)
            {
                Swift.Infra.Manager.INSTANCE.Entity.StartPosition = 1;
                m_isBanPick = true;
            }
            else
            {
                Swift.Infra.Manager.INSTANCE.Entity.StartPosition = 2;
                m_isBanPick = false;
            }
        }

        // 입장패킷에서 나의 캐릭터 정보 취득
        if (Swift.Infra.Manager.INSTANCE.Entity.UserId == user_no)
        {
            for (int g = (int)Player_Info.ePartyGroup.eGroup_1; g < (int)Player_Info.ePartyGroup.eMax; g++)
            {
                for (int s = (int)Player_Info.ePartySlot.eLeader; s < (int)Player_Info.ePartySlot.eMax; s++)
                {
                    Dictionary<Player_Info.ePartySlot, HeroInfo> dicHero = Player_Info.instance.GetPartyList((Player_Info.ePartyGroup)g);
                    // Slots missing from the party list are stored as null so the table covers
                    // every group and slot.
                    if (dicHero != null && dicHero.ContainsKey((Player_Info.ePartySlot)s))
                    {
                        instance.SetMyHeroAll((Player_Info.ePartyGroup)g, (Player_Info.ePartySlot)s, dicHero[(Player_Info.ePartySlot)s]);
                    }
                    else
                    {
                        instance.SetMyHeroAll((Player_Info.ePartyGroup)g, (Player_Info.ePartySlot)s, null);
                    }
                }
            }
            return;
        }

        // 입장패킷에서 적의 캐릭터 정보 취득
        m_enemyUserID = user_no;
        m_enemyUserLevel = userLevel;
        m_enemyNickName = userName;
        m_enemyPvpLeagueRankWeek = pvpLeagueRankWeek;
        m_enemyPvpLeagueRankPoint = pvpLeagueRankPoint;

        // A zero flag means the sender posted no party block, so reading stops after the identity.
        if (mode_character == 0)
            return;

        // The loop counts come from the local enum ranges, so the sender must write exactly as
        // many groups and slots as PACKET_ENTER_ROOM does; the stored keys, though, come from the
        // group and slot numbers read from the packet.
        for (int g = (int)Player_Info.ePartyGroup.eGroup_1; g < (int)Player_Info.ePartyGroup.eMax; g++)
        {
            int partyGroup = 0;
            reader.Read(out partyGroup);

            for (int s = (int)Player_Info.ePartySlot.eLeader; s < (int)Player_Info.ePartySlot.eMax; s++)
            {
                HeroInfo heroInfo = null;

                int partySlot = 0;
                reader.Read(out partySlot);

                byte mode_hero = 0;
                reader.Read(out mode_hero);
                // Only a presence byte of 1 is followed by hero fields; otherwise null is stored
                // for the slot.
                if (mode_hero == 1)
                {
                    long char_no = 0;
                    int char_index = 0;
                    int char_level = 0;
                    int enchant_level = 0;
                    int transcend_Step = 0;
                    string ultimateDataField = string.Empty;

                    reader.Read(out char_no);
                    reader.Read(out char_index);
                    reader.Read(out char_level);
                    reader.Read(out enchant_level);
                    reader.Read(out transcend_Step);
                    reader.Read(out ultimateDataField);

                    CreateHeroDesc desc = new CreateHeroDesc();
                    desc.Clear();
                    desc.char_no = char_no;
                    desc.char_index = char_index;
                    desc.char_level = char_level;
                    desc.enchant_lv = (byte)enchant_level;
                    desc.transcend_Step = (byte)transcend_Step;
                    desc.ultimate_dataField = ultimateDataField;
                    // Enemy heroes are created from the six sent fields only; runes and items are
                    // not part of this message.
                    heroInfo = Player_Info.instance.CreateHero(desc);
                }

                SetEnemyHeroAll((Player_Info.ePartyGroup)partyGroup, (Player_Info.ePartySlot)partySlot, heroInfo);
            }
        }
    }

    /// <summary>
    /// Posts the local selection: user id, 0 for mode, hero count, the game number and a team-deck
    /// index, then per hero its fields, runes, the player's extension status and its equipped
    /// items. The receiver reads in exactly this order. Too few heroes is logged as an error but
    /// the message is still posted.
    /// </summary>
    public void PACKET_SYN_SELECTED_HEROINFO()
    {
        if (MAX_SELECTED_HERO_COUNT < Player_Info.PartySlotInfo.PARTY_SLOT_COUNT || m_MySelectedHero.Count < Player_Info.PartySlotInfo.PARTY_SLOT_COUNT)
        {
            string errorMessage = string.Format("[PACKET_SYN_SELECTED_HEROINFO] Sender Error : UserNo is {0}, MAX_SELECTED_HERO_COUNT is {1}, m_MySelectedHero.Count is {2}",
                Swift.Infra.Manager.INSTANCE.Entity.UserId, MAX_SELECTED_HERO_COUNT, m_MySelectedHero.Count);

            UnityEngine.Debug.LogError(errorMessage);
        }

        // Raised before posting, even when the error above was logged.
        m_Ready = true;

        Swift.Infra.Network.Packet.Writer writer = new Swift.Infra.Network.Packet.Writer(0x00060009);
        writer.Write(Swift.Infra.Manager.INSTANCE.Entity.UserId);
        writer.Write(0);
        writer.Write(m_MySelectedHero.Count);
        writer.Write(StartLevel_Info.gameNo);

        #region DeckCompose
        int teamDeckIndex = 0;
        // The team-deck lookup needs three heroes; with fewer, 0 is sent, which means no team-deck
        // effect.
        if (m_MySelectedHero.Count >= MAX_SELECTED_HERO_COUNT)
        {
            teamDeckIndex = Player_Info.instance.FindTeamDeckEffect_SkillIndex(
                                    Record_TeamDeckEffect_Info.eDeckType.hero,
                                    (int)m_MySelectedHero[(int)Player_Info.ePartySlot.eLeader].index,
                                    (int)m_MySelectedHero[(int)Player_Info.ePartySlot.eParty_1].index,
                                    (int)m_MySelectedHero[(int)Player_Info.ePartySlot.eParty_2].index
                                );

            // A zero result from the hero-based lookup falls back to the type-based lookup with
            // the same three indices.
            if (0 == teamDeckIndex)
            {
                teamDeckIndex = Player_Info.instance.FindTeamDeckEffect_SkillIndex(
                                        Record_TeamDeckEffect_Info.eDeckType.type,
                                        (int)m_MySelectedHero[(int)Player_Info.ePartySlot.eLeader].index,
                                        (int)m_MySelectedHero[(int)Player_Info.ePartySlot.eParty_1].index,
                                        (int)m_MySelectedHero[(int)Player_Info.ePartySlot.eParty_2].index
                                    );
            }
        }

        writer.Write(teamDeckIndex);
        #endregion

        HeroInfo heroInfo = null;
        for (int i = 0; i < m_MySelectedHero.Count; i++)
        {
            heroInfo = m_MySelectedHero[i];

            writer.Write(i);
            writer.Write(heroInfo.char_no);
            writer.Write(heroInfo.index.Value);
            writer.Write(heroInfo.lv.Value);
            writer.Write(heroInfo.enchant_lv.Value);
            writer.Write(heroInfo.transcend_Step.Value);
            writer.Write(heroInfo.ultimate_dataField);

            // Both counts are written before any rune or item data, so the receiver knows how many
            // of each to read.
            writer.Write(heroInfo.runeInfoList.Count);
            writer.Write(heroInfo.EquipItemInfoList.Count);

            foreach (KeyValuePair<int, RuneInfo> pair in heroInfo.runeInfoList)
            {
                writer.Write(pair.Key);
                writer.Write(pair.Value.Index);
            }

            // This status belongs to the player, not the hero, so the same dictionary is written
            // once for every selected hero.
            Dictionary<string, SecureInt> currentStatus = Player_Info.instance.UserLvExtensionInfo.CurrentStatus;
            writer.Write(currentStatus.Count);
            foreach (KeyValuePair<string, SecureInt> pair in currentStatus)
            {
                writer.Write(pair.Key);
                writer.Write(pair.Value.Value);
            }

            if (heroInfo.EquipItemInfoList.Count > 0)
            {
                List<battle_item_info> equip_item_list = new List<battle_item_info>();

                var iter = heroInfo.EquipItemInfoList.GetEnumerator();

                while (iter.MoveNext())
                {
                    var obj = iter.Current;
                    
                    // Item effects fill the start of the combined array and ability effects follow
                    // them. Example: 2 item effects and 1 ability effect give a length of 3 with
                    // the ability at position 2.
                    int itemEffectCount, abilityEffecCount;
                    itemEffectCount = abilityEffecCount = 0;
                    if (obj.Value.itemEffectValues != null)
                    {
                        itemEffectCount = obj.Value.itemEffectValues.Length;
                    }
                    if (obj.Value.abilityEffectValues != null)
                    {
                        abilityEffecCount = obj.Value.abilityEffectValues.Length;
                    }
                    ability_info[] ability_list = new ability_info[itemEffectCount + abilityEffecCount];

                    if (obj.Value.itemEffectValues != null)
                    {
                        for (int j = 0; j < obj.Value.itemEffectValues.Length; ++j)
                        {
                            ability_list[j] = new ability_info();
                            ability_list[j].t = (sbyte)obj.Value.itemEffectValues[j].ValueName;
                            // The value is cast to float and then to int, which truncates toward
                            // zero: 12.7 is sent as 12 and -3.5 as -3.
                            ability_list[j].v = (int)(float)obj.Value.itemEffectValues[j].value;
                        }
                    }
                    if (obj.Value.abilityEffectValues != null)
                    {
                        for (int j = 0; j < obj.Value.abilityEffectValues.Length; ++j)
                        {
                            ability_list[itemEffectCount + j] = new ability_info();
                            ability_list[itemEffectCount + j].t = (sbyte)obj.Value.abilityEffectValues[j].ValueName;
                            ability_list[itemEffectCount + j].v = (int)(float)obj.Value.abilityEffectValues[j].value;
                        }
                    }

                    equip_item_list.Add(
                        new battle_item_info()
                        {
                            slot = (sbyte)obj.Value.recordEquipItemInfo.Type,
                            item_index = obj.Value.Index,
                            enchant_level = (sbyte)obj.Value.enchant_lv,
                            ability_list = (ability_info[])ability_list.Clone()
                        }
                    );
                }

                // Each item is written as slot byte, item index, enchant byte, ability count and
                // then type byte and value pairs, the exact read order of
                // PACKET_ACK_SELECTED_HEROINFO.
                foreach (battle_item_info info in equip_item_list)
                {
                    writer.Write((byte)info.slot);
                    writer.Write(info.item_index);
                    writer.Write((byte)info.enchant_level);
                    writer.Write((int)info.ability_list.Length);
                    foreach (ability_info aInfo in info.ability_list)
                    {
                        writer.Write((byte)aInfo.t);
                        writer.Write((Int32)aInfo.v);
                    }
                }
            }
        }

        Swift.Infra.Manager.INSTANCE.Entity.Post(writer);
    }

    /// <summary>
    /// Reads a selected-heroes message. The own echo is dropped after its header, and the enemy's
    /// game number is stored before the duplicate check. If the sender already has an ArenaPlayers
    /// entry nothing more is read; otherwise a new enemyList and enemy selection are built, each
    /// hero getting its runes, extension status and equipment.
    /// </summary>
    public void PACKET_ACK_SELECTED_HEROINFO(Swift.Infra.Network.Packet.Reader reader)
    {
        Int64 user_no = 0;
        int mode = 0;
        int heroCount = 0;
        Int64 enemy_gameNo = 0;
        int teamDeckIndex = 0;
        List<SecureInt> teamDeckIndexList = new List<SecureInt>();

        reader.Read(out user_no);
        reader.Read(out mode);
        reader.Read(out heroCount);
        reader.Read(out enemy_gameNo);
        reader.Read(out teamDeckIndex);

        // The received index is added even when it is 0, unlike the local battle party, which adds
        // only non-zero indices.
        teamDeckIndexList.Add(teamDeckIndex);

        if (Swift.Infra.Manager.INSTANCE.Entity.UserId == user_no)
            return;

        // Too few heroes is only logged; the entries that were sent are still read.
        if (MAX_SELECTED_HERO_COUNT < Player_Info.PartySlotInfo.PARTY_SLOT_COUNT || heroCount < Player_Info.PartySlotInfo.PARTY_SLOT_COUNT)
        {
            string errorMessage = string.Format("[PACKET_ACK_SELECTED_HEROINFO] Error : Sender UserNo is {0}, MAX_SELECTED_HERO_COUNT is {1}, heroCount is {2}",
                Swift.Infra.Manager.INSTANCE.Entity.UserId, MAX_SELECTED_HERO_COUNT, heroCount);

            UnityEngine.Debug.LogError(errorMessage);
        }

        m_enemyGameNo = enemy_gameNo;

        LevelArenaNetReceiver_Swift.Arena_User_Info user = null;
        bool alreadyRegister = Swift.Infra.Manager.INSTANCE.Entity.Logic.ArenaPlayers.TryGetValue(user_no, out user);
        // An already registered sender leaves enemyList and the enemy selection as they were.
        if (alreadyRegister)
        {
            UnityEngine.Debug.Log("already registered player!!!");
            return;
        }

        enemyList = new List<Play_Hero_Info>((int)Player_Info.PartySlotInfo.PARTY_SLOT_COUNT);
        for (int i = 0; i < heroCount; i++)
        {
            int slot = 0;

            // 캐릭터 부분
            long char_no = 0;
            int char_index = 0;
            int char_level = 0;
            int enchant_level = 0;
            int transcend_Step = 0;
            string ultimateDataField = string.Empty;
            int runeCount = 0;
            int itemCount = 0;

            List<battle_item_info> equiped_item_list = new List<battle_item_info>();

            reader.Read(out slot);
            reader.Read(out char_no);
            reader.Read(out char_index);

            // A zero hero index produces no enemy hero for that entry.
            if (0 == char_index)
                continue;

            reader.Read(out char_level);
            reader.Read(out enchant_level);
            reader.Read(out transcend_Step);
            reader.Read(out ultimateDataField);
            reader.Read(out runeCount);
            reader.Read(out itemCount);

            Dictionary<int, SecureInt> dicRune = new Dictionary<int, SecureInt>();
            for (int r = 0; r < runeCount; r++)
            {
                int runeKey = 0;
                int runeIndex = 0;
                reader.Read(out runeKey);
                reader.Read(out runeIndex);

                // Dictionary.Add throws ArgumentException on a repeated rune key, while the status
                // loop below uses the indexer, so there a repeated key keeps the last value.
                dicRune.Add(runeKey, runeIndex);
            }

            Dictionary<string, SecureInt> dicExtensionStatus = new Dictionary<string, SecureInt>();
            int extensionStatusCount = 0;
            reader.Read(out extensionStatusCount);
            for (int ex = 0; ex < extensionStatusCount; ex++)
            {
                string key = string.Empty;
                int value = 0;

                reader.Read(out key);
                reader.Read(out value);

                dicExtensionStatus[key] = value;
            }

            if (0 < itemCount)
            {
                battle_item_info item_info = null;
                for (int j = 0; j < itemCount; j++)
                {
                    item_info = new battle_item_info();
                    byte slot_idx = 0;
                    int item_index = 0;
                    byte item_enchant_level = 0;

                    reader.Read(out slot_idx);
                    reader.Read(out item_index);
                    reader.Read(out item_enchant_level);
                    item_info.slot = (sbyte)slot_idx;
                    item_info.item_index = item_index;
                    item_info.enchant_level = (sbyte)item_enchant_level;

                    int ability_count = 0;
                    reader.Read(out ability_count);
                    List<ability_info> ability_list = new List<ability_info>();

                    for (int a = 0; a < ability_count; a++)
                    {
                        ability_info ableInfo = new ability_info();
                        byte b_ableinfo_t = 0;
                        int b_ableinfo_v = 0;
                        reader.Read(out b_ableinfo_t);
                        reader.Read(out b_ableinfo_v);
                        ableInfo.t = (sbyte)b_ableinfo_t;
                        ableInfo.v = b_ableinfo_v;
                        ability_list.Add(ableInfo);
                    }
                    item_info.ability_list = ability_list.ToArray();

                    equiped_item_list.Add(item_info);
                }
            }

            CreateHeroDesc desc = new CreateHeroDesc();
            desc.Clear();
            desc.char_no = char_no;
            desc.char_index = char_index;
            desc.char_level = char_level;
            desc.enchant_lv = (byte)enchant_level;
            desc.transcend_Step = (byte)transcend_Step;
            desc.ultimate_dataField = ultimateDataField;

            HeroInfo enemyHero = Player_Info.instance.CreateHero(desc);

            foreach (KeyValuePair<int, SecureInt> runePair in dicRune)
            {
                // Each rune is recreated from its sent index and attached under the sent key.
                RuneInfo info = Player_Info.instance.CreateRune(runePair.Value, 1);
                enemyHero.InsertRuneInfo(runePair.Key, info);
            }

            if (equiped_item_list.Count > 0)
            {
                CreateEquipItemDesc ceid = new CreateEquipItemDesc();
                ceid.Clear();

                foreach (battle_item_info item in equiped_item_list)
                {
                    // One descriptor serves every item and is cleared before each is filled.
                    ceid.Clear();
                    ceid.item_index = item.item_index;
                    ceid.item_enchant_lv = item.enchant_level;
                    EquipItemEffectInfo info = null;
                    foreach (ability_info ab_info in item.ability_list)
                    {
                        info = new EquipItemEffectInfo();
                        info.ValueName = (Formula.eValue)ab_info.t;
                        // The sender truncated the value to int, so a local 12.7 arrives here as
                        // 12.0.
                        info.value = (SecureFloat)(float)ab_info.v;
                        ceid.itemEffectValues.Add(info);
                    }

                    EquipItemInfo equipItemInfo = Player_Info.instance.CreateEquipItem(ceid);
                    // An item that CreateEquipItem cannot build returns null and is left off the
                    // hero.
                    if (equipItemInfo != null)
                    {
                        enemyHero.InsertEquipItemInfo(item.slot, equipItemInfo);
                    }
                }//foreach(item)
            }

            enemyHero.ExtensionStatus = dicExtensionStatus;

            AddEnemySelectedHero(enemyHero);

            // The enemy's team-deck index list from the header is passed to every enemy hero.
            Play_Hero_Info playHeroInfo = Builder_Play_Hero_Info.Build(enemyHero.index, enemyHero.lv, enemyHero.enchant_lv, enemyHero.transcend_Step, enemyHero.exp, enemyHero.char_no,
                enemyHero.Runes(), 0, teamDeckIndexList, dicExtensionStatus, enemyHero.EssenceStempList, 0, enemyHero.EquipItemInfoList);

            enemyList.Add(playHeroInfo);
        }
    }

    /// <summary>
    /// Starts the battle-start coroutine without waiting, so this packet handler returns at once.
    /// </summary>
    public void PACKET_ACK_BATTLE_ARENA_NET_START()
    {
        RootScript.StartRootCoroutine(Coroutine_BATTLE_ARENA_NET_START());
    }

    /// <summary>
    /// Counts the local ban before posting the user id and the banned hero index; MyBanHero is not
    /// set here.
    /// </summary>
    public void PACKET_SYN_BAN_PICK(int heroIndex)
    {
        instance.BanPickCount++;

        Swift.Infra.Network.Packet.Writer writer = new Swift.Infra.Network.Packet.Writer(0x00060005);
        writer.Write(Swift.Infra.Manager.INSTANCE.Entity.UserId);
        writer.Write(heroIndex);
        Swift.Infra.Manager.INSTANCE.Entity.Post(writer);
    }

    /// <summary>
    /// Reads a ban pick: the count rises, the banned index joins the hero limits so that kind can
    /// no longer be selected, and while fewer than two picks are counted this client gets the ban
    /// turn. The hero book entry with that exact index becomes EnemyBanHero.
    /// </summary>
    public void PACKET_ACK_BAN_PICK(Swift.Infra.Network.Packet.Reader reader)
    {
        Int64 user_no = 0;
        int hSanctuary_index = 0;

        reader.Read(out user_no);
        reader.Read(out hSanctuary_index);

        instance.BanPickCount++;
        instance.HeroLimit.Add(hSanctuary_index);
        if (instance.BanPickCount < 2)
        {
            instance.IsBanPick = true;
        }

        // The hero book is built first if empty, the same as in the ban-pick list build.
        if (Player_Info.instance.HeroBookList.Count == 0)
        {
            Player_Info.instance.InitHeroBookNewList();
            Player_Info.instance.InitHeroBookList();
        }

        for (int i = 0; i < Player_Info.instance.HeroBookList.Count; i++)
        {
            HeroInfo heroInfo = Player_Info.instance.HeroBookList[i];
            // Exact index match, not IsSameHero; if several entries match the last one wins, and
            // if none does EnemyBanHero keeps its previous value.
            if (heroInfo.index == hSanctuary_index)
            {
                instance.EnemyBanHero = heroInfo;
            }
        }
    }

    /// <summary>
    /// Marks the match as started, sends a retention event for the mode and waits for the ready
    /// panel's countdown. Afterwards a missing entity, a recorded result or a disconnect ends the
    /// match with a message that returns to the lobby; otherwise the local party is built and the
    /// Level scene is loaded.
    /// </summary>
    private System.Collections.IEnumerator Coroutine_BATTLE_ARENA_NET_START()
    {
        m_isStart = true;

        if (Mode == eMode.ArenaNet)
        {
            IGAWorksObject.Retention("StartRealTimePVP");
            yield return RootScript.StartRootCoroutine(PanelRoot.Get<UIPanel_BattleArenaNetReady>().Coroutine_WaitForBattleStart());
        }
        else if (Mode == eMode.ArenaNetLeague)
        {
            IGAWorksObject.Retention("StartRealTimePVPRanking");
            yield return RootScript.StartRootCoroutine(PanelRoot.Get<UIPanel_BattleArenaNetLeagueReady>().Coroutine_WaitForBattleStart());
        }

        // The entity is gone, so the round is closed with result 2 before the disconnect message
        // is shown.
        if (Swift.Infra.Manager.INSTANCE.Entity == null)
        {
            yield return RootScript.StartRootCoroutine(instance.Coroutine_ArenaPvPEnd(2, 0));
            RootScript.StartRootCoroutine(PanelRoot.Show<UIPanel_Message_Confirm>().Coroutine_ShowMessage(LocaleString.Find("Arena.Net.NetworkDisconnected"), GotoLobby));
            yield break;
        }

        LevelArenaNetReceiver_Swift.GameResultState gameResult = Swift.Infra.Manager.INSTANCE.Entity.Logic.GAME_RESULT_STATE;

        // Draw, Win and Lose mean a result was already recorded on the entity while waiting; each
        // clears the state and UI flow and shows its message without calling a round-end procedure
        // here.
        switch (gameResult)
        {
            case LevelArenaNetReceiver_Swift.GameResultState.Draw:
                {
                    Swift.Infra.Manager.INSTANCE.Entity.Logic.GAME_RESULT_STATE = LevelArenaNetReceiver_Swift.GameResultState.None;
                    Swift.Infra.Manager.INSTANCE.Entity.Logic.UIFLOW = LevelArenaNetReceiver_Swift.UIFlow.None;
                    yield return RootScript.StartRootCoroutine(PanelRoot.Show<UIPanel_Message_Confirm>().Coroutine_ShowMessage(LocaleString.Find("Arena.Net.NetworkDisconnected.Draw"), GotoLobby));
                    yield break;
                }
            case LevelArenaNetReceiver_Swift.GameResultState.Win:
                {
                    Swift.Infra.Manager.INSTANCE.Entity.Logic.GAME_RESULT_STATE = LevelArenaNetReceiver_Swift.GameResultState.None;
                    Swift.Infra.Manager.INSTANCE.Entity.Logic.UIFLOW = LevelArenaNetReceiver_Swift.UIFlow.None;
                    yield return RootScript.StartRootCoroutine(PanelRoot.Show<UIPanel_Message_Confirm>().Coroutine_ShowMessage(LocaleString.Find("Arena.Net.NetworkDisconnected.Win"), GotoLobby));
                    yield break;
                }
            case LevelArenaNetReceiver_Swift.GameResultState.Lose:
                {
                    Swift.Infra.Manager.INSTANCE.Entity.Logic.GAME_RESULT_STATE = LevelArenaNetReceiver_Swift.GameResultState.None;
                    Swift.Infra.Manager.INSTANCE.Entity.Logic.UIFLOW = LevelArenaNetReceiver_Swift.UIFlow.None;
                    // Unlike Draw and Win, the Lose message is started without waiting before the
                    // coroutine ends.
                    RootScript.StartRootCoroutine(PanelRoot.Show<UIPanel_Message_Confirm>().Coroutine_ShowMessage(LocaleString.Find("Arena.Net.NetworkDisconnected.Lose"), GotoLobby));
                    yield break;
                }
            default:
                {
                    switch (Swift.Infra.Manager.INSTANCE.Entity.Logic.UIFLOW)
                    {
                        case LevelArenaNetReceiver_Swift.UIFlow.Disconnected:
                            {
                                Swift.Infra.Manager.INSTANCE.Entity.Logic.UIFLOW = LevelArenaNetReceiver_Swift.UIFlow.None;
                                // The round is closed with result 2 only when no result is
                                // recorded, so an existing result is not reported a second time.
                                if (Swift.Infra.Manager.INSTANCE.Entity.Logic.GAME_RESULT_STATE == LevelArenaNetReceiver_Swift.GameResultState.None)
                                {
                                    yield return RootScript.StartRootCoroutine(instance.Coroutine_ArenaPvPEnd(2, 0));
                                }
                                Swift.Infra.Manager.INSTANCE.Entity.Logic.GAME_RESULT_STATE = LevelArenaNetReceiver_Swift.GameResultState.None;
                                yield return RootScript.StartRootCoroutine(PanelRoot.Show<UIPanel_Message_Confirm>().Coroutine_ShowMessage(LocaleString.Find("Arena.Net.NetworkDisconnected"), GotoLobby));
                                yield break;
                            }
                    }
                }
                break;
        }

        // Four entries are allocated but at most MAX_SELECTED_HERO_COUNT are filled, so the rest
        // stay null.
        Play_Hero_Info[] partyList = new Play_Hero_Info[4];
        List<SecureInt> teamDeckIndexList = new List<SecureInt>();
        int teamDeckIndex = 0;
        if (m_MySelectedHero.Count >= MAX_SELECTED_HERO_COUNT)
        {
            teamDeckIndex = Player_Info.instance.FindTeamDeckEffect_SkillIndex(
                                Record_TeamDeckEffect_Info.eDeckType.hero,
                                (int)m_MySelectedHero[(int)Player_Info.ePartySlot.eLeader].index,
                                (int)m_MySelectedHero[(int)Player_Info.ePartySlot.eParty_1].index,
                                (int)m_MySelectedHero[(int)Player_Info.ePartySlot.eParty_2].index
                            );

            if (0 == teamDeckIndex)
            {
                teamDeckIndex = Player_Info.instance.FindTeamDeckEffect_SkillIndex(
                                        Record_TeamDeckEffect_Info.eDeckType.type,
                                        (int)m_MySelectedHero[(int)Player_Info.ePartySlot.eLeader].index,
                                        (int)m_MySelectedHero[(int)Player_Info.ePartySlot.eParty_1].index,
                                        (int)m_MySelectedHero[(int)Player_Info.ePartySlot.eParty_2].index
                                    );
            }

            // Only a non-zero index is added, so an empty list means the party gets no team-deck
            // effect.
            if (teamDeckIndex != 0)
            {
                teamDeckIndexList.Add(teamDeckIndex);
            }
        }

        for (int i = 0; i < MAX_SELECTED_HERO_COUNT; i++)
        {
            if (i >= m_MySelectedHero.Count)
                break;

            HeroInfo heroInfo = m_MySelectedHero[i];
            Play_Hero_Info playHeroInfo = Builder_Play_Hero_Info.Build(heroInfo.index, heroInfo.lv, heroInfo.enchant_lv, heroInfo.transcend_Step, heroInfo.exp, heroInfo.char_no,
                heroInfo.Runes(), 0, teamDeckIndexList, Player_Info.instance.UserLvExtensionInfo.CurrentStatus, heroInfo.EssenceStempList, null, heroInfo.EquipItemInfoList);
            // The record is copied from the owned hero onto the built entry after Build returns.
            playHeroInfo.recordHeroInfo = heroInfo.recordHeroInfo;
            partyList[i] = playHeroInfo;
        }

        StartLevel_Info.playerNickName = Player_Info.instance.NicName;
        StartLevel_Info.enemyNickName = this.EnemyNickName;
        StartLevel_Info.partyList = partyList;
        StartLevel_Info.enableAutoSkill = true;
        // The hall of heroes receives the same list object that this manager keeps for its
        // selection.
        HallOfHeroesManager.instance.ArenaNetPartyList = m_MySelectedHero;

        SceneState_SelectChar.instance.FadeOutLoadLevel("Level");
    }

    /// <summary>
    /// Resets Unity's time scale to normal speed, then reopens the arena net UI; each disconnect
    /// and result message above runs this when confirmed.
    /// </summary>
    private void GotoLobby()
    {
        UnityEngine.Time.timeScale = 1;
        RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenArenaNet();
    }

    #endregion
}
