/*
 * Declares the row types for the game's data tables: quests with their tasks and rewards, shop and
 * guild shop stock, drop bags, arena, raid and wave rewards, tower and guild dungeon rewards,
 * packages and loading screens. Most types derive from Record, and one implements IRecord. They
 * hold largely readonly fields, mostly SecureInt, whose initializers are the values a row keeps
 * unless a loader sets them. Plain classes such as Quest_Task, ShopItem and Tower_Reward sit in
 * arrays on the record that owns them. The only behaviour is a few helpers: Desc and Name
 * properties resolve locale keys through LocaleString.Find, the tower and guild dungeon records
 * convert between floor numbers and mission indexes by fixed offsets, and the arena weekly reward
 * looks up neighbouring rows through GameDatabase.
 */
using System;
using GameKernel;
using LitJson;
using UnityEngine;

/// <summary>
/// One condition of a quest, listed in Record_Quest_Info.TaskList. Type has no initializer, so it
/// stays none (0) unless set, and Target, value1, value2 and Goal start at 0.
/// </summary>
public class Quest_Task
{
	/// <summary>
	/// Every member carries an explicit number, so reordering or inserting members leaves existing
	/// numbers intact. A new kind needs an unused number, and the next free one after raid_complete
	/// is 60.
	/// </summary>
	public enum eType
	{
		none = 0,
		level_clear = 1,
		level_clear_boss = 2,
		npc_kill = 3,
		obj_destroy = 4,
		lv_achieve_1 = 5,
		lv_achieve_2 = 6,
		lv_achieve_3 = 7,
		lv_achieve_4 = 8,
		lv_achieve_5 = 9,
		lv_achieve_6 = 10,
		account_lv_achieve = 11,
		mix_achieve = 12,
		mix_achieve_max = 13,
		mission_try = 14,
		mission_success = 15,
		mission_fail = 16,
		mission_success_easy = 17,
		mission_success_nomal = 18,
		mission_success_hard = 19,
		arena_try = 20,
		arena_success = 21,
		arena_fail = 22,
		arena_victory_count = 23,
		wave_try = 24,
		wave_success = 25,
		illust_element = 26,
		hero_sell = 27,
		friend_join = 28,
		friend_count = 29,
		hero_level = 30,
		illust_hero_count = 31,
		send_stamina = 32,
		dailyQuestComplete = 33,
		guild_Attend = 34,
		guild_boss_try = 35,
		guild_tower = 36,
		AttributeDungeon_try = 37,
		guild_QuestComplete = 38,
		transcend_Step5 = 39,
		transcend_7StarStep5 = 40,
		lv_achieve_7 = 41,
		get_gold = 42,
		use_stamina = 43,
		get_hero = 44,
		convert_Rune = 45,
		check_specialEvent = 46,
		get_Item_InMailBox = 47,
		pikunMountain_try = 48,
		tower_try = 49,
		vote_achieve_max = 50,
		aphroditeQuestComplete = 51,
		practise_try = 52,
		get_soulStone = 53,
		essenceStamp_try = 54,
		transcend_try = 55,
		totalWar_try = 56,
		eventdungeon_try = 57,
		pvpleague_try = 58,
		raid_complete = 59
	}

	// Slots of the argument array passed to QuestManager: slot 0 is the target (or the amount for
	// counting kinds), slot 1 the amount; arrays have two slots.
	public enum eWhatArg { Count_Add = 0, Max = 2 }
	/// <summary>
	/// These enums give slot numbers for particular kinds. For an object-destroy task, slot 0 is
	/// STAGE_NO and slot 1 is OBJ_NO. For an NPC kill, slot 0 is UNIT_NO and slot 1 is KILL_COUNT.
	/// Total war names only slot 0, ROUND.
	/// </summary>
	public enum eOBJ_DESTROY_PARAMID { STAGE_NO = 0, OBJ_NO = 1 }
	public enum eNPC_KILL_PARAMID { UNIT_NO = 0, KILL_COUNT = 1 }
	public enum eTOTALWAR_PARAMID { ROUND = 0 }

