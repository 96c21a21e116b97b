/*
 * Holds client-side guild data: the player's own membership and role flags, a guild's profile and
 * attendance, guild-battle matchup state and scoring with per-day history rows, recommendation
 * entries with comparers to sort them, and siege, castle and ranking state. Fields are public and
 * filled by other code, and the Clear methods write default values back so instances can be
 * reused. Time checks in the battle, ranking and siege classes read the server clock from
 * Player_Info.instance, while GuildInfo's attendance checks use the device's DateTime.Now. Several
 * members read GuildManager.instance.MyGuildInfo, so that object must be populated before they
 * run.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The current user's relation to one guild: which guild it is, whether the user has joined or only
/// applied, and the user's role in it.
/// </summary>
public class GulilBaseInfo {
	public int			guild_no = 0;
	public string		guild_name = string.Empty;
	public int			mark_icon_index = 0;
	public int			markBack_icon_index = 0;
	public bool			joined_Guild = false;						// 가입처리가 되서 가입되어 있는 길드가 됬는지(true면 신청은 했으나 승인 처리가 안됨), 당장 안바뀜(개인 정보 서버 체크시 바뀜)
	public bool			submmitted_Guild = false;					// 가입 신청을 했으나, 아직 처리가 안된 길드 
	public bool			isGuild_Master = false;						// 현재 유저가 길드 마스터 인지
	public bool			isGuild_SubMaster = false;					// 현재 유저가 길드 관리자 인지
	
	public bool			free_Join		= true;						// 자유 가입 여부
	public string introduction_msg = string.Empty;			// 소개문
	
	public bool			delegate_Master	= true;						// 현재 마스터 자동 탈퇴 여부
	
	/// <summary>
	/// Both dates start at the device time at construction and again on Clear rather than at an
	/// empty value, so a fresh instance looks as if both happened just now.
	/// </summary>
	public DateTime attend_Time			= DateTime.Now;				// 가입 승인 시간, yyyy-mm-dd hh:Mi:ss;
	public DateTime reward_date			= DateTime.Now;				// 오늘 출석 보상 확인 여부 yyyy-mm-dd;

	public void Clear()
	{
		this.guild_no		= 0;								
		this.guild_name		= string.Empty;					
		this.mark_icon_index	= 0;								
		this.markBack_icon_index= 0;								
		this.joined_Guild	= false;							
		this.submmitted_Guild	= false;							
		this.isGuild_Master	= false;							
		this.delegate_Master	= true;								
		this.attend_Time	= DateTime.Now;								
		this.reward_date	= DateTime.Now;								

	}
}

/// <summary>
/// Profile of one guild, including its emblem indices, join rules, guild points and a two-day
/// record of attendance counts.
/// </summary>
public class GuildInfo {
	public int			guild_no = 0;								// 길드 고유번호
	public string		guild_name = string.Empty;					// 길드 명
	public int			Lv	= 1;									// 길드 레벨
	public int			mark_icon_index = 0;						// 길드 엠블럼 아이콘 인덱스 번호(대표 캐릭터)
	public int			markBack_icon_index = 0;					// 길드 마크 배경 인덱스 번호
	public int			member_Count = 0;							// 길드원 수
	public int			member_CountMax = 50;						// 길드원 수 제한
	public bool			block_Join		= false;					// 길드 가입 여부 Block
	public bool			free_Join		= true;						// 자유 가입 가능 여부
	public bool			delegate_Master	= false;					// 현재 마스터 자동 탈퇴 여부
	public int			Joinlimit_userLv		= 1;					// 자동 가입레벨 이하 유저 승인없이 바로 가입(0이면 길드 레벨 노상관)
	public ulong		guild_Point		= 0;						// 길드 포인트
	/// <summary>
	/// IsFullGuildPoint compares against this value; while it stays 0, any point total counts as
	/// full.
	/// </summary>
	public ulong		guild_Point_Max	= 0;						// 길드 포인트 Max
	public string		master_nickName	= string.Empty;				// 현재 마스터 닉네임
	public string		introduction_msg= string.Empty;				// 소개문
	public string		notice_msg		= string.Empty;				// 길드 공지사항
	public DateTime foundation_date		= DateTime.Now;				// 길드 창설일, yyyy-MM-dd
	/// <summary>
	/// With no initializer, this and attend_date are DateTime.MinValue until Clear runs, which
	/// matches neither today nor yesterday, so the attendance getters return 0 for them.
	/// </summary>
	public DateTime prev_attend_date;								//전날 출석날짜 yyyy-MM-dd
	public DateTime attend_date;									//당일 출석날짜 yyyy-MM-dd
	public int		prev_attend_cnt		= 0;							//전날 출석한 길드원 수
	public int		attend_cnt			= 0;							// 오늘 출석한 길드원 수

	public List<BuffInfo>	guild_BuffList	= new List<BuffInfo>();		// 길드 버프 정보

	public bool		guildBattleAllow	= false;						// 길드전 신청 여부
	public int		TotalAcquiredMedal	= 0;							// 길드 누적 주화량

	public void Clear()
	{
		this.guild_no			= 0;								
		this.guild_name			= string.Empty;					
		this.Lv					= 1;								
		this.mark_icon_index	= 0;								
		this.markBack_icon_index	= 0;								
		this.member_Count		= 0;							
		this.member_CountMax	= 50;							
		this.block_Join			= false;						
		this.free_Join			= true;							
		this.delegate_Master	= false;						
		this.Joinlimit_userLv	= 1;							
		this.guild_Point		= 0;							
		this.guild_Point_Max	= 0;							
		this.master_nickName	= string.Empty;				
		this.introduction_msg	= string.Empty;				
		this.notice_msg			= string.Empty;				
		this.foundation_date	= DateTime.Now;				
		this.prev_attend_date	= DateTime.Now;				
		this.attend_date		= DateTime.Now;				
		this.prev_attend_cnt	= 0;							
		this.attend_cnt			= 0;							

		this.guild_BuffList.Clear();
	
		this.TotalAcquiredMedal	= 0;							
	}
	
	/// <summary>
	/// The two date/count pairs form a window of up to two days; this returns the count of
	/// whichever pair is dated yesterday on the device clock, checking the prev pair first.
	/// Example: attend_date is yesterday and prev_attend_date is two days ago, so attend_cnt is
	/// returned; if neither pair is yesterday the result is 0.
	/// </summary>
	public int GetAttend_Yesterday()
	{
		if(this.prev_attend_date.Date == DateTime.Now.AddDays(-1).Date)
			return this.prev_attend_cnt;
		
		else if(this.attend_date.Date == DateTime.Now.AddDays(-1).Date)
			return this.attend_cnt;
		
		return 0;
	}
	
	/// <summary>
	/// Same lookup as GetAttend_Yesterday but for today's date, again preferring the prev pair when
	/// both carry today's date.
	/// </summary>
	public int GetAttend_Today()
	{
		if(this.prev_attend_date.Date == DateTime.Now.Date)
			return this.prev_attend_cnt;
		
		else if(this.attend_date.Date == DateTime.Now.Date)
			return this.attend_cnt;
		
		return 0;
	}
	
	
	/// <summary>
	/// Only attend_date is checked here, so a today-dated prev_attend_date does not count.
	/// </summary>
	public bool IsAttendToday()
	{
		return this.attend_date.Date == DateTime.Now.Date;
	}
	
	/// <summary>
	/// The sum is compared with &gt;=, so reaching the cap counts as full. Example: 900 + 100
	/// against a max of 1000 is full; 899 + 100 is not.
	/// </summary>
	public bool IsFullGuildPoint(ulong addGuildPoint = 0)
	{
		if((this.guild_Point + addGuildPoint) >= this.guild_Point_Max)
			return true;
		
		return false;
	}
}

/// <summary>
/// Matchup state for the current guild battle day and season: own and opponent win/loss counts, the
/// opponent's members, board entries and per-day history.
/// </summary>
public class GuildBattleInfo
{
	/// <summary>
	/// Per-member daily play cap; EnemyGuildTotalRemainPlayCount subtracts each enemy member's
	/// plays from it.
	/// </summary>
	public static readonly int		MAX_GUILD_BATTLE_DAY_PLAY_COUNT	= 10;
	/// <summary>
	/// Each win scores 3 and each loss 1, so 4 wins and 2 losses give 4*3 + 2*1 = 14 in the point
	/// properties below and in board scores.
	/// </summary>
	public static readonly int		WIN_POINT						= 3;
	public static readonly int		LOSE_POINT						= 1;

	public bool					CanSeasonReward					= false;	// Season 보상을 받았는지 확인
	public int					CurSeason						= 0;		// 현재 길드전 시즌
	public int					CurBattleDays					= 0;		// 현재 길드전 남은 일수
	public bool					IsDayChange						= false;	// 길드전 날 바뀌었는지 체크 
	public bool					IsDayReward						= false;	// 날 바뀌는 보상 확인
	public DateTime				SeasonEndTime					= DateTime.MinValue;// 시즌이 끝나는 시간
	public int					SeasonRank						= 0;		// 시즌 길드전 순위
	public int					TodayWinCount					= 0;
	public int					TodayLoseCount					= 0;
	public int					SeasonWinCount					= 0;
	public int					SeasonLoseCount					= 0;

	public int					MyGuildRank						= 0;
	public int					EnemyGuildNo					= 0;		// 상대 길드의 고유번호
	public string				EnemyGuildName					= string.Empty;	// 상대 길드명
	public int					EnemyTodayWinCount				= 0;		// 상대 길드의 오늘 승리 카운트
	public int					EnemyTodayLoseCount				= 0;		// 상대 길드의 오늘 패배 카운트
	public int					EnemyGuildMark					= 0;		// 상대 길드의 마크
	public int					EnemyGuildMarkBack				= 0;		// 상대 길드의 마크 배경

	public long				EnemyUserNo						= 0;
	private o_main_party_char_infos_r  enemy_user_info			= null;
	/// <summary>
	/// Absolute server time at which the battle day ends, written only through CurRemainDaySec. It
	/// starts at MinValue, so IsEndOfBattle reports true until a remaining time is set.
	/// </summary>
	private DateTime		m_DayEndTime					= DateTime.MinValue;
	public string			EnemyNickName					= string.Empty;

	public List<GuildUserinfo> EnemyGuildUserInfos			= new List<GuildUserinfo>();
	public List<clan_war_board>	GuildBattleBoards			= new List<clan_war_board>();
	public List<GuildBattleHistory> GuildBattleHistoryList 	= new List<GuildBattleHistory>();

	public o_main_party_char_infos_r EnemyUserInfo { 
		get{
			return enemy_user_info;
		} 
		set{
			enemy_user_info = value;
		}
	}

	/// <summary>
	/// Number of season matches played, wins plus losses.
	/// </summary>
	public int					TotalSeasonCount {
		get {
			return this.SeasonWinCount + this.SeasonLoseCount;
		}
	}
	
	public int					SeasonWinPoint	{
		get {
			return (this.SeasonWinCount*WIN_POINT) + (this.SeasonLoseCount*LOSE_POINT);
		}
	}

	public int					TodayWinPoint	{
		get {
			return (this.TodayWinCount*WIN_POINT) + (this.TodayLoseCount*LOSE_POINT);
		}
	}

	public int					EnemyTodayWinPoint	{
		get {
			return (this.EnemyTodayWinCount*WIN_POINT) + (this.EnemyTodayLoseCount*LOSE_POINT);
		}
	}	
	
	/// <summary>
	/// Static and based only on the server hour: 0 through 11 gives MATCH, 12 through 23 gives
	/// BATTLE, so 13:05 reads as BATTLE.
	/// </summary>
	public static eGUILD_BATTLE_STATE State{
		get {
			DateTime time = Player_Info.instance._serverDateTime.GetServerDateTime();
			if( time.Hour>=0 && time.Hour<12 ) return eGUILD_BATTLE_STATE.MATCH;
			else return eGUILD_BATTLE_STATE.BATTLE;
		}
	}

	/// <summary>
	/// Write-only; turns seconds remaining from now into an absolute end time. Example: 3600 at
	/// server time 20:00 puts the day end at 21:00, and 0 puts it at the current instant.
	/// </summary>
	public int CurRemainDaySec {
		set {
			this.m_DayEndTime = Player_Info.instance._serverDateTime.GetServerDateTime().AddSeconds(value);
		}
	}

	/// <summary>
	/// True once the server time reaches or passes the day end, the equal case included.
	/// </summary>
	public bool IsEndOfBattle {
		get{
			DateTime now = Player_Info.instance._serverDateTime.GetServerDateTime();
			
			if( now >= this.m_DayEndTime     ) {
				return true;
			}
			return false;
		} 
	}

	/// <summary>
	/// Adds up the plays each enemy member still has today, skipping null entries and members
	/// already over the cap. Example: members with 3 and 12 plays give (10 - 3) + 0 = 7.
	/// </summary>
	public int EnemyGuildTotalRemainPlayCount {
		get{
			int totalRemainCount = 0;
			for(int i=0; i<this.EnemyGuildUserInfos.Count; i++)
			{
				GuildUserinfo enemyUserInfo = this.EnemyGuildUserInfos[i];
				if(enemyUserInfo==null)	continue;

				if(enemyUserInfo.guildbattle_play_count <= MAX_GUILD_BATTLE_DAY_PLAY_COUNT)
					totalRemainCount += MAX_GUILD_BATTLE_DAY_PLAY_COUNT - enemyUserInfo.guildbattle_play_count;
			}
			return totalRemainCount;
		} 
	}

	/// <summary>
	/// Because CurRemainDaySec is set to 0 here, the day end becomes the moment of clearing and
	/// IsEndOfBattle returns true right after.
	/// </summary>
	public void Clear()
	{
		this.EnemyGuildNo		 		= 0;								
		this.EnemyGuildName				= string.Empty;					
		this.TodayWinCount		 		= 0;								
		this.TodayLoseCount		 		= 0;								
		this.SeasonWinCount				= 0;								
		this.SeasonLoseCount	 		= 0;								
		this.CanSeasonReward	 		= false;								
		this.CurSeason			 		= 0;							
		this.CurBattleDays		 		= 0;							
		this.CurRemainDaySec	 		= 0;							

		this.EnemyGuildUserInfos.Clear();

		this.EnemyTodayWinCount	 		= 0;								
		this.EnemyTodayLoseCount 		= 0;								
		this.EnemyGuildMark		 		= 0;								
		this.EnemyGuildMarkBack			= 0;								
	}
	
	/// <summary>
	/// Builds one text block from every board entry, formatted with the localized board template,
	/// for display.
	/// </summary>
	public string GetGuildBattleBoards()
	{
		System.Text.StringBuilder retStr = new System.Text.StringBuilder(1000);
		
		for(int i=0; i<this.GuildBattleBoards.Count; i++)
		{
			clan_war_board boardInfo = this.GuildBattleBoards[i];
			
			string enemyGuild1 = string.Empty;
			string enemyGuild2 = string.Empty;

			string enemyName1 = string.Empty;
			string enemyName2 = string.Empty;

			// Orders the guild names so each name sits beside its own player: when the entry's
			// clan_no is this user's guild, our guild name goes with nick_name and the enemy's
			// with target_nick_name; otherwise the order is swapped.
			if(boardInfo.clan_no == GuildManager.instance.MyGuildInfo.guild_no)
			{
				enemyGuild1 = GuildManager.instance.MyGuildInfo.guild_name;
				enemyGuild2 = this.EnemyGuildName;
			}
			else
			{
				enemyGuild1 = this.EnemyGuildName;
				enemyGuild2 = GuildManager.instance.MyGuildInfo.guild_name;
			}

			enemyName1 = boardInfo.nick_name;
			enemyName2 = boardInfo.target_nick_name;
			
			// Score for this entry only, from its own win/lose counts with the same 3/1 weights.
			int score = (boardInfo.win * WIN_POINT) + (boardInfo.lose * LOSE_POINT);
			// Entries are appended with no separator of their own, so spacing comes only from the
			// localized template, which must take its five arguments in this order.
			retStr.Append(string.Format(LocaleString.Find("Lobby.Guild.Battle.Board"), enemyName1, enemyGuild1, enemyName2, enemyGuild2, score));
		}
		
		return retStr.ToString();
	}
	
	/// <summary>
	/// Returns the localized match label only when this user's guild has guild battle enabled, and
	/// an empty string otherwise.
	/// </summary>
	public static string GetGuildBattleStateName()
	{
		if( GuildManager.instance.MyGuildInfo.guildBattleAllow ) {
			return LocaleString.Find("Lobby.Guild.Battle.Match");
		}
		return string.Empty;
	}	
	
	/// <summary>
	/// Linear search that returns the first enemy member whose user_no matches, or null when no
	/// member matches.
	/// </summary>
	public GuildUserinfo FindEnemyUserInfo(long enemy_user_no)
	{
		for(int i=0; i<this.EnemyGuildUserInfos.Count; i++)
		{
			if(this.EnemyGuildUserInfos[i].user_no == enemy_user_no)
				return this.EnemyGuildUserInfos[i];
		}
		
		return null;
	}}

/// <summary>
/// One row of battle history: a day's result for this guild beside the opponent's result for the
/// same day.
/// </summary>
public class GuildBattleHistory
{
	public int					days_count			= 0;		// 며칠째
	public int					win_count			= 0;		// 승리
	public int					lose_count			= 0;		// 패배	
	public int					member_count		= 0;		// 참전 수
	
	public int					enemy_guiild_no		= 0;		// 상대 길드의 고유번호
	public string				enemy_guild_name;				// 상대 길드명
	public int					enemy_guild_mark	= 0;		// 상대 길드마크	
	public int					enemy_guild_mark_back = 0;	// 상대 길드마크백그라운드
	public int					enemy_win_count 	= 0;		// 상대 승리
	public int					enemy_lose_count	= 0;		// 상대 패배	
	public int					enemy_member_count	= 0;		// 상대 참전 수
}

// 길드 추천 리스트 비교
public class RecommendGuildComparer_Level : IComparer<RecommendGuildInfo>
{	
	#region IComparer implementation
	/// <summary>
	/// Ascending by guild level, so List.Sort with this comparer puts lower-level guilds first.
	/// </summary>
	public int Compare (RecommendGuildInfo lhs, RecommendGuildInfo rhs)
	{
		return lhs.Lv.CompareTo(rhs.Lv);
	}
	#endregion
}

public class RecommendGuildComparer_FreeJoin : IComparer<RecommendGuildInfo>
{	
	#region IComparer implementation
	/// <summary>
	/// bool.CompareTo orders false before true, so guilds without free join come first.
	/// </summary>
	public int Compare (RecommendGuildInfo lhs, RecommendGuildInfo rhs)
	{
		return lhs.free_Join.CompareTo(rhs.free_Join);
	}
	#endregion
}

public class GuildUser_Comparer : IComparer<GuildUserinfo>{	
	
	#region IComparer implementation
	/// <summary>
	/// Multiplying by -1 reverses the order, giving highest hero level first; both entries must
	/// have a non-null Hero or a NullReferenceException is thrown.
	/// </summary>
	public int Compare (GuildUserinfo lhs, GuildUserinfo rhs)
	{	
		return lhs.Hero.lv.CompareTo(rhs.Hero.lv)* -1;
	}
	#endregion
}

// recommend_clan_list
public class RecommendGuildInfo {
	public  int			guild_no = 0;								// 길드 인덱스 고유번호
	public  string		guild_name = string.Empty;					// 길드 명
	public  int			Lv	= 1;									// 길드 레벨
	public  int			mark_icon_index = 0;						// 길드 마크 아이콘 인덱스 번호
	public  int			markBack_icon_index = 0;					// 길드 마크 배경 인덱스 번호
	public  int			member_Count = 0;							// 길드원 수
	public  int			member_CountMax = 50;						// 길드원 수 제한
	public	bool		block_Join		= false;					// 길드 가입 여부 Block
	public	bool		free_Join		= true;						// 자유 가입 여부
	
	public	int			Joinlimit_userLv		= 1;					// 자동 가입레벨 이하 유저 승인없이 바로 가입(0이면 길드 레벨 노상관)
	public string		master_nickName	= string.Empty;				// 현재 마스터 닉네임
	public string		introduction_msg= string.Empty;				// 소개문
	public DateTime foundation_date		= DateTime.Now;				// 길드 창설일, yyyy-MM-dd
	
	public void Clear()
	{
		this.guild_no			= 0;								
		this.guild_name			= string.Empty;					
		this.Lv					= 1;								
		this.mark_icon_index	= 0;								
		this.markBack_icon_index	= 0;								
		this.member_Count		= 0;							
		this.member_CountMax	= 50;							
		this.block_Join			= false;						
		this.free_Join			= true;							
		this.Joinlimit_userLv	= 1;							
		this.master_nickName	= string.Empty;				
		this.introduction_msg	= string.Empty;				
		this.foundation_date	= DateTime.Now;				
	}
}

/// <summary>
/// One guild's row in the siege ranking list, including the current user's own contribution score.
/// </summary>
public class Guild_RankingInfo {
	public  int version			= 0;								
	public  long  iGuildNo		= 0;								// 길드 번호
	public	int iGuildLevel		= 0;								// 길드 레벨
	public  string guild_name	= string.Empty;						// 길드 이름
	public  int iRanking		= 0;								// 길드 레드 순위
	public  ulong iSiegePoint	= 0;								// 길드 공성 포인트
	public	int iWinPoint		= 0;								// 승점
	public	int iMySiegePoint	= 0;								// 내가 공헌한 점수
	public	int iPlayCount		= 0;								// 공성전 플레이 횟수

	public  int mark_icon_index  	= 0;						// 길드 마크 아이콘 인덱스 번호
	public  int markBack_icon_index		= 0;					// 길드 마크 배경 인덱스 번호
	
	public void Clear()
	{
		this.version		= 0;								
		this.iGuildNo	= 0;								
		this.iGuildLevel	= 0;							
		this.guild_name	= string.Empty;						
		this.iRanking		= 0;								
		this.iSiegePoint	= 0;						
		this.iMySiegePoint	= 0;						
		this.mark_icon_index		= 0;							
		this.markBack_icon_index	= 0;							
	}
}

/// <summary>
/// One castle's state: its index, level, whether it is under attack or occupied, and the guild
/// holding it.
/// </summary>
public class Guild_CastleInfo {
	public enum eCastleState{
		eNone = 0,
		eAttack,	//진행중(공격)
		eOccupy,	//점유중
	}
	
	public	int	iIndex;
	public	int iCastleLevel;
	public eCastleState	eStatus;
	public long	guild_no;
	public	int	iScore;
	public	string	guild_name = string.Empty;
	
	public	int	mark_icon_index;
	public	int	markBack_icon_index;
	
	
	/// <summary>
	/// The display name puts the castle number before the localized suffix text, so iIndex 2 yields
	/// "2" followed by that suffix.
	/// </summary>
	public string Name{
		get{	
			//Lobby.Guild.CastleName	=	성
			return iIndex + LocaleString.Find("Lobby.Guild.CastleName");
		}
	}
	
	public void Clear()
	{
		this.iIndex		= 0;								
		this.iCastleLevel		= 0;							
		this.eStatus		= eCastleState.eNone;				
		this.guild_no	= 0;								
		this.iScore		= 0;								
		this.guild_name	= string.Empty;						
		this.mark_icon_index		= 0;						
		this.markBack_icon_index	= 0;						
	}
}

/// <summary>
/// Ranking list cached together with an expiry time on the server clock.
/// </summary>
public class CastleRankingListInfo
{
	public DateTime RefreshTime = DateTime.MinValue;
	public List<Guild_RankingInfo> RankingList = new List<Guild_RankingInfo>();
	
	public void clear() 
	{
		this.RankingList.Clear();
		this.RefreshTime = DateTime.MinValue;
	}
	
	/// <summary>
	/// True only when RefreshTime is strictly earlier than server time now; the default MinValue
	/// makes a new or cleared list read as expired, so the first check reports a refresh is due.
	/// </summary>
	public bool IsTimeOut()
	{
		long timeOut = this.RefreshTime.Ticks - Player_Info.instance._serverDateTime.GetServerDateTime().Ticks;
		if( 0l > timeOut ) return true;
		
		return false;
	}
	
	/// <summary>
	/// Sets the expiry to server time now plus the given seconds, so 60 expires the list one minute
	/// after this call.
	/// </summary>
	public void SetRefreshTime(int i_iTime_Sec) // 초
	{
		this.RefreshTime = Player_Info.instance._serverDateTime.GetServerDateTime().AddSeconds(i_iTime_Sec);
	}
}

/// <summary>
/// A value type: a field holding it must be changed in place (field.Clear(), field.RemainTime_Sec =
/// n), because changes made to a copy in a local variable never reach the original.
/// </summary>
public struct RemainTimeInfo {
	public enum eType{
		eNone = 0,
		eEnd,	//끝나는 시간까지 남은 시간
		eStart,	//시작 시간까지 남은 시간
	}
	
	public	eType	eTimeType;
	public int	iRemainTimeSec;
	private DateTime	RemainDate;

	//남은 시간
	public	int		RemainTime_Sec	{
		// Stores the seconds and fixes the absolute end time at server time now plus those
		// seconds. Writing iRemainTimeSec directly leaves RemainDate unchanged, so the two timing
		// methods follow only this setter.
		set{ 
			iRemainTimeSec = value;
			RemainDate = Player_Info.instance._serverDateTime.GetServerDateTime().AddSeconds( iRemainTimeSec );
		}
		get {	
			return iRemainTimeSec;	
		}
	}

	public	DateTime	Remain_Date	{
		get {
			return RemainDate;
		}
	}
	
	public void Clear(){
		eTimeType 			= eType.eNone;
		iRemainTimeSec 		= 0;
		RemainDate 			= DateTime.MinValue;
	}
	
	/// <summary>
	/// Remaining time up to RemainDate on the server clock; it becomes negative once that moment
	/// has passed.
	/// </summary>
	public	TimeSpan	GetRemainTime(){
		
		TimeSpan DateTimeRemain = RemainDate - Player_Info.instance._serverDateTime.GetServerDateTime();

		return DateTimeRemain;
	}
	
	/// <summary>
	/// True only when RemainDate is strictly in the past; after Clear it is MinValue, so this
	/// returns true.
	/// </summary>
	public	bool		IsTimeOut(){
		
		long timeOut = RemainDate.Ticks - Player_Info.instance._serverDateTime.GetServerDateTime().Ticks;
		
		if( 0l > timeOut ) return true;
		
		return false;
	}
}


/// <summary>
/// The current user's siege state: the castle in play, up to three castellan guild numbers, season
/// and round, scores, reward flags and two countdown timers.
/// </summary>
public class	Guild_SiegeBattleInfo {
	public	int	iCastleNo;
	public	int	iCastellanGuildNo; 	//성주 길드
	public	int	iCurSeason;
	public	int	iCurRound;
	public	int	iCurRanking;
	public	int	iGuild_SiegeScore;
	public	int	iMy_SiegeScore;
	public	bool IsSeasonReward;
	public	bool IsWinnerReward;
	public	bool IsChangeState;
	public	int	iCastellanGuildNo2;
	public	int	iCastellanGuildNo3;
	
	/// <summary>
	/// These are struct fields, so the Clear calls below act on the stored values themselves and
	/// not on copies.
	/// </summary>
	public	RemainTimeInfo		stRemainTimeInfo		= new RemainTimeInfo();
	public	RemainTimeInfo		stRemainTimeInfo_Season	= new RemainTimeInfo();
	
	public struct SiegeHistory
	{
		public int iCastleNo;
		public int iRound;
		public void Clear()
		{
			this.iCastleNo		= 0;								
			this.iRound			= 0;								
		}
	}
	
	/// <summary>
	/// Both lists are created in the constructor and only emptied by Clear, so they stay non-null
	/// unless code replaces them.
	/// </summary>
	public List<SiegeHistory>				list_SiegeHistory; //공성전 기록
	public List<clan_siege_play_info>		list_Siege_Play_Info; //빈자리에 누가 있나
	
	public	Guild_SiegeBattleInfo(){
		this.list_SiegeHistory 		= new List<SiegeHistory>();
		this.list_Siege_Play_Info	= new List<clan_siege_play_info>();
	}
	
	public void Clear()
	{
		this.iCastleNo					= 0;								
		this.iCastellanGuildNo			= 0;						
		this.iCurRanking				= 0;								
		this.iGuild_SiegeScore			= 0;								
		this.iMy_SiegeScore				= 0;								
		this.iCurSeason					= 0; 								
		this.iCurRound					= 0;								
		this.IsSeasonReward				= false;							
		this.iCastellanGuildNo2			= 0;								
		this.iCastellanGuildNo3			= 0;								
		this.stRemainTimeInfo			.Clear();						
		this.stRemainTimeInfo_Season	.Clear();						
		this.list_SiegeHistory			.Clear();						
		this.list_Siege_Play_Info		.Clear();						
	}
	
	/// <summary>
	/// True only while the main timer is counting down to an end time, which the enum marks as an
	/// ongoing period.
	/// </summary>
	public	bool	IsSiegeTime(){
		if( this.stRemainTimeInfo.eTimeType == RemainTimeInfo.eType.eEnd ) {
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Compares this object's castle number with the one held in GuildManager's siege info.
	/// </summary>
	public	bool	IsMyGuildSiegeBattle(){
		if( this.iCastleNo == GuildManager.instance.GuildSiegeBattleInfo.iCastleNo ) {
			return true;
		}
		return false;
	}
	
	//성은 3개이다. 해당 성의 정보가 세개중 어디에 해당하는지에 대한 처리.
	public	bool	IsMyGuildCastle(int i_iCastleNo) {
		
		
		//성의 아이디가 다름.
		if( i_iCastleNo != this.iCastleNo ) {
			return false;
		}
		
		//1,2,3 성의 주인중에 하나가 아님
		if( this.iCastellanGuildNo != GuildManager.instance.MyGuildInfo.guild_no &&
			this.iCastellanGuildNo2 != GuildManager.instance.MyGuildInfo.guild_no &&
			this.iCastellanGuildNo3 != GuildManager.instance.MyGuildInfo.guild_no ){
			return false;
		}
		
		return true;
	}
}
