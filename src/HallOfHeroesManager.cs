/*
 * Keeps the client-side state of a monthly vote ranking: votes left in each category, which users
 * the player has voted for in which category, last month's and this month's rankings, cached
 * top-three heroes per month, and serialized team decks. Each server coroutine makes an encrypted
 * call to the game web service and checks o_result. A nonzero result goes to
 * RootScript.HandleLogicErrorWebService and the coroutine stops; otherwise the output is copied
 * into the dictionaries below. Coroutine_RefreshInfo clears the caches, then runs the info request
 * and then the rank request. The vote and image coroutines add to the same maps, throttled by
 * ten-minute refresh timestamps. Decks are encoded by SaveTeamDeck, uploaded by the party-info
 * update, and fetched and decoded by the party-info read through ReadTeamDeck.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using GameKernel;

public class HallOfHeroesManager
{
    /// <summary>
    /// Vote categories. VoteTypeChangeToByte maps eTimeAttack through eWave to 1 through 5, which
    /// equals their enum values, so INFO_R can cast the server's hall_type straight back to this
    /// enum. eNone and eGuildRaid fall through every switch in this class: they map to byte 0 and
    /// never count as having votes left.
    /// </summary>
    public enum eVoteType
    {
        eNone = 0,
        eTimeAttack,
        eTotalBattle,
        eArena,
        ePvpLeague,
        eWave,
        eGuildRaid
    }
	
#region 
    /// <summary>
    /// The constructor assigns itself here, so whichever instance was constructed last is what
    /// instance returns.
    /// </summary>
    static HallOfHeroesManager _instance = null;
    public HallOfHeroesManager()
    {
        _instance = this;
    }
	
    /// <summary>
    /// Creates the instance lazily on first access; the constructor stores it into _instance as a
    /// side effect, so the new expression's result is not needed.
    /// </summary>
    public static HallOfHeroesManager instance
    {
        get
        {
            if (_instance == null)
                new HallOfHeroesManager();

            return _instance;
        }
    }
#endregion
    
    /// <summary>
    /// Cleared at the start of ReadTeamDeck and set at its end; the party-info read checks it
    /// before showing the party panel.
    /// </summary>
    private bool bReadFinish = false;
    /// <summary>
    /// Set by INFO_R when the player appears in last month's ranking and the PlayerPrefs reward
    /// marker does not already name last month, so the reward notice is raised once per month per
    /// device.
    /// </summary>
    private bool bGetReward = false;
    /// <summary>
    /// True only when the player ranked 1 to 3 last month and bGetReward was raised in the same
    /// INFO_R call.
    /// </summary>
    private bool bAmITopHero = false;
    /// <summary>
    /// Reports whether the last top-three request (cached or fetched) produced any heroes; cleared
    /// at the start of each request.
    /// </summary>
    private bool bHaveTopHeroInfo = false;

    /// <summary>
    /// Votes left per category, overwritten from server responses by INFO_R and by a successful
    /// vote: stage goes with eTimeAttack, all_out_war with eTotalBattle, battle with eArena, pvp
    /// with ePvpLeague and wave with eWave.
    /// </summary>
    private int i_StoryMode_Vote_Count = 0;
    private int i_TotalBattle_Vote_Count = 0;
    private int i_Arena_Vote_Count = 0;
    private int i_RealTime_Arena_Vote_Count = 0;
    private int i_Wave_Vote_Count = 0;
    /// <summary>
    /// Loaded from the console value "AllVoteMaxCount" in Initialize; this class only exposes it.
    /// </summary>
    private int i_Vote_Max_Count = 0;

    /// <summary>
    /// False while RANK_INFO_R is running or after it failed; true only after a complete successful
    /// pass.
    /// </summary>
    private bool getTopAndMyRank_OK = false;
    /// <summary>
    /// Month number from the last INFO_R; INFO_R also treats this value minus one as last month.
    /// </summary>
    private int i_Month_No = 0;
    private const int i_FirstMonth_No = 6;
    /// <summary>
    /// Season end in server time, computed by INFO_R from the remaining seconds and reset to
    /// MinValue by Initialize.
    /// </summary>
    private DateTime m_EndTime;
    /// <summary>
    /// Raised when a vote response carries o_is_refresh_flag == 1; IsSeasonEnd consumes it once.
    /// </summary>
    private bool IsServer_say_need_refresh = false;
    /// <summary>
    /// Initialize sets this to null; INFO_R and RANK_INFO_R recreate it when null, while
    /// VOTE_AND_IMG writes to it directly and so expects one of those two to have run first.
    /// </summary>
    private UserRankingInfo_Total myVoteRankingInfo = new UserRankingInfo_Total();

    /// <summary>
    /// Last month's ranking keyed by user_no, holding only user number and rank; filled by INFO_R
    /// and read by FindRewardClass and the top-hero check.
    /// </summary>
    private Dictionary<long, RankerInfo> m_PrevRankerInfoList       = new Dictionary<long, RankerInfo>();
    /// <summary>
    /// This month's ranking keyed by user_no, with names and levels decoded from each entry's opt
    /// string by RANK_INFO_R.
    /// </summary>
    private Dictionary<long, UserRankingInfo_Total> m_CurrentRankerInfoList    = new Dictionary<long, UserRankingInfo_Total>();
    /// <summary>
    /// Per-user vote points and profile image data keyed by user_no. VOTE_AND_IMG adds and updates
    /// entries, while a vote and RANK_INFO_R only update entries that already exist.
    /// </summary>
    private Dictionary<long, RankerInfo> m_CurrentTotalInfoList     = new Dictionary<long, RankerInfo>();
    /// <summary>
    /// Users the player has voted for, keyed by target user_no, with one flag per category;
    /// CannotIVoteRanker reads the flags to block a second vote in the same category.
    /// </summary>
    private Dictionary<long, RankerInfo> m_Cur_I_Vote_RankersIDList = new Dictionary<long, RankerInfo>();
    /// <summary>
    /// Top-three results per month index, kept so that reopening a month needs no server call;
    /// entries are added once and not replaced.
    /// </summary>
    private Dictionary<int, TopThreeHeroInfo> m_TopThreeHeroesList  = new Dictionary<int, TopThreeHeroInfo>();


    /// <summary>
    /// Top three currently shown, keyed by party slot (leader, party 1, party 2) with a nickname
    /// per slot index.
    /// </summary>
    private TopThreeHeroInfo m_TopThreePartyList = new TopThreeHeroInfo();
    /// <summary>
    /// Serialized deck string per ranking type, written by SaveTeamDeck and sent by the party-info
    /// update.
    /// </summary>
    private Dictionary<RankingManager.eRankingType, string> m_SaveTeamDeck      = new Dictionary<RankingManager.eRankingType, string>();
    /// <summary>
    /// Decoded decks per user_no, written by ReadTeamDeck and ReadTeamDeckArena.
    /// </summary>
    private Dictionary<long, UserTeamInfo> m_UserTeamInfo           = new Dictionary<long, UserTeamInfo>();
    /// <summary>
    /// Set from outside through ArenaNetPartyList; SaveTeamDeck uses it for PvpLeague, with list
    /// position as the slot number.
    /// </summary>
    private List<HeroInfo> m_ArenaNetPartyList                      = new List<HeroInfo>();

    /// <summary>
    /// Both timestamps start at MinValue, so the first ten-minute check always asks for a refresh.
    /// </summary>
    private DateTime m_LastRefreshTime = DateTime.MinValue;
    private DateTime m_Last_VoteRanking_RefreshTime = DateTime.MinValue;

    public UserRankingInfo_Total SeasonMyRankingInfo { get { return myVoteRankingInfo; } }
    public Dictionary<long, UserRankingInfo_Total> CurrentRankerInfoList { get { return m_CurrentRankerInfoList; } }
    public Dictionary<long, RankerInfo> CurrentTotalInfoList { get { return m_CurrentTotalInfoList; } }
    /// <summary>
    /// Returns null when the player has not voted for that user this season.
    /// </summary>
    public RankerInfo Find_I_Vote_RankerList(long user_no)
    {
        if (m_Cur_I_Vote_RankersIDList.ContainsKey(user_no))
        {
            return m_Cur_I_Vote_RankersIDList[user_no];
        }
        return null;
    }
    public TopThreeHeroInfo TopThreePartyList { get { return m_TopThreePartyList; } set { m_TopThreePartyList = value; } }
    public Dictionary<long, UserTeamInfo> UserTeamInfo { get { return m_UserTeamInfo; } }


    public List<HeroInfo> ArenaNetPartyList { set { m_ArenaNetPartyList = value; } }

    #region Get Reward Method
    public bool GetReward { get { return bGetReward; } }
    /// <summary>
    /// Builds the reward notice from the Table_VoteRanking_Reward record whose key is the player's
    /// reward tier from FindRewardClass, inserting the player's nickname and the record's
    /// RewardDesc.
    /// </summary>
    public string strINeedGetReward
    {

        get
        {
            Record_VoteRanking_Reward rankingReward = GameDatabase.FindRecord( "Table_VoteRanking_Reward", FindRewardClass(Player_Info.instance.User_no) ) as Record_VoteRanking_Reward;
            return string.Format(LocaleString.Find("HallOfHeroes.GetReward"), Player_Info.instance.NicName, rankingReward.RewardDesc);
        }
    }
    #endregion

    #region Check Top Hero
    public bool AmITopHero { get { return bAmITopHero; } }
    public string strImTopHero
    {
        get 
        {
            // Previous month from the server date, wrapping January to December: a January server
            // date gives 0 and becomes 12.
            int prevMonth = Player_Info.instance._serverDateTime.GetServerDateTime().Month - 1;
            if (prevMonth == 0) prevMonth = 12;

            return string.Format(LocaleString.Find("HallOfHeroes.TopHero"), Player_Info.instance.NicName, prevMonth);
        }
    }
    #endregion

    #region Have Top Hero Bool
    public bool HaveTopHero { get { return bHaveTopHeroInfo; } }
    #endregion


    public int StoryMode_Vote_Count { get { return i_StoryMode_Vote_Count; } }
    public int TotalBattle_Vote_Count { get { return i_TotalBattle_Vote_Count; } }
    public int Arena_Vote_Count { get { return i_Arena_Vote_Count; } }
    public int RealTime_Arena_Vote_Count { get { return i_RealTime_Arena_Vote_Count; } }
    public int Wave_Vote_Count { get { return i_Wave_Vote_Count; } }
    public int Vote_Max_Count { get { return i_Vote_Max_Count; } }
    public bool GetTopAndMyRank_OK { get { return getTopAndMyRank_OK; } }
    public int MonthNo { get { return i_Month_No; } }
    public int FirstMonth { get { return i_FirstMonth_No; } }

    /// <summary>
    /// True once at least 600 seconds have passed since the last successful VOTE_AND_IMG. For
    /// example, after a refresh at 10:00 it is false at 10:09:59 and true at 10:10:00.
    /// </summary>
    bool IsNeedRefresh {
        get {
            if ((Player_Info.instance._serverDateTime.GetServerDateTime() - m_LastRefreshTime).TotalSeconds < 10 * 60)
                return false;

            return true;
        }
    }

    /// <summary>
    /// Same ten-minute rule as IsNeedRefresh, measured from the last successful RANK_INFO_R.
    /// </summary>
    public bool IsNeedRefreshVoteRanking
    {
        get
        {
            if ((Player_Info.instance._serverDateTime.GetServerDateTime() - m_Last_VoteRanking_RefreshTime).TotalSeconds < 10 * 60)
                return false;

            return true;
        }
    }

    public DateTime EndTime { get { return m_EndTime; } set { m_EndTime = value; } }
    /// <summary>
    /// Reading this has a side effect: before the end time, a pending server refresh flag makes it
    /// return true once and then clears, so a second read returns false.
    /// </summary>
    public bool IsSeasonEnd
    {
        get
        {
            // Tick difference between the end time and server now; zero or below means the season
            // is over. With m_EndTime still at MinValue this is always the case.
            double leftTicks = m_EndTime.Ticks - Player_Info.instance._serverDateTime.GetServerDateTime().Ticks;
            if (0 >= leftTicks)
                return true;

            if( IsServer_say_need_refresh )
            {
                IsServer_say_need_refresh = false;
                return true;
            }

            return false;
        }
    }

    public string EndTimeStr {
        get {
            // Formats only the month and day of EndTime into the localized template.
            string str = string.Format(LocaleString.Find("HallOfHeroes.EndTime"), EndTime.Month, EndTime.Day);
            return str;
        }
    }

    public string RemainTimeStr {
        get {

            // Remaining time split into whole days, hours and minutes. For example, 1 day 2 hours
            // 30 minutes left gives 1, 2, 30. After the end time all three become zero or
            // negative.
            TimeSpan remain = m_EndTime - Player_Info.instance._serverDateTime.GetServerDateTime();
            return string.Format(LocaleString.Find("HallOfHeroes.RemainTime"), remain.Days, remain.Hours, remain.Minutes);
        }
    }

    /// <summary>
    /// Full reset. Besides clearing the caches the way Coroutine_RefreshInfo does, it also drops
    /// myVoteRankingInfo, resets both refresh timestamps and the end time, and loads the maximum
    /// vote count. Remaining vote counts, the month number and bHaveTopHeroInfo are left unchanged.
    /// </summary>
    public void Initialize()
    {
        m_PrevRankerInfoList.Clear();
        m_CurrentRankerInfoList.Clear();
        m_CurrentTotalInfoList.Clear();
        m_Cur_I_Vote_RankersIDList.Clear();
        m_TopThreePartyList.heroInfo.Clear();
        m_TopThreePartyList.heroName.Initialize();
        
        m_UserTeamInfo.Clear();

        m_SaveTeamDeck.Clear();
        m_TopThreeHeroesList.Clear();

        myVoteRankingInfo = null;

        m_LastRefreshTime = DateTime.MinValue;
        m_Last_VoteRanking_RefreshTime = DateTime.MinValue;
        m_EndTime = DateTime.MinValue;

        bReadFinish = false;
        bAmITopHero = false;
        bGetReward = false;

        i_Vote_Max_Count = (int)ConsoleValue.Find("AllVoteMaxCount");
    }
    /// <summary>
    /// Maps the user's rank from last month to a reward tier. Rank 1 gives 1, ranks 2 to 5 give 2,
    /// 6 to 20 give 3, 21 to 50 give 4, and 51 to 100 give 5. Rank 7 therefore gives 3. A user who
    /// is not in last month's list, or whose rank is 0 or above 100, gets -1.
    /// </summary>
    public int FindRewardClass(long user_no)
    {
        if (m_PrevRankerInfoList.ContainsKey(user_no))
        {
            if (m_PrevRankerInfoList[user_no].user_Ranking == 1)
            {
                return 1;
            }
            else if (m_PrevRankerInfoList[user_no].user_Ranking >= 2 && m_PrevRankerInfoList[user_no].user_Ranking <= 5)
            {
                return 2;
            }
            else if (m_PrevRankerInfoList[user_no].user_Ranking >= 6 && m_PrevRankerInfoList[user_no].user_Ranking <= 20)
            {
                return 3;
            }
            else if (m_PrevRankerInfoList[user_no].user_Ranking >= 21 && m_PrevRankerInfoList[user_no].user_Ranking <= 50)
            {
                return 4;
            }
            else if (m_PrevRankerInfoList[user_no].user_Ranking >= 51 && m_PrevRankerInfoList[user_no].user_Ranking <= 100)
            {
                return 5;
            }
        }


        return -1;
    }

    /// <summary>
    /// True only when the counter for that category is above zero; categories without a case
    /// (eNone, eGuildRaid) always return false.
    /// </summary>
    public bool reaminVoteCount(eVoteType rankingType)
    {
        bool bRemainVote = false;
        switch (rankingType)
        {
            case eVoteType.eTimeAttack:
                {
                    if (0 < i_StoryMode_Vote_Count) bRemainVote = true;
                }break;
            case eVoteType.eTotalBattle:
                {
                    if (0 < i_TotalBattle_Vote_Count) bRemainVote = true;
                }break;
            case eVoteType.eArena:
                {
                    if (0 < i_Arena_Vote_Count) bRemainVote = true;
                }break;
            case eVoteType.ePvpLeague:
                {
                    if (0 < i_RealTime_Arena_Vote_Count) bRemainVote = true;
                }break;
            case eVoteType.eWave:
                {
                    if (0 < i_Wave_Vote_Count) bRemainVote = true;
                }break;
        }
        return bRemainVote;
    }
    /// <summary>
    /// Sets the category flag on an entry that must already be in m_Cur_I_Vote_RankersIDList; both
    /// callers check ContainsKey before calling.
    /// </summary>
    void I_Vote_Ranker(long user_no, eVoteType type)
    {
        switch (type)
        {
            case eVoteType.eTimeAttack:
                {
                    m_Cur_I_Vote_RankersIDList[user_no].IsTimeAttack = true;
                }break;
            case eVoteType.eTotalBattle:
                {
                    m_Cur_I_Vote_RankersIDList[user_no].IsTotalBattle = true;
                }break;
            case eVoteType.eArena:
                {
                    m_Cur_I_Vote_RankersIDList[user_no].IsArena = true;
                }break;
            case eVoteType.ePvpLeague:
                {
                    m_Cur_I_Vote_RankersIDList[user_no].IsPvpLeague = true;
                }break;
            case eVoteType.eWave:
                {
                    m_Cur_I_Vote_RankersIDList[user_no].IsWave = true;
                }break;

        }
    }
    /// <summary>
    /// True when the player has already voted for this user in this category; an unknown user or an
    /// unset flag gives false.
    /// </summary>
    public bool CannotIVoteRanker(long target_user_no, eVoteType type)
    {

        bool bIvote = false;
        if (m_Cur_I_Vote_RankersIDList.ContainsKey(target_user_no))
        {
            switch (type)
            {
                case eVoteType.eTimeAttack:
                    {
                        if (m_Cur_I_Vote_RankersIDList[target_user_no].IsTimeAttack) bIvote = true;

                    }break;
                case eVoteType.eTotalBattle:
                    {
                        if (m_Cur_I_Vote_RankersIDList[target_user_no].IsTotalBattle) bIvote = true;
                    }break;
                case eVoteType.eArena:
                    {
                        if (m_Cur_I_Vote_RankersIDList[target_user_no].IsArena) bIvote = true;
                    } break;
                case eVoteType.ePvpLeague:
                    {
                        if (m_Cur_I_Vote_RankersIDList[target_user_no].IsPvpLeague) bIvote = true;
                    } break;
                case eVoteType.eWave:
                    {
                        if (m_Cur_I_Vote_RankersIDList[target_user_no].IsWave) bIvote = true;
                    } break;

            }


        }


        return bIvote;
    }
    /// <summary>
    /// Converts a category to the byte the server expects as hall_type: 1 to 5 for the five
    /// categories, 0 otherwise.
    /// </summary>
    byte VoteTypeChangeToByte(eVoteType voteType )
    {
        byte bVoteNo = 0;
        switch (voteType)
        {
            case eVoteType.eTimeAttack:
                {
                    bVoteNo = 1;
                } break;
            case eVoteType.eTotalBattle:
                {
                    bVoteNo = 2;
                } break;
            case eVoteType.eArena:
                {
                    bVoteNo = 3;
                } break;
            case eVoteType.ePvpLeague:
                {
                    bVoteNo = 4;
                } break;
            case eVoteType.eWave:
                {
                    bVoteNo = 5;
                } break;
        }
        return bVoteNo;
    }

    /// <summary>
    /// Closes the hall-of-heroes panel only when it is currently open.
    /// </summary>
    void HideAllOfPanel()
    {
        if (PanelRoot.Contains<UIPanel_HallOfHeroes>())
            PanelRoot.Get<UIPanel_HallOfHeroes>().Close();
    }

    /// <summary>
    /// Packs a name and level as "name|level", for example ("Hero", 35) gives "Hero|35"; releaseOPT
    /// reads it back.
    /// </summary>
    public string makeOPT(string name, int lv)
    {
        string str = "";
        str = name +'|' + lv.ToString();

        return str;
    }
    /// <summary>
    /// Reverses makeOPT: "Hero|35" gives name "Hero" and level 35. A level that does not parse, as
    /// in "Hero|x", becomes 1, because TryParse writes 0 and the branch then overwrites it.
    /// </summary>
    public RankerInfo releaseOPT(string opt)
    {
        RankerInfo rInfo = new RankerInfo();
        string[] spt = opt.Split(new char[] { '|' });
        if (0 >= spt.Length) return null;


        if (spt[0] != null)
        {
            rInfo.user_name = spt[0];
        }
        if (spt[1] != null && int.TryParse(spt[1],out rInfo.user_lv) == false )
        {
            rInfo.user_lv = 1;
        }
        return rInfo;
    }


    /// <summary>
    /// Casts one vote for a target user in one category, then updates the remaining counts and the
    /// local voted-for flags from the response.
    /// </summary>
    public IEnumerator Coroutine_P_HALL_OF_HERO_VOTE_U(string target_user_name, int target_user_lv, long target_user_no, eVoteType type)
    {
        // The loading lock is disposed when the coroutine finishes, including at each yield break
        // inside the using block.
        using (new UISyncLoadingLocker())
        {
            // Duplicate votes are checked before remaining votes; both cases show a message and
            // stop without contacting the server.
            if (CannotIVoteRanker(target_user_no, type))
            {
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("HallOfHeroes.Error.Twice.Vote"), null);
                yield break;
            }
            else if (!reaminVoteCount(type))
            {
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage( LocaleString.Find("HallOfHeroes.Error.lack.VoteCount"), null);
                yield break;
            }
            // The target's name and level travel with the vote so that ranking responses can
            // return them in opt for releaseOPT to decode.
            string target_opt = makeOPT(target_user_name,target_user_lv);

            var webFacade = new WebServiceFacade<Game>();
            webFacade.Service.EShdValue = CryptoFacade._header;
            var arEncrypt = CryptoFacade.EncryptCallServiceEx<o_hall_of_hero_vote_u, i_hall_of_hero_vote_u, Game>(
                webFacade,
                webFacade.Service.P_HALL_OF_HERO_VOTE_U,
                webFacade.Service.BeginSP_CALL_RAW_GAME,
                webFacade.Service.EndSP_CALL_RAW_GAME,
                new i_hall_of_hero_vote_u()
                {
                    i_user_no        = Player_Info.instance.User_no,
                    i_hall_type      = VoteTypeChangeToByte(type),
                    i_target_user_no = target_user_no,
                    i_target_opt     = target_opt
                });
            yield return arEncrypt.coroutine;
            o_hall_of_hero_vote_u output = arEncrypt.Value;

            // On any nonzero result the shared error handler runs and no local state changes:
            // counts, flags and points stay as they were.
            if (output.o_result != 0)
            {
                switch (output.o_result)
                {
                    default:
                        {
                            yield return RootScript.HandleLogicErrorWebService(output);
                        }
                        break;
                }
                yield break;
            }
            // The quest arguments carry 1 in the first element for this single vote; the second
            // stays 0. The quest flush is awaited before the local counters are updated.
            int[] arg = new int[2];
            arg[0] = 1;
            QuestManager.instance.UpdateDailyQuestProgress(Quest_Task.eType.vote_achieve_max, arg);
            yield return RootScript.StartRootCoroutine(QuestManager.instance.Coroutine_FlushQuestCreateAndUpdate());


            // Remaining counts come from the server rather than being decremented locally.
            i_StoryMode_Vote_Count      = output.o_remain_coin_stage;
            i_TotalBattle_Vote_Count    = output.o_remain_coin_all_out_war;
            i_Arena_Vote_Count          = output.o_remain_coin_battle;
            i_RealTime_Arena_Vote_Count = output.o_remain_coin_pvp;
            i_Wave_Vote_Count           = output.o_remain_coin_wave;

            // Records the vote locally so that CannotIVoteRanker blocks a repeat in this category
            // without another INFO_R. An unseen target gets a new entry; a known one only gets its
            // flag set.
            if (!m_Cur_I_Vote_RankersIDList.ContainsKey(target_user_no))
            {
                RankerInfo vote_ranker_Info = new RankerInfo();
                vote_ranker_Info.user_no = target_user_no;
                vote_ranker_Info.user_name = target_user_name;
                vote_ranker_Info.user_lv = target_user_lv;
                switch (type)
                {
                    case eVoteType.eTimeAttack:
                        vote_ranker_Info.IsTimeAttack = true;
                        break;
                    case eVoteType.eTotalBattle:
                        vote_ranker_Info.IsTotalBattle = true;
                        break;
                    case eVoteType.eArena:
                        vote_ranker_Info.IsArena = true;
                        break;
                    case eVoteType.ePvpLeague:
                        vote_ranker_Info.IsPvpLeague = true;
                        break;
                    case eVoteType.eWave:
                        vote_ranker_Info.IsWave = true;
                        break;
                }
                m_Cur_I_Vote_RankersIDList.Add(target_user_no, vote_ranker_Info);
            }
            else
            {
                I_Vote_Ranker(target_user_no, type);
            }

            // When the server asks for a refresh, the coroutine stops before updating points and
            // the panel; the flag makes the next IsSeasonEnd read return true.
            if (output.o_is_refresh_flag == 1)
            {
                IsServer_say_need_refresh = true;
                yield break;
            }

            // The target's new vote total is stored only when the target is already cached; no
            // entry is created here.
            if (m_CurrentTotalInfoList.ContainsKey(target_user_no))
            {
                m_CurrentTotalInfoList[target_user_no].user_VoteRankingPoint = output.o_vote_count;
            }


            // Refreshes the panel's vote counters only when the panel is open.
            if (PanelRoot.Contains<UIPanel_HallOfHeroes>())
                PanelRoot.Get<UIPanel_HallOfHeroes>().InitVoteCount();
        }
    }

    /// <summary>
    /// Clears the ranking caches and then runs INFO_R followed by RANK_INFO_R, each awaited. INFO_R
    /// fills m_PrevRankerInfoList with Dictionary.Add, which throws on an existing key, so the
    /// clears must come first. myVoteRankingInfo, the end time and the refresh timestamps are not
    /// reset here.
    /// </summary>
    public IEnumerator Coroutine_RefreshInfo()
    {
        m_PrevRankerInfoList.Clear();
        m_CurrentRankerInfoList.Clear();
        m_CurrentTotalInfoList.Clear();
        m_Cur_I_Vote_RankersIDList.Clear();

        m_TopThreePartyList.heroInfo.Clear();
        m_TopThreePartyList.heroName.Initialize();

        m_UserTeamInfo.Clear();

        m_SaveTeamDeck.Clear();
        m_TopThreeHeroesList.Clear();

        bGetReward = false;
        bAmITopHero = false;

        yield return RootScript.StartRootCoroutine(Coroutine_P_HALL_OF_HERO_INFO_R());
        yield return RootScript.StartRootCoroutine(Coroutine_P_HALL_OF_HERO_RANK_INFO_R());

    }
    /// <summary>
    /// Loads last month's ranking, the player's own votes and remaining counts, the month number
    /// and the season end time. It also decides whether the monthly reward and top-hero notices
    /// should appear.
    /// </summary>
    public IEnumerator Coroutine_P_HALL_OF_HERO_INFO_R()
    {

        var webFacade = new WebServiceFacade<Game>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        var arEncrypt = CryptoFacade.EncryptCallServiceEx<o_hall_of_hero_info_r, i_hall_of_hero_info_r, Game>(
            webFacade,
            webFacade.Service.P_HALL_OF_HERO_INFO_R,
            webFacade.Service.BeginSP_CALL_RAW_GAME,
            webFacade.Service.EndSP_CALL_RAW_GAME,
            new i_hall_of_hero_info_r()
            {
                i_user_no       = Player_Info.instance.User_no
            });
        yield return arEncrypt.coroutine;
        o_hall_of_hero_info_r output = arEncrypt.Value;

        if (output.o_result != 0)
        {
            switch (output.o_result)
            {
                default:
                    {
                        yield return RootScript.HandleLogicErrorWebService(output);
                    }
                    break;
            }
            yield break;
        }

        // Each ranker from last month is added with Add, so a user_no repeated in the response
        // would throw.
        RankerInfo prevHeroInfo = null;
        for (int i = 0; i < output.o_prev_rank_infos.Length; ++i)
        {
            if (output.o_prev_rank_infos != null)
            {
                prevHeroInfo = new RankerInfo();
                prevHeroInfo.user_no = output.o_prev_rank_infos[i].user_no;
                prevHeroInfo.user_Ranking = output.o_prev_rank_infos[i].rank;
                m_PrevRankerInfoList.Add(prevHeroInfo.user_no, prevHeroInfo);
            }
        }

        // The reward marker in PlayerPrefs under "<user_no>.user_reward" stores last month's
        // number. An empty marker writes "<month-1>,t" and raises the reward. Otherwise the first
        // comma field is compared with last month: with o_month_no 8, a stored "7,t" or "7" leaves
        // the reward off, while a stored "6" writes "7" and raises it.
        string strMonth = string.Empty;
        if (m_PrevRankerInfoList.ContainsKey(Player_Info.instance.User_no))
        {
            string strIsGetReward = PlayerPrefs.GetString(Player_Info.instance.User_no + ".user_reward", null);
            if (0 >= strIsGetReward.Length)
            {
                strMonth = (output.o_month_no - 1).ToString() + ",t";
                PlayerPrefs.SetString(Player_Info.instance.User_no + ".user_reward", strMonth);
                bGetReward = true;
            }
            else
            {
                string[] split = strIsGetReward.Split(',');
                if (0 < strIsGetReward.Length && split[0] != null)
                {
                    int mt = int.Parse(split[0]);

                    if (mt == output.o_month_no - 1)
                    {
                        bGetReward = false;
                    }
                    else
                    {
                        strMonth = (output.o_month_no - 1).ToString();
                        PlayerPrefs.SetString(Player_Info.instance.User_no + ".user_reward", strMonth);
                        bGetReward = true;
                    }
                }
            }


            // A top-three finish turns on the top-hero notice only together with the reward; a
            // rank above 3 leaves bAmITopHero as Coroutine_RefreshInfo or Initialize set it.
            if (m_PrevRankerInfoList[Player_Info.instance.User_no].user_Ranking <= 3)
            {
                if (bGetReward)
                {
                    bAmITopHero = true;
                }
                else
                {
                    bAmITopHero = false;
                }
            }



        }


        // Rebuilds the voted-for list from the server. A target already present (a repeat within
        // this response) gets an extra flag through I_Vote_Ranker; otherwise a new entry is
        // created with the flag for hall_type 1 to 5. Other hall_type values add an entry with no
        // flag set.
        for (int i = 0; i < output.o_voted_users.Length; ++i)
        {
            if (output.o_voted_users != null)
            {
                prevHeroInfo = new RankerInfo();
                prevHeroInfo.user_no = output.o_voted_users[i].target_user_no;

                if (m_Cur_I_Vote_RankersIDList.ContainsKey(prevHeroInfo.user_no))
                {
                    I_Vote_Ranker(prevHeroInfo.user_no, (eVoteType)output.o_voted_users[i].hall_type);
                }
                else
                {
                    switch (output.o_voted_users[i].hall_type)
                    {
                        case 1:
                            prevHeroInfo.IsTimeAttack = true;
                            break;
                        case 2:
                            prevHeroInfo.IsTotalBattle = true;
                            break;
                        case 3:
                            prevHeroInfo.IsArena = true;
                            break;
                        case 4:
                            prevHeroInfo.IsPvpLeague = true;
                            break;
                        case 5:
                            prevHeroInfo.IsWave = true;
                            break;
                    }
                    m_Cur_I_Vote_RankersIDList.Add(prevHeroInfo.user_no, prevHeroInfo);
                }
            }
        }
        // Remaining vote counts are taken from this response.
        i_StoryMode_Vote_Count      = output.o_remain_coin_stage;
        i_TotalBattle_Vote_Count    = output.o_remain_coin_all_out_war;
        i_Arena_Vote_Count          = output.o_remain_coin_battle;
        i_RealTime_Arena_Vote_Count = output.o_remain_coin_pvp;
        i_Wave_Vote_Count           = output.o_remain_coin_wave;

        i_Month_No = output.o_month_no;



        // Recreated when Initialize has set it to null; the player's identity and level are
        // refreshed from Player_Info on every call.
        if (myVoteRankingInfo == null)
            myVoteRankingInfo = new UserRankingInfo_Total();
        
        myVoteRankingInfo.user_no = Player_Info.instance.User_no;
        myVoteRankingInfo.user_name = Player_Info.instance.NicName;
        myVoteRankingInfo.user_lv = (int)Player_Info.instance.Lv; 
        myVoteRankingInfo.user_RankingPoint = output.o_my_vote_count;

        // The end time is server now plus the remaining seconds plus one. For example,
        // o_remain_sec 3600 puts it one hour and one second ahead.
        m_EndTime = Player_Info.instance._serverDateTime.GetServerDateTime()
            .AddSeconds(output.o_remain_sec + 1);



    }

    /// <summary>
    /// Shows the top three of the month given by index, sent as i_month_no. A cached month skips
    /// the server: it shows a waiting message, awaits removal of the scene's current top-three
    /// display, and copies the cached names and heroes. A fetched month rebuilds
    /// m_TopThreePartyList and stores a separate copy in the cache.
    /// </summary>
    public IEnumerator Coroutine_P_HALL_OF_HERO_TOP_INFO_R( int index )
    {
        bHaveTopHeroInfo = false;

        if (m_TopThreeHeroesList.ContainsKey(index))
        {
            PanelRoot.Show<UIPanel_Message_Wating>().ShowMessage(LocaleString.Find("HallofManager.WaitingMsg"), null, true, true);
            yield return RootScript.StartRootCoroutine(RootScript.Get<SceneState_SelectChar>().Coroutine_DestroyHallOfHeroesTopThree());

            m_TopThreePartyList.heroName = m_TopThreeHeroesList[index].heroName;
            m_TopThreePartyList.heroInfo = m_TopThreeHeroesList[index].heroInfo;
            bHaveTopHeroInfo = true;
            yield break;
        }


        var webFacade = new WebServiceFacade<Game>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        var arEncrypt = CryptoFacade.EncryptCallServiceEx<o_hall_of_hero_top_info_r, i_hall_of_hero_top_info_r, Game>(
            webFacade,
            webFacade.Service.P_HALL_OF_HERO_TOP_INFO_R,
            webFacade.Service.BeginSP_CALL_RAW_GAME,
            webFacade.Service.EndSP_CALL_RAW_GAME,
            new i_hall_of_hero_top_info_r()
            {
                i_user_no        = Player_Info.instance.User_no,
                i_month_no       = index
            });
        yield return arEncrypt.coroutine;
        o_hall_of_hero_top_info_r output = arEncrypt.Value;

        // The waiting panel is hidden only on this error path before the shared error handler
        // runs.
        if (output.o_result != 0)
        {
            if(PanelRoot.Contains<UIPanel_Message_Wating>() ) PanelRoot.Hide<UIPanel_Message_Wating>();
            switch (output.o_result)
            {
                default:
                    {
                        yield return RootScript.HandleLogicErrorWebService(output);
                    }
                    break;
            }
            yield break;
        }


        // Removes the top-three display currently in the scene before the displayed list is
        // replaced.
        if (m_TopThreePartyList.heroInfo != null)
        {
            yield return RootScript.StartRootCoroutine(RootScript.Get<SceneState_SelectChar>().Coroutine_DestroyHallOfHeroesTopThree());
        }

        // Two holders are built: the displayed list and the one stored in the cache. They share
        // the same HeroInfo objects, and only their dictionaries and name slots are separate.
        m_TopThreePartyList = new TopThreeHeroInfo();
        m_TopThreePartyList.heroInfo.Clear();
        m_TopThreePartyList.heroName.Initialize();
        HeroInfo heroInfo;
        TopThreeHeroInfo heroesInfo = new TopThreeHeroInfo();

        Player_Info.ePartySlot partySlotNum = Player_Info.ePartySlot.eNone;
        for (int i = 0; i < output.o_top_infos.Length; ++i)
        {
            if (output.o_top_infos != null)
            {
                // Rank 1 goes to the leader slot, rank 2 to party 1 and rank 3 to party 2. Any
                // other rank leaves partySlotNum at the previous entry's slot, or at eNone for the
                // first entry.
                switch (output.o_top_infos[i].ranking)
                {
                    case 1:
                        partySlotNum = Player_Info.ePartySlot.eLeader;
                        break;
                    case 2:
                        partySlotNum = Player_Info.ePartySlot.eParty_1;
                        break;
                    case 3:
                        partySlotNum = Player_Info.ePartySlot.eParty_2;
                        break;
                }


                heroInfo = new HeroInfo();
                heroInfo.Clear();

                // char_no holds the ranked user's number here, not a character number; index is
                // the hero record index used to build the display.
                heroInfo.char_no = output.o_top_infos[i].user_no;
                heroInfo.index = output.o_top_infos[i].char_index;

                m_TopThreePartyList.heroName[(int)partySlotNum] = output.o_top_infos[i].nick_name;
                heroesInfo.heroName[(int)partySlotNum] = output.o_top_infos[i].nick_name;


                // On the displayed list, a repeated slot replaces the earlier hero; the cached
                // list uses a plain Add.
                if (m_TopThreePartyList.heroInfo.ContainsKey(partySlotNum))
                {
                    m_TopThreePartyList.heroInfo.Remove(partySlotNum);
                }
                m_TopThreePartyList.heroInfo.Add(partySlotNum, heroInfo);
                heroesInfo.heroInfo.Add(partySlotNum, heroInfo);

            }
        }
        // Only the first result for a month index is cached; later fetches of the same month do
        // not overwrite it.
        if (!m_TopThreeHeroesList.ContainsKey(index))
        {
            m_TopThreeHeroesList.Add(index, heroesInfo);
        }
        // The flag reflects whether the response gave at least one hero.
        if (m_TopThreePartyList.heroInfo.Count != 0) bHaveTopHeroInfo = true;
        else bHaveTopHeroInfo = false;
    }

    /// <summary>
    /// Loads this month's vote ranking and the player's own rank and vote count. It rebuilds
    /// m_CurrentRankerInfoList and refreshes the points of users already in m_CurrentTotalInfoList.
    /// </summary>
    public IEnumerator Coroutine_P_HALL_OF_HERO_RANK_INFO_R()
    {

        getTopAndMyRank_OK = false;

        var webFacade = new WebServiceFacade<Game>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        var arEncrypt = CryptoFacade.EncryptCallServiceEx<o_hall_of_hero_rank_info_r, i_hall_of_hero_rank_info_r, Game>(
            webFacade,
            webFacade.Service.P_HALL_OF_HERO_RANK_INFO_R,
            webFacade.Service.BeginSP_CALL_RAW_GAME,
            webFacade.Service.EndSP_CALL_RAW_GAME,
            new i_hall_of_hero_rank_info_r()
            {
                i_user_no = Player_Info.instance.User_no
            });
        yield return arEncrypt.coroutine;
        o_hall_of_hero_rank_info_r output = arEncrypt.Value;

        if (output.o_result != 0)
        {
            switch (output.o_result)
            {
                default:
                    {
                        yield return RootScript.HandleLogicErrorWebService(output);
                    }
                    break;
            }
            yield break;
        }


        // The player's vote count here overwrites the one INFO_R set, since Coroutine_RefreshInfo
        // runs this request second.
        if (myVoteRankingInfo == null)
            myVoteRankingInfo = new UserRankingInfo_Total();
        myVoteRankingInfo.user_no = Player_Info.instance.User_no;
        myVoteRankingInfo.user_name = Player_Info.instance.NicName;
        myVoteRankingInfo.user_Ranking = output.o_my_rank;
        myVoteRankingInfo.user_RankingPoint = output.o_my_vote_count;


        // The list is cleared first, so the update branch below is reached only when the response
        // lists the same user_no more than once; the later entry then overwrites the earlier one.
        m_CurrentRankerInfoList.Clear();
        UserRankingInfo_Total rankerInfo = null;
        RankerInfo temp = null;
        for (int i = 0; i < output.o_rank_infos.Length; ++i)
        {
            if (output.o_rank_infos != null)
            {
                if (m_CurrentRankerInfoList.Count != 0 && m_CurrentRankerInfoList.ContainsKey(output.o_rank_infos[i].user_no))
                {

                    if (output.o_rank_infos[i].opt != null)
                    {
                        temp = releaseOPT(output.o_rank_infos[i].opt);
                        m_CurrentRankerInfoList[output.o_rank_infos[i].user_no].user_name     = temp.user_name;
                        m_CurrentRankerInfoList[output.o_rank_infos[i].user_no].user_lv       = temp.user_lv;


                    }
                    m_CurrentRankerInfoList[output.o_rank_infos[i].user_no].user_no = output.o_rank_infos[i].user_no;
                    m_CurrentRankerInfoList[output.o_rank_infos[i].user_no].user_Ranking = (int)output.o_rank_infos[i].rank;
                    m_CurrentRankerInfoList[output.o_rank_infos[i].user_no].user_RankingPoint = (int)output.o_rank_infos[i].score;
                }
                else
                {
                    rankerInfo = new UserRankingInfo_Total();

                    rankerInfo.user_no = output.o_rank_infos[i].user_no;

                    rankerInfo.user_Ranking = (int)output.o_rank_infos[i].rank;
                    rankerInfo.user_RankingPoint = (int)output.o_rank_infos[i].score;

                    if (output.o_rank_infos[i].opt != null)
                    {
                        temp = releaseOPT(output.o_rank_infos[i].opt);
                        rankerInfo.user_lv = temp.user_lv;
                        rankerInfo.user_name = temp.user_name;
                    }



                    m_CurrentRankerInfoList.Add(rankerInfo.user_no, rankerInfo);
                }

            }

        }

        // The second pass only updates users already cached by VOTE_AND_IMG or a vote, setting
        // name, level and vote points from this response; it never adds users.
        for (int i = 0; i < output.o_rank_infos.Length; ++i)
        {
            if (output.o_rank_infos != null)
            {

                if (m_CurrentTotalInfoList.Count != 0 && m_CurrentTotalInfoList.ContainsKey(output.o_rank_infos[i].user_no))
                {
                    if (output.o_rank_infos[i].opt != null)
                    {
                        temp = releaseOPT(output.o_rank_infos[i].opt);
                        m_CurrentTotalInfoList[output.o_rank_infos[i].user_no].user_name = temp.user_name;
                        m_CurrentTotalInfoList[output.o_rank_infos[i].user_no].user_lv = temp.user_lv;
                       
                    }

                    m_CurrentTotalInfoList[output.o_rank_infos[i].user_no].user_no = output.o_rank_infos[i].user_no;
                    m_CurrentTotalInfoList[output.o_rank_infos[i].user_no].user_VoteRankingPoint = (int)output.o_rank_infos[i].score;
                }

            }
        }

        // Timestamp and completion flag are set only after a fully successful pass; on failure
        // getTopAndMyRank_OK stays false from the start of the call.
        m_Last_VoteRanking_RefreshTime = Player_Info.instance._serverDateTime.GetServerDateTime();
        getTopAndMyRank_OK = true;

    }




    /// <summary>
    /// Fetches vote points and profile images for the given users, asking only for what is missing.
    /// Within ten minutes of the last success, an uncached user needs both, while a cached user
    /// with an empty image URL and bVisibleKaKao set needs only the image. After ten minutes every
    /// user is requested for both. When nothing is needed, no request is sent and the timestamp is
    /// not updated.
    /// </summary>
    public IEnumerator Coroutine_P_HALL_OF_HERO_VOTE_AND_IMG_INFO_R(long[] target_user_no)
    {

        List<long> nonHaveProfileList = new List<long>();
        List<long> nonHaveVoteCountList = new List<long>();

        //RankerInfo에 ID가 없으면 무조건 갱신해줘야된다.
        if (!IsNeedRefresh)
        {
            for (int i = 0; i < target_user_no.Length; ++i)
            {
                if (!m_CurrentTotalInfoList.ContainsKey(target_user_no[i]))
                {
                    nonHaveProfileList.Add(target_user_no[i]);
                    nonHaveVoteCountList.Add(target_user_no[i]);
                    continue;
                }
                // profileImageUrl is read with .Length, so cached entries are expected to hold a
                // non-null URL string.
                if (0 >= m_CurrentTotalInfoList[target_user_no[i]].profileImageUrl.Length
                     && true == m_CurrentTotalInfoList[target_user_no[i]].bVisibleKaKao)
                {
                    nonHaveProfileList.Add(target_user_no[i]);
                }
            }
        }
        else//그렇지 않을경우 다시 받아온다.
        {
            for (int i = 0; i < target_user_no.Length; ++i)
            {
                nonHaveProfileList.Add(target_user_no[i]);
                nonHaveVoteCountList.Add(target_user_no[i]);
            }
        }

        if (nonHaveProfileList.Count == 0 && nonHaveVoteCountList.Count == 0)
        {
            yield break;
        }



        var webFacade = new WebServiceFacade<Game>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        var arEncrypt = CryptoFacade.EncryptCallServiceEx<o_hall_of_hero_vote_and_img_info_r, i_hall_of_hero_vote_and_img_info_r, Game>(
            webFacade,
            webFacade.Service.P_HALL_OF_HERO_VOTE_AND_IMG_INFO_R,
            webFacade.Service.BeginSP_CALL_RAW_GAME,
            webFacade.Service.EndSP_CALL_RAW_GAME,
            new i_hall_of_hero_vote_and_img_info_r()
            {
                i_user_no = Player_Info.instance.User_no,
                i_user_list_vote = nonHaveVoteCountList.ToArray(),
                i_user_list_img = nonHaveProfileList.ToArray()
            });
        yield return arEncrypt.coroutine;
        o_hall_of_hero_vote_and_img_info_r output = arEncrypt.Value;

        if (output.o_result != 0)
        {
            switch (output.o_result)
            {

                default:
                    {
                        yield return RootScript.HandleLogicErrorWebService(output);
                    }
                    break;
            }
            yield break;
        }



        // Vote results for the player also update myVoteRankingInfo, which must already exist.
        // Every returned user is updated or added in m_CurrentTotalInfoList.
        RankerInfo rankingInfo = null;
        for (int i = 0; i < output.o_vote_infos.Length; ++i)
        {
            if (output.o_vote_infos != null)
            {

                if (output.o_vote_infos[i].user_no == Player_Info.instance.User_no)
                {
                    myVoteRankingInfo.user_no = Player_Info.instance.User_no;
                    myVoteRankingInfo.user_name = Player_Info.instance.NicName;
                    myVoteRankingInfo.user_RankingPoint = (int)output.o_vote_infos[i].score;
                }

                if (m_CurrentTotalInfoList.ContainsKey(output.o_vote_infos[i].user_no))
                {
                    m_CurrentTotalInfoList[output.o_vote_infos[i].user_no].user_VoteRankingPoint = output.o_vote_infos[i].score;
                }
                else
                {
                    rankingInfo = new RankerInfo();
                    rankingInfo.user_no = output.o_vote_infos[i].user_no;
                    rankingInfo.user_VoteRankingPoint = output.o_vote_infos[i].score;

                    m_CurrentTotalInfoList.Add(output.o_vote_infos[i].user_no, rankingInfo);
                }
            }
        }


        // Image results set bVisibleKaKao (img_visible == 1) and the URL, and download each
        // non-empty URL one after another. Each download is polled once per frame until it
        // finishes or reports an error, so the coroutine lasts as long as all downloads together.
        // Successful textures go into the thumbnail cache keyed by URL, and each WWW is disposed
        // whether or not the download succeeded.
        for (int i = 0; i < output.o_img_infos.Length; ++i)
        {
            if (output.o_img_infos != null)
            {

                if (m_CurrentTotalInfoList.ContainsKey(output.o_img_infos[i].user_no))
                {
                    m_CurrentTotalInfoList[output.o_img_infos[i].user_no].user_no = output.o_img_infos[i].user_no;
                    m_CurrentTotalInfoList[output.o_img_infos[i].user_no].bVisibleKaKao = (output.o_img_infos[i].img_visible == 1) ? true : false;
                    m_CurrentTotalInfoList[output.o_img_infos[i].user_no].profileImageUrl = output.o_img_infos[i].img_link_url;

                    if (!string.IsNullOrEmpty(output.o_img_infos[i].img_link_url) && 0 < output.o_img_infos[i].img_link_url.Length)
                    {
                        WWW www = new WWW(output.o_img_infos[i].img_link_url);
                        while (!www.isDone && string.IsNullOrEmpty(www.error))
                        {
                            yield return new WaitForEndOfFrame();
                        }
                        if (string.IsNullOrEmpty(www.error))
                        {
                            ThumNailManager.instance.InsertThumbNailList(output.o_img_infos[i].img_link_url, www.texture);
                        }
                        www.Dispose();
                        www = null;
                    }
                }
                else
                {
                    rankingInfo = new RankerInfo();
                    rankingInfo.user_no = output.o_img_infos[i].user_no;
                    rankingInfo.bVisibleKaKao = (output.o_img_infos[i].img_visible == 1) ? true : false;
                    rankingInfo.profileImageUrl = output.o_img_infos[i].img_link_url;

                    if (!string.IsNullOrEmpty(output.o_img_infos[i].img_link_url) && 0 < output.o_img_infos[i].img_link_url.Length)
                    {
                        WWW www = new WWW(output.o_img_infos[i].img_link_url);
                        while (!www.isDone && string.IsNullOrEmpty(www.error))
                        {
                            yield return new WaitForEndOfFrame();
                        }
                        if (string.IsNullOrEmpty(www.error))
                        {
                            ThumNailManager.instance.InsertThumbNailList(rankingInfo.profileImageUrl, www.texture);
                        }
                        www.Dispose();
                        www = null;
                    }
                    
                    m_CurrentTotalInfoList.Add(output.o_img_infos[i].user_no, rankingInfo);
                }
            }
        }
        
        // The ten-minute throttle restarts only after every download in this call has finished.
        m_LastRefreshTime = Player_Info.instance._serverDateTime.GetServerDateTime();
    }

    /// <summary>
    /// Serializes the player's party for a ranking type into m_SaveTeamDeck. TotalBattle uses the
    /// TotalBattleManager party, PvpLeague uses m_ArenaNetPartyList with list position as the slot,
    /// Arena and Wave use their party groups, and any other type uses the current party. Only slots
    /// 0 to 7 are written.
    /// </summary>
    public void SaveTeamDeck(RankingManager.eRankingType type)
    {
        Dictionary<Player_Info.ePartySlot, HeroInfo> sendList = null;

        if (type == RankingManager.eRankingType.TotalBattle)
            sendList = TotalBattleManager.instance.CurrentParty;
        else if (type == RankingManager.eRankingType.PvpLeague)
        {
            sendList = new Dictionary<Player_Info.ePartySlot, HeroInfo>();
            for (int i = 0; i < m_ArenaNetPartyList.Count; ++i)
            {
                sendList.Add((Player_Info.ePartySlot)i, m_ArenaNetPartyList[i]);
            }
        }
        else if (type == RankingManager.eRankingType.Arena)
        {
            sendList = Player_Info.instance.GetPartyList(Player_Info.ePartyGroup.eGroup_Arena);
        }
        else if (type == RankingManager.eRankingType.Wave)
        {
            sendList = Player_Info.instance.GetPartyList(Player_Info.ePartyGroup.eGroup_InfiniteWave);
        }
        else
            sendList = Player_Info.instance.CurrentPartyList;

        // Each occupied slot becomes "*slot|index|level|transcend|enchant|essence". For example,
        // slot 0 with hero 101, level 30, transcend 2, enchant 5 and essence 1 gives
        // "*0|101|30|2|5|1". The string therefore starts with '*', and ReadTeamDeck skips the
        // empty piece this produces.
        System.Text.StringBuilder str = new System.Text.StringBuilder();
        int num = 0;
        for (int i = 0; i < 8; ++i)
        {
            if (sendList.ContainsKey((Player_Info.ePartySlot)i))
            {
                str.Append('*');

                num = (int)i; str.Append(num.ToString());
                str.Append('|');
                str.Append(sendList[(Player_Info.ePartySlot)i].index.ToString());
                str.Append('|');
                str.Append(sendList[(Player_Info.ePartySlot)i].lv.ToString());
                str.Append('|');
                str.Append(sendList[(Player_Info.ePartySlot)i].transcend_Step.ToString());
                str.Append('|');
                str.Append(sendList[(Player_Info.ePartySlot)i].enchant_lv.ToString());
                str.Append('|');
                str.Append(sendList[(Player_Info.ePartySlot)i].EssenceStemp_Step.ToString());
            }
        }

        // Any earlier deck for the same type is replaced.
        if (m_SaveTeamDeck.ContainsKey(type))
        {
            m_SaveTeamDeck.Remove(type);
        }
        m_SaveTeamDeck.Add(type ,str.ToString());


    }

    /// <summary>
    /// Decodes a deck string in the SaveTeamDeck format for a user. Slots 0 to 2 go to the party
    /// list and higher slots go to the supporter list at slot minus 3. The lists start with 3 and 5
    /// null placeholders, and Insert shifts existing items instead of replacing them, so decoded
    /// slots sit among the placeholders.
    /// </summary>
    public void ReadTeamDeck(long user_no, string opt)
    {
        bReadFinish = false;
        Record_Hero_Info rcHero = null;
        HeroInfo heroInfo = null;
        TeamPartySlotInfo tPSInfo = null;
        List<TeamPartySlotInfo> tPSList = new List<TeamPartySlotInfo>(new TeamPartySlotInfo[3]);
        List<TeamPartySlotInfo> tSSList = new List<TeamPartySlotInfo>(new TeamPartySlotInfo[5]);
        UserTeamInfo uTInfo = new UserTeamInfo();

        int potCounter = 0;
        string[] settingString = opt.Split(new char[] { '*' });
        for (int i = 0; i < settingString.Length; ++i)
        {
            string[] charSetting = settingString[i].Split(new char[] { '|' });
            // The empty piece before the leading '*' is skipped here.
            if (0 >= settingString[i].Length)
                continue;

            // Hero Info
            heroInfo = new HeroInfo();

            // index
            if (charSetting[0] != null)
            {
                potCounter = int.Parse(charSetting[0]);
                if (charSetting[1] != null)
                {
                    int heroindex = int.Parse(charSetting[1]);
                    rcHero = GameDatabase.FindRecord("Table_Hero_Info", heroindex) as Record_Hero_Info;
                    // When no hero record matches the index, the blank HeroInfo is still placed in
                    // the slot below.
                    if (rcHero != null)
                    {
                        heroInfo.Refresh();
                        heroInfo.recordHeroInfo = rcHero;
                        heroInfo.char_no = potCounter;
                        heroInfo.index = heroindex;

                        if (charSetting[2] != null)
                            heroInfo.lv = int.Parse(charSetting[2]);
                        else
                            heroInfo.lv = 1;

                        if (charSetting[3] != null)
                        {
                            heroInfo.transcend_Step = int.Parse(charSetting[3]);
                            // UpdateTranscend runs after the transcend step is set, and
                            // CreateFormula runs after the essence step, so both see the decoded
                            // values.
                            heroInfo.UpdateTranscend(false);
                        }
                        else
                        {
                            heroInfo.transcend_Step = 0;
                            heroInfo.UpdateTranscend(false);
                        }

                        if (charSetting[4] != null)
                            heroInfo.enchant_lv = int.Parse(charSetting[4]);
                        else
                            heroInfo.enchant_lv = 0;

                        if (charSetting[5] != null)
                        {
                            heroInfo.EssenceStemp_Step = int.Parse(charSetting[5]);
                            heroInfo.CreateFormula();
                        }
                        else
                        {
                            heroInfo.EssenceStemp_Step = 0;
                            heroInfo.CreateFormula();
                        }
                    }
                }

                // TeamPartySlotInfo
                if (potCounter <= 2)
                {
                    tPSInfo = new TeamPartySlotInfo();
                    tPSInfo.heroInfo = heroInfo;
                    tPSInfo.IsEmpty = false;
                    tPSList.Insert(potCounter, tPSInfo);
                }
                else
                {
                    tPSInfo = new TeamPartySlotInfo();
                    tPSInfo.heroInfo = heroInfo;
                    tPSInfo.IsEmpty = false;
                    tSSList.Insert(potCounter-3, tPSInfo);
                }
            }
        }

        // For a known user only the two lists are replaced, leaving other UserTeamInfo fields as
        // they were.
        if (m_UserTeamInfo.ContainsKey(user_no))
        {
            m_UserTeamInfo[user_no].partySlotInfoList = tPSList;
            m_UserTeamInfo[user_no].supportersSlotInfoList = tSSList;
        }
        else
        {
            uTInfo.partySlotInfoList = tPSList;
            uTInfo.supportersSlotInfoList = tSSList;
            m_UserTeamInfo.Add(user_no, uTInfo);
        }

        // Set only when parsing reaches the end; the party-info read treats false as no party.
        bReadFinish = true;
    }

    /// <summary>
    /// Decodes a flat '|' separated record. The first two fields are skipped, then five fields are
    /// read per hero (index, level, transcend, enchant, essence) until the fields run out or a
    /// field starts with '-'. For example, "a|b|101|30|2|5|1|-" yields one hero with index 101 and
    /// level 30. Heroes are built through Player_Info.CreateHero and stored in party order; only
    /// the party list is written.
    /// </summary>
    public void ReadTeamDeckArena(long user_no, string opt)
    {
        List<TeamPartySlotInfo> tPSList = new List<TeamPartySlotInfo>(new TeamPartySlotInfo[3]);
        List<TeamPartySlotInfo> tSSList = new List<TeamPartySlotInfo>(new TeamPartySlotInfo[5]);
        UserTeamInfo uTInfo = new UserTeamInfo();
        TeamPartySlotInfo tPSInfo = null;

        string[] tmpSarry = opt.Split(new char[] { '|' });
        SortedList<int, HeroInfo> sortIndex = new SortedList<int, HeroInfo>();
        CreateHeroDesc heroDesc = new CreateHeroDesc();
        int i = 2;
        int j =0;
        while (true)
        {
            if (tmpSarry.Length <= i) break;

            if (tmpSarry[i].ToString().Substring(0, 1).Equals("-") ) break;

            heroDesc.Clear();
            // Each decoded hero is given character number 0; the essence step is set on the
            // created hero afterwards because CreateHeroDesc is not given it here.
            heroDesc.char_no = 0;
            heroDesc.char_index = int.Parse( tmpSarry[i++].ToString());
            heroDesc.char_level = int.Parse( tmpSarry[i++].ToString());
            heroDesc.transcend_Step = byte.Parse( tmpSarry[i++].ToString());
            heroDesc.enchant_lv = byte.Parse( tmpSarry[i++].ToString());
           
            HeroInfo heroInfo = Player_Info.instance.CreateHero( heroDesc );

            heroInfo.EssenceStemp_Step = int.Parse( tmpSarry[i++].ToString());
            
            // TeamPartySlotInfo

            tPSInfo = new TeamPartySlotInfo();
            tPSInfo.heroInfo = heroInfo;
            tPSInfo.IsEmpty = false;
            tPSList.Insert(j, tPSInfo);
            j++;
        }

        if (m_UserTeamInfo.ContainsKey(user_no))
        {
            m_UserTeamInfo[user_no].partySlotInfoList = tPSList;
        }
        else
        {
            uTInfo.partySlotInfoList = tPSList;
            m_UserTeamInfo.Add(user_no, uTInfo);
        }
    }

    /// <summary>
    /// Uploads the deck saved by SaveTeamDeck for a ranking type. Types without a case send
    /// hall_type 0 (eNone). The coroutine stops silently when no deck was saved for that type, and
    /// nothing local changes afterwards.
    /// </summary>
    public IEnumerator Coroutine_P_HALL_OF_HERO_PARTY_INFO_U(RankingManager.eRankingType type)
    {
        byte rankTypeSendServer = (byte)eVoteType.eNone;

        switch (type)
        {
            case RankingManager.eRankingType.TimeAttack:
                {
                    // 최상위 30등이하들의 데이터는 보낼필요가없음.
                    if (30 < RankingManager.instance.MyRankingInfo_TimeAttack.user_Ranking)
                        yield break;


                    rankTypeSendServer = (byte)eVoteType.eTimeAttack;
                } break;
            case RankingManager.eRankingType.TotalBattle:
                {
                    // 최상위 30등이하들의 데이터는 보낼필요가없음.
                    if (30 < TotalBattleManager.instance.SeasonMyRankingInfo.user_Ranking)
                        yield break;

                    rankTypeSendServer = (byte)eVoteType.eTotalBattle;
                } break;
            case RankingManager.eRankingType.Arena:
                {
                    // 최상위 30등이하들의 데이터는 보낼필요가없음.
                    if (30 < RankingManager.instance.MyRankingInfo_Arena.user_Ranking)
                        yield break;

                    rankTypeSendServer = (byte)eVoteType.eArena;
                } break;
            case RankingManager.eRankingType.PvpLeague:
                {
                    // 최상위 30등이하들의 데이터는 보낼필요가없음.
                    if( 30 < RankingManager.instance.MyRankingInfo_PvpLeague.user_Ranking)
                        yield break;

                    rankTypeSendServer = (byte)eVoteType.ePvpLeague;
                } break;
            case RankingManager.eRankingType.Wave:
                {
                    // 최상위 30등이하들의 데이터는 보낼필요가없음.
                    if( 30 < RankingManager.instance.MyRankingInfo_Wave.user_Ranking)
                        yield break;

                    rankTypeSendServer = (byte)eVoteType.eWave;
                } break;


        }
        // SaveTeamDeck must have run for this type earlier; otherwise nothing is sent.
        string strTeamDeck = string.Empty;
        if (m_SaveTeamDeck.ContainsKey(type))
        {
            strTeamDeck = m_SaveTeamDeck[type];
        }
        else yield break;



        var webFacade = new WebServiceFacade<Game>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        var arEncrypt = CryptoFacade.EncryptCallServiceEx<o_hall_of_hero_party_info_u, i_hall_of_hero_party_info_u, Game>(
            webFacade,
            webFacade.Service.P_HALL_OF_HERO_PARTY_INFO_U,
            webFacade.Service.BeginSP_CALL_RAW_GAME,
            webFacade.Service.EndSP_CALL_RAW_GAME,
            new i_hall_of_hero_party_info_u()
            {
                i_user_no = Player_Info.instance.User_no,
                i_hall_type = rankTypeSendServer,
                i_party_info = strTeamDeck
            });
        yield return arEncrypt.coroutine;
        o_hall_of_hero_party_info_u output = arEncrypt.Value;

        if (output.o_result != 0)
        {
            switch (output.o_result)
            {
                default:
                    {
                        yield return RootScript.HandleLogicErrorWebService( output );
                    }
                    break;
            }
            yield break;
        }
    }
    


    /// <summary>
    /// Fetches another user's deck for a category, decodes it with ReadTeamDeck, and opens the
    /// party panel. The target is expected to be in CurrentTotalInfoList already, since its indexer
    /// throws for a missing key. The profile image URL is passed only when that entry's
    /// bVisibleKaKao is set.
    /// </summary>
    public IEnumerator Coroutine_P_HALL_OF_HERO_PARTY_INFO_R(UserRankingInfo_Total userRankingInfo, eVoteType eRType)
    {
        var webFacade = new WebServiceFacade<Game>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        var arEncrypt = CryptoFacade.EncryptCallServiceEx<o_hall_of_hero_party_info_r, i_hall_of_hero_party_info_r, Game>(
            webFacade,
            webFacade.Service.P_HALL_OF_HERO_PARTY_INFO_R,
            webFacade.Service.BeginSP_CALL_RAW_GAME,
            webFacade.Service.EndSP_CALL_RAW_GAME,
            new i_hall_of_hero_party_info_r()
            {
                i_user_no = Player_Info.instance.User_no,
                i_target_user_no = userRankingInfo.user_no,
                i_hall_type = VoteTypeChangeToByte( eRType )
            });
        yield return arEncrypt.coroutine;
        o_hall_of_hero_party_info_r output = arEncrypt.Value;

        if (output.o_result != 0)
        {
            switch (output.o_result)
            {
                default:
                    {
                        yield return RootScript.HandleLogicErrorWebService(output);
                    }
                    break;
            }
            yield break;
        }

        // A missing deck shows the same message as a failed decode and opens no panel.
        if (output.o_party_info == null)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("HallOfHeroes.None.Have.TeamParty", null);
            yield break;
        }
        
        ReadTeamDeck(userRankingInfo.user_no, output.o_party_info);




        // bReadFinish comes from the ReadTeamDeck call just above; false means decoding did not
        // finish.
        if (!bReadFinish)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("HallOfHeroes.None.Have.TeamParty", null);
            yield break;
        }




        if (CurrentTotalInfoList[userRankingInfo.user_no].bVisibleKaKao)
            PanelRoot.Show<UIPanel_UserPartyInfo>().UpdateInfo(
                userRankingInfo.user_no, userRankingInfo.user_lv, userRankingInfo.user_name, CurrentTotalInfoList[userRankingInfo.user_no].profileImageUrl);
        else
            PanelRoot.Show<UIPanel_UserPartyInfo>().UpdateInfo(
                userRankingInfo.user_no, userRankingInfo.user_lv, userRankingInfo.user_name, string.Empty);

    }
}