	public readonly Quest_Task.eType Type;
	public readonly SecureInt Target = 0;
	public readonly SecureInt value1 = 0;
	public readonly SecureInt value2 = 0;
	public readonly SecureInt Goal = 0;
	public readonly string DescKey = string.Empty;

	/// <summary>
	/// Calls LocaleString.Find with DescKey on every read; nothing is cached on the object.
	/// </summary>
	public string Desc
	{
		get
		{
			return LocaleString.Find(DescKey);
		}
	}
}

/// <summary>
/// One reward line of a quest, held in Record_Quest_Info.RewardList. Type starts at gold and Value
/// at 0.
/// </summary>
public class Quest_Reward
{
	/// <summary>
	/// Numbering starts at 1 with no 0 member, so default(eType) names no reward kind, which is why
	/// the Type field below is initialized to gold. The last member, dimension_stone, is 33.
	/// </summary>
	public enum eType
	{
		gold = 1,
		gem = 2,
		powerstone = 3,
		loyalty = 4,
		karma = 5,
		stamina = 6,
		honor_point = 7,
		soulstone = 8,
		buff_statusup = 9,
		lottery_rune = 10,
		coupon_rune = 11,
		lottery_gold_rune = 12,
		coupon_gold_rune = 13,
		lottery_hero = 14,
		coupon_hero = 15,
		lottery_sthero = 16,
		coupon_sthero = 17,
		lottery_equipment = 18,
		weapon_stone = 19,
		aromr_stone = 20,
		accessory_stone = 21,
		lucky_box_normal = 22,
		lucky_box_rare = 23,
		lucky_box_unique = 24,
		growth_potion01 = 25,
		growth_potion02 = 26,
		growth_potion03 = 27,
		growth_potion04 = 28,
		essence_i = 29,
		essence_f = 30,
		essence_n = 31,
		essence_e = 32,
		dimension_stone = 33
	}

	public readonly Quest_Reward.eType Type = Quest_Reward.eType.gold;

	public readonly SecureInt Value = 0;

	public readonly string DescKey = string.Empty;
}

/// <summary>
/// Row of the quest table: the quest's kind, its conditions in TaskList and its rewards in
/// RewardList. Those two arrays are neither readonly nor initialized, so they are null until
/// assigned.
/// </summary>
public class Record_Quest_Info : Record
{
	/// <summary>
	/// Only normal has an explicit value (1), and the rest follow on: special is 2, daily 3, illust
	/// 4, guild 5 and aphrodite 6. Adding a member anywhere but the end renumbers every member
	/// after it.
	/// </summary>
	public enum eType
	{
		normal = 1,
		special,
		daily,
		illust,
		guild,
		aphrodite
	}

	public readonly SecureInt Index = 0;

	public readonly Record_Quest_Info.eType Type = Record_Quest_Info.eType.normal;

	public readonly SecureInt VisibleTerms = 0;

	public Quest_Task[] TaskList;

	public Quest_Reward[] RewardList;

	/// <summary>
	/// Time starts at -1, unlike the other numeric fields here, which start at 0.
	/// </summary>
	public readonly SecureInt Time = -1;

	public readonly string DescKey = string.Empty;

	public readonly bool Loop = false;

	public readonly bool AlarmMessage = false;

	public readonly SecureInt Sequence = 0;

	public readonly bool Hidden = false;

	/// <summary>
	/// Resolves the quest's own DescKey the same way Quest_Task.Desc does, on each read.
	/// </summary>
	public string Desc
	{
		get
		{
			return LocaleString.Find(DescKey);
		}
	}
}

public class Record_Slang : Record
{
	public readonly string text = string.Empty;
}

/// <summary>
/// LimitValue1 is text, while LimitValue2 to LimitValue8 are SecureInt numbers starting at 0, so
/// code reading the limits must handle the first one separately.
/// </summary>
public class Record_PopupShopInfo : Record
{
	public readonly SecureInt Index = 0;

	public readonly string Trigger = string.Empty;

