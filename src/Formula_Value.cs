/*
 * Holds one set of stat modifiers, made of flat additions and rates, each kept in a SecureFloat or
 * SecureInt field, and ties them to an owning Formula. The public property setters store a value
 * and then call the matching Calculate method on formula.currentStatus, so a change made through a
 * property recomputes the derived stat at once. The Fill, Add and Copy methods write the backing
 * fields directly and start no recalculation. Values come in from effect records, level extension
 * records, essence stamps, builder entries or another Formula_Value, and Build_ValueDesc turns the
 * non-zero ones into a sorted set of ValueDesc entries used for text.
 */
using System.Collections.Generic;
using GameKernel;

public class Formula_Value
{
    /// <summary>
    /// Binds the modifier set to its Formula and settles the starting values. isBaseValue defaults
    /// to true. A base set with a non-null formula keeps the initializer value 1 for the healing
    /// power and MP recovery rates, while a set built with a null formula or with isBaseValue false
    /// drops both to 0. Example: new Formula_Value(f) leaves healingPowerRate at 1, but new
    /// Formula_Value(f, false) gives 0, which also keeps that rate out of Build_ValueDesc.
    /// </summary>
    public Formula_Value(Formula i_formula, bool isBaseValue = true)
    {
        // The formula may be null here. Every property setter and both per-type Add methods
        // dereference formula.currentStatus, so on a set built with null only the getters, the Get
        // methods and the field-writing Fill, Add and Copy methods can run without a
        // NullReferenceException.
        formula = i_formula;
        if (formula == null || !isBaseValue)
        {
            m_fHealingPowerRate = 0.0f;
            m_fMpRecoveryRate = 0.0f;
        }

        // Writes an explicit 0 into each of the Max slots of both per-type arrays, so every slot
        // starts at zero before AddResistRateAdd and AddTypeSkillBlockAdd accumulate into it with
        // +=.
        for(int i = 0; i<(int)Hero_Formula_Info.eType.Max; i++)
        {
            m_arrayResistRateAdd[i] = 0f;
            m_arrayTypeSkillBlockAdd[i] = 0f;
        }
    }

    /// <summary>
    /// Owning Formula; only this class and its subclasses can replace it. Each setter reaches
    /// through it to currentStatus, so it has to be non-null before any setter runs.
    /// </summary>
    public Formula formula { get; protected set; }


    #region < Private / Protected Variable >

    /// <summary>
    /// Most stats have a pair of modifiers: a float rate and a flat amount. The flat max HP, power
    /// and defense amounts are whole numbers held in SecureInt, so every path that fills them from
    /// a float truncates toward zero.
    /// </summary>
    protected SecureFloat m_fMaxHpRate = 0;
    protected SecureInt m_iMaxHpAdd = 0;

    /// <summary>
    /// Attack speed has a rate only; no flat attack speed field exists in this class.
    /// </summary>
    protected SecureFloat m_fAttackSpeedRate = 0;

    protected SecureFloat m_fMoveSpeedRate = 0;
    /// <summary>
    /// Unlike the other flat amounts, the flat move speed amount is a float, so fractional
    /// additions survive intact here.
    /// </summary>
    protected SecureFloat m_fMoveSpeedAdd = 0;


    protected SecureFloat m_fAttackPowerRate = 0;
    protected SecureInt m_iAttackPowerAdd = 0;

    protected SecureFloat m_fMagicPowerRate = 0;
    protected SecureInt m_iMagicPowerAdd = 0;

    /// <summary>
    /// The all-power pair is kept apart from the attack and magic pairs; its setters recompute both
    /// attack power and magic power, so one change here touches both stats.
    /// </summary>
    protected SecureFloat m_fAllPowerRate = 0;
    protected SecureInt m_iAllPowerAdd = 0;

    protected SecureFloat m_fAttackDefensivePowerRate = 0;
    protected SecureInt m_iAttackDefensivePowerAdd = 0;

    protected SecureFloat m_fMagicDefensivePowerRate = 0;
    protected SecureInt m_iMagickDefensivePowerAdd = 0;

    /// <summary>
    /// The all-defense pair works like the all-power pair: its setters recompute both magic and
    /// attack defensive power.
    /// </summary>
    protected SecureInt m_iAllDefensivePowerAdd = 0;
    protected SecureFloat m_fAllDefensivePowerRate = 0;

    /// <summary>
    /// The remaining single-value modifiers each map to one eValue name in the Fill and Add
    /// switches and to one Calculate method through their property.
    /// </summary>
    protected SecureFloat m_fSkillCoolTimeRate = 0;
    protected SecureFloat m_fCriticalAdd = 0;
    protected SecureFloat m_fCriticalAmpRateAdd = 0;

    protected SecureFloat m_fHpRecoveryPerDamageRate = 0;

    protected SecureFloat m_fDamageReflectionRate = 0;
    protected SecureFloat m_fReflectionDamageDecreaseRate = 0;
    protected SecureFloat m_fTypeSkillCastAdd = 0;
    protected SecureFloat m_fAllResistRateAdd = 0;
    protected SecureFloat m_fExpBonusRate = 0;
    protected SecureFloat m_fGoldBonusRate = 0;
    protected SecureFloat m_fHonorBonusRate = 0;

    /// <summary>
    /// Per-element resist additions, indexed by (int)eType from 0 to Max-1. Max is only the array
    /// length and is rejected by AddResistRateAdd and GetResistRateAdd.
    /// </summary>
    protected SecureFloat[] m_arrayResistRateAdd = new SecureFloat[(int)Hero_Formula_Info.eType.Max];

    /// <summary>
    /// The all-type skill block amount is stored apart from the per-type array; both feed
    /// Calculate_TypeSkillBlock through their setters and Add method.
    /// </summary>
    protected SecureFloat m_fAllTypeSkillBlockAdd = 0;
    protected SecureFloat[] m_arrayTypeSkillBlockAdd = new SecureFloat[(int)Hero_Formula_Info.eType.Max];

    protected SecureFloat m_fFriendTime = 0;
    /// <summary>
    /// These two rates start at 1, not 0, for a base set; the constructor lowers both to 0 for a
    /// set with no formula or a non-base set.
    /// </summary>
    protected SecureFloat m_fMpRecoveryRate = 1;
    protected SecureFloat m_fHealingPowerRate = 1;
    protected SecureFloat m_fComboAttackBlockRate = 0.0f;

    /// <summary>
    /// Groups the flat boss damage amount with its rate, so the bossDamageValue and
    /// bossDamageAddRate properties and CopyValue reach both through one object.
    /// </summary>
    protected class BossDamageAdd
    {
        public SecureInt m_bossDamage = 0;
        public SecureFloat m_bossDamageAddRate = 0.0f;
    }
    /// <summary>
    /// Created once here and never reassigned; every writer changes its members in place, so no
    /// code path leaves it null.
    /// </summary>
    protected BossDamageAdd m_fBossDamageAdd = new BossDamageAdd();

    protected SecureFloat m_fBossDamageAddDefensivePower = 0;
    protected SecureFloat m_fSkillDamageDown = 0;

    /// <summary>
    /// Scale factor that CopyValue applies to every copied modifier when copying equipment stats.
    /// Only CopyValue's isEquipItemStat branch writes it and only CopyValue reads it.
    /// </summary>
    protected ClampSecureFloat m_fCopyHeroEquipItemStatToMarionetteRate = new ClampSecureFloat(0.0f, 0.0f, 1.0f);
    #endregion


    #region ------------------------- p r o p e r t i e s -------------------------
    /// <summary>
    /// Each property follows one pattern: the getter converts the secure field to a plain value,
    /// and the setter stores the new value first and then asks formula.currentStatus to recompute
    /// the affected stat, so the recomputation already sees the new value. Setting the same value
    /// again still triggers a recomputation.
    /// </summary>
    public float maxHpRate
    {
        get { return m_fMaxHpRate; }
        set { m_fMaxHpRate = value; formula.currentStatus.Calculate_MaxHp(); }
    } 
    /// <summary>
    /// Shares Calculate_MaxHp with maxHpRate, so changing either half of the pair recomputes the
    /// same max HP stat.
    /// </summary>
    public int maxHpAdd
    {
        get { return m_iMaxHpAdd; }
        set { m_iMaxHpAdd = value; formula.currentStatus.Calculate_MaxHp(); }
    } 


    public float attackSpeedRate
    {
        get { return m_fAttackSpeedRate; }
        set { m_fAttackSpeedRate = value; formula.currentStatus.Calcualte_AttackSpeed(); }
    } 


    /// <summary>
    /// Both move speed modifiers lead to Calculate_MoveSpeed, so the rate and the flat amount are
    /// combined there rather than here.
    /// </summary>
    public float moveSpeedRate
    {
        get { return m_fMoveSpeedRate; }
        set { m_fMoveSpeedRate = value; formula.currentStatus.Calculate_MoveSpeed(); }
    }
    public float moveSpeedAdd
    {
        get { return m_fMoveSpeedAdd; }
        set { m_fMoveSpeedAdd = value; formula.currentStatus.Calculate_MoveSpeed(); }
    }


