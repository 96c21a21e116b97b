/// <summary>
/// Applies one equipped item's stat effects to a shared Formula_Status by adding them into its
/// formulaValueEquipment totals, and takes them back out. Activate walks the item-effect list and
/// then the ability-effect list. For each entry it asks the item info for the resolved value and
/// the activate value, then hands both to SetValue, which adds into the field chosen by the entry's
/// value name. Deactivate walks the same lists and passes the negated numbers, so it cancels an
/// earlier Activate as long as the item info returns the same values both times. The totals only
/// accumulate, so each Activate needs exactly one matching Deactivate; a second Activate doubles
/// the effects.
/// </summary>
public class Formula_Equipment {
    public Formula_Status formulaStatus { get; protected set; }
    public EquipItemInfo equipItemInfo { get; protected set; }
  
    /// <summary>
    /// With no item info the wrapper does nothing: Activate, Deactivate and SetValue return at
    /// once, and GetDescString gives an empty string.
    /// </summary>
    public bool isValid { get { return (equipItemInfo != null); } }

    public Formula_Equipment(Formula_Status i_formulaStatus, EquipItemInfo i_equipItemInfo) {
        formulaStatus = i_formulaStatus;
        equipItemInfo = i_equipItemInfo;
    }

    public void Activate() {
        if( isValid == false ) {
            return;
        }

        // Both loops reuse these, and each entry overwrites them before use, so nothing carries
        // over from one entry to the next.
        float value = 0f;
        float activateValue = 0f;

        // Item Effect 적용
        if (equipItemInfo.itemEffectValues != null) {
            // A null list is skipped and an empty one adds nothing. Item effects go before ability
            // effects, but the order cannot change the totals because every case only adds.
            for (int i = 0; i < equipItemInfo.itemEffectValues.Length; i++) {
                // The raw table value is passed to the item info, and its result is the number
                // actually applied. The activate value is fetched separately and is only read by
                // the bossdamage_add case in SetValue.
                value = equipItemInfo.GetItemEffectValue(equipItemInfo.itemEffectValues[i].ValueName,
                    (float)equipItemInfo.itemEffectValues[i].value);
                activateValue = equipItemInfo.GetItemEffectActivateValue(equipItemInfo.itemEffectValues[i].ValueName);

                // SetValue runs once per entry, so two entries with the same value name both add
                // into the same total.
                SetValue(equipItemInfo.itemEffectValues[i].ValueName, value, activateValue);
            }
        }

        // AbilityEffect 적용
        if (equipItemInfo.abilityEffectValues != null) {
            // Ability effects go through the same value-name switch, so an ability effect and an
            // item effect with the same name add into one total.
            for (int i = 0; i < equipItemInfo.abilityEffectValues.Length; i++) {
                value = equipItemInfo.GetAbilityEffectValue(equipItemInfo.abilityEffectValues[i].ValueName,
                    (float)equipItemInfo.abilityEffectValues[i].value);
                activateValue = equipItemInfo.GetAbilityEffectActivateValue(equipItemInfo.abilityEffectValues[i].ValueName);

                SetValue(equipItemInfo.abilityEffectValues[i].ValueName, value, activateValue);
            }
        }
    }

    /// <summary>
    /// Mirrors Activate step by step with negated numbers. If the item info's getters now return
    /// different results than they did at Activate, the difference stays behind in the totals.
    /// </summary>
    public void Deactivate() {
        if (isValid == false) {
            return;
        }

        float value = 0f;
        float activateValue = 0f;

        // 아이템 Effect
        if (equipItemInfo.itemEffectValues != null) {
            for (int i = 0; i < equipItemInfo.itemEffectValues.Length; i++) {
                value = equipItemInfo.GetItemEffectValue(equipItemInfo.itemEffectValues[i].ValueName,
                    (float)equipItemInfo.itemEffectValues[i].value);
                activateValue = equipItemInfo.GetItemEffectActivateValue(equipItemInfo.itemEffectValues[i].ValueName);

                // The value is negated before the int casts in SetValue, which keeps them
                // symmetric: the cast truncates toward zero, so (int)12.7 adds 12 and (int)-12.7
                // removes 12.
                SetValue(equipItemInfo.itemEffectValues[i].ValueName, -value, -activateValue);
            }
        }

        // 어빌리티 Effect
        if (equipItemInfo.abilityEffectValues != null) {
            for (int i = 0; i < equipItemInfo.abilityEffectValues.Length; i++) {
                value = equipItemInfo.GetAbilityEffectValue(equipItemInfo.abilityEffectValues[i].ValueName,
                    (float)equipItemInfo.abilityEffectValues[i].value);
                activateValue = equipItemInfo.GetAbilityEffectActivateValue(equipItemInfo.abilityEffectValues[i].ValueName);

                SetValue(equipItemInfo.abilityEffectValues[i].ValueName, -value, -activateValue);
            }
        }
    }

