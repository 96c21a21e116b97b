using GameKernel;

/// <summary>
/// One rune: its colour (Type), class and the stat effects it adds to the hero wearing it.
/// </summary>
public class Record_Rune_Info : Record
{
    public enum eType
    {
        red,
        green,
        blue,
        gold
    }

    /// <summary>
    /// Rune slots a hero has; a party member's rune list is this long.
    /// </summary>
    public const int s_rune_max_count = 6;

    public string Name
    {
        get { return LocaleString.Find(this.NameKey); }
    }

    public string desc
    {
        get { return LocaleString.Find(this.DescKey); }
    }

    public readonly SecureInt Index = 0;

    public readonly Record_Rune_Info.eType Type = Record_Rune_Info.eType.red;

    public readonly SecureInt Class = 0;

    public readonly SecureInt ClassMax = 0;

    /// <summary>
    /// Rune this one evolves into; 0 when it does not evolve.
    /// </summary>
    public readonly SecureInt EvolutionIndex = 0;

    public readonly bool IsKing = false;

    public readonly bool IsLucky = false;

    public readonly string NameKey = string.Empty;

    public readonly string DescKey = string.Empty;

    public readonly string SpriteName = string.Empty;

    public Rune_Effect_Info[] RuneEffectList;
}

public class Rune_Effect_Info
{
    public readonly Formula.eValue ValueName;

    public readonly SecureFloat Value = 0f;
}

/// <summary>
/// Gold and karma costs of rune actions for one rune class, one entry per rune colour.
/// </summary>
public class Record_Rune_Cost_Info : Record
{
    public readonly SecureInt Index = 0;

    public Rune_Cost_SubInfo[] RuneCostSubInfoList;
}

public class Rune_Cost_SubInfo
{
    public readonly Record_Rune_Info.eType Type = Record_Rune_Info.eType.red;

    public readonly SecureInt Release = 0;

    public readonly SecureInt Sell = 0;

    public readonly SecureInt Compose = 0;

    public readonly SecureInt ComposeKarma = 0;

    public readonly SecureInt Evolution = 0;

    public readonly SecureInt EvolutionKarma = 0;
}

/// <summary>
/// Cost of converting a rune of one colour and class: gold, then gems per phase.
/// </summary>
public class Record_Rune_ConvertCost_Info : Record
{
    public readonly SecureInt Index = 0;

    public readonly Record_Rune_Info.eType Type = Record_Rune_Info.eType.red;

    public readonly SecureInt Class = 0;

    public readonly SecureInt Phase_1_Gold = 0;

    public readonly SecureInt Phase_1_Gem = 0;

    public readonly SecureInt Phase_2_Gem = 0;

    public readonly SecureInt Phase_3_Gem = 0;

    public readonly SecureInt Phase_4_Gem = 0;
}