    /// <summary>
    /// The attack power pair recomputes attack power only; the all-power pair further down also
    /// recomputes it.
    /// </summary>
    public float attackPowerRate
    {
        get { return m_fAttackPowerRate; }
        set { m_fAttackPowerRate = value; formula.currentStatus.Calculate_AttackPower(); }
    } 
    public int attackPowerAdd
    {
        get { return m_iAttackPowerAdd; }
        set { m_iAttackPowerAdd = value; formula.currentStatus.Calculate_AttackPower(); }
    } 
    public float magicPowerRate
    {
        get { return m_fMagicPowerRate; }
        set { m_fMagicPowerRate = value; formula.currentStatus.Calculate_MagicPower(); }
    } 
    public int magicPowerAdd
    {
        get { return m_iMagicPowerAdd; }
        set { m_iMagicPowerAdd = value; formula.currentStatus.Calculate_MagicPower(); }
    } 
    /// <summary>
    /// Recomputes attack power and then magic power, because the all-power rate counts toward both
    /// stats.
    /// </summary>
    public float allPowerRate
    {
        get { return m_fAllPowerRate; }
        set { m_fAllPowerRate = value; formula.currentStatus.Calculate_AttackPower(); formula.currentStatus.Calculate_MagicPower(); }
    }
    /// <summary>
    /// Like allPowerRate, the flat all-power amount recomputes both attack and magic power after
    /// storing the value.
    /// </summary>
    public int allPowerAdd
    {
        get { return m_iAllPowerAdd; }
        set { m_iAllPowerAdd = value; formula.currentStatus.Calculate_AttackPower(); formula.currentStatus.Calculate_MagicPower(); }
    }


    /// <summary>
    /// The attack defensive pair recomputes attack defensive power only; the all-defense pair
    /// further down also recomputes it.
    /// </summary>
    public float attackDefensivePowerRate
    {
        get { return m_fAttackDefensivePowerRate; }
        set { m_fAttackDefensivePowerRate = value; formula.currentStatus.Calculate_AttackDefensivePower(); }
    } 
    public int attackDefensivePowerAdd
    {
        get { return m_iAttackDefensivePowerAdd; }
        set { m_iAttackDefensivePowerAdd = value; formula.currentStatus.Calculate_AttackDefensivePower(); }
    } 
    /// <summary>
    /// The getter and setter of the flat magic defense amount go through
    /// m_iMagickDefensivePowerAdd, the field every Fill, Add and Copy path uses for this stat.
    /// </summary>
    public float magicDefensivePowerRate
    {
        get { return m_fMagicDefensivePowerRate; }
        set { m_fMagicDefensivePowerRate = value; formula.currentStatus.Calculate_MagicDefensivePower(); }
    } 
    public int magicDefensivePowerAdd
    {
        get { return m_iMagickDefensivePowerAdd; }
        set { m_iMagickDefensivePowerAdd = value; formula.currentStatus.Calculate_MagicDefensivePower(); }
    } 
    /// <summary>
    /// Recomputes magic defensive power and then attack defensive power, since the flat all-defense
    /// amount counts toward both.
    /// </summary>
    public int allDefensivePowerAdd
    {
        get { return m_iAllDefensivePowerAdd; }
        set { 
            m_iAllDefensivePowerAdd = value; 
            formula.currentStatus.Calculate_MagicDefensivePower(); 
            formula.currentStatus.Calculate_AttackDefensivePower(); 
        }
    }
    /// <summary>
    /// Same two recomputations as allDefensivePowerAdd, in the same order.
    /// </summary>
    public float allDefensivePowerRate
    {
        get { return m_fAllDefensivePowerRate; }
        set { 
            m_fAllDefensivePowerRate = value; 
            formula.currentStatus.Calculate_MagicDefensivePower(); 
            formula.currentStatus.Calculate_AttackDefensivePower(); 
        }
    }


    public float skillCoolTimeRate
    {
        get { return m_fSkillCoolTimeRate; }
        set { m_fSkillCoolTimeRate = value; formula.currentStatus.Calculate_SkillCoolTimeRate(); }
    } 


    /// <summary>
    /// The scale depends on the source: FillValueByRecordUserLvExtensionInfo multiplies its rate by
    /// 100 before storing here, while effect and builder values are stored as given.
    /// </summary>
    public float criticalAdd
    {
        get { return m_fCriticalAdd; }
        set { m_fCriticalAdd = value; formula.currentStatus.Calculate_Critical(); }
    }
    public float criticalAmpRateAdd
    {
        get { return m_fCriticalAmpRateAdd; }
        set { m_fCriticalAmpRateAdd = value; formula.currentStatus.Calculate_CriticalAmpRate(); }
    }

    /// <summary>
    /// Two eValue names, hp_recoveryPerDamage and hprecoveryperdamage_rate, both write this field
    /// in the Fill methods and in AddValueByBuilder; Build_ValueDesc reports it under
    /// hprecoveryperdamage_rate.
    /// </summary>
    public float hpRecoveryPerDamageRate
    {
        get { return m_fHpRecoveryPerDamageRate; }
        set { m_fHpRecoveryPerDamageRate = value; formula.currentStatus.Calculate_HpRecoveryRatePerDamage(); }
    }
    public float damageReflectionRate
    {
        get { return m_fDamageReflectionRate; }
        set { m_fDamageReflectionRate = value; formula.currentStatus.Calculate_DamageReflectionRate(); }
    }
    public float reflectionDamageDecreaseRate
    {
        get { return m_fReflectionDamageDecreaseRate; }
        set { m_fReflectionDamageDecreaseRate = value; formula.currentStatus.Calculate_ReflectionDamageDecreaseRate(); }
    }
    public float typeSkillCastAdd
    {
        get { return m_fTypeSkillCastAdd; }
        set { m_fTypeSkillCastAdd = value; formula.currentStatus.Calculate_TypeSkillCast(); }
    }
    /// <summary>
    /// The all-element resist amount and the per-element array both feed Calculate_ResistRate, so
    /// the resist stat is recomputed whichever of them changes.
    /// </summary>
    public float allResistRateAdd
    {
        get { return m_fAllResistRateAdd; }
        set { m_fAllResistRateAdd = value; formula.currentStatus.Calculate_ResistRate(); }
    }
    public float expBonusRate
    {
        get { return m_fExpBonusRate; }
        set { m_fExpBonusRate = value; formula.currentStatus.Calculate_ExpBonus(); }
    }
    public float goldBonusRate
    {
        get { return m_fGoldBonusRate; }
        set { m_fGoldBonusRate = value; formula.currentStatus.Calculate_GoldBonus(); }
    }
    public float honorBonusRate
    {
        get { return m_fHonorBonusRate; }
        set { m_fHonorBonusRate = value; formula.currentStatus.Calculate_HonorBonus(); }
    }

	/// <summary>
	/// Adds to one element's resist slot and then recomputes resist rate. The Max sentinel returns
	/// early with no change and no recomputation. Example: two calls for Fire with 0.05 leave that
	/// slot at 0.1. Any other value is used straight as the array index.
	/// </summary>
	public void AddResistRateAdd(Hero_Formula_Info.eType i_eType, float i_fValue)
	{
		if(i_eType == Hero_Formula_Info.eType.Max)
		{
			return;
		}

		m_arrayResistRateAdd[(int)i_eType] += i_fValue;
		formula.currentStatus.Calculate_ResistRate();
	}

	/// <summary>
	/// Returns the accumulated amount for one element, or 0 for the Max sentinel, so a caller can
	/// loop up to and including Max without indexing past the array.
	/// </summary>
	public float GetResistRateAdd(Hero_Formula_Info.eType i_eType)
	{
		if(i_eType == Hero_Formula_Info.eType.Max)
		{
			return 0.0f;
		}

		return m_arrayResistRateAdd[(int)i_eType];
	}

    /// <summary>
    /// Recomputes type skill block through the same Calculate_TypeSkillBlock that
    /// AddTypeSkillBlockAdd uses for the per-element slots.
    /// </summary>
    public float allTypeSkillBlockAdd
    {
        get { return m_fAllTypeSkillBlockAdd; }
        set { m_fAllTypeSkillBlockAdd = value; formula.currentStatus.Calculate_TypeSkillBlock(); }
    }

	/// <summary>
	/// Same accumulate-then-recompute steps as AddResistRateAdd, applied to the type skill block
	/// array; Max is ignored without recomputing.
	/// </summary>
	public void AddTypeSkillBlockAdd(Hero_Formula_Info.eType i_eType, float i_fValue)
	{
		if(i_eType == Hero_Formula_Info.eType.Max)
		{
			return;
		}

		m_arrayTypeSkillBlockAdd[(int)i_eType] += i_fValue;
		formula.currentStatus.Calculate_TypeSkillBlock();
	}

