/*
 * Holds the client's guild state in a lazily created singleton: the player's own guild, visited,
 * searched and enemy guilds, member and applicant lists, guild buffs, siege castle pages and shop
 * data. Initialize resets most of this state and rebuilds the skill tree from the clan
 * configuration table. The read and refresh coroutines then run server requests through RootScript
 * one after another, each awaited before the next, and those requests fill these fields.
 * UpdateSkillTreeInfo and the Find helpers match the active buff list against that tree by buff
 * type and value. Two timestamp throttles limit how often recommended-guild and clear-info
 * requests are allowed.
 */
using UnityEngine;
using GameKernel;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;

public partial class GuildManager
{
	/// <summary>
	/// Interval in seconds that CheckRecommandGuildRefresh waits before it allows another
	/// recommended-guild request.
	/// </summary>
	private const int refreshSendedSecond = 600;	//10분
    /// <summary>
    /// Interval in seconds that CheckClearInfoRefresh waits before it allows another clear-info
    /// request.
    /// </summary>
    private const int refreshSendedSecond_clearInfo = 60;							//60
	
    private static GuildManager _instance;
    public static readonly byte GUILD_GIANTBOSS_GROUP_NO = 104;
    /// <summary>
    /// The getter only constructs the object and discards the result, because the constructor
    /// stores itself in _instance. Constructing another GuildManager anywhere else replaces the
    /// instance that every caller sees.
    /// </summary>
    public static GuildManager instance
    {
        get
        {
            if(_instance == null)
            {
                new GuildManager();
            }
            return _instance;
        }
    }

	private GulilBaseInfo	m_guildBaseInfo = new GulilBaseInfo();
    public GulilBaseInfo guildBaseInfo {get {return m_guildBaseInfo;}}
    
	private GuildInfo	m_MyGuildInfo = new GuildInfo();
    private GuildInfo	m_VisitGuildInfo = new GuildInfo();
    private GuildInfo	m_SearchGuildInfo = new GuildInfo();
    /// <summary>
    /// Null until a search result sets it, and Initialize puts it back to null.
    /// </summary>
    private RecommendGuildInfo	m_SearchRecommendGuildInfo = null;
    private GuildInfo	m_EnemyGuildInfo = new GuildInfo();
    
    private List<RecommendGuildInfo>	m_RecommendGuildInfoList = new List<RecommendGuildInfo>();
    private List<GuildUserinfo>	m_ApplicationUserinfoList = new List<GuildUserinfo>();
    private List<GuildUserinfo> m_GuildUserinfoList = new List<GuildUserinfo>();
    private List<GuildUserinfo> m_VisitGuildUserinfoList = new List<GuildUserinfo>();
	
	private List<GuildSkill_TreeInfo> m_guildSkillTreeInfo = new List<GuildSkill_TreeInfo>();
    
	private Dictionary<int, GuildDunseon_Clearinfo> m_guildDunseonClearinfo = new Dictionary<int, GuildDunseon_Clearinfo>();
	
    private GuildGiantBossInfo m_GuildGiantBossInfo = new GuildGiantBossInfo();
    private List<GuildShopPurchaseRequestInfo> m_GuildShopPurchaseRequestInfo = new List<GuildShopPurchaseRequestInfo >();
    /// <summary>
    /// Together with MyGuildShopRequestShopIndex this marks a pending shop request.
    /// IsGuiildShopRequest reports one only when this is non-empty and the index is non-zero.
    /// </summary>
    public string MyGuildShopRequestShopType = string.Empty;
    public int MyGuildShopRequestShopIndex = 0;

	/// <summary>
	/// Siege castle lists cached per page number. FindOccupyCastleInfo reads slots 0 through 9 of
	/// each array, so every stored array needs at least ten elements, and null slots are allowed.
	/// </summary>
	private Dictionary<int , Guild_CastleInfo[]> m_OccupyCastle = new Dictionary<int,Guild_CastleInfo[]>();
	
	private Guild_SiegeBattleInfo	m_GuildSiegeBattleInfo = new Guild_SiegeBattleInfo();
	
	/// <summary>
	/// DateTime.MinValue means no request has been made yet, so the first throttle check always
	/// passes and records the current time.
	/// </summary>
	private DateTime	recommandRefreshTime = DateTime.MinValue;
	private DateTime	clearInfoRefreshTime = DateTime.MinValue;
    
