using GameKernel;

/// <summary>
/// Experience a hero needs per level, one row per experience curve (HeroDescInfo.ExpInfoIndex).
/// </summary>
public class Record_Hero_Exp_Info : Record
{
    public readonly SecureInt Index = 0;

    public Hero_Exp[] ExpList;

    /// <summary>
    /// Experience to go up from the given level; -1 when the curve has no such level, which
    /// callers take as the top level.
    /// </summary>
    public int GetLevelUpExp(int i_iLevel)
    {
        for (int i = 0; i < ExpList.Length; ++i)
        {
            if (i_iLevel == (int)ExpList[i].Level)
                return (int)ExpList[i].LevelUpExp;
        }
        return -1;
    }
}

public class Hero_Exp
{
    public readonly SecureInt Level = 0;

    public readonly SecureInt LevelUpExp = 0;
}

/// <summary>
/// Experience needed per enchant level, one row per curve (HeroDescInfo.EnchantExpInfoIndex).
/// </summary>
public class Record_Hero_EnchantExp_Info : Record
{
    public readonly SecureInt Index = 0;

    public HeroEnchant_Exp[] ExpList;

    /// <summary>
    /// Experience to go up from the given enchant level; 0 when the curve has no such level.
    /// </summary>
    public int GetEnchantLevelUpExp(int i_currentEnchant)
    {
        for (int i = 0; i < ExpList.Length; ++i)
        {
            if (i_currentEnchant == (int)ExpList[i].Level)
                return (int)ExpList[i].LevelUpExp;
        }
        return 0;
    }
}

public class HeroEnchant_Exp
{
    public readonly SecureInt Level = 0;

    public readonly SecureInt LevelUpExp = 0;
}

/// <summary>
/// Enchant experience a hero gives when used as material, per its level.
/// </summary>
public class Record_Hero_EnchantMaterial_Exp_Info : Record
{
    public readonly SecureInt Index = 0;

    public Hero_EnchantMaterial_Exp[] MaterialExpList;
}

public class Hero_EnchantMaterial_Exp
{
    public readonly SecureInt Level = 0;

    public readonly SecureInt Exp = 0;
}

public class Record_Hero_Evolution_Info : Record
{
    public readonly SecureInt Index = 0;

    public Hero_Evolution[] EvolutionList;
}

public class Hero_Evolution
{
    public readonly SecureInt Class = 0;

    public readonly SecureInt Price = 0;
}

/// <summary>
/// Price of a random level-up per hero class; PriceList runs by ascending Level.
/// </summary>
public class Record_Hero_Random_LvUp_Price_Info : Record
{
    public readonly SecureInt Index = 0;

    public Hero_Random_LvUp_Price[] PriceList;
}

public class Hero_Random_LvUp_Price
{
    public readonly SecureInt Level = 0;

    public readonly SecureInt Price = 0;
}

/// <summary>
/// Transcendence steps of one configuration: per step the level cap it adds and its gold and
/// essence cost. A step the configuration lacks gives 0.
/// </summary>
public class Record_Hero_Transcend_Info : Record
{
    public readonly SecureInt Index = 0;

    public Hero_TranscendInfo[] TranscendInfoList;

    public int GetTranscend_AddLV_Max(int i_step)
    {
        Hero_TranscendInfo info = FindStep(i_step);
        return info == null ? 0 : (int)info.AddLV_Max;
    }

    public int GetTranscendMoney(int i_step)
    {
        Hero_TranscendInfo info = FindStep(i_step);
        return info == null ? 0 : (int)info.Money;
    }

    public int GetTranscendEssence(int i_step)
    {
        Hero_TranscendInfo info = FindStep(i_step);
        return info == null ? 0 : (int)info.Essence;
    }

    private Hero_TranscendInfo FindStep(int i_step)
    {
        for (int i = 0; i < TranscendInfoList.Length; ++i)
        {
            if (i_step == (int)TranscendInfoList[i].Step)
                return TranscendInfoList[i];
        }
        return null;
    }
}

public class Hero_TranscendInfo
{
    public readonly SecureInt Step = 0;

    public readonly SecureInt AddLV_Max = 0;

    public readonly SecureInt Money = 0;

    public readonly SecureInt Essence = 0;
}

/// <summary>
/// Gold prices tied to a hero class: selling, evolving, and the three random level-up phases.
/// </summary>
public class Record_Hero_Price_Info : Record
{
    public readonly SecureInt Index = 0;

    public readonly SecureInt SellPrice = 0;

    public readonly SecureInt EvolutionPrice = 0;

    public readonly SecureInt RandomPrice_Phase_1 = 0;

    public readonly SecureInt RandomPrice_Phase_2 = 0;

    public readonly SecureInt RandomPrice_Phase_3 = 0;
}
