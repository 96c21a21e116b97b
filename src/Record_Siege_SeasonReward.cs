/*
 * Siege season reward record with a rank label, a description and a reward count.
 */
using GameKernel;

public class Record_Siege_SeasonReward : Record
{
	public readonly SecureInt Index = 0;
	public readonly string Rank = string.Empty;
	public readonly string RankDesc = string.Empty;
	public readonly SecureInt RewardCount = 0;
}
