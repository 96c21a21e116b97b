/*
 * Reward group record listing drop rewards, each with an icon and an item name.
 */
using GameKernel;

public class Record_GuildGiantBossDropRewardGroup : Record
{
	public readonly SecureInt Index = 0;
	public GuildGiantBossDropReward[] RecordReward;
}

public class GuildGiantBossDropReward
{
	public readonly string Icon;
	public readonly string ItemName;
}