	public readonly SecureInt ShopNo = 0;

	public readonly string LimitValue1 = string.Empty;

	public readonly SecureInt LimitValue2 = 0;

	public readonly SecureInt LimitValue3 = 0;

	public readonly SecureInt LimitValue4 = 0;

	public readonly SecureInt LimitValue5 = 0;

	public readonly SecureInt LimitValue6 = 0;

	public readonly SecureInt LimitValue7 = 0;

	public readonly SecureInt LimitValue8 = 0;
}

public class Record_User_Exp_Info : Record
{
	public enum ePointType
	{
		None,
		Red,
		Blue,
		Green
	}

	public readonly SecureInt Index = 0;

	public readonly SecureInt Level = 0;

	/// <summary>
	/// PointType has no initializer, so it stays None (0) unless set; Red, Blue and Green are 1 to
	/// 3.
	/// </summary>
	public readonly Record_User_Exp_Info.ePointType PointType;

	public readonly SecureInt LevelUpExp = 0;

	public readonly SecureInt PointValue = 0;
}

/// <summary>
/// One entry of a drop bag's DropInfoList. Name picks the kind (gold 1, honor 2, bead 3) and starts
/// at gold, and QuantityMin and QuantityMax both start at 1.
/// </summary>
public class Drop_Info
{
	public enum eType
	{
		gold = 1,
		honor,
		bead
	}

	public readonly Drop_Info.eType Name = Drop_Info.eType.gold;

	public readonly SecureInt DropRange = 0;

	public readonly SecureInt QuantityMin = 1;

	public readonly SecureInt QuantityMax = 1;
}

/// <summary>
/// DropPercent starts at 0 and RandomRange at 100. The entries live in DropInfoList, which is null
/// until assigned.
/// </summary>
public class Record_DropBag : Record
{
	public readonly SecureInt Index = 0;

	public readonly SecureInt DropPercent = 0;

	public readonly SecureInt RandomRange = 100;

	public Drop_Info[] DropInfoList;
}

/// <summary>
/// quantity is a plain int starting at 1, not a SecureInt like most numeric fields in these
/// records.
/// </summary>
public class Cash_Info : Record
{
	public readonly string productID = string.Empty;

	public readonly int quantity = 1;
}

public class Record_WorldPart : Record
{
	public readonly SecureInt Index = 0;

	public readonly SecureInt PartSeq = 0;

	public readonly SecureInt StartMapIndex = 0;

	public readonly SecureInt EndMapIndex = 0;

	public readonly SecureInt Difficulty = 0;

	public readonly string PrefabName = string.Empty;
}

public class Record_AttendInfo : Record
{
	public readonly SecureInt Index = 0;

	public readonly SecureInt Type = 0;

	public readonly SecureInt ItemIndex = 0;

	public readonly SecureInt Amount = 0;
}

public class Record_ChattingOption : Record
{
	public readonly SecureInt Index = 0;

	public readonly SecureInt OptionValue = 0;

	public readonly string TypeString = string.Empty;
}

public class Record_IllustInfo : Record
{
	public readonly SecureInt Index = 0;

	public readonly SecureInt HeroIndex = 0;
}

public class Record_NewHeroInfo : Record
{
	public readonly SecureInt Index = 0;

	public readonly SecureInt HeroIndex = 0;
}

public class AppearInfo
{
	public readonly SecureInt Index = 0;

	public readonly SecureInt AppearType = 0;
}

/// <summary>
/// StageType and RecommendType share eRecommendType and have no initializer, so both default to
/// Fire (0). IconSpriteName, AppearList and RewardDescKey are writable, unlike the readonly fields.
/// </summary>
public class StageAppearInfo : Record
{
	public enum eRecommendType
	{
		Fire,
		Ice,
		Electric,
		Earth
	}

	public readonly SecureInt Index = 0;

	public readonly StageAppearInfo.eRecommendType StageType;

	public readonly StageAppearInfo.eRecommendType RecommendType;

	public string IconSpriteName = string.Empty;

	public AppearInfo[] AppearList;

