/*
 * Applies one configured effect from a caster avatar to a target formula and reports it on screen.
 * The constructor only stores context; OnStartEffect or OnRestartEffect resets the timer, tints
 * the target, and samples a source amount into m_fGetValue. Activate runs that amount through
 * SetTargetValue, which changes the target's HP, mana or a stat modifier and returns what it
 * applied into m_fValue; Deactivate sends the negation of m_fValue through the same path. Update
 * only counts lifeTime down to isComplete, and OnEndEffect releases the loop fx. The HUD methods
 * read m_fValue, m_isCritical and the other flags, so they give meaningful output only after
 * Activate has run; the static overloads compute the same HUD output from explicit arguments.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Formula_Effect
{
    /// <summary>
    /// Selects the HUD text prefab: damage and criticaldamage are used for dest values that change
    /// HP or deal boss damage, text for every other dest value.
    /// </summary>
    public enum eHUDType
    {
        damage,
        criticaldamage,
        text
    }

    /// <summary>
    /// When false, Create_UI_HUD_Text returns before doing anything.
    /// </summary>
    protected bool m_isShowHUD = true;
    /// <summary>
    /// One-shot hit fx, spawned by Activate only when the applied value is nonzero and despawned by
    /// Deactivate.
    /// </summary>
    protected GameObject m_gameObjectFx = null;
    /// <summary>
    /// Looping fx attached to the target in OnStartEffect and released in OnEndEffect;
    /// OnRestartEffect does not spawn a new one.
    /// </summary>
    protected GameObject m_gameObjectFxLoop = null;

    /// <summary>
    /// Passed to formula.OnDead when Activate leaves the target dead.
    /// </summary>
    protected int m_iDeadSkillIndex = 0;
    protected Avatar m_avatarCaster = null;
    /// <summary>
    /// Source amount sampled by GetSrcValue, including its random factor; Activate feeds it to
    /// SetTargetValue and GetDescString displays it.
    /// </summary>
    protected float m_fGetValue = 0f;
    /// <summary>
    /// Amount SetTargetValue actually applied in Activate, after defence, resist and critical
    /// scaling; Deactivate applies its negation and the HUD string and color read it.
    /// </summary>
    protected float m_fValue = 0F;
    /// <summary>
    /// Set from the caster's currentStatus.isCritical only in the HP damage branches of
    /// SetTargetValue; it picks the criticaldamage HUD type and yellow text.
    /// </summary>
    protected bool m_isCritical = false;
    /// <summary>
    /// Set when bossdamage_add is applied as direct damage rather than as a buff; GetHUDColor then
    /// uses yellow or magenta.
    /// </summary>
    protected bool m_isBossDamageAdd = false;
    /// <summary>
    /// Set by the mp branch so GetHUDColor shows a gain on the player's side in yellow instead of
    /// green.
    /// </summary>
    protected bool m_isMpRecovery = false;
    /// <summary>
    /// Records whether the flat boss damage amount is currently added, so the buff branch subtracts
    /// it only after it has been added.
    /// </summary>
    protected bool m_isBossDamageValueAdded = false;

    protected Formula m_formulaSrc = null;
    protected Formula m_formulaDest = null;

    protected string[] m_stringSplitsSrc = null;
    protected string[] m_stringSplitsDest = null;

    /// <summary>
    /// Stores the effect's context only; nothing is applied, tinted or spawned until OnStartEffect
    /// or Activate runs.
    /// </summary>
    public Formula_Effect(Formula i_formula, Effect_Info i_effectInfo, int i_iDeadSkillIndex, Avatar i_avatarCaster, bool i_isShowHUD)
    {
        formula = i_formula;
        effectInfo = i_effectInfo;
        m_iDeadSkillIndex = i_iDeadSkillIndex;
        m_avatarCaster = i_avatarCaster;
        m_isShowHUD = i_isShowHUD;
    }

    /// <summary>
    /// Full duration from effectInfo, or 0 when no info is set; lifeTime is the remaining part that
    /// Update counts down.
    /// </summary>
    public float maxLifeTime { get { return (null == effectInfo) ? 0f : (float)effectInfo.LifeTime; } }
    public float lifeTime { get; protected set; }
    public bool isComplete { get; protected set; }
    public Formula formula { get; protected set; }
    public Effect_Info effectInfo { get; protected set; }

    /// <summary>
    /// Must run before Activate, since it is the point where m_fGetValue is sampled. The timer is
    /// set before the avatar check, so even an effect with no target avatar or caster still expires
    /// through Update.
    /// </summary>
    public virtual void OnStartEffect()
    {
        isComplete = false;
        lifeTime = effectInfo.LifeTime;

        // On this early return no tint, loop fx or sampling happens, and m_fGetValue keeps its
        // previous value, which is 0 on a new instance.
        if (null == formula.avatar || null == m_avatarCaster)
        {
            return;
        }

        if (Effect_Info.eColor.none != effectInfo.Color)
        {
            formula.avatar.shaderColorPropertyEffect.SetColor(effectInfo.effectColor);
        }

        // The loop fx is parented to the target avatar's transform at zero offset, so it follows
        // the avatar.
        m_gameObjectFxLoop = FxManager.instance.CreateFx(effectInfo.LoopFxName, formula.avatar.transform, Vector3.zero);

        // Sampled once here, so the random roll inside GetSrcValue stays fixed for the effect's
        // whole life.
        m_fGetValue = GetSrcValue();
    }

    /// <summary>
    /// Reuses this instance for a new effect by taking the same arguments as the constructor and
    /// then doing most of OnStartEffect's work.
    /// </summary>
    public virtual void OnRestartEffect(Formula i_formula, Effect_Info i_effectInfo, int i_iDeadSkillIndex, Avatar i_avatarCaster, bool i_isShowHUD)
    {
        formula = i_formula;
        effectInfo = i_effectInfo;
        m_iDeadSkillIndex = i_iDeadSkillIndex;
        m_avatarCaster = i_avatarCaster;
        m_isShowHUD = i_isShowHUD;

        // Both values are cleared before the avatar check, so a restart without a target avatar or
        // caster applies 0 rather than a stale amount from the previous effect.
        m_fValue = m_fGetValue = 0f;
        isComplete = false;
        lifeTime = effectInfo.LifeTime;

        if (formula.avatar == null || m_avatarCaster == null)
        {
            return;
        }

        if (Effect_Info.eColor.none != effectInfo.Color)
        {
            formula.avatar.shaderColorPropertyEffect.SetColor(effectInfo.effectColor);
        }

        m_fGetValue = GetSrcValue();
    }

    /// <summary>
    /// Releases only the loop fx; the one-shot hit fx is released by Deactivate.
    /// </summary>
    public virtual void OnEndEffect()
    {
        if (null != m_gameObjectFxLoop)
        {
            PoolManager.Despawn(m_gameObjectFxLoop);
            m_gameObjectFxLoop = null;
        }
    }

    /// <summary>
    /// Only counts down by frame time. For example, a lifetime of 3 at 60 frames per second
    /// completes after about 180 frames. It never calls Activate, Deactivate or OnEndEffect; other
    /// code must react to isComplete.
    /// </summary>
    public virtual void Update()
    {
        if (isComplete)
        {
            return;
        }

        lifeTime -= Time.deltaTime;

        if (lifeTime <= 0.0f)
        {
            isComplete = true;
            return;
        }
    }

    /// <summary>
    /// Applies the sampled value to the target, spawns hit fx, notifies the target formula, shows
    /// HUD text and handles death, in that order. The guards return silently when there is no
    /// formula, the target is already dead, or either avatar is missing.
    /// </summary>
    protected virtual void Activate()
    {
        if (formula == null) return;
        if (formula.isDead)
        {
            return;
        }

        if (null == formula.avatar || null == m_avatarCaster)
        {
            return;
        }

        // SetTargetValue returns 0 when the target is immune, a formula is missing or the dest
        // name is unknown, so m_fValue is 0 in those cases and Deactivate has nothing to undo.
        m_fValue = SetTargetValue(m_fGetValue);

        // A zero or near-zero result, such as an immune target, spawns no hit fx.
        if (Mathf.Abs(m_fValue) > float.Epsilon)
        {
            // The fx goes on the avatar's effectPivotObject when one exists and otherwise on the
            // avatar's own transform.
            Transform parent = formula.avatar.transform;
            if (formula != null && formula.avatar != null && formula.avatar.effectPivotObject != null)
                parent = formula.avatar.effectPivotObject.transform;

            m_gameObjectFx = FxManager.instance.CreateFx(effectInfo.FxName, parent, Vector3.zero);
        }

        // Passes this instance so the formula can read the applied value and flags from it.
        formula.OnSkillEffect(m_avatarCaster, this);

        Create_UI_HUD_Text();

        // Re-checked after applying because the damage above may have brought HP to zero.
        if (formula.isDead)
        {
            formula.OnDead(m_iDeadSkillIndex, m_avatarCaster);
        }
    }

    /// <summary>
    /// Undoes Activate by applying -m_fValue through SetTargetValue. For modifiers added to
    /// formulaValue this removes exactly what was added; for example, attackpower_rate +0.2 is
    /// followed by -0.2.
    /// </summary>
    protected virtual void Deactivate()
    {
        if (null != m_gameObjectFx)
        {
            PoolManager.Despawn(m_gameObjectFx);
            m_gameObjectFx = null;
        }

        SetTargetValue(-m_fValue);
    }

    /// <summary>
    /// Maps the configured side to a formula: caster gives the caster avatar's formula, target
    /// gives this effect's formula, and any other value gives null. The caster case needs
    /// m_avatarCaster to be set.
    /// </summary>
    protected Formula GetFormula(Effect_Info.eFormula i_eFormula)
    {
        switch (i_eFormula)
        {
            case Effect_Info.eFormula.caster:
                return m_avatarCaster.formula;
            case Effect_Info.eFormula.target:
                return formula;
        }

        return null;
    }

    /// <summary>
    /// Same mapping as the instance overload, with the target formula and caster passed in
    /// explicitly.
    /// </summary>
    public static Formula GetFormula(Effect_Info.eFormula formulaType, Formula targetFormula, Avatar caster)
    {
        switch (formulaType)
        {
            case Effect_Info.eFormula.caster:
                return caster.formula;
            case Effect_Info.eFormula.target:
                return targetFormula;
        }

        return null;
    }


    /// <summary>
    /// Returns the element type of the hero on the chosen side, or Ice when that side has no
    /// formula. The type is read through formula.avatar.formula.
    /// </summary>
    protected Hero_Formula_Info.eType GetFormulaType(Effect_Info.eFormula i_eFormula)
    {
        Formula formula = GetFormula(i_eFormula);

        if (null == formula)
        {
            return Hero_Formula_Info.eType.Ice;
        }

        return formula.avatar.formula.currentStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo.Type;
    }

    /// <summary>
    /// Picks a base amount. For srcvalue it uses the configured constant; for the stat names it
    /// reads the chosen formula's current status or mp. That amount is then multiplied by a random
    /// factor. A missing formula gives 0.
    /// </summary>
    protected float GetSrcValue()
    {
        Formula formula = GetFormula(effectInfo.SrcFormula);

        if (null == formula)
        {
            return 0f;
        }

        float fSrcValue = 0f;

        switch (effectInfo.SrcValueName)
        {
            case Formula.eValue.srcvalue:
                fSrcValue = (float)effectInfo.SrcValue;
                break;
            case Formula.eValue.hp:
                fSrcValue = formula.currentStatus.hp;
                break;
            case Formula.eValue.mp:
                fSrcValue = formula.mp;
                break;
            case Formula.eValue.maxhp:
                fSrcValue = formula.currentStatus.maxHp;
                break;
            case Formula.eValue.attackpower:
                fSrcValue = formula.currentStatus.attackPower;
                break;
            case Formula.eValue.magicpower:
                fSrcValue = formula.currentStatus.magicPower;
                break;
            case Formula.eValue.attackdefensivepower:
                fSrcValue = formula.currentStatus.attackDefensivePower;
                break;
            case Formula.eValue.magicdefensivepower:
                fSrcValue = formula.currentStatus.magicDefensivePower;
                break;
            case Formula.eValue.movespeed:
                fSrcValue = formula.currentStatus.moveSpeed;
                break;
            // The rate names return 0 before the random factor, so any effect that uses them as
            // its source applies 0 through SetTargetValue.
            case Formula.eValue.maxhp_rate:
                return 0f;
            case Formula.eValue.attackpower_rate:
                return 0f;
            case Formula.eValue.magicpower_rate:
                return 0f;
            case Formula.eValue.attackdefensivepower_rate:
                return 0f;
            case Formula.eValue.magicdefensivepower_rate:
                return 0f;
            // An unhandled source name logs a warning and yields 0.
            default:
                Debug.LogWarning("GetSrcValue - Find failed formula value : " + effectInfo.SrcValueName);
                return 0f;
        }

        // UnityEngine.Random.Range for floats includes both ends. For example, attackPower 200
        // with rates 0.9 to 1.1 gives a value from 180 to 220.
        return fSrcValue * UnityEngine.Random.Range(effectInfo.SrcValue_Min_Rate, effectInfo.SrcValue_Max_Rate);
    }

    /// <summary>
    /// Scales a rate up by a skill level bonus: sourceRate * (1 + skillLevelRate). For example, 0.1
    /// with 0.5 gives 0.15.
    /// </summary>
    public static float GetEffectRate(float sourceRate, float skillLevelRate)
    {
        return sourceRate + sourceRate * skillLevelRate;
    }

    /// <summary>
    /// Writes i_fValue into the dest value of the dest formula. Positive values heal or buff and
    /// negative values damage or debuff. Both the dest and source formulas must exist and the
    /// target must not be immune, or it returns 0 with no change. The return value is the amount
    /// after all scaling, which Activate stores for Deactivate and the HUD.
    /// </summary>
    protected virtual float SetTargetValue(float i_fValue)
    {
        Formula formulaTarget = GetFormula(effectInfo.DestFormula);

        if (null == formulaTarget)
        {
            DebugEditor.Log("formula null error, Find Failed buff name : " + effectInfo.DestValueName);
            return 0f;
        }

        Formula formulaSource = GetFormula(effectInfo.SrcFormula);

        if (null == formulaSource)
        {
            DebugEditor.Log("formulaSrc null error, Find Failed buff name : " + effectInfo.DestValueName);
            return 0f;
        }

        if (formulaTarget.IsImmune(effectInfo))
        {
            return 0f;
        }

        switch (effectInfo.DestValueName)
        {
            case Formula.eValue.hp:
                // Critical state is read from the caster's status at the moment of application.
                m_isCritical = m_avatarCaster.formula.currentStatus.isCritical;

                // Only damage is reduced by fighterDamageDown, which is clamped to 0..1. For
                // example, -100 with 0.3 becomes -70. Heals are not reduced.
                if (i_fValue < 0f)
                {
                    i_fValue *= Mathf.Clamp01(1f - formulaTarget.currentStatus.fighterDamageDown);
                }

                // criticalAmpRate multiplies heals as well as damage in this branch.
                i_fValue *= !m_isCritical ? 1f : m_avatarCaster.formula.currentStatus.criticalAmpRate;

                // Per-hero counters: every application by a player caster counts as a critical
                // roll, and critical ones are also counted as criticals.
                if (AvatarManager.instance.IsPlayer(m_avatarCaster))
                {
                    EndLevel_Info.GetAdditionalHeroOptionValue(m_avatarCaster.formula.currentStatus.playHeroInfo.char_no).criticalCalcCount.Value += 1;

                    if (m_isCritical)
                    {
                        EndLevel_Info.GetAdditionalHeroOptionValue(m_avatarCaster.formula.currentStatus.playHeroInfo.char_no).criticalCount.Value += 1;
                    }
                }

                // The recorded heal is the healing-power-scaled amount capped at missing HP. For
                // example, 50 * 1.2 = 60 with 40 HP missing records 40. Damage adds the negative
                // value to accDamage.
                if (AvatarManager.instance.IsPlayer(formulaTarget.avatar))
                {
                    if (i_fValue > 0f)
                    {
                        EndLevel_Info.AdditionalHeroOptionValue value = EndLevel_Info.GetAdditionalHeroOptionValue(formulaTarget.currentStatus.playHeroInfo.char_no);
                        value.accHeal = value.accHeal + (int)(i_fValue * formulaTarget.currentStatus.healingPowerRate <= formulaTarget.currentStatus.maxHp - formulaTarget.currentStatus.hp ? i_fValue * formulaTarget.currentStatus.healingPowerRate : formulaTarget.currentStatus.maxHp - formulaTarget.currentStatus.hp);
                    }
                    else
                    {
                        EndLevel_Info.AdditionalHeroOptionValue value = EndLevel_Info.GetAdditionalHeroOptionValue(formulaTarget.currentStatus.playHeroInfo.char_no);
                        value.accDamage = value.accDamage + (int)i_fValue;
                    }
                }

                // A heal goes through OnHeal with healingPowerRate applied. Damage lowers HP
                // directly and then notifies the target, the caster and the comment manager. A
                // value of exactly 0 does neither.
                if (i_fValue > 0f)
                {
                    i_fValue *= formulaTarget.currentStatus.healingPowerRate;
                    formulaTarget.OnHeal(m_avatarCaster, i_fValue);
                }
                else if (i_fValue < 0f)
                {
                    // The cast truncates toward zero, so -70.6 removes 70 HP.
                    formulaTarget.currentStatus.hp += (int)i_fValue;
                    formulaTarget.OnDamage(m_avatarCaster, i_fValue, m_isCritical, (int)effectInfo.DestValueName);
                    m_avatarCaster.formula.OnHitAvatar(formulaTarget.avatar, i_fValue);
                    SceneState_Level.instance.commentManagerLevel.OnDamage(m_avatarCaster, formulaTarget.avatar);
                }
                break;
            // Physical damage where i_fValue is negative. It is first scaled by v / (v + defence)
            // with v = -i_fValue; for example, -100 against 100 defence gives -100 * 0.5 = -50.
            // The value is then reduced by the target's resist to the source hero's element, by
            // skillDamageDown when the effect is a skill attack, and by fighterDamageDown, and
            // then multiplied by criticalAmpRate on a critical.
            case Formula.eValue.hp_attackdefensivepower:
                m_isCritical = m_avatarCaster.formula.currentStatus.isCritical;
                i_fValue *= -i_fValue / (-i_fValue + formulaTarget.currentStatus.attackDefensivePower);
                i_fValue *= Mathf.Clamp01(1f - formulaTarget.currentStatus.GetResistRate(formulaSource.currentStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo.Type));
                if (effectInfo.isSkillAtack)
                    i_fValue *= Mathf.Clamp01(1f - formulaTarget.currentStatus.skillDamageDown);
                i_fValue *= Mathf.Clamp01(1f - formulaTarget.currentStatus.fighterDamageDown);
                i_fValue *= !m_isCritical ? 1.0f : formulaSource.currentStatus.criticalAmpRate;

                // Any result above -1, such as -0.4, becomes -1, so every hit removes at least 1
                // HP.
                if (i_fValue > -1f) { i_fValue = -1f; } // 0이 하면 안된다s
                // Here HP is lowered before the statistics and notifications, whereas the hp
                // branch records statistics first.
                formulaTarget.currentStatus.hp += (int)i_fValue;

                if (AvatarManager.instance.IsPlayer(m_avatarCaster))
                {
                    EndLevel_Info.GetAdditionalHeroOptionValue(m_avatarCaster.formula.currentStatus.playHeroInfo.char_no).criticalCalcCount.Value += 1;

                    if (m_isCritical)
                    {
                        EndLevel_Info.GetAdditionalHeroOptionValue(m_avatarCaster.formula.currentStatus.playHeroInfo.char_no).criticalCount.Value += 1;
                    }
                }

                if (AvatarManager.instance.IsPlayer(formulaTarget.avatar))
                {
                    if (i_fValue > 0f)
                    {
                        EndLevel_Info.AdditionalHeroOptionValue heroOption = EndLevel_Info.GetAdditionalHeroOptionValue(formulaTarget.currentStatus.playHeroInfo.char_no);
                        heroOption.accHeal = heroOption.accHeal + (int)(i_fValue <= formulaTarget.currentStatus.maxHp - formulaTarget.currentStatus.hp ? i_fValue : formulaTarget.currentStatus.maxHp - formulaTarget.currentStatus.hp);
                    }
                    else
                    {
                        EndLevel_Info.AdditionalHeroOptionValue heroOption = EndLevel_Info.GetAdditionalHeroOptionValue(formulaTarget.currentStatus.playHeroInfo.char_no);
                        heroOption.accDamage = heroOption.accDamage + (int)i_fValue;
                    }
                }
                formulaTarget.OnDamage(m_avatarCaster, i_fValue, m_isCritical, (int)effectInfo.DestValueName);
                m_avatarCaster.formula.OnHitAvatar(formulaTarget.avatar, i_fValue);
                SceneState_Level.instance.commentManagerLevel.OnDamage(m_avatarCaster, formulaTarget.avatar);
                break;
            // Same pipeline as the physical branch but with magicDefensivePower. Critical
            // statistics are counted before the damage is computed, and only accDamage is recorded
            // for a player target.
            case Formula.eValue.hp_magicdefensivepower:
                m_isCritical = m_avatarCaster.formula.currentStatus.isCritical;
                if (AvatarManager.instance.IsPlayer(m_avatarCaster))
                {
                    EndLevel_Info.GetAdditionalHeroOptionValue(m_avatarCaster.formula.currentStatus.playHeroInfo.char_no).criticalCalcCount.Value += 1;

                    if (m_isCritical)
                    {
                        EndLevel_Info.GetAdditionalHeroOptionValue(m_avatarCaster.formula.currentStatus.playHeroInfo.char_no).criticalCount.Value += 1;
                    }
                }
                i_fValue *= -i_fValue / (-i_fValue + formulaTarget.currentStatus.magicDefensivePower);
                i_fValue *= Mathf.Clamp01(1f - formulaTarget.currentStatus.GetResistRate(formulaSource.currentStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo.Type));
                if (effectInfo.isSkillAtack)
                {
                    i_fValue *= Mathf.Clamp01(1f - formulaTarget.currentStatus.skillDamageDown);
                }
                i_fValue *= Mathf.Clamp01(1f - formulaTarget.currentStatus.fighterDamageDown);
                i_fValue *= !m_isCritical ? 1.0f : formulaSource.currentStatus.criticalAmpRate;
                if (i_fValue > -1f) { i_fValue = -1f; } // 0이 하면 안된다s

                formulaTarget.currentStatus.hp += (int)i_fValue;

                if (AvatarManager.instance.IsPlayer(formulaTarget.avatar))
                {
                    EndLevel_Info.AdditionalHeroOptionValue heroOption = EndLevel_Info.GetAdditionalHeroOptionValue(formulaTarget.currentStatus.playHeroInfo.char_no);
                    heroOption.accDamage = heroOption.accDamage + (int)i_fValue;
                }
                formulaTarget.OnDamage(m_avatarCaster, i_fValue, m_isCritical, (int)effectInfo.DestValueName);
                m_avatarCaster.formula.OnHitAvatar(formulaTarget.avatar, i_fValue);
                SceneState_Level.instance.commentManagerLevel.OnDamage(m_avatarCaster, formulaTarget.avatar);
                break;
            // Reflected damage reduced by the target's reflectionDamageDecrease; for example, -100
            // with 0.25 becomes -75. There is no critical scaling and no minimum of 1.
            case Formula.eValue.hp_damagereflection:
                i_fValue -= i_fValue * formulaTarget.currentStatus.reflectionDamageDecrease;
                if (AvatarManager.instance.IsPlayer(formulaTarget.avatar))
                {
                    EndLevel_Info.AdditionalHeroOptionValue heroOption = EndLevel_Info.GetAdditionalHeroOptionValue(formulaTarget.currentStatus.playHeroInfo.char_no);
                    heroOption.accDamage = heroOption.accDamage + (int)i_fValue;
                }
                // For a network formula the damage is sent through Avatar_NetRaid.SendDamage
                // instead of changing local HP. Both the target avatar and the caster are cast to
                // Avatar_NetRaid here.
                if (formulaTarget.IsNetFormula())
                {
                    Avatar_NetRaid avatarNet = formulaTarget.avatar as Avatar_NetRaid;
                    Avatar_NetRaid netCaster = m_avatarCaster as Avatar_NetRaid;
                    avatarNet.SendDamage(netCaster.GetNetInfo(), formulaTarget.currentStatus.playHeroInfo.char_no, i_fValue, false, 30);
                }
                else
                {
                    formulaTarget.currentStatus.hp += (int)i_fValue;
                }
                break;
            // Lifesteal-style recovery. A network target is healed through OnHeal only when the
            // value is positive. A local target gets the raw amount added to HP, without
            // healingPowerRate or OnHeal, and its recorded heal is capped at missing HP.
            case Formula.eValue.hp_recoveryPerDamage:
                if (formulaTarget.IsNetFormula())
                {
                    if (i_fValue > 0f)
                    {
                        formulaTarget.OnHeal(m_avatarCaster, i_fValue);
                    }
                }
                else
                {
                    if (AvatarManager.instance.IsPlayer(formulaTarget.avatar))
                    {
                        EndLevel_Info.AdditionalHeroOptionValue heroOption = EndLevel_Info.GetAdditionalHeroOptionValue(formulaTarget.currentStatus.playHeroInfo.char_no);
                        heroOption.accHeal = heroOption.accHeal + (int)(i_fValue <= formulaTarget.currentStatus.maxHp - formulaTarget.currentStatus.hp ? i_fValue : formulaTarget.currentStatus.maxHp - formulaTarget.currentStatus.hp);
                    }
                    formulaTarget.currentStatus.hp += (int)i_fValue;
                }
                break;
            // Adds to the formula-wide max HP bonus, then recalculates max HP for every hero
            // status with HP above 0 and refills it to full. Statuses at 0 HP stay dead. Removing
            // the bonus through Deactivate also refills living heroes to their new maximum.
            case Formula.eValue.maxhp_add:
                formulaTarget.formulaValue.maxHpAdd += (int)i_fValue;
                Dictionary<Play_Hero_Info, Formula_Status>.Enumerator enumeratorMaxHp = formulaTarget.statusEnumerator;

                while (enumeratorMaxHp.MoveNext())
                {
                    Formula_Status status = enumeratorMaxHp.Current.Value;
                    if (status.hp > 0)
                    {
                        status.Calculate_MaxHp();
                        status.hp = status.maxHp;
                    }
                }
                break;
            // Same recalculation and refill as maxhp_add, but for the rate modifier.
            case Formula.eValue.maxhp_rate:
                formulaTarget.formulaValue.maxHpRate += i_fValue;

                Dictionary<Play_Hero_Info, Formula_Status>.Enumerator enumeratorMaxHpRate = formulaTarget.statusEnumerator;
                while (enumeratorMaxHpRate.MoveNext())
                {
                    Formula_Status status = enumeratorMaxHpRate.Current.Value;
                    if (status.hp > 0)
                    {
                        status.Calculate_MaxHp();
                        status.hp = status.maxHp;
                    }
                }
                break;
            // The cases from here on accumulate modifiers on formulaValue. The _add ones truncate
            // to int, so 10.7 adds 10 and its reversal -10.7 removes 10, which keeps Activate and
            // Deactivate symmetric.
            case Formula.eValue.movespeed_add:
                formulaTarget.formulaValue.moveSpeedAdd += i_fValue;
                break;
            case Formula.eValue.movespeed_rate:
                formulaTarget.formulaValue.moveSpeedRate += i_fValue;
                break;
            case Formula.eValue.attackspeed_rate:
                formulaTarget.formulaValue.attackSpeedRate += i_fValue;
                break;
            case Formula.eValue.attackpower_add:
                formulaTarget.formulaValue.attackPowerAdd += (int)i_fValue;
                break;
            case Formula.eValue.attackpower_rate:
                formulaTarget.formulaValue.attackPowerRate += i_fValue;
                break;
            case Formula.eValue.magicpower_add:
                formulaTarget.formulaValue.magicPowerAdd += (int)i_fValue;
                break;
            case Formula.eValue.magicpower_rate:
                formulaTarget.formulaValue.magicPowerRate += i_fValue;
                break;
            case Formula.eValue.allpower_add:
                formulaTarget.formulaValue.allPowerAdd += (int)i_fValue;
                break;
            case Formula.eValue.allpower_rate:
                formulaTarget.formulaValue.allPowerRate += i_fValue;
                break;
            case Formula.eValue.attackdefensivepower_add:
                formulaTarget.formulaValue.attackDefensivePowerAdd += (int)i_fValue;
                break;
            case Formula.eValue.attackdefensivepower_rate:
                formulaTarget.formulaValue.attackDefensivePowerRate += i_fValue;
                break;
            case Formula.eValue.magicdefensivepower_add:
                formulaTarget.formulaValue.magicDefensivePowerAdd += (int)i_fValue;
                break;
            case Formula.eValue.magicdefensivepower_rate:
                formulaTarget.formulaValue.magicDefensivePowerRate += i_fValue;
                break;
            case Formula.eValue.alldefensivepower_add:
                formulaTarget.formulaValue.allDefensivePowerAdd += (int)i_fValue;
                break;
            case Formula.eValue.alldefensivepower_rate:
                formulaTarget.formulaValue.allDefensivePowerRate += i_fValue;
                break;
            case Formula.eValue.skillcooltime_rate:
                formulaTarget.formulaValue.skillCoolTimeRate += i_fValue;
                break;
            case Formula.eValue.critical_add:
                formulaTarget.formulaValue.criticalAdd += i_fValue;
                break;
            case Formula.eValue.criticalamprate_add:
                formulaTarget.formulaValue.criticalAmpRateAdd += i_fValue;
                break;
            case Formula.eValue.hprecoveryperdamage_rate:
                formulaTarget.formulaValue.hpRecoveryPerDamageRate += i_fValue;
                break;
            case Formula.eValue.damagereflection_rate:
                formulaTarget.formulaValue.damageReflectionRate += i_fValue;
                break;
            case Formula.eValue.reflectiondamagedecrease_rate:
                formulaTarget.formulaValue.reflectionDamageDecreaseRate += i_fValue;
                break;
            case Formula.eValue.typeskillcast_add:
                formulaTarget.formulaValue.typeSkillCastAdd += i_fValue;
                break;
            // Per-element resistance goes through AddResistRateAdd keyed by element, while
            // allresistrate_add adds to a single shared field.
            case Formula.eValue.iceresistrate_add:
                formulaTarget.formulaValue.AddResistRateAdd(Hero_Formula_Info.eType.Ice, i_fValue);
                break;
            case Formula.eValue.fireresistrate_add:
                formulaTarget.formulaValue.AddResistRateAdd(Hero_Formula_Info.eType.Fire, i_fValue);
                break;
            case Formula.eValue.electricresistrate_add:
                formulaTarget.formulaValue.AddResistRateAdd(Hero_Formula_Info.eType.Electric, i_fValue);
                break;
            case Formula.eValue.earthresistrate_add:
                formulaTarget.formulaValue.AddResistRateAdd(Hero_Formula_Info.eType.Earth, i_fValue);
                break;
            case Formula.eValue.allresistrate_add:
                formulaTarget.formulaValue.allResistRateAdd += i_fValue;
                break;
            // Per-element skill block goes through AddTypeSkillBlockAdd keyed by element; the all
            // variant adds to one shared field.
            case Formula.eValue.icetypeskillblock_add:
                formulaTarget.formulaValue.AddTypeSkillBlockAdd(Hero_Formula_Info.eType.Ice, i_fValue);
                break;
            case Formula.eValue.firetypeskillblock_add:
                formulaTarget.formulaValue.AddTypeSkillBlockAdd(Hero_Formula_Info.eType.Fire, i_fValue);
                break;
            case Formula.eValue.electrictypeskillblock_add:
                formulaTarget.formulaValue.AddTypeSkillBlockAdd(Hero_Formula_Info.eType.Electric, i_fValue);
                break;
            case Formula.eValue.earthtypeskillblock_add:
                formulaTarget.formulaValue.AddTypeSkillBlockAdd(Hero_Formula_Info.eType.Earth, i_fValue);
                break;
            case Formula.eValue.alltypeskillblock_add:
                formulaTarget.formulaValue.allTypeSkillBlockAdd += i_fValue;
                break;
            case Formula.eValue.friendtime:
                formulaTarget.formulaValue.friendTime += i_fValue;
                break;
            case Formula.eValue.goldbonus_rate:
                formulaTarget.formulaValue.goldBonusRate += i_fValue;
                break;
            case Formula.eValue.expbonus_rate:
                formulaTarget.formulaValue.expBonusRate += i_fValue;
                break;
            case Formula.eValue.mprecovery_rate:
                formulaTarget.formulaValue.mpRecoveryRate += i_fValue;
                break;
            // Changes current mana directly, truncated to int, and flags the HUD to use yellow.
            case Formula.eValue.mp:
                m_isMpRecovery = true;
                formulaTarget.mp += (int)i_fValue;
                break;
            case Formula.eValue.healing_power_rate:
                formulaTarget.formulaValue.healingPowerRate += i_fValue;
                break;
            case Formula.eValue.honorbonus_rate:
                formulaTarget.formulaValue.honorBonusRate += i_fValue;
                break;
            case Formula.eValue.comboattackblock_rate:
                formulaTarget.formulaValue.comboAttackBlockRate += i_fValue;
                break;
            case Formula.eValue.bossdamage_add:
                // As a buff, the rate and the flat SrcValueInt move together. A negative value, or
                // a zero one once the flat amount is added (the reversal applied by Deactivate),
                // subtracts the same flat amount it added.
                if (effectInfo.IsBuff)
                {
                    if (i_fValue > 0f || (i_fValue == 0f && !m_isBossDamageValueAdded))
                    {
                        formulaTarget.formulaValue.bossDamageAddRate += i_fValue;
                        formulaTarget.formulaValue.bossDamageValue += (int)effectInfo.SrcValueInt;
                        m_isBossDamageValueAdded = true;
                    }
                    else
                    {
                        formulaTarget.formulaValue.bossDamageAddRate += i_fValue;
                        formulaTarget.formulaValue.bossDamageValue -= (int)effectInfo.SrcValueInt;
                        m_isBossDamageValueAdded = false;
                    }
                }
                else
                {
                    // As a non-buff, the value is direct damage reduced by the target's
                    // bossDamageAddDefensivePower, clamped to 0..1, with at least 1 HP removed. It
                    // does not notify the caster's OnHitAvatar or the comment manager.
                    // m_isCritical passed here is whatever an earlier HP branch stored.
                    m_isBossDamageAdd = true;
                    i_fValue *= Mathf.Clamp01(1f - formulaTarget.currentStatus.bossDamageAddDefensivePower);
                    if (i_fValue > -1f) { i_fValue = -1f; } // 0이 하면 안된다
                    formulaTarget.currentStatus.hp += (int)i_fValue;
                    formulaTarget.OnDamage(m_avatarCaster, i_fValue, m_isCritical, (int)effectInfo.DestValueName);
                }
                break;
            case Formula.eValue.skilldamagedown_rate:
                formulaTarget.formulaValue.skillDamageDown += i_fValue;
                break;
            case Formula.eValue.bossdamageadd_defensivepower_rate:
                formulaTarget.formulaValue.bossDamageAddDefensivePower += i_fValue;
                break;
            // Uses no value: when the target has a hit color property, it tints hit color black
            // and activates a fixed blue effect color, and i_fValue is returned unchanged.
            case Formula.eValue.knockbackActionBlock:
                if (null != formulaTarget.avatar.shaderColorPropertyHit)
                {
                    formulaTarget.avatar.shaderColorPropertyHit.SetColor(Color.black);
                    formulaTarget.avatar.shaderColorPropertyEffect.color = new Color(23.0f / 255.0f, 113.0f / 255.0f, 237.0f / 255.0f);
                    formulaTarget.avatar.shaderColorPropertyEffect.Activate();
                }
                break;
            // Unknown dest names log a warning and return 0, so Activate stores nothing to undo.
            default:
                Debug.LogWarning("SetTargetValue - Find failed formula value : " + effectInfo.DestValueName);
                return 0f;
        }

        return i_fValue;
    }

    /// <summary>
    /// Chooses the text color from the effect's state after Activate. On the player's side, a loss
    /// is red, and a gain or buff is green, or yellow for mana. On the other side, boss damage uses
    /// yellow as a buff or magenta, criticals and text types use yellow, and anything else is
    /// white. knockbackActionBlock always ends up blue.
    /// </summary>
    public virtual Color GetHUDColor()
    {
        Color hudTextColor;

        // Sides are compared against the player avatar's group, not against the caster.
        if (formula.avatar.Group == AvatarManager.instance.avatarPlayer.Group)
        {
            hudTextColor = Color.red;
            if (m_fValue > 0f || effectInfo.IsBuff)
            {
                if (m_isMpRecovery)
                    hudTextColor = Color.yellow;
                else
                    hudTextColor = Color.green;
            }
        }
        else if (m_isBossDamageAdd)
        {
            if (effectInfo.IsBuff)
                hudTextColor = Color.yellow;
            else
                hudTextColor = Color.magenta;
        }
        else if (m_isCritical || GetHUDType() == eHUDType.text)
        {
            hudTextColor = Color.yellow;
        }
        else
        {
            hudTextColor = Color.white;
        }

        if (Formula.eValue.knockbackActionBlock == effectInfo.DestValueName)
        {
            hudTextColor = new Color(23.0f / 255.0f, 113.0f / 255.0f, 237.0f / 255.0f);
        }

        return hudTextColor;
    }

    /// <summary>
    /// Static variant for callers that hold no instance. It compares the target's group with the
    /// caster's group rather than the player's, has no mana or boss damage cases, and lets the two
    /// stone heal sync ids override the color before the knockback check.
    /// </summary>
    public static Color GetHUDColor(Effect_Info effectInfo, Formula targetFormula, Formula casterFormula, float eventValue, bool isCritical)
    {
        Color hudTextColor = Color.white;

        if (targetFormula.avatar.Group == casterFormula.avatar.Group)
        {
            hudTextColor = Color.red;
            if (eventValue > 0f || effectInfo.IsBuff)
            {
                hudTextColor = Color.green;
            }
        }
        else if (isCritical || GetHUDType(effectInfo, isCritical) == eHUDType.text)
        {
            hudTextColor = Color.yellow;
        }
        else
        {
            hudTextColor = Color.white;
        }

        if (Skill_Info.NetworkSyncId.Heal_Protection_Stone == effectInfo.NetworkSyncID)
        {
            hudTextColor = Color.green;
        }
        else if (Skill_Info.NetworkSyncId.Heal_Passive_Stone == effectInfo.NetworkSyncID)
        {
            hudTextColor = Color.magenta;
        }
        else if (Formula.eValue.knockbackActionBlock == effectInfo.DestValueName)
        {
            hudTextColor = new Color(23.0f / 255.0f, 113.0f / 255.0f, 237.0f / 255.0f);
        }

        return hudTextColor;
    }

    /// <summary>
    /// HP-changing and boss damage dest names show numbers, criticaldamage when m_isCritical is
    /// set; every other dest name shows text.
    /// </summary>
    public virtual eHUDType GetHUDType()
    {
        eHUDType hudType = eHUDType.damage;
        switch (effectInfo.DestValueName)
        {
            case Formula.eValue.hp:
            case Formula.eValue.hp_attackdefensivepower:
            case Formula.eValue.hp_magicdefensivepower:
            case Formula.eValue.hp_recoveryPerDamage:
            case Formula.eValue.hp_damagereflection:
            case Formula.eValue.bossdamage_add:
                hudType = m_isCritical ? eHUDType.criticaldamage : eHUDType.damage;
                break;
            default:
                hudType = eHUDType.text;
                break;
        }

        return hudType;
    }

    /// <summary>
    /// Same mapping as the instance version, with the critical flag passed in.
    /// </summary>
    public static eHUDType GetHUDType(Effect_Info effectInfo, bool isCritical)
    {
        eHUDType hudType = eHUDType.damage;
        switch (effectInfo.DestValueName)
        {
            case Formula.eValue.hp:
            case Formula.eValue.hp_attackdefensivepower:
            case Formula.eValue.hp_magicdefensivepower:
            case Formula.eValue.hp_recoveryPerDamage:
            case Formula.eValue.hp_damagereflection:
            case Formula.eValue.bossdamage_add:
                hudType = isCritical ? eHUDType.criticaldamage : eHUDType.damage;
                break;
            default:
                hudType = eHUDType.text;
                break;
        }

        return hudType;
    }

    /// <summary>
    /// Formats the dest name with the applied amount m_fValue; an empty result makes
    /// Create_UI_HUD_Text show nothing.
    /// </summary>
    public virtual string GetHUDString()
    {
        return Formula.GetSkillEffectHUD(effectInfo.DestValueName, m_fValue);
    }

    public static string GetHUDString(Effect_Info effectInfo, float eventValue)
    {
        return Formula.GetSkillEffectHUD(effectInfo.DestValueName, eventValue);
    }

    /// <summary>
    /// A configured description wins. Otherwise the text is generated from the sampled source value
    /// m_fGetValue, not from the applied amount.
    /// </summary>
    public virtual string GetDescString()
    {
        string effectInfoDesc = effectInfo.desc;
        if (!string.IsNullOrEmpty(effectInfoDesc))
            return effectInfoDesc;

        return Formula.GetSkillEffectDesc(effectInfo.DestValueName, m_fGetValue, 0);
    }

    public static string GetDescString(Effect_Info effectInfo, float getValue)
    {
        string effectInfoDesc = effectInfo.desc;
        if (!string.IsNullOrEmpty(effectInfoDesc))
            return effectInfoDesc;

        return Formula.GetSkillEffectDesc(effectInfo.DestValueName, getValue, 0);
    }

    /// <summary>
    /// Shows floating text over the target after Activate. It returns early when HUD is off for
    /// this effect, there is no info, the info hides the HUD, the dest formula or its avatar is
    /// missing, there is no caster, or the HUD string is empty. When text is shown, the target's HP
    /// bar is also shown.
    /// </summary>
    public void Create_UI_HUD_Text()
    {
        if (!m_isShowHUD)
            return;

        if (effectInfo == null)
            return;

        if (!effectInfo.ShowHUD)
        {
            return;
        }

        // 타격 대상의 위치에 표시가 된다
        Formula formulaTarget = GetFormula(effectInfo.DestFormula);

        if (null == formulaTarget || null == formulaTarget.avatar)
        {
            return;
        }

        if (null == m_avatarCaster)
        {
            return;
        }
        if (string.IsNullOrEmpty(GetHUDString()))
            return;

        // For network avatars, damage and critical numbers are suppressed, while text-type
        // messages are still shown.
        if (formulaTarget != null && formulaTarget.avatar != null && formulaTarget.avatar.IsNetAvatar())
        {
            switch (GetHUDType())
            {
                case eHUDType.damage:
                case eHUDType.criticaldamage:
                    return;
            }
        }

        // With the HUD option off, only the HP bar progress is shown, and no text.
        if (!GameOption.EnableHud)
        {
            if (formulaTarget.avatar.avatarHUD != null)
                formulaTarget.avatar.avatarHUD.ShowHpProgress(5.0f);

            return;
        }

        switch (GetHUDType())
        {
            case eHUDType.damage:
                // A boss damage buff shows a localized label instead of a number; boss damage
                // dealt as damage uses the critical prefab.
                if (effectInfo.DestValueName == Formula.eValue.bossdamage_add)
                {
                    if (effectInfo.IsBuff)
                        UI_HUD_Facade.Create_UI_HUD_Text("Prefabs/UI/UI_HUD_Text", formulaTarget.avatar.figure.targetingPivotTransform, formulaTarget.avatar.height, LocaleString.Find("Level.FormulaStatus.BossDamageAdd"), GetHUDColor());
                    else
                        UI_HUD_Facade.Create_UI_HUD_Text("Prefabs/UI/UI_HUD_Text_Damage_Critical", formulaTarget.avatar.figure.targetingPivotTransform, formulaTarget.avatar.height, GetHUDString(), GetHUDColor());
                }
                else
                {
                    UI_HUD_Facade.Create_UI_HUD_Text("Prefabs/UI/UI_HUD_Text_Damage", formulaTarget.avatar.figure.targetingPivotTransform, formulaTarget.avatar.height, GetHUDString(), GetHUDColor());
                }
                break;
            case eHUDType.criticaldamage:
                UI_HUD_Facade.Create_UI_HUD_Text("Prefabs/UI/UI_HUD_Text_Damage_Critical", formulaTarget.avatar.figure.targetingPivotTransform, formulaTarget.avatar.height, GetHUDString(), GetHUDColor());
                // Only a critical caused by the player's avatar triggers the on-screen notice and
                // a short vibration.
                if (AvatarManager.instance.IsPlayer(m_avatarCaster))
                {
                    SceneState_Level.instance.mainPanel.levelNoticePanel.criticalNoticeText.StartTextEffect();
                    VibrateFacade.VibrateBattle(0.1f);
                }
                break;
            default:
                // A combo attack block shows its number as a buff; as a debuff it shows a
                // localized label in yellow.
                if (effectInfo.DestValueName == Formula.eValue.comboattackblock_rate)
                {
                    if (effectInfo.IsBuff)
                        UI_HUD_Facade.Create_UI_HUD_Text("Prefabs/UI/UI_HUD_Text", formulaTarget.avatar.figure.targetingPivotTransform, formulaTarget.avatar.height, GetHUDString(), GetHUDColor());
                    else
                        UI_HUD_Facade.Create_UI_HUD_Text("Prefabs/UI/UI_HUD_Text", formulaTarget.avatar.figure.targetingPivotTransform, formulaTarget.avatar.height, LocaleString.Find("Level.FormulaStatus.ComboAttackBlock"), Color.yellow);
                }
                else
                {
                    UI_HUD_Facade.Create_UI_HUD_Text("Prefabs/UI/UI_HUD_Text", formulaTarget.avatar.figure.targetingPivotTransform, formulaTarget.avatar.height, GetHUDString(), GetHUDColor());
                }
                break;
        }

        if (formulaTarget.avatar.avatarHUD == null)
            return;

        formulaTarget.avatar.avatarHUD.ShowHpProgress(5.0f);
    }

    /// <summary>
    /// True only when the effect is a Formula_Effect_Dot or Formula_Effect_Passive, including their
    /// subclasses; a null argument gives false because is fails on null.
    /// </summary>
    public static bool IsUIFormulaEffect(Formula_Effect effect)
    {
        if (effect is Formula_Effect_Dot || effect is Formula_Effect_Passive)
            return true;

        return false;
    }
}
