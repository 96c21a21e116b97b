/*
 * Holds the client-side player state as one shared object: currencies, counters, party decks, team
 * deck effects, buff managers and server time. The constructor stores each new object in a static
 * field, and the static helpers and the instance property read it back, so a Player_Info must be
 * constructed before any of them is used. Party decks and team deck effect lists exist once per
 * party group. CurrentPartyGroup and CurrentModePartyGroup each pick one group, and several
 * properties turn that choice into the matching dictionary or list. Lookups that match no group
 * return null instead of throwing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GameKernel;
using System;
using LitJson;
using System.Security;

#region Player_Info
public partial class Player_Info
{
	HeroInfo m_PartyFriend;

	public HeroInfo PartyFriend
	{
		get { return m_PartyFriend; }
		set { m_PartyFriend = value; }
	}
	
	/// <summary>
	/// Every construction overwrites the static instance, so the most recently constructed
	/// Player_Info is the one returned by instance and used by the static time helpers.
	/// </summary>
	public Player_Info()
	{
		_instance = this;
	}
	#region define variable

	/// <summary>
	/// These static colors belong to the type rather than to an instance, so they can be read
	/// before any Player_Info exists and are shared by all code that uses them.
	/// </summary>
	static public Color color_pupple = new Color(0.705882f, 0.439215f, 1f, 1f);
	static public Color color_yellow = new Color(0.992156f, 0.90196f, 0.058823f, 1f);
	static public Color color_orange = new Color(1f, 0.517647f, 0f, 1f);
	static public Color color_blue = new Color(0.286274f, 0.580392f, 1f, 1f);

	static public Color color_default = new Color(0.9333333f, 0.862745f, 0.5568627f, 1f);
	static public Color color_rank_first = new Color(1f, 0.871f, 0.416f, 1f);
	static public Color color_rank_second = new Color(1f, 1f, 1f, 1f);
	static public Color color_rank_third = new Color(0.78f, 0.49f, 0.11f, 1f);
	static public Color color_rank_etc = new Color(0.392f, 0.337f, 0.302f, 1f);
	static public Color color_bg_sprite_default = new Color(1f, 0.82f, 0.412f, 1f);
	static public Color color_btn_active = new Color(0.78f, 0.612f, 0.322f, 1f);
	static public Color color_btn_deactivate = new Color(0.439f, 0.373f, 0.259f, 1f);


	// Player info
	private bool loginOK 	   = false;
	/// <summary>
	/// Indexed by the enum coin type. GetPlayCoin(PlayCoinType) reads it with the indexer, so a
	/// type that was never added throws; isContainPlayCoin checks for the key first.
	/// </summary>
	private Dictionary<PlayCoin.PlayCoinType,PlayCoin> playCoins = new Dictionary<PlayCoin.PlayCoinType,PlayCoin>();
	/// <summary>
	/// A second index of PlayCoin objects keyed by string, read by GetPlayCoin(string). A missing
	/// key there yields null rather than an exception.
	/// </summary>
	private Dictionary<string,PlayCoin> playCoinsByChargeType = new Dictionary<string,PlayCoin>();

	private bool m_bNewHeroBook = false;

	private bool playInfo_LoadOK = false;
	private long user_no 		 = 0;			// 유저 고유번호(Primary Key)
	private uint lv 			 = 0;			// 유저 레벨
	private uint randomEvolutionTicket 	   = 0;
	private uint soulStone = 0;
	private int crushStamp = 0;
	private uint dimensionStone 	 = 0;			// 차원석
	private uint luckyKey 		 = 0;			// 럭키 키
	private int honor_point 	 = 0;			// 유저 명예 포인트
	private int friendship_point = 0;			// 유저 우정 포인트
	private int arena_win_cnt_acc= 0;			// 아레나 모드에서 황금 알을 위한 승리 카운트
	private int arena_win_cnt_accmax = 0;		// 아레나 모드에서 황금 알을 위한 승리 카운트 최대치
	private int arena_win_count	 = 0;			// 아레나 모드에서의 승리 횟수
	private int arena_defeat_count = 0;			// 아레나 모드에서의 패배 횟수
	private int arena_rank_point = 0;			// 아레나 모드에서의 랠 포인트
	private int wave_rank_point = 0;			// 무한의 성( 하드모드 ) 모드에서의 연승랭킹
	private int arena_pre_rank_point = 0;		// 아레나 모드에서 금주 랭킹 포인트
	private int wave_pre_rank_point = 0;		// 무한의 성 모드에서 금주 랭킹 포인트
	private int timeattack_prev_rank_point = 0;	// 격전의 탑 지난주 랭킹 포인트
	private int monster_win_count = 0;			// 지배자 승리수
	private int monster_defeat_count = 0;		// 지배자 패배수
	private int monster_rank_point = 0;			// 지배자 랭크 포인트
	private int monster_pre_rank_point = 0;		// 지배자 지난주 랭킹 포인트
	
	private int pvp_week				= 0;	// 주차
	private int pvp_win_cnt       		= 0;	// 승수	
	private int pvp_lose_cnt      		= 0;	// 패수	
	private int pvp_draw_cnt      		= 0;	// 무승부	
	private int pvp_reward_win_cnt 		= 0;
	private int pvp_total_win_cnt      	= 0;	// 누적승수	
	private int pvp_total_lose_cnt     	= 0;	// 누적패수	
	private int pvp_total_draw_cnt     	= 0;	// 누적무승부
	private int pvp_league_rank_week	= 0;	// 리그 주차
	private int pvp_league_rank_point	= 0;	// 리그 랭킹 포인트	
	private int pvp_league_win_cnt  	= 0;	// 리그 승수	
	private int pvp_league_lose_cnt 	= 0;	// 리그 패수	
	private int pvp_league_draw_cnt 	= 0;	// 리그 무승부	
	private int pvp_league_prev_rank_point = 0;	// 리그 지난주 랭킹 포인트
	public int Pvp_League_Prev_Rank_Point_MonthSub = 0;
	
	private int raid_rank_point 		= 0;	// 보스 레이드 주간 누적 랭크 포인트
	private int raid_best_index 		= 0;	// 보검 레이드 최근 공략에 성공한 던전 index
	private int raid_best_point 		= 0;	// 보스 레이드 최근 공략에 성공한 던전에서 받은 랭크점포인트
	private int raid_best_sec 			= 0;	// 보스 레이드 최근 공략에 성공한 던전에서 깨는데 소요된 시간
	private int raid_prev_week 			= 0;	// 레이드 데이터를 누적한 마지막 주차

	//Growth
	private double heroGacha_GemFreeChanceTime = 0;
	private double heroGacha_GoldFreeChanceTime = 0;
	private int growth_crystal_current_Exp = 0;							// 성장 시스템의 꽃을 키우는 재료를 획득하기 위해 몬스터를 잡아서 쌓이는 일반용 크리스탈 경험치
	private int big_growth_crystal_current_Exp = 0;						// 성장 시스템의 꽃을 키우는 재료를 획득하기 위해 몬스터를 잡아서 쌓이는 보스전용 큰 크리스탈 경험치
	private int growth_potion_normal_count = 0;
	private int growth_potion_rare_count = 0;
	private int growth_potion_unique_count = 0;
	private int growth_potion_highest_count = 0;

	// Buff
	public int player_buff;
	public int enemy_buff;	

	private long boss_raid_no		= 0;	// 보스 레이드 회의 구분 키값

	private long BlessShopRemainTime = 0;
	private long[] BlessShopRemainTimeExample = new long[4];
	private long Bless2ShopRemainTime = 0;
	private bool blessShopBuyExam = false;

	private DateTime noticeUpdateTime = DateTime.MinValue;

	private int mileage					= 0;	
	private int mileageSeason			= 0;	
	private bool mileageUpdate			= false;	
	private int totalMileage			= 0;	

	private int freeChanceGachaGoldCount = 0;
	private int freeChanceGachaGemCount = 0;

	private DateTime mileageRemainTime = DateTime.MinValue;
	/// <summary>
	/// DateTime.Today is evaluated when the object is constructed, so this starts at local midnight
	/// of the construction day, not at server time.
	/// </summary>
	private DateTime event_expire_time = DateTime.Today;


	bool bEventStoreOpen = false;
	int eventStoreMaxCount = 0;
	long eventStoreCurrentEventNo = 0;

	public Dictionary<eEventDungeonMode, EventDungeonModeInfo> EventDungeonMap = new Dictionary<eEventDungeonMode, EventDungeonModeInfo>();
	public eEventDungeonMode CurrentEventDungeonMode = eEventDungeonMode.eElectro;
	/// <summary>
	/// Sized by eLuckyBoxType.MAX, so valid indexes are the enum values below MAX; luckyBoxes uses
	/// the same sizing.
	/// </summary>
	public LuckyBoxInfo[] UserApplyLuckyBoxInfo = new LuckyBoxInfo[(Int32)ContentsUIBaseV3.eLuckyBoxType.MAX];
	private DateTime eventDungeonTime = DateTime.MinValue;

	string illustString = string.Empty;

	int towerResetCount = 0;					// 격전의 탑 횟수 초기화
	DateTime towerResetTime = DateTime.MinValue;
	public int TowerResetCountMax;
	public bool TowerNextMonthFlag;
	private DateTime m_TimeAttackEndTime;

	public bool readEventDayOfWeekShop;
	public bool autoEquip_OK;
	private bool b_P_CHARACTER_PARTY_AUTODECK_U;
	public int errorCode;

	private DateTime userJoinDateTime = DateTime.MinValue;
	private string preState = string.Empty;

	#region current level info

	public partial struct stCurrentLevelInfo
	{
		public uint stageIndex;
		public uint recommendPower;
		public int difficulty;

		/// <summary>
		/// Resets the struct to its starting values. stageIndex and difficulty return to zero, and
		/// recommendPower is set to 80 rather than zero.
		/// </summary>
		public void Init()
		{
			stageIndex = 0;
			recommendPower = 80;
			difficulty = 0;
		}
	}

	/// <summary>
	/// A struct held in a field, so CurrentLevelInfo.Init() and member assignments change this
	/// stored value in place. If this became a property, the same calls would act on a returned
	/// copy, and the change would be lost.
	/// </summary>
	public stCurrentLevelInfo CurrentLevelInfo;

	#endregion current level info

	#region

	public partial struct stCurrentArenaInfo
	{
		public int target_user_no;		// 아레나 모드에서 최근 정보를 가져온 유저의 번호

		public void Init()
		{
			target_user_no = 0;
		}
	}

	/// <summary>
	/// A struct field like CurrentLevelInfo, so Init and assignments made through it update the
	/// stored value directly.
	/// </summary>
	public stCurrentArenaInfo CurrentArenaInfo;

	#endregion current arena level info

	#region user lv extension info

	/// <summary>
	/// The literal is larger than int.MaxValue, so it needs long; gold is declared long for the
	/// same reason.
	/// </summary>
	static public long MAX_GOLD = 10000000000;			// 최대 골드 수

	private string nicName 		 	   = "nic";
	private uint heroSlotCount		   = 60;
	private uint heroSlotCount_Max	   = 400;
	private uint exp 		 	       = 210000;
	private uint lvMax				   = 110;
	/// <summary>
	/// Field initializers such as gold, gem, exp and the slot counts are the values the object
	/// holds until other code assigns them.
	/// </summary>
	private long gold 		 		   = 999999999;
	private uint gem 		 		   = 999999;
	/// <summary>
	/// Sized by eMaterial.eMax, so indexes run from zero to one below eMax; indexing with eMax
	/// itself throws.
	/// </summary>
	private int[] materials		 	   = new int[(Int32)eMaterial.eMax];
	private Dictionary<SByte, int> m_EquipitemPieceList = new Dictionary<sbyte, int>();		// 보유한 장비 조각 정보

	private int[] luckyBoxes 	 	   = new int[(Int32)ContentsUIBaseV3.eLuckyBoxType.MAX];
	private Int16 equipItemSlotCount   = 60;
	private Int16 equipItemSlotCount_Max = 100;
	private SByte practiseOpenStage    = 1;
	string arena_win_message			= string.Empty;

	int mail_basic_count = 100;
	int mail_cur_count = 100;

	/// <summary>
	/// Three separate selectors: m_CurrentPartyGroup drives CurrentPartyList and
	/// CurrentTeamDeckEffectList, m_ModePartyGroup drives ModePartyList and
	/// CurrentModeTeamDeckEffectList, and m_PrevPartyGroup is what RestorePrevPartyGroup falls back
	/// to.
	/// </summary>
	private ePartyGroup m_CurrentPartyGroup = ePartyGroup.eGroup_1;
	private ePartyGroup m_PrevPartyGroup    = ePartyGroup.eGroup_1;
	ePartyGroup m_ModePartyGroup = ePartyGroup.eGroup_1;
	private bool m_is_hero_party_change = false;
	private bool m_is_monster_party_change = false;
	#region VIP Info

	UnityEngine.Color classIcon_Purple_Color = new Color(0.811f, 0.454f, 1f);
	UnityEngine.Color class_Icon_Yellow_Color = new Color(0.964f, 0.76f, 0.227f);

	#endregion VIP Info

	#region user lv extension info
	public partial struct stUserLvExtensionInfo
	{
		#region active

		// 배틀 파워 증가 버프 - %
		public float IncreaseBattlePowerBuff;

		// 클래스 익스퍼트 버프 — 값
		public int ClassExpertBuff;

		// 마계의 균열 추가획득 - %
		public float DarkRiftPlusIncrease;

		// 금화 추가 획득 - %
		public float ExtendedGoldBuff;

		// 우정포인트 추가 획득 - %
		public float ExtendedFriendshipBuff;

		// 명예포인트 추가 획득 - %
		public float ExtendedHonorBuff;

		// 경험치 추가 획득 버프 — %
		public float ExtendedExpBuff;

		//진화 연출 생략
		public bool IsSkipEvolutionControlCheck;

		//영혼의 돌 추가 획득
		public float ExtendedSoulStoneGet;
		#endregion active

		#region passive

		// 스테이지 경험치 바 추가 획득
		public int ExtendedExpBarBuff;

		// 신규 유저 보호 - %
		public float NewUserProtect;

		// CRI 확률 증가 — %
		public float CriticalIncreaseBuff;

		// 전 능력치 증가 - %
		public float AllStatIncreaseBuff;

		// 경험치 추가 획득 버프 — %
		public float EXP_Rate;
		#endregion passive

		/// <summary>
		/// Zeroes every buff except ExtendedSoulStoneGet. Because this is a struct, the
		/// UserLvExtensionInfo field starts zeroed, with ExtendedSoulStoneGet at 0 as well, until
		/// Init is called on it.
		/// </summary>
		public void Init()
		{
			#region active
			IncreaseBattlePowerBuff = 0f;
			DarkRiftPlusIncrease = 0f;
			ExtendedGoldBuff = 0f;
			ExtendedFriendshipBuff = 0f;
			ExtendedHonorBuff = 0f;
			ExtendedExpBuff = 0f;
			IsSkipEvolutionControlCheck = false;
			// Starts at 1 while every other float in the struct starts at 0. Code that reads it
			// gets 1, not 0, after Init.
			ExtendedSoulStoneGet = 1f;
			#endregion active

			#region passive
			ExtendedExpBarBuff = 0;
			NewUserProtect = 0f;
			CriticalIncreaseBuff = 0f;
			AllStatIncreaseBuff = 0f;
			EXP_Rate = 0f;

			ClassExpertBuff = 0;
			#endregion passive
		}
	}

	/// <summary>
	/// Calling UserLvExtensionInfo.Init() on this field updates it in place; copying it to a local
	/// first and calling Init on the copy leaves the field unchanged.
	/// </summary>
	public stUserLvExtensionInfo UserLvExtensionInfo;

	#endregion user lv extension info

	/// <summary>
	/// Two SaveSort_HeroInven objects built with different name strings, one for the hero inventory
	/// and one for the hero book. Their setters allow either to be replaced wholesale.
	/// </summary>
	private SaveSort_HeroInven m_SaveHeroInven = new SaveSort_HeroInven("m_SaveHeroInven");
	private SaveSort_HeroInven m_SaveHeroBook = new SaveSort_HeroInven("m_SaveHeroBook");
    private SaveSort_RuneInven m_SaveRuneInven = new SaveSort_RuneInven();

	/// <summary>
	/// Heroes keyed by a long and runes keyed by an int. HeroList and RuneList hand out these same
	/// dictionaries, so callers edit the live collections.
	/// </summary>
	Dictionary<long, HeroInfo> m_HeroList = new Dictionary<long, HeroInfo>();
    Dictionary<int, RuneInfo> m_RuneList = new Dictionary<int, RuneInfo>();

	/// <summary>
	/// One slot-to-hero dictionary per party group. CurrentPartyList, ModePartyList and
	/// GetPartyList return these same instances, so an edit made through one view shows up in every
	/// other view that selects the same group.
	/// </summary>
	Dictionary<ePartySlot, HeroInfo> m_PartyList_1 = new Dictionary<ePartySlot, HeroInfo>();
	Dictionary<ePartySlot, HeroInfo> m_PartyList_2 = new Dictionary<ePartySlot, HeroInfo>();
	Dictionary<ePartySlot, HeroInfo> m_PartyList_3 = new Dictionary<ePartySlot, HeroInfo>();
	Dictionary<ePartySlot, HeroInfo> m_PartyList_4 = new Dictionary<ePartySlot, HeroInfo>();
	Dictionary<ePartySlot, HeroInfo> m_PartyList_5 = new Dictionary<ePartySlot, HeroInfo>();
	Dictionary<ePartySlot, HeroInfo> m_PartyList_6 = new Dictionary<ePartySlot, HeroInfo>();
	Dictionary<ePartySlot, HeroInfo> m_PartyList_Monster = new Dictionary<ePartySlot, HeroInfo>();
	Dictionary<ePartySlot, HeroInfo> m_PartyList_Guild = new Dictionary<ePartySlot, HeroInfo>();
	Dictionary<ePartySlot, HeroInfo> m_PartyList_Arena = new Dictionary<ePartySlot, HeroInfo>();
	Dictionary<ePartySlot, HeroInfo> m_PartyList_InfinityWave = new Dictionary<ePartySlot, HeroInfo>();
	Dictionary<ePartySlot, HeroInfo> m_PartyList_Tower = new Dictionary<ePartySlot, HeroInfo>();
	Dictionary<ePartySlot, HeroInfo> m_PartyList_Guild1 = new Dictionary<ePartySlot, HeroInfo>();
	Dictionary<ePartySlot, HeroInfo> m_PartyList_Guild2 = new Dictionary<ePartySlot, HeroInfo>();
	Dictionary<ePartySlot, HeroInfo> m_PartyList_ArenaNet = new Dictionary<ePartySlot, HeroInfo>();		// 아레나 방어덱 정보
	
	/// <summary>
	/// One effect list per party group, mirroring the party dictionaries except that no list exists
	/// for eGroup_Monster.
	/// </summary>
	List<SecureInt> m_TeamDeckEffectList_1 = new List<SecureInt>();
	List<SecureInt> m_TeamDeckEffectList_2 = new List<SecureInt>();
	List<SecureInt> m_TeamDeckEffectList_3 = new List<SecureInt>();
	List<SecureInt> m_TeamDeckEffectList_4 = new List<SecureInt>();
	List<SecureInt> m_TeamDeckEffectList_5 = new List<SecureInt>();
	List<SecureInt> m_TeamDeckEffectList_6 = new List<SecureInt>();
	List<SecureInt> m_TeamDeckEffectList_Guild = new List<SecureInt>();
	List<SecureInt> m_TeamDeckEffectList_Tower = new List<SecureInt>();
	List<SecureInt> m_TeamDeckEffectList_InfinityWave = new List<SecureInt>();
	List<SecureInt> m_TeamDeckEffectList_Arena = new List<SecureInt>();
	List<SecureInt> m_TeamDeckEffectList_Guild1 = new List<SecureInt>();
	List<SecureInt> m_TeamDeckEffectList_Guild2 = new List<SecureInt>();
	List<SecureInt> m_TeamDeckEffectList_ArenaNet = new List<SecureInt>();	// 아레나 방어덱 효과

	List<Int32> m_TeamDeckEffectInfo_Type = new List<Int32>();
	Dictionary<Int32, List<Int32>> m_TeamDeckEffectInfo_Hero = new Dictionary<Int32, List<Int32>>();

	/// <summary>
	/// Two independent BuffManager objects, exposed read-only as Buff_UI_Mgr and Buff_InGame_Mgr;
	/// the properties never replace them.
	/// </summary>
	BuffManager m_Buff_UI_Manager = new BuffManager();
	BuffManager m_Buff_InGame_Manager = new BuffManager();
	
	List<HeroInfo> m_HeroBookList = new List<HeroInfo>();
	List<Record_NewHeroInfo> m_NewHeroList = new List<Record_NewHeroInfo>();
	Dictionary<int, Record_IllustInfo> m_IllustList = new Dictionary<int, Record_IllustInfo>();
	Dictionary<int, Record_IllustInfo> m_IllustList_heroIndex = new Dictionary<int, Record_IllustInfo>();		// 영웅 인덱스 번호로 찾을 수 있는 일러스트 리스트

	Dictionary<int, PractiseInfo> m_PractiseInfoList = new Dictionary<int, PractiseInfo>();
	Dictionary<long, EquipItemInfo> m_EquipItemList = new Dictionary<long, EquipItemInfo>();

	public eDificulty difficulty = eDificulty.eEasy;

	byte attributeDay = 7;

	DateTime m_LoginRealTime = DateTime.MinValue;

	#endregion user lv extension info

	#endregion define variable

	/// <summary>
	/// The source of server time for GetCurrentServerTime, InServerTime and IsServerTimeOut, which
	/// reach it through the static instance.
	/// </summary>
	public ServerDateTime _serverDateTime = new ServerDateTime();

	/// <summary>
	/// Set only by the constructor. Until a Player_Info is constructed it stays null, and every
	/// static helper that goes through instance throws NullReferenceException.
	/// </summary>
	static Player_Info _instance = null;

	static int order_no = 0;


	/// <summary>
	/// Returns server time as ServerDateTime reports it, read through the static instance.
	/// </summary>
	public static DateTime GetCurrentServerTime()
	{
		return instance._serverDateTime.GetServerDateTime();
	}

	/// <summary>
	/// True only when server time lies strictly between start and end; a server time equal to
	/// either bound returns false.
	/// </summary>
	public static bool InServerTime(DateTime start, DateTime end)
	{
		// Server time is read twice, once for each comparison. Example: start 10:00, end 11:00 and
		// server time 10:30 gives true, while 10:00 or 11:00 exactly gives false.
		if(start < Player_Info.instance._serverDateTime.GetServerDateTime() && end > Player_Info.instance._serverDateTime.GetServerDateTime())
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// True only once server time has passed end; a server time equal to end still returns false.
	/// </summary>
	public static bool IsServerTimeOut(DateTime end)
	{
		if(end < Player_Info.instance._serverDateTime.GetServerDateTime())
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Returns the last constructed Player_Info, or null if none has been constructed yet.
	/// </summary>
	public static Player_Info instance
	{
		get{ return _instance; }
	}

	/// <summary>
	/// Uses the dictionary indexer, so an unknown coin type throws KeyNotFoundException instead of
	/// returning null; call isContainPlayCoin first when the type may be missing.
	/// </summary>
	public PlayCoin GetPlayCoin(PlayCoin.PlayCoinType coinType)
	{
		return playCoins[coinType];
	}

	/// <summary>
	/// TryGetValue leaves result null when the key is absent, so callers must handle a null return.
	/// A null key makes the dictionary throw.
	/// </summary>
	public PlayCoin GetPlayCoin(string coinType)
	{
		PlayCoin result = null;
		playCoinsByChargeType.TryGetValue(coinType,out result);
		return result;
	}

	/// <summary>
	/// Guard for the enum overload of GetPlayCoin, which throws on a missing key.
	/// </summary>
	public bool isContainPlayCoin(PlayCoin.PlayCoinType coinType)
	{
		return playCoins.ContainsKey(coinType);
	}

	public SaveSort_HeroInven SaveHeroInven
	{
		get{ return m_SaveHeroInven; }
		set{ m_SaveHeroInven = value; }
	}

	public SaveSort_HeroInven SaveHeroBook
	{
		get{ return m_SaveHeroBook; }
		set{ m_SaveHeroBook = value; }
	}

    public SaveSort_RuneInven SaveRuneInven
    {
        get { return m_SaveRuneInven; }
        set { m_SaveRuneInven = value; }
    }

	public BuffManager Buff_UI_Mgr
	{
		get{ return m_Buff_UI_Manager; }
	}
	public BuffManager Buff_InGame_Mgr
	{
		get{ return m_Buff_InGame_Manager; }
	}

	/// <summary>
	/// Shuffles the list in place with the Fisher–Yates method: it walks from the end and swaps
	/// each position with a random position at or before it. A new System.Random is created on
	/// every call.
	/// </summary>
	public static void ListRandomShuffle<T>(System.Collections.Generic.IList<T> list) 
	{
		System.Random rng = new System.Random();  
		int n = list.Count;  

		// Lists with zero or one element skip the loop and stay unchanged.
		while (n > 1)
		{  
			n--;  

			// k is drawn from 0 to n inclusive, so an element may swap with itself. Example with
			// three items: n becomes 2 and k is drawn from 0–2, giving the last slot; then n
			// becomes 1 and k is drawn from 0–1, giving the middle slot; the loop then stops.
			int k = rng.Next(n + 1);  

			T value = list[k];  

			list[k] = list[n];  

			list[n] = value;  
		}  
	}

	public UnityEngine.Color ClassIcon_Purple_Color
	{
		get { return classIcon_Purple_Color; }
	}

	public UnityEngine.Color ClassIcon_Yellow_Color
	{
		get { return class_Icon_Yellow_Color; }
	}

	public bool MileageUpdateTime
	{
		get { return mileageUpdate; }
		set { mileageUpdate = value; }
	}

	public string IllustString
	{
		get { return illustString; }
		set { illustString = value; }
	}

	public ePartyGroup CurrentPartyGroup
	{
		get{ return m_CurrentPartyGroup; }
		set{ m_CurrentPartyGroup = value; }
	}

	public ePartyGroup CurrentModePartyGroup
	{
		get { return m_ModePartyGroup; }
		set { m_ModePartyGroup = value; }
	}

	public ePartyGroup PrevPartyGroup
	{
		get{ return m_PrevPartyGroup; }
		set{ m_PrevPartyGroup = value; }
	}

	/// <summary>
	/// Falls back to m_PrevPartyGroup only when the current group is the monster group; any other
	/// group is returned unchanged. PrevPartyGroup itself is not modified.
	/// </summary>
	public ePartyGroup RestorePrevPartyGroup()
	{
		if(m_CurrentPartyGroup == ePartyGroup.eGroup_Monster)
		{
			m_CurrentPartyGroup = m_PrevPartyGroup;
		}
		return m_CurrentPartyGroup;
	}

	/// <summary>
	/// Maps m_CurrentPartyGroup to its party dictionary. Any group not listed in the switch gives
	/// null, so callers must check for null.
	/// </summary>
	public Dictionary<ePartySlot, HeroInfo> CurrentPartyList
	{
		get
		{
			switch(m_CurrentPartyGroup)
			{
			case ePartyGroup.eGroup_1:  	  return m_PartyList_1;
			case ePartyGroup.eGroup_2:  	  return m_PartyList_2;
			case ePartyGroup.eGroup_3:  	  return m_PartyList_3;
			case ePartyGroup.eGroup_4:  	  return m_PartyList_4;
			case ePartyGroup.eGroup_5:  	  return m_PartyList_5;
			case ePartyGroup.eGroup_6:  	  return m_PartyList_6;
			case ePartyGroup.eGroup_Monster:  return m_PartyList_Monster;
			case ePartyGroup.eGroup_Arena:	  return m_PartyList_Arena;
			case ePartyGroup.eGroup_InfiniteWave: return m_PartyList_InfinityWave;
			case ePartyGroup.eGroup_Tower: return m_PartyList_Tower;
			case ePartyGroup.eGroup_Guild: return m_PartyList_Guild;
			case ePartyGroup.eGroup_Guild1: return m_PartyList_Guild1;
			case ePartyGroup.eGroup_Guild2: return m_PartyList_Guild2;
			case ePartyGroup.eGroup_ArenaNet: return m_PartyList_ArenaNet;
			}

			// Reached for group values with no matching case.
			return null;
		}
	}

	/// <summary>
	/// Same mapping as CurrentPartyList but keyed on m_ModePartyGroup. When both selectors name the
	/// same group, both properties return the same dictionary.
	/// </summary>
	public Dictionary<ePartySlot, HeroInfo> ModePartyList
	{
		get
		{
			switch (m_ModePartyGroup)
			{
				case ePartyGroup.eGroup_1: return m_PartyList_1;
				case ePartyGroup.eGroup_2: return m_PartyList_2;
				case ePartyGroup.eGroup_3: return m_PartyList_3;
				case ePartyGroup.eGroup_4: return m_PartyList_4;
				case ePartyGroup.eGroup_5: return m_PartyList_5;
				case ePartyGroup.eGroup_6: return m_PartyList_6;
				case ePartyGroup.eGroup_Monster: return m_PartyList_Monster;
				case ePartyGroup.eGroup_Arena: return m_PartyList_Arena;
				case ePartyGroup.eGroup_InfiniteWave: return m_PartyList_InfinityWave;
				case ePartyGroup.eGroup_Tower: return m_PartyList_Tower;
				case ePartyGroup.eGroup_Guild: return m_PartyList_Guild;
				case ePartyGroup.eGroup_Guild1: return m_PartyList_Guild1;
				case ePartyGroup.eGroup_Guild2: return m_PartyList_Guild2;
				case ePartyGroup.eGroup_ArenaNet: return m_PartyList_ArenaNet;
			}

			return null;
		}
	}

	/// <summary>
	/// Always the monster party dictionary, whatever group is currently selected.
	/// </summary>
	public Dictionary<ePartySlot, HeroInfo> MonsterPartyList
	{
		get { return m_PartyList_Monster; }
	}

	/// <summary>
	/// A monster party counts as valid only when it has a leader slot and the hero in that slot
	/// reports not empty.
	/// </summary>
	public bool IsValidMonsterParty
	{
		get
		{
			if(m_PartyList_Monster == null)	return false;
			// ContainsKey is checked first so the indexer never throws for a missing leader slot.
			return m_PartyList_Monster.ContainsKey(ePartySlot.eLeader) && !m_PartyList_Monster[ePartySlot.eLeader].IsEmpty();
		}
	}

	/// <summary>
	/// Write-only switch that routes the flag by the current group: the monster flag when the
	/// monster group is selected, otherwise the hero flag. Read the two flags through
	/// IsHeroPartyChange and IsMonsterPartyChange.
	/// </summary>
	public bool IsPartyChange
	{
		set
		{
			if(CurrentPartyGroup == ePartyGroup.eGroup_Monster)
			{
				IsMonsterPartyChange = value;
			}
			else
			{
				IsHeroPartyChange = value;
			}
		}
	}

	public bool IsHeroPartyChange
	{
		get { return m_is_hero_party_change; }
		set { m_is_hero_party_change = value; }
	}

	public bool IsMonsterPartyChange
	{
		get { return m_is_monster_party_change; }
		set { m_is_monster_party_change = value; }
	}

    /// <summary>
    /// The same mapping as the two party-list properties, but for an explicit group, which lets
    /// callers reach a deck without changing the selectors.
    /// </summary>
    public Dictionary<ePartySlot, HeroInfo> GetPartyList(ePartyGroup i_group)
    {
        switch (i_group)
        {
            case ePartyGroup.eGroup_1: return m_PartyList_1;
            case ePartyGroup.eGroup_2: return m_PartyList_2;
            case ePartyGroup.eGroup_3: return m_PartyList_3;
            case ePartyGroup.eGroup_4: return m_PartyList_4;
            case ePartyGroup.eGroup_5: return m_PartyList_5;
            case ePartyGroup.eGroup_6: return m_PartyList_6;
            case ePartyGroup.eGroup_Monster: return m_PartyList_Monster;
            case ePartyGroup.eGroup_Arena: return m_PartyList_Arena;
            case ePartyGroup.eGroup_Tower: return m_PartyList_Tower;
            case ePartyGroup.eGroup_InfiniteWave: return m_PartyList_InfinityWave;
            case ePartyGroup.eGroup_Guild: return m_PartyList_Guild;
            case ePartyGroup.eGroup_Guild1: return m_PartyList_Guild1;
            case ePartyGroup.eGroup_Guild2: return m_PartyList_Guild2;
            case ePartyGroup.eGroup_ArenaNet: return m_PartyList_ArenaNet;
        }

        // Logged only when the group matches no case, just before null is returned.
        Debug.Log("GetPartyList is null ");

        return null;
    }

	/// <summary>
	///	 현재 설정된 팀덱의 효과 리스트를 추출합니다.
	/// </summary>
	public List<SecureInt> CurrentTeamDeckEffectList
	{
		// Unlike CurrentPartyList, this has no branch for eGroup_Monster, so it returns null while
		// the monster group is selected.
		get
		{
			if(m_CurrentPartyGroup == ePartyGroup.eGroup_1)				return m_TeamDeckEffectList_1;
			if(m_CurrentPartyGroup == ePartyGroup.eGroup_2)				return m_TeamDeckEffectList_2;
			if(m_CurrentPartyGroup == ePartyGroup.eGroup_3)				return m_TeamDeckEffectList_3;
			if(m_CurrentPartyGroup == ePartyGroup.eGroup_4)				return m_TeamDeckEffectList_4;
			if(m_CurrentPartyGroup == ePartyGroup.eGroup_5)				return m_TeamDeckEffectList_5;
			if(m_CurrentPartyGroup == ePartyGroup.eGroup_6)				return m_TeamDeckEffectList_6;
			if(m_CurrentPartyGroup == ePartyGroup.eGroup_Guild)			return m_TeamDeckEffectList_Guild;
			if(m_CurrentPartyGroup == ePartyGroup.eGroup_InfiniteWave)	return m_TeamDeckEffectList_InfinityWave;
			if(m_CurrentPartyGroup == ePartyGroup.eGroup_Tower)			return m_TeamDeckEffectList_Tower;
			if(m_CurrentPartyGroup == ePartyGroup.eGroup_Arena)			return m_TeamDeckEffectList_Arena;
			if(m_CurrentPartyGroup == ePartyGroup.eGroup_Guild1)		return m_TeamDeckEffectList_Guild1;
			if(m_CurrentPartyGroup == ePartyGroup.eGroup_Guild2)		return m_TeamDeckEffectList_Guild2;
			if(m_CurrentPartyGroup == ePartyGroup.eGroup_ArenaNet)		return m_TeamDeckEffectList_ArenaNet;

			// Reached for the monster group and for any group value not checked above.
			return null;
		}
	}

	/// <summary>
	///	 현재 설정된 팀덱 모드의 리스트를 추출합니다.
	/// </summary>
	public List<SecureInt> CurrentModeTeamDeckEffectList
	{
		get
		{
			if (m_ModePartyGroup == ePartyGroup.eGroup_1)				return m_TeamDeckEffectList_1;
			if (m_ModePartyGroup == ePartyGroup.eGroup_2)				return m_TeamDeckEffectList_2;
			if (m_ModePartyGroup == ePartyGroup.eGroup_3)				return m_TeamDeckEffectList_3;
			if (m_ModePartyGroup == ePartyGroup.eGroup_4)				return m_TeamDeckEffectList_4;
			if (m_ModePartyGroup == ePartyGroup.eGroup_5)				return m_TeamDeckEffectList_5;
			if (m_ModePartyGroup == ePartyGroup.eGroup_6)				return m_TeamDeckEffectList_6;
			if (m_ModePartyGroup == ePartyGroup.eGroup_Guild)			return m_TeamDeckEffectList_Guild;
			if (m_ModePartyGroup == ePartyGroup.eGroup_InfiniteWave)	return m_TeamDeckEffectList_InfinityWave;
			if (m_ModePartyGroup == ePartyGroup.eGroup_Tower)			return m_TeamDeckEffectList_Tower;
			if (m_ModePartyGroup == ePartyGroup.eGroup_Arena)			return m_TeamDeckEffectList_Arena;
			if (m_ModePartyGroup == ePartyGroup.eGroup_Guild1)			return m_TeamDeckEffectList_Guild1;
			if (m_ModePartyGroup == ePartyGroup.eGroup_Guild2)			return m_TeamDeckEffectList_Guild2;
			if (m_ModePartyGroup == ePartyGroup.eGroup_ArenaNet)		return m_TeamDeckEffectList_ArenaNet;

			return null;
		}
	}

	/// <summary>
	/// Builds a new list on every get. Each effect id in the current group's list is looked up in
	/// Table_TeamDeckEffect_Info and its SkillIndex is collected.
	/// </summary>
	public List<SecureInt> CurrentTeamDeckEffectList_SkillIndex
	{
		get
		{
			List<SecureInt> teamDeckSkillList = new List<SecureInt>();

			List<SecureInt> currentTeamDeckEffectList = CurrentTeamDeckEffectList;
			// Returns null, not an empty list, when the current group has no effect list; an
			// effect list with no matching records gives an empty list instead.
			if(currentTeamDeckEffectList == null)	return null;
			
			Record_TeamDeckEffect_Info rec = null;
			for(int i = 0; i < currentTeamDeckEffectList.Count; i++)
			{
				// Ids with no record are skipped, so the result can be shorter than the input.
				// Example: effects [A, B] where only A has a record give a one-element list
				// holding A's SkillIndex.
				rec = GameDatabase.FindRecord("Table_TeamDeckEffect_Info", currentTeamDeckEffectList[i]) as Record_TeamDeckEffect_Info;
				if(rec != null)
				{
					teamDeckSkillList.Add((rec as Record_TeamDeckEffect_Info).SkillIndex);
				}
			}

			// Input order is kept for the ids that were found.
			return teamDeckSkillList;
		}
	}

	/// <summary>
	/// Same lookup as CurrentTeamDeckEffectList_SkillIndex, but based on the mode group's effect
	/// list. It also returns null when that group has no list, such as the monster group.
	/// </summary>
	public List<SecureInt> CurrentModeTeamDeckEffectList_SkillIndex
	{
		get
		{
			List<SecureInt> teamDeckSkillList = new List<SecureInt>();

			List<SecureInt> currentTeamDeckEffectList = CurrentModeTeamDeckEffectList;
			
			if (currentTeamDeckEffectList == null) return null;

			Record_TeamDeckEffect_Info rec = null;
			for (int i = 0; i < currentTeamDeckEffectList.Count; i++)
			{
				rec = GameDatabase.FindRecord("Table_TeamDeckEffect_Info", currentTeamDeckEffectList[i]) as Record_TeamDeckEffect_Info;
				if (rec != null)
				{
					teamDeckSkillList.Add((rec as Record_TeamDeckEffect_Info).SkillIndex);
				}
			}

			return teamDeckSkillList;
		}
	}

	/// <summary>
	/// Explicit-group version of CurrentTeamDeckEffectList. The monster group and any unlisted
	/// value reach the log line and return null.
	/// </summary>
	public List<SecureInt> GetTeamDeckEffectList(ePartyGroup i_group)
	{
		if(i_group == ePartyGroup.eGroup_1)						return m_TeamDeckEffectList_1;
		if(i_group == ePartyGroup.eGroup_2)						return m_TeamDeckEffectList_2;
		if(i_group == ePartyGroup.eGroup_3)						return m_TeamDeckEffectList_3;
		if(i_group == ePartyGroup.eGroup_4)						return m_TeamDeckEffectList_4;
		if(i_group == ePartyGroup.eGroup_5)						return m_TeamDeckEffectList_5;
		if(i_group == ePartyGroup.eGroup_6)						return m_TeamDeckEffectList_6;
		if(i_group == ePartyGroup.eGroup_Guild)					return m_TeamDeckEffectList_Guild;
		if(i_group == ePartyGroup.eGroup_InfiniteWave)			return m_TeamDeckEffectList_InfinityWave;
		if(i_group == ePartyGroup.eGroup_Tower)					return m_TeamDeckEffectList_Tower;
		if(i_group == ePartyGroup.eGroup_Arena)					return m_TeamDeckEffectList_Arena;
		if(i_group == ePartyGroup.eGroup_Guild1)				return m_TeamDeckEffectList_Guild1;
		if (i_group == ePartyGroup.eGroup_Guild2)				return m_TeamDeckEffectList_Guild2;
		if (i_group == ePartyGroup.eGroup_ArenaNet)				return m_TeamDeckEffectList_ArenaNet;

		Debug.Log("GetTeamDeckEffectList is null ");

		return null;
	}

	#region module code

	/// <summary>
	/// Returns the live dictionary, not a copy, so adding or removing entries through it changes
	/// the player's hero list directly.
	/// </summary>
	public Dictionary<long, HeroInfo> HeroList
	{
		get{ return m_HeroList; }
	}

	public Dictionary<int, RuneInfo> RuneList
	{
		get{ return m_RuneList; }
	}

    #endregion module code
}
#endregion Player_Info