	public string RewardDescKey = string.Empty;
}

public class Record_LevelDifficultyInfo : Record
{
	public readonly SecureInt Index = 0;

	public string DifficultyNameKey;

	public string PrefabLobbyBackground;

	public string BGMKey;
}

public class Record_ArenaReward : Record
{
	public readonly SecureInt Index = 0;

	public readonly SecureInt Successive = 0;

	public readonly SecureInt HonorPoint = 0;
}

public class Record_ArenaKeepWinPrice : Record
{
	public readonly SecureInt Index = 0;

	public readonly SecureInt Successive = 0;

	public readonly SecureInt Price = 0;
}

public class Record_ArenaWeeklyReward : Record
{
	public readonly SecureInt Index = 0;

	public readonly string DescKey = string.Empty;

	public readonly SecureInt RewardCount = 0;

	public readonly SecureInt RewardCountDimension = 0;
}

public class Record_Invite_Reward : Record
{
	public readonly SecureInt Index = 0;

	public readonly AttachedItemJson.E_Type Type;

	public readonly SecureInt ItemIndex = 0;

	public readonly SecureInt Amount = 0;
}

public class Record_WaveWeeklyReward : Record
{
	public readonly SecureInt Index = 0;

	public readonly string DescKey = string.Empty;

	public readonly SecureInt RewardCount = 0;
}

/// <summary>
/// All three fields are writable. type starts at Rune (3), although Gold (1) is the first member.
/// </summary>
public class Record_WaveCompleteReward : Record
{
	public enum eRewardType
	{
		Gold = 1,
		Hero,
		Rune
	}

	public SecureInt Index = 0;

	public Record_WaveCompleteReward.eRewardType type = Record_WaveCompleteReward.eRewardType.Rune;

	public SecureInt value = 0;
}

/// <summary>
/// The three colour channels are SecureFloat values that each start at 1f. RewardInfo holds
/// Record_RewardInfo rows inline in this record.
/// </summary>
public class Record_BossRaidDifficultyReward : Record
{
	public readonly SecureInt Index = 0;

	public readonly SecureFloat RedColor = 1f;

	public readonly SecureFloat GreenColor = 1f;

	public readonly SecureFloat BlueColor = 1f;

	public readonly string DifficultyDesc = string.Empty;

	public Record_RewardInfo[] RewardInfo;
}

public class Record_RewardInfo : Record
{
	public SecureInt Index = 0;

	public readonly string Description = string.Empty;
}

public class Record_MonsterArenaReward : Record
{
	public readonly SecureInt Index = 0;

	public readonly SecureInt Successive = 0;

	public readonly SecureInt HonorPoint = 0;
}

public class Record_MonsterWeeklyReward : Record
{
	public readonly SecureInt Index = 0;

	public readonly string DescKey = string.Empty;

	public readonly SecureInt RewardCount = 0;
}

public class Record_GuildBattleReward : Record
{
	public readonly SecureInt Index = 0;

	public readonly string Desc = string.Empty;

	public readonly SecureInt Gem = 0;
}

public class Record_RaidWeeklyReward : Record
{
	public readonly SecureInt Index = 0;

	public readonly string DescKey = string.Empty;

	public readonly SecureInt GemStoneCount = 0;

	public readonly SecureInt DimensionStoneCount = 0;
}

public class Record_AboutInfo : Record
{
	public readonly SecureInt Index = 0;

	public readonly string NameKey = string.Empty;

	public readonly string DescKey = string.Empty;
}

public class Record_ArenaNetWeeklyReward : Record
{
	public readonly SecureInt Index = 0;

	public readonly SecureInt WinCount = 0;

	public readonly SecureInt RewardType = 0;

	public readonly SecureInt RewardCount = 0;

	/// <summary>
	/// Fetches the row one Index below the current one from Table_Arena_Net_WeeklyReward, so it
	/// relies on consecutive indexes: a row with Index 5 yields row 4. The as cast gives null when
	/// the found record is of another type.
	/// </summary>
	private static Record_ArenaNetWeeklyReward PrevReward(Record_ArenaNetWeeklyReward current)
	{
		return GameDatabase.FindRecord("Table_Arena_Net_WeeklyReward", current.Index - 1) as Record_ArenaNetWeeklyReward;
	}