	/// <summary>
	/// Returns 0 for the Max sentinel instead of indexing past the array; other values read their
	/// slot directly.
	/// </summary>
	public float GetTypeSkillBlockAdd(Hero_Formula_Info.eType i_eType)
	{
		if(i_eType == Hero_Formula_Info.eType.Max)
		{
			return 0.0f;
		}

		return m_arrayTypeSkillBlockAdd[(int)i_eType];
	}

    public float friendTime
    {
        get { return m_fFriendTime; }
        set { m_fFriendTime = value; formula.currentStatus.Calculate_FriendTime(); }
    }

    /// <summary>
    /// Starts at 1 for a base set, so additions from AddValueByEffectInfo or AddValueByBuilder land
    /// on top of that 1 and not on 0.
    /// </summary>
    public float mpRecoveryRate
    {
        get { return m_fMpRecoveryRate; }
        set { m_fMpRecoveryRate = value; formula.currentStatus.Calculate_MpRecoveryRate(); }
    }

    /// <summary>
    /// Like mpRecoveryRate, a base set starts from 1 here, which is why Build_ValueDesc lists this
    /// rate for a fresh base set.
    /// </summary>
    public float healingPowerRate
    {
        get { return m_fHealingPowerRate; }
        set { m_fHealingPowerRate = value; formula.currentStatus.Calculate_HealingPowerRate(); }
    }

    public float comboAttackBlockRate
    {
        get { return m_fComboAttackBlockRate; }
        set { m_fComboAttackBlockRate = value; formula.currentStatus.Calculate_ComboAttackBlock(); }
    }

    /// <summary>
    /// Reads and writes the rate member of the boss damage holder; it shares
    /// Calculate_BossDamageAdd with bossDamageValue.
    /// </summary>
    public float bossDamageAddRate
    {
        get { return m_fBossDamageAdd.m_bossDamageAddRate;  }
        set { m_fBossDamageAdd.m_bossDamageAddRate = value; formula.currentStatus.Calculate_BossDamageAdd(); }
    }

    /// <summary>
    /// Flat boss damage amount; setting it recomputes the same boss damage stat as the rate.
    /// </summary>
    public int bossDamageValue
    {
        get { return m_fBossDamageAdd.m_bossDamage; }
        set { m_fBossDamageAdd.m_bossDamage = value; formula.currentStatus.Calculate_BossDamageAdd(); }
    }

    public float bossDamageAddDefensivePower
    {
        get { return m_fBossDamageAddDefensivePower; }
        set { m_fBossDamageAddDefensivePower = value; formula.currentStatus.Calculate_BossDamageAddDefensivePower(); }
    }

    public float skillDamageDown
    {
        get { return m_fSkillDamageDown; }
        set { m_fSkillDamageDown = value; formula.currentStatus.Calculate_SkillDamageDown(); }
    }
    #endregion
  

    // Copy Value
    public void CopyValue(Formula_Value i_formulaValue, bool isEquipItemStat = false)
    {
        // The factor is refreshed from the console value only for an equipment copy; a plain copy
        // takes the unscaled branch on every line, so the stored factor is not read then.
        if(isEquipItemStat)
            m_fCopyHeroEquipItemStatToMarionetteRate.value = ConsoleValue.Find("CopyHeroEquipItemStatToMarionette");

        // Each line picks between the scaled and the plain value. Flat amounts are scaled as
        // floats and then cast back to int, truncating toward zero: 250 × 0.5 gives 125, 7 × 0.3 =
        // 2.1 gives 2, and -7 × 0.5 = -3.5 gives -3.
        m_iMaxHpAdd = isEquipItemStat ? (int)((int)i_formulaValue.m_iMaxHpAdd * m_fCopyHeroEquipItemStatToMarionetteRate.value) : (int)i_formulaValue.m_iMaxHpAdd;
        // Rates stay floats, so scaling keeps fractions: a source rate of 0.2 with factor 0.5
        // becomes 0.1.
        m_fMaxHpRate = isEquipItemStat ? (float)((float)i_formulaValue.m_fMaxHpRate * m_fCopyHeroEquipItemStatToMarionetteRate.value) : (float)i_formulaValue.m_fMaxHpRate;

        m_fAttackSpeedRate = isEquipItemStat ? (float)((float)i_formulaValue.m_fAttackSpeedRate * m_fCopyHeroEquipItemStatToMarionetteRate.value) : (float)i_formulaValue.m_fAttackSpeedRate;

        m_fMoveSpeedAdd = isEquipItemStat ? (float)((float)i_formulaValue.m_fMoveSpeedAdd * m_fCopyHeroEquipItemStatToMarionetteRate.value) : (float)i_formulaValue.m_fMoveSpeedAdd;
        m_fMoveSpeedRate = isEquipItemStat ? (float)((float)i_formulaValue.m_fMoveSpeedRate * m_fCopyHeroEquipItemStatToMarionetteRate.value) : (float)i_formulaValue.m_fMoveSpeedRate;

        m_iAttackPowerAdd = isEquipItemStat ? (int)((int)i_formulaValue.m_iAttackPowerAdd * m_fCopyHeroEquipItemStatToMarionetteRate.value) : (int)i_formulaValue.m_iAttackPowerAdd;
        m_fAttackPowerRate = isEquipItemStat ? (float)((float)i_formulaValue.m_fAttackPowerRate * m_fCopyHeroEquipItemStatToMarionetteRate.value) : (float)i_formulaValue.m_fAttackPowerRate;

        m_iMagicPowerAdd = isEquipItemStat ? (int)((int)i_formulaValue.m_iMagicPowerAdd * m_fCopyHeroEquipItemStatToMarionetteRate.value) : (int)i_formulaValue.m_iMagicPowerAdd;
        m_fMagicPowerRate = isEquipItemStat ? (float)((float)i_formulaValue.m_fMagicPowerRate * m_fCopyHeroEquipItemStatToMarionetteRate.value) : (float)i_formulaValue.m_fMagicPowerRate;

        m_iAllPowerAdd = isEquipItemStat ? (int)((int)i_formulaValue.m_iAllPowerAdd * m_fCopyHeroEquipItemStatToMarionetteRate.value) : (int)i_formulaValue.m_iAllPowerAdd;
        m_fAllPowerRate = isEquipItemStat ? (float)((float)i_formulaValue.m_fAllPowerRate * m_fCopyHeroEquipItemStatToMarionetteRate.value) : (float)i_formulaValue.m_fAllPowerRate;

        m_iAttackDefensivePowerAdd = isEquipItemStat ? (int)((int)i_formulaValue.m_iAttackDefensivePowerAdd * m_fCopyHeroEquipItemStatToMarionetteRate.value) : (int)i_formulaValue.m_iAttackDefensivePowerAdd;
        m_fAttackDefensivePowerRate = isEquipItemStat ? (float)((float)i_formulaValue.m_fAttackDefensivePowerRate * m_fCopyHeroEquipItemStatToMarionetteRate.value) : (float)i_formulaValue.m_fAttackDefensivePowerRate;

        m_iMagickDefensivePowerAdd = isEquipItemStat ? (int)((int)i_formulaValue.m_iMagickDefensivePowerAdd * m_fCopyHeroEquipItemStatToMarionetteRate.value) : (int)i_formulaValue.m_iMagickDefensivePowerAdd;
        m_fMagicDefensivePowerRate = isEquipItemStat ? (float)((float)i_formulaValue.m_fMagicDefensivePowerRate * m_fCopyHeroEquipItemStatToMarionetteRate.value) : (float)i_formulaValue.m_fMagicDefensivePowerRate;

        m_iAllDefensivePowerAdd = isEquipItemStat ? (int)((int)i_formulaValue.m_iAllDefensivePowerAdd * m_fCopyHeroEquipItemStatToMarionetteRate.value) : (int)i_formulaValue.m_iAllDefensivePowerAdd;
        m_fAllDefensivePowerRate = isEquipItemStat ? (float)((float)i_formulaValue.m_fAllDefensivePowerRate * m_fCopyHeroEquipItemStatToMarionetteRate.value) : (float)i_formulaValue.m_fAllDefensivePowerRate;

        m_fSkillCoolTimeRate = isEquipItemStat ? (float)((float)i_formulaValue.m_fSkillCoolTimeRate * m_fCopyHeroEquipItemStatToMarionetteRate.value) : (float)i_formulaValue.m_fSkillCoolTimeRate;

        m_fCriticalAdd = isEquipItemStat ? (float)((float)i_formulaValue.m_fCriticalAdd * m_fCopyHeroEquipItemStatToMarionetteRate.value) : (float)i_formulaValue.m_fCriticalAdd;

        m_fTypeSkillCastAdd = isEquipItemStat ? (float)((float)i_formulaValue.m_fTypeSkillCastAdd * m_fCopyHeroEquipItemStatToMarionetteRate.value) : (float)i_formulaValue.m_fTypeSkillCastAdd;
        
        m_fCriticalAmpRateAdd = isEquipItemStat ? (float)((float)i_formulaValue.m_fCriticalAmpRateAdd * m_fCopyHeroEquipItemStatToMarionetteRate.value) : (float)i_formulaValue.m_fCriticalAmpRateAdd;

        m_fHpRecoveryPerDamageRate = isEquipItemStat ? (float)((float)i_formulaValue.m_fHpRecoveryPerDamageRate * m_fCopyHeroEquipItemStatToMarionetteRate.value) : (float)i_formulaValue.m_fHpRecoveryPerDamageRate;

        m_fDamageReflectionRate = isEquipItemStat ? (float)((float)i_formulaValue.m_fDamageReflectionRate * m_fCopyHeroEquipItemStatToMarionetteRate.value) : (float)i_formulaValue.m_fDamageReflectionRate;

        m_fAllResistRateAdd = isEquipItemStat ? (float)((float)i_formulaValue.m_fAllResistRateAdd * m_fCopyHeroEquipItemStatToMarionetteRate.value) : (float)i_formulaValue.m_fAllResistRateAdd;

        m_fAllTypeSkillBlockAdd = isEquipItemStat ? (float)((float)i_formulaValue.m_fAllTypeSkillBlockAdd * m_fCopyHeroEquipItemStatToMarionetteRate.value) : (float)i_formulaValue.m_fAllTypeSkillBlockAdd;
        
        m_fGoldBonusRate = isEquipItemStat ? (float)((float)i_formulaValue.m_fGoldBonusRate * m_fCopyHeroEquipItemStatToMarionetteRate.value) : (float)i_formulaValue.m_fGoldBonusRate;

        m_fExpBonusRate = isEquipItemStat ? (float)((float)i_formulaValue.m_fExpBonusRate * m_fCopyHeroEquipItemStatToMarionetteRate.value) : (float)i_formulaValue.m_fExpBonusRate;

        // These two rates start at 1 on a base source, so an equipment copy with factor 0.5 turns
        // that 1 into 0.5 here, while a plain copy keeps 1.
        m_fMpRecoveryRate = isEquipItemStat ? (float)((float)i_formulaValue.m_fMpRecoveryRate * m_fCopyHeroEquipItemStatToMarionetteRate.value) : (float)i_formulaValue.m_fMpRecoveryRate;

        m_fHealingPowerRate = isEquipItemStat ? (float)((float)i_formulaValue.m_fHealingPowerRate * m_fCopyHeroEquipItemStatToMarionetteRate.value) : (float)i_formulaValue.m_fHealingPowerRate;

        m_fComboAttackBlockRate = isEquipItemStat ? (float)((float)i_formulaValue.m_fComboAttackBlockRate * m_fCopyHeroEquipItemStatToMarionetteRate.value) : (float)i_formulaValue.m_fComboAttackBlockRate;

        // Reads the boss damage pair through the source's properties, which return the same
        // members of its holder, and writes into this set's own holder object, so the two sets do
        // not share it afterwards.
        m_fBossDamageAdd.m_bossDamage = isEquipItemStat ? (int)(i_formulaValue.bossDamageValue * m_fCopyHeroEquipItemStatToMarionetteRate.value) : i_formulaValue.bossDamageValue;
        m_fBossDamageAdd.m_bossDamageAddRate = isEquipItemStat ? (float)(i_formulaValue.bossDamageAddRate * m_fCopyHeroEquipItemStatToMarionetteRate.value) : i_formulaValue.bossDamageAddRate;

        m_fBossDamageAddDefensivePower = isEquipItemStat ? (float)((float)i_formulaValue.m_fBossDamageAddDefensivePower * m_fCopyHeroEquipItemStatToMarionetteRate.value) : (float)i_formulaValue.m_fBossDamageAddDefensivePower;
        m_fSkillDamageDown = isEquipItemStat ? (float)((float)i_formulaValue.m_fSkillDamageDown * m_fCopyHeroEquipItemStatToMarionetteRate.value) : (float)i_formulaValue.m_fSkillDamageDown;
    }

