using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

/// <summary>
/// An item attached to a server answer (a training reward): its kind, which one, how many, as in
/// AttachedItemJson.
/// </summary>
[System.Serializable()]
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
[XmlType(Namespace = "http://dev.studio.example:7069")]
public class AttachedItem
{
    private int typeField;
    private int indexField;
    private int amountField;

    public int type
    {
        get { return this.typeField; }
        set { this.typeField = value; }
    }

    public int index
    {
        get { return this.indexField; }
        set { this.indexField = value; }
    }

    public int amount
    {
        get { return this.amountField; }
        set { this.amountField = value; }
    }
}

/// <summary>
/// An item attached to a mail, an attendance reward or an invitation, as the JSON string the
/// server sends: type is an E_Type, index names the item within it (an E_PointType, E_LuckyBox,
/// ... or a table index), amount how many.
/// </summary>
public class AttachedItemJson
{
    public enum E_Type
    {
        Gold = 1,
        Gemstone,
        Point,
        HeroGachaIndex,
        HeroGachaGrade,
        HeroGachaGradeMaxLevel,
        HeroPackage,
        RuneIndex,
        RuneGacha,
        RunePackage,
        LuckyBox,
        PreminumLuckyBox,
        GoldPotion,
        ExpPotion,
        StaminaPotion,
        CharacterStatusUp,
        DailyGemPotion,
        DailyHeroGachaGrade,
        EnchantStone,
        ItemFragment,
        ItemFragmentPackage,
        ItemGachaIndex,
        ItemGachaGrade,
        ItemPackage,
        GrowthPocket,
        Clan,
        Nickname,
        UserPointReset,
    }

    public enum E_PointType
    {
        HonorPoint = 1,
        FriendShipPoint,
        Stamina,
        SoulStamp,
        SpiritStone,
        DimensionStone,
        Karma,
        RandEvolutionTicket,
        PremiumLuckyBoxKey,
        elemFirePoint,
        elemIcePoint,
        elemElectricPoint,
        elemEarthPoint,
    }

    public enum E_LuckyBox
    {
        Gold = 1,
        HonorPoint,
        Karma,
        FireEssence,
        IceEssence,
        ElectricEssence,
        EarthEssence,
    }

    public enum E_PremiumLuckyBox
    {
        Normal = 1,
        Rare,
        Unique,
    }

    public enum E_EnchantStone
    {
        Weapon = 1,
        Aromr,
        Accessory,
    }

    public enum E_ItemFragment
    {
        AttackType = 1,
        MagicType,
        Helmet,
        Armor,
        Gloves,
        Pants,
        Boots,
        Cape,
    }

    public enum E_GrowthPocket
    {
        Normal = 1,
        Rare,
        Unique,
        Highest,
        Crystal,
        BigCrystal,
    }

    public enum E_GuildType
    {
        GuildPoint = 1,
        LoyaltyPoint,
    }

    public int type;
    public int index;
    public int amount;
}