	/// <summary>
	/// Works like PrevReward one step up: a row with Index 5 yields row 6.
	/// </summary>
	private static Record_ArenaNetWeeklyReward NextReward(Record_ArenaNetWeeklyReward current)
	{
		return GameDatabase.FindRecord("Table_Arena_Net_WeeklyReward", current.Index + 1) as Record_ArenaNetWeeklyReward;
	}
}

public class Record_ArenaNetLeagueMonthReward : Record
{
	public readonly SecureInt Index = 0;

	public readonly string DescKey = string.Empty;

	public readonly SecureInt RewardCount = 0;

	public readonly SecureInt RewardCountDimension = 0;

	public readonly SecureInt MedalRank = 0;

	/// <summary>
	/// MedalSprite defaults to the text "no" rather than an empty string.
	/// </summary>
	public readonly string MedalSprite = "no";
}

/// <summary>
/// One product in a shop tab, listed in Record_ShopInfo.ShopItemList. The defaults are HighHero for
/// Type, Gold for CashType, none for EssenceType and Max for HeroType.
/// </summary>
public class ShopItem
{
	/// <summary>
	/// Members take implicit numbers, with None as 0, Gold 1, Gem 2, up to RandEvolutionTicket at
	/// 12. Inserting a member shifts every later number.
	/// </summary>
	public enum eCashType
	{
		None,
		Gold,
		Gem,
		FriendsPt,
		HonorPt,
		Cash,
		Free,
		Karma,
		Mileage,
		SoulStone,
		DimensionStone,
		Stamina,
		RandEvolutionTicket
	}

	/// <summary>
	/// Also implicitly numbered: None is 0, HighHero 1 and EnchantAccStone 50. New members belong
	/// at the end so that existing numbers stay put.
	/// </summary>
	public enum eType
	{
		None,
		HighHero,
		NormalHero,
		RGBRune,
		GoldRune,
		HighRGBRune,
		HighGoldRune,
		Stamina,
		StaminaPotion,
		ExpPotion,
		GoldPotion,
		ExtendInven,
		Gem,
		Gold,
		FreeGem,
		Package,
		EventHero,
		UserLvExtensionReset,
		NicNameChange,
		SacrificeStamp,
		TopHero,
		PremiumLuckyBoxNormal,
		PremiumLuckyBoxRare,
		PremiumLuckyBoxUnique,
		TopHero2,
		TakkenHero,
		ExtendMail,
		GrowthCrystal,
		ExtendEquipItemInven,
		RedRune,
		GreenRune,
		BlueRune,
		TopKingRune,
		LuckyRune,
		Equipment,
		GrowthNormalPotion,
		GrowthRarePotion,
		StatBuff,
		SoulStone,
		StHero,
		Essence,
		TypeHero,
		TopTypeHero,
		ConfirmHero,
		EquipItem,
		BigGrowthCrystal,
		Dimension,
		transcendenceHero,
		EnchantWeaponStone,
		EnchantArmorStone,
		EnchantAccStone
	}

	public readonly SecureInt Index = 0;

	public readonly ShopItem.eType Type = ShopItem.eType.HighHero;

	public readonly ShopItem.eCashType CashType = ShopItem.eCashType.Gold;

	public readonly string StoreProductId = string.Empty;

	public readonly string ShopType = string.Empty;

	public readonly SecureInt Period = 0;

	public readonly SecureInt RePurchasePeriod = 0;

	public readonly SecureInt Quantity = 0;

	public readonly SecureInt BuffValue = 0;

	public readonly SecureInt BonusQuantity = 0;

	public readonly SecureInt Price = 0;

	public readonly SecureInt SalePrice = 0;

	public readonly string TitleKey = string.Empty;

	public readonly string DescKey = string.Empty;

	public readonly string SpriteName = string.Empty;