    #region < Fill Value >
    /// <summary>
    /// Sets one modifier from an effect record, picked by SrcValueName, replacing whatever that
    /// field held. Names with no case leave the set unchanged. Fields are written directly, so the
    /// matching stat is not recomputed here.
    /// </summary>
    public void FillValueByEffectInfo(Effect_Info i_effectInfo)
    {
        switch (i_effectInfo.SrcValueName)
        {
            case Formula.eValue.maxhp_add:
                {
                    // SrcValue is converted to float and then cast to int, which truncates toward
                    // zero: 12.9 becomes 12 and -2.7 becomes -2.
                    m_iMaxHpAdd = (int)(float)i_effectInfo.SrcValue;
                    break;
                }
            case Formula.eValue.maxhp_rate:
                {
                    // Rate cases store SrcValue as it is, with no percent scaling, unlike
                    // FillValueByEssenceStamp.
                    m_fMaxHpRate = i_effectInfo.SrcValue;
                    break;
                }
            case Formula.eValue.attackspeed_rate:
                {
                    m_fAttackSpeedRate = i_effectInfo.SrcValue;
                    break;
                }
            case Formula.eValue.movespeed_add:
                {
                    m_fMoveSpeedAdd = i_effectInfo.SrcValue;
                    break;
                }
            case Formula.eValue.movespeed_rate:
                {
                    m_fMoveSpeedRate = i_effectInfo.SrcValue;
                    break;
                }
            case Formula.eValue.attackpower_add:
                {
                    m_iAttackPowerAdd = (int)(float)i_effectInfo.SrcValue;
                    break;
                }
            case Formula.eValue.attackpower_rate:
                {
                    m_fAttackPowerRate = i_effectInfo.SrcValue;
                    break;
                }
            case Formula.eValue.magicpower_add:
                {
                    m_iMagicPowerAdd = (int)(float)i_effectInfo.SrcValue;
                    break;
                }
            case Formula.eValue.magicpower_rate:
                {
                    m_fMagicPowerRate = i_effectInfo.SrcValue;
                    break;
                }
            case Formula.eValue.allpower_add:
                {
                    m_iAllPowerAdd = (int)(float)i_effectInfo.SrcValue;
                    break;
                }
            case Formula.eValue.allpower_rate:
                {
                    m_fAllPowerRate = i_effectInfo.SrcValue;
                    break;
                }
            case Formula.eValue.attackdefensivepower_add:
                {
                    m_iAttackDefensivePowerAdd = (int)(float)i_effectInfo.SrcValue;
                    break;
                }
            case Formula.eValue.attackdefensivepower_rate:
                {
                    m_fAttackDefensivePowerRate = i_effectInfo.SrcValue;
                    break;
                }
            case Formula.eValue.magicdefensivepower_add:
                {
                    m_iMagickDefensivePowerAdd = (int)(float)i_effectInfo.SrcValue;
                    break;
                }
            case Formula.eValue.magicdefensivepower_rate:
                {
                    m_fMagicDefensivePowerRate = i_effectInfo.SrcValue;
                    break;
                }
            case Formula.eValue.alldefensivepower_add:
                {
                    m_iAllDefensivePowerAdd = (int)(float)i_effectInfo.SrcValue;
                    break;
                }
            case Formula.eValue.alldefensivepower_rate:
                {
                    m_fAllDefensivePowerRate = i_effectInfo.SrcValue;
                    break;
                }
            case Formula.eValue.skillcooltime_rate:
                {
                    m_fSkillCoolTimeRate = i_effectInfo.SrcValue;
                    break;
                }
            case Formula.eValue.critical_add:
                {
                    m_fCriticalAdd = i_effectInfo.SrcValue;
                    break;
                }
            case Formula.eValue.typeskillcast_add:
                {
                    m_fTypeSkillCastAdd = i_effectInfo.SrcValue;
                    break;
                }
            case Formula.eValue.criticalamprate_add:
                {
                    m_fCriticalAmpRateAdd = i_effectInfo.SrcValue;
                    break;
                }
            // This name and hprecoveryperdamage_rate below write the same field, so either name
            // fills the per-damage HP recovery rate.
            case Formula.eValue.hp_recoveryPerDamage:
                {
                    m_fHpRecoveryPerDamageRate = i_effectInfo.SrcValue;
                    break;
                }
            case Formula.eValue.hprecoveryperdamage_rate:
                {
                    m_fHpRecoveryPerDamageRate = i_effectInfo.SrcValue;
                    break;
                }
            case Formula.eValue.damagereflection_rate:
                {
                    m_fDamageReflectionRate = i_effectInfo.SrcValue;
                    break;
                }
            case Formula.eValue.reflectiondamagedecrease_rate:
                {
                    m_fReflectionDamageDecreaseRate = i_effectInfo.SrcValue;
                    break;
                }
            case Formula.eValue.allresistrate_add:
                {
                    m_fAllResistRateAdd = i_effectInfo.SrcValue;
                    break;
                }
            case Formula.eValue.alltypeskillblock_add:
                {
                    m_fAllTypeSkillBlockAdd = i_effectInfo.SrcValue;
                    break;
                }
            case Formula.eValue.goldbonus_rate:
                {
                    m_fGoldBonusRate = i_effectInfo.SrcValue;
                    break;
                }
            case Formula.eValue.expbonus_rate:
                {
                    m_fExpBonusRate = i_effectInfo.SrcValue;
                    break;
                }
            case Formula.eValue.mprecovery_rate:
                {
                    m_fMpRecoveryRate = i_effectInfo.SrcValue;
                    break;
                }
            case Formula.eValue.honorbonus_rate:
                {
                    m_fHonorBonusRate = i_effectInfo.SrcValue;
                    break;
                }
            case Formula.eValue.healing_power_rate:
                {
                    m_fHealingPowerRate = i_effectInfo.SrcValue;
                    break;
                }
            case Formula.eValue.comboattackblock_rate:
                {
                    m_fComboAttackBlockRate = i_effectInfo.SrcValue;
                    break;
                }
            // Sets only the flat member of the boss damage holder; its rate member keeps its
            // previous value.
            case Formula.eValue.bossdamage_add:
                {
                    m_fBossDamageAdd.m_bossDamage = (int)(float)i_effectInfo.SrcValue;
                    break;
                }
            case Formula.eValue.bossdamageadd_defensivepower_rate:
                {
                    m_fBossDamageAddDefensivePower = i_effectInfo.SrcValue;
                    break;
                }
            case Formula.eValue.skilldamagedown_rate:
                {
                    m_fSkillDamageDown = i_effectInfo.SrcValue;
                    break;
                }
        }
    }

