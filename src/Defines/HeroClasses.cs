// A hero's class is the int of its Hero_Desc_Info.Class (1 for the first class, as the table's
// default), and the other per-hero numbers below are SecureInt fields; the names the screens
// compare them with are int constants, as Hero_Desc_Info.eClass is, so that they compare with a
// SecureInt as they stand.

/// <summary>
/// The seven hero classes in order: by grade name where transcendence scales a class's status,
/// by role name where the level quests count one task per class (lv_achieve_1 to _7).
/// </summary>
public enum eHeroClass
{
	ERC_LEGEND = 1,
	ERC_UNIQUE = 2,
	ERC_RARE = 3,
	ERC_MYSTIC = 4,
	ERC_HERO = 5,
	ERC_SUPREMACY = 6,
	ERC_CENTURION = 7,

	attack = 1,
	defence = 2,
	magic = 3,
	heal = 4,
	attacker = 5,
	supporter = 6,
	balance = 7,
}

/// <summary>
/// Classes whose heroes the gacha result shows with their own effect tier (4, 5, then 6 and up),
/// as the simple hero popup does with Hero_Desc_Info.eClass.
/// </summary>
public class Hero_Class_Info
{
	public static class eClass
	{
		public const int Advance = 4;
		public const int Super = 5;
		public const int UltimateAdvance = 6;
	}
}

/// <summary>
/// Classes whose heroes the evolution result shows with their own effect tier (6, 7, then 8 and
/// up), as the soul stone result does with Hero_Desc_Info.eClass.
/// </summary>
public class Character_Info
{
	public static class eClass_Type
	{
		public const int _6 = 6;
		public const int _7 = 7;
		public const int _8 = 8;
	}
}

/// <summary>
/// The class whose heroes of the hero book make the league's ban-pick list: the first class, the
/// base form every hero starts from.
/// </summary>
public class CharacterInfo
{
	public static class Class
	{
		public const int Resource = 1;
	}
}

namespace Datas
{
	/// <summary>
	/// The two highest classes, whose example heroes of the friend list come transcended.
	/// </summary>
	public static class HeroClass
	{
		public const int MARINE = 6;
		public const int DEFENDER = 7;
	}
}

/// <summary>
/// A hero's transcend step; 0 until the hero is transcended.
/// </summary>
public static class eTRANSCEND_STEP
{
	public const int NONE = 0;
}

/// <summary>
/// A hero's event skill (BuffManager.GetEventHeroBuffSKill), 0 when no event buff is on the hero.
/// </summary>
public static class eEVOLUTION
{
	public const int UNKNOWN = 0;
}

/// <summary>
/// The same event skill as the hero icons test it: None when no event buff is on the hero.
/// </summary>
public static class EventSkillType
{
	public const int None = 0;
}