	public readonly bool NewSticker = false;

	public readonly bool EventSticker = false;

	public readonly bool NewRelease = false;

	public readonly SecureInt ClassNum = 0;

	public readonly SecureInt ClassMaxNum = 0;

	public readonly Record_HeroEssenceStampPriceInfo.eMaterialType EssenceType = Record_HeroEssenceStampPriceInfo.eMaterialType.none;

	public readonly Hero_Formula_Info.eType HeroType = Hero_Formula_Info.eType.Max;
}

/// <summary>
/// Index starts at 1, where most records start at 0. Type starts at Hero, the first tab, which is
/// numbered 1; the tabs run up to Dimension at 9.
/// </summary>
public class Record_ShopInfo : Record
{
	public enum eTabType
	{
		Hero = 1,
		Rune,
		Function,
		FreeGem,
		EtcCashItem,
		EventShop,
		Mileage,
		EquipItem,
		Dimension
	}

	public readonly SecureInt Index = 1;

	public readonly Record_ShopInfo.eTabType Type = Record_ShopInfo.eTabType.Hero;

	public ShopItem[] ShopItemList;
}

public class Record_GuildShopInfo : Record
{
	public readonly SecureInt Index = 0;

	public GuildShopItem[] GuildShopItemList;
}

/// <summary>
/// Most settings are text rather than enums (ShopType, IconType, ArrangeType, Type, CashType and
/// FuncType). IsActive is a plain int starting at 1, while IsNew is a SecureInt starting at 0.
/// </summary>
public class GuildShopItem
{
	/// <summary>
	/// The ShopType texts of the table that arrange an item by time, by count or as a special.
	/// </summary>
	public static class shopType
	{
		public const string ExpireTime = "ExpireTime";
		public const string ExpireCount = "ExpireCount";
		public const string Special = "Special";
	}

	public enum eItemType
	{
		Stamina,
		GoldPotion,
		ExpPotion
	}

	public readonly string ShopType = string.Empty;

	public readonly SecureInt Index = 0;

	public readonly string IconType = string.Empty;

	public readonly SecureInt ArrangeGuildPoint = 0;

	public readonly string ArrangeType = string.Empty;

	public readonly SecureInt ArrangeCount = 0;

	public readonly string SaveDetail = string.Empty;

	public readonly SecureInt ArrangePeriod = 0;

	public readonly string Type = string.Empty;

	public readonly string CashType = string.Empty;

	public readonly SecureInt Price = 0;

	public readonly SecureInt Quentity = 0;

	public readonly string TitleKey = string.Empty;

	public readonly string NameKey = string.Empty;

	public readonly string DescKey = string.Empty;

	public readonly int IsActive = 1;

	public readonly string FuncType = string.Empty;

	public readonly SecureInt IsNew = 0;

	public GuildShopMailBoxItem[] MailItem;
}

/// <summary>
/// None of these fields has an initializer, so each keeps SecureInt's default value unless a loader
/// sets it.
/// </summary>
public class GuildShopMailBoxItem
{
	public readonly SecureInt Index;

	public readonly SecureInt SellPercent;

	public readonly SecureInt SellCount;

	public readonly SecureInt Type;

	public readonly SecureInt ItemIndex;

	public readonly SecureInt Amount;
}

public class Record_RoundBuffInfo : Record
{
	public readonly SecureInt Index = 0;

	public readonly string NameKey = string.Empty;

	public readonly string DescKey = string.Empty;

	public readonly SecureInt Price = 0;

	public readonly SecureInt GemPrice = 0;

	public readonly SecureInt Value_1 = 0;
}

/// <summary>
/// Implements IRecord directly instead of deriving from Record like the other table rows. Name
/// resolves NameKey through LocaleString.Find on each read.
/// </summary>
public class Record_SelectLevelGroup : IRecord
{
	public string Name
	{
		get
		{
			return LocaleString.Find(this.NameKey);
		}
	}

	public readonly SecureInt Index = 0;

	public readonly SecureInt GroupIndex = 0;