    /// <summary>
    /// Sets one modifier to a per-level amount times i_count, replacing the field's previous value.
    /// Flat cases multiply the integer Value; rate cases multiply the float ValueRate. Names with
    /// no case change nothing, and no stat is recomputed here.
    /// </summary>
    public void FillValueByRecordUserLvExtensionInfo(Record_UserLv_Extension_Info i_ExtensionInfo, SecureInt i_count)
    {
        switch (i_ExtensionInfo.ValueName)
        {
            case Formula.eValue.maxhp_add:
                {
                    // Example: Value 50 with i_count 4 stores 200 as the flat max HP amount. The
                    // product is integer arithmetic, so a very large count wraps silently in an
                    // unchecked context.
                    m_iMaxHpAdd = ((int)i_ExtensionInfo.Value) * ((int)i_count);
                    break;
                }
            case Formula.eValue.maxhp_rate:
                {
                    // Example: ValueRate 0.01 with i_count 5 stores 0.05 as the max HP rate.
                    m_fMaxHpRate = ((float)i_ExtensionInfo.ValueRate) * ((int)i_count);
                    break;
                }
            case Formula.eValue.attackspeed_rate:
                {
                    m_fAttackSpeedRate = ((float)i_ExtensionInfo.ValueRate) * ((int)i_count);
                    break;
                }
            case Formula.eValue.movespeed_add:
                {
                    m_fMoveSpeedAdd = ((float)i_ExtensionInfo.ValueRate) * ((int)i_count);
                    break;
                }
            case Formula.eValue.movespeed_rate:
                {
                    m_fMoveSpeedRate = ((float)i_ExtensionInfo.ValueRate) * ((int)i_count);
                    break;
                }
            case Formula.eValue.attackpower_add:
                {
                    m_iAttackPowerAdd = ((int)i_ExtensionInfo.Value) * ((int)i_count);
                    break;
                }
            case Formula.eValue.attackpower_rate:
                {
                    m_fAttackPowerRate = ((float)i_ExtensionInfo.ValueRate) * ((int)i_count);
                    break;
                }
            case Formula.eValue.magicpower_add:
                {
                    m_iMagicPowerAdd = ((int)i_ExtensionInfo.Value) * ((int)i_count);
                    break;
                }
            case Formula.eValue.magicpower_rate:
                {
                    m_fMagicPowerRate = ((float)i_ExtensionInfo.ValueRate) * ((int)i_count);
                    break;
                }
            case Formula.eValue.allpower_add:
                {
                    m_iAllPowerAdd = ((int)i_ExtensionInfo.Value) * ((int)i_count);
                    break;
                }
            case Formula.eValue.allpower_rate:
                {
                    m_fAllPowerRate = ((float)i_ExtensionInfo.ValueRate) * ((int)i_count);
                    break;
                }
            case Formula.eValue.attackdefensivepower_add:
                {
                    m_iAttackDefensivePowerAdd = ((int)i_ExtensionInfo.Value) * ((int)i_count);
                    break;
                }
            case Formula.eValue.attackdefensivepower_rate:
                {
                    m_fAttackDefensivePowerRate = ((float)i_ExtensionInfo.ValueRate) * ((int)i_count);
                    break;
                }
            case Formula.eValue.magicdefensivepower_add:
                {
                    m_iMagickDefensivePowerAdd = ((int)i_ExtensionInfo.Value) * ((int)i_count);
                    break;
                }
            case Formula.eValue.magicdefensivepower_rate:
                {
                    m_fMagicDefensivePowerRate = ((float)i_ExtensionInfo.ValueRate) * ((int)i_count);
                    break;
                }
            case Formula.eValue.alldefensivepower_add:
                {
                    m_iAllDefensivePowerAdd = ((int)i_ExtensionInfo.Value) * ((int)i_count);
                    break;
                }
            case Formula.eValue.alldefensivepower_rate:
                {
                    m_fAllDefensivePowerRate = ((float)i_ExtensionInfo.ValueRate) * ((int)i_count);
                    break;
                }
            case Formula.eValue.skillcooltime_rate:
                {
                    m_fSkillCoolTimeRate = ((float)i_ExtensionInfo.ValueRate) * ((int)i_count);
                    break;
                }
            case Formula.eValue.critical_add:
                {
                    // This case alone scales by 100: ValueRate 0.02 with i_count 3 stores about 6,
                    // as the float product of 0.02 × 100 × 3.
                    m_fCriticalAdd = ((float)i_ExtensionInfo.ValueRate) * 100 * ((int)i_count);
                    break;
                }
            case Formula.eValue.typeskillcast_add:
                {
                    m_fTypeSkillCastAdd = ((float)i_ExtensionInfo.ValueRate) * ((int)i_count);
                    break;
                }
            case Formula.eValue.criticalamprate_add:
                {
                    m_fCriticalAmpRateAdd = ((float)i_ExtensionInfo.ValueRate) * ((int)i_count);
                    break;
                }
            case Formula.eValue.hp_recoveryPerDamage:
                {
                    m_fHpRecoveryPerDamageRate = ((float)i_ExtensionInfo.ValueRate) * ((int)i_count);
                    break;
                }
            case Formula.eValue.hprecoveryperdamage_rate:
                {
                    m_fHpRecoveryPerDamageRate = ((float)i_ExtensionInfo.ValueRate) * ((int)i_count);
                    break;
                }
            case Formula.eValue.damagereflection_rate:
                {
                    m_fDamageReflectionRate = ((float)i_ExtensionInfo.ValueRate) * ((int)i_count);
                    break;
                }
            case Formula.eValue.reflectiondamagedecrease_rate:
                {
                    m_fReflectionDamageDecreaseRate = ((float)i_ExtensionInfo.ValueRate) * ((int)i_count);
                    break;
                }
            case Formula.eValue.allresistrate_add:
                {
                    m_fAllResistRateAdd = ((float)i_ExtensionInfo.ValueRate) * ((int)i_count);
                    break;
                }
            case Formula.eValue.alltypeskillblock_add:
                {
                    m_fAllTypeSkillBlockAdd = ((float)i_ExtensionInfo.ValueRate) * ((int)i_count);
                    break;
                }
            case Formula.eValue.goldbonus_rate:
                {
                    m_fGoldBonusRate = ((float)i_ExtensionInfo.ValueRate) * ((int)i_count);
                    break;
                }
            case Formula.eValue.expbonus_rate:
                {
                    m_fExpBonusRate = ((float)i_ExtensionInfo.ValueRate) * ((int)i_count);
                    break;
                }
            case Formula.eValue.mprecovery_rate:
                {
                    m_fMpRecoveryRate = ((float)i_ExtensionInfo.ValueRate) * ((int)i_count);
                    break;
                }
            case Formula.eValue.honorbonus_rate:
                {
                    m_fHonorBonusRate = ((float)i_ExtensionInfo.ValueRate) * ((int)i_count);
                    break;
                }
            case Formula.eValue.healing_power_rate:
                {
                    m_fHealingPowerRate = ((float)i_ExtensionInfo.ValueRate) * ((int)i_count);
                    break;
                }
            case Formula.eValue.comboattackblock_rate:
                {
                    m_fComboAttackBlockRate = ((float)i_ExtensionInfo.ValueRate) * ((int)i_count);
                    break;
                }
            // Fills both members of the boss damage holder from one record: Value × count for the
            // flat amount and ValueRate × count for the rate.
            case Formula.eValue.bossdamage_add:
                {
                    m_fBossDamageAdd.m_bossDamage = ((int)i_ExtensionInfo.Value) * ((int)i_count);
                    m_fBossDamageAdd.m_bossDamageAddRate = ((float)i_ExtensionInfo.ValueRate) * ((int)i_count);
                    break;
                }
            case Formula.eValue.skilldamagedown_rate:
                {
                    m_fSkillDamageDown = ((float)i_ExtensionInfo.ValueRate) * ((int)i_count);
                    break;
                }
        }
    }

