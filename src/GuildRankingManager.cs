/*
 * Keeps the guild's siege and guild-battle rankings in memory and fills them from a ranking web
 * service through coroutines. Each fetch coroutine sends a begin call and yields until the async
 * result completes. It then parses the reply into Guild_RankingInfo entries, taking the extra
 * fields from a pipe-separated opt string of the kind GetRankingOpt and GetRankingOpt_GuildBattle
 * build for this guild. Refresh coroutines clear or time-check a target list, start a fetch
 * through RootScript and raise a read flag when done. All fetches share getGuildRank_OK, which
 * holds the outcome of whichever fetch finished last.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class GuildRankingManager {

	/// <summary>
	/// Seconds a per-castle cache entry lives before Coroutine_RefreshCastleRankingList fetches it
	/// again; 300 seconds is five minutes.
	/// </summary>
	private const int REFRESH_TIME_SEC = 300;	//5Ка
	
	/// <summary>
	/// Chooses the ranking period and the target record: the castle kind asks for the WEEK period
	/// and the season kind for TOTAL.
	/// </summary>
	public enum eRanking{
		eSiegeBattle_Castle,
		eSiegeBattle_Season,
	};
	
	private static GuildRankingManager _instance;
	/// <summary>
	/// Lazy singleton: the constructor itself stores this into _instance, so the getter only has to
	/// construct one. Any later new GuildRankingManager() replaces the instance that callers see.
	/// </summary>
	public static GuildRankingManager instance
	{
		get
		{
			if(_instance == null)
			{
				new GuildRankingManager();
			}
			return _instance;
		}
	}
	
	public GuildRankingManager()
	{
		_instance = this;
	}
	
	
	
	private bool m_IsSeasonRankingRead = false;			// НУСм ЗЉХЗ РаОњГЊ?
	private bool m_IsCastleRankingRead = false;			// МКУЄКА ЗЉХЗ РаОњГЊ?
	/// <summary>
	/// Outcome of the most recent fetch coroutine to finish. Each fetch sets it false before its
	/// request and true only when the reply code is 0. Callers read it right after yielding on a
	/// fetch, so with two fetches running at once the value belongs to whichever ended last.
	/// </summary>
	private bool getGuildRank_OK = false;
	
	/// <summary>
	/// Score multipliers indexed by stage group minus 50 in GetAddSiegeScore; groups 50 through 59
	/// map to indices 0 through 9, and any other group earns 0.
	/// </summary>
	private float[] STEP_POINT = new float[] { 1.0f, 1.2f, 1.4f, 1.6f, 1.8f, 2.0f, 2.4f, 2.8f, 3.3f, 4.0f };
	
	/// <summary>
	/// Written as the first opt field by GetRankingOpt; the own-guild parsers below take the extra
	/// opt fields only when that first field equals 1.
	/// </summary>
	private int SiegeRanking_Version = 1; // СЄКИ Й­РќАњ ЖШАААЧРЬ РжОюОп ЧбДй.
	private int GuildBattleRanking_Version = 1;
	
	/// <summary>
	/// Passed as the first argument of every ranking web call in this class.
	/// </summary>
	private int ssn = 30;
	
	public Guild_RankingInfo MyGuildSiegeRankingInfo
	{
		get 
		{
			return this.m_SiegeRankingInfo;
		}
	}
	public Guild_RankingInfo MyGuildSiegeSeasonRankingInfo
	{
		get 
		{
			return this.m_SiegeSeasonRankingInfo;
		}
	}
	
	public List<Guild_RankingInfo> CurSiegeRankingList
	{   
        get 
		{
            return this.m_CurSiegeRankingList; 
        }   
    }
	
	public List<Guild_RankingInfo> SiegeSeasonRankingList
	{   
        get 
		{
            return this.m_SiegeSeasonRankingList; 
        }   
    }
	
	// БцЕхРќ ЙЋЧб ЙЬМЧ ЗЉХЗ
	public List<Guild_RankingInfo> GuildBattleRankingList
	{   
        get 
		{
            return this.m_GuildBattleRankingList; 
        }   
    }
	
	
	public Guild_RankingInfo MyGuildBattleRankingInfo
	{
		get {
			return m_MyGuildBattleRankingInfo;
		}
	}
	
	public bool IsSeasonRankingRead
	{
		get 
		{
			return m_IsSeasonRankingRead;
		}
	}

	public bool IsCastleRankingRead
	{
		get 
		{
			return m_IsCastleRankingRead;
		}
	}

	public bool GetGuildRank_OK
	{
		get
		{
			return getGuildRank_OK;
		}
	}




	#region Siege Castle Garbage collection
	// МКЙЎ ЗЉХЗ
	Guild_RankingInfo m_SiegeRankingInfo = new Guild_RankingInfo();
	// НУСм ЗЉХЗ
	Guild_RankingInfo m_SiegeSeasonRankingInfo = new Guild_RankingInfo();
	// ЧіРч НУСм ЗЉХЗ
	List<Guild_RankingInfo> m_CurSiegeRankingList = new List<Guild_RankingInfo>();
	// НУСм ЗЉХЗ
	List<Guild_RankingInfo> m_SiegeSeasonRankingList = new List<Guild_RankingInfo>();
	//МКУЄКА ЗЉХЗ
	Dictionary< int , CastleRankingListInfo >	m_CastleRankingInfo	 = new Dictionary<int, CastleRankingListInfo>();
	// ЧіРч СіПЊРЧ ЙЬМЧ ЗЉХЗ
	List<Guild_RankingInfo> m_GuildBattleRankingList = new List<Guild_RankingInfo>();
	Guild_RankingInfo m_MyGuildBattleRankingInfo = new Guild_RankingInfo();
	
	#endregion
	
	/// <summary>
	/// Empties the current-castle and guild-battle lists but leaves the per-castle cache and the
	/// own-guild entries as they are. Always returns true.
	/// </summary>
	public bool Initialize() {
		ClearCurCastleRankingList();
		ClearGuildBattleRankingList();
		
		return true;
	}

	public void ClearCurCastleRankingList() {
		m_CurSiegeRankingList.Clear();
	}

	/// <summary>
	/// Appends up to 50 castle-period entries for the guild's current castle to
	/// m_CurSiegeRankingList without clearing it first, so callers clear it beforehand with
	/// ClearCurCastleRankingList. Does nothing when iCastleNo is 0.
	/// </summary>
	public IEnumerator Coroutine_RefreshSiegeRanking_CurCastle()
	{
		if( GuildManager.instance.GuildSiegeBattleInfo.iCastleNo != 0 )
		{
			//МКУЄ ЗЉХЗ ОђОюПРБт 50ААРИЗЮ ЗЁЧЮИЕ ЧиОпЧд
			yield return RootScript.StartRootCoroutine( Coroutine_GetTopSiegeRank( m_CurSiegeRankingList , eRanking.eSiegeBattle_Castle , GuildManager.instance.GuildSiegeBattleInfo.iCastleNo , 50 ) );
		}
	}

	public void CastleRankingListClear()
	{
		m_CastleRankingInfo.Clear();
	}
	
	/// <summary>
	/// Returns the cached list for a castle, or null when no fetch for that castle has yet
	/// succeeded. The list returned is the cache's own object, which a later refresh clears and
	/// refills in place.
	/// </summary>
	public List<Guild_RankingInfo> GetCurCastleRankingList( int i_iCastleNo )
	{
		if( true == m_CastleRankingInfo.ContainsKey( i_iCastleNo ) )
		{
			return m_CastleRankingInfo[i_iCastleNo].RankingList;
		}
		return null;
	}
	
	/// <summary>
	/// Serves a per-castle top-10 list from a cache keyed by castle number. A cached entry is
	/// fetched again only once IsTimeOut reports true, and its timer is reset before the request. A
	/// missing entry is built and fetched, and it is added only if getGuildRank_OK is true
	/// afterwards, so a failure stores nothing and the next call tries again. m_IsCastleRankingRead
	/// is false while the call runs and true on every exit.
	/// </summary>
	public IEnumerator Coroutine_RefreshCastleRankingList( int i_iCastleNo )
	{
		m_IsCastleRankingRead = false;
		if( true == m_CastleRankingInfo.ContainsKey( i_iCastleNo ) )
		{
			if( true == m_CastleRankingInfo[i_iCastleNo].IsTimeOut() )
			{
				m_CastleRankingInfo[i_iCastleNo].SetRefreshTime(REFRESH_TIME_SEC);
				
				m_CastleRankingInfo[i_iCastleNo].RankingList.Clear();
				yield return RootScript.StartRootCoroutine( Coroutine_GetTopSiegeRank( m_CastleRankingInfo[i_iCastleNo].RankingList , eRanking.eSiegeBattle_Castle, i_iCastleNo, 10 ) );
				
				// A failed fetch leaves the list empty until the entry times out again.
			}
		}
		else
		{
			CastleRankingListInfo RankingInfo = new CastleRankingListInfo();
			RankingInfo.SetRefreshTime(REFRESH_TIME_SEC);
			
			RankingInfo.RankingList.Clear();
			yield return RootScript.StartRootCoroutine( Coroutine_GetTopSiegeRank( RankingInfo.RankingList , eRanking.eSiegeBattle_Castle, i_iCastleNo, 10 ) );
			if(false == getGuildRank_OK )
			{
				m_IsCastleRankingRead = true;
				yield break;
			}
			
			m_CastleRankingInfo.Add(i_iCastleNo , RankingInfo);
		}
		m_IsCastleRankingRead = true;
		yield break;
	}
	
	/// <summary>
	/// Fetches own-guild season rank first and then the top 50. A failure in either step still lets
	/// this coroutine finish and mark the season ranking read.
	/// </summary>
	public IEnumerator Coroutine_RefreshSiegeRanking_Season() 
    {   
		// Clearing the list and the flag first means readers see an empty list and
		// IsSeasonRankingRead false until both fetches end.
		m_SiegeSeasonRankingList.Clear();
        m_IsSeasonRankingRead = false;
		
		//ГЛ БцЕхРЧ ДЉРћ МКРћ АЁСЎПРБт;
		yield return RootScript.StartRootCoroutine( Coroutine_GetMyGuildSiegeRank(eRanking.eSiegeBattle_Season) );
		
		yield return RootScript.StartRootCoroutine( Coroutine_GetTopSiegeRank(m_SiegeSeasonRankingList , eRanking.eSiegeBattle_Season, 0, 50) );
		m_IsSeasonRankingRead = true;
    }   
	
	
	
	/// <summary>
	/// Builds the opt string sent with this guild's siege score: version, level, name, mark and
	/// mark background joined by '|'. For version 1, level 7, name Alpha, mark 3 and background 5
	/// it gives 1|7|Alpha|3|5, which the parsers below split back into fields 0 to 4.
	/// </summary>
	public string GetRankingOpt() {
		string RankingOpt = string.Empty;
		
		int level = GuildManager.instance.MyGuildInfo.Lv; //ЧіРч БцЕх ЗЙКЇ
		string guildname = GuildManager.instance.MyGuildInfo.guild_name;
		int mark = GuildManager.instance.MyGuildInfo.mark_icon_index;
		int markBack = GuildManager.instance.MyGuildInfo.markBack_icon_index;
		
		RankingOpt = string.Format("{0}|{1}|{2}|{3}|{4}" , SiegeRanking_Version , level , guildname , mark , markBack);
		return RankingOpt;
	}
	
	/// <summary>
	/// Same layout as GetRankingOpt, led by GuildBattleRanking_Version instead.
	/// </summary>
	public string GetRankingOpt_GuildBattle() {
		string RankingOpt = string.Empty;
		
		int level = GuildManager.instance.MyGuildInfo.Lv; //ЧіРч БцЕх ЗЙКЇ
		string guildname = GuildManager.instance.MyGuildInfo.guild_name;
		int mark = GuildManager.instance.MyGuildInfo.mark_icon_index;
		int markBack = GuildManager.instance.MyGuildInfo.markBack_icon_index;
		
		RankingOpt = string.Format("{0}|{1}|{2}|{3}|{4}" , GuildBattleRanking_Version , level , guildname , mark , markBack);
		return RankingOpt;
	}
	
	/// <summary>
	/// Fetches this guild's own siege rank into m_SiegeRankingInfo (castle kind: WEEK period,
	/// current castle) or into m_SiegeSeasonRankingInfo (season kind: TOTAL period, castle 0).
	/// </summary>
	public IEnumerator Coroutine_GetMyGuildSiegeRank( eRanking i_eType )
	{
		getGuildRank_OK = false;
		WebServiceFacade<Ranking> webFacade = new WebServiceFacade<Ranking>();
		
		RankPeriod rankPeriod = RankPeriod.WEEK;
		int iCastleNo = GuildManager.instance.GuildSiegeBattleInfo.iCastleNo;
		// The target entry is cleared before the request, so if the reply has no row for this
		// guild the entry stays cleared and does not keep the previous result.
		if( eRanking.eSiegeBattle_Season == i_eType )
		{
			rankPeriod = RankPeriod.TOTAL;
			iCastleNo = 0;
			m_SiegeSeasonRankingInfo.Clear();
		}
		else
		{
			m_SiegeRankingInfo.Clear();
		}
		
		IAsyncResult arAsyncResult = webFacade.Service.BeginGetSiegeMyClanRank( ssn, string.Empty, rankPeriod, GuildManager.instance.MyGuildInfo.guild_no, iCastleNo, 0, null, null );
		// EndGetSiegeMyClanRank is called only after the wait and inside the try, so a failed
		// request ends in the catch, which logs it and shows a notice.
		yield return RootScript.WaitWebService( arAsyncResult );
		
		try
		{
			RankInfoResult output = webFacade.Service.EndGetSiegeMyClanRank( arAsyncResult );
			if( 0 == output.Code )
			{
				foreach( RankInfo item in output.Data )
				{
					// Only rows whose userIdx equals this guild's number are used; if several rows
					// match, the last one wins.
					if( item.userIdx != GuildManager.instance.MyGuildInfo.guild_no )
						continue;
					
					if( eRanking.eSiegeBattle_Castle == i_eType )
					{
						if( null == m_SiegeRankingInfo )
							m_SiegeRankingInfo = new Guild_RankingInfo();
						
						m_SiegeRankingInfo.version = SiegeRanking_Version;
						m_SiegeRankingInfo.iGuildNo = item.userIdx;
						m_SiegeRankingInfo.iRanking = (int)item.rank;
						m_SiegeRankingInfo.iSiegePoint = (ulong)item.score;
						
						// Extra fields come only from a version-1 opt; any other opt leaves the
						// version, rank and score set above and does not touch the rest. Each
						// numeric field that fails to parse becomes 0.
						if( false == string.IsNullOrEmpty( item.opt ) )
						{
							string[] data = item.opt.Split( '|' );
							int version = 0;
							if( int.TryParse( data[0], out version ) && 1 == version )
							{
								m_SiegeRankingInfo.version = version;
								if( data.Length > 1 && false == int.TryParse( data[1], out m_SiegeRankingInfo.iGuildLevel ) )
									m_SiegeRankingInfo.iGuildLevel = 0;
								if( data.Length > 2 )
									m_SiegeRankingInfo.guild_name = data[2];
								if( data.Length > 3 && false == int.TryParse( data[3], out m_SiegeRankingInfo.mark_icon_index ) )
									m_SiegeRankingInfo.mark_icon_index = 0;
								if( data.Length > 4 && false == int.TryParse( data[4], out m_SiegeRankingInfo.markBack_icon_index ) )
									m_SiegeRankingInfo.markBack_icon_index = 0;
								// Only the castle entry reads a sixth field into iPlayCount;
								// GetRankingOpt writes five fields, so iPlayCount is set only when
								// the stored opt carries more.
								if( data.Length > 5 && false == int.TryParse( data[5], out m_SiegeRankingInfo.iPlayCount ) )
									m_SiegeRankingInfo.iPlayCount = 0;
							}
						}
					}
					else if( eRanking.eSiegeBattle_Season == i_eType )
					{
						if( null == m_SiegeSeasonRankingInfo )
							m_SiegeSeasonRankingInfo = new Guild_RankingInfo();
						
						m_SiegeSeasonRankingInfo.version = SiegeRanking_Version;
						m_SiegeSeasonRankingInfo.iGuildNo = item.userIdx;
						m_SiegeSeasonRankingInfo.iRanking = (int)item.rank;
						m_SiegeSeasonRankingInfo.iSiegePoint = (ulong)item.score;
						
						if( false == string.IsNullOrEmpty( item.opt ) )
						{
							string[] data = item.opt.Split( '|' );
							int version = 0;
							if( int.TryParse( data[0], out version ) && 1 == version )
							{
								m_SiegeSeasonRankingInfo.version = version;
								if( data.Length > 1 && false == int.TryParse( data[1], out m_SiegeSeasonRankingInfo.iGuildLevel ) )
									m_SiegeSeasonRankingInfo.iGuildLevel = 0;
								if( data.Length > 2 )
									m_SiegeSeasonRankingInfo.guild_name = data[2];
								if( data.Length > 3 && false == int.TryParse( data[3], out m_SiegeSeasonRankingInfo.mark_icon_index ) )
									m_SiegeSeasonRankingInfo.mark_icon_index = 0;
								if( data.Length > 4 && false == int.TryParse( data[4], out m_SiegeSeasonRankingInfo.markBack_icon_index ) )
									m_SiegeSeasonRankingInfo.markBack_icon_index = 0;
							}
						}
					}
				}
				// Set after the loop, so a zero code counts as success even when no row matched
				// this guild.
				getGuildRank_OK = true;
			}
			else
			{
				// A non-zero code only logs: getGuildRank_OK stays false and no notice is shown.
				Debug.Log( "error EndGetGuildRank  output : " + output.Code.ToString() );
			}
		}
		catch( Exception ex )
		{
			Debug.Log( ex.Message );
			string szMsg = LocaleString.Find( "Error.Coroutine_GetMyGuildSiegeRank" );
			PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage( szMsg, null, true );
		}
	}
	
	/// <summary>
	/// Appends one entry per ranked row to o_RankingList without clearing it, so callers clear it
	/// first when they want a fresh list. Rows with an empty opt are skipped, so the list can end
	/// shorter than i_size. The castle kind uses WEEK and the season kind TOTAL, and i_iCastleIndex
	/// is passed on as given.
	/// </summary>
	public IEnumerator Coroutine_GetTopSiegeRank( List<Guild_RankingInfo> o_RankingList, eRanking i_eType, int i_iCastleIndex, short i_size )
	{
		WebServiceFacade<Ranking> webFacade = new WebServiceFacade<Ranking>();
		
		RankPeriod rankPeriod = RankPeriod.WEEK;
		if( eRanking.eSiegeBattle_Season == i_eType )
		{
			rankPeriod = RankPeriod.TOTAL;
		}
		
		getGuildRank_OK = false;
		IAsyncResult arAsyncResult = webFacade.Service.BeginGetSiegeTopRank( ssn, rankPeriod, i_size, i_iCastleIndex, 0, null, null );
		yield return RootScript.WaitWebService( arAsyncResult );
		
		try
		{
			RankInfoResult output = webFacade.Service.EndGetSiegeTopRank( arAsyncResult );
			if( 0 == output.Code )
			{
				foreach( RankInfo item in output.Data )
				{
					if( true == string.IsNullOrEmpty( item.opt ) )
						continue;
					
					Guild_RankingInfo RankingInfo = new Guild_RankingInfo();
					RankingInfo.Clear();
					RankingInfo.version = SiegeRanking_Version;
					RankingInfo.iGuildNo = item.userIdx;
					RankingInfo.iRanking = (int)item.rank;
					RankingInfo.iSiegePoint = (ulong)item.score;
					
					string[] data = item.opt.Split( '|' );
					int version = 0;
					// Unlike the own-guild parser, any version that parses is accepted and stored,
					// so rows carrying another opt version still fill fields 1 to 4.
					if( int.TryParse( data[0], out version ) )
					{
						RankingInfo.version = version;
						if( data.Length > 1 && false == int.TryParse( data[1], out RankingInfo.iGuildLevel ) )
							RankingInfo.iGuildLevel = 0;
						if( data.Length > 2 )
							RankingInfo.guild_name = data[2];
						if( data.Length > 3 && false == int.TryParse( data[3], out RankingInfo.mark_icon_index ) )
							RankingInfo.mark_icon_index = 0;
						if( data.Length > 4 && false == int.TryParse( data[4], out RankingInfo.markBack_icon_index ) )
							RankingInfo.markBack_icon_index = 0;
					}
					o_RankingList.Add( RankingInfo );
				}
				getGuildRank_OK = true;
			}
		}
		catch( Exception ex )
		{
			Debug.Log( ex.Message );
			string szMsg = LocaleString.Find( "Error.Coroutine_GetTopSiegeRank" );
			PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage( szMsg, null, true );
		}
	}
	
	/// <summary>
	/// Siege score for a finished stage: a base score chosen by difficulty, scaled by STEP_POINT
	/// for the stage group, minus ten points per second of play time, and never below 0.
	/// </summary>
	public GameKernel.SecureInt GetAddSiegeScore( float playtime )
	{
		// Play time is first rounded to one decimal through F1 formatting, so 12.34 seconds counts
		// as 12.3.
		string strPlayTime = string.Format( "{0:F1}", playtime );
		float fPlayTime = (float)Convert.ToDouble( strPlayTime );
		
		int stageGroupIndex = (int)WorldMapManager.instance.FindStageGroupIndex( (int)SceneState_Level.instance.stageInfo.Index );
		int groupOffset = ( stageGroupIndex - 50 ) * 10;
		int difficulty = (int)SceneState_Level.instance.stageInfo.Index - ( 50000 + groupOffset );
		
		int score = 0;
		// For group 52 and stage index 50023 the offset is 20 and the difficulty is 3, which
		// selects the Hard score. Any difficulty other than 1, 2 or 3 leaves the score at 0.
		switch( difficulty )
		{
		case 1:
			score = (int)ConsoleValue.Find( "Siege.Score_Easy" );
			break;
		case 2:
			score = (int)ConsoleValue.Find( "Siege.Score_Normal" );
			break;
		case 3:
			score = (int)ConsoleValue.Find( "Siege.Score_Hard" );
			break;
		}
		
		int step = stageGroupIndex - 50;
		// Groups outside 50 to 59 return 0 before any scaling.
		if( 0 > step || STEP_POINT.Length <= step )
		{
			return (GameKernel.SecureInt)0;
		}
		
		// Continuing the example with a Hard score of 1000 and 20.0 seconds: step 2 scales the
		// score to 1400, and 1400 minus 200 gives 1200.
		score = (int)( score * STEP_POINT[step] );
		int addScore = score - (int)( fPlayTime * 10f );
		if( 0 > addScore )
		{
			addScore = 0;
		}
		return (GameKernel.SecureInt)addScore;
	}
	
	public void ClearGuildBattleRankingList() {
		m_GuildBattleRankingList.Clear();
	}
	
	/// <summary>
	/// Clears the guild-battle list and refills it with up to 50 entries for sub-index 0.
	/// </summary>
	public IEnumerator Coroutine_RefreshGuildBattleRanking()
	{
		ClearGuildBattleRankingList();
		yield return RootScript.StartRootCoroutine( Coroutine_GetTopGuildBattleRank( m_GuildBattleRankingList, 0, 50 ) );
	}
	
	/// <summary>
	/// Fetches this guild's guild-battle rank into m_MyGuildBattleRankingInfo. Unlike the siege
	/// version, the entry is not cleared first, so without a matching row it keeps its earlier
	/// values. getGuildRank_OK is set true before the rows are read.
	/// </summary>
	public IEnumerator Coroutine_GetMyGuildBattleRank()
	{
		getGuildRank_OK = false;
		WebServiceFacade<Ranking> webFacade = new WebServiceFacade<Ranking>();
		
		IAsyncResult arAsyncResult = webFacade.Service.BeginGetClanWarMyClanRank( ssn, GuildManager.instance.MyGuildInfo.guild_no, 0, null, null );
		yield return RootScript.WaitWebService( arAsyncResult );
		
		try
		{
			RankInfoResult output = webFacade.Service.EndGetClanWarMyClanRank( arAsyncResult );
			if( 0 == output.Code )
			{
				getGuildRank_OK = true;
				foreach( RankInfo item in output.Data )
				{
					if( item.userIdx != GuildManager.instance.MyGuildInfo.guild_no )
						continue;
					
					if( null == m_MyGuildBattleRankingInfo )
						m_MyGuildBattleRankingInfo = new Guild_RankingInfo();
					
					m_MyGuildBattleRankingInfo.version = GuildBattleRanking_Version;
					m_MyGuildBattleRankingInfo.iGuildNo = item.userIdx;
					// Ranks of 0 or below are stored as 0, and the score is kept in iWinPoint, not
					// iSiegePoint.
					m_MyGuildBattleRankingInfo.iRanking = item.rank > 0 ? (int)item.rank : 0;
					m_MyGuildBattleRankingInfo.iWinPoint = (int)item.score;
					
					if( false == string.IsNullOrEmpty( item.opt ) )
					{
						string[] data = item.opt.Split( '|' );
						int version = 0;
						if( int.TryParse( data[0], out version ) && 1 == version )
						{
							m_MyGuildBattleRankingInfo.version = version;
							if( data.Length > 1 && false == int.TryParse( data[1], out m_MyGuildBattleRankingInfo.iGuildLevel ) )
								m_MyGuildBattleRankingInfo.iGuildLevel = 0;
							if( data.Length > 2 )
								m_MyGuildBattleRankingInfo.guild_name = data[2];
							if( data.Length > 3 && false == int.TryParse( data[3], out m_MyGuildBattleRankingInfo.mark_icon_index ) )
								m_MyGuildBattleRankingInfo.mark_icon_index = 0;
							if( data.Length > 4 && false == int.TryParse( data[4], out m_MyGuildBattleRankingInfo.markBack_icon_index ) )
								m_MyGuildBattleRankingInfo.markBack_icon_index = 0;
						}
					}
				}
			}
		}
		catch( Exception ex )
		{
			Debug.Log( ex.Message );
			string szMsg = LocaleString.Find( "Error.Coroutine_GetTopGuildBattleRank" );
			PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage( szMsg, null, true );
		}
	}
	
	/// <summary>
	/// Guild-battle counterpart of Coroutine_GetTopSiegeRank, with the same append and skip rules;
	/// scores go to iWinPoint and i_subIndex is passed on as given.
	/// </summary>
	public IEnumerator Coroutine_GetTopGuildBattleRank( List<Guild_RankingInfo> o_RankingList, int i_subIndex, short i_size )
	{
		WebServiceFacade<Ranking> webFacade = new WebServiceFacade<Ranking>();
		getGuildRank_OK = false;
		
		IAsyncResult arAsyncResult = webFacade.Service.BeginGetClanWarTopRank( ssn, i_size, i_subIndex, null, null );
		yield return RootScript.WaitWebService( arAsyncResult );
		
		try
		{
			RankInfoResult output = webFacade.Service.EndGetClanWarTopRank( arAsyncResult );
			if( 0 == output.Code )
			{
				getGuildRank_OK = true;
				foreach( RankInfo item in output.Data )
				{
					if( true == string.IsNullOrEmpty( item.opt ) )
						continue;
					
					Guild_RankingInfo RankingInfo = new Guild_RankingInfo();
					RankingInfo.Clear();
					RankingInfo.version = GuildBattleRanking_Version;
					RankingInfo.iGuildNo = item.userIdx;
					RankingInfo.iRanking = (int)item.rank;
					RankingInfo.iWinPoint = (int)item.score;
					
					string[] data = item.opt.Split( '|' );
					int version = 0;
					if( int.TryParse( data[0], out version ) )
					{
						RankingInfo.version = version;
						if( data.Length > 1 && false == int.TryParse( data[1], out RankingInfo.iGuildLevel ) )
							RankingInfo.iGuildLevel = 0;
						if( data.Length > 2 )
							RankingInfo.guild_name = data[2];
						if( data.Length > 3 && false == int.TryParse( data[3], out RankingInfo.mark_icon_index ) )
							RankingInfo.mark_icon_index = 0;
						if( data.Length > 4 && false == int.TryParse( data[4], out RankingInfo.markBack_icon_index ) )
							RankingInfo.markBack_icon_index = 0;
					}
					o_RankingList.Add( RankingInfo );
				}
			}
		}
		catch( Exception ex )
		{
			Debug.Log( ex.Message );
			string szMsg = LocaleString.Find( "Error.Coroutine_GetTopGuildBattleRank" );
			PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage( szMsg, null, true );
		}
	}
	
	/// <summary>
	/// Claims the siege winner reward for this user and guild through the encrypted service call.
	/// The request header is set on the service first, and the reward method is wrapped with the
	/// raw begin and end calls that EncryptCallServiceEx drives.
	/// </summary>
	public IEnumerator Coroutine_P_CLAN_SIEGE_WINNER_REWARD( UIButton i_button = null )
	{
		WebServiceFacade<Clan> webFacade = new WebServiceFacade<Clan>();
		webFacade.Service.EShdValue = CryptoFacade._header;
		
		CryptoFacade.serviceMethod<o_clan_siege_winner_reward, i_clan_siege_winner_reward> serviceMethod = new CryptoFacade.serviceMethod<o_clan_siege_winner_reward, i_clan_siege_winner_reward>( webFacade.Service.P_CLAN_SIEGE_WINNER_REWARD );
		CryptoFacade.encryptServiceMethod beginMethod = new CryptoFacade.encryptServiceMethod( webFacade.Service.BeginSP_CALL_RAW );
		CryptoFacade.encryptServiceMethodEnd endMethod = new CryptoFacade.encryptServiceMethodEnd( webFacade.Service.EndSP_CALL_RAW );
		
		i_clan_siege_winner_reward input = new i_clan_siege_winner_reward();
		input.i_user_no = Player_Info.instance.User_no;
		input.i_clan_no = GuildManager.instance.MyGuildInfo.guild_no;
		
		CoroutineExention.Coroutine<o_clan_siege_winner_reward> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_clan_siege_winner_reward, i_clan_siege_winner_reward, Clan>( webFacade, serviceMethod, beginMethod, endMethod, input );
		yield return arEncrypt.coroutine;
		
		o_clan_siege_winner_reward output = arEncrypt.Value;
		// A non-zero result goes to the shared logic-error handler and ends the coroutine with the
		// optional button still enabled; the button is disabled only after a zero result.
		if( 0 != output.o_result )
		{
			yield return RootScript.HandleLogicErrorWebService<o_clan_siege_winner_reward>( output );
			yield break;
		}
		
		if( null != i_button )
		{
			i_button.isEnabled = false;
		}
		
		// When the reply sets o_mail_box_refresh to 1, the mailbox is checked again before the
		// confirm message opens.
		if( 1 == output.o_mail_box_refresh )
		{
			yield return RootScript.StartRootCoroutine( MailManager.instance.Coroutine_MailCheck( true, false, false ) );
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage( string.Format( LocaleString.Find( "Lobby.Ranking.Siege_Castle.Winner" ) ), null );
		}
	}
}