	public readonly string NameKey = string.Empty;

	public readonly SecureInt PosX = 0;

	public readonly SecureInt PosY = 0;

	public readonly string PrefabPath = string.Empty;

	public readonly SecureInt UseGem = 0;
}

public class Record_FirstRewrad_Info : Record
{
	public readonly SecureInt Index = 0;

	public First_Reward_Group[] RewardGroup;
}

/// <summary>
/// Probability sits at two levels: each group has a prob, and each First_Reward inside its
/// FirstReward array has its own prob.
/// </summary>
public class First_Reward_Group
{
	public readonly SecureInt index = 0;

	public readonly SecureInt prob = 0;

	public First_Reward[] FirstReward;
}

public class First_Reward
{
	public readonly SecureInt type = 0;

	public readonly SecureInt value = 0;

	public readonly SecureInt prob = 0;
}

/// <summary>
/// Reward row of one tower floor, keyed by mission index. MissionIndex and FloorNumber convert
/// between floor and mission index by the fixed offset 20000.
/// </summary>
public class Record_TowerReward_Info : Record
{
	/// <summary>
	/// First clears and repeat clears each split into odd and even floors, and the four groups are
	/// numbered 0 to 3 in the order listed.
	/// </summary>
	public enum GROUP
	{
		FirstClear_Odd,
		RepeatClear_Odd,
		FirstClear_Even,
		RepeatClear_Even
	}

	/// <summary>
	/// Reads Index as a mission index: Index 20007 gives floor 7, which is placed into the
	/// Tower.Floor.Format text.
	/// </summary>
	public string FloorName
	{
		get
		{
			return string.Format(LocaleString.Find("Tower.Floor.Format"), FloorNumber((int)this.Index));
		}
	}

	public const int StageGroup = 91;

	public const int MissionIndexBegin = 20000;

	public readonly SecureInt Index = 0;

	public readonly string RewardTextKey = string.Empty;

	public readonly string RewardIcon = string.Empty;

	public const int TowerGroupFirst = 0;

	public const int TowerGroupRepeat = 1;

	public TowerReward_Group[] TowerRewardGroup;

	/// <summary>
	/// Adds the literal 20000 rather than MissionIndexBegin, so changing that constant would not
	/// move this conversion. For example, floor 7 maps to 20007.
	/// </summary>
	public static int MissionIndex(int floorNumber)
	{
		return 20000 + floorNumber;
	}

	/// <summary>
	/// Reverses MissionIndex, so 20007 gives 7. There is no range check, and an index below 20000
	/// yields a negative floor.
	/// </summary>
	public static int FloorNumber(int missionIndex)
	{
		return missionIndex - 20000;
	}
}

public class TowerReward_Group
{
	public readonly SecureInt index = 0;

	public readonly string RewardTextKey = string.Empty;

	public readonly string RewardIcon = string.Empty;

	public Tower_Reward[] TowerReward;
}

public class Tower_Reward
{
	/// <summary>
	/// The reward kinds of the table's type column: the numbers of the server's currency codes
	/// (see Level_Tower), the four essences on numbers of their own.
	/// </summary>
	public static class Type
	{
		public const int gold = 1;
		public const int hero = 2;
		public const int rune = 3;
		public const int honor = 5;
		public const int karma = 12;
		public const int faithStamp = 13;
		public const int spiritStone = 14;
		public const int EssenceStemp_Moon = 15;
		public const int EssenceStemp_Star = 16;
		public const int EssenceStemp_Sun = 17;
		public const int EssenceStemp_Planet = 18;
	}

	/// <summary>
	/// type takes one of the Type constants above; the numbers 4 and 6 to 11 have no name there.
	/// </summary>
	public readonly SecureInt type = 0;

	public readonly SecureInt value = 0;

	public readonly SecureInt prob = 0;
}

/// <summary>
/// Uses the same floor scheme as the tower rewards on a base of 40000: MissionIndex(3) is 40003,
/// FloorNumber(40003) is 3, and FloorName reads Index as such a mission index. Its groups reuse
/// TowerReward_Group.
/// </summary>
public class Record_GuildDungeonReward_Info : Record
{
	public readonly SecureInt Index = 0;