    /// <summary>
    /// Adds a percentage from an essence stamp to one of five rate fields, converting it to a
    /// fraction by multiplying by 0.01. Other names change nothing. Because it adds rather than
    /// assigns, several stamps stack.
    /// </summary>
    public void FillValueByEssenceStamp(Formula.eValue i_valueName, SecureFloat i_valueRate)
    {
        switch (i_valueName)
        {
            case Formula.eValue.maxhp_rate:
                {
                    // Example: a stamp of 15 adds 0.15; two stamps of 10 on the same stat add up
                    // to 0.2.
                    m_fMaxHpRate += ((float)i_valueRate) * 0.01f;
                    break;
                }
            case Formula.eValue.attackpower_rate:
                {
                    m_fAttackPowerRate += ((float)i_valueRate) * 0.01f;
                    break;
                }
            case Formula.eValue.magicpower_rate:
                {
                    m_fMagicPowerRate += ((float)i_valueRate) * 0.01f;
                    break;
                }
            case Formula.eValue.attackdefensivepower_rate:
                {
                    m_fAttackDefensivePowerRate += ((float)i_valueRate) * 0.01f;
                    break;
                }
            case Formula.eValue.magicdefensivepower_rate:
                {
                    m_fMagicDefensivePowerRate += ((float)i_valueRate) * 0.01f;
                    break;
                }
        }
    }
    #endregion


    #region < Add Value >
    /// <summary>
    /// Accumulates one effect into the matching field with +=, so several effects on the same stat
    /// stack. Example: attackpower_add effects of 30 and 20 leave the flat attack power at 50.
    /// Names with no case change nothing, and no recomputation happens here.
    /// </summary>
    public void AddValueByEffectInfo(Effect_Info i_effectInfo)
    {
        switch (i_effectInfo.SrcValueName)
        {
            case Formula.eValue.maxhp_add:
                {
                    // Truncation happens per call before the addition, so two effects of 2.5 add 2
                    // + 2 = 4, not 5.
                    m_iMaxHpAdd += (int)(float)i_effectInfo.SrcValue;
                    break;
                }
            case Formula.eValue.maxhp_rate:
                {
                    m_fMaxHpRate += i_effectInfo.SrcValue;
                    break;
                }
            case Formula.eValue.attackspeed_rate:
                {
                    m_fAttackSpeedRate += i_effectInfo.SrcValue;
                    break;
                }
            case Formula.eValue.movespeed_add:
                {
                    m_fMoveSpeedAdd += i_effectInfo.SrcValue;
                    break;
                }
            case Formula.eValue.movespeed_rate:
                {
                    m_fMoveSpeedRate += i_effectInfo.SrcValue;
                    break;
                }
            case Formula.eValue.attackpower_add:
                {
                    m_iAttackPowerAdd += (int)(float)i_effectInfo.SrcValue;
                    break;
                }
            case Formula.eValue.attackpower_rate:
                {
                    m_fAttackPowerRate += i_effectInfo.SrcValue;
                    break;
                }
            case Formula.eValue.magicpower_add:
                {
                    m_iMagicPowerAdd += (int)(float)i_effectInfo.SrcValue;
                    break;
                }
            case Formula.eValue.magicpower_rate:
                {
                    m_fMagicPowerRate += i_effectInfo.SrcValue;
                    break;
                }
            case Formula.eValue.allpower_add:
                {
                    m_iAllPowerAdd += (int)(float)i_effectInfo.SrcValue;
                    break;
                }
            case Formula.eValue.allpower_rate:
                {
                    m_fAllPowerRate += i_effectInfo.SrcValue;
                    break;
                }
            case Formula.eValue.attackdefensivepower_add:
                {
                    m_iAttackDefensivePowerAdd += (int)(float)i_effectInfo.SrcValue;
                    break;
                }
            case Formula.eValue.attackdefensivepower_rate:
                {
                    m_fAttackDefensivePowerRate += i_effectInfo.SrcValue;
                    break;
                }
            case Formula.eValue.magicdefensivepower_add:
                {
                    m_iMagickDefensivePowerAdd += (int)(float)i_effectInfo.SrcValue;
                    break;
                }
            case Formula.eValue.magicdefensivepower_rate:
                {
                    m_fMagicDefensivePowerRate += i_effectInfo.SrcValue;
                    break;
                }
            case Formula.eValue.alldefensivepower_add:
                {
                    m_iAllDefensivePowerAdd += (int)(float)i_effectInfo.SrcValue;
                    break;
                }
            case Formula.eValue.alldefensivepower_rate:
                {
                    m_fAllDefensivePowerRate += i_effectInfo.SrcValue;
                    break;
                }
            case Formula.eValue.skillcooltime_rate:
                {
                    m_fSkillCoolTimeRate += i_effectInfo.SrcValue;
                    break;
                }
            case Formula.eValue.critical_add:
                {
                    m_fCriticalAdd += i_effectInfo.SrcValue;
                    break;
                }
            case Formula.eValue.typeskillcast_add:
                {
                    m_fTypeSkillCastAdd += i_effectInfo.SrcValue;
                    break;
                }
            case Formula.eValue.criticalamprate_add:
                {
                    m_fCriticalAmpRateAdd += i_effectInfo.SrcValue;
                    break;
                }
            case Formula.eValue.hp_recoveryPerDamage:
                {
                    m_fHpRecoveryPerDamageRate += i_effectInfo.SrcValue;
                    break;
                }
            case Formula.eValue.damagereflection_rate:
                {
                    m_fDamageReflectionRate += i_effectInfo.SrcValue;
                    break;
                }
            case Formula.eValue.reflectiondamagedecrease_rate:
                {
                    m_fReflectionDamageDecreaseRate += i_effectInfo.SrcValue;
                    break;
                }
            case Formula.eValue.allresistrate_add:
                {
                    m_fAllResistRateAdd += i_effectInfo.SrcValue;
                    break;
                }
            case Formula.eValue.alltypeskillblock_add:
                {
                    m_fAllTypeSkillBlockAdd += i_effectInfo.SrcValue;
                    break;
                }
            case Formula.eValue.goldbonus_rate:
                {
                    m_fGoldBonusRate += i_effectInfo.SrcValue;
                    break;
                }
            case Formula.eValue.expbonus_rate:
                {
                    m_fExpBonusRate += i_effectInfo.SrcValue;
                    break;
                }
            case Formula.eValue.honorbonus_rate:
                {
                    m_fHonorBonusRate += i_effectInfo.SrcValue;
                    break;
                }
            // For a base set this adds on top of the starting 1: an effect of 0.2 gives 1.2.
            case Formula.eValue.mprecovery_rate:
                {
                    m_fMpRecoveryRate += i_effectInfo.SrcValue;
                    break;
                }
            case Formula.eValue.healing_power_rate:
                {
                    m_fHealingPowerRate += i_effectInfo.SrcValue;
                    break;
                }
            case Formula.eValue.comboattackblock_rate:
                {
                    m_fComboAttackBlockRate += i_effectInfo.SrcValue;
                    break;
                }
            // Only the flat boss damage amount accumulates here; the rate member is left as it
            // was.
            case Formula.eValue.bossdamage_add:
                {
                    m_fBossDamageAdd.m_bossDamage += (int)(float)i_effectInfo.SrcValue;
                    break;
                }
            case Formula.eValue.bossdamageadd_defensivepower_rate:
                {
                    m_fBossDamageAddDefensivePower += i_effectInfo.SrcValue;
                    break;
                }
            case Formula.eValue.skilldamagedown_rate:
                {
                    m_fSkillDamageDown += i_effectInfo.SrcValue;
                    break;
                }
        }
    }

