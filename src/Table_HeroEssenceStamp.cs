/*
 * Hero essence stamp data in two records: one gives the gold, essence and karma price per step,
 * and the other gives an option's stat type, its formula value, a min and max rate, a value step
 * and text keys.
 */
using GameKernel;

public class Record_HeroEssenceStampPriceInfo : Record
{
	public enum eMaterialType
	{
	    ice,
	    electric,
	    earth,
	    fire,
	    none,
	    /// <summary>
	    /// Max is an alias of none, value 4, which equals the count of the four real materials
	    /// before it.
	    /// </summary>
	    Max = none
	}

    public readonly SecureInt Index = 0;
    public readonly SecureInt Step = 0;
    public readonly SecureInt Gold = 0;
    public readonly SecureInt Essence = 0;
    public readonly SecureInt Karma = 0;
}

public class Record_HeroEssenceStempInfo : Record
{
	public enum eOption
    {
        HpMax = 1,
        AttackPower = 2,
        DefensivePower = 3,
        MagicPower = 4,
        MagicDefensivePower = 5, 
        none = 6,
        /// <summary>
        /// Max is an alias of none, value 6, one past the last real option, which is 5.
        /// </summary>
        Max = none
    }

	public readonly SecureInt Index = 0;
	public readonly eOption Type = eOption.none;
	public readonly Formula.eValue ValueName = Formula.eValue.srcvalue;
	public readonly SecureFloat ValueRate_Min = 0;
	public readonly SecureFloat ValueRate_Max = 0;
	public readonly SecureInt ValueStep = 0;
	public readonly string NameKey = string.Empty;
	public readonly string DescKey = string.Empty;
}
