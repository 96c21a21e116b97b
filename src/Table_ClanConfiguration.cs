/*
 * Clan settings data nested in levels: the configuration holds grades, each grade holds buffs and
 * reward groups, and each reward group holds individual rewards.
 */
using GameKernel;

public class Record_ClanConfiguration : Record
{
	public readonly SecureInt ClanApplQueueMaxSize = 0;
	public readonly SecureInt CreateMoney = 0;
	public readonly SecureInt MaxGrade = 0;
	public readonly SecureInt DailyMaxScore = 0;
	/// <summary>
	/// Unlike the readonly scalar fields, these nested arrays stay assignable after construction.
	/// </summary>
	public Clan_Grade[] Grade;
}

public class Clan_Grade
{
	public readonly SecureInt Index = 0;
	public readonly SecureInt MemberLimit = 0;
	public readonly SecureInt GradeUpPrice = 0;
	public readonly SecureInt GradeUpGemPrice = 0;
	public readonly SecureInt MaxScore = 0;
	public Clan_Buff[] BuffList;
	public Clan_RewardGroup[] RewardGroup;
}

public class Clan_RewardGroup
{
	public readonly SecureInt Index = 0;
	public readonly SecureInt UserCount = 0;
	public Clan_Reward[] Reward;
}

public class Clan_Reward
{
	public readonly SecureInt ItemIndex = 0;
	public readonly SecureInt Type = 0;
	public readonly SecureInt Amount = 0;
}
