/*
 * Loads a rune's record from the rune table by index and applies its effects to the rune totals
 * (formulaValueRune) of a shared Formula_Status. Activate adds each entry of the record's effect
 * list through SetValue, and Deactivate adds the negated values, so a Deactivate cancels an
 * earlier Activate. Rune_Slot makes these calls when a rune is placed in or removed from a slot.
 * The switch follows the equipment one, but it has no cases for skill block, combo block, boss
 * damage or skill damage down, and it takes no second rate argument.
 */
using GameKernel;

public class Formula_Rune {
    public Formula_Status formulaStatus { get; protected set; }
    public Record_Rune_Info recordRuneInfo { get; protected set; }

    public bool isValid { get { return (recordRuneInfo != null); } }

    /// <summary>
    /// Looks the index up in Table_Rune_Info. A missing record, or one that is not a
    /// Record_Rune_Info, leaves recordRuneInfo null through the as-cast and logs an error with the
    /// index. The instance then does nothing instead of throwing, because every public method
    /// checks isValid first.
    /// </summary>
    public Formula_Rune(Formula_Status i_formulaStatus, int i_iRuneIndex) {
        formulaStatus = i_formulaStatus;
        recordRuneInfo = GameKernel.GameDatabase.FindRecord("Table_Rune_Info", i_iRuneIndex) as Record_Rune_Info;

        if (recordRuneInfo == null) {
            UnityEngine.Debug.LogError("Find Record_Rune_Info failed!! : " + i_iRuneIndex);
            return;
        }
    }

    /// <summary>
    /// Each effect's stored value is converted to float and added as it is, with no resolving call
    /// like the one the equipment code makes.
    /// </summary>
    public void Activate() {
        if (isValid == false) {
            return;
        }

        // Calling Activate twice without a Deactivate in between adds the effects twice, since
        // SetValue only accumulates.
        for (int i = 0; i < recordRuneInfo.RuneEffectList.Length; i++) {
            Rune_Effect_Info tmpRuneEffectInfo = recordRuneInfo.RuneEffectList[i];
            SetValue(tmpRuneEffectInfo.ValueName, (float)tmpRuneEffectInfo.Value);
        }
    }

    /// <summary>
    /// Reads the same record and effect list as Activate, so the negated values undo it exactly as
    /// long as the record is unchanged.
    /// </summary>
    public void Deactivate() {
        if (isValid == false) {
            return;
        }

        for (int i = 0; i < recordRuneInfo.RuneEffectList.Length; i++) {
            Rune_Effect_Info tmpRuneEffectInfo = recordRuneInfo.RuneEffectList[i];
            // The value is converted first and then negated. For int fields, truncation toward
            // zero is symmetric, so (int)-x removes exactly what (int)x added.
            SetValue(tmpRuneEffectInfo.ValueName, -(float)tmpRuneEffectInfo.Value);
        }
    }

    /// <summary>
    /// Returns the record's desc text, or an empty string when the lookup failed.
    /// </summary>
    public string GetDescString()
    {
        if(isValid == false)
            return string.Empty;

        return recordRuneInfo.desc;
    }

