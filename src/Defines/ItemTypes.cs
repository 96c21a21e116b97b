/// <summary>
/// Kind of reward of a row of Table_Arena_Net_WeeklyReward (its RewardType).
/// </summary>
public enum eARENANET_REWARD_TYPE : byte
{
	E_AN_RTYPE_GEM = 1,
	E_AN_RTYPE_TOKEN = 2,
	E_AN_RTYPE_HERO = 3,
}

/// <summary>
/// Grades of an equipment item (Table_EquipItem_Info.Grade, 1 to 7); A is the legend grade, 4,
/// the first that Table_EquipItem_Info singles out.
/// </summary>
public enum Grade
{
	A = 4,
}

/// <summary>
/// A mail's attachment type as the mail rewards test it: the random box is the lucky box of
/// AttachedItemJson.
/// </summary>
public enum MailType
{
	RANDOMBOX = (int)AttachedItemJson.E_Type.LuckyBox,
}

/// <summary>
/// A mail's attachment type as the mail tabs test it: a token is a point of AttachedItemJson, its
/// index an E_PointType.
/// </summary>
public enum eAttachType
{
	Token = (int)AttachedItemJson.E_Type.Point,
}

/// <summary>
/// Kinds of a world's first-clear reward (First_Reward.type), numbered as the levels' reward
/// types (1 gold, 2 hero, 3 rune).
/// </summary>
public class Item_Info
{
	public enum ITEM_TYPE
	{
		FirstReward_Hero = 2,
	}
}

/// <summary>
/// A friend's account state in the friend lists; only normal accounts are listed.
/// </summary>
public enum Friend_UserStatus : byte
{
	m_Normal = 0,
}