    private bool		serverReadOK = false;
	private int			errorCode = 0;
	private bool		waiting = false;
	
	public DateTime		ByButtonRefreshTime = DateTime.MinValue;	//최근 수동 갱신 시간
	public int			ByButtonRefreshMinute = 15;
    
    private bool m_ShowGuildShopOpen = false;
    
    private bool m_CLAN_TOWER_START_OK = false;
	public GuildBattleInfo guildBattleInfo = new GuildBattleInfo();
	private bool m_CLAN_SIEGE_START_OK = false;
    public o_clan_boss_end clan_boss_end = null;

    /// <summary>
    /// Storing the new object in _instance is what makes the lazy getter work.
    /// </summary>
    public GuildManager()
    {
        _instance = this;
    }
	
	public GuildInfo MyGuildInfo {get {return m_MyGuildInfo;}}
    public GuildInfo VisitGuildInfo { get { return m_VisitGuildInfo; } }
    public GuildInfo SearchGuildInfo { get { return m_SearchGuildInfo; } }
    public GuildInfo EnemyGuildInfo { get { return m_EnemyGuildInfo; } }

    public List<RecommendGuildInfo> RecommendGuildInfoList { get { return m_RecommendGuildInfoList; } }
    public RecommendGuildInfo SearchRecommendGuildInfo { get { return m_SearchRecommendGuildInfo; } }
	public List<GuildUserinfo>	ApplicationUserinfoList {get {return m_ApplicationUserinfoList;}}
	public List<GuildUserinfo>	GuildUserinfoList {get {return m_GuildUserinfoList;}}
	public List<GuildUserinfo>	VisitGuildUserinfoList {get {return m_VisitGuildUserinfoList;}}
	public List<GuildSkill_TreeInfo> GuildSkillTreeInfo { get { return m_guildSkillTreeInfo; } }
    public Dictionary<int, GuildDunseon_Clearinfo> GuildDunseonClearinfo { get { return m_guildDunseonClearinfo; } }
    public GuildGiantBossInfo GuildGiantBossInfo { get { return m_GuildGiantBossInfo; } }
    public List<GuildShopPurchaseRequestInfo> GuildShopPurchaseRequestInfo { get { return m_GuildShopPurchaseRequestInfo; } }
     /// <summary>
     /// Example: shop type "A" with index 0 returns false, because both fields must be set.
     /// </summary>
     public bool IsGuiildShopRequest
    {
         get {
             if (MyGuildShopRequestShopType != string.Empty && MyGuildShopRequestShopIndex != 0)
             {
                 return true;
             }
             return false;
         }
    }


    /// <summary>
    /// The first list stored for a page wins. A later insert for the same page is ignored silently,
    /// so the cache can only be replaced through Clear_SiegePageInfo.
    /// </summary>
    public void	InsertOccupyCastleInfo(int i_iPage , Guild_CastleInfo[] i_CastleList )
    {
		if( m_OccupyCastle.ContainsKey(i_iPage) ) return ;
		m_OccupyCastle.Add(i_iPage , i_CastleList );
		return;
    }
	/// <summary>
	/// Returns the castle on the cached page whose iIndex equals i_iCastleNo, and skips null slots.
	/// It returns null when the page was never loaded or no slot matches.
	/// </summary>
	public Guild_CastleInfo	FindOccupyCastleInfo(int i_iPage , int i_iCastleNo )
    {
		if(m_OccupyCastle.ContainsKey(i_iPage))
		{
			for(int i = 0 ; i < 10 ; i++)
			{
				if(m_OccupyCastle[i_iPage][i] == null)
				{
                    continue;
				}
				if(i_iCastleNo == m_OccupyCastle[i_iPage][i].iIndex )
				{
					return m_OccupyCastle[i_iPage][i];
				}
				
			}
			
		}
        return null;
    }
	/// <summary>
	/// Callers can use this to avoid requesting a page that is already cached.
	/// </summary>
	public bool	IsLoadPage(int i_iPage)
	{
		if(m_OccupyCastle.ContainsKey(i_iPage))
		{
			return true ;
		}
		return false;
	}
    /// <summary>
    /// Empties every cached page, so IsLoadPage returns false for all pages until they are inserted
    /// again.
    /// </summary>
    public void Clear_SiegePageInfo(){
		m_OccupyCastle.Clear();
    }

