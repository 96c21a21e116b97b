/*
 * Exposes Player_Info's backing fields as properties, together with a few derived values. Most
 * properties pass values straight through. The essence, stone and karma values share one materials
 * array indexed by eMaterial, and the three lucky box counts share luckyBoxes indexed by
 * eLuckyBoxType. Rank and win/loss counters keep plain Int32 fields but are exposed as SecureInt,
 * converting on every get and set. Growth pocket queries combine potion counters, crystal
 * experience and shop buffs from Buff_UI_Mgr. Remaining-time values are measured against the
 * server clock, and the day-of-week shop flag is fetched from the web service.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using GameKernel;

public partial class Player_Info    // d_Player_Info
{
	/// <summary>
	/// The collection properties return the live dictionaries and lists themselves, so changes a
	/// caller makes show up in Player_Info, and Initialize's Clear calls empty what callers hold.
	/// </summary>
	public Dictionary<Int64, EquipItemInfo> EquipItemList {
		get{
			return m_EquipItemList;
		}
	}
	public Dictionary<Int32, PractiseInfo> PractiseInfoList {
		get{
			return m_PractiseInfoList;
		}
	}
	public Dictionary<SByte, Int32> EquipitemPieceList {
		get {
			return m_EquipitemPieceList;
		}
	}
	public List<HeroInfo> HeroBookList {
		get {
			return m_HeroBookList;
		}
	}
	public List<Record_NewHeroInfo> NewHeroList {
		get{
			return m_NewHeroList;
		}
	}
	public Dictionary<int, Record_IllustInfo> IllustList {
		get{
			return m_IllustList;
		}
	}
	
	/// <summary>
	/// Initialize resets both of these flags to false.
	/// </summary>
	public bool PlayInfo_LoadOK {
		get{
			return playInfo_LoadOK;
		}
		set{
			playInfo_LoadOK = value;
		}
	}
	public bool LoginOK {
		get{
			return loginOK;
		}
		set{
			loginOK = value;
		}
	}
	
	public Int64 User_no {
		get{
			return user_no;
		}
		set{
			user_no = value;
		}
	}
	/// <summary>
	/// These three auto-properties have no backing field in Player_Info, and Initialize does not
	/// reset them.
	/// </summary>
	public string PlatformUserID {
		get;
		set;
	}
	public int PlatformType {
		get;
		set;
	}
	public string ServerTypePayload {
		get;
		set;
	}
	public string NicName {
		get{
			return nicName;
		}
		set{
			nicName = value;
		}
	}
	public UInt32 Exp {
		get{
			return exp;
		}
		set{
			exp = value;
		}
	}
	public UInt32 Lv {
		get{
			return lv;
		}
		set{
			lv = value;
		}
	}
	public UInt32 LvMax {
		get{
			return lvMax;
		}
		set{
			lvMax = value;
		}
	}
	public Int64 Gold {
		get{
			return gold;
		}
		set{
			gold = value;
		}
	}
	public UInt32 Gem {
		get{
			return gem;
		}
		set{
			gem = value;
		}
    }

	public UInt32 RandomEvolutionTicket
	{
		get	{ return this.randomEvolutionTicket; }
		set	{ this.randomEvolutionTicket = value; }
	}
	public Int32 CrushStamp {
		get {
			return crushStamp;
		}
		set {
			crushStamp = value;
		}
	}
	public UInt32 SoulStone {
		get {
			return soulStone;
		}
		set {
			soulStone = value;
		}
	}
	public UInt32 DimensionStone {
		get {
			return dimensionStone;
		}
		set {
			dimensionStone = value;
		}
	}
	/// <summary>
	/// Each element essence is one slot of the shared materials array, indexed by its
	/// eMaterial value.
	/// </summary>
	public int FireEssence {
		get {
			return materials[(Int32)eMaterial.eEssence_Fire];
		}
		set{
			materials[(Int32)eMaterial.eEssence_Fire] = value;
		}
	}
	public int IceEssence {
		get {
			return materials[(Int32)eMaterial.eEssence_Ice];
		}
		set{
			materials[(Int32)eMaterial.eEssence_Ice] = value;
		}
	}
	public int ElectricEssence {
		get {
			return materials[(Int32)eMaterial.eEssence_Electric];
		}
		set{
			materials[(Int32)eMaterial.eEssence_Electric] = value;
		}
	}
	public int EarthEssence {
		get {
			return materials[(Int32)eMaterial.eEssence_Earth];
		}
		set{
			materials[(Int32)eMaterial.eEssence_Earth] = value;
		}
	}
	/// <summary>
	/// Karma is stored in the eKarma slot of the materials array.
	/// </summary>
	public int Karma {
		get {
			return materials[(Int32)eMaterial.eKarma];
		}
		set{
			materials[(Int32)eMaterial.eKarma] = value;
		}
	}
	/// <summary>
	/// Each stone value is another slot of the same materials array, reached through its eMaterial
	/// index.
	/// </summary>
	public int WeaponStone {
		get {
			return materials[(Int32)eMaterial.eWeaponStone];
		}
		set{
			materials[(Int32)eMaterial.eWeaponStone] = value;
		}
	}
	public int ArmorStone {
		get {
			return materials[(Int32)eMaterial.eArmorStone];
		}
		set{
			materials[(Int32)eMaterial.eArmorStone] = value;
		}
	}
	public int AccStone {
		get {
			return materials[(Int32)eMaterial.eAccStone];
		}
		set{
			materials[(Int32)eMaterial.eAccStone] = value;
		}
	}

	/// <summary>
	/// i_MaterialType 소재 값 타입(판타지에서 사용하는 소재타입 ENUM을 사용)
	/// </summary>
	public int GetMaterialsInfo(int i_MaterialType)
	{
		// Takes a raw array index. Any value outside the materials array's bounds throws
		// IndexOutOfRangeException.
		return materials[i_MaterialType];
	}
	/// <summary>
	/// Each lucky box count is a slot of luckyBoxes indexed by eLuckyBoxType, and Initialize sets
	/// every slot to 0.
	/// </summary>
	public int LuckyBoxNormal {
		get {
			return luckyBoxes[(Int32)ContentsUIBaseV3.eLuckyBoxType.NORMAL];
		}
		set{
			luckyBoxes[(Int32)ContentsUIBaseV3.eLuckyBoxType.NORMAL] = value;
		}
	}
	public int LuckyBoxRare {
		get {
			return luckyBoxes[(Int32)ContentsUIBaseV3.eLuckyBoxType.RARE];
		}
		set{
			luckyBoxes[(Int32)ContentsUIBaseV3.eLuckyBoxType.RARE] = value;
		}
	}
	public int LuckyBoxUnique {
		get {
			return luckyBoxes[(Int32)ContentsUIBaseV3.eLuckyBoxType.UNIQUE];
		}
		set{
			luckyBoxes[(Int32)ContentsUIBaseV3.eLuckyBoxType.UNIQUE] = value;
		}
	}
	public UInt32 LuckyKey {
		get {
			return luckyKey;
		}
		set {
			luckyKey = value;
		}
	}
	
	/// <summary>
	/// Returns the luckyBoxes array itself, so writes through it change the same slots as
	/// LuckyBoxNormal, LuckyBoxRare and LuckyBoxUnique.
	/// </summary>
	public int[] GetLuckyBoxItem {
		get{
			return luckyBoxes;
		}
	}
	public UInt32 HeroSlotCount {
		get{
			return heroSlotCount;
		}
		set{
			heroSlotCount = value;
		}
	}
	/// <summary>
	/// Read-only. The maximum can only be changed inside Player_Info.
	/// </summary>
	public UInt32 HeroSlotCount_Max {
		get{
			return heroSlotCount_Max;
		}
	}
	public Int16 EquipItemSlotCount {
		get{
			return equipItemSlotCount;
		}
		set{
			equipItemSlotCount = value;
		}
	}
	public Int16 EquipItemSlotCount_Max {
		get{
			return equipItemSlotCount_Max;
		}
	}
	public SByte PractiseOpenStage {
		get{
			return practiseOpenStage;
		}
		set{
			practiseOpenStage = value;
		}
	}
	public Int32 Honor_point {
		get {
			return honor_point;
		}
		set {
			honor_point = value;
		}
	}
	public Int32 Friendship_point {
		get {
			return friendship_point;
		}
		set {
			friendship_point = value;
		}
	}
	public Int32 FriendShip_Point_Max {
		// A fixed cap that is not stored in any field.
		get{ return 2000; }
	}

	public SByte Arena_last_keep_win { get; set; }
	public int Arena_win_cnt_acc {
		get{
			return arena_win_cnt_acc;
		}
		set{
			arena_win_cnt_acc = value;
		}
	}
	public int Arena_win_cnt_accmax {
		get{
			return arena_win_cnt_accmax;
		}
		set{
			arena_win_cnt_accmax = value;
		}
	}
    /// <summary>
    /// Like every SecureInt property here, this converts the Int32 field to SecureInt on get and
    /// back to Int32 on set through SecureInt's explicit conversions.
    /// </summary>
    public SecureInt Arena_win_count {
		get {
			return (SecureInt)arena_win_count;
		}
		set {
			arena_win_count = (Int32) value;
		}
	}
	public SecureInt Arena_defeat_count {
		get {
			return (SecureInt)arena_defeat_count;
		}
		set {
			arena_defeat_count = (Int32) value;
		}
	}
	public SecureInt Wave_rank_point {
		get {
			return (SecureInt)wave_rank_point;
		}
		set {
			wave_rank_point = (Int32) value;
		}
	}
	public SecureInt Arena_rank_point {
		get {
			return (SecureInt)arena_rank_point;
		}
		set {
			arena_rank_point = (Int32) value;
		}
	}
	public SecureInt Arena_pre_rank_point {
		get {
			return (SecureInt)arena_pre_rank_point;
		}
		set {
			arena_pre_rank_point = (Int32) value;
		}
	}
	public SecureInt Wave_pre_rank_point {
		get {
			return (SecureInt)wave_pre_rank_point;
		}
		set {
			wave_pre_rank_point = (Int32) value;
		}
	}
	public SecureInt TimeAttackPrevRankPoint {
		get {
			return (SecureInt)timeattack_prev_rank_point;
		}
		set {
			timeattack_prev_rank_point = (Int32) value;
		}
	}

	public SByte Monster_last_keep_win { get; set; }
	public SecureInt Monster_win_count {
		get {
			return (SecureInt)monster_win_count;
		}
		set {
			monster_win_count = (int)value;
		}
	}
	public SecureInt Monster_defeat_count {
		get {
			return (SecureInt)monster_defeat_count;
		}
		set {
			monster_defeat_count = (Int32) value;
		}
	}
	public SecureInt Monster_rank_point {
		get {
			return (SecureInt)monster_rank_point;
		}
		set {
			monster_rank_point = (Int32) value;
		}
	}
	public SecureInt Monster_pre_rank_point {
		get {
			return (SecureInt)monster_pre_rank_point;
		}
		set {
			monster_pre_rank_point = (Int32) value;
		}
	}

	public SecureInt Pvp_week {
		get {
			return (SecureInt)pvp_week;
		}
		set {
			pvp_week = (int)value;
		}
	}
	public SecureInt Pvp_win_cnt {
		get {
			return (SecureInt)pvp_win_cnt;
		}
		set {
			pvp_win_cnt = (Int32) value;
		}
	}
	public SecureInt Pvp_lose_cnt {
		get {
			return (SecureInt)pvp_lose_cnt;
		}
		set {
			pvp_lose_cnt = (Int32) value;
		}
	}
	public SecureInt Pvp_draw_cnt {
		get {
			return (SecureInt)pvp_draw_cnt;
		}
		set {
			pvp_draw_cnt = (Int32) value;
		}
	}

	public SecureInt Pvp_total_win_cnt {
		get {
			return (SecureInt)pvp_total_win_cnt;
		}
		set {
			pvp_total_win_cnt = (Int32) value;
		}
	}
	public SecureInt Pvp_total_lose_cnt {
		get {
			return (SecureInt)pvp_total_lose_cnt;
		}
		set {
			pvp_total_lose_cnt = (Int32) value;
		}
	}
	public SecureInt Pvp_total_draw_cnt {
		get {
			return (SecureInt)pvp_total_draw_cnt;
		}
		set {
			pvp_total_draw_cnt = (Int32) value;
		}
	}
	public SecureInt Pvp_reward_win_cnt {
		get {
			return (SecureInt)pvp_reward_win_cnt;
		}
		set {
			pvp_reward_win_cnt = (Int32) value;
		}
	}

	public SecureInt Pvp_League_Rank_Week {
		get {
			return (SecureInt)pvp_league_rank_week;
		}
		set {
			pvp_league_rank_week = (Int32) value;
		}
	}
	public SecureInt Pvp_League_Rank_Point {
		get {
			return (SecureInt)pvp_league_rank_point;
		}
		set {
			pvp_league_rank_point = (Int32) value;
		}
	}
	public SecureInt Pvp_League_Win_Cnt {
		get {
			return (SecureInt)pvp_league_win_cnt;
		}
		set {
			pvp_league_win_cnt = (Int32) value;
		}
	}
	public SecureInt Pvp_League_Lose_Cnt {
		get {
			return (SecureInt)pvp_league_lose_cnt;
		}
		set {
			pvp_league_lose_cnt = (Int32) value;
		}
	}
	public SecureInt Pvp_League_Draw_Cnt {
		get {
			return (SecureInt)pvp_league_draw_cnt;
		}
		set {
			pvp_league_draw_cnt = (Int32) value;
		}
	}
	public SecureInt Pvp_League_Prev_Rank_Point {
		get {
			return (SecureInt)pvp_league_prev_rank_point;
		}
		set {
			pvp_league_prev_rank_point = (Int32) value;
		}
	}


	public SecureInt Raid_Rank_Point {
		get {
			return (SecureInt)raid_rank_point;
		}
		set {
			raid_rank_point = (Int32) value;
		}
	}
	public SecureInt Raid_Best_Index {
		get {
			return (SecureInt)raid_best_index;
		}
		set {
			raid_best_index = (Int32) value;
		}
	}
	public SecureInt Raid_Best_Point {
		get {
			return (SecureInt)raid_best_point;
		}
		set {
			raid_best_point = (Int32) value;
		}
	}
	public SecureInt Raid_Best_Sec {
		get {
			return (SecureInt)raid_best_sec;
		}
		set {
			raid_best_sec = (Int32) value;
		}
	}
	public SecureInt Raid_Prev_Week {
		get {
			return (SecureInt)raid_prev_week;
		}
		set {
			raid_prev_week = (Int32) value;
		}
	}

	/// <summary>
	/// Holds a fixed default sprite name until something sets it.
	/// </summary>
	private string spriteName = "ico_alchemy_knight";
	public string SpriteName {
		get {
			return spriteName;
		}
		set {
			spriteName = value;
		}
	}
	public string Arena_win_message {
		get {
			return arena_win_message;
		}
		set {
			arena_win_message = value;
		}
	}
	public DateTime UserJoinDateTime {
		get {
			return userJoinDateTime;
		}
		set {
			userJoinDateTime = value;
		}
	}
	public Int64 UserBlessShopRemianTime
	{
		// Maps onto the BlessShopRemainTime field, which Initialize sets back to 0.
		get{ return BlessShopRemainTime; }
		set	{ BlessShopRemainTime = value; }
	}
	public Int64 UserBless2ShopRemianTime {
		get{ return Bless2ShopRemainTime; }
		set	{ Bless2ShopRemainTime = value; }
	}
	public Int64[] UserBlessShopRemainTimeExample {
		// Both get and set hand over the array reference, so the setter replaces the whole array.
		get{ return BlessShopRemainTimeExample; }
		set	{ BlessShopRemainTimeExample = value; }
	}
	public bool BlessShopBuyExam {
		get{ return blessShopBuyExam; }
		set { blessShopBuyExam = value; }
	}
	public DateTime NoticeUpdateTime {
		get{ return noticeUpdateTime; }
		set { noticeUpdateTime = value; }
	}
	public string PreState {
		get{ return preState; }
		set { preState = value; }
	}
	
	public	bool Epilogue { get; set; }

	public double HeroGacha_GemFreeChanceTime{
		get{ return heroGacha_GemFreeChanceTime; }
		set{ heroGacha_GemFreeChanceTime = value; }
	}
	
	public double HeroGacha_GoldFreeChanceTime{
		get{ return heroGacha_GoldFreeChanceTime; }
		set{ heroGacha_GoldFreeChanceTime = value; }
	}
	
	public int Mail_Current_Count{
		get{ return mail_cur_count; }
		set{ mail_cur_count = value; }
	}
	/// <summary>
	/// No setter: Initialize is the only shown code that assigns the field, and it uses 100.
	/// </summary>
	public int Mail_Basic_Count{
		get{ return mail_basic_count; }
	}
	
	public int	Growth_Crystal_Current_EXP{
		get{
			return growth_crystal_current_Exp;
		}
		set{
			growth_crystal_current_Exp = value;
		}
	}
	public int Big_Growth_Crystal_Current_EXP
	{
		get{
			return big_growth_crystal_current_Exp;
		}
		set{
			big_growth_crystal_current_Exp = value;
		}
	}
	/// <summary>
	/// Potion classes return their stored counts. The two crystal classes return 1 when their shop
	/// buff is active, or when they hold some experience, and 0 otherwise. Example: no active
	/// GrowthCrystal buff and growth_crystal_current_Exp = 250 gives 1; the same state with
	/// experience 0 gives 0. Any class not handled by the switch, eNone for instance, gets -1.
	/// </summary>
	public int GetGrowth_Pocket_Current_Count( Player_Info.eGrowthPocketIndex growthClass )
	{
		// A crystal never reports a real count, only 1 (usable) or 0.
		const int nEnoughGrowthPortion = 1;

		int pocketCount = -1;
		switch( growthClass )
		{
		case Player_Info.eGrowthPocketIndex.eNormal:	pocketCount = growth_potion_normal_count;	break;
		case Player_Info.eGrowthPocketIndex.eRare:		pocketCount = growth_potion_rare_count;		break;
		case Player_Info.eGrowthPocketIndex.eUnique:	pocketCount = growth_potion_unique_count;	break;
		case Player_Info.eGrowthPocketIndex.eHighest:	pocketCount = growth_potion_highest_count;	break;
		case Player_Info.eGrowthPocketIndex.eCrystal:
		{
			// Uses the same rule whether the buff is missing or present but inactive: only the
			// experience test decides.
			BuffInfo a_clsBuffInfo = Buff_UI_Mgr.FindShopBuffInfo( BuffInfo.FunctionType.GrowthCrystal );
			if ( a_clsBuffInfo != null )
			{
				if ( a_clsBuffInfo.IsActive() == true )
				{
					pocketCount = nEnoughGrowthPortion;
				}
				else
				{
					if ( 0 < this.growth_crystal_current_Exp )	pocketCount = nEnoughGrowthPortion;
					else										pocketCount = 0;
				}
			}
			else
			{
				if ( 0 < this.growth_crystal_current_Exp )	pocketCount = nEnoughGrowthPortion;
				else										pocketCount = 0;
			}
		}
		break;
		case Player_Info.eGrowthPocketIndex.eBigCrystal:
		{
			// Follows the same rules as the small crystal, but checks the BigGrowthCrystal buff
			// and big_growth_crystal_current_Exp.
			BuffInfo a_clsBuffInfo = Buff_UI_Mgr.FindShopBuffInfo( BuffInfo.FunctionType.BigGrowthCrystal );
			if ( a_clsBuffInfo != null )
			{
				if ( a_clsBuffInfo.IsActive() == true )
				{
					pocketCount = nEnoughGrowthPortion;
				}
				else
				{
					if ( 0 < this.big_growth_crystal_current_Exp ) pocketCount = nEnoughGrowthPortion;
					else										   pocketCount = 0;
				}
			}
			else
			{
				if ( 0 < this.big_growth_crystal_current_Exp ) pocketCount = nEnoughGrowthPortion;
				else						    			   pocketCount = 0;
			}
		}
		break;
		}

		// A return of -1 can only come from a class that no case handles.
		return pocketCount;
	}
	/// <summary>
	/// These potion counters can only be written. They are read through
	/// GetGrowth_Pocket_Current_Count.
	/// </summary>
	public int Growth_Potion_Noraml_Count {
		set{ growth_potion_normal_count = value; }
	}
	public int Growth_Potion_Rare_Count {
		set{ growth_potion_rare_count = value; }
	}
	public int Growth_Potion_Unique_Count {
		set{ growth_potion_unique_count = value; }
	}
	public int Growth_Potion_Highest_Count {
		set{ growth_potion_highest_count = value; }
	}
	/// <summary>
	/// Only whether a buff exists matters here, not IsActive. GrowthCrystal is checked first, so
	/// when both buffs exist the answer is eCrystal, and BigGrowthCrystal is looked up only after
	/// GrowthCrystal is not found.
	/// </summary>
	public Player_Info.eGrowthPocketIndex eActive_Growth_Crystal_Type
	{
		get
		{
			// With the growth pocket option off, neither buff is looked up.
			if ( GameOption.enableGrowthPocket == false )
			{
				return Player_Info.eGrowthPocketIndex.eNone;
			}

			BuffInfo[] ary_clsShopBuffInfo = new BuffInfo[2];
			ary_clsShopBuffInfo[0]	= Buff_UI_Mgr.FindShopBuffInfo( BuffInfo.FunctionType.GrowthCrystal );
			if ( ary_clsShopBuffInfo[0] != null )
			{
				return Player_Info.eGrowthPocketIndex.eCrystal;
			}
			
			ary_clsShopBuffInfo[1]	= Buff_UI_Mgr.FindShopBuffInfo( BuffInfo.FunctionType.BigGrowthCrystal );
			if ( ary_clsShopBuffInfo[1] != null )	
			{
				return Player_Info.eGrowthPocketIndex.eBigCrystal;
			}
			
			return Player_Info.eGrowthPocketIndex.eNone;
		}
	}
	
	public TimeSpan EventStoreRemainTime{
		get{
			// Event_Expire_Time minus the current server time. Once the expiry has passed, the
			// result is negative.
			TimeSpan a_clsRtn = instance.Event_Expire_Time - Player_Info.instance._serverDateTime.GetServerDateTime();
			return a_clsRtn;
		}
	}
	
	public bool		EventStoreOpen{
		get{ return bEventStoreOpen; }
		set{ bEventStoreOpen = value; }
	}
	
	public DateTime Event_Expire_Time {
		get{ return event_expire_time; }
		set{ event_expire_time = value; }
	}
	
	public int EventStoreMaxCount{
		get{ return eventStoreMaxCount;}
		set{ eventStoreMaxCount = value;}
	}
	
	public Int64 EventStoreCurrentEventNo {
		get{ return eventStoreCurrentEventNo;}
		set{ eventStoreCurrentEventNo = value;}
	}
	public byte AttributeDay{
		get{ return attributeDay; }
		set{ attributeDay = value; }
	}
	public Int64 Boss_Raid_NO{
		get{return boss_raid_no; }
		set{boss_raid_no = value; }
	}

	public DateTime LoginRealTime
	{
		get { return m_LoginRealTime; }
		set { m_LoginRealTime = value; }
	}

	public int TowerUIOpenTime
	{ get; set; }

	public int TotalMileage {
		get{ return totalMileage; }
		set{ totalMileage = value; }
	}
	public SecureInt UserMileage {
		get{ return (SecureInt)mileage; }
		set{ mileage = (int)value; }
	}
	public int MileageSeason {
		get{ return mileageSeason; }
		set{ mileageSeason = value; }
	}
	public DateTime MileageRemainTime {
		get{ return mileageRemainTime; }
		set{ mileageRemainTime = value; }
	}
	public int FreeChanceGachaGoldCount {
		get{ return freeChanceGachaGoldCount; }
		set{ freeChanceGachaGoldCount = value; }
	}
	public int FreeChanceGachaGemCount {
		get{ return freeChanceGachaGemCount; }
		set{ freeChanceGachaGemCount = value; }
	}
	
	// -------- For EventDungeon
	public DateTime EventDungeonTime	{
		get{ return eventDungeonTime; }
		set{ eventDungeonTime = value; }
	}
	public DateTime TimeAttackEndTime
	{
		// Can only be written. The end time is read back only through the three TimeAttack values
		// below.
		set	{
	        m_TimeAttackEndTime = value;
	    }
	}
    public string TimeAttackEndTimeStr {
        get {
			// Fills the localized "TotalBattle.EndTime" format with the end month and day as
			// arguments 0 and 1.
			return string.Format( LocaleString.Find( "TotalBattle.EndTime" ),
				m_TimeAttackEndTime.Month,
				m_TimeAttackEndTime.Day );
        }
    } 
    public string TimeAttackRemainTimeStr {
        get {
			// Passes the Days, Hours and Minutes parts of the remaining span and drops seconds.
			// Example: 1 day 3 h 20 min 45 s left gives 1, 3, 20. After the end time all three
			// parts are negative.
			TimeSpan a_cRemain = m_TimeAttackEndTime - Player_Info.instance._serverDateTime.GetServerDateTime();
			return string.Format( LocaleString.Find( "TotalBattle.RemainTime" ),
				a_cRemain.Days, a_cRemain.Hours, a_cRemain.Minutes );
        }
    }
    public int TimeAttackRemainSec {
        get {
			TimeSpan a_cRemain = m_TimeAttackEndTime - Player_Info.instance._serverDateTime.GetServerDateTime();
            // The cast truncates toward zero: 90.7 seconds gives 90 and -0.5 gives 0, so results
            // just after the end time still read 0.
            return (int)a_cRemain.TotalSeconds;
        }
    }
	
	// 타워 리셋 상점
	public int TowerResetCount{
		get{return towerResetCount;}
		set{towerResetCount = value;}
	}
	public DateTime TowerResetTime{
		get{return towerResetTime;}
		set{towerResetTime = value;}
	}

	/// <summary>
	/// 이벤트 요일의 상점 표시 유무
	/// </summary>
	public bool ReadEventDayOfWeekShop {
		get { return readEventDayOfWeekShop; }
		set { readEventDayOfWeekShop = value; }
	}

	/// <summary>
	/// 이벤트 요일의 상점 표시 유무 요청
	/// </summary>
	public bool ReadEventDayOfWeekShopSync_Request( )
	{
		// A synchronous call. The encryption header from CryptoFacade is set on the service before
		// the request is made.
		WebServiceFacade<Game> di = new WebServiceFacade<Game>();
		di.Service.EShdValue = CryptoFacade._header;

		o_ReadEventDayOfWeekShop resp;
	    // A null response stores false and returns it.
	    if ((resp = di.Service.ReadEventDayOfWeekShop()) == null)
		{
			readEventDayOfWeekShop = false;
			return readEventDayOfWeekShop;
		}

		// Only the first event's isActive is used, and an empty events array gives false. The
		// result is kept in readEventDayOfWeekShop and also returned.
		if (0 < resp.events.Length)
		{
			readEventDayOfWeekShop = resp.events[0].isActive;
		}
		else
		{
			readEventDayOfWeekShop = false;
		}

		return readEventDayOfWeekShop;
	}
}