    /// <summary>
    /// Accumulates one builder entry into the field named by formula_value, with the same +=
    /// stacking as AddValueByEffectInfo. Names with no case change nothing, and no stat is
    /// recomputed.
    /// </summary>
    public void AddValueByBuilder(Builder_Formula_Value i_eventValue)
    {
        switch (i_eventValue.formula_value)
        {
            case Formula.eValue.maxhp_add:
                {
                    // The (int) cast drops any fractional part of add_value before it is added to
                    // the integer field, one entry at a time.
                    m_iMaxHpAdd += (int)i_eventValue.add_value;
                    break;
                }
            case Formula.eValue.maxhp_rate:
                {
                    m_fMaxHpRate += i_eventValue.add_value;
                    break;
                }
            case Formula.eValue.attackspeed_rate:
                {
                    m_fAttackSpeedRate += i_eventValue.add_value;
                    break;
                }
            case Formula.eValue.movespeed_add:
                {
                    m_fMoveSpeedAdd += i_eventValue.add_value;
                    break;
                }
            case Formula.eValue.movespeed_rate:
                {
                    m_fMoveSpeedRate += i_eventValue.add_value;
                    break;
                }
            case Formula.eValue.attackpower_add:
                {
                    m_iAttackPowerAdd += (int)i_eventValue.add_value;
                    break;
                }
            case Formula.eValue.attackpower_rate:
                {
                    m_fAttackPowerRate += i_eventValue.add_value;
                    break;
                }
            case Formula.eValue.magicpower_add:
                {
                    m_iMagicPowerAdd += (int)i_eventValue.add_value;
                    break;
                }
            case Formula.eValue.magicpower_rate:
                {
                    m_fMagicPowerRate += i_eventValue.add_value;
                    break;
                }
            case Formula.eValue.allpower_add:
                {
                    m_iAllPowerAdd += (int)i_eventValue.add_value;
                    break;
                }
            case Formula.eValue.allpower_rate:
                {
                    m_fAllPowerRate += i_eventValue.add_value;
                    break;
                }
            case Formula.eValue.attackdefensivepower_add:
                {
                    m_iAttackDefensivePowerAdd += (int)i_eventValue.add_value;
                    break;
                }
            case Formula.eValue.attackdefensivepower_rate:
                {
                    m_fAttackDefensivePowerRate += i_eventValue.add_value;
                    break;
                }
            case Formula.eValue.magicdefensivepower_add:
                {
                    m_iMagickDefensivePowerAdd += (int)i_eventValue.add_value;
                    break;
                }
            case Formula.eValue.magicdefensivepower_rate:
                {
                    m_fMagicDefensivePowerRate += i_eventValue.add_value;
                    break;
                }
            case Formula.eValue.alldefensivepower_add:
                {
                    m_iAllDefensivePowerAdd += (int)i_eventValue.add_value;
                    break;
                }
            case Formula.eValue.alldefensivepower_rate:
                {
                    m_fAllDefensivePowerRate += i_eventValue.add_value;
                    break;
                }
            case Formula.eValue.skillcooltime_rate:
                {
                    m_fSkillCoolTimeRate += i_eventValue.add_value;
                    break;
                }
            case Formula.eValue.critical_add:
                {
                    m_fCriticalAdd += i_eventValue.add_value;
                    break;
                }
            case Formula.eValue.typeskillcast_add:
                {
                    m_fTypeSkillCastAdd += i_eventValue.add_value;
                    break;
                }
            case Formula.eValue.criticalamprate_add:
                {
                    m_fCriticalAmpRateAdd += i_eventValue.add_value;
                    break;
                }
            case Formula.eValue.hp_recoveryPerDamage:
                {
                    m_fHpRecoveryPerDamageRate += i_eventValue.add_value;
                    break;
                }
            // Both per-damage HP recovery names add into the same field here, so entries under
            // either name stack together.
            case Formula.eValue.hprecoveryperdamage_rate:
                {
                    m_fHpRecoveryPerDamageRate += i_eventValue.add_value;
                    break;
                }
            case Formula.eValue.damagereflection_rate:
                {
                    m_fDamageReflectionRate += i_eventValue.add_value;
                    break;
                }
            case Formula.eValue.reflectiondamagedecrease_rate:
                {
                    m_fReflectionDamageDecreaseRate += i_eventValue.add_value;
                    break;
                }
            case Formula.eValue.allresistrate_add:
                {
                    m_fAllResistRateAdd += i_eventValue.add_value;
                    break;
                }
            case Formula.eValue.alltypeskillblock_add:
                {
                    m_fAllTypeSkillBlockAdd += i_eventValue.add_value;
                    break;
                }
            case Formula.eValue.goldbonus_rate:
                {
                    m_fGoldBonusRate += i_eventValue.add_value;
                    break;
                }
            case Formula.eValue.expbonus_rate:
                {
                    m_fExpBonusRate += i_eventValue.add_value;
                    break;
                }
            case Formula.eValue.honorbonus_rate:
                {
                    m_fHonorBonusRate += i_eventValue.add_value;
                    break;
                }
            case Formula.eValue.mprecovery_rate:
                {
                    m_fMpRecoveryRate += i_eventValue.add_value;
                    break;
                }
            case Formula.eValue.healing_power_rate:
                {
                    m_fHealingPowerRate += i_eventValue.add_value;
                    break;
                }
            case Formula.eValue.comboattackblock_rate:
                {
                    m_fComboAttackBlockRate += i_eventValue.add_value;
                    break;
                }
            case Formula.eValue.bossdamage_add:
                {
                    m_fBossDamageAdd.m_bossDamage += (int)i_eventValue.add_value;
                    break;
                }
            case Formula.eValue.bossdamageadd_defensivepower_rate:
                {
                    m_fBossDamageAddDefensivePower += i_eventValue.add_value;
                    break;
                }
            case Formula.eValue.skilldamagedown_rate:
                {
                    m_fSkillDamageDown += i_eventValue.add_value;
                    break;
                }
        }
    }
    #endregion


