/*
 * Reward record with a rank description, a reward type and a reward description.
 */
using GameKernel;

public class Record_VoteRanking_Reward : Record
{
    public readonly SecureInt Index = 0;
    public readonly string RankDesc = string.Empty;
    public readonly string RewardType = string.Empty;
    public readonly string RewardDesc = string.Empty;
}