	public Guild_SiegeBattleInfo	GuildSiegeBattleInfo { get { return m_GuildSiegeBattleInfo; } set{m_GuildSiegeBattleInfo = value; } }

	public bool	ServerReadOK	{ get { return serverReadOK; } }
	public int	ErrorCode		{ get { return errorCode; } }


    /// <summary>
    /// Resets throttles, error code, guild data, lists, board items, shop cache and battle info,
    /// and flags the guild battle data to be read again. The skill tree is rebuilt last, from the
    /// table. The method always returns true.
    /// </summary>
    public bool Initialize()
	{
        recommandRefreshTime = DateTime.MinValue;
        clearInfoRefreshTime = DateTime.MinValue;

		errorCode = 0;

		m_guildBaseInfo.Clear();
		
		m_MyGuildInfo.Clear();
		m_VisitGuildInfo.Clear();
		m_SearchGuildInfo.Clear();
		
		m_RecommendGuildInfoList.Clear();
		m_SearchRecommendGuildInfo = null;

		m_GuildUserinfoList.Clear();
		m_VisitGuildUserinfoList.Clear();

		m_ApplicationUserinfoList.Clear();

        m_guildDunseonClearinfo.Clear(); 

		m_guildSkillTreeInfo.Clear();

		m_SearchGuildInfo.Clear();

        m_CLAN_TOWER_START_OK = false;

        m_GuildBoardItem.Clear();

        last_refresh_time_guild_shop = DateTime.MinValue;

        _clan_shop_arrange_list.Clear();
        guildBattleInfo.Clear();
        NeedGuildBattleRead = true;
		LoadSkillTreeInfo();

		return true;
	}
    
    public void Release()
	{
	}
    /// <summary>
    /// Counts only the buffs whose IsActive reports true. Expired entries that RefreshGuildBuffList
    /// has not yet removed are still in the list but are not counted.
    /// </summary>
    public int GetActiveGuildBuffCount()
    {
        if (m_MyGuildInfo == null)
        {
            return 0;
        }

        int Count = 0;
        foreach (BuffInfo Info in m_MyGuildInfo.guild_BuffList)
        {
            if (Info.IsActive())
            {
                ++Count;    
            }
        }
        return Count;
    }

    /// <summary>
    /// Removes timed-out buffs in place. The index advances only when nothing was removed, because
    /// RemoveAt shifts the later items down. Example: for [expired, expired, live], i stays 0 for
    /// two removals and then moves past the live buff.
    /// </summary>
    public void RefreshGuildBuffList()
    {
        if (m_MyGuildInfo == null)
        {
            return;
        }
        int i = 0;
        while(i < m_MyGuildInfo.guild_BuffList.Count)
        {
            if (m_MyGuildInfo.guild_BuffList[i].IsTimeOut() == true)
            {
                m_MyGuildInfo.guild_BuffList.RemoveAt(i);
            }
            else
            {
                ++i;
            }
        }
    }
    /// <summary>
    /// Returns null when the index is past the end of the list or the slot holds null, otherwise
    /// the buff at that position.
    /// </summary>
    public BuffInfo GetGuildBuffInfo(int i_index)
    {
        if (m_MyGuildInfo == null)
        {
            return null;
        }

        if (i_index >= m_MyGuildInfo.guild_BuffList.Count)
        {
            return null;
        }
        if (m_MyGuildInfo.guild_BuffList[i_index] == null)
        {
            return null;
        }
        return m_MyGuildInfo.guild_BuffList[i_index];
    }
    