    /// <summary>
    /// Adds i_fValue into the formulaValueRune field chosen by the value name. The max HP, power
    /// and defensive power adds are truncated to int, so 3.6 adds 3; every other case adds the
    /// float unchanged.
    /// </summary>
    private void SetValue(Formula.eValue i_eValueType, float i_fValue) {
        if( isValid == false ) {
            return;
        }

        switch (i_eValueType) {
            case Formula.eValue.maxhp_add:
                formulaStatus.formulaValueRune.maxHpAdd += (int)i_fValue;
                break;
            case Formula.eValue.maxhp_rate:
                formulaStatus.formulaValueRune.maxHpRate += i_fValue;
                break;

            case Formula.eValue.movespeed_add:
                formulaStatus.formulaValueRune.moveSpeedAdd += i_fValue;
                break;

            case Formula.eValue.movespeed_rate:
                formulaStatus.formulaValueRune.moveSpeedRate += i_fValue;
                break;

            case Formula.eValue.attackspeed_rate:
                formulaStatus.formulaValueRune.attackSpeedRate += i_fValue;
                break;

            case Formula.eValue.attackpower_add:
                formulaStatus.formulaValueRune.attackPowerAdd += (int)i_fValue;
                break;

            case Formula.eValue.attackpower_rate:
                formulaStatus.formulaValueRune.attackPowerRate += i_fValue;
                break;

            case Formula.eValue.magicpower_add:
                formulaStatus.formulaValueRune.magicPowerAdd += (int)i_fValue;
                break;

            case Formula.eValue.magicpower_rate:
                formulaStatus.formulaValueRune.magicPowerRate += i_fValue;
                break;

            case Formula.eValue.allpower_add:
                formulaStatus.formulaValueRune.allPowerAdd += (int)i_fValue;
                break;

            case Formula.eValue.allpower_rate:
                formulaStatus.formulaValueRune.allPowerRate += i_fValue;
                break;

            case Formula.eValue.attackdefensivepower_add:
                formulaStatus.formulaValueRune.attackDefensivePowerAdd += (int)i_fValue;
                break;

            case Formula.eValue.attackdefensivepower_rate:
                formulaStatus.formulaValueRune.attackDefensivePowerRate += i_fValue;
                break;

            case Formula.eValue.magicdefensivepower_add:
                formulaStatus.formulaValueRune.magicDefensivePowerAdd += (int)i_fValue;
                break;

            case Formula.eValue.magicdefensivepower_rate:
                formulaStatus.formulaValueRune.magicDefensivePowerRate += i_fValue;
                break;

            case Formula.eValue.alldefensivepower_add:
                formulaStatus.formulaValueRune.allDefensivePowerAdd += (int)i_fValue;
                break;

            case Formula.eValue.alldefensivepower_rate:
                formulaStatus.formulaValueRune.allDefensivePowerRate += i_fValue;
                break;

            case Formula.eValue.skillcooltime_rate:
                formulaStatus.formulaValueRune.skillCoolTimeRate += i_fValue;
                break;

            case Formula.eValue.critical_add:
                formulaStatus.formulaValueRune.criticalAdd += i_fValue;
                break;

            case Formula.eValue.criticalamprate_add:
                formulaStatus.formulaValueRune.criticalAmpRateAdd += i_fValue;
                break;

            case Formula.eValue.hprecoveryperdamage_rate:
                formulaStatus.formulaValueRune.hpRecoveryPerDamageRate += i_fValue;
                break;

            case Formula.eValue.damagereflection_rate:
                formulaStatus.formulaValueRune.damageReflectionRate += i_fValue;
                break;

            case Formula.eValue.reflectiondamagedecrease_rate:
                formulaStatus.formulaValueRune.reflectionDamageDecreaseRate += i_fValue;
                break;

            case Formula.eValue.typeskillcast_add:
                formulaStatus.formulaValueRune.typeSkillCastAdd += i_fValue;
                break;

            case Formula.eValue.iceresistrate_add:
                // Each element's resistance goes through AddResistRateAdd by element, while
                // allresistrate_add keeps its own total.
                formulaStatus.formulaValueRune.AddResistRateAdd(Hero_Formula_Info.eType.Ice, i_fValue);
                break;

            case Formula.eValue.fireresistrate_add:
                formulaStatus.formulaValueRune.AddResistRateAdd(Hero_Formula_Info.eType.Fire, i_fValue);
                break;

            case Formula.eValue.electricresistrate_add:
                formulaStatus.formulaValueRune.AddResistRateAdd(Hero_Formula_Info.eType.Electric, i_fValue);
                break;

            case Formula.eValue.earthresistrate_add:
                formulaStatus.formulaValueRune.AddResistRateAdd(Hero_Formula_Info.eType.Earth, i_fValue);
                break;

            case Formula.eValue.allresistrate_add:
                formulaStatus.formulaValueRune.allResistRateAdd += i_fValue;
                break;

            case Formula.eValue.friendtime:
                formulaStatus.formulaValueRune.friendTime += i_fValue;
                break;

            case Formula.eValue.mprecovery_rate:
                formulaStatus.formulaValueRune.mpRecoveryRate += i_fValue;
                break;

            case Formula.eValue.healing_power_rate:
                formulaStatus.formulaValueRune.healingPowerRate += i_fValue;
                break;

            default:
                // Names not listed here leave the rune totals unchanged and log a warning, and
                // this includes the value names that only equipment handles.
                UnityEngine.Debug.LogWarning("SetValue - Find failed formula value rune: " + i_eValueType.ToString());
                break;
        }
    }
}
