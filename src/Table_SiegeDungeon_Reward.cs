/*
 * Siege dungeon reward record whose single RewardInfo splits rewards into item entries and hero
 * entries. Item entries carry a type, a count and a name key that the Name property localizes
 * through LocaleString. Hero entries hold only a hero index.
 */
using GameKernel;

public class Record_SiegeDungeon_Reward : Record
{
    public readonly SecureInt Index = 0;
	public SiegeDungeonRewardInfo RewardInfo;
}

public class SiegeDungeonRewardInfo
{
    public SiegeDungeonRewardItem[] Reward_Item;
	public SiegeDungeonRewardHero[] Reward_Hero;
}

public class SiegeDungeonRewardItem : Record
{
	public enum eItemType
	{
		electric,
		fire,
		ice,
		earth,
		karma,
        luckybox,
		None
	}
    /// <summary>
    /// type starts at None, the last member of eItemType.
    /// </summary>
    public readonly eItemType type = eItemType.None;
	public readonly string NameKey = string.Empty;
	public readonly SecureInt Count = 0;
	public string Name { get { return LocaleString.Find(NameKey); } }
}

public class SiegeDungeonRewardHero : Record
{
    public readonly SecureInt HeroIndex;
}