    /// <summary>
    /// Builds one tree entry per Clan_Grade in record 1 of Table_ClanConfiguration, with one buff
    /// entry per Clan_Buff of that grade. Every level and buff starts locked, unselected, unused
    /// and with zero counts. If the record is missing, the tree stays empty.
    /// </summary>
    private void LoadSkillTreeInfo()
    {
        m_guildSkillTreeInfo.Clear();
        GuildSkill_TreeInfo guildSkillTreeInfo = null;
        GuildSkill_Tree_BuffInfo guildSkillTreeBuffInfo = null;

        Record_ClanConfiguration record = GameKernel.GameDatabase.FindRecord("Table_ClanConfiguration", 1) as Record_ClanConfiguration;
        if (record != null)
        {
            foreach (Clan_Grade grade in record.Grade)
            {
                guildSkillTreeInfo = new GuildSkill_TreeInfo();
                guildSkillTreeInfo.SkillLv = (int)grade.Index;

                guildSkillTreeInfo.IsLock = true;      // 블럭된 아이템으로 표기 기본적으로 2 레벨 부터 표기되어 야 하므로 
                foreach (Clan_Buff clanBuff in grade.BuffList)
                {
                    guildSkillTreeBuffInfo = new GuildSkill_Tree_BuffInfo();
                    guildSkillTreeBuffInfo.BuffSkill = clanBuff;
                    guildSkillTreeBuffInfo.SkillLv = (int)grade.Index;
                    guildSkillTreeBuffInfo.IsLock = true;
                    guildSkillTreeBuffInfo.IsSelected = false;
                    guildSkillTreeBuffInfo.IsUsed = false;
                    guildSkillTreeBuffInfo.purchaseCount = 0;
                    guildSkillTreeBuffInfo.buyCount = 0;

                    guildSkillTreeInfo.SkillList.Add(guildSkillTreeBuffInfo);
                }
                m_guildSkillTreeInfo.Add(guildSkillTreeInfo);
            }
        }
    }

