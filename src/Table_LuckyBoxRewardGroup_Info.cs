/*
 * Lucky box record holding its reward items; the box Index is a plain int, while each item's Index
 * is a SecureInt.
 */
using GameKernel;

public class Record_LuckyBoxType : Record
{
    public readonly int Index;
    public LuckyBoxRewardItem[] LuckyBoxRewardInfo;
}

public class LuckyBoxRewardItem : Record
{
    public readonly SecureInt Index = 0;
	public readonly string SpriteName = string.Empty;
    public readonly string TitleKey = string.Empty;
    public readonly int Type;
	public readonly int SubType;
	public readonly int RewardType;
	public readonly int Quantity;
}
