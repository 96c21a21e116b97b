/*
 * Holds the client's copy of several leaderboards and of the local player's own standing, filled
 * from a ranking web service and from encrypted game calls. Coroutine_GetTopRank fills a per-mode
 * total list, Coroutine_GetMemberScore fills a friends list built from the friend numbers plus the
 * player's own, and Coroutine_GetMyRank stores the player's rank, percentile and profile. Each
 * reply's pipe-separated opt text is split into UserRankingInfo_Total fields, and friend lists are
 * then sorted with RankingComparer and renumbered from 1. Request flags drop to false when a call
 * starts and rise on success. Callers share one static instance, which the first access creates if
 * none exists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GameKernel;

/// <summary>
/// 랭킹에 대한 구조와 순위 판단 등 클라이언트와 서버의 통신 기능을 관리한다
/// </summary>
public class RankingManager 
{
    /// <summary>
    /// Selects which leaderboard a call works on. It keys rankNames, chooses the list that a parsed
    /// reply goes into, and picks the reward code sent by Coroutine_P_GAME_RECORD_RANKING_REWARD_C.
    /// Siege_Season and Siege_Winner get no rankNames entry in the constructor, so they must not be
    /// passed to Coroutine_GetMyRank, Coroutine_GetTopRank or Coroutine_GetMemberScore, where the
    /// dictionary indexer would throw KeyNotFoundException.
    /// </summary>
    public enum eRankingType
    {
        Arena,
        Wave,
        Tower,
        Monster,
        PvpLeague,
        Siege_Season,
        Siege_Winner,
        GuildBattle,
        TotalBattle,
        TimeAttack,
        BossRaid,
    }

    /// <summary>
    /// Backing field of the instance property. The constructor writes it, so creating another
    /// RankingManager replaces the shared instance that other classes reach through
    /// RankingManager.instance.
    /// </summary>
    private static RankingManager _instance;

    /// <summary>
    /// Maps each ranking type to the ranking name sent to the ranking service as its second
    /// argument. It is filled once in the constructor and read at the start of each service
    /// request.
    /// </summary>
    private Dictionary<eRankingType, String> rankNames = new Dictionary<eRankingType, String>();

	/// <summary>
	/// Arena rank and percentile of the local player, written by the Arena branch of
	/// Coroutine_GetMyRank from the server's rank and rp values. Initialize sets both back to 0,
	/// and Coroutine_UpdateArenaMyFriendsRankingInfo copies the percentile into the player's own
	/// friends-list entry.
	/// </summary>
	private int myRank = 0;        // 나의 아레나 순위
    private double myRankPercent = 0;//나의 아레나 순위별 퍼센트
    /// <summary>
    /// Wave rank and percentile, written by the Wave branch of Coroutine_GetMyRank. The percentile
    /// is copied into the player's entry in the wave friends list before that list is re-sorted.
    /// </summary>
    private int myWaveRank = 0;    // 나의 웨이브 순위
    private double myWaveRankPercent = 0;//나의 웨이버 순위별 퍼센트

    //나의 결과
    private int myWaveClearMapIndex = 0;
    /// <summary>
    /// Best wave result of the local player, copied from myRankingInfo_Wave after
    /// Coroutine_GetMyRank parses its opt text (stage in field 4, time in field 5, map index in
    /// field 6). Coroutine_UpdateWaveMyFriendsRankingInfo writes these values back into the
    /// player's wave friends-list entry.
    /// </summary>
    private int myWaveClearStage = 0;
    private int myWaveClearTime = 0 ;

    /// <summary>
    /// Ranks and percentiles for the other modes, each written only by its own branch of
    /// Coroutine_GetMyRank. The friends-list update coroutines read the percentiles when they
    /// refresh the player's own entry.
    /// </summary>
    private int monsterRank = 0;       //*랭킹순위
    private double monsterRankPercent = 0;//랭킹순위별 퍼센트
    private int myPvpLeagueRank = 0;
    private double myPvpLeagueRankPercent = 0;
    private int myTotalBattleRank = 0;
    private double myTotalBattleRankPercent = 0;

    private int myTimeAttackRank = 0;
    private double myTimeAttackRankPercent = 0;

    private int bossRaidRank = 0;
    private double bossRaidRankPercent = 0; 

    private bool updateMyScore_OK = false;
    /// <summary>
    /// Completion flags polled by callers of the coroutines. Each request sets its flag to false
    /// before contacting the server and to true only after a zero result code has been handled. A
    /// caller that sees false after the coroutine has ended therefore knows the data was not
    /// refreshed.
    /// </summary>
    private bool getMyRank_OK =false;
	private bool getTopRank_OK = false;
	private bool getMemberScore_OK = false;
    private bool updateFriendsRank_OK = false;
	
	
	/// <summary>
	/// Per-difficulty multiplier used by GetTakeWaveRankPoint, indexed by the current map
	/// difficulty, so that difficulty must be 0 to 3. A cleared stage outweighs the time penalty:
	/// one stage at index 0 adds 200000, while the time term subtracts only tenths of a second.
	/// </summary>
	private int[] RANKING_POINT = new int[]{200000,300000,500000,800000}; //순위 계산식에 사용
	/// <summary>
	/// Passed unchanged as the first argument of every ranking service request in this class:
	/// GetMyRank, GetTopRank and GetMemberScore.
	/// </summary>
	private int ssn = 30;
	
	/// <summary>
	/// Arena entry for the local player in the renewed arena format. Initialize swaps in a fresh
	/// object, so references taken before a reset keep pointing at the old one.
	/// </summary>
	private arena_top_rank myRankArena = new arena_top_rank();
    /// <summary>
    /// Version numbers written as the first field of the opt text built by GetRankingOpt and
    /// GetTimeAttackRankingOpt. They are also the default version of parsed entries whose text
    /// carries none. Only the wave version is 3, and 3 is the value that makes the opt builders add
    /// a seventh field for the map index.
    /// </summary>
    private int rankingArenaVersion = 1;
    private int rankingWaveVersion = 3;
    private int rankingMonsterVersion = 1;
    private int rankingPvpLeagueVersion = 1;
    private int rankingTimeAttackVersion = 1;

    /// <summary>
    /// Parsed profile of the local player per mode, rebuilt by Coroutine_GetMyRank. That coroutine
    /// calls Reset on the existing object and refills it, creating a new one only when the field is
    /// null, so a reference obtained through the properties stays current.
    /// </summary>
    UserRankingInfo_Total myRankingInfo_Arena = new UserRankingInfo_Total();
    UserRankingInfo_Total myRankingInfo_Wave = new UserRankingInfo_Total();
    UserRankingInfo_Total myRankingInfo_PvpLeague = new UserRankingInfo_Total();
    UserRankingInfo_Total myRankingInfo_TimeAttack = new UserRankingInfo_Total();

    /// <summary>
    /// Time attack scores keyed by stage index. The first holds the player's own score per stage
    /// from Coroutine_P_GAME_ROUND_MY_SCORE_R, and the second holds the top score per stage from
    /// Coroutine_P_GAME_ROUND_TOP_SCORE_R. A later entry with the same key overwrites an earlier
    /// one.
    /// </summary>
    Dictionary<int, UserRankingInfo_Total> myRankingInfo_TimeAttackStageList = new Dictionary<int,UserRankingInfo_Total>();
    Dictionary<int, UserRankingInfo_Total> topRankingInfo_TimeAttackStageList = new Dictionary<int, UserRankingInfo_Total>();
	
	/*** 랭킹에 대한 유저의 정보를 담고 있는 List ***/
	List<UserRankingInfo_Total> m_ArenaRankingInfoTotalList = new List<UserRankingInfo_Total>();
	/// <summary>
	/// Friends lists hold the entries from Coroutine_GetMemberScore, and these include the local
	/// player. After every fetch or local update they are sorted with RankingComparer and
	/// user_Ranking is renumbered from 1. In these lists user_Ranking is therefore a position among
	/// friends, not the server's global rank.
	/// </summary>
	List<UserRankingInfo_Total> m_ArenaRankingInfoFriendsList = new List<UserRankingInfo_Total>();
	List<Record_ArenaWeeklyReward> m_ArenaRankingRewardList = new List<Record_ArenaWeeklyReward>();

    /// <summary>
    /// Raw arena records from P_ARENA_TOP_RANK_R, kept as the server sent them.
    /// Coroutine_GetArenaTopRank also converts the same records into m_ArenaRankingInfoTotalList.
    /// </summary>
    List<arena_top_rank> m_RenewArenaRankingInfoTotalList = new List<arena_top_rank>();
    public List<arena_top_rank> RenewArenaRankingInfoTotalList { get { return m_RenewArenaRankingInfoTotalList; } }

    /// <summary>
    /// Friend arena records from P_ARENA_FRIEND_RANK_R, copied field by field into new
    /// arena_top_rank objects by Coroutine_GetArenaFriendRank.
    /// </summary>
    List<arena_top_rank> m_RenewArenaRankingInfoFriendList = new List<arena_top_rank>();
    public List<arena_top_rank> RenewArenaRankingInfoFriendList { get { return m_RenewArenaRankingInfoFriendList; } }

	List<UserRankingInfo_Total> m_WaveRankingInfoTotalList = new List<UserRankingInfo_Total>();
	List<UserRankingInfo_Total> m_WaveRankingInfoFriendsList = new List<UserRankingInfo_Total>();
	/// <summary>
	/// Reward lists are filled from game tables by the Create...RewardList methods, and Initialize
	/// does not clear them.
	/// </summary>
	List<Record_WaveWeeklyReward> m_WaveRankingRewardList = new List<Record_WaveWeeklyReward>();
	List<Record_WaveCompleteReward> m_WaveCompleteRewardList = new List<Record_WaveCompleteReward>();

	List<UserRankingInfo_Total> m_MonsterRankingInfoTotalList = new List<UserRankingInfo_Total>();
	List<UserRankingInfo_Total> m_MonsterRankingInfoFriendsList = new List<UserRankingInfo_Total>();
	/// <summary>
	/// Reward list for the monster ranking. Unlike the others it is a public field, so outside code
	/// can replace or edit it directly. MonsterRankingRewardList returns whatever object the field
	/// holds.
	/// </summary>
	public List<Record_MonsterWeeklyReward> m_MonsterRankingRewardList = new List<Record_MonsterWeeklyReward>();	//*리워드

    List<UserRankingInfo_Total> m_PvpLeagueRankingInfoTotalList = new List<UserRankingInfo_Total>();
    List<UserRankingInfo_Total> m_PvpLeagueRankingInfoFriendsList = new List<UserRankingInfo_Total>();
    List<Record_ArenaNetLeagueMonthReward> m_PvpLeagueRankingRewardList = new List<Record_ArenaNetLeagueMonthReward>();

    /// <summary>
    /// Total battle leaderboard, filled only by GetTopRankTotalBattle from an array the caller has
    /// already fetched. It has no friends list.
    /// </summary>
    List<UserRankingInfo_Total> m_TotalBattleRankingInfoTotalList = new List<UserRankingInfo_Total>();

    List<UserRankingInfo_Total> m_TimeAttackRankingInfoTotalList = new List<UserRankingInfo_Total>();
    List<UserRankingInfo_Total> m_TimeAttackRankingInfoFriendsList = new List<UserRankingInfo_Total>();

    List<UserRankingInfo_Total> m_BossRaidRankingInfoTotalList = new List<UserRankingInfo_Total>();
    List<UserRankingInfo_Total> m_BossRaidRankingInfoFriendsList = new List<UserRankingInfo_Total>();

    /// <summary>
    /// Registers this object as the shared instance before anything else, which is what lets the
    /// instance getter discard the result of its own new expression. It then fills rankNames with
    /// the string sent as the ranking name for each type.
    /// </summary>
    public RankingManager()
    {
        _instance = this;
        
      rankNames[eRankingType.Arena] = "battle_score";
      rankNames[eRankingType.Wave] = "wave_mission_score";
      rankNames[eRankingType.Tower] = "tower_score";
      rankNames[eRankingType.Monster] = "minor_battle_score";
      rankNames[eRankingType.PvpLeague] = "pvp_lg_score_week";
      rankNames[eRankingType.GuildBattle] = "cw";
      rankNames[eRankingType.TotalBattle] = "aw";
      rankNames[eRankingType.TimeAttack] = "stage_score";
      rankNames[eRankingType.BossRaid] = "real_raid_score";
    }

    public int MyRank { get { return myRank; } }
    public arena_top_rank MyRankArena { get { return myRankArena; } set { myRankArena = value; } }

    public double MyRankPercent { get { return myRankPercent; } }

    public int MyWaveRank { get { return myWaveRank; } }

    public double MyWaveRankPercent { get { return myWaveRankPercent; } }

    //결과
    public int MyWaveClearMapIndex { get { return myWaveClearMapIndex; } }
    public int MyWaveClearStage { get { return myWaveClearStage; } }
    public int MyWaveClearTime { get { return myWaveClearTime; } }

    public int MonsterRank { get { return monsterRank; } }

    public double MonsterRankPercent { get { return monsterRankPercent; } }

    public int MyPvpLeagueRank { get { return myPvpLeagueRank; } }
    public double MyPvpLeagueRankPercent { get { return myPvpLeagueRankPercent; } }

    public int MyTotalBattleRank { get { return myTotalBattleRank; } }
    public double MyTotalBattleRankPercent { get { return myTotalBattleRankPercent; } }

    public int MyTimeAttackRank { get { return myTimeAttackRank; } }
    public double MyTimeAttackRankPercent { get { return myTimeAttackRankPercent; } }

    public int BossRaidRank { get { return bossRaidRank; } }
    public double BossRaidRankPercent { get { return bossRaidRankPercent; } }

    public bool UpdateMyScore_OK { get { return updateMyScore_OK; } }
    public bool GetMyRank_OK { get { return getMyRank_OK; } }
    public bool GetTopRank_OK { get { return getTopRank_OK; } }
    public bool GetMemberScore_OK { get { return getMemberScore_OK; } }
    public bool UpdateFriendsRank_OK { get { return updateFriendsRank_OK; } }
    /// <summary>
    /// MyRankingInfo_Arena can be replaced from outside. If it is set to null, the next Arena reply
    /// in Coroutine_GetMyRank creates a new object before filling it.
    /// </summary>
    public UserRankingInfo_Total MyRankingInfo_Arena { get { return myRankingInfo_Arena; } set { myRankingInfo_Arena = value; } }
    public UserRankingInfo_Total MyRankingInfo_Wave { get { return myRankingInfo_Wave; } }

    public UserRankingInfo_Total MyRankingInfo_PvpLeague { get { return myRankingInfo_PvpLeague; } }
    public UserRankingInfo_Total MyRankingInfo_TimeAttack { get { return myRankingInfo_TimeAttack; } }

    /// <summary>
    /// Creates the manager on first access. The new object is not stored here; its constructor
    /// assigns _instance, and that field is then returned.
    /// </summary>
    public static RankingManager instance
    {
        get
        {
            if (_instance == null)
                new RankingManager();
            return _instance;
        }
    }

    /// <summary>
    /// These properties hand out the live lists, not copies. Callers therefore see later fetches,
    /// and any change a caller makes goes straight into the manager's data.
    /// </summary>
    public List<UserRankingInfo_Total> ArenaRankingInfoTotalList { get { return m_ArenaRankingInfoTotalList; } }
    public List<UserRankingInfo_Total> ArenaRankingInfoFriendsList { get { return m_ArenaRankingInfoFriendsList; } }
    public List<Record_ArenaWeeklyReward> ArenaRankingRewardList { get { return m_ArenaRankingRewardList; } }

    public List<UserRankingInfo_Total> WaveRankingInfoTotalList { get { return m_WaveRankingInfoTotalList; } }
    public List<UserRankingInfo_Total> WaveRankingInfoFriendsList { get { return m_WaveRankingInfoFriendsList; } }
    public List<Record_WaveWeeklyReward> WaveRankingRewardList { get { return m_WaveRankingRewardList; } }
    public List<Record_WaveCompleteReward> WaveCompleteRewardList { get { return m_WaveCompleteRewardList; } }

    public List<UserRankingInfo_Total> MonsterRankingInfoTotalList { get { return m_MonsterRankingInfoTotalList; } }
    public List<UserRankingInfo_Total> MonsterRankingInfoFriendsList { get { return m_MonsterRankingInfoFriendsList; } }
    public List<Record_MonsterWeeklyReward> MonsterRankingRewardList { get { return m_MonsterRankingRewardList; } }

    public List<UserRankingInfo_Total> PvpLeagueRankingInfoTotalList { get { return m_PvpLeagueRankingInfoTotalList; } }
    public List<UserRankingInfo_Total> PvpLeagueRankingInfoFriendsList { get { return m_PvpLeagueRankingInfoFriendsList; } }
    public List<Record_ArenaNetLeagueMonthReward> PvpLeagueRankingRewardList { get { return m_PvpLeagueRankingRewardList; } }

    public List<UserRankingInfo_Total> TotalBattleRankingInfoTotalList { get { return m_TotalBattleRankingInfoTotalList; } }

    public List<UserRankingInfo_Total> TimeAttackRankingInfoTotalList { get { return m_TimeAttackRankingInfoTotalList; } }
    public List<UserRankingInfo_Total> TimeAttackRankingInfoFriendsList { get { return m_TimeAttackRankingInfoFriendsList; } }

    public List<UserRankingInfo_Total> BossRaidRankingInfoTotalList { get { return m_BossRaidRankingInfoTotalList; } }
    public List<UserRankingInfo_Total> BossRaidRankingInfoFriendsList { get { return m_BossRaidRankingInfoFriendsList; } }

    /*** 랭킹 정보를 초기화한다 ***/
    public bool Initialize()
    {
        // Clears the ranking and time attack data so that a new session starts empty. The reward
        // lists, the total battle list and the renewed arena friend list are not cleared here.
        m_ArenaRankingInfoTotalList.Clear();
        m_ArenaRankingInfoFriendsList.Clear();
        m_WaveRankingInfoTotalList.Clear();
        m_WaveRankingInfoFriendsList.Clear();
        m_MonsterRankingInfoTotalList.Clear();
        m_MonsterRankingInfoFriendsList.Clear();
        m_PvpLeagueRankingInfoTotalList.Clear();
        m_PvpLeagueRankingInfoFriendsList.Clear();
        m_TimeAttackRankingInfoTotalList.Clear();
        m_TimeAttackRankingInfoFriendsList.Clear();
        m_RenewArenaRankingInfoTotalList.Clear();
        myRankingInfo_TimeAttackStageList.Clear();
        topRankingInfo_TimeAttackStageList.Clear();
        m_BossRaidRankingInfoTotalList.Clear();
        m_BossRaidRankingInfoFriendsList.Clear();

        // Reset is called on the existing objects so that references already handed out through
        // the properties are cleared too. myRankArena, by contrast, gets a brand new object.
        myRankingInfo_Arena.Reset();
        myRankingInfo_Wave.Reset();
        myRankingInfo_PvpLeague.Reset();
        myRankingInfo_TimeAttack.Reset();
        myRankArena = new arena_top_rank();

        // Only the arena, wave and pvp league counters are zeroed here. The monster, time attack
        // and boss raid ranks and percentiles, and the wave map index, keep their last values
        // until Coroutine_GetMyRank writes them again.
        myRank = 0;
        myRankPercent = 0;
        myWaveRank = 0;
        myWaveRankPercent = 0;
        myWaveClearTime = 0;
        myWaveClearStage = 0;
        myPvpLeagueRank = 0;
        myPvpLeagueRankPercent = 0;
        return true;
    }

    /// <summary>
    /// 랭킹 전에 랭킹 모두 갱신해야 한다...
    /// </summary>
    public void RefreshTotalRanking()
    {
        // Starts the refresh on the root runner and returns at once. A caller that must wait for
        // the data should yield on Coroutine_RefreshTotalRanking instead.
        RootScript.StartRootCoroutine(Coroutine_RefreshTotalRanking());
    }

    /// <summary>
    /// Runs the fetches one after another, and each is waited on before the next starts: top list
    /// first, then friends. Arena, Wave, PvpLeague and BossRaid use the ranking service with a top
    /// size of 50 and a weekly period. Time attack top scores come from
    /// Coroutine_P_GAME_ROUND_TOP_SCORE_R and go into the per-stage dictionary instead of a total
    /// list. Monster rankings are not refreshed here.
    /// </summary>
    public IEnumerator Coroutine_RefreshTotalRanking()
    {
        yield return RootScript.StartRootCoroutine(Coroutine_GetTopRank(eRankingType.Arena, 50, RankPeriod.WEEK));
        yield return RootScript.StartRootCoroutine(Coroutine_GetMemberScore(eRankingType.Arena, RankPeriod.WEEK));

        yield return RootScript.StartRootCoroutine(Coroutine_GetTopRank(eRankingType.Wave, 50,RankPeriod.WEEK));
        yield return RootScript.StartRootCoroutine(Coroutine_GetMemberScore(eRankingType.Wave, RankPeriod.WEEK));

        yield return RootScript.StartRootCoroutine(Coroutine_GetTopRank(eRankingType.PvpLeague, 50, RankPeriod.WEEK));
        yield return RootScript.StartRootCoroutine(Coroutine_GetMemberScore(eRankingType.PvpLeague, RankPeriod.WEEK));

        yield return RootScript.StartRootCoroutine(Coroutine_P_GAME_ROUND_TOP_SCORE_R());
        yield return RootScript.StartRootCoroutine(Coroutine_GetMemberScore(eRankingType.TimeAttack, RankPeriod.WEEK));

        yield return RootScript.StartRootCoroutine(Coroutine_GetTopRank(eRankingType.BossRaid, 50, RankPeriod.WEEK)); 
        yield return RootScript.StartRootCoroutine(Coroutine_GetMemberScore(eRankingType.BossRaid, RankPeriod.WEEK));

        // Runs last, and Coroutine_GetArenaTopRank clears and rebuilds m_ArenaRankingInfoTotalList
        // from the arena game call. The arena total list left after this refresh is therefore the
        // one from that call, not the one from the first step.
        yield return RootScript.StartRootCoroutine(Coroutine_GetArenaTopRank());
    }

	/*** 랭킹에 대한 외부와 연결된 일부 기능을 해제한다 ***/
    public void Release()
	{
        // Only the arena total list is cleared; every other list keeps its contents.
        RemoveArenaAllUserRankingInfo();
    }

	public void Update()
	{
	}
	
	/*** 웨이브 클리어에 대한 랭킹 획득시 순위 점수를 구한다 ***/	
    public GameKernel.SecureInt GetTakeWaveRankPoint(GameKernel.SecureInt i_clearedStage, GameKernel.SecureFloat i_clearTime )
	{
		// Quick-start runs earn no wave rank points. Any mode other than None returns 0 before the
		// time and difficulty are read.
		if( WaveManager.instance.QuickStart != WaveManager.E_QuickStart.None )
			return 0;
				
		// The clear time is written as text with one decimal and read back, then multiplied by 10
		// and truncated, so the penalty is counted in tenths of a second. Example: stage 10
		// cleared on difficulty index 1, with a time printed as 123.5, gives 10 * 300000 - 1235 =
		// 2998765.
		string timeString = string.Format("{0:F1}",i_clearTime);
		float calcTime = (float) Convert.ToDouble(timeString);
		// The difficulty indexes RANKING_POINT directly, so it must lie between 0 and 3.
		int mapDifficulty  = (int)WaveManager.instance.GetCurMapDifficulty();
		int rankpoint = (int)i_clearedStage * RANKING_POINT[mapDifficulty] - (int)(calcTime*10f);
		return rankpoint;
	}

	/*** 절멸전에 대한 랭킹 획득시 순위 점수를 구한다 ***/
    public GameKernel.SecureInt GetTakeAnnihilationRankPoint(GameKernel.SecureFloat i_clearTime)
    {
        // The score falls by one point per tenth of a second and has a floor of 500. Example:
        // 120.37 seconds gives val 1203 and 19500 - 1203 = 18297. Any time of 1900 seconds or more
        // gives 500.
        int val = (int)((float)i_clearTime * 10f);
        return (GameKernel.SecureInt) Mathf.Max( 500 , 19500-val);
    }
	
	/// <summary>
	/// Fixed rank point change for one match. A win gives 24 when i_upper is true and 20 otherwise;
	/// a loss gives -12 when i_upper is true and -15 otherwise.
	/// </summary>
	public int GetTakeRankPoint(bool i_win,bool i_upper)
	{
		if( i_win ) {
			if( i_upper )
				return 24;
			else
				return 20;
		}
		else {
			if( i_upper )
				return -12;
			else
				return -15;
		}
	}

    /// <summary>
    /// Looks up the bonus honor for a run of successive wins. o_honorPoint is fixed at 30 and
    /// o_addhonorPoint starts at 0. Table records are read in enumeration order: each record whose
    /// Successive is at or below the count overwrites the bonus, and the loop stops at the first
    /// record above the count. This gives the highest reached tier only when the table enumerates
    /// in ascending Successive order.
    /// </summary>
    public int GetTakeHonorPoint( int i_successiveCount, out int o_honorPoint, out int o_addhonorPoint)
    {
        o_honorPoint = 30;
        o_addhonorPoint=0;

        Record_ArenaReward arenaReward = null;
        TableBase table = GameDatabase.FindTable("Table_Arena_Reward");
        // Example: with records (3, 10), (5, 20), (10, 40) for Successive and HonorPoint and a
        // count of 7, the first two match and the third stops the loop. The method returns 30 + 20
        // = 50. Values that are not Record_ArenaReward are skipped without stopping the loop.
        foreach (IRecord obj in table.Values)
        {
            arenaReward = obj as Record_ArenaReward;
            if(arenaReward != null)
            {
                if (i_successiveCount >= arenaReward.Successive)
                    o_addhonorPoint = arenaReward.HonorPoint;
                else
                    break;  
            }
        }
        //-- 보상 아너 ( 기본 30 + 가산)
        return o_honorPoint + o_addhonorPoint;
    }

    /// <summary>
    /// Same tiered lookup as GetTakeHonorPoint, reading the monster arena reward table instead. The
    /// result is base 30 plus the HonorPoint of the last record whose Successive does not exceed
    /// the count, and the scan stops at the first record above it.
    /// </summary>
    public int GetTakeMonsterHonorPoint(int i_successiveCount, out int o_honorPoint, out int o_addhonorPoint)
    {
        o_honorPoint = 30;
        o_addhonorPoint=0;

        Record_MonsterArenaReward arenaReward = null;
        TableBase table = GameDatabase.FindTable("Table_Monster_Arena_Reward");
        foreach (IRecord obj in table.Values)
        {
            arenaReward = obj as Record_MonsterArenaReward;
            if(arenaReward != null)
            {
                if (i_successiveCount >= arenaReward.Successive)
                    o_addhonorPoint = arenaReward.HonorPoint;
                else
                    break;  
            }
        }
        //-- 보상 아너 ( 기본 30 + 가산)
        return o_honorPoint + o_addhonorPoint;
    }

	
	/*** 아레나 랭킹에 대한 자기 정보를 갱신하는 기능 ***/
    private void InsertArenaUserRankingInfo(UserRankingInfo_Total i_userRankingInfo_Total)
    {
        // Adds one parsed top-list entry. Null is ignored, and an entry already present, judged by
        // List.Contains with the default equality of UserRankingInfo_Total, is not added twice.
        if(i_userRankingInfo_Total != null 
        && false == m_ArenaRankingInfoTotalList.Contains(i_userRankingInfo_Total) )
        m_ArenaRankingInfoTotalList.Add(i_userRankingInfo_Total);
    }

    private void RemoveArenaUserRankingInfo(UserRankingInfo_Total i_userRankingInfo_Total)
    {
        if (i_userRankingInfo_Total != null
        && m_ArenaRankingInfoTotalList.Contains(i_userRankingInfo_Total))
        m_ArenaRankingInfoTotalList.Remove(i_userRankingInfo_Total);
    }

    /// <summary>
    /// Empties the arena total list; Release calls this.
    /// </summary>
    public void RemoveArenaAllUserRankingInfo()
    {
        m_ArenaRankingInfoTotalList.Clear();
    }



	/*** 아레나 랭킹에 대한 자기 친구 정보를 갱신하는 기능 ***/
	public IEnumerator Coroutine_UpdateArenaMyFriendsRankingInfo()
	{
        // An empty friends list means no member score fetch has filled it, so there is nothing to
        // re-rank.
        if (0 == m_ArenaRankingInfoFriendsList.Count)
		{
			yield break;
		}
		
        foreach( UserRankingInfo_Total item in m_ArenaRankingInfoFriendsList)
		{
			// Replaces the player's own values with the latest local ones, so the ranking reflects
			// results earned since the last fetch. The points come from Player_Info, and the
			// percentile is the one Coroutine_GetMyRank stored. Only the first matching entry is
			// updated.
			if( Player_Info.instance.User_no == item.user_no )
			{
				item.user_RankingPoint	=	(int) Player_Info.instance.Arena_rank_point; 
			    item.user_RP =	myRankPercent;				
                break;
			}
		}
		
		// Re-sorts with RankingComparer, then numbers the entries 1, 2, 3 in list order. Ties
		// still get distinct consecutive numbers, and the server's rank values are discarded.
		m_ArenaRankingInfoFriendsList.Sort(new RankingComparer());
		
		int rank = 1;
		
        foreach (UserRankingInfo_Total item in m_ArenaRankingInfoFriendsList)
		{
			item.user_Ranking		= rank;
			rank++;
		}
		
		yield break;
	}
	
    private void InsertArenaFriendsRankingInfo(UserRankingInfo_Total i_userRankingInfo_Total)
    {
        if (i_userRankingInfo_Total != null
        && false == m_ArenaRankingInfoTotalList.Contains(i_userRankingInfo_Total))
        m_ArenaRankingInfoFriendsList.Add(i_userRankingInfo_Total);
    }

    private void RemoveArenaFriendsRankingInfo(UserRankingInfo_Total i_userRankingInfo_Total)
    {
        if (i_userRankingInfo_Total != null
        && m_ArenaRankingInfoTotalList.Contains(i_userRankingInfo_Total))
        m_ArenaRankingInfoTotalList.Remove(i_userRankingInfo_Total);
    }

    public void RemoveArenaAllFriendsRankingInfo()
    {
        m_ArenaRankingInfoFriendsList.Clear();
    }
	
	/*** 웨이브 랭킹에 대한 자기 정보를 갱신하는 기능 ***/
    private void InsertWaveUserRankingInfo(UserRankingInfo_Total i_userRankingInfo_Total)
    {
        if (i_userRankingInfo_Total != null
        && false == m_WaveRankingInfoTotalList.Contains(i_userRankingInfo_Total))
        m_WaveRankingInfoTotalList.Add(i_userRankingInfo_Total);
    }

    private void RemoveWaveUserRankingInfo(UserRankingInfo_Total i_userRankingInfo_Total)
    {
        if (i_userRankingInfo_Total != null
        && m_WaveRankingInfoTotalList.Contains(i_userRankingInfo_Total))
        m_WaveRankingInfoTotalList.Remove(i_userRankingInfo_Total);
    }

    public void RemoveWaveAllUserRankingInfo()
    {
        m_WaveRankingInfoTotalList.Clear();
    }
	
	/*** 웨이브 랭킹에 대한 자기 친구 정보를 갱신하는 기능 ***/
	public IEnumerator Coroutine_UpdateWaveMyFriendsRankingInfo()
	{
        if (0 == m_WaveRankingInfoFriendsList.Count)
		{
			yield break;
		}
		
        // Besides points and percentile, the player's best wave result (map index, stage and time)
        // is copied in. The entry then shows the same clear data as myRankingInfo_Wave.
        foreach( UserRankingInfo_Total item in m_WaveRankingInfoFriendsList)
		{
			if( Player_Info.instance.User_no == item.user_no )
			{
				item.user_RankingPoint	=	(int) Player_Info.instance.Wave_rank_point; 
			    // This writes myWaveRankPercent, the wave percentile.
			    item.user_RP	=	myWaveRankPercent;
                item.clearMapIndex = myWaveClearMapIndex;
                item.clearStage = myWaveClearStage;
                item.clearTime = myWaveClearTime;
                break;
			}
		}
		
		// Sorts and renumbers from 1 as the arena version does, so the position among friends
		// replaces any server rank.
		m_WaveRankingInfoFriendsList.Sort(new RankingComparer());
		
		int rank = 1;
        foreach (UserRankingInfo_Total item in m_WaveRankingInfoFriendsList)
		{
			item.user_Ranking = rank;
			
			rank++;
		}
		
		yield break;
	}
	
    private void InsertWaveFriendsRankingInfo(UserRankingInfo_Total i_userRankingInfo_Total)
    {
        if (i_userRankingInfo_Total != null
        && false == m_WaveRankingInfoFriendsList.Contains(i_userRankingInfo_Total))
        m_WaveRankingInfoFriendsList.Add(i_userRankingInfo_Total);
    }

    private void RemoveWaveFriendsRankingInfo(UserRankingInfo_Total i_userRankingInfo_Total)
    {
        if (i_userRankingInfo_Total != null
        && m_WaveRankingInfoFriendsList.Contains(i_userRankingInfo_Total))
        m_WaveRankingInfoFriendsList.Remove(i_userRankingInfo_Total);
    }

    public void RemoveWaveAllFriendsRankingInfo()
    {
        m_WaveRankingInfoFriendsList.Clear();
    }
	
	/*** 몬스터 랭킹에 대한 자기 정보를 갱신하는 기능 ***/
    private void InsertMonsterUserRankingInfo(UserRankingInfo_Total i_userRankingInfo_Total)
    {
        if (i_userRankingInfo_Total != null
        && false == m_MonsterRankingInfoTotalList.Contains(i_userRankingInfo_Total))
        m_MonsterRankingInfoTotalList.Add(i_userRankingInfo_Total);
    }

    private void RemoveMonsterUserRankingInfo(UserRankingInfo_Total i_userRankingInfo_Total)
    {
        if (i_userRankingInfo_Total != null
        && m_MonsterRankingInfoTotalList.Contains(i_userRankingInfo_Total))
        m_MonsterRankingInfoTotalList.Remove(i_userRankingInfo_Total);
    }

    public void RemoveMonsterAllUserRankingInfo()
    {
        m_MonsterRankingInfoTotalList.Clear();
    }
	
	/*** 몬스터 랭킹에 대한 자기 친구 정보를 갱신하는 기능 ***/
	public IEnumerator Coroutine_UpdateMonsterMyFriendsRankingInfo()
	{
        if (0 == m_MonsterRankingInfoFriendsList.Count)
		{
			yield break;
		}
		
        foreach( UserRankingInfo_Total item in m_MonsterRankingInfoFriendsList)
		{
			// Unlike the other friend updates there is no break here, so every entry carrying the
			// player's number receives the local points and percentile.
			if( Player_Info.instance.User_no == item.user_no )
			{
				item.user_RankingPoint	=	(int) Player_Info.instance.Monster_rank_point;
                item.user_RP = monsterRankPercent;
			}
		}
		
		m_MonsterRankingInfoFriendsList.Sort(new RankingComparer());
		
		int rank = 1;
		
        foreach (UserRankingInfo_Total item in m_MonsterRankingInfoFriendsList)
		{
			item.user_Ranking = rank;
			
			rank++;
		}
		
		yield break;
	}
	
    private void InsertMonsterFriendsRankingInfo(UserRankingInfo_Total i_userRankingInfo_Total)
    {
        if (i_userRankingInfo_Total != null
        && false == m_MonsterRankingInfoFriendsList.Contains(i_userRankingInfo_Total))
        m_MonsterRankingInfoFriendsList.Add(i_userRankingInfo_Total);
    }

    private void RemoveMonsterFriendsRankingInfo(UserRankingInfo_Total i_userRankingInfo_Total)
    {
        if (i_userRankingInfo_Total != null
        && m_MonsterRankingInfoFriendsList.Contains(i_userRankingInfo_Total))
        m_MonsterRankingInfoFriendsList.Remove(i_userRankingInfo_Total);
    }

    public void RemoveMonsterAllFriendsRankingInfo()
    {
        m_MonsterRankingInfoFriendsList.Clear();
    }
	
    private void InsertPvpLeagueUserRankingInfo(UserRankingInfo_Total i_userRankingInfo_Total)
    {
        if (i_userRankingInfo_Total != null
        && false == m_PvpLeagueRankingInfoTotalList.Contains(i_userRankingInfo_Total))
        m_PvpLeagueRankingInfoTotalList.Add(i_userRankingInfo_Total);
    }

    private void RemovePvpLeagueUserRankingInfo(UserRankingInfo_Total i_userRankingInfo_Total)
    {
        if (i_userRankingInfo_Total != null
        && m_PvpLeagueRankingInfoTotalList.Contains(i_userRankingInfo_Total))
        m_PvpLeagueRankingInfoTotalList.Remove(i_userRankingInfo_Total);
    }

    public void RemovePvpLeagueAllUserRankingInfo()
    {
        m_PvpLeagueRankingInfoTotalList.Clear();
    }
	
	/*** PvpLeague 랭킹에 대한 자기 친구 정보를 갱신하는 기능 ***/
	public IEnumerator Coroutine_UpdatePvpLeagueMyFriendsRankingInfo()
	{
        if (0 == m_PvpLeagueRankingInfoFriendsList.Count)
		{
			yield break;
		}
		
        foreach( UserRankingInfo_Total item in m_PvpLeagueRankingInfoFriendsList)
		{
			// Uses the pvp league points from Player_Info and the percentile from the PvpLeague
			// branch of Coroutine_GetMyRank, which Coroutine_UpdateFriendsRankingInfo runs just
			// before this.
			if( Player_Info.instance.User_no == item.user_no )
			{
				item.user_RankingPoint	=	(int) Player_Info.instance.Pvp_League_Rank_Point; 
				item.user_RP	=	myPvpLeagueRankPercent;				
                break;
			}
		}
		
		m_PvpLeagueRankingInfoFriendsList.Sort(new RankingComparer());
		
		int rank = 1;
		
        foreach (UserRankingInfo_Total item in m_PvpLeagueRankingInfoFriendsList)
		{
			item.user_Ranking		= rank;
			rank++;
		}
		
		yield break;
	}
	
    private void InsertPvpLeagueFriendsRankingInfo(UserRankingInfo_Total i_userRankingInfo_Total)
    {
        if (i_userRankingInfo_Total != null
        && false == m_PvpLeagueRankingInfoFriendsList.Contains(i_userRankingInfo_Total))
        m_PvpLeagueRankingInfoFriendsList.Add(i_userRankingInfo_Total);
    }

    private void RemovePvpLeagueFriendsRankingInfo(UserRankingInfo_Total i_userRankingInfo_Total)
    {
        if (i_userRankingInfo_Total != null
        && m_PvpLeagueRankingInfoFriendsList.Contains(i_userRankingInfo_Total))
        m_PvpLeagueRankingInfoFriendsList.Remove(i_userRankingInfo_Total);
    }

    public void RemovePvpLeagueAllFriendsRankingInfo()
    {
        m_PvpLeagueRankingInfoFriendsList.Clear();
    }

    private void InsertTotalBattleUserRankingInfo(UserRankingInfo_Total i_userRankingInfo_Total)
    {
        if (i_userRankingInfo_Total != null
        && false == m_TotalBattleRankingInfoTotalList.Contains(i_userRankingInfo_Total))
            m_TotalBattleRankingInfoTotalList.Add(i_userRankingInfo_Total);
    }

    private void RemoveTotalBattleUserRankingInfo(UserRankingInfo_Total i_userRankingInfo_Total)
    {
        if (i_userRankingInfo_Total != null
        && m_TotalBattleRankingInfoTotalList.Contains(i_userRankingInfo_Total))
            m_TotalBattleRankingInfoTotalList.Remove(i_userRankingInfo_Total);
    }

    public void RemoveTotalBattleAllUserRankingInfo()
    {
        m_TotalBattleRankingInfoTotalList.Clear();
    }

	/*** 전체 랭킹에 대한 자기 친구 정보를 갱신하는 기능 ***/
    public IEnumerator Coroutine_UpdateFriendsRankingInfo( eRankingType i_eType )
	{
		// Clears the flag first, so a poller sees false until one of the four handled types
		// finishes. For any other type no branch runs and the flag stays false.
		updateFriendsRank_OK=false;

        if (i_eType == eRankingType.Arena)
		{
            // The friends list is fetched only when it is empty; an existing list is reused and
            // refreshed from local values. The steps then run in order: member scores, own rank,
            // local update. The own-rank call must come before the update because it writes the
            // Player_Info points and the percentile that the update copies into the player's
            // entry.
            if (m_ArenaRankingInfoFriendsList.Count == 0)
				yield return RootScript.StartRootCoroutine( Coroutine_GetMemberScore(i_eType,RankPeriod.WEEK));
			
            yield return RootScript.StartRootCoroutine(Coroutine_GetMyRank(i_eType, RankPeriod.WEEK));
            yield return RootScript.StartRootCoroutine(Coroutine_UpdateArenaMyFriendsRankingInfo());
			
			// Set once the three steps have run. This line does not read getMyRank_OK or
			// getMemberScore_OK.
			updateFriendsRank_OK=true;
            yield break;
		}
        else if (i_eType == eRankingType.Wave)
        {
            if (m_WaveRankingInfoFriendsList.Count == 0)
                yield return RootScript.StartRootCoroutine(Coroutine_GetMemberScore(i_eType, RankPeriod.WEEK));

            yield return RootScript.StartRootCoroutine(Coroutine_GetMyRank(i_eType, RankPeriod.WEEK));
            yield return RootScript.StartRootCoroutine(Coroutine_UpdateWaveMyFriendsRankingInfo());
			
			updateFriendsRank_OK=true;
            yield break;
        }
        else if (i_eType == eRankingType.PvpLeague)
        {
            // The pvp league branch asks for the monthly period for both the member scores and the
            // player's own rank, where the other branches ask for the weekly one.
            if (m_PvpLeagueRankingInfoFriendsList.Count == 0)
                yield return RootScript.StartRootCoroutine(Coroutine_GetMemberScore(i_eType, RankPeriod.MONTH));

            yield return RootScript.StartRootCoroutine(Coroutine_GetMyRank(i_eType, RankPeriod.MONTH));
            yield return RootScript.StartRootCoroutine(Coroutine_UpdatePvpLeagueMyFriendsRankingInfo());

            updateFriendsRank_OK = true;
            yield break;
        }

        else if (i_eType == eRankingType.BossRaid)
        {
            // The boss raid branch refreshes the same way.
            if (m_BossRaidRankingInfoFriendsList.Count == 0)
                yield return RootScript.StartRootCoroutine(Coroutine_GetMemberScore(i_eType, RankPeriod.WEEK));

            yield return RootScript.StartRootCoroutine(Coroutine_GetMyRank(i_eType, RankPeriod.WEEK));
            yield return RootScript.StartRootCoroutine(Coroutine_UpdateBossRaidMyFriendsRankingInfo());

            updateFriendsRank_OK = true;
            yield break;
        }
	}

    private void InsertTimeAttackUserRankingInfo(UserRankingInfo_Total i_userRankingInfo_Total)
    {
        if (i_userRankingInfo_Total != null
        && false == m_TimeAttackRankingInfoTotalList.Contains(i_userRankingInfo_Total))
        m_TimeAttackRankingInfoTotalList.Add(i_userRankingInfo_Total);
    }

    private void RemoveTimeAttackUserRankingInfo(UserRankingInfo_Total i_userRankingInfo_Total)
    {
        if (i_userRankingInfo_Total != null
        && m_TimeAttackRankingInfoTotalList.Contains(i_userRankingInfo_Total))
        m_TimeAttackRankingInfoTotalList.Remove(i_userRankingInfo_Total);
    }

    public void RemoveTimeAttackAllUserRankingInfo()
    {
        m_TimeAttackRankingInfoTotalList.Clear();
    }

    public IEnumerator Coroutine_UpdateTimeAttackMyFriendsRankingInfo()
    {
        if (0 == m_TimeAttackRankingInfoFriendsList.Count)
        {
            yield break;
        }

        foreach (UserRankingInfo_Total item in m_TimeAttackRankingInfoFriendsList)
        {
            if (Player_Info.instance.User_no == item.user_no)
            {
                // The player's own points are the sum of the per-stage scores from
                // GetTimeAttackMyTotalScore. user_RP is not changed here.
                item.user_RankingPoint = GetTimeAttackMyTotalScore();
                break;
            }
        }

        m_TimeAttackRankingInfoFriendsList.Sort(new RankingComparer());

        int rank = 1;

        foreach (UserRankingInfo_Total item in m_TimeAttackRankingInfoFriendsList)
        {
            item.user_Ranking = rank;
            rank++;
        }

        yield break;
    }

    private void InsertTimeAttackFriendsRankingInfo(UserRankingInfo_Total i_userRankingInfo_Total)
    {
        if (i_userRankingInfo_Total != null
        && false == m_TimeAttackRankingInfoFriendsList.Contains(i_userRankingInfo_Total))
        m_TimeAttackRankingInfoFriendsList.Add(i_userRankingInfo_Total);
    }

    private void RemoveTimeAttackFriendsRankingInfo(UserRankingInfo_Total i_userRankingInfo_Total)
    {
        if (i_userRankingInfo_Total != null
        && m_TimeAttackRankingInfoFriendsList.Contains(i_userRankingInfo_Total))
        m_TimeAttackRankingInfoFriendsList.Remove(i_userRankingInfo_Total);
    }

    public void RemoveTimeAttackAllFriendsRankingInfo()
    {
        m_TimeAttackRankingInfoFriendsList.Clear();
    }

    /// <summary>
    /// Boss raid inserts follow the same rule as the others: null entries and entries already
    /// contained are skipped.
    /// </summary>
    private void InsertBossRaidUserRankingInfo(UserRankingInfo_Total i_userRankingInfo_Total)
    {
        if (i_userRankingInfo_Total != null
        && false == m_BossRaidRankingInfoTotalList.Contains(i_userRankingInfo_Total))
            m_BossRaidRankingInfoTotalList.Add(i_userRankingInfo_Total);
    }

    private void InsertBossRaidFriendsRankingInfo(UserRankingInfo_Total i_userRankingInfo_Total)
    {
        if (i_userRankingInfo_Total != null
        && false == m_BossRaidRankingInfoFriendsList.Contains(i_userRankingInfo_Total))
            m_BossRaidRankingInfoFriendsList.Add(i_userRankingInfo_Total);
    }

    /// <summary>
    /// Applies the player's raid points and boss raid percentile to the player's entry in the boss
    /// raid total list. It then re-sorts that list with RankingComparer and renumbers it from 1,
    /// which replaces the server ranks in that list with list positions.
    /// </summary>
    public IEnumerator Coroutine_UpdateBossRaidTotalRankingInfo()
    {
        if (0 == m_BossRaidRankingInfoTotalList.Count)
        {
            yield break;
        }

        foreach (UserRankingInfo_Total item in m_BossRaidRankingInfoTotalList)
        {
            if (Player_Info.instance.User_no == item.user_no)
            {
                item.user_RankingPoint = (int)Player_Info.instance.Raid_Rank_Point;
                item.user_RP = bossRaidRankPercent;
                break;
            }
        }

        m_BossRaidRankingInfoTotalList.Sort(new RankingComparer());

        int rank = 1;

        foreach (UserRankingInfo_Total item in m_BossRaidRankingInfoTotalList)
        {
            item.user_Ranking = rank;
            rank++;
        }

        yield break;
    }

    public IEnumerator Coroutine_UpdateBossRaidMyFriendsRankingInfo()
    {
        if (0 == m_BossRaidRankingInfoFriendsList.Count)
        {
            yield break;
        }

        // The BossRaid branch of Coroutine_UpdateFriendsRankingInfo calls this after
        // Coroutine_GetMyRank has written Raid_Rank_Point and bossRaidRankPercent, so the values
        // copied here are the fresh ones.
        foreach (UserRankingInfo_Total item in m_BossRaidRankingInfoFriendsList)
        {
            if (Player_Info.instance.User_no == item.user_no)
            {
                item.user_RankingPoint = (int)Player_Info.instance.Raid_Rank_Point;
                item.user_RP = bossRaidRankPercent;
                break;
            }
        }

        m_BossRaidRankingInfoFriendsList.Sort(new RankingComparer());

        int rank = 1;

        foreach (UserRankingInfo_Total item in m_BossRaidRankingInfoFriendsList)
        {
            item.user_Ranking = rank;
            rank++;
        }

        yield break;
    }

    /*** 자랑하기 대상 유저를 찾는 기능 ***/
    public long FindToBoastUser_no(eRankingType i_eType)
    {

        // Returns the user number of the entry that directly follows the player in the friends
        // list, which is the next entry in RankingComparer order after the latest sort. Arena uses
        // the arena friends list, and every other type uses the wave friends list. The result is 0
        // when the player is not in the list, when the player is its last entry, or when the
        // following entry has 0 points.
        bool isfind = false;
        if (i_eType == eRankingType.Arena)
        {
            foreach (UserRankingInfo_Total item in m_ArenaRankingInfoFriendsList)
            {
                //자신을 먼저 찾은 다다음 유저...
                if (isfind == false && item.user_no == Player_Info.instance.User_no)
                isfind = true;
                else if (isfind == true)
                {
                    if (item.user_RankingPoint == 0 )
                        return 0;

                    return item.user_no;
                }
            }
        }
        else
        {
            foreach (UserRankingInfo_Total item in m_WaveRankingInfoFriendsList)
            {
                //자신을 먼저 찾은 다다음 유저...
                if (isfind == false && item.user_no == Player_Info.instance.User_no)
                    isfind = true;
                else if (isfind == true)
                {
                    if (item.user_RankingPoint == 0)
                        return 0;

                    return item.user_no;
                }
            }
        }
        
        return 0;
    }

    /*** 서버에 보낼 랭킹 정보 문자열을 만드는 기능 ***/
	public string GetRankingOpt(eRankingType i_eType, int i_clearedStage=0 , int  i_clearTime = 0 , int i_MapIndex =0 , HeroInfo i_heroInfo =null )
	{
		// Picks the version written as the first field. Arena, Monster, PvpLeague and TimeAttack
		// use their own version, and every other type falls back to the wave version, which is 3.
		int version =0 ;
        if (i_eType == eRankingType.Arena)
			version = rankingArenaVersion ;
        else if (i_eType == eRankingType.Monster)
            version = rankingMonsterVersion;
        else if (i_eType == eRankingType.PvpLeague)
            version = rankingPvpLeagueVersion;
        else if (i_eType == eRankingType.TimeAttack)
            version = rankingTimeAttackVersion;
        else
			version = rankingWaveVersion ;
		
		//---
		HeroInfo heroInfo = null;
		// Chooses the hero whose index goes in field 1: the monster party leader for Monster,
		// otherwise i_heroInfo when given, else the leader of the current party group. When no
		// hero is found, 0 is written instead of an index.
		if (i_eType == eRankingType.Monster)
			heroInfo = Player_Info.instance.FindParty(Player_Info.ePartyGroup.eGroup_Monster, Player_Info.ePartySlot.eLeader);
		else
        {
            if (i_heroInfo != null)
                heroInfo = i_heroInfo;
            else
			    heroInfo = Player_Info.instance.FindParty(Player_Info.instance.CurrentPartyGroup, Player_Info.ePartySlot.eLeader);
        }
		
		string opt = string.Empty;
		
		// Version 3 writes seven fields, version|hero|level|name|stage|time|map, and every other
		// version writes six, without the map index. These positions match what the parsers in
		// Coroutine_GetMyRank and Coroutine_GetTopRank read. Example: Wave with hero 1001, level
		// 25, nickname Hero, stage 12, time 345 and map 2 gives 3|1001|25|Hero|12|345|2.
		if( version == 3 )
		{
			if( heroInfo == null )
				return string.Format("{0}|{1}|{2}|{3}|{4}|{5}|{6}",version,0, Player_Info.instance.Lv, Player_Info.instance.NicName, i_clearedStage, i_clearTime, i_MapIndex );
			
			opt = string.Format("{0}|{1}|{2}|{3}|{4}|{5}|{6}",version,heroInfo.index, Player_Info.instance.Lv, Player_Info.instance.NicName, i_clearedStage, i_clearTime, i_MapIndex );
		}
		else
		{			
			if( heroInfo == null )
				return string.Format("{0}|{1}|{2}|{3}|{4}|{5}",version,0, Player_Info.instance.Lv, Player_Info.instance.NicName, i_clearedStage, i_clearTime );
		
			opt = string.Format("{0}|{1}|{2}|{3}|{4}|{5}",version,heroInfo.index, Player_Info.instance.Lv, Player_Info.instance.NicName, i_clearedStage, i_clearTime );
		}
		
		return opt;
	}


    /*** 서버에 보낼 랭킹 정보 문자열을 만드는 기능 ***/
    public string GetTimeAttackRankingOpt(eRankingType i_eType, int i_clearedStage = 0, float i_clearTime = 0, int i_MapIndex = 0, HeroInfo i_heroInfo = null)
    {
        // Builds the same layout as GetRankingOpt, but the clear time is a float written in the
        // float's default string form. The time attack parsers read it back with float.TryParse
        // into clearTime_RealNumber. Example: TimeAttack at version 1, hero 1001, level 25, stage
        // 7 and 83.25 seconds gives 1|1001|25|Hero|7|83.25 under a culture that uses a dot as the
        // decimal separator.
        int version = 0;
        if (i_eType == eRankingType.Arena)
            version = rankingArenaVersion;
        else if (i_eType == eRankingType.Monster)
            version = rankingMonsterVersion;
        else if (i_eType == eRankingType.PvpLeague)
            version = rankingPvpLeagueVersion;
        else if (i_eType == eRankingType.TimeAttack)
            version = rankingTimeAttackVersion;
        else
            version = rankingWaveVersion;

        //---
        HeroInfo heroInfo = null;
        if (i_eType == eRankingType.Monster)
            heroInfo = Player_Info.instance.FindParty(Player_Info.ePartyGroup.eGroup_Monster, Player_Info.ePartySlot.eLeader);
        else
        {
            if (i_heroInfo != null)
                heroInfo = i_heroInfo;
            else
                heroInfo = Player_Info.instance.FindParty(Player_Info.instance.CurrentPartyGroup, Player_Info.ePartySlot.eLeader);
        }

        string opt = string.Empty;

        if (version == 3)
        {
            if (heroInfo == null)
                return string.Format("{0}|{1}|{2}|{3}|{4}|{5}|{6}", version, 0, Player_Info.instance.Lv, Player_Info.instance.NicName, i_clearedStage, i_clearTime, i_MapIndex);

            opt = string.Format("{0}|{1}|{2}|{3}|{4}|{5}|{6}", version, heroInfo.index, Player_Info.instance.Lv, Player_Info.instance.NicName, i_clearedStage, i_clearTime, i_MapIndex);
        }
        else
        {
            if (heroInfo == null)
                return string.Format("{0}|{1}|{2}|{3}|{4}|{5}", version, 0, Player_Info.instance.Lv, Player_Info.instance.NicName, i_clearedStage, i_clearTime);

            opt = string.Format("{0}|{1}|{2}|{3}|{4}|{5}", version, heroInfo.index, Player_Info.instance.Lv, Player_Info.instance.NicName, i_clearedStage, i_clearTime);
        }

        return opt;
    }
	
    public IEnumerator Coroutine_GetArenaTopRank()
    {
        // Asks the arena game call for the top 50 with the player's number, through the encrypted
        // call helper, and waits for it.
        WebServiceFacade<Arena> webFacade = new WebServiceFacade<Arena>();
        CoroutineExention.Coroutine<o_arena_top_rank_r> arEncrypt = CryptoFacade.EncryptCallServiceEx<
            o_arena_top_rank_r, 
		    i_arena_top_rank_r, 
		    Arena>(
			    webFacade,
			    webFacade.Service.P_ARENA_TOP_RANK_R,
			    webFacade.Service.BeginSP_CALL_RAW,
			    webFacade.Service.EndSP_CALL_RAW,
                new i_arena_top_rank_r
                {
                    i_user_no = Player_Info.instance.User_no,
                    i_limit = 50,
			    });
        yield return arEncrypt.coroutine;

        // The reply is read only after the call's coroutine has been waited on.
        o_arena_top_rank_r output = arEncrypt.Value;
        // A nonzero result goes to the shared error handler, and both arena lists keep their
        // previous contents.
        if (output.o_result != 0)
        {
            yield return RootScript.HandleLogicErrorWebService<o_arena_top_rank_r>(output);
            yield break;
        }

        // On success the raw list is replaced, and the arena total list is rebuilt from the same
        // records in server order.
        m_RenewArenaRankingInfoTotalList.Clear();
        m_RenewArenaRankingInfoTotalList.AddRange(output.o_infos);

        m_ArenaRankingInfoTotalList.Clear();

        for (int i = 0; i < output.o_infos.Length; ++i)
        {
            var userInfo = new UserRankingInfo_Total();
            userInfo.Reset();
            // Here pub_data is split as level in field 0 and name in field 1, a different layout
            // from the opt text used by the ranking service. user_RankingPoint is set to the rank
            // itself, and version is set to the current arena number.
            var publicData = output.o_infos[i].pub_data.Split('|');
            userInfo.user_Ranking = output.o_infos[i].rank;
            userInfo.version = (int)ArenaManager.instance.Arena_no;
            userInfo.user_no = output.o_infos[i].user_no;
            userInfo.user_RankingPoint = userInfo.user_Ranking;
            userInfo.user_lv = int.Parse(publicData[0]);
            userInfo.user_name = publicData[1];
            m_ArenaRankingInfoTotalList.Add(userInfo);
        }
    }

    public IEnumerator Coroutine_GetArenaFriendRank()
    {
        // Sends every friend number the community manager holds to the friend arena call, together
        // with a hash from the platform service.
        var friendNum = new List<long>(CommunityManager.instance.FriendInfoList.Keys);
        string hash = PlatformService.instance.GetXignCodeHash(CryptoFacade.XcSeed);

        WebServiceFacade<Arena> webFacade = new WebServiceFacade<Arena>();
        CoroutineExention.Coroutine<o_arena_friend_rank_r> arEncrypt = CryptoFacade.EncryptCallServiceEx<
            o_arena_friend_rank_r, 
            i_arena_friend_rank_r,
            Arena>(
                webFacade,
                webFacade.Service.P_ARENA_FRIEND_RANK_R,
                webFacade.Service.BeginSP_CALL_RAW,
                webFacade.Service.EndSP_CALL_RAW,
                new i_arena_friend_rank_r
                {
                    i_user_no = Player_Info.instance.User_no,
                    i_friend_user_nos = friendNum.ToArray(),
                    xhash = hash,
                });
        yield return arEncrypt.coroutine;

        o_arena_friend_rank_r output = arEncrypt.Value;
        if (output.o_result != 0)
        {
            yield return RootScript.HandleLogicErrorWebService<o_arena_friend_rank_r>(output);
            yield break;
        }

        // The friend list is cleared only after a successful reply. An error therefore keeps the
        // old list, while a reply with no friend ranks leaves it empty.
        m_RenewArenaRankingInfoFriendList.Clear();

        if (output.friend_ranks == null || output.friend_ranks.Length <= 0)
            yield break;

        for (int i = 0; i < output.friend_ranks.Length; ++i)
        {
            // Each server record is copied into a new arena_top_rank instead of being stored
            // directly; only the user number, rank and pub_data are taken from it.
            var friendUser = new arena_top_rank();
            
            friendUser.user_no = output.friend_ranks[i].user_no;
            friendUser.rank = output.friend_ranks[i].rank;
            friendUser.pub_data = output.friend_ranks[i].pub_data;
            friendUser.defence_cnt = 127;
            m_RenewArenaRankingInfoFriendList.Add(friendUser);
        }
    }

    public IEnumerator Coroutine_GetMyRank( eRankingType i_eType , RankPeriod rankPeriod = RankPeriod.WEEK )
	{
		// Clears the flag and looks up the ranking name; a type missing from rankNames throws
		// here, before any request. It then asks the service for the player's own rank in the
		// given period and waits.
		getMyRank_OK =false;
		
		string rankName = rankNames[i_eType];
		
		WebServiceFacade<Ranking> webFacade = new WebServiceFacade<Ranking>();
		IAsyncResult ar = webFacade.Service.BeginGetMyRank(ssn , rankName , rankPeriod , Player_Info.instance.User_no , 1 , 0 , null,null);

		yield return RootScript.WaitWebService( ar );

		// Reading the reply is wrapped so that an exception from EndGetMyRank or from the parsing
		// below is logged and shown as a localized notice instead of escaping the coroutine. The
		// flag stays false in that case.
		try
		{
			RankInfoResult output = webFacade.Service.EndGetMyRank(ar);
			
			if( output.Code == 0 )
			{
				// Only the entry whose userIdx equals the player's number is used, and the loop
				// stops after it. If the reply has no such entry, the rank fields keep their
				// previous values and getMyRank_OK stays false.
				foreach( RankInfo item in output.Data )
				{
					if(item.userIdx == Player_Info.instance.User_no  )
					{
                        if (i_eType == eRankingType.Arena)
						{
						    myRank	            =	(int)item.rank;
					    	myRankPercent	    =	item.rp ;
					    	// The server score becomes the player's arena points in Player_Info,
					    	// which Coroutine_UpdateArenaMyFriendsRankingInfo later copies into
					    	// the friends list.
					    	Player_Info.instance.Arena_rank_point     =	(int) item.score ;	
							
							if( myRankingInfo_Arena == null)
								myRankingInfo_Arena = new UserRankingInfo_Total();
							
							// Reset clears the previous profile before it is refilled. Fields
							// absent from the opt text therefore end up at their reset values, not
							// at stale ones.
							myRankingInfo_Arena.Reset();
                            myRankingInfo_Arena.IsWave = false;
                            myRankingInfo_Arena.IsMonster = false;
                            myRankingInfo_Arena.IsPvpLeague = false;
							myRankingInfo_Arena.version		= rankingArenaVersion;
                            myRankingInfo_Arena.user_no = item.userIdx;
							myRankingInfo_Arena.user_Ranking		=	myRank;
							myRankingInfo_Arena.user_RankingPoint	=	(int) Player_Info.instance.Arena_rank_point;
							
							if( !string.IsNullOrEmpty(item.opt) )
							{
								string[] data = item.opt.Split('|');
								
								int  version =0;
								// The opt text is parsed only when its first field is an integer.
								// Later fields are read only if present. A field that is present
								// but not an integer sets its target to 0, and field 3 is taken as
								// the name text as is.
								if( int.TryParse(data[0] , out version) )
								{
									myRankingInfo_Arena.version		= System.Convert.ToInt32(data[0]);
									
									// The length checks keep short opt texts from throwing. With
									// 1|1001, only the hero index is read, and level and name keep
									// their reset values.
									if( data.Length > 1 && !int.TryParse(data[1] , out myRankingInfo_Arena.user_HeroIndex))
										myRankingInfo_Arena.user_HeroIndex =0;
									
									if( data.Length > 2 && !int.TryParse(data[2] , out myRankingInfo_Arena.user_lv))
										myRankingInfo_Arena.user_lv =0;
									
									if( data.Length > 3 )
										myRankingInfo_Arena.user_name		= data[3];
								}
							}					
						}
						else if (i_eType == eRankingType.Wave )
						{
						    myWaveRank           =	(int)item.rank;
					    	myWaveRankPercent	=	item.rp ;
					    	Player_Info.instance.Wave_rank_point =	(int) item.score ;
							
							if( myRankingInfo_Wave == null)
							{
								myRankingInfo_Wave = new UserRankingInfo_Total();
							}
							
							myRankingInfo_Wave.Reset();
                            myRankingInfo_Wave.IsWave = true;
                            myRankingInfo_Wave.IsMonster = false;
                            myRankingInfo_Wave.IsPvpLeague = false;
							myRankingInfo_Wave.version		= rankingWaveVersion;
                            myRankingInfo_Wave.user_no = item.userIdx;
							myRankingInfo_Wave.user_Ranking		=	myWaveRank;
							myRankingInfo_Wave.user_RankingPoint	=	(int) Player_Info.instance.Wave_rank_point;
							
							if( !string.IsNullOrEmpty(item.opt) )
							{
								string[] data = item.opt.Split('|');
								
								int  version =0;
								// The number of fields read depends on the version in field 0.
								// Version 1 reads hero, level and name; 2 adds stage (field 4) and
								// time (field 5); 3 adds the map index (field 6). Any other
								// version number leaves every field at its reset value and the
								// version at rankingWaveVersion. Example: 3|1001|25|Hero|12|345|2
								// gives stage 12, time 345 and map 2.
								if( int.TryParse(data[0] , out version) )
								{
									//version WaveRank => 3
									if (version == 1)
									{
										myRankingInfo_Wave.version		= System.Convert.ToInt32(data[0]);
										
										if( data.Length > 1 && !int.TryParse(data[1] , out myRankingInfo_Wave.user_HeroIndex))
											myRankingInfo_Wave.user_HeroIndex =0;
										
										if( data.Length > 2 && !int.TryParse(data[2] , out myRankingInfo_Wave.user_lv))
											myRankingInfo_Wave.user_lv =0;
										
										if( data.Length > 3 )
											myRankingInfo_Wave.user_name		= data[3];
									}
									else if( version == 2)
									{
										myRankingInfo_Wave.version		= System.Convert.ToInt32(data[0]);
										
										if( data.Length > 1 && !int.TryParse(data[1] , out myRankingInfo_Wave.user_HeroIndex))
											myRankingInfo_Wave.user_HeroIndex =0;
									
										if( data.Length > 2 && !int.TryParse(data[2] , out myRankingInfo_Wave.user_lv))
											myRankingInfo_Wave.user_lv =0;
										
										if( data.Length > 3 )
											myRankingInfo_Wave.user_name		= data[3];
										
										if( data.Length > 4 && !int.TryParse(data[4], out myRankingInfo_Wave.clearStage))
											myRankingInfo_Wave.clearStage =0;
										
										if( data.Length > 5 && !int.TryParse(data[5], out myRankingInfo_Wave.clearTime))
											myRankingInfo_Wave.clearTime =0;
									}
									else if( version == 3)
									{
										myRankingInfo_Wave.version		= System.Convert.ToInt32(data[0]);
										
										if( data.Length > 1 && !int.TryParse(data[1] , out myRankingInfo_Wave.user_HeroIndex))
											myRankingInfo_Wave.user_HeroIndex =0;
									
										if( data.Length > 2 && !int.TryParse(data[2] , out myRankingInfo_Wave.user_lv))
											myRankingInfo_Wave.user_lv =0;
										
										if( data.Length > 3 )
											myRankingInfo_Wave.user_name		= data[3];
										
										if( data.Length > 4 && !int.TryParse(data[4], out myRankingInfo_Wave.clearStage))
											myRankingInfo_Wave.clearStage =0;
										
										if( data.Length > 5 && !int.TryParse(data[5], out myRankingInfo_Wave.clearTime))
											myRankingInfo_Wave.clearTime =0;
										
										if( data.Length > 6 && !int.TryParse(data[6], out myRankingInfo_Wave.clearMapIndex))
											myRankingInfo_Wave.clearMapIndex =0;
									}
								}
								
							}
							
							// These are copied even when the opt text was empty; in that case the
							// values are the ones Reset left.
							myWaveClearMapIndex	= myRankingInfo_Wave.clearMapIndex;
							myWaveClearStage	=	myRankingInfo_Wave.clearStage;
							myWaveClearTime		=	myRankingInfo_Wave.clearTime;
						}
                        else if (i_eType == eRankingType.Monster)
						{
							//몬스터 랭킹 자신의 정보
						    monsterRank = (int)item.rank;
					    	monsterRankPercent =	item.rp ;
					    	Player_Info.instance.Monster_rank_point     =	(int) item.score ;
						}
                        else if (i_eType == eRankingType.PvpLeague)
                        {
                            //PVP Leauge Rank
                            myPvpLeagueRank = (int)item.rank;
                            myPvpLeagueRankPercent = item.rp;
                            Player_Info.instance.Pvp_League_Rank_Point = (int)item.score;

                            if (myRankingInfo_PvpLeague == null)
                                myRankingInfo_PvpLeague = new UserRankingInfo_Total();

                            myRankingInfo_PvpLeague.Reset();
                            myRankingInfo_PvpLeague.IsWave = false;
                            myRankingInfo_PvpLeague.IsMonster = false;
                            myRankingInfo_PvpLeague.IsPvpLeague = true;
                            myRankingInfo_PvpLeague.version = rankingPvpLeagueVersion;
                            myRankingInfo_PvpLeague.user_no = item.userIdx;
                            // MyPvpLeagueRank returns the myPvpLeagueRank value written just
                            // above.
                            myRankingInfo_PvpLeague.user_Ranking = MyPvpLeagueRank;
                            myRankingInfo_PvpLeague.user_RankingPoint = (int)Player_Info.instance.Pvp_League_Rank_Point;

                            if (!string.IsNullOrEmpty(item.opt))
                            {
                                string[] data = item.opt.Split('|');

                                int version = 0;
                                // Pvp league reads only the first four fields, whatever version
                                // the text carries.
                                if (int.TryParse(data[0], out version))
                                {
                                    myRankingInfo_PvpLeague.version = System.Convert.ToInt32(data[0]);

                                    if (data.Length > 1 && !int.TryParse(data[1], out myRankingInfo_PvpLeague.user_HeroIndex))
                                        myRankingInfo_PvpLeague.user_HeroIndex = 0;

                                    if (data.Length > 2 && !int.TryParse(data[2], out myRankingInfo_PvpLeague.user_lv))
                                        myRankingInfo_PvpLeague.user_lv = 0;

                                    if (data.Length > 3)
                                        myRankingInfo_PvpLeague.user_name = data[3];
                                }
                            }
                        }

                        else if (i_eType == eRankingType.TimeAttack)
                        {
                            myTimeAttackRank = (int)item.rank;
                            myTimeAttackRankPercent = item.rp;

                            if (myRankingInfo_TimeAttack == null)
                                myRankingInfo_TimeAttack = new UserRankingInfo_Total();

                            myRankingInfo_TimeAttack.Reset();
                            myRankingInfo_TimeAttack.IsTimeAttack = true;
                            myRankingInfo_TimeAttack.version = rankingTimeAttackVersion;
                            myRankingInfo_TimeAttack.user_no = item.userIdx;
                            myRankingInfo_TimeAttack.user_Ranking = myTimeAttackRank;
                            // The time attack score is stored only in the profile and is not
                            // copied into Player_Info.
                            myRankingInfo_TimeAttack.user_RankingPoint = (int)item.score;

                            if (!string.IsNullOrEmpty(item.opt))
                            {
                                string[] data = item.opt.Split('|');

                                int version = 0;
                                // Time attack reads up to six fields regardless of version, with
                                // the stage in field 4 and a float time in field 5, stored in
                                // clearTime_RealNumber.
                                if (int.TryParse(data[0], out version))
                                {
                                    myRankingInfo_TimeAttack.version = System.Convert.ToInt32(data[0]);

                                    if (data.Length > 1 && !int.TryParse(data[1], out myRankingInfo_TimeAttack.user_HeroIndex))
                                        myRankingInfo_TimeAttack.user_HeroIndex = 0;

                                    if (data.Length > 2 && !int.TryParse(data[2], out myRankingInfo_TimeAttack.user_lv))
                                        myRankingInfo_TimeAttack.user_lv = 0;

                                    if (data.Length > 3)
                                        myRankingInfo_TimeAttack.user_name = data[3];

                                    if (data.Length > 4 && !int.TryParse(data[4], out myRankingInfo_TimeAttack.clearStage))
                                        myRankingInfo_TimeAttack.clearStage = 0;

                                    if (data.Length > 5 && !float.TryParse(data[5], out myRankingInfo_TimeAttack.clearTime_RealNumber))
                                        myRankingInfo_TimeAttack.clearTime_RealNumber = 0;
                                }
                            }
                        }

                        else if (i_eType == eRankingType.BossRaid)
                        {
                            // Boss raid keeps rank and percentile in fields and stores the score
                            // as Raid_Rank_Point, which the boss raid list updates later copy into
                            // the player's entries.
                            bossRaidRank = (int)item.rank;
                            bossRaidRankPercent = item.rp;
                            Player_Info.instance.Raid_Rank_Point = (int)item.score;
                        }

						// Set inside the match, so success here means the player's own entry was
						// found.
						getMyRank_OK = true;
						break;
					}
				}
			}
			else
			{
				// A nonzero service code is only logged; no notice is shown and the flag stays
				// false.
				Debug.Log("error EndGetMyRank  output : " + output.Code );
			}
		}
		catch (Exception e)
		{
			Debug.Log( e.Message );

			string szMsg = LocaleString.Find("Error.GetMyRank");
			PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage( szMsg , null ,true);
			yield break;
		}
		
		yield break;
	}

    public IEnumerator Coroutine_GetTopRank(eRankingType i_eType, short i_size, RankPeriod rankPeriod = RankPeriod.WEEK)
	{
        // The target list is cleared before the request, so it stays empty while waiting and after
        // a failed request. Types without a branch here, such as Tower, GuildBattle and
        // TotalBattle, clear nothing. The reply loop has no branch for them either, so they store
        // nothing.
        if (i_eType == eRankingType.Arena)
			m_ArenaRankingInfoTotalList.Clear();
        else if (i_eType == eRankingType.Wave)
			m_WaveRankingInfoTotalList.Clear();
        else if(i_eType == eRankingType.Monster)
			m_MonsterRankingInfoTotalList.Clear();
        else if (i_eType == eRankingType.PvpLeague)
            m_PvpLeagueRankingInfoTotalList.Clear();
        else if (i_eType == eRankingType.TimeAttack)
            m_TimeAttackRankingInfoTotalList.Clear();
        else if (i_eType == eRankingType.BossRaid)
            m_BossRaidRankingInfoTotalList.Clear();

        getTopRank_OK = false;

        string rankName = rankNames[i_eType];

		WebServiceFacade<Ranking> webFacade = new WebServiceFacade<Ranking>();
		// Requests the first i_size entries of the named ranking for the given period, then waits
		// for the reply.
		IAsyncResult ar = webFacade.Service.BeginGetTopRank(ssn , rankName , rankPeriod , i_size , 0 , null,null);
		
		yield return RootScript.WaitWebService( ar );
		

		try
		{
			RankInfoResult output = webFacade.Service.EndGetTopRank(ar);
			
			if( output.Code == 0 )
			{
				foreach( RankInfo item in output.Data )
				{
					// Entries with empty opt text are skipped, so a ranked user who never sent
					// profile text does not appear in the list.
					if( !string.IsNullOrEmpty(item.opt) )
					{
                        if (i_eType == eRankingType.Arena)
						{
							UserRankingInfo_Total rankinfo = new UserRankingInfo_Total();
							rankinfo.Reset();
							rankinfo.IsWave = false;
					        rankinfo.IsMonster =false;
                            rankinfo.IsPvpLeague = false;
							rankinfo.version		= rankingArenaVersion;
							// The name defaults to the user number as text and is replaced by opt
							// field 3 when that field is present.
							rankinfo.user_name		= item.userIdx.ToString();
							
							if( !string.IsNullOrEmpty(item.opt) )
							{
								string[] data = item.opt.Split('|');
								
								int  version =0;
								if( int.TryParse(data[0] , out version) )
								{
									rankinfo.version		= System.Convert.ToInt32(data[0]);
									
									if( data.Length > 1 && !int.TryParse(data[1] , out rankinfo.user_HeroIndex))
										rankinfo.user_HeroIndex =0;
									
									if( data.Length > 2 && !int.TryParse(data[2] , out rankinfo.user_lv))
										rankinfo.user_lv =0;
									
									if( data.Length > 3 )
										rankinfo.user_name		= data[3];
								}
							}
							
							// User number, server rank and score are set after parsing, so nothing
							// in the opt text overrides them.
							rankinfo.user_no			= item.userIdx;
							rankinfo.user_Ranking		= (int)item.rank;
							rankinfo.user_RankingPoint	= (int)item.score;

							// Total lists store the server rank as user_Ranking, in reply order.
							InsertArenaUserRankingInfo(rankinfo);
						}
						else if (i_eType == eRankingType.Wave)
						{
							UserRankingInfo_Total rankinfo = new UserRankingInfo_Total();
							rankinfo.Reset();
							rankinfo.IsWave = true;
							rankinfo.IsMonster =false;
                            rankinfo.IsPvpLeague = false;
							rankinfo.version		= rankingWaveVersion;
							rankinfo.user_name		= item.userIdx.ToString();
							
							if( !string.IsNullOrEmpty(item.opt) )
							{
								string[] data = item.opt.Split('|');
									
								int  version =0;
								// Uses the same version-dependent field count as the Wave branch
								// of Coroutine_GetMyRank.
								if( int.TryParse(data[0] , out version) )
								{
									//version WaveRank => 3
									if (version == 1)
									{
										rankinfo.version		= System.Convert.ToInt32(data[0]);
										
										if( data.Length > 1 && !int.TryParse(data[1] , out rankinfo.user_HeroIndex))
											rankinfo.user_HeroIndex =0;
										
										if( data.Length > 2 && !int.TryParse(data[2] , out rankinfo.user_lv))
											rankinfo.user_lv =0;
										
										if( data.Length > 3 )
											rankinfo.user_name		= data[3];
									}
									else if( version == 2)
									{
										rankinfo.version		= System.Convert.ToInt32(data[0]);
										
										if( data.Length > 1 && !int.TryParse(data[1] , out rankinfo.user_HeroIndex))
											rankinfo.user_HeroIndex =0;
									
										if( data.Length > 2 && !int.TryParse(data[2] , out rankinfo.user_lv))
											rankinfo.user_lv =0;
										
										if( data.Length > 3 )
											rankinfo.user_name		= data[3];
										
										if( data.Length > 4 && !int.TryParse(data[4], out rankinfo.clearStage))
											rankinfo.clearStage =0;
										
										if( data.Length > 5 && !int.TryParse(data[5], out rankinfo.clearTime))
											rankinfo.clearTime =0;
									}
									else if( version == 3)
									{
										rankinfo.version		= System.Convert.ToInt32(data[0]);
										
										if( data.Length > 1 && !int.TryParse(data[1] , out rankinfo.user_HeroIndex))
											rankinfo.user_HeroIndex =0;
									
										if( data.Length > 2 && !int.TryParse(data[2] , out rankinfo.user_lv))
											rankinfo.user_lv =0;
										
										if( data.Length > 3 )
											rankinfo.user_name		= data[3];
										
										if( data.Length > 4 && !int.TryParse(data[4], out rankinfo.clearStage))
											rankinfo.clearStage =0;
										
										if( data.Length > 5 && !int.TryParse(data[5], out rankinfo.clearTime))
											rankinfo.clearTime =0;
										
										if( data.Length > 6 && !int.TryParse(data[6], out rankinfo.clearMapIndex))
											rankinfo.clearMapIndex =0;
									}
								}
							}
							
							rankinfo.user_no			= item.userIdx;
							rankinfo.user_Ranking		= (int)item.rank;
							rankinfo.user_RankingPoint	= (int)item.score;
			
							InsertWaveUserRankingInfo(rankinfo);
						}
						else if (i_eType == eRankingType.Monster)
						{
							UserRankingInfo_Total rankinfo = new UserRankingInfo_Total();
							rankinfo.Reset();
							rankinfo.IsWave = false;
							rankinfo.IsMonster =true;
                            rankinfo.IsPvpLeague = false;
							rankinfo.version		= rankingMonsterVersion;
							rankinfo.user_name		= item.userIdx.ToString();
							
							if( !string.IsNullOrEmpty(item.opt) )
							{
								string[] data = item.opt.Split('|');
								
								int  version =0;
								if( int.TryParse(data[0] , out version) )
								{
									rankinfo.version		= System.Convert.ToInt32(data[0]);
									
									if( data.Length > 1 && !int.TryParse(data[1] , out rankinfo.user_HeroIndex))
										rankinfo.user_HeroIndex =0;
									
									if( data.Length > 2 && !int.TryParse(data[2] , out rankinfo.user_lv))
										rankinfo.user_lv =0;
									
									if( data.Length > 3 )
										rankinfo.user_name		= data[3];
								}
							}
							
							rankinfo.user_no			= item.userIdx;
							rankinfo.user_Ranking		= (int)item.rank;
							rankinfo.user_RankingPoint	= (int)item.score;
							
							InsertMonsterUserRankingInfo(rankinfo);
						}
                        else if (i_eType == eRankingType.PvpLeague)
                        {
                            UserRankingInfo_Total rankinfo = new UserRankingInfo_Total();
                            rankinfo.Reset();
                            rankinfo.IsWave = false;
                            rankinfo.IsMonster = false;
                            rankinfo.IsPvpLeague = true;
                            rankinfo.version = rankingPvpLeagueVersion;
                            rankinfo.user_name = item.userIdx.ToString();

                            if (!string.IsNullOrEmpty(item.opt))
                            {
                                string[] data = item.opt.Split('|');

                                int version = 0;
                                if (int.TryParse(data[0], out version))
                                {
                                    rankinfo.version = System.Convert.ToInt32(data[0]);

                                    if (data.Length > 1 && !int.TryParse(data[1], out rankinfo.user_HeroIndex))
                                        rankinfo.user_HeroIndex = 0;

                                    if (data.Length > 2 && !int.TryParse(data[2], out rankinfo.user_lv))
                                        rankinfo.user_lv = 0;

                                    if (data.Length > 3)
                                        rankinfo.user_name = data[3];
                                }
                            }

                            rankinfo.user_no = item.userIdx;
                            rankinfo.user_Ranking = (int)item.rank;
                            rankinfo.user_RankingPoint = (int)item.score;
                            // The pvp league total list keeps server ranks as user_Ranking.
                            // Nothing in this class re-sorts or renumbers it, and
                            // GetPvpLeagueRealRankingFriend relies on that.
                            InsertPvpLeagueUserRankingInfo(rankinfo);
                        }

                        else if (i_eType == eRankingType.TimeAttack)
                        {
                            UserRankingInfo_Total rankinfo = new UserRankingInfo_Total();
                            rankinfo.Reset();
                            rankinfo.IsWave = false;
                            rankinfo.IsMonster = false;
                            rankinfo.IsPvpLeague = false;
                            rankinfo.IsTimeAttack = true;
                            rankinfo.version = rankingTimeAttackVersion;
                            rankinfo.user_name = item.userIdx.ToString();

                            if (!string.IsNullOrEmpty(item.opt))
                            {
                                string[] data = item.opt.Split('|');

                                int version = 0;
                                if (int.TryParse(data[0], out version))
                                {
                                    rankinfo.version = System.Convert.ToInt32(data[0]);

                                    if (data.Length > 1 && !int.TryParse(data[1], out rankinfo.user_HeroIndex))
                                        rankinfo.user_HeroIndex = 0;

                                    if (data.Length > 2 && !int.TryParse(data[2], out rankinfo.user_lv))
                                        rankinfo.user_lv = 0;

                                    if (data.Length > 3)
                                        rankinfo.user_name = data[3];

                                    if (data.Length > 4 && !int.TryParse(data[4], out rankinfo.clearStage))
                                        rankinfo.clearStage = 0;

                                    // Time attack reads field 5 as a float into
                                    // clearTime_RealNumber, matching the text
                                    // GetTimeAttackRankingOpt writes.
                                    if (data.Length > 5 && !float.TryParse(data[5], out rankinfo.clearTime_RealNumber))
                                        rankinfo.clearTime_RealNumber = 0;
                                }
                            }

                            rankinfo.user_no = item.userIdx;
                            rankinfo.user_Ranking = (int)item.rank;
                            rankinfo.user_RankingPoint = (int)item.score;
                            InsertTimeAttackUserRankingInfo(rankinfo);
                        }

                        else if (i_eType == eRankingType.BossRaid)
                        {
                            UserRankingInfo_Total rankinfo = new UserRankingInfo_Total();
                            rankinfo.Reset();
                            rankinfo.IsRaid = true;
                            // Boss raid entries start at version 0 instead of a ranking version,
                            // and their time field is read as an integer.
                            rankinfo.version = 0;
                            rankinfo.user_name = item.userIdx.ToString();

                            if (!string.IsNullOrEmpty(item.opt))
                            {
                                string[] data = item.opt.Split('|');

                                int version = 0;
                                if (int.TryParse(data[0], out version))
                                {
                                    rankinfo.version = System.Convert.ToInt32(data[0]);

                                    if (data.Length > 1 && !int.TryParse(data[1], out rankinfo.user_HeroIndex))
                                        rankinfo.user_HeroIndex = 0;

                                    if (data.Length > 2 && !int.TryParse(data[2], out rankinfo.user_lv))
                                        rankinfo.user_lv = 0;

                                    if (data.Length > 3)
                                        rankinfo.user_name = data[3];

                                    if (data.Length > 4 && !int.TryParse(data[4], out rankinfo.clearStage))
                                        rankinfo.clearStage = 0;

                                    if (data.Length > 5 && !int.TryParse(data[5], out rankinfo.clearTime))
                                        rankinfo.clearTime = 0;
                                }
                            }

                            rankinfo.user_no = item.userIdx;
                            rankinfo.user_Ranking = (int)item.rank;
                            rankinfo.user_RankingPoint = (int)item.score;
                            InsertBossRaidUserRankingInfo(rankinfo);
                        }
					}
				}
				
				// Set for any zero service code, even when the reply held no usable entries.
				getTopRank_OK=true;
			}
			else
			{
				Debug.Log("error EndGetTopRank  output : " + output.Code );
			}
			
		}
		catch (Exception e)
		{
			Debug.Log( e.Message );
						
			string szMsg = LocaleString.Find("Error.GetTopRank");
			PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage( szMsg , null ,true);
			yield break;
		}
				
		yield break;
	}

    public IEnumerator Coroutine_GetMemberScore(eRankingType i_eType, RankPeriod rankPeriod = RankPeriod.WEEK)
	{
        // Clears the friends list of the type before the request, so the list is empty while
        // waiting and after a failure. This is also what lets Coroutine_UpdateFriendsRankingInfo
        // treat an empty list as not yet fetched.
        if (i_eType == eRankingType.Arena)
			m_ArenaRankingInfoFriendsList.Clear();
        else if (i_eType == eRankingType.Wave)
			m_WaveRankingInfoFriendsList.Clear();
        else if (i_eType == eRankingType.Monster)
			m_MonsterRankingInfoFriendsList.Clear();
        else if (i_eType == eRankingType.PvpLeague)
            m_PvpLeagueRankingInfoFriendsList.Clear();
        else if (i_eType == eRankingType.TimeAttack)
            m_TimeAttackRankingInfoFriendsList.Clear();
        else if (i_eType == eRankingType.BossRaid)
            m_BossRaidRankingInfoFriendsList.Clear();

        getMemberScore_OK = false;

        string rankName = rankNames[i_eType];


        // Asks for the scores of every friend number plus the player's own. The player's entry is
        // then in the resulting list, both for the local update and for FindToBoastUser_no.
        var userList = new List<long>(CommunityManager.instance.FriendInfoList.Keys);
        userList.Add(Player_Info.instance.User_no);

		WebServiceFacade<Ranking> webFacade = new WebServiceFacade<Ranking>();
		IAsyncResult ar = webFacade.Service.BeginGetMemberScore(ssn , rankName , rankPeriod , userList.ToArray() , 0, null, null);
		
		yield return RootScript.WaitWebService( ar );
		

		try
		{
			RankInfoResult output = webFacade.Service.EndGetMemberScore(ar);
			if( output.Code == 0 )
			{
				foreach( RankInfo item in output.Data )
				{
					// Each entry is parsed as in Coroutine_GetTopRank for the same type; only the
					// destination list differs.
					if( !string.IsNullOrEmpty(item.opt))
					{
                        if (i_eType == eRankingType.Arena)
						{
							UserRankingInfo_Total rankinfo = new UserRankingInfo_Total();
							rankinfo.Reset();
							rankinfo.IsWave = false;
					    	rankinfo.IsMonster =false;
                            rankinfo.IsPvpLeague = false;
							rankinfo.version		= rankingArenaVersion;
							rankinfo.user_name		= item.userIdx.ToString();
							
							if( !string.IsNullOrEmpty(item.opt) )
							{
								string[] data = item.opt.Split('|');
								
								int  version =0;
								if( int.TryParse(data[0] , out version) )
								{
									rankinfo.version		= System.Convert.ToInt32(data[0]);
									
									if( data.Length > 1 && !int.TryParse(data[1] , out rankinfo.user_HeroIndex))
										rankinfo.user_HeroIndex =0;
									
									if( data.Length > 2 && !int.TryParse(data[2] , out rankinfo.user_lv))
										rankinfo.user_lv =0;
									
									if( data.Length > 3 )
										rankinfo.user_name		= data[3];
								}
							}
							
							rankinfo.user_no			= item.userIdx;
							rankinfo.user_Ranking		= (int)item.rank;
							rankinfo.user_RankingPoint	= (int)item.score;
							
							InsertArenaFriendsRankingInfo(rankinfo);
						}
						else if (i_eType == eRankingType.Wave)
						{
							UserRankingInfo_Total rankinfo = new UserRankingInfo_Total();
							rankinfo.Reset();
							rankinfo.IsWave = true;
					    	rankinfo.IsMonster =false;
                            rankinfo.IsPvpLeague = false;
							rankinfo.version		= rankingWaveVersion;
							rankinfo.user_name		= item.userIdx.ToString();
							
							if( !string.IsNullOrEmpty(item.opt) )
							{
								string[] data = item.opt.Split('|');
								
								int  version =0;
								if( int.TryParse(data[0] , out version) )
								{
									// Ranking
									if (version == 1 )
									{
										rankinfo.version		= System.Convert.ToInt32(data[0]);
										
										if( data.Length > 1 && !int.TryParse(data[1] , out rankinfo.user_HeroIndex))
											rankinfo.user_HeroIndex =0;
										
										if( data.Length > 2 && !int.TryParse(data[2] , out rankinfo.user_lv))
											rankinfo.user_lv =0;
										
										if( data.Length > 3 )
											rankinfo.user_name		= data[3];
									}
									else if( version == 2)
									{
										rankinfo.version		= System.Convert.ToInt32(data[0]);
										
										if( data.Length > 1 && !int.TryParse(data[1] , out rankinfo.user_HeroIndex))
											rankinfo.user_HeroIndex =0;
									
										if( data.Length > 2 && !int.TryParse(data[2] , out rankinfo.user_lv))
											rankinfo.user_lv =0;
										
										if( data.Length > 3 )
											rankinfo.user_name		= data[3];
										
										if( data.Length > 4 && !int.TryParse(data[4], out rankinfo.clearStage))
											rankinfo.clearStage =0;
										
										if( data.Length > 5 && !int.TryParse(data[5], out rankinfo.clearTime))
											rankinfo.clearTime =0;
									}
									else if( version == 3)
									{
										rankinfo.version		= System.Convert.ToInt32(data[0]);
										
										if( data.Length > 1 && !int.TryParse(data[1] , out rankinfo.user_HeroIndex))
											rankinfo.user_HeroIndex =0;
									
										if( data.Length > 2 && !int.TryParse(data[2] , out rankinfo.user_lv))
											rankinfo.user_lv =0;
										
										if( data.Length > 3 )
											rankinfo.user_name		= data[3];
										
										if( data.Length > 4 && !int.TryParse(data[4], out rankinfo.clearStage))
											rankinfo.clearStage =0;
										
										if( data.Length > 5 && !int.TryParse(data[5], out rankinfo.clearTime))
											rankinfo.clearTime =0;
										
										if( data.Length > 6 && !int.TryParse(data[6], out rankinfo.clearMapIndex))
											rankinfo.clearMapIndex =0;
									}
								}
							}
							
							rankinfo.user_no			= item.userIdx;
							rankinfo.user_Ranking		= (int)item.rank;
							rankinfo.user_RankingPoint	= (int)item.score;
							
							InsertWaveFriendsRankingInfo(rankinfo);
						}
                        else if (i_eType == eRankingType.Monster)
						{
							UserRankingInfo_Total rankinfo = new UserRankingInfo_Total();
							rankinfo.Reset();
							rankinfo.IsWave = false;
							rankinfo.IsMonster =true;
                            rankinfo.IsPvpLeague = false;
							rankinfo.version		= rankingMonsterVersion;
							rankinfo.user_name		= item.userIdx.ToString();
							
							if( !string.IsNullOrEmpty(item.opt) )
							{
								string[] data = item.opt.Split('|');
								
								int  version =0;
								if( int.TryParse(data[0] , out version) )
								{
									rankinfo.version		= System.Convert.ToInt32(data[0]);
									
									if( data.Length > 1 && !int.TryParse(data[1] , out rankinfo.user_HeroIndex))
										rankinfo.user_HeroIndex =0;
									
									if( data.Length > 2 && !int.TryParse(data[2] , out rankinfo.user_lv))
										rankinfo.user_lv =0;
									
									if( data.Length > 3 )
										rankinfo.user_name		= data[3];
								}
							}
							
							rankinfo.user_no			= item.userIdx;
							rankinfo.user_Ranking		= (int)item.rank;
							rankinfo.user_RankingPoint	= (int)item.score;
							
							InsertMonsterFriendsRankingInfo(rankinfo);
						}
                        else if (i_eType == eRankingType.PvpLeague)
                        {
                            UserRankingInfo_Total rankinfo = new UserRankingInfo_Total();
                            rankinfo.Reset();
                            rankinfo.IsWave = false;
                            rankinfo.IsMonster = false;
                            rankinfo.IsPvpLeague = true;
                            rankinfo.version = rankingPvpLeagueVersion;
                            rankinfo.user_name = item.userIdx.ToString();

                            if (!string.IsNullOrEmpty(item.opt))
                            {
                                string[] data = item.opt.Split('|');

                                int version = 0;
                                if (int.TryParse(data[0], out version))
                                {
                                    rankinfo.version = System.Convert.ToInt32(data[0]);

                                    if (data.Length > 1 && !int.TryParse(data[1], out rankinfo.user_HeroIndex))
                                        rankinfo.user_HeroIndex = 0;

                                    if (data.Length > 2 && !int.TryParse(data[2], out rankinfo.user_lv))
                                        rankinfo.user_lv = 0;

                                    if (data.Length > 3)
                                        rankinfo.user_name = data[3];
                                }
                            }

                            rankinfo.user_no = item.userIdx;
                            rankinfo.user_Ranking = (int)item.rank;
                            rankinfo.user_RankingPoint = (int)item.score;
                            InsertPvpLeagueFriendsRankingInfo(rankinfo);
                        }

                        else if (i_eType == eRankingType.TimeAttack)
                        {
                            UserRankingInfo_Total rankinfo = new UserRankingInfo_Total();
                            rankinfo.Reset();
                            rankinfo.IsWave = false;
                            rankinfo.IsMonster = false;
                            rankinfo.IsPvpLeague = false;
                            rankinfo.IsTimeAttack = true;
                            rankinfo.version = rankingTimeAttackVersion;
                            rankinfo.user_name = item.userIdx.ToString();

                            if (!string.IsNullOrEmpty(item.opt))
                            {
                                string[] data = item.opt.Split('|');

                                int version = 0;
                                if (int.TryParse(data[0], out version))
                                {
                                    rankinfo.version = System.Convert.ToInt32(data[0]);

                                    if (data.Length > 1 && !int.TryParse(data[1], out rankinfo.user_HeroIndex))
                                        rankinfo.user_HeroIndex = 0;

                                    if (data.Length > 2 && !int.TryParse(data[2], out rankinfo.user_lv))
                                        rankinfo.user_lv = 0;

                                    if (data.Length > 3)
                                        rankinfo.user_name = data[3];

                                    if (data.Length > 4 && !int.TryParse(data[4], out rankinfo.clearStage))
                                        rankinfo.clearStage = 0;

                                    if (data.Length > 5 && !float.TryParse(data[5], out rankinfo.clearTime_RealNumber))
                                        rankinfo.clearTime_RealNumber = 0;
                                }
                            }

                            rankinfo.user_no = item.userIdx;
                            rankinfo.user_Ranking = (int)item.rank;
                            rankinfo.user_RankingPoint = (int)item.score;
                            InsertTimeAttackFriendsRankingInfo(rankinfo);
                        }

                        else if (i_eType == eRankingType.BossRaid)
                        {
                            UserRankingInfo_Total rankinfo = new UserRankingInfo_Total();
                            rankinfo.Reset();
                            rankinfo.IsRaid = true;
                            rankinfo.version = 0;
                            rankinfo.user_name = item.userIdx.ToString();

                            if (!string.IsNullOrEmpty(item.opt))
                            {
                                string[] data = item.opt.Split('|');

                                int version = 0;
                                if (int.TryParse(data[0], out version))
                                {
                                    rankinfo.version = System.Convert.ToInt32(data[0]);

                                    if (data.Length > 1 && !int.TryParse(data[1], out rankinfo.user_HeroIndex))
                                        rankinfo.user_HeroIndex = 0;

                                    if (data.Length > 2 && !int.TryParse(data[2], out rankinfo.user_lv))
                                        rankinfo.user_lv = 0;

                                    if (data.Length > 3)
                                        rankinfo.user_name = data[3];

                                    if (data.Length > 4 && !int.TryParse(data[4], out rankinfo.clearStage))
                                        rankinfo.clearStage = 0;

                                    if (data.Length > 5 && !int.TryParse(data[5], out rankinfo.clearTime))
                                        rankinfo.clearTime = 0;
                                }
                            }

                            rankinfo.user_no = item.userIdx;
                            rankinfo.user_Ranking = (int)item.rank;
                            rankinfo.user_RankingPoint = (int)item.score;
                            InsertBossRaidFriendsRankingInfo(rankinfo);
                        }
					}
				}
				

				// After all entries are in, the list of the requested type is sorted with
				// RankingComparer and numbered from 1. This replaces each server rank with a
				// position among friends and self. Example: three entries sorted as A, player, B
				// get user_Ranking 1, 2 and 3, whatever ranks the server sent.
				if (i_eType == eRankingType.Arena)
				{
					m_ArenaRankingInfoFriendsList.Sort(new RankingComparer());
					
					int i = 1;					
                    foreach( UserRankingInfo_Total item in m_ArenaRankingInfoFriendsList)
					{
						item.user_Ranking = i;
					
						i++;
					}
				}
				else if( i_eType == eRankingType.Wave)
				{
					m_WaveRankingInfoFriendsList.Sort(new RankingComparer());
					
					
					int i = 1;
					
					foreach( UserRankingInfo_Total item in m_WaveRankingInfoFriendsList)
					{
						item.user_Ranking = i;
						
						i++;
					}
				}
                else if (i_eType == eRankingType.Monster)
				{
					m_MonsterRankingInfoFriendsList.Sort(new RankingComparer());
					
					int i = 1;
					
                    foreach (UserRankingInfo_Total item in m_MonsterRankingInfoFriendsList)
					{
						item.user_Ranking = i;
					
						i++;
					}
				}
                else if (i_eType == eRankingType.PvpLeague)
                {
                    m_PvpLeagueRankingInfoFriendsList.Sort(new RankingComparer());

                    int i = 1;

                    foreach (UserRankingInfo_Total item in m_PvpLeagueRankingInfoFriendsList)
                    {
                        item.user_Ranking = i;

                        i++;
                    }
                }

                else if (i_eType == eRankingType.TimeAttack)
                {
                    m_TimeAttackRankingInfoFriendsList.Sort(new RankingComparer());

                    int i = 1;

                    foreach (UserRankingInfo_Total item in m_TimeAttackRankingInfoFriendsList)
                    {
                        item.user_Ranking = i;

                        i++;
                    }
                }

                else if (i_eType == eRankingType.BossRaid)
                {
                    m_BossRaidRankingInfoFriendsList.Sort(new RankingComparer());

                    int i = 1;

                    foreach (UserRankingInfo_Total item in m_BossRaidRankingInfoFriendsList)
                    {
                        item.user_Ranking = i;

                        i++;
                    }
                }

				// Set only when the service code is zero; a nonzero code is logged and leaves the
				// flag false.
				getMemberScore_OK =true;
			}
			else
			{
				Debug.Log("error EndGetMemberScore  output : " + output.Code );
			}
		}
		catch (Exception e)
		{
			Debug.Log( e.Message );
			string szMsg = LocaleString.Find("EndGetMemberScore Error");
			PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage( szMsg , null ,true);
			yield break;
		}
		
		yield break;
	}


    /// <summary>
    /// Fills the total battle list synchronously from an array already fetched elsewhere.
    /// getTopRank_OK is shared with Coroutine_GetTopRank, so it reflects whichever of the two ran
    /// last.
    /// </summary>
    public void GetTopRankTotalBattle(RankInfo[] rankInfoList)
    {
        getTopRank_OK = false;

        RemoveTotalBattleAllUserRankingInfo();

        foreach (RankInfo item in rankInfoList)
        {
            {
                UserRankingInfo_Total rankinfo = new UserRankingInfo_Total();
                rankinfo.Reset();
                rankinfo.IsWave = false;
                rankinfo.IsMonster = false;
                rankinfo.IsPvpLeague = false;
                rankinfo.IsTotalBattle = true;
                rankinfo.version = 0;
                // Rank, score and the default name are set before parsing. The opt text may
                // replace the name and fills hero, level, stage and time; version starts at 0
                // unless field 0 supplies one.
                rankinfo.user_name = item.userIdx.ToString();

                rankinfo.user_no = item.userIdx;
                rankinfo.user_Ranking = (int)item.rank;
                rankinfo.user_RankingPoint = (int)item.score;

                if (!string.IsNullOrEmpty(item.opt))
                {
                    string[] data = item.opt.Split('|');

                    int version = 0;
                    // Total battle reads up to six fields regardless of version, with the stage
                    // and time both read as integers.
                    if (int.TryParse(data[0], out version))
                    {
                        rankinfo.version = System.Convert.ToInt32(data[0]);

                        if (data.Length > 1 && !int.TryParse(data[1], out rankinfo.user_HeroIndex))
                            rankinfo.user_HeroIndex = 0;

                        if (data.Length > 2 && !int.TryParse(data[2], out rankinfo.user_lv))
                            rankinfo.user_lv = 0;

                        if (data.Length > 3)
                            rankinfo.user_name = data[3];

                        if (data.Length > 4 && !int.TryParse(data[4], out rankinfo.clearStage))
                            rankinfo.clearStage = 0;

                        if (data.Length > 5 && !int.TryParse(data[5], out rankinfo.clearTime))
                            rankinfo.clearTime = 0;
                    }

                    // The insert sits inside the opt check, so entries with empty opt text are
                    // left out, as in Coroutine_GetTopRank.
                    InsertTotalBattleUserRankingInfo(rankinfo);
                }
            }
        }

        // Set after the loop, with no condition.
        getTopRank_OK = true;
    }

	public void CreateArenaRewardList()
	{
		// The list is rebuilt from scratch from the table, in the order the table enumerates. Each
		// value yields one entry: the as cast gives null for a value of another record type, and
		// that null is added as is.
		m_ArenaRankingRewardList.Clear();
		
		Record_ArenaWeeklyReward argRecord = null;
        TableBase table = GameDatabase.FindTable("Table_Arena_WeeklyReward");
        foreach (IRecord obj in table.Values)
        {
            argRecord = obj as Record_ArenaWeeklyReward;
			
			m_ArenaRankingRewardList.Add( argRecord );
		}
	}
	
	public void CreateWaveRewardList()
	{
        // Same rebuild as CreateArenaRewardList, from the wave weekly reward table.
        m_WaveRankingRewardList.Clear();
		
		Record_WaveWeeklyReward argRecord = null;
        TableBase table = GameDatabase.FindTable("Table_Wave_WeeklyReward");
        foreach (IRecord obj in table.Values)
        {
            argRecord = obj as Record_WaveWeeklyReward;
			
			m_WaveRankingRewardList.Add( argRecord );
		}
	}
	
	public void CreateWaveCompleteRewardList()
	{
        // Same rebuild, from the wave complete reward table.
        m_WaveCompleteRewardList.Clear();
		
		Record_WaveCompleteReward argRecord = null;
        TableBase table = GameDatabase.FindTable("Table_Wave_CompleteReward");
        foreach (IRecord obj in table.Values)
        {
            argRecord = obj as Record_WaveCompleteReward;
			
			m_WaveCompleteRewardList.Add( argRecord );
		}
	}
	
	public void CreateMonsterRewardList()
	{
        // Same rebuild into the public monster reward list, from the monster arena weekly reward
        // table.
        m_MonsterRankingRewardList.Clear();
		
		Record_MonsterWeeklyReward argRecord = null;
        TableBase table = GameDatabase.FindTable("Table_Monster_Arena_WeeklyReward");
        foreach (IRecord obj in table.Values)
        {
            argRecord = obj as Record_MonsterWeeklyReward;
			
			m_MonsterRankingRewardList.Add( argRecord );
		}
	}

    public void CreatePvpLeagueRewardList()
    {
        // Same rebuild, from the pvp league month reward table.
        m_PvpLeagueRankingRewardList.Clear();

        Record_ArenaNetLeagueMonthReward argRecord = null;
        TableBase table = GameDatabase.FindTable("Table_ArenaNet_League_MonthReward");
        foreach (IRecord obj in table.Values)
        {
            argRecord = obj as Record_ArenaNetLeagueMonthReward;

            m_PvpLeagueRankingRewardList.Add(argRecord);
        }
    }

    public IEnumerator Coroutine_P_GAME_RECORD_RANK_RESET_U()
    {
        // Sets the service header before the encrypted game call, as every Game call in this class
        // does, then sends the player's number to P_GAME_RECORD_RANK_RESET_U.
        WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        CoroutineExention.Coroutine<o_game_record_rank_reset_u> arEncrypt = CryptoFacade.EncryptCallServiceEx<
            o_game_record_rank_reset_u, 
            i_game_record_rank_reset_u, 
            Game>(
                webFacade,
                webFacade.Service.P_GAME_RECORD_RANK_RESET_U,
                webFacade.Service.BeginSP_CALL_RAW_GAME,
                webFacade.Service.EndSP_CALL_RAW_GAME,
                new i_game_record_rank_reset_u
                {
                    i_user_no = Player_Info.instance.User_no,
				});
        yield return arEncrypt.coroutine;

        o_game_record_rank_reset_u output = arEncrypt.Value;
        // A nonzero result is an error except GAME_RECORD_WRONG. For that code the reply's values
        // are still copied into Player_Info, as on success. Every other code goes to the shared
        // error handler and changes nothing.
        if (output.o_result != 0)
        {
            int eResult = output.o_result;
            //잘못된 기록은... 조용히 갱신해주는 식으로 넘어감
            if ((int)LogicHandler.eResult.GAME_RECORD_WRONG == eResult)
            {
                Player_Info.instance.Arena_rank_point = output.o_arena_rank_point;
                Player_Info.instance.Wave_rank_point = output.o_wave_rank_point;
                Player_Info.instance.Pvp_League_Rank_Point = output.o_pvp_league_rank_point;
                Player_Info.instance.Monster_rank_point = output.o_minor_arena_rank_point;
                Player_Info.instance.Arena_pre_rank_point = output.o_prev_arena_week;
                Player_Info.instance.Wave_pre_rank_point = output.o_prev_wave_week;
                Player_Info.instance.Monster_pre_rank_point = output.o_prev_minor_arena_week;
                Player_Info.instance.Pvp_League_Prev_Rank_Point = output.o_prev_pvp_league_week;
                Player_Info.instance.Pvp_League_Prev_Rank_Point_MonthSub = output.o_prev_pvp_league_month;
                Player_Info.instance.Pvp_League_Rank_Week = output.o_cur_rank_week;
                Player_Info.instance.Raid_Rank_Point = output.o_raid_point;
                Player_Info.instance.Raid_Best_Index = output.o_best_raid_index;
                Player_Info.instance.Raid_Best_Point = output.o_best_raid_point;
                Player_Info.instance.Raid_Best_Sec = output.o_best_raid_sec;
                Player_Info.instance.Raid_Prev_Week = output.o_prev_raid_week;
                // The arena net clock is set to the device's local DateTime.Now, not to a server
                // time.
                ArenaNetManager.instance.CurDateTime = DateTime.Now;
            }
            else
            {
                yield return RootScript.HandleLogicErrorWebService<o_game_record_rank_reset_u>(output);
            }
            yield break;
        }

        // On success, the current and previous week points of every mode, the pvp league month
        // value and the raid best records are copied from the reply into Player_Info.
        Player_Info.instance.Arena_rank_point = output.o_arena_rank_point;
        Player_Info.instance.Wave_rank_point = output.o_wave_rank_point;
        Player_Info.instance.Pvp_League_Rank_Point = output.o_pvp_league_rank_point;
        Player_Info.instance.Arena_pre_rank_point = output.o_prev_arena_week;
        Player_Info.instance.Wave_pre_rank_point = output.o_prev_wave_week;
        Player_Info.instance.Monster_rank_point = output.o_minor_arena_rank_point;
        Player_Info.instance.Monster_pre_rank_point = output.o_prev_minor_arena_week;
        Player_Info.instance.Pvp_League_Prev_Rank_Point = output.o_prev_pvp_league_week;
        Player_Info.instance.Pvp_League_Prev_Rank_Point_MonthSub = output.o_prev_pvp_league_month;
        Player_Info.instance.Pvp_League_Rank_Week = output.o_cur_rank_week;
        Player_Info.instance.Raid_Rank_Point = output.o_raid_point;
        Player_Info.instance.Raid_Best_Index = output.o_best_raid_index;
        Player_Info.instance.Raid_Best_Point = output.o_best_raid_point;
        Player_Info.instance.Raid_Best_Sec = output.o_best_raid_sec;
        Player_Info.instance.Raid_Prev_Week = output.o_prev_raid_week;
        ArenaNetManager.instance.CurDateTime = DateTime.Now;
    }



    public IEnumerator Coroutine_P_GAME_RECORD_RANKING_REWARD_C( eRankingType i_rewardType , UIButton i_button = null)
    {
        string RewardType = string.Empty;

        // Maps the type to the code sent as i_reward_type. Pvp league sends PL while a month value
        // remains and PW otherwise. Types with no case here, Tower and Siege_Winner, end the
        // coroutine before any request.
        switch(i_rewardType)
        {
            case eRankingType.Arena:
                RewardType = "AR";
                break;
            case eRankingType.Wave:
                RewardType = "WR";
                break;
            case eRankingType.Monster:
                RewardType = "BR";
                break;
            case eRankingType.PvpLeague:
                if (Player_Info.instance.Pvp_League_Prev_Rank_Point_MonthSub != 0)
                    RewardType = "PL";
                else
                    RewardType = "PW";
                break;
            case eRankingType.Siege_Season:
                RewardType = "SR";
                break;
            case eRankingType.GuildBattle:
                RewardType = "CW";
                break;
            case eRankingType.TotalBattle:
                RewardType = "AW";
                break;
            case eRankingType.TimeAttack:
                RewardType = "MR";
                break;
            case eRankingType.BossRaid:
                RewardType = "RR";
                break;
            default:
                yield break;
        }
        
		WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
        webFacade.Service.EShdValue = CryptoFacade._header;
		CoroutineExention.Coroutine<o_game_record_ranking_reward_c> arEncrypt = CryptoFacade.EncryptCallServiceEx<
            o_game_record_ranking_reward_c, 
            i_game_record_ranking_reward_c, 
            Game> (
			    webFacade,
			    webFacade.Service.P_GAME_RECORD_RANKING_REWARD_C,
			    webFacade.Service.BeginSP_CALL_RAW_GAME,
			    webFacade.Service.EndSP_CALL_RAW_GAME,
				new i_game_record_ranking_reward_c{
					i_user_no = Player_Info.instance.User_no,
					i_reward_type = RewardType
				});
        yield return arEncrypt.coroutine;

        o_game_record_ranking_reward_c output = arEncrypt.Value;
        // On an error result the handler runs, and no player value, button or flag is changed.
        if (output.o_result != 0)
        {
            yield return RootScript.HandleLogicErrorWebService<o_game_record_ranking_reward_c>(output);
            yield break;
        }	

        // Gem and dimension stone counts are captured before the reply is applied, so the messages
        // can show the difference. Example: 100 gems before and an o_cur_gemstone of 150 show a
        // gain of 50.
        uint preGem = Player_Info.instance.Gem;
        uint preDimension = Player_Info.instance.DimensionStone;

        // A zero in the reply is treated as no change and leaves the stored count as it was, which
        // makes the shown gain 0.
        if(0 != output.o_cur_gemstone)
            Player_Info.instance.Gem = (uint)output.o_cur_gemstone;
        if(0 != output.o_cur_dimension_stone)
            Player_Info.instance.DimensionStone = (uint)output.o_cur_dimension_stone;
        // The optional button is disabled after a successful claim, so it cannot be pressed again.
        if(null != i_button)
            i_button.isEnabled = false;

        switch(i_rewardType) 
        {
            case eRankingType.Arena:
                Player_Info.instance.Arena_pre_rank_point = 0;
                // Each message fills the first placeholder of the localized text with the gem
                // gain.
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(string.Format( LocaleString.Find("Lobby.Ranking.Arena") , Player_Info.instance.Gem - preGem)
                                                                      , null);
                break;
            case eRankingType.Wave:
                Player_Info.instance.Wave_pre_rank_point = 0;
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(string.Format( LocaleString.Find("Lobby.Ranking.Wave") , Player_Info.instance.Gem - preGem)
                                                                        , null);
                break;
            case eRankingType.Monster:
                Player_Info.instance.Monster_pre_rank_point = 0;
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(string.Format( LocaleString.Find("Lobby.Ranking.Monster") , Player_Info.instance.Gem - preGem)
                                                                    , null);
                break;
            case eRankingType.PvpLeague:
                // A PW claim clears both the weekly and the month value, and a PL claim clears
                // only the month value. This matches how the code was chosen above: PL was picked
                // because the month value was nonzero.
                if( RewardType == "PW" )
                {
                    Player_Info.instance.Pvp_League_Prev_Rank_Point = 0;
                    Player_Info.instance.Pvp_League_Prev_Rank_Point_MonthSub = 0;
                }
                else
                {
                    Player_Info.instance.Pvp_League_Prev_Rank_Point_MonthSub = 0;
                }

                // When the server asks for a mail refresh, the mailbox is checked first and a
                // message without amounts is shown. Otherwise the message reports the gains.
                if (1 == output.o_is_need_refresh_mail)
                {
                    yield return RootScript.StartRootCoroutine(MailManager.instance.Coroutine_MailCheck(true, false, false));
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(string.Format(LocaleString.Find("Lobby.Ranking.PvpLeague"))
                                                                        , null);
                }
                else
                {
                    // The dimension stone gain decides between the gem-only message and the
                    // combined message. The gain is unsigned, so the comparison picks the gem-only
                    // message only when it is exactly 0. Example: 40 before and 55 now gives 15
                    // and the combined message.
                    uint rewardDimensionStone = (uint)output.o_cur_dimension_stone - preDimension;
                    if (0 >= rewardDimensionStone)
                    {
                        PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(string.Format(LocaleString.Find("Lobby.Ranking.PvpLeagueGem"), Player_Info.instance.Gem - preGem)
                                                                            , null);
                    }
                    else
                    {
                        // The combined message fills its second placeholder with the dimension
                        // stone gain, computed from Player_Info after the update above.
                        PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(string.Format(LocaleString.Find("Lobby.Ranking.PvpLeagueGemDimension"), Player_Info.instance.Gem - preGem, Player_Info.instance.DimensionStone - preDimension)
                                                                            , null);
                    }
                }
                break;
            case eRankingType.Siege_Season:
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(string.Format( LocaleString.Find("Lobby.Ranking.Siege_Season") , Player_Info.instance.Gem - preGem)
                    , null);
                break;
            case eRankingType.GuildBattle:
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(string.Format( LocaleString.Find("Lobby.Ranking.GuildBattle") , Player_Info.instance.Gem - preGem)
                                                                    , null);
                GuildManager.instance.guildBattleInfo.CanSeasonReward = false;
                break;
            case eRankingType.TotalBattle:

                //통합 전투력 리워드
                if (1 == output.o_is_need_refresh_mail)
                {
                    yield return RootScript.StartRootCoroutine(MailManager.instance.Coroutine_MailCheck(true, false, false));
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(string.Format(LocaleString.Find("Lobby.Ranking.TotalBattle.Mail"))
                                                                        , null);
                }
                else
                {
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(string.Format(LocaleString.Find("Lobby.Ranking.TotalBattle"), Player_Info.instance.Gem - preGem)
                                                                            , null);
                }

                // TotalBattleManager's previous season reward value is set to 0 whichever message
                // was shown.
                TotalBattleManager.instance.CanPrevSeasonReward = 0;
                break;
            case eRankingType.TimeAttack:
                Player_Info.instance.TimeAttackPrevRankPoint = 0;
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(string.Format( LocaleString.Find("Lobby.Ranking.TimeAttack") , Player_Info.instance.Gem - preGem)
                                                                      , null);
                break;

            case eRankingType.BossRaid:
                Player_Info.instance.Raid_Prev_Week = 0;

                // Unlike the general update above, boss raid writes both counts from the reply
                // without the zero check, so a zero in the reply is stored.
                Player_Info.instance.DimensionStone = (uint)output.o_cur_dimension_stone;
                Player_Info.instance.Gem = (uint)output.o_cur_gemstone;

                uint rewardDimensionStone2 = (uint)output.o_cur_dimension_stone - preDimension;
                if (0 >= rewardDimensionStone2)
                {
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(string.Format(LocaleString.Find("Lobby.Ranking.RaidGem"), Player_Info.instance.Gem - preGem)
                                                                        , null);
                }
                else
                {
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(string.Format(LocaleString.Find("Lobby.Ranking.RaidGemDimension"), Player_Info.instance.Gem - preGem, Player_Info.instance.DimensionStone - preDimension)
                                                                            , null);
                }
                break;
        }
    }
    
    /***서버와 통신***/
    /// <summary>
    /// 클라이언트가 보내는 로비 들어올때 자기 최고 점수와 한주 동안의 랭킹 점수 저장 
    /// </summary>
    /// <returns></returns>
    public IEnumerator Coroutine_P_GAME_ROUND_MY_SCORE_R()
    {
        // Fetches the player's own per-stage time attack scores, with the Game service header set
        // first.
        WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        CoroutineExention.Coroutine<o_game_round_my_score_r> arEncrypt = CryptoFacade.EncryptCallServiceEx<
            o_game_round_my_score_r, 
            i_game_round_my_score_r, 
            Game>(
                webFacade,
                webFacade.Service.P_GAME_ROUND_MY_SCORE_R,
                webFacade.Service.BeginSP_CALL_RAW_GAME,
                webFacade.Service.EndSP_CALL_RAW_GAME,
                new i_game_round_my_score_r
                {
                    i_user_no = Player_Info.instance.User_no,
                });
        yield return arEncrypt.coroutine;

        o_game_round_my_score_r output = arEncrypt.Value;
        if (output.o_result != 0)
        {
            yield return RootScript.HandleLogicErrorWebService<o_game_round_my_score_r>(output);
            yield break;
        }

        // The stage dictionary is cleared only after a successful reply, so an error keeps the
        // previous scores.
        myRankingInfo_TimeAttackStageList.Clear();

        Player_Info.instance.TimeAttackPrevRankPoint = (int)(output.o_prev_stage_week);
        // The end time is the current server time plus the reply's remaining seconds plus one.
        // Example: an o_remain_sec of 3600 gives a time 3601 seconds after now by the server
        // clock.
        Player_Info.instance.TimeAttackEndTime = Player_Info.instance._serverDateTime.GetServerDateTime().AddSeconds(output.o_remain_sec + 1);

        for (int i = 0; i < output.my_score_infos.Length; ++i)
        {
            var scoreInfo = output.my_score_infos[i];

            // Null entries are skipped, and each stage index keeps the last entry the reply gives
            // for it.
            if (scoreInfo != null)
            {
                // Each stage entry carries the stage as clearStage, the score as points and the
                // play seconds as clearTime_RealNumber. No user number or name is set.
                var rankInfo = new UserRankingInfo_Total();
                rankInfo.Reset();
                rankInfo.IsWave = false;
                rankInfo.IsMonster = false;
                rankInfo.IsPvpLeague = false;
                rankInfo.IsTotalBattle = false;
                rankInfo.IsTimeAttack = true;
                rankInfo.clearStage = scoreInfo.mission_index;
                rankInfo.user_RankingPoint = scoreInfo.score;
                rankInfo.clearTime_RealNumber = scoreInfo.play_sec;

                myRankingInfo_TimeAttackStageList[scoreInfo.mission_index] = rankInfo;
            }
        }
    }

    //타임어택 전체 목록좀 불러오자
     public IEnumerator Coroutine_P_GAME_ROUND_TOP_SCORE_R()
    {
        // Fetches the best score for each stage and stores one entry per stage in
        // topRankingInfo_TimeAttackStageList.
        WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        CoroutineExention.Coroutine<o_game_round_top_score_r> arEncrypt = CryptoFacade.EncryptCallServiceEx<
            o_game_round_top_score_r,
            i_game_round_top_score_r,
            Game>(
                webFacade,
                webFacade.Service.P_GAME_ROUND_TOP_SCORE_R,
                webFacade.Service.BeginSP_CALL_RAW_GAME,
                webFacade.Service.EndSP_CALL_RAW_GAME,
                new i_game_round_top_score_r
                {
                    i_user_no = Player_Info.instance.User_no,
                });
        yield return arEncrypt.coroutine;

        o_game_round_top_score_r output = arEncrypt.Value;
        if (output.o_result != 0)
        {
            yield return RootScript.HandleLogicErrorWebService<o_game_round_top_score_r>(output);
            yield break;
        }

        topRankingInfo_TimeAttackStageList.Clear();

        for (int i = 0; i < output.o_top_score_infos.Length; ++i)
        {
            var scoreInfo = output.o_top_score_infos[i];

            if (scoreInfo != null)
            {
                var rankInfo = new UserRankingInfo_Total();
                rankInfo.Reset();
                rankInfo.IsWave = false;
                rankInfo.IsMonster = false;
                rankInfo.IsPvpLeague = false;
                rankInfo.IsTotalBattle = false;
                rankInfo.IsTimeAttack = true;
                rankInfo.version = 0;
                // The name starts as the nick name from the reply. It is replaced by pub_data
                // field 3 when that text is present and starts with an integer version.
                rankInfo.user_name = scoreInfo.nick_name;
                rankInfo.user_RankingPoint = scoreInfo.score; 
                if (false == string.IsNullOrEmpty(scoreInfo.pub_data))
                {
                    // pub_data uses the opt layout: version, hero, level, name, stage, then a time
                    // read as a float.
                    string[] data = scoreInfo.pub_data.Split('|');

                    int version = 0;
                    if (int.TryParse(data[0], out version))
                    {
                        rankInfo.version = System.Convert.ToInt32(data[0]);

                        if (data.Length > 1 && !int.TryParse(data[1], out rankInfo.user_HeroIndex))
                            rankInfo.user_HeroIndex = 0;

                        if (data.Length > 2 && !int.TryParse(data[2], out rankInfo.user_lv))
                            rankInfo.user_lv = 0;

                        if (data.Length > 3)
                            rankInfo.user_name = data[3];

                        if (data.Length > 4 && !int.TryParse(data[4], out rankInfo.clearStage))
                            rankInfo.clearStage = 0;

                        if (data.Length > 5 && !float.TryParse(data[5], out rankInfo.clearTime_RealNumber))
                            rankInfo.clearTime = 0;
                    }
                }

                // Keyed by the stage parsed from pub_data field 4. An entry without usable
                // pub_data keeps whatever clearStage Reset left, so such entries share one key and
                // the last one wins.
                topRankingInfo_TimeAttackStageList[rankInfo.clearStage] = rankInfo;
            }
        }
    }
    /// <summary>
    /// 타임어택 외부 인터페이스
    /// </summary>
    /// <returns></returns>
    public IEnumerator Coroutine_RefreshTimeAttack()
    {
        // Loads own scores first, then top scores, waiting on each in order, and then clears the
        // time attack total list. The clear goes through the shared instance rather than this
        // object.
        yield return RootScript.StartRootCoroutine(Coroutine_P_GAME_ROUND_MY_SCORE_R());
        yield return RootScript.StartRootCoroutine(Coroutine_P_GAME_ROUND_TOP_SCORE_R());
        instance.RemoveTimeAttackAllUserRankingInfo();
    }

    public UserRankingInfo_Total FindMyTimeAttackRankingInfo(int stageIndex)
    {
        // Returns null when the player has no score for that stage.
        if(myRankingInfo_TimeAttackStageList.ContainsKey(stageIndex) == true)
        {
            return myRankingInfo_TimeAttackStageList[stageIndex];
        }

        return null;
    }

    public UserRankingInfo_Total FindTopUserTimeAttackRankingInfo(int stageIndex)
    {
        // Returns null when no top score is stored for that stage.
        if (topRankingInfo_TimeAttackStageList.ContainsKey(stageIndex) == true)
        {
            return topRankingInfo_TimeAttackStageList[stageIndex];
        }

        return null;
    }

    /// <summary>
    /// 랭킹 합산
    /// </summary>
    /// <returns></returns>
    public int GetTimeAttackMyTotalScore()
    {
        // Sums the player's per-stage scores; an empty dictionary gives 0. Example: stages scoring
        // 1200, 950 and 1430 give 3580.
        int total = 0;

        foreach (var info in myRankingInfo_TimeAttackStageList.Values)
        {
            total += info.user_RankingPoint;
        }

        return total;
    }

    /// <summary>
    /// 랭킹 진짜 순위 반환
    /// </summary>
    /// <returns></returns>
    public int GetPvpLeagueRealRankingFriend(UserRankingInfo_Total userInfo)
    {
        // Finds the user's server rank in the pvp league total list, whose user_Ranking values are
        // server ranks because that list is not renumbered. In the friends list, user_Ranking is
        // only a position among friends. Returns 0 when the user is not in the fetched top list.
        for (int i = 0; i < m_PvpLeagueRankingInfoTotalList.Count; ++i)
        {
            if (m_PvpLeagueRankingInfoTotalList[i].user_no == userInfo.user_no)
                return m_PvpLeagueRankingInfoTotalList[i].user_Ranking;
        }

        return 0;
    }

    /// <summary>
    /// Same lookup, matched on the user number alone.
    /// </summary>
    public int GetPvpLeagueRealRankingFriend(long userNo)
    {
        for (int i = 0; i < m_PvpLeagueRankingInfoTotalList.Count; ++i)
        {
            if (m_PvpLeagueRankingInfoTotalList[i].user_no == userNo)
                return m_PvpLeagueRankingInfoTotalList[i].user_Ranking;
        }

        return 0;
    }
}