    /// <summary>
    /// Recomputes lock and usage state from the guild level and its active buffs. Levels above the
    /// guild level are locked and fully reset. On unlocked levels each buff is reset and then
    /// locked only when its table Index exceeds the GuildSkillMax console value. A buff counts as
    /// used when an active guild buff has the same type and buff_value_1 equal to its BuffValue.
    /// </summary>
    public void UpdateSkillTreeInfo()
    {
        int guildSkillMax = (int)ConsoleValue.Find("GuildSkillMax");
        foreach (GuildSkill_TreeInfo skillTreeInfo in m_guildSkillTreeInfo)
        {
            // Example: with guild Lv 3, the grade with SkillLv 4 takes this branch, and the grade
            // with SkillLv 3 takes the unlocked branch.
            if (m_MyGuildInfo.Lv < skillTreeInfo.SkillLv)
            {
                skillTreeInfo.IsLock = true;
                foreach (GuildSkill_Tree_BuffInfo skillList in skillTreeInfo.SkillList)
                {
                    skillList.IsLock = true;
                    skillList.IsUsed = false;
                    skillList.IsSelected = false;
                    skillList.purchaseCount = 0;
                    skillList.buyCount = 0;
                }
                continue;
            }
            else
            {
                skillTreeInfo.IsLock = false;
                foreach (GuildSkill_Tree_BuffInfo skillList in skillTreeInfo.SkillList)
                {
                    skillList.IsSelected = false;
                    skillList.IsUsed = false;
                    skillList.purchaseCount = 0;
                    skillList.buyCount = 0;
                    if (guildSkillMax < (int)skillList.BuffSkill.Index)
                    {
                        skillList.IsLock = true;
                    }
                    else 
                    {
                        skillList.IsLock = false;
                    }


                    foreach (BuffInfo guildBuff in m_MyGuildInfo.guild_BuffList)
                    {
                        int guildBuffType = (int)guildBuff.buff_type;
                        int skillBuffType = (int)skillList.BuffSkill.Type;
                        type_param_integer buffValue = skillList.BuffSkill.BuffValue;
                        if (guildBuffType == skillBuffType && guildBuff.buff_value_1 == (int)buffValue)
                        {
                            skillList.IsUsed = true;
                            TimeSpan timeDiff = guildBuff.expire_time - DateTime.Now;
                            // TotalHours is truncated to whole hours before the division. Example:
                            // 50.7 hours left with a 24-hour period gives 50 / 24 = 2, so
                            // purchaseCount becomes 3.
                            int quotient = (int)timeDiff.TotalHours / (int)skillList.BuffSkill.Period;
                            skillList.purchaseCount = (byte)(quotient + 1);
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Linear search of the loaded member list by user number, and returns null when no member
    /// matches.
    /// </summary>
    public GuildUserinfo FindGuildUser(Int64 i_user_no)
    {
        if (m_GuildUserinfoList == null)
        {
            return null;
        }
        for (int i = 0; i < m_GuildUserinfoList.Count; i++)
        {
            if (m_GuildUserinfoList[i].user_no == i_user_no)
            {
                return m_GuildUserinfoList[i];
            }
        }
        return null;
    }
    /// <summary>
    /// Finds the current player's own entry by matching Player_Info's user number against the
    /// member list.
    /// </summary>
    public GuildUserinfo FindGuildUser_Owner()
    {
        if (m_GuildUserinfoList == null)
        {
            return null;
        }
        for (int i = 0; i < m_GuildUserinfoList.Count; i++)
        {
            if (m_GuildUserinfoList[i].user_no == Player_Info.instance.User_no)
            {
                return m_GuildUserinfoList[i];
            }
        }
        return null;
    }
    /// <summary>
    /// Returns the first member flagged as guild master, or null if the list has none.
    /// </summary>
    public GuildUserinfo FindGuildMaster()
    {
        if (m_GuildUserinfoList == null)
        {
            return null;
        }
        for (int i = 0; i < m_GuildUserinfoList.Count; i++)
        {
            if (m_GuildUserinfoList[i].IsGuildMaster)
            {
                return m_GuildUserinfoList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Resets each member's giant-boss data, for example before fresh participation data is loaded.
    /// </summary>
    public void ClearGuildGiantBossClannerInfo()
    {
        foreach (GuildUserinfo Info in m_GuildUserinfoList)
        {
            Info.guildGiantBossClannerInfo.Clear();
        }
    }
    /// <summary>
    /// Collects the members who took part and sorts them with GuildUserComparer_GiantBossDamage. It
    /// then writes competition-style ranks into each member's info: equal damage shares a rank, and
    /// the next distinct value takes its list position. Example: damages 500, 500, 300 get ranks 1,
    /// 1, 3.
    /// </summary>
    public List<GuildUserinfo> GetGuildGiantBossClannerInfoList()
    {
        List<GuildUserinfo> guildGiantBossClannerInfoList = new List<GuildUserinfo>();
        foreach(GuildUserinfo Info in m_GuildUserinfoList)
        {
            if (Info.guildGiantBossClannerInfo.IsParticipate == true)
            {
                guildGiantBossClannerInfoList.Add(Info);
            }
        }
        guildGiantBossClannerInfoList.Sort(new GuildUserComparer_GiantBossDamage());
        int PreDamageAmount = 0;
        UInt16 PreRanking = 0 ;
        for (int i = 0; i < guildGiantBossClannerInfoList.Count; ++i)
        {
            if( PreDamageAmount == guildGiantBossClannerInfoList[i].guildGiantBossClannerInfo.DamageAmount )
            {
                // PreDamageAmount starts at 0, so a first entry with zero damage lands here. This
                // branch gives that entry rank 1 instead of the initial PreRanking of 0.
                if (i == 0)
                {
                    guildGiantBossClannerInfoList[i].guildGiantBossClannerInfo.Ranking = 1;
                    PreRanking = 1;
                }
                else
                {
                    guildGiantBossClannerInfoList[i].guildGiantBossClannerInfo.Ranking = PreRanking;
                }
            }
            else
            {
                guildGiantBossClannerInfoList[i].guildGiantBossClannerInfo.Ranking = (UInt16)(i + 1);
                PreRanking = guildGiantBossClannerInfoList[i].guildGiantBossClannerInfo.Ranking;
                PreDamageAmount = guildGiantBossClannerInfoList[i].guildGiantBossClannerInfo.DamageAmount;
            }
        }
        return guildGiantBossClannerInfoList;
    }
    /// <summary>
    /// Returns the SkillIndex of the first tree buff whose type and BuffValue match, scanning level
    /// by level. It returns 0 when none matches.
    /// </summary>
    public int FindGuildBuffIndex(BuffInfo.FunctionType i_Type, int i_Value)
    {
        foreach(GuildSkill_TreeInfo skillTreeInfo in m_guildSkillTreeInfo)
        {
            foreach(GuildSkill_Tree_BuffInfo skillList in skillTreeInfo.SkillList)
            {
                int guildBuffType = (int)i_Type;
                int skillBuffType = (int)skillList.BuffSkill.Type;
                type_param_integer buffValue = skillList.BuffSkill.BuffValue;
                if( guildBuffType == skillBuffType && i_Value == (int)buffValue )
                {
                    return (int)skillList.BuffSkill.SkillIndex ;
                }
            }
        }
        return 0;
    }
    /// <summary>
    /// Same type-and-value match as FindGuildBuffIndex, but returns the tree level of the matched
    /// buff, or 0 when none matches.
    /// </summary>
    public int FindGuildBuffLevel(BuffInfo.FunctionType i_Type, int i_Value)
    {
        foreach (GuildSkill_TreeInfo skillTreeInfo in m_guildSkillTreeInfo)
        {
            foreach (GuildSkill_Tree_BuffInfo skillList in skillTreeInfo.SkillList)
            {
                int guildBuffType = (int)i_Type;
                int skillBuffType = (int)skillList.BuffSkill.Type;
                type_param_integer buffValue = skillList.BuffSkill.BuffValue;
                if (guildBuffType == skillBuffType && i_Value == (int)buffValue)
                {
                    return skillList.SkillLv;
                }
            }
        }
        return 0;
    }

    /// <summary>
    /// Only these four buff types have a guild icon, and any other type gets an empty string.
    /// </summary>
    public string FindGuildBuffSpriteName(BuffInfo.FunctionType i_Type)
    {
        BuffInfo.FunctionType functionType = i_Type;
        switch (functionType){
            case BuffInfo.FunctionType.ExpPotion:
                return "icon_buff_exp_guild";
            case BuffInfo.FunctionType.GoldPotion:
                return "icon_buff_gold_guild";
            case BuffInfo.FunctionType.HonorPotion:
                return "icon_buff_honor_guild";
            case BuffInfo.FunctionType.StaminaChargePotion:
                return "icon_buff_s_guild";
        }
        return string.Empty;
    }

    /// <summary>
    /// Returns the description key of the first tree buff that matches type and value, or an empty
    /// string when none matches.
    /// </summary>
    public string FindGuildBuffDescKey(BuffInfo.FunctionType i_Type, int i_Value)
    {
        foreach (GuildSkill_TreeInfo skillTreeInfo in m_guildSkillTreeInfo)
        {
            foreach (GuildSkill_Tree_BuffInfo skillList in skillTreeInfo.SkillList)
            {
                int guildBuffType = (int)i_Type;
                int skillBuffType = (int)skillList.BuffSkill.Type;
                type_param_integer buffValue = skillList.BuffSkill.BuffValue;
                if (guildBuffType == skillBuffType && i_Value == (int)buffValue)
                {
                    return skillList.BuffSkill.DescKey;
                }
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// Looks up by table SkillIndex rather than by type and value.
    /// </summary>
    public string FindGuildBuffDescKeyBySkillIndex(int skillIndex)
    {
        foreach (GuildSkill_TreeInfo skillTreeInfo in m_guildSkillTreeInfo)
        {
            foreach (GuildSkill_Tree_BuffInfo skillList in skillTreeInfo.SkillList)
            {
                if ((int)skillList.BuffSkill.SkillIndex == skillIndex)
                {
                    return skillList.BuffSkill.DescKey;
                }
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// Here skill_index is a position in the level's SkillList, not the table SkillIndex. The first
    /// entry whose level matches decides the result, so an out-of-range position returns null
    /// without checking any other entry.
    /// </summary>
    public GuildSkill_Tree_BuffInfo FindSkillTreeBuffTableData(int skill_level, int skill_index)
    {
        foreach (GuildSkill_TreeInfo skillTreeInfo in m_guildSkillTreeInfo)
        {
            if (skillTreeInfo.SkillLv != skill_level) continue;

            if (skill_index < 0 || skill_index >= skillTreeInfo.SkillList.Count) return null;

            return skillTreeInfo.SkillList[skill_index];
        }

        return null;
    }

    /// <summary>
    /// Returns true and restamps the time when a request may be sent, otherwise false. Example:
    /// last stamp 12:00:00, a call at 12:09:59 returns false, and a call at 12:10:00 returns true,
    /// because the stamp plus 600 seconds is then not later than now.
    /// </summary>
    public bool CheckRecommandGuildRefresh()
    {
        if (recommandRefreshTime == DateTime.MinValue)
        {
            recommandRefreshTime = DateTime.Now;
            return true;
        }
        if (recommandRefreshTime.AddSeconds(refreshSendedSecond) > DateTime.Now)
        {
            return false;
        }
        recommandRefreshTime = DateTime.Now;
        return true;
    }
    
    /// <summary>
    /// Same throttle as CheckRecommandGuildRefresh with a 60-second interval. Every call that
    /// returns true resets the window.
    /// </summary>
    public bool CheckClearInfoRefresh()
    {
        if (clearInfoRefreshTime == DateTime.MinValue)
        {
            clearInfoRefreshTime = DateTime.Now;
            return true;
        }
        if (clearInfoRefreshTime.AddSeconds(refreshSendedSecond_clearInfo) > DateTime.Now)
        {
            return false;
        }
        clearInfoRefreshTime = DateTime.Now;
        return true;
    }

    /// <summary>
    /// The guild is at max level when the configuration has no grade numbered Lv + 1. It also
    /// returns true when the table record cannot be found.
    /// </summary>
    public bool IsMyGuildMaxLevel()
    {
        int NextLevel = MyGuildInfo.Lv + 1;
        Record_ClanConfiguration record = GameKernel.GameDatabase.FindRecord("Table_ClanConfiguration", 1) as Record_ClanConfiguration;
        if (record != null)
        {
            foreach (Clan_Grade grade in record.Grade)
            {
                if ((int)grade.Index == NextLevel)
                {
                    return false;
                }
            }
        }
        return true;
    }

    public bool IsGuildMaster()
    {
        return guildBaseInfo.isGuild_Master ;
    }

    public bool IsGuildSubMaster()
    {
        return guildBaseInfo.isGuild_SubMaster;
    }

    /// <summary>
    /// True for anyone who is neither master nor submaster. It reads only the role flags and does
    /// not check that the player has joined a guild.
    /// </summary>
    public bool IsGuildMember()
    {

        return (!guildBaseInfo.isGuild_Master) && (!guildBaseInfo.isGuild_SubMaster);
    }

    public bool IsGuildAdmin()
    {
        return (IsGuildMaster()||IsGuildSubMaster());
    }

    public bool IsExistNewApplicationUser()
    {
        if(m_ApplicationUserinfoList.Count > 0)
        {//신규 신청자 가 있다
            return true;
        }
        return false;
    }
    /// <summary>
    /// ClannerLogin runs first because it sets joined_Guild, which decides whether the rest of the
    /// chain runs at all. Each request starts only after the previous one finishes. veto is Forbid
    /// when master delegation is off and 0 otherwise.
    /// </summary>
    public IEnumerator Coroutine_ReadGuildInfo()
    {
        yield return RootScript.StartRootCoroutine(Coroutine_ClannerLogin());
        if (m_guildBaseInfo.joined_Guild == true)
        {
            yield return RootScript.StartRootCoroutine(Coroutine_Clan_Read());
            byte veto = 0;
            if (m_guildBaseInfo.delegate_Master == false)
            {
                veto = (byte)NetworkLayer.Packet.Veto.Forbid;
            }

            yield return RootScript.StartRootCoroutine(Coroutine_CLANNER_GAME_PLAY_BOARD_R());
            yield return RootScript.StartRootCoroutine(Coroutine_CLAN_MISSION_CLEAR_INFO_R());
			yield return RootScript.StartRootCoroutine(Coroutine_GuildUser_Info_Update(veto));
            //보스 활동도
            yield return RootScript.StartRootCoroutine(Coroutine_CLANNER_BOSS_INFO_R());
            yield return RootScript.StartRootCoroutine(Coroutine_Guild_User_Read_All());
            yield return RootScript.StartRootCoroutine(Coroutine_ReadGuildBoard());
			yield return RootScript.StartRootCoroutine(Coroutine_P_CLAN_SHOP_ARRANGE_R());			
			yield return RootScript.StartRootCoroutine(Coroutine_BOSS_HELPER_RECORD_R());	//길드보스 도우미 기록 요청
            yield return RootScript.StartRootCoroutine(Coroutine_CLAN_SIEGE_INFO_R());
            yield return RootScript.StartRootCoroutine(Coroutine_ReadApplications());
			
            // Recording the read time here lets shop refresh logic measure from the last full
            // read.
            last_refresh_time_guild_shop = DateTime.Now;
		}
    }
    /// <summary>
    /// Exits at once unless the player has joined or submitted to a guild. The requests themselves
    /// run only when submmitted_Guild is set, so with only joined_Guild set the call just updates
    /// the shop timestamp.
    /// </summary>
    public IEnumerator Coroutine_RefreshGuildInfo()
    {
        if ((m_guildBaseInfo.joined_Guild == false) && (m_guildBaseInfo.submmitted_Guild == false))
        {
            yield break;
        }

        last_refresh_time_guild_shop = DateTime.Now;
        if (m_guildBaseInfo.submmitted_Guild)
        {
            // Logging in again updates joined_Guild, for example when an application has since
            // been accepted, before the guild data is read.
            yield return RootScript.StartRootCoroutine(Coroutine_ClannerLogin());

            if (m_guildBaseInfo.joined_Guild == true)
            {
                yield return RootScript.StartRootCoroutine(Coroutine_Clan_Read());
                yield return RootScript.StartRootCoroutine(Coroutine_CLANNER_GAME_PLAY_BOARD_R());
                yield return RootScript.StartRootCoroutine(Coroutine_CLAN_MISSION_CLEAR_INFO_R());
			    
				byte veto = 0;
                if (m_guildBaseInfo.delegate_Master == false)
                {
                    veto = (byte)NetworkLayer.Packet.Veto.Forbid;
                }
                yield return RootScript.StartRootCoroutine(Coroutine_GuildUser_Info_Update(veto));
                yield return RootScript.StartRootCoroutine(Coroutine_Guild_User_Read_All());
                yield return RootScript.StartRootCoroutine(Coroutine_ReadGuildBoard());
                yield return RootScript.StartRootCoroutine(Coroutine_P_CLAN_SHOP_ARRANGE_R());
                yield return RootScript.StartRootCoroutine(Coroutine_ReadApplications());
                // The clan chat channel is entered only when a chat listener is registered, after
                // guild_no has been read by Coroutine_Clan_Read.
                if (RootScript.ContainsKey<BestHttpChattingListener>())
                {
                    RootScript.Get<BestHttpChattingListener>().EnterClanChannel(m_MyGuildInfo.guild_no);
                }
            }
		}
    }
    /// <summary>
    /// Starts creation in the background with fixed arguments besides the name. The call returns
    /// before the server answers.
    /// </summary>
    public void CreateGuild(string guildName)
    {
		RootScript.StartRootCoroutine(Coroutine_CreateGuild(	guildName, 
																4, 
																5,
																"hellow world",
																1));
    }

    public bool NeedClanWarR = true;
    public bool NeedClanWarPlayR = true;
    public bool NeedClanWarBoardR = true;
    public bool NeedClanWarHistoryR = true;
    public bool NeedClanRankR = true;
	/// <summary>
	/// DateTime.MaxValue until a purchase time is assigned through StaminaLastBuyTime.
	/// </summary>
	DateTime staminaLastBuyTime = DateTime.MaxValue;
	public bool Onedaycheck_Dormancy { get; set; }
	public DateTime StaminaLastBuyTime { get {return staminaLastBuyTime; } set {staminaLastBuyTime = value; } }
	private List<help_record> m_GuildGiantBossHelperRecords = new List<help_record>();

    /// <summary>
    /// Board entries. Initialize empties this list.
    /// </summary>
    private List<ChattingManager.chat_msg.clan_action_body> m_GuildBoardItem = new List<ChattingManager.chat_msg.clan_action_body>();
    /// <summary>
    /// Shop arrangement data keyed by a string and integer pair. Initialize clears it.
    /// </summary>
    private Dictionary<KeyValuePair<string, int>, ClanShopArrangeInfo> _clan_shop_arrange_list = new Dictionary<KeyValuePair<string, int>, ClanShopArrangeInfo>();
    
    /// <summary>
    /// DateTime.MinValue until a read or refresh coroutine stamps it. Initialize resets it to that
    /// value.
    /// </summary>
    DateTime last_refresh_time_guild_shop = DateTime.MinValue;
    
}
