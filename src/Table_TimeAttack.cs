/*
 * Time attack records: one names a stage's boss and its icon, and the other holds a reward
 * description key and a count.
 */
using GameKernel;

public class Record_TimeAttackStageInfo : Record
{
	public readonly SecureInt Index = 0;
	public readonly SecureInt BossIndex = 0;
	public readonly string BossIcon = string.Empty;
}

public class Record_TimeAttackReward : Record
{
    public readonly SecureInt Index = 0;
	public readonly string DescKey = string.Empty;
	public readonly SecureInt RewardCount = 0;
}
