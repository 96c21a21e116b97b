using GameKernel;

/// <summary>
/// One buff a clan grade unlocks (Table_ClanConfiguration): its kind and value, how long one
/// purchase lasts (Period, hours), and its price in clan points or gems. Read from the table's
/// attributes.
/// </summary>
public class Clan_Buff
{
	/// <summary>
	/// Kind of buff; the same numbers as the buff_type of a clan's active buffs.
	/// </summary>
	public enum eType
	{
		GoldPotion = (int)BuffInfo.FunctionType.GoldPotion,
		ExpPotion = (int)BuffInfo.FunctionType.ExpPotion,
		HonorPotion = (int)BuffInfo.FunctionType.HonorPotion,
		StaminaChargePotion = (int)BuffInfo.FunctionType.StaminaChargePotion,
	}

	public readonly SecureInt Index = 0;
	public readonly SecureInt SkillIndex = 0;
	public readonly eType Type;
	public readonly type_param_integer BuffValue;
	public readonly SecureInt Period = 0;
	public readonly SecureInt ClanPointPrice = 0;
	public readonly SecureInt GemPrice = 0;
	public readonly string DescKey = string.Empty;
}
