/*
 * Total battle record holding stage entries, each with its rewards; FindStageInfo looks up a stage
 * entry by its Index.
 */
using GameKernel;

public class TotalBattle_StageInfo
{
    public readonly SecureInt Index = new SecureInt(0);
    public readonly SecureInt StageIndex = new SecureInt(0);
    /// <summary>
    /// Unlike the other fields, GroupIndex stays assignable after construction.
    /// </summary>
    public SecureInt GroupIndex = 0;
    public TotalBattle_Reward[] Rewards;
}

public class TotalBattle_Reward
{
    public readonly SecureInt Index = new SecureInt(0);
    public readonly string RewardName = string.Empty;
    public readonly string RewardType = string.Empty;
}

public class Record_TotalBattle : Record
{
    public readonly SecureInt Index = new SecureInt(0);
    public TotalBattle_StageInfo[] stageInfo;

    /// <summary>
    /// Linear scan that compares stageIndex with each entry's Index, not its StageIndex; it returns
    /// the first match, or null when none matches.
    /// </summary>
    public TotalBattle_StageInfo FindStageInfo(int stageIndex)
    {
        for (int i = 0; i < stageInfo.Length; i++)
        {
            if (stageInfo[i].Index == stageIndex)
                return stageInfo[i];
        }
        return null;
    }
}
