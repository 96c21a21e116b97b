/*
 * Builds and resets the per-player runtime state held on Player_Info: the play-coin pools, the UI
 * camera's input mode, the party and team deck effect lists, and every counter, timer and
 * collection that a fresh session starts from. CreatePlayCoinAll registers each coin pool in two
 * lookups, one keyed by coin type and one keyed by a one-letter charge code, using maximum counts
 * read from ConsoleValue or written inline. Initialize empties the collections, puts scalar fields
 * back to fixed starting values, and then re-initializes the attendance, ranking, guild, total
 * battle and hall-of-heroes singletons. useTouch and IsUseTouch read and write the same UICamera
 * flags.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using GameKernel;

public partial class Player_Info
{
	/// <summary>
	/// Puts the same PlayCoin object into both playCoins (keyed by coin type) and
	/// playCoinsByChargeType (keyed by charge code), so a lookup by either key reaches one shared
	/// pool; calling again with an existing key replaces the earlier entry in that dictionary.
	/// </summary>
	private	void	createPlayCoin(PlayCoin.PlayCoinType coinType, string chargeType, int maxCount, int rechargeSeconds)
	{
		PlayCoin clsPlayCoin = new PlayCoin(coinType, chargeType, maxCount, rechargeSeconds);
		playCoins[coinType] = clsPlayCoin;
		playCoinsByChargeType[chargeType] = clsPlayCoin;
	}
	
	/// <summary>
	/// Builds the 15 pools, each with its own coin type and its own charge letter, so neither
	/// dictionary loses an entry. Maximum counts come either from ConsoleValue.Find, cast to int,
	/// or from inline constants, and the last argument is the recharge-seconds value given to the
	/// PlayCoin constructor.
	/// </summary>
	public	void	CreatePlayCoinAll(){
		int iPigMaxCoin = (int)ConsoleValue.Find("PigMaxCoin");
		int iMaxCount = (int)ConsoleValue.Find("AphroditeQuestMaxCount");
		int iTakenCount = (int)ConsoleValue.Find("MissionStaminaMaxCount");
		int iPrivMaxCount = (int)ConsoleValue.Find( "PvpLeagueMaxCount" );

		// Mission takes its maximum from the "MissionStaminaMaxCount" console value and a
		// 300-second recharge value, which is five minutes; 1800 further down is 30 minutes and
		// 86400 is one day.
		this.createPlayCoin(PlayCoin.PlayCoinType.Mission, "M", iTakenCount, 300);
		
		// Arena, PvpLeague, GuildSiegeBattle and GuildSiegeDungeon pass 0 as the recharge value;
		// what PlayCoin does with 0 is decided inside PlayCoin.
		this.createPlayCoin(PlayCoin.PlayCoinType.Arena, "A", (int) ConsoleValue.Find("ReNewArenaMaxCoin"), 0);
		this.createPlayCoin(PlayCoin.PlayCoinType.Wave, "W", 5, 1800);
		this.createPlayCoin(PlayCoin.PlayCoinType.Tower, "T", (int) ConsoleValue.Find("TowerCoinMax"), 1800);
		this.createPlayCoin(PlayCoin.PlayCoinType.Pig, "P", iPigMaxCoin, 86400);
		this.createPlayCoin(PlayCoin.PlayCoinType.GuildDungeon, "C", 2, 86400);
		this.createPlayCoin(PlayCoin.PlayCoinType.Monster, "B", 10, 1800);
		this.createPlayCoin(PlayCoin.PlayCoinType.GuildGiantBoss, "G", 2, 86400);
		
		this.createPlayCoin(PlayCoin.PlayCoinType.Pvp, "V", 10, 1800);
		this.createPlayCoin(PlayCoin.PlayCoinType.PvpLeague, "L", iPrivMaxCount, 0);
		this.createPlayCoin(PlayCoin.PlayCoinType.GuildSiegeBattle, "S", 10, 0);
		this.createPlayCoin(PlayCoin.PlayCoinType.GuildBattle, "I", 10, 7200 );
		this.createPlayCoin(PlayCoin.PlayCoinType.GuildSiegeDungeon, "D", 100, 0);
		this.createPlayCoin(PlayCoin.PlayCoinType.NetPlay, "R", 10, 86400 );
		this.createPlayCoin(PlayCoin.PlayCoinType.AphroditeQuest, "N", iMaxCount, 86400 );
	}
	
	/// <summary>
	/// Runs when the garbage collector finalizes the object and passes the cleanup to Release.
	/// </summary>
	~Player_Info(){
		
		Release();
	}
	
	/// <summary>
	/// Uses the touch.
	/// true == Touch Controll
	/// false == Mouse Controll
	/// </summary>
	public void		useTouch(bool i_flag)
	{
		// On Android and iPhone the flag drives touch and mouse input is forced off. On every
		// other platform the flag drives mouse input and touch is forced off. If the main camera
		// has no UICamera component, nothing changes.
		UICamera uCam = UICamera.mainCamera.GetComponent<UICamera>();
		if (null == uCam){
			return;
		}

		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer){
			uCam.GetComponent<UICamera>().useMouse = false;
			uCam.GetComponent<UICamera>().useTouch = i_flag;
		}else{
			uCam.GetComponent<UICamera>().useMouse = i_flag;
			uCam.GetComponent<UICamera>().useTouch = false;
		}
	}

	/// <summary>
	/// Reports the flag that useTouch sets on the current platform: useTouch on mobile and useMouse
	/// elsewhere. With no UICamera component it returns true.
	/// </summary>
	public bool IsUseTouch()
	{
		UICamera uCam = UICamera.mainCamera.GetComponent<UICamera>();
		if (null == uCam){
			return true;
		}
		
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer){
			return uCam.GetComponent<UICamera>().useTouch;
		}
		return uCam.GetComponent<UICamera>().useMouse;
	}
	
	/// <summary>
	///  파티 리스트(6개 + 몬스터 + 아레나 + 길드레이드 + 무한의 회랑 + 타워오브 헵) 모두 클리어
	/// </summary>
	public void	AllClearPartyList()
	{
		// Clears 11 party lists. The Guild1, Guild2 and ArenaNet party lists are cleared only by
		// Initialize.
		m_PartyList_1.Clear();
		m_PartyList_2.Clear();
		m_PartyList_3.Clear();
		m_PartyList_4.Clear();
		m_PartyList_5.Clear();
		m_PartyList_6.Clear();
		m_PartyList_Monster.Clear();
		m_PartyList_Arena.Clear();
		m_PartyList_Guild.Clear();
		m_PartyList_InfinityWave.Clear();
		m_PartyList_Tower.Clear();
	}
		
	public void	AllTeamDeckEffectList()
	{
		// Clears 11 team deck effect lists, ArenaNet among them. The Guild1 and Guild2 effect
		// lists are cleared only by Initialize.
		m_TeamDeckEffectList_1.Clear();
		m_TeamDeckEffectList_2.Clear();
		m_TeamDeckEffectList_3.Clear();
		m_TeamDeckEffectList_4.Clear();
		m_TeamDeckEffectList_5.Clear();
		m_TeamDeckEffectList_6.Clear();
		m_TeamDeckEffectList_Arena.Clear();
		m_TeamDeckEffectList_Guild.Clear();
		m_TeamDeckEffectList_InfinityWave.Clear();
		m_TeamDeckEffectList_Tower.Clear();
		m_TeamDeckEffectList_ArenaNet.Clear();
	}

	/// <summary>
	/// Resets everything to a logged-out starting state: loginOK and playInfo_LoadOK both become
	/// false, and the dependent singletons are re-initialized at the end.
	/// </summary>
	public void Initialize()
	{
		// 팀 리스트 초기화
		m_PartyList_1.Clear();
		m_PartyList_2.Clear();
		m_PartyList_3.Clear();
		m_PartyList_4.Clear();
		m_PartyList_5.Clear();
		m_PartyList_6.Clear();
		m_PartyList_Monster.Clear();
		m_PartyList_Arena.Clear();
		m_PartyList_Guild.Clear();
		m_PartyList_InfinityWave.Clear();
		m_PartyList_Tower.Clear();
		m_PartyList_Guild1.Clear();
		m_PartyList_Guild2.Clear();
		m_PartyList_ArenaNet.Clear();
		m_TeamDeckEffectList_1.Clear();
		m_TeamDeckEffectList_2.Clear();
		m_TeamDeckEffectList_3.Clear();
		m_TeamDeckEffectList_4.Clear();
		m_TeamDeckEffectList_5.Clear();
		m_TeamDeckEffectList_6.Clear();
		m_TeamDeckEffectList_Arena.Clear();
		m_TeamDeckEffectList_Guild.Clear();
		m_TeamDeckEffectList_InfinityWave.Clear();
		m_TeamDeckEffectList_Tower.Clear();
		m_TeamDeckEffectList_Guild1.Clear();
		m_TeamDeckEffectList_Guild2.Clear();
		m_TeamDeckEffectList_ArenaNet.Clear();
		m_HeroList.Clear();
		m_HeroBookList.Clear();
		m_NewHeroList.Clear();
		m_RuneList.Clear();
		m_EquipItemList.Clear();
		m_PractiseInfoList.Clear();
		m_EquipitemPieceList.Clear();
		m_IllustList.Clear();
		m_IllustList_heroIndex.Clear();
		m_Buff_UI_Manager.ClearAll();

		illustString = string.Empty;
        AttendRewardManager.instance.Initialize();
		loginOK = false;
		playInfo_LoadOK = false;
		readEventDayOfWeekShop = false;
		m_SaveHeroInven.Clear();
		m_SaveHeroBook.Clear();
		m_SaveRuneInven.Clear();
		EventDungeonMap.Clear();
		UserLvExtensionInfo.Clear();

		// Puts a new, cleared LuckyBoxInfo in each slot from 0 up to eLuckyBoxType.MAX, so no
		// object from the last session is kept.
		for( int i = 0; i < (int)ContentsUIBaseV3.eLuckyBoxType.MAX; ++i )
		{
			UserApplyLuckyBoxInfo[i] = new LuckyBoxInfo();
			UserApplyLuckyBoxInfo[i].Clear();
		}
		
		for( int i = 0 ; i <  luckyBoxes.Length; ++i ){
			luckyBoxes[i] = 0;
		}
		for( int i = 0 ; i <  BlessShopRemainTimeExample.Length; ++i ){
			BlessShopRemainTimeExample[i] = 0;
			
		}
		BlessShopBuyExam = false;
		// Sets the difficulty through the static instance rather than this object.
		instance.difficulty = Player_Info.eDificulty.eEasy;
		BlessShopRemainTime = 0;
		
		for (int i = 0 ; i <  BlessShopRemainTimeExample.Length; ++i){
			BlessShopRemainTimeExample [i] = 0;
		}

		EventDungeonMap.Clear();

		BlessShopBuyExam = false;
		arena_rank_point = 0;
		wave_rank_point = 0;
		heroGacha_GemFreeChanceTime = 0;
		heroGacha_GoldFreeChanceTime = 0;
		BlessShopRemainTime = 0;
		// DayOfWeek has seven values (0 through 6), so this stores 7, a value that matches no day.
		attributeDay = (byte)Enum.GetValues(typeof(DayOfWeek)).Length;
		// The current and the basic mail counts both start at 100, and Mail_Basic_Count exposes no
		// setter.
		mail_cur_count = 100;
		mail_basic_count = 100;
		
		growth_crystal_current_Exp = 0;
		big_growth_crystal_current_Exp = 0;
		growth_potion_normal_count = 0;		
		growth_potion_rare_count = 0; 		
		growth_potion_unique_count = 0; 		
		growth_potion_highest_count = 0;		
		mileage = 0;
		totalMileage = 0;
		freeChanceGachaGoldCount = 0;
		freeChanceGachaGemCount = 0;
		mileageUpdate = false;
		// DateTime.MinValue marks the mileage and tower reset times as unset.
		mileageRemainTime = DateTime.MinValue;
		towerResetTime = DateTime.MinValue;
		towerResetCount = 0;
		TowerResetCountMax = 0;
		// Runs after the player's own fields are reset.
		RankingManager.instance.Initialize();
		GuildManager.instance.Initialize();
		TotalBattleManager.instance.Initialize();
		HallOfHeroesManager.instance.Initialize();
	}

}
