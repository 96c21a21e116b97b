using BoardType = ChattingManager.chat_msg.clan_action_body.E_Type;

/// <summary>
/// Clan activities the chat server announces in a clan_action_body's field a, as GuildActionReceiver
/// applies them. The clan board (GuildManager) reads the same field as an E_Type, so an activity
/// that is also a board entry takes the board's number; the others are numbered from 100 in the
/// order they are listed, apart from every board number.
/// </summary>
public enum ClanActivityType
{
	OUT_CLANER = (int)BoardType.GdLeave,
	OUT_CLANER_BY_MASTER = (int)BoardType.GdKick,
	UPDATE_GUILD_INFO = (int)BoardType.GdInfoU,
	ATTEND_CHECK = (int)BoardType.GdAttend,
	SHOP_ARRANGE = (int)BoardType.GdShop,
	GUILD_SHOP_ARRANGE = (int)BoardType.GdShopC,
	GUILD_SHOP_PURCHASE_REQUEST = (int)BoardType.ShopPester,
	CLAER_CLAN_BOSS = (int)BoardType.BossKill,
	COMPLETE_CLAN_RAID = (int)BoardType.BossSkip,
	DECLARE_GUILD_SIEGE = (int)BoardType.SiegeDecl,
	S_COMPLETE_GUILD_SIEGE = (int)BoardType.SiegeS,
	F_COMPLETE_GUILD_SIEGE = (int)BoardType.SiegeF,
	FS_COMPLETE_GUILD_SIEGE = (int)BoardType.SiegeFS,

	ALLOCATE_CLAN_BOSS = 100,
	CLAN_NOTICE = 101,
	OUT_CLANER_BY_MINI_MASTER = 102,
	VISIT_QUEST_V2 = 103,
	VISIT_AD = 104,
	GUILD_POINT = 105,
	GUILD_BUILDING_FOODSHELF = 106,
	BONUS_FOODSHELF = 107,
	GUILD_BUILDING_LUMBER_MILL = 108,
	A_REQUEST_CLAN = 109,
	CLEAR_CLAN_MISSION = 110,
	GUILD_POINT_EXCHANGE = 111,
	COMPLETE_GUILD_SIEGE = 112,
	COMPLETE_GUILD_SIEGE_STAGE = 113,
}

/// <summary>
/// A clanner's grade as the server sends it (0 is a plain member).
/// </summary>
public enum eClannerGrade
{
	MASTER = 1,
	SUB_MASTER = 2,
}