	public TowerReward_Group[] TowerRewardGroup;

	public const int StageGroup = 92;

	public const int MissionIndexBegin = 40000;

	public const int MaxFloor = 40;

	public string FloorName
	{
		get
		{
			return string.Format(LocaleString.Find("Tower.Floor.Format"), FloorNumber((int)this.Index));
		}
	}

	/// <summary>
	/// Uses the literal 40000, not MissionIndexBegin, so the two must be kept equal by hand.
	/// </summary>
	public static int MissionIndex(int floorNumber)
	{
		return 40000 + floorNumber;
	}

	public static int FloorNumber(int missionIndex)
	{
		return missionIndex - 40000;
	}

	public enum GROUP
	{
		Guild,
		Conqueror,
		Weekly
	}
}

/// <summary>
/// Each package group pairs a description with an array of entries. Each entry carries a Seq number
/// beside the index of a hero; the rune, equipment item and item shard groups that follow have the
/// same shape.
/// </summary>
public class Package_HeroGroup : Record
{
	public readonly SecureInt Index = 0;

	public readonly string Desc = string.Empty;

	public Package_HeroInfo[] PackageInfo;
}

public class Package_HeroInfo
{
	public readonly SecureInt Seq = 0;

	public readonly SecureInt HeroIndex = 0;
}

public class Package_RuneGroup : Record
{
	public readonly SecureInt Index = 0;

	public readonly string Desc = string.Empty;

	public Package_RuneInfo[] PackageInfo;
}

public class Package_RuneInfo
{
	public readonly SecureInt Seq = 0;

	public readonly SecureInt RuneIndex = 0;
}

public class AI_Phase_Info
{
	public readonly SecureInt Index = 0;

	public readonly SecureInt TwoSupportIndex = 0;

	public readonly SecureInt ThreeSupportIndex = 0;
}

public class Package_EquipItemGroup : Record
{
	public readonly SecureInt Index = 0;

	public readonly string Desc = string.Empty;

	public Package_EquipItemInfo[] PackageInfo;
}

public class Package_EquipItemInfo
{
	public readonly SecureInt Seq = 0;

	public readonly SecureInt ItemIndex = 0;
}

public class Package_FragmentItemGroup : Record
{
	public readonly SecureInt Index = 0;

	public readonly string Desc = string.Empty;

	public Package_FragmentItemInfo[] PackageInfo;
}

public class Package_FragmentItemInfo
{
	public readonly SecureInt Seq = 0;

	public readonly SecureInt ItemShardIndex = 0;
}

/// <summary>
/// Type has no initializer and defaults to background (0). AppearWeight starts at 100, HeroGrade at
/// 6 and BackgroundName at loading_back.
/// </summary>
public class Record_Loading_Info : Record
{
	public enum eType
	{
		background,
		hero
	}

	public readonly SecureInt Index = 0;

	public readonly SecureInt AppearWeight = 100;

	public readonly Record_Loading_Info.eType Type;

	public readonly string BackgroundName = "loading_back";

	public readonly string HeroPrefix = string.Empty;

	public readonly string HeroName = string.Empty;

	public readonly string HeroDesc = string.Empty;

	public readonly SecureInt HeroGrade = 6;
}

/// <summary>
/// loadHeros holds Load_Info entries that carry only an Index. unloadHeros holds Unload_Info
/// entries that add an unloadType. Both arrays are null until assigned.
/// </summary>
public class Record_InfiniteWave_info : Record
{
	public readonly SecureInt Index = 0;

	public Record_InfiniteWave_info.Load_Info[] loadHeros;

	public Record_InfiniteWave_info.Unload_Info[] unloadHeros;

	public class Load_Info
	{
		public readonly SecureInt Index = 0;
	}

	public class Unload_Info
	{
		public readonly SecureInt Index = 0;

		public readonly SecureInt unloadType = 0;
	}
}