    /// <summary>
    /// Returns the item's full description (eAll) for a valid item, or an empty string when there
    /// is no item info.
    /// </summary>
    public string GetDescString()
    {
        if (isValid == false)
            return string.Empty;

        return equipItemInfo.Desc(EquipItemInfo.E_DescType.eAll);
    }

    /// <summary>
    /// Adds i_fValue into the formulaValueEquipment field chosen by i_eValueType; only
    /// bossdamage_add reads i_fRate. The max HP, power and defensive power adds are cast to int, so
    /// 2.9 adds 2, while the rates and the other adds keep the float.
    /// </summary>
    private void SetValue(Formula.eValue i_eValueType, float i_fValue, float i_fRate) {
        if (isValid == false) {
            return;
        }


        switch (i_eValueType) {
            case Formula.eValue.maxhp_add:
                formulaStatus.formulaValueEquipment.maxHpAdd += (int)i_fValue;
                break;
            case Formula.eValue.maxhp_rate:
                formulaStatus.formulaValueEquipment.maxHpRate += i_fValue;
                break;

            case Formula.eValue.movespeed_add:
                formulaStatus.formulaValueEquipment.moveSpeedAdd += i_fValue;
                break;

            case Formula.eValue.movespeed_rate:
                formulaStatus.formulaValueEquipment.moveSpeedRate += i_fValue;
                break;

            case Formula.eValue.attackspeed_rate:
                formulaStatus.formulaValueEquipment.attackSpeedRate += i_fValue;
                break;

            case Formula.eValue.attackpower_add:
                formulaStatus.formulaValueEquipment.attackPowerAdd += (int)i_fValue;
                break;

            case Formula.eValue.attackpower_rate:
                formulaStatus.formulaValueEquipment.attackPowerRate += i_fValue;
                break;

            case Formula.eValue.magicpower_add:
                formulaStatus.formulaValueEquipment.magicPowerAdd += (int)i_fValue;
                break;

            case Formula.eValue.magicpower_rate:
                formulaStatus.formulaValueEquipment.magicPowerRate += i_fValue;
                break;

            case Formula.eValue.allpower_add:
                formulaStatus.formulaValueEquipment.allPowerAdd += (int)i_fValue;
                break;

            case Formula.eValue.allpower_rate:
                formulaStatus.formulaValueEquipment.allPowerRate += i_fValue;
                break;

            case Formula.eValue.attackdefensivepower_add:
                formulaStatus.formulaValueEquipment.attackDefensivePowerAdd += (int)i_fValue;
                break;

            case Formula.eValue.attackdefensivepower_rate:
                formulaStatus.formulaValueEquipment.attackDefensivePowerRate += i_fValue;
                break;

            case Formula.eValue.magicdefensivepower_add:
                formulaStatus.formulaValueEquipment.magicDefensivePowerAdd += (int)i_fValue;
                break;

            case Formula.eValue.magicdefensivepower_rate:
                formulaStatus.formulaValueEquipment.magicDefensivePowerRate += i_fValue;
                break;

            case Formula.eValue.alldefensivepower_add:
                formulaStatus.formulaValueEquipment.allDefensivePowerAdd += (int)i_fValue;
                break;

            case Formula.eValue.alldefensivepower_rate:
                formulaStatus.formulaValueEquipment.allDefensivePowerRate += i_fValue;
                break;

            case Formula.eValue.skillcooltime_rate:
                formulaStatus.formulaValueEquipment.skillCoolTimeRate += i_fValue;
                break;

            case Formula.eValue.critical_add:
                formulaStatus.formulaValueEquipment.criticalAdd += i_fValue;
                break;

            case Formula.eValue.criticalamprate_add:
                formulaStatus.formulaValueEquipment.criticalAmpRateAdd += i_fValue;
                break;

            case Formula.eValue.hprecoveryperdamage_rate:
                formulaStatus.formulaValueEquipment.hpRecoveryPerDamageRate += i_fValue;
                break;

            case Formula.eValue.damagereflection_rate:
                formulaStatus.formulaValueEquipment.damageReflectionRate += i_fValue;
                break;

            case Formula.eValue.reflectiondamagedecrease_rate:
                formulaStatus.formulaValueEquipment.reflectionDamageDecreaseRate += i_fValue;
                break;

            case Formula.eValue.typeskillcast_add:
                formulaStatus.formulaValueEquipment.typeSkillCastAdd += i_fValue;
                break;

            case Formula.eValue.iceresistrate_add:
                // Each element's resistance goes through AddResistRateAdd keyed by that element,
                // while allresistrate_add writes a separate total.
                formulaStatus.formulaValueEquipment.AddResistRateAdd(Hero_Formula_Info.eType.Ice, i_fValue);
                break;

            case Formula.eValue.fireresistrate_add:
                formulaStatus.formulaValueEquipment.AddResistRateAdd(Hero_Formula_Info.eType.Fire, i_fValue);
                break;

            case Formula.eValue.electricresistrate_add:
                formulaStatus.formulaValueEquipment.AddResistRateAdd(Hero_Formula_Info.eType.Electric, i_fValue);
                break;

            case Formula.eValue.earthresistrate_add:
                formulaStatus.formulaValueEquipment.AddResistRateAdd(Hero_Formula_Info.eType.Earth, i_fValue);
                break;

            case Formula.eValue.allresistrate_add:
                formulaStatus.formulaValueEquipment.allResistRateAdd += i_fValue;
                break;

            case Formula.eValue.friendtime:
                formulaStatus.formulaValueEquipment.friendTime += i_fValue;
                break;

            case Formula.eValue.mprecovery_rate:
                formulaStatus.formulaValueEquipment.mpRecoveryRate += i_fValue;
                break;

            case Formula.eValue.healing_power_rate:
                formulaStatus.formulaValueEquipment.healingPowerRate += i_fValue;
                break;
            case Formula.eValue.icetypeskillblock_add:
                // Each element's skill block goes through AddTypeSkillBlockAdd by element. These
                // cases and the ones after them have no counterpart in the rune switch.
                formulaStatus.formulaValueEquipment.AddTypeSkillBlockAdd(Hero_Formula_Info.eType.Ice, i_fValue);
                break;

            case Formula.eValue.firetypeskillblock_add:
                formulaStatus.formulaValueEquipment.AddTypeSkillBlockAdd(Hero_Formula_Info.eType.Fire, i_fValue);
                break;

            case Formula.eValue.electrictypeskillblock_add:
                formulaStatus.formulaValueEquipment.AddTypeSkillBlockAdd(Hero_Formula_Info.eType.Electric, i_fValue);
                break;

            case Formula.eValue.earthtypeskillblock_add:
                formulaStatus.formulaValueEquipment.AddTypeSkillBlockAdd(Hero_Formula_Info.eType.Earth, i_fValue);
                break;

            case Formula.eValue.alltypeskillblock_add:
                formulaStatus.formulaValueEquipment.allTypeSkillBlockAdd += i_fValue;
                break;

            case Formula.eValue.comboattackblock_rate:
                formulaStatus.formulaValueEquipment.comboAttackBlockRate += i_fValue;
                break;
            case Formula.eValue.bossdamage_add:
                // This is the only case that uses both numbers: the activate value adds to the
                // boss damage rate, and the effect value, truncated to int, adds to the flat boss
                // damage value. For example, value 150.6 with activate value 0.1 adds 0.1 to the
                // rate and 150 to the value.
                formulaStatus.formulaValueEquipment.bossDamageAddRate += i_fRate;
                formulaStatus.formulaValueEquipment.bossDamageValue += (int)i_fValue;
                break;
            case Formula.eValue.skilldamagedown_rate:
                formulaStatus.formulaValueEquipment.skillDamageDown += i_fValue;
                break;
            default:
                // A value name with no case leaves the totals unchanged and logs this warning on
                // every Activate and every Deactivate.
                UnityEngine.Debug.LogWarning("SetValue - Find failed formula value Equipment: " + i_eValueType.ToString());
                break;
        }
    }
}