    /// <summary>
    /// Collects every listed modifier whose current value is non-zero into a new dictionary keyed
    /// by eValue, reading through the public getters. Because the dictionary is sorted, enumeration
    /// follows the eValue ordering, not the order of the checks below. Each block uses a different
    /// eValue name, so no Add call meets a key already present.
    /// </summary>
    public SortedDictionary<Formula.eValue, ValueDesc> Build_ValueDesc()
    {
        SortedDictionary<Formula.eValue, ValueDesc> tempList = new SortedDictionary<Formula.eValue, ValueDesc>();
        // The test is an exact float comparison, so a value left at a tiny non-zero residue after
        // float additions still produces an entry.
        if (maxHpRate != 0)
        {
            ValueDesc temp = new ValueDesc(Formula.eValue.maxhp_rate, maxHpRate);
            tempList.Add(temp.type, temp);
        }

        if (maxHpAdd !=0)
        {
            ValueDesc temp = new ValueDesc(Formula.eValue.maxhp_add, maxHpAdd);
            tempList.Add(temp.type, temp);
        }

        if (attackSpeedRate != 0)
        {
            ValueDesc temp = new ValueDesc(Formula.eValue.attackspeed_rate, attackSpeedRate);
            tempList.Add(temp.type, temp);
        }

        if (moveSpeedRate !=0)
        {
            ValueDesc temp = new ValueDesc(Formula.eValue.movespeed_rate, moveSpeedRate);
            tempList.Add(temp.type, temp);
        }

        if (moveSpeedAdd != 0)
        {
            ValueDesc temp = new ValueDesc(Formula.eValue.movespeed_add, moveSpeedAdd);
            tempList.Add(temp.type, temp);
        }

        if (attackPowerRate != 0)
        {
            ValueDesc temp = new ValueDesc(Formula.eValue.attackpower_rate, attackPowerRate);
            tempList.Add(temp.type, temp);
        }

        if (attackPowerAdd != 0)
        {
            ValueDesc temp = new ValueDesc(Formula.eValue.attackpower_add, attackPowerAdd);
            tempList.Add(temp.type, temp);
        }

        if (magicPowerRate != 0)
        {
            ValueDesc temp = new ValueDesc(Formula.eValue.magicpower_rate, magicPowerRate);
            tempList.Add(temp.type, temp);
        }

        if (magicPowerAdd != 0)
        {
            ValueDesc temp = new ValueDesc(Formula.eValue.magicpower_add, magicPowerAdd);
            tempList.Add(temp.type, temp);
        }

        if (allPowerRate != 0)
        {
            ValueDesc temp = new ValueDesc(Formula.eValue.allpower_rate, allPowerRate);
            tempList.Add(temp.type, temp);
        }

        if (allPowerAdd != 0)
        {
            ValueDesc temp = new ValueDesc(Formula.eValue.allpower_add, allPowerAdd);
            tempList.Add(temp.type, temp);
        }

        if (attackDefensivePowerRate != 0)
        {
            ValueDesc temp = new ValueDesc(Formula.eValue.attackdefensivepower_rate, attackDefensivePowerRate);
            tempList.Add(temp.type, temp);
        }

        if (attackDefensivePowerAdd != 0)
        {
            ValueDesc temp = new ValueDesc(Formula.eValue.attackdefensivepower_add, attackDefensivePowerAdd);
            tempList.Add(temp.type, temp);
        }

        if (magicDefensivePowerRate != 0)
        {
            ValueDesc temp = new ValueDesc(Formula.eValue.magicdefensivepower_rate, magicDefensivePowerRate);
            tempList.Add(temp.type, temp);
        }

        if (magicDefensivePowerAdd != 0)
        {
            ValueDesc temp = new ValueDesc(Formula.eValue.magicdefensivepower_add, magicDefensivePowerAdd);
            tempList.Add(temp.type, temp);
        }

        if (allDefensivePowerRate != 0)
        {
            ValueDesc temp = new ValueDesc(Formula.eValue.alldefensivepower_rate, allDefensivePowerRate);
            tempList.Add(temp.type, temp);
        }

        if (allDefensivePowerAdd != 0)
        {
            ValueDesc temp = new ValueDesc(Formula.eValue.alldefensivepower_add, allDefensivePowerAdd);
            tempList.Add(temp.type, temp);
        }

        if (skillCoolTimeRate != 0)
        {
            ValueDesc temp = new ValueDesc(Formula.eValue.skillcooltime_rate, skillCoolTimeRate);
            tempList.Add(temp.type, temp);
        }

        if (criticalAdd != 0)
        {
            ValueDesc temp = new ValueDesc(Formula.eValue.critical_add, criticalAdd);
            tempList.Add(temp.type, temp);
        }

        if (criticalAmpRateAdd != 0)
        {
            ValueDesc temp = new ValueDesc(Formula.eValue.criticalamprate_add, criticalAmpRateAdd);
            tempList.Add(temp.type, temp);
        }

        if (hpRecoveryPerDamageRate != 0)
        {
            ValueDesc temp = new ValueDesc(Formula.eValue.hprecoveryperdamage_rate, hpRecoveryPerDamageRate);
            tempList.Add(temp.type, temp);
        }

        if (damageReflectionRate != 0)
        {
            ValueDesc temp = new ValueDesc(Formula.eValue.damagereflection_rate, damageReflectionRate);
            tempList.Add(temp.type, temp);
        }
        if (reflectionDamageDecreaseRate != 0)
        {
            ValueDesc temp = new ValueDesc(Formula.eValue.reflectiondamagedecrease_rate, reflectionDamageDecreaseRate);
            tempList.Add(temp.type, temp);
        }

        if (typeSkillCastAdd != 0)
        {
            ValueDesc temp = new ValueDesc(Formula.eValue.typeskillcast_add, typeSkillCastAdd);
            tempList.Add(temp.type, temp);
        }

        if (allResistRateAdd != 0)
        {
            ValueDesc temp = new ValueDesc(Formula.eValue.allresistrate_add, allResistRateAdd);
            tempList.Add(temp.type, temp);
        }

        // Per-element resists are read through GetResistRateAdd and reported for the Earth,
        // Electric, Fire and Ice slots, each under its own eValue name.
        if(GetResistRateAdd(Hero_Formula_Info.eType.Earth) != 0.0f)
        {
            ValueDesc temp = new ValueDesc(Formula.eValue.earthresistrate_add, GetResistRateAdd(Hero_Formula_Info.eType.Earth));
            tempList.Add(temp.type, temp);
        }

        if(GetResistRateAdd(Hero_Formula_Info.eType.Electric) != 0.0f)
        {
            ValueDesc temp = new ValueDesc(Formula.eValue.electricresistrate_add, GetResistRateAdd(Hero_Formula_Info.eType.Electric));
            tempList.Add(temp.type, temp);
        }

        if(GetResistRateAdd(Hero_Formula_Info.eType.Fire) != 0.0f)
        {
            ValueDesc temp = new ValueDesc(Formula.eValue.fireresistrate_add, GetResistRateAdd(Hero_Formula_Info.eType.Fire));
            tempList.Add(temp.type, temp);
        }

        if(GetResistRateAdd(Hero_Formula_Info.eType.Ice) != 0.0f)
        {
            ValueDesc temp = new ValueDesc(Formula.eValue.iceresistrate_add, GetResistRateAdd(Hero_Formula_Info.eType.Ice));
            tempList.Add(temp.type, temp);
        }
        
        if (allTypeSkillBlockAdd != 0)
        {
            ValueDesc temp = new ValueDesc(Formula.eValue.alltypeskillblock_add, allTypeSkillBlockAdd);
            tempList.Add(temp.type, temp);
        }

        // Per-element skill block amounts follow the same pattern as the resist checks above,
        // through GetTypeSkillBlockAdd and the four matching eValue names.
        if(GetTypeSkillBlockAdd(Hero_Formula_Info.eType.Earth) != 0.0f)
        {
            ValueDesc temp = new ValueDesc(Formula.eValue.earthtypeskillblock_add, GetTypeSkillBlockAdd(Hero_Formula_Info.eType.Earth));
            tempList.Add(temp.type, temp);
        }

        if(GetTypeSkillBlockAdd(Hero_Formula_Info.eType.Electric) != 0.0f)
        {
            ValueDesc temp = new ValueDesc(Formula.eValue.electrictypeskillblock_add, GetTypeSkillBlockAdd(Hero_Formula_Info.eType.Electric));
            tempList.Add(temp.type, temp);
        }

        if(GetTypeSkillBlockAdd(Hero_Formula_Info.eType.Fire) != 0.0f)
        {
            ValueDesc temp = new ValueDesc(Formula.eValue.firetypeskillblock_add, GetTypeSkillBlockAdd(Hero_Formula_Info.eType.Fire));
            tempList.Add(temp.type, temp);
        }

        if(GetTypeSkillBlockAdd(Hero_Formula_Info.eType.Ice) != 0.0f)
        {
            ValueDesc temp = new ValueDesc(Formula.eValue.icetypeskillblock_add, GetTypeSkillBlockAdd(Hero_Formula_Info.eType.Ice));
            tempList.Add(temp.type, temp);
        }

        // A fresh base set has a healing power rate of 1, so it is listed here; a non-base set or
        // one built with no formula holds 0 and is skipped.
        if (healingPowerRate != 0)
        {
            ValueDesc temp = new ValueDesc(Formula.eValue.healing_power_rate, healingPowerRate);
            tempList.Add(temp.type, temp);
        }

        if (comboAttackBlockRate != 0)
        {
            ValueDesc temp = new ValueDesc(Formula.eValue.comboattackblock_rate, comboAttackBlockRate);
            tempList.Add(temp.type, temp);
        }

        // Listed only when the flat boss damage amount is non-zero; the entry carries the rate as
        // its Value and the flat amount as iTypeAddValue.
        if (bossDamageValue != 0)
        {
            ValueDesc temp = new ValueDesc(Formula.eValue.bossdamage_add, bossDamageAddRate, bossDamageValue);
            tempList.Add(temp.type, temp);
        }

        if (skillDamageDown != 0)
        {
            ValueDesc temp = new ValueDesc(Formula.eValue.skilldamagedown_rate, skillDamageDown);
            tempList.Add(temp.type, temp);
        }

        // A new dictionary is built on every call, so callers can change it without touching this
        // set.
        return tempList;
    }

    //Inner class
    public class ValueDesc
    {
        /// <summary>
        /// Record of one modifier for text output: its eValue name, its float value and an optional
        /// integer, which defaults to 0 and is set only by the boss damage entry.
        /// </summary>
        public ValueDesc(Formula.eValue i_eValue, float i_fValue, int i_typeAddValue = 0)
        {
            type = i_eValue;
            Value = i_fValue;
            iTypeAddValue = i_typeAddValue;
        }

        /// <summary>
        /// The setters are protected, so outside code can read an entry but not change it after
        /// construction.
        /// </summary>
        public Formula.eValue type { get; protected set; }
        public float Value { get; protected set; }
        public int iTypeAddValue { get; protected set; }

        /// <summary>
        /// Rebuilt on every access from type, Value and iTypeAddValue through
        /// Formula.GetSkillEffectDesc; nothing is cached.
        /// </summary>
        public string desc
        {
            get { return Formula.GetSkillEffectDesc(type, Value, iTypeAddValue); }
        }

        /// <summary>
        /// Label text from Formula.GetFormulaValueName, which also receives iTypeAddValue, so the
        /// boss damage entry can pass its flat amount along.
        /// </summary>
        public string valueName
        {
            get { return Formula.GetFormulaValueName(type, iTypeAddValue); }
        }

        /// <summary>
        /// Formatted value text from Formula.GetFormulaValue, which receives only type and Value,
        /// so iTypeAddValue plays no part in this string.
        /// </summary>
        public string valueString
        {
            get { return Formula.GetFormulaValue(type, Value); }
        }
    }
}
