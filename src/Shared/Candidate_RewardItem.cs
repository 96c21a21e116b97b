/// <summary>
/// One reward of a finished round as the server lists it: what kind (type), which item (index),
/// and how much (value, with value_b for a second figure such as a grade). Reward_Info keeps them.
/// </summary>
public class Candidate_RewardItem
{
	/// <summary>
	/// The server's reward kinds; Gold, Hero and Rune are 1 to 3 as in the wave reward table.
	/// </summary>
	public enum eRewardType
	{
		Gold = 1,
		Hero,
		Rune,
		Gem,
		HonorPoint,
		LuckyBox,
		soulStone,
		karma,
		elemPoint,
		soulStamp,
		HeroPackage,
		RunePackage,
		enchantStone,
		equipItemIndex,
		equipItemGacha,
		equipItemPackage,
		eGrowthPotion,
		eventCoin,
	}

	public int index;
	public eRewardType type;
	public int value;
	public int value_b;
}
