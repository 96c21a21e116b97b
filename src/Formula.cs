/*
 * Tracks the combat state of one avatar. It holds one Formula_Status per hero, keyed by
 * Play_Hero_Info, and one of them is marked current. It also holds shared gold, honor and MP,
 * kill-streak counters, and a list of active Formula_Effect objects. Incoming skill effects enter
 * through CreateFormula_Effect, which filters them, then either restarts a matching effect or
 * builds and stores a new one. Update runs each frame: it ticks every effect, destroys completed
 * ones, settles kill streaks and ticks every status. Damage, hit, heal, level-up and death
 * callbacks adjust MP and HP and send feedback to the scene's UI panels, while static helpers turn
 * an eValue and a number into localized tooltip, HUD and description strings.
 */
using GameKernel;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Most behavior members are virtual and the state fields are protected, so a derived class can
/// replace effect creation, damage, healing and death handling while reusing the stored state.
/// </summary>
public class Formula
{
    // 객체
    public Avatar avatar { get; protected set; }

    /// <summary>
    /// This status drives isDead, the gold and honor bonuses, the experience bonuses and MP
    /// recovery; the constructors point it at the first hero and ChangeStatus moves it.
    /// </summary>
    public Formula_Status currentStatus { get; protected set; }
    /// <summary>
    /// Appends every status to the caller's list without clearing it first, so a reused list keeps
    /// its old entries; unlike statusList this allocates nothing of its own.
    /// </summary>
    public void GetFormulaStatuses(System.Collections.Generic.List<Formula_Status> statusList)
    {
        Dictionary<Play_Hero_Info, Formula_Status>.Enumerator data = m_dictionaryStatus.GetEnumerator();
        while (data.MoveNext())
        {
            statusList.Add(data.Current.Value);
        }
    }
    /// <summary>
    /// Returns the dictionary's struct enumerator directly; adding or removing heroes while a
    /// caller walks it makes the next MoveNext throw, as with any Dictionary enumerator.
    /// </summary>
    public Dictionary<Play_Hero_Info, Formula_Status>.Enumerator statusEnumerator
    {
        get
        {
            return this.m_dictionaryStatus.GetEnumerator();
        }
    }

    /// <summary>
    /// Yields the statuses lazily, so the dictionary is read while the caller iterates, not when
    /// the property is first read.
    /// </summary>
    public System.Collections.Generic.IEnumerable<Formula_Status> statuses
    {
        get
        {
            Dictionary<Play_Hero_Info, Formula_Status>.Enumerator data = m_dictionaryStatus.GetEnumerator();
            while (data.MoveNext())
            {
                yield return data.Current.Value;
            }
        }
    }
    /// <summary>
    /// Builds a fresh list on every read, so callers get a snapshot they may change freely, at the
    /// cost of one allocation per access.
    /// </summary>
    public List<Formula_Status> statusList
    {
        get
        {
            List<Formula_Status> newstatusList = new List<Formula_Status>();

            Dictionary<Play_Hero_Info, Formula_Status>.Enumerator data = m_dictionaryStatus.GetEnumerator();
            while (data.MoveNext())
            {
                newstatusList.Add(data.Current.Value);
            }

            return newstatusList;
        }
    }
    /// <summary>
    /// Holds one status per hero, keyed by the Play_Hero_Info instance given to the constructor;
    /// GetHeroStatus and ChangeStatus look heroes up by that same key object.
    /// </summary>
    protected Dictionary<Play_Hero_Info, Formula_Status> m_dictionaryStatus = new Dictionary<Play_Hero_Info, Formula_Status>();
    public Formula_Value formulaValue { get; protected set; }

    /// <summary>
    /// Gold and honor start at zero; the bonus for the current hero is applied by the gold and
    /// honor setters, not by these fields.
    /// </summary>
    protected ClampSecureFloat m_gold = new ClampSecureFloat(0f, 0f, 1000000);
    protected ClampSecureFloat m_honor = new ClampSecureFloat(0f, 0f, 1000000);
    /// <summary>
    /// MP starts at MAX_MP, and maxMp reads and writes this field's max, so Calcualte_MaxMp changes
    /// the limit here directly without touching the current amount.
    /// </summary>
    protected ClampSecureFloat m_mp = new ClampSecureFloat(MAX_MP, MIN, MAX_MP);
    /// <summary>
    /// Counts the seconds since the last kill, built up by UpdateKillCount from Time.deltaTime and
    /// zeroed by AddKillCount; once it reaches m_clearKillTime, which starts at 2, the streak ends.
    /// </summary>
    protected SecureFloat m_noKillTime = new SecureFloat(0);
    protected SecureFloat m_clearKillTime = new SecureFloat(2f);

    /// <summary>
    /// Sums the experience earned during the current kill streak; UpdateKillCount takes 10 to 12
    /// percent of it as the streak bonus and then zeroes it.
    /// </summary>
    protected ClampSecureInt m_killExp = new ClampSecureInt(0, 0, 10000000);
    /// <summary>
    /// Holds the highest killCount reached so far; AddKillCount raises it, and nothing in this
    /// class lowers it.
    /// </summary>
    protected ClampSecureInt m_maxKilCount = new ClampSecureInt(0, 0, 1000);
    protected ClampSecureInt m_killCount = new ClampSecureInt(0, 0, 1000);

    /// <summary>
    /// totalTakeExp sums experience with the current hero's expBonus already applied, as added by
    /// AddExp; totalBonusExpByKill sums only the bonus-adjusted kill-streak rewards.
    /// </summary>
    protected ClampSecureInt m_totalTakeExp = new ClampSecureInt(0, 0, 10000000);
    protected ClampSecureInt m_totalBounsExpByKill = new ClampSecureInt(0, 0, 100000);

    public ClampSecureInt cc_silence = new ClampSecureInt(0, 0, 10000);
    protected List<Formula_Status> statusDatas = new List<Formula_Status>(8);

    /// <summary>
    /// MAX_MP is the starting cap for every formula; for player avatars, Calcualte_MaxMp replaces
    /// it with a level-based value.
    /// </summary>
    protected const float MAX_MP = 100f;
    protected const float MIN = 0f;

    /// <summary>
    /// Builds one status per non-null hero, logging and skipping null entries, then makes the first
    /// array entry current. A null avatar or array returns at once, leaving the object with no
    /// statuses and a null currentStatus and formulaValue. Passing the same hero object twice makes
    /// Dictionary.Add throw.
    /// </summary>
    public Formula(Avatar i_avatar, Play_Hero_Info[] i_playHeroInfos)
    {
        if (null == i_avatar) return;
        if (null == i_playHeroInfos) return;

        isFirstDeadProcess = false;
        m_dictionaryStatus.Clear();
        m_listFormulaEffect.Clear();
        formulaValue = new Formula_Value(this, true);
        avatar = i_avatar;

        for (int i = 0; i < i_playHeroInfos.Length; ++i)
        {
            if (null == i_playHeroInfos[i])
            {
                Debug.LogError("[Formula Creator] i_playHeroInfos is null");
                continue;
            }

            m_dictionaryStatus.Add(i_playHeroInfos[i], new Formula_Status(this, i_playHeroInfos[i]));
        }

        // The first array entry is always the starting hero, whatever order the dictionary later
        // enumerates in.
        currentStatus = m_dictionaryStatus[i_playHeroInfos[0]];

        // Statuses are initialized only after all of them are in the dictionary and currentStatus
        // is set; the MP cap is computed and filled last.
        Dictionary<Play_Hero_Info, Formula_Status>.Enumerator iter = m_dictionaryStatus.GetEnumerator();
        while (iter.MoveNext())
        {
            iter.Current.Value.InitializeFormulaStatus();
        }

        // The cap is computed before the fill, so a player starts with a full level-based bar, for
        // example 160 at level 30.
        Calcualte_MaxMp();
        mp = maxMp;
    }
    /// <summary>
    /// Single-hero form: it follows the same steps as the array constructor with one status, which
    /// becomes current, but it never assigns avatar.
    /// </summary>
    public Formula(Play_Hero_Info i_playHeroInfo)
    {
        if (null == i_playHeroInfo) return;

        isFirstDeadProcess = false;
        m_dictionaryStatus.Clear();
        m_listFormulaEffect.Clear();
        formulaValue = new Formula_Value(this, true);

        m_dictionaryStatus.Add(i_playHeroInfo, new Formula_Status(this, i_playHeroInfo));
        currentStatus = m_dictionaryStatus[i_playHeroInfo];

        Dictionary<Play_Hero_Info, Formula_Status>.Enumerator iter = m_dictionaryStatus.GetEnumerator();
        while (iter.MoveNext())
        {
            iter.Current.Value.InitializeFormulaStatus();
        }

        Calcualte_MaxMp();
        mp = maxMp;
    }
    //-------------------------------------
    // 속성
    //-------------------------------------    
    public float gold
    {
        get
        {
            return m_gold.value;
        }
        set
        {
            // Scales the change, not the total, by the current hero's goldBonus. From gold 100
            // with goldBonus 0.2, setting 150 gives a diff of 50 and stores 160. A decrease is
            // scaled the same way, so setting 80 stores 76. Without a current status, the value is
            // stored as given.
            float diff = value - m_gold.value;
            if (currentStatus != null)
                value += diff * currentStatus.goldBonus;
            m_gold.value = value;
        }
    }
    public float honor
    {
        get
        {
            return m_honor.value;
        }
        set
        {
            // Honor follows the same rule with honorBonus: from 40 with honorBonus 0.5, setting 50
            // stores 55.
            float diff = value - m_honor.value;
            if (currentStatus != null)
                value += diff * currentStatus.honorBonus;
            m_honor.value = value;
        }
    }

    public float mp
    {
        get
        {
            return m_mp.value;
        }
        set
        {
            // No bonus is applied here; OnDamage, OnHitAvatar, HealMpMax and the constructors all
            // change MP through this setter.
            m_mp.value = value;
        }
    }    
    public float maxMp
    {
        get
        {
            return m_mp.max;
        }
        set
        {
            // Changes only the max of m_mp, not the current MP; callers that want a full bar set
            // mp afterwards, as the constructors and HealMpMax do.
            m_mp.max = value;
        }
    }

    /// <summary>
    /// Streak and experience setters are protected, so only this class and derived ones change
    /// these totals.
    /// </summary>
    public int killExp
    {
        get
        {
            return m_killExp.value;
        }
        protected set
        {
            m_killExp.value = value;
        }
    }
    public int maxKillCount
    {
        get
        {
            return m_maxKilCount.value;
        }
        protected set
        {
            m_maxKilCount.value = value;
        }
    }
    public int killCount
    {
        get
        {
            return m_killCount.value;
        }
        protected set
        {
            m_killCount.value = value;
        }
    }
    public int totalTakeExp
    {
        get
        {
            return m_totalTakeExp.value;
        }
        protected set
        {
            m_totalTakeExp.value = value;
        }
    }
    public int totalBonusExpByKill
    {
        get
        {
            return m_totalBounsExpByKill.value;
        }
        protected set
        {
            m_totalBounsExpByKill.value = value;
        }
    }

    /// <summary>
    /// Active effects, in the order they were added; Update ticks them in that order, and every
    /// removal loop walks the list backwards.
    /// </summary>
    protected List<Formula_Effect> m_listFormulaEffect = new List<Formula_Effect>();    
    /// <summary>
    /// Static, so one value is shared by every formula instance.
    /// </summary>
    public static SecureFloat TagMp = 20f;
    
    //-------------------------------------
    // 일반 메소드
    //-------------------------------------

    public virtual bool IsNetFormula()
    {
        return false;
    }
    /// <summary>
    /// Appends to the caller's list only the effects that Formula_Effect.IsUIFormulaEffect accepts,
    /// in list order, after whatever the list already holds.
    /// </summary>
    public virtual void GetUIFormulaEffectDatas(List<Formula_Effect> datas)
    {
        if (null == m_listFormulaEffect) return;

        List<Formula_Effect>.Enumerator iter = m_listFormulaEffect.GetEnumerator();
        Formula_Effect formulaEffect = null;
        while (iter.MoveNext())
        {
            formulaEffect = iter.Current;
            if (Formula_Effect.IsUIFormulaEffect(formulaEffect))
            {
                datas.Add(formulaEffect);                
            }
        }
    }
    /// <summary>
    /// Only the current hero counts: other heroes may be dead while this is false, and a dead
    /// current hero makes it true even if others still live.
    /// </summary>
    public virtual bool isDead
    {
        get
        {
            if (true == currentStatus.isAlive) return false;

            return true;
        }
    }
    /// <summary>
    /// OnDead sets this after its first run, and both Update and OnDead read it so death is
    /// processed only once; the constructors start it at false.
    /// </summary>
    public bool isFirstDeadProcess
    {
        get;
        set;
    }
    //---------------------------------------------------------
    //-- 툴팁 관련
    //---------------------------------------------------------
    public static string GetFormulaValueName(eValue i_eValue, int i_AddValue = 0)
    {
        // Maps each stat to one localized label, so the base, _add and _rate forms of a stat share
        // a name. Only bossdamage_add and mp use i_AddValue: the first formats it into its locale
        // string, and the second returns just a plus sign and the number, for example "+15".
        switch (i_eValue)
        {
            case eValue.hp:
                return LocaleString.Find("Level.FormulaStatus.Hp");

            case eValue.maxhp:
            case eValue.maxhp_add:
            case eValue.maxhp_rate:
                return LocaleString.Find("Level.FormulaStatus.MaxHp");

            case eValue.attackpower:
            case eValue.attackpower_add:
            case eValue.attackpower_rate:
                return LocaleString.Find("Level.FormulaStatus.AttackPower");

            case eValue.allpower_add:
            case eValue.allpower_rate:
                return LocaleString.Find("Level.FormulaStatus.AllPower");

            case eValue.magicpower:
            case eValue.magicpower_add:
            case eValue.magicpower_rate:
                return LocaleString.Find("Level.FormulaStatus.MagicPower");

            case eValue.hp_attackdefensivepower:
            case eValue.attackdefensivepower:
            case eValue.attackdefensivepower_add:
            case eValue.attackdefensivepower_rate:
                return LocaleString.Find("Level.FormulaStatus.AttackDefensivePower");

            case eValue.hp_magicdefensivepower:
            case eValue.magicdefensivepower:
            case eValue.magicdefensivepower_add:
            case eValue.magicdefensivepower_rate:
                return LocaleString.Find("Level.FormulaStatus.MagicDefensivePower");

            case eValue.alldefensivepower_add:
            case eValue.alldefensivepower_rate:
                return LocaleString.Find("Level.FormulaStatus.AllDefensivePower");

            case eValue.movespeed:
            case eValue.movespeed_add:
            case eValue.movespeed_rate:
                return LocaleString.Find("Level.FormulaStatus.MoveSpeed");

            case eValue.attackspeed_rate:
                return LocaleString.Find("Level.FormulaStatus.AttackSpeed");

            case eValue.hp_recoveryPerDamage:
            case eValue.hprecoveryperdamage_rate:
                return LocaleString.Find("Level.FormulaStatus.HpRecoveryPerdDmage");

            case eValue.hp_damagereflection:
            case eValue.damagereflection_rate:
                return LocaleString.Find("Level.FormulaStatus.DamageReflection");

            case eValue.reflectiondamagedecrease_rate:
                return LocaleString.Find("Level.FormulaStatus.ReflectionDamageDecrease");

            case eValue.critical_add:
                return LocaleString.Find("Level.FormulaStatus.Critical");

            case eValue.criticalamprate_add:
                return LocaleString.Find("Level.FormulaStatus.CriticalAmp");

            case eValue.skillcooltime_rate:
                return LocaleString.Find("Level.FormulaStatus.SkillCoolTime");

            case eValue.typeskillcast_add:
                return LocaleString.Find("Level.FormulaStatus.TypeSkillCast");

            case eValue.fireresistrate_add:
                return LocaleString.Find("Level.FormulaStatus.FireResist");

            case eValue.iceresistrate_add:
                return LocaleString.Find("Level.FormulaStatus.IceResist");

            case eValue.electricresistrate_add:
                return LocaleString.Find("Level.FormulaStatus.ElectricResist");

            case eValue.earthresistrate_add:
                return LocaleString.Find("Level.FormulaStatus.EatrhResist");

            case eValue.allresistrate_add:
                return LocaleString.Find("Level.FormulaStatus.AllResist");

            case eValue.friendtime:
                return LocaleString.Find("Level.FormulaStatus.FriendTime");

            case eValue.firetypeskillblock_add:
                return LocaleString.Find("Level.FormulaStatus.FireTypeSkillBlock");

            case eValue.icetypeskillblock_add:
                return LocaleString.Find("Level.FormulaStatus.IceTypeSkillBlock");

            case eValue.electrictypeskillblock_add:
                return LocaleString.Find("Level.FormulaStatus.ElectricTypeSkillBlock");

            case eValue.earthtypeskillblock_add:
                return LocaleString.Find("Level.FormulaStatus.EarthTypeSkillBlock");

            case eValue.alltypeskillblock_add:
                return LocaleString.Find("Level.FormulaStatus.AllTypeSkillBlock");

            case eValue.expbonus:
            case eValue.expbonus_rate:
                return LocaleString.Find("Level.FormulaStatus.ExpBonus");

            case eValue.glodbonus:
            case eValue.goldbonus_rate:
                return LocaleString.Find("Level.FormulaStatus.GoldBonus");

            case eValue.mprecovery_rate:
                return LocaleString.Find("Level.FormulaStatus.ManaRecovery");

            case eValue.honorbonus_rate:
                return LocaleString.Find("Level.FormulaStatus.HonorBonus");

            case eValue.healing_power_rate:
                return LocaleString.Find("Level.FormulaStatus.HealingPower");

            case eValue.comboattackblock_rate:
                return LocaleString.Find("Level.FormulaStatus.InvenComboAttackBlock");

            case eValue.bossdamage_add:
                return string.Format(LocaleString.Find("Level.FormulaStatus.InvenBossDamageAdd"), i_AddValue);

            case eValue.mp:
                return string.Format("+" + i_AddValue);

            case eValue.skilldamagedown_rate:
                return LocaleString.Find("Level.FormulaStatus.SkillDamageDown");

            case eValue.bossdamageadd_defensivepower_rate:
                return LocaleString.Find("Level.FormulaStatus.BossDamageAddDefensivePower");
        }

        // Stats with no case, such as srcvalue and knockbackActionBlock, fall through to a marker
        // holding the enum name instead of a localized label.
        return "GetFormulaValueName - " + i_eValue;
    }
    public static string GetSkillEffectHUD(eValue i_eValue, float i_fValue)
    {
        string text = string.Empty;
        // Builds the short floating text shown when an effect lands, choosing the wording by stat
        // group and, for most stats, by the sign of the value.
        switch (i_eValue)
        {
            case eValue.hp:
            case eValue.hp_attackdefensivepower:
            case eValue.hp_magicdefensivepower:
            case eValue.hp_recoveryPerDamage:
            case eValue.hp_damagereflection:
            case eValue.bossdamage_add:
                // Flat HP-type values show only their magnitude after truncation: -35.6 shows as
                // 35, and anything strictly between -1 and 1 gives an empty string, so no text
                // appears.
                if (Mathf.Abs((int)i_fValue) == 0)
                    return string.Empty;
                text = Mathf.Abs((int)i_fValue).ToString();
                break;

            case eValue.maxhp_add:
            case eValue.maxhp_rate:
            case eValue.attackpower_add:
            case eValue.attackpower_rate:
            case eValue.allpower_add:
            case eValue.allpower_rate:
            case eValue.magicpower_add:
            case eValue.magicpower_rate:
            case eValue.attackdefensivepower_add:
            case eValue.attackdefensivepower_rate:
            case eValue.magicdefensivepower_add:
            case eValue.magicdefensivepower_rate:
            case eValue.alldefensivepower_add:
            case eValue.alldefensivepower_rate:
            case eValue.movespeed_add:
            case eValue.movespeed_rate:
            case eValue.attackspeed_rate:
            case eValue.hprecoveryperdamage_rate:
            case eValue.damagereflection_rate:
            case eValue.reflectiondamagedecrease_rate:
            case eValue.critical_add:
            case eValue.criticalamprate_add:
            case eValue.skillcooltime_rate:
            case eValue.typeskillcast_add:
            case eValue.fireresistrate_add:
            case eValue.iceresistrate_add:
            case eValue.electricresistrate_add:
            case eValue.earthresistrate_add:
            case eValue.allresistrate_add:
            case eValue.firetypeskillblock_add:
            case eValue.icetypeskillblock_add:
            case eValue.electrictypeskillblock_add:
            case eValue.earthtypeskillblock_add:
            case eValue.alltypeskillblock_add:
            case eValue.friendtime:
            case eValue.skilldamagedown_rate:
                // Stat modifiers show only the label and an increase or decrease word; the number
                // itself is not shown, and zero counts as an increase.
                text = i_fValue >= 0 ? (GetFormulaValueName(i_eValue) + " " + LocaleString.Find("Level.FormulaStatus.Inc")) : (GetFormulaValueName(i_eValue) + " " + LocaleString.Find("Level.FormulaStatus.Dec"));
                break;

            case eValue.expbonus_rate:
            case eValue.goldbonus_rate:
            case eValue.honorbonus_rate:
                // Bonus rates are fractions turned into whole percents by truncation, so 0.25
                // shows as 25%.
                text = GetFormulaValueName(i_eValue) + " " + ((int)(i_fValue * 100)) + "%";
                break;

            case eValue.mprecovery_rate:
                // MP recovery is shown as a multiplier on the base rate: 0.5 shows as 150% and
                // -0.25 as 75%.
                float value2 = 1 + i_fValue;
                text = GetFormulaValueName(i_eValue) + " " + (value2 * 100f) + "%";
                break;

            case eValue.mp:
                text = GetFormulaValueName(i_eValue, (int)i_fValue).ToString();
                break;

            case eValue.healing_power_rate:
                float value = 1 + i_fValue;
                // The percent is the magnitude rounded to one decimal, so -0.1234 shows 12.3 with
                // the decrease word; the test value >= 1 is the same as i_fValue >= 0.
                float value3 = (float)System.Math.Round((System.Math.Abs(i_fValue) * 100f), 1);
                text = (value >= 1.0f) ? (GetFormulaValueName(i_eValue) + " " + string.Format(LocaleString.Find("Level.FormulaStatus.ValuePercent"), value3) + " " + LocaleString.Find("Level.FormulaStatus.Inc")) : (GetFormulaValueName(i_eValue) + " " + string.Format(LocaleString.Find("Level.FormulaStatus.ValuePercent"), value3) + " " + LocaleString.Find("Level.FormulaStatus.Dec"));
                break;

            case eValue.comboattackblock_rate:
                // Uses its own label key rather than GetFormulaValueName and ignores the number.
                text = LocaleString.Find("Level.FormulaStatus.ComboAttackBlock") + " " + LocaleString.Find("Level.FormulaStatus.Inc");
                break;

            case eValue.bossdamageadd_defensivepower_rate:
                // This stat produces no HUD text.
                text = string.Empty;
                break;
            case eValue.knockbackActionBlock:
                text = LocaleString.Find("Level.FormulaStatus.KnockBackBlock");
                break;
            default:
                // Unhandled stats return a marker with the enum name rather than an empty string,
                // so they still appear on screen as text.
                return "GetSkillEffectHUD - " + i_eValue;
        }
        return text;
    }
    public static string GetSkillEffectDesc(eValue i_eValue, float i_fValue, int iTypeAddValue = 0)
    {
        float value = 0f;
        string text = string.Empty;
        // Builds the longer description for a single value. Each case works from the magnitude and
        // picks wording by sign, so a minus sign never appears in the text.
        switch (i_eValue)
        {
            case eValue.hp:
                value = Mathf.Abs(i_fValue);
                // Positive HP is worded as healing and negative HP as true damage; both truncate
                // the amount to a whole number.
                text = i_fValue >= 0 ? (GetFormulaValueName(i_eValue) + LocaleString.Find("Level.FormulaStatus.Heal") + " " + string.Format(LocaleString.Find("Level.FormulaStatus.Value"), (((int)value)))) : (LocaleString.Find("Level.FormulaStatus.TrueDamage") + " " + string.Format(LocaleString.Find("Level.FormulaStatus.Value"), (((int)value))));
                break;

            case eValue.hp_attackdefensivepower:
                value = Mathf.Abs(i_fValue);
                // The defensive-power HP kinds always read as damage, whatever the sign.
                text = LocaleString.Find("Level.FormulaStatus.Damage") + " " + string.Format(LocaleString.Find("Level.FormulaStatus.Value"), (int)value);
                break;

            case eValue.hp_magicdefensivepower:
                value = Mathf.Abs(i_fValue);
                text = LocaleString.Find("Level.FormulaStatus.MagicDamage") + " " + string.Format(LocaleString.Find("Level.FormulaStatus.Value"), (int)value);
                break;

            case eValue.maxhp_add:
            case eValue.attackpower_add:
            case eValue.allpower_add:
            case eValue.magicpower_add:
            case eValue.attackdefensivepower_add:
            case eValue.magicdefensivepower_add:
            case eValue.alldefensivepower_add:
            case eValue.movespeed_add:
                // Flat modifiers truncate to whole numbers: -12.7 reads as 12 with the decrease
                // word.
                value = Mathf.Abs(i_fValue);
                text = i_fValue >= 0 ? (GetFormulaValueName(i_eValue) + " " + string.Format(LocaleString.Find("Level.FormulaStatus.Value"), (((int)value))) + LocaleString.Find("Level.FormulaStatus.Inc"))
                                     : (GetFormulaValueName(i_eValue) + " " + string.Format(LocaleString.Find("Level.FormulaStatus.Value"), (((int)value))) + LocaleString.Find("Level.FormulaStatus.Dec"));
                break;

            case eValue.maxhp_rate:
            case eValue.attackpower_rate:
            case eValue.allpower_rate:
            case eValue.magicpower_rate:
            case eValue.attackdefensivepower_rate:
            case eValue.magicdefensivepower_rate:
            case eValue.alldefensivepower_rate:
            case eValue.movespeed_rate:
            case eValue.attackspeed_rate:
            case eValue.hp_recoveryPerDamage:
            case eValue.hprecoveryperdamage_rate:
            case eValue.damagereflection_rate:
            case eValue.reflectiondamagedecrease_rate:
            case eValue.criticalamprate_add:
            case eValue.skillcooltime_rate:
            case eValue.fireresistrate_add:
            case eValue.iceresistrate_add:
            case eValue.electricresistrate_add:
            case eValue.earthresistrate_add:
            case eValue.allresistrate_add:
            case eValue.expbonus_rate:
            case eValue.goldbonus_rate:
            case eValue.honorbonus_rate:
            case eValue.skilldamagedown_rate:
            case eValue.bossdamageadd_defensivepower_rate:
                // Rate stats are fractions scaled to percent without truncation, so 0.125 passes
                // 12.5 to the ValuePercent format. Here hp_recoveryPerDamage is worded as a
                // percent, while the HUD shows it as a flat number.
                value = Mathf.Abs(i_fValue * 100);
                text = i_fValue >= 0 ? (GetFormulaValueName(i_eValue) + " " + string.Format(LocaleString.Find("Level.FormulaStatus.ValuePercent"), value) + LocaleString.Find("Level.FormulaStatus.Inc"))
                                     : (GetFormulaValueName(i_eValue) + " " + string.Format(LocaleString.Find("Level.FormulaStatus.ValuePercent"), value) + LocaleString.Find("Level.FormulaStatus.Dec"));
                break;

            case eValue.critical_add:
            case eValue.typeskillcast_add:
            case eValue.firetypeskillblock_add:
            case eValue.icetypeskillblock_add:
            case eValue.electrictypeskillblock_add:
            case eValue.earthtypeskillblock_add:
            case eValue.alltypeskillblock_add:
            case eValue.comboattackblock_rate:
                // These values are already percents and are not scaled: critical_add 15 shows as
                // 15, while criticalamprate_add 0.15 in the group above also shows as 15.
                value = Mathf.Abs(i_fValue);
                text = i_fValue >= 0 ? (GetFormulaValueName(i_eValue) + " " + string.Format(LocaleString.Find("Level.FormulaStatus.ValuePercent"), value) + LocaleString.Find("Level.FormulaStatus.Inc"))
                                     : (GetFormulaValueName(i_eValue) + " " + string.Format(LocaleString.Find("Level.FormulaStatus.ValuePercent"), value) + LocaleString.Find("Level.FormulaStatus.Dec"));
                break;

            case eValue.friendtime:
                value = Mathf.Abs(i_fValue);
                // Friend time is shown as whole seconds through the ValueSec format.
                text = i_fValue >= 0 ? (GetFormulaValueName(i_eValue) + " " + string.Format(LocaleString.Find("Level.FormulaStatus.ValueSec"), ((int)value)) + " " + LocaleString.Find("Level.FormulaStatus.Inc"))
                                     : (GetFormulaValueName(i_eValue) + " " + string.Format(LocaleString.Find("Level.FormulaStatus.ValueSec"), ((int)value)) + " " + LocaleString.Find("Level.FormulaStatus.Dec"));
                break;

            case eValue.healing_power_rate:
                // Healing power is rounded to one decimal before formatting, unlike the other rate
                // stats.
                value = (float)System.Math.Round((System.Math.Abs(i_fValue) * 100f), 1);
                text = i_fValue >= 0 ? (GetFormulaValueName(i_eValue) + " " + string.Format(LocaleString.Find("Level.FormulaStatus.ValuePercent"), value) + " " + LocaleString.Find("Level.FormulaStatus.Inc"))
                                     : (GetFormulaValueName(i_eValue) + " " + string.Format(LocaleString.Find("Level.FormulaStatus.ValuePercent"), value) + " " + LocaleString.Find("Level.FormulaStatus.Dec"));
                break;

            case eValue.bossdamage_add:
                value = Mathf.Abs(i_fValue * 100);
                // Produces two lines: the label formatted with iTypeAddValue, then the activation
                // chance as a percent of i_fValue, so 0.3 reads as 30.
                text = GetFormulaValueName(i_eValue, iTypeAddValue) + "\n" + "- " + LocaleString.Find("Level.FormulaStatus.ActivateRate") + " " + string.Format(LocaleString.Find("Level.FormulaStatus.ValuePercent"), value);
                break;

            case eValue.mp:
                value = Mathf.Abs(i_fValue);
                // MP uses the plain Mp label and a whole number, with no increase word.
                text = LocaleString.Find("Level.FormulaStatus.Mp") + " " + (int)value;
                break;

            default:
                return "GetSkillEffectDesc - " + i_eValue;
        }
        return text;
    }
    public static string EquipItemRandomGetSkillEffectDesc(eValue i_eValue, float i_fMinValue, float i_fMaxValue, int iTypeAddMinValue = 0, int iTypeAddMaxValue = 0)
    {
        float minValue = 0f;
        float maxValue = 0f;
        string text = string.Empty;
        // Range form of GetSkillEffectDesc for rolled item options, printing "min ~ max". The
        // branch depends only on the sign of the minimum, so a range that crosses zero is worded
        // as an increase.
        switch (i_eValue)
        {
            case eValue.hp:
                minValue = Mathf.Abs(i_fMinValue);
                maxValue = Mathf.Abs(i_fMaxValue);
                text = i_fMinValue >= 0 ? (GetFormulaValueName(i_eValue) + LocaleString.Find("Level.FormulaStatus.Heal") + " " +  (int)i_fMinValue + " ~ " + string.Format(LocaleString.Find("Level.FormulaStatus.Value"), (((int)i_fMaxValue)) ))
                                        : (LocaleString.Find("Level.FormulaStatus.TrueDamage") + " " + (int)i_fMaxValue + " ~ " + string.Format(LocaleString.Find("Level.FormulaStatus.Value"), (((int)minValue)) ));
                break;

            case eValue.hp_attackdefensivepower:
                minValue = Mathf.Abs(i_fMinValue);
                maxValue = Mathf.Abs(i_fMaxValue);                
                text = LocaleString.Find("Level.FormulaStatus.Damage") + " " + (int)minValue + " ~ " + string.Format(LocaleString.Find("Level.FormulaStatus.Value"), ((int)maxValue));
                break;

            case eValue.hp_magicdefensivepower:
                minValue = Mathf.Abs(i_fMinValue);
                maxValue = Mathf.Abs(i_fMaxValue);                
                text = LocaleString.Find("Level.FormulaStatus.MagicDamage") + " " + (int)minValue + " ~ " + string.Format(LocaleString.Find("Level.FormulaStatus.Value"), ((int)maxValue));
                break;

            case eValue.maxhp_add:
            case eValue.attackpower_add:
            case eValue.allpower_add:
            case eValue.magicpower_add:
            case eValue.attackdefensivepower_add:
            case eValue.magicdefensivepower_add:
            case eValue.alldefensivepower_add:
            case eValue.movespeed_add:
                minValue = Mathf.Abs(i_fMinValue);
                maxValue = Mathf.Abs(i_fMaxValue);
                // For negative ranges the ends swap so the smaller magnitude prints first: min -10
                // and max -5 give magnitudes 10 and 5 and read "5 ~ 10" with the decrease word.
                text = i_fMinValue >= 0 ? (GetFormulaValueName(i_eValue) + " " + (int)minValue + " ~ " + string.Format(LocaleString.Find("Level.FormulaStatus.Value"), ((int)maxValue)) + LocaleString.Find("Level.FormulaStatus.Inc"))
                                     : (GetFormulaValueName(i_eValue) + " " + (int)maxValue + " ~ " + string.Format(LocaleString.Find("Level.FormulaStatus.Value"), ((int)minValue)) + LocaleString.Find("Level.FormulaStatus.Dec"));
                break;

            case eValue.maxhp_rate:
            case eValue.attackpower_rate:
            case eValue.allpower_rate:
            case eValue.magicpower_rate:
            case eValue.attackdefensivepower_rate:
            case eValue.magicdefensivepower_rate:
            case eValue.alldefensivepower_rate:
            case eValue.movespeed_rate:
            case eValue.attackspeed_rate:
            case eValue.hp_recoveryPerDamage:
            case eValue.hprecoveryperdamage_rate:
            case eValue.damagereflection_rate:
            case eValue.reflectiondamagedecrease_rate:
            case eValue.criticalamprate_add:            
            case eValue.skillcooltime_rate:
            case eValue.fireresistrate_add:
            case eValue.iceresistrate_add:
            case eValue.electricresistrate_add:
            case eValue.earthresistrate_add:
            case eValue.allresistrate_add:
            case eValue.expbonus_rate:
            case eValue.goldbonus_rate:
            case eValue.honorbonus_rate:
            case eValue.skilldamagedown_rate:
            case eValue.bossdamageadd_defensivepower_rate:
                minValue = Mathf.Abs(i_fMinValue * 100);
                maxValue = Mathf.Abs(i_fMaxValue * 100);
                // The first number uses "0.##", at most two decimals, while the second goes
                // through the localized percent format; a range of 0.05 to 0.125 reads "5 ~ 12.5".
                text = i_fMinValue >= 0 ? (GetFormulaValueName(i_eValue) + " " + string.Format("{0:0.##}", minValue) + " ~ " + string.Format(LocaleString.Find("Level.FormulaStatus.ValuePercent"), maxValue) + LocaleString.Find("Level.FormulaStatus.Inc"))
                                     : (GetFormulaValueName(i_eValue) + " " + string.Format("{0:0.##}", maxValue) + " ~ " + string.Format(LocaleString.Find("Level.FormulaStatus.ValuePercent"), minValue) + LocaleString.Find("Level.FormulaStatus.Dec"));
                break;

            case eValue.critical_add:
            case eValue.typeskillcast_add:
            case eValue.firetypeskillblock_add:
            case eValue.icetypeskillblock_add:
            case eValue.electrictypeskillblock_add:
            case eValue.earthtypeskillblock_add:
            case eValue.alltypeskillblock_add:
            case eValue.comboattackblock_rate:
                minValue = Mathf.Abs(i_fMinValue);
                maxValue = Mathf.Abs(i_fMaxValue);
                // Values already in percent are printed unscaled, with the same end swap for
                // negative ranges.
                text = i_fMinValue >= 0 ? (GetFormulaValueName(i_eValue) + " " + string.Format("{0:0.##}", minValue) + " ~ " + string.Format(LocaleString.Find("Level.FormulaStatus.ValuePercent"), maxValue) + LocaleString.Find("Level.FormulaStatus.Inc"))
                                     : (GetFormulaValueName(i_eValue) + " " + string.Format("{0:0.##}", maxValue) + " ~ " + string.Format(LocaleString.Find("Level.FormulaStatus.ValuePercent"), minValue) + LocaleString.Find("Level.FormulaStatus.Dec"));
                break;

            case eValue.friendtime:
                minValue = Mathf.Abs(i_fMinValue);
                maxValue = Mathf.Abs(i_fMaxValue);
                // Friend time prints both ends as whole seconds, swapping them for negative
                // ranges.
                text = i_fMinValue >= 0 ? (GetFormulaValueName(i_eValue) + " " + (int)minValue + " ~ " + string.Format(LocaleString.Find("Level.FormulaStatus.ValueSec"), ((int)maxValue)) + " " + LocaleString.Find("Level.FormulaStatus.Inc"))
                                     : (GetFormulaValueName(i_eValue) + " " + (int)maxValue + " ~ " + string.Format(LocaleString.Find("Level.FormulaStatus.ValueSec"), ((int)minValue)) + " " + LocaleString.Find("Level.FormulaStatus.Dec"));
                break;

            case eValue.healing_power_rate:
                minValue = (float)System.Math.Round((System.Math.Abs(i_fMinValue) * 100f), 1);
                maxValue = (float)System.Math.Round((System.Math.Abs(i_fMaxValue) * 100f), 1);
                text = i_fMinValue >= 0 ? (GetFormulaValueName(i_eValue) + " " + string.Format("{0:0.##}", maxValue) + " ~ " + string.Format(LocaleString.Find("Level.FormulaStatus.ValuePercent"), minValue) + " " + LocaleString.Find("Level.FormulaStatus.Inc"))
                                     : (GetFormulaValueName(i_eValue) + " " + string.Format("{0:0.##}", minValue) + " ~ " + string.Format(LocaleString.Find("Level.FormulaStatus.ValuePercent"), maxValue) + " " + LocaleString.Find("Level.FormulaStatus.Dec"));
                break;

            case eValue.bossdamage_add:
                minValue = Mathf.Abs(i_fMinValue * 100);
                // The added value prints as the label formatted with the minimum, then "~" and the
                // maximum; the activation chance uses only the minimum rate.
                text = GetFormulaValueName(i_eValue, iTypeAddMinValue) + " ~ " + iTypeAddMaxValue + "\n" + "- " + LocaleString.Find("Level.FormulaStatus.ActivateRate") + " " + string.Format(LocaleString.Find("Level.FormulaStatus.ValuePercent"), minValue);
                break;

            case eValue.mp:
                minValue = Mathf.Abs(i_fMinValue);
                maxValue = Mathf.Abs(i_fMaxValue);
                // MP prints both magnitudes truncated, in the order given.
                text = LocaleString.Find("Level.FormulaStatus.Mp") + " " + (int)minValue + " ~ " + (int)maxValue;
                break;

            default:
                // The fallback uses the same marker prefix as GetSkillEffectDesc, so the two
                // methods' fallbacks cannot be told apart from the text alone.
                return "GetSkillEffectDesc - " + i_eValue;
        }
        return text;
    }
    public static string GetFormulaValue(eValue i_eValue, float i_fValue)
    {
        float value = 0f;
        string text = string.Empty;
        // Formats only the number for a stat, with no label or increase word, and in most cases
        // keeps the sign.
        switch (i_eValue)
        {
            case eValue.hp:
            case eValue.maxhp_add:
            case eValue.attackpower:
            case eValue.attackpower_add:
            case eValue.allpower_add:
            case eValue.magicpower:
            case eValue.magicpower_add:
            case eValue.hp_attackdefensivepower:
            case eValue.attackdefensivepower:
            case eValue.attackdefensivepower_add:
            case eValue.hp_magicdefensivepower:
            case eValue.magicdefensivepower:
            case eValue.magicdefensivepower_add:
            case eValue.alldefensivepower_add:
                // Flat stats are truncated to whole numbers, so 45.9 formats as 45.
                text = string.Format(LocaleString.Find("Level.FormulaStatus.Value"), ((int)i_fValue));
                break;

            case eValue.movespeed:
            case eValue.movespeed_add:
                // Move speed keeps its fractional part.
                text = string.Format(LocaleString.Find("Level.FormulaStatus.Value"), (float)i_fValue);
                break;

            case eValue.critical_add:
            case eValue.typeskillcast_add:
            case eValue.firetypeskillblock_add:
            case eValue.icetypeskillblock_add:
            case eValue.electrictypeskillblock_add:
            case eValue.earthtypeskillblock_add:
            case eValue.alltypeskillblock_add:
            case eValue.comboattackblock_rate:
                // Values already in percent are formatted unscaled.
                text = string.Format(LocaleString.Find("Level.FormulaStatus.ValuePercent"), i_fValue);
                break;
            case eValue.maxhp_rate:
            case eValue.attackpower_rate:
            case eValue.allpower_rate:
            case eValue.magicpower_rate:
            case eValue.attackdefensivepower_rate:
            case eValue.magicdefensivepower_rate:
            case eValue.alldefensivepower_rate:
            case eValue.movespeed_rate:
            case eValue.attackspeed_rate:
            case eValue.hprecoveryperdamage_rate:
            case eValue.damagereflection_rate:
            case eValue.reflectiondamagedecrease_rate:
            case eValue.criticalamprate_add:
            case eValue.fireresistrate_add:
            case eValue.iceresistrate_add:
            case eValue.electricresistrate_add:
            case eValue.earthresistrate_add:
            case eValue.allresistrate_add:
            case eValue.expbonus_rate:
            case eValue.goldbonus_rate:
            case eValue.mprecovery_rate:
            case eValue.honorbonus_rate:
            case eValue.skilldamagedown_rate:
            case eValue.bossdamageadd_defensivepower_rate:
                // Fractions are scaled to percent and keep their sign, so attackpower_rate -0.2
                // formats as -20.
                text = string.Format(LocaleString.Find("Level.FormulaStatus.ValuePercent"), (float)(i_fValue * 100));
                break;
            case eValue.skillcooltime_rate:
            case eValue.bossdamage_add:
                // Cooldown and boss damage drop the sign after scaling, so -0.15 formats as 15.
                text = string.Format(LocaleString.Find("Level.FormulaStatus.ValuePercent"), (float)(Mathf.Abs(i_fValue * 100)));
                break;

            case eValue.healing_power_rate:
                // Healing power rounds the magnitude to one decimal; both branches produce the
                // same text.
                value = (float)System.Math.Round((System.Math.Abs(i_fValue) * 100f), 1);
                text = i_fValue >= 0 ? string.Format(LocaleString.Find("Level.FormulaStatus.ValuePercent"), value)
                                     : string.Format(LocaleString.Find("Level.FormulaStatus.ValuePercent"), value);
                break;

            default:
                return "GetFormulaValue - " + i_eValue;
        }
        return text;
    }

    //---------------------------------------------------------
    //-- 주사용 함수
    //---------------------------------------------------------    
    public virtual void CreateSpawnSkillEffect(List<int> i_spawnSkillList)
    {
        // 스킬 정보 
        if (null != i_spawnSkillList)
        {
            // Every effect of every action in each listed skill is applied to this avatar, with
            // the avatar as its own caster and a dead-skill index of 0; a null list skips straight
            // to the hero's own spawn skill.
            for (int i = 0; i < i_spawnSkillList.Count; i++)
            {
                // An index that yields no record data leaves recordSkillInfo null, and that skill
                // is skipped.
                Hero_Skill_Info heroSkillInfo = new Hero_Skill_Info(i_spawnSkillList[i]);

                if (null != heroSkillInfo.recordSkillInfo)
                {
                    for (int j = 0; j < heroSkillInfo.recordSkillInfo.ActionList.Length; j++)
                    {
                        Action_Info actionInfo = heroSkillInfo.recordSkillInfo.ActionList[j];
                        for (int z = 0; z < actionInfo.EffectList.Length; z++)
                        {
                            Effect_Info effectInfo = actionInfo.EffectList[z];
                            // CreateFormula_Effect can refuse an effect (dead target, ignored
                            // group, super armor, failed roll), and its result is not checked
                            // here, so some effects may be absent afterwards.
                            CreateFormula_Effect(effectInfo, 0, avatar);
                        }
                    }
                }
            }
        }

        // 용병 생성시 동행 스킬
        if (null != currentStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo)
        {
            // Only the current hero's spawn skill is applied; the spawn skills of other heroes are
            // not read here.
            if (null != currentStatus.playHeroInfo.recordHeroInfo.HeroSpawnSkill.recordSkillInfo)
            {
                for (int j = 0; j < currentStatus.playHeroInfo.recordHeroInfo.HeroSpawnSkill.recordSkillInfo.ActionList.Length; j++)
                {
                    Action_Info actionInfo = currentStatus.playHeroInfo.recordHeroInfo.HeroSpawnSkill.recordSkillInfo.ActionList[j];
                    for (int z = 0; z < actionInfo.EffectList.Length; z++)
                    {
                        Effect_Info effectInfo = actionInfo.EffectList[z];
                        CreateFormula_Effect(effectInfo, 0, avatar);
                    }
                }
            }
        }

        // Every status is refreshed afterwards, so each hero's values reflect the effects just
        // added.
        Dictionary<Play_Hero_Info, Formula_Status>.Enumerator heroStatus = m_dictionaryStatus.GetEnumerator();
        while (heroStatus.MoveNext())
        {
            heroStatus.Current.Value.Refresh();
        }
    }
    public Formula_Status GetHeroStatus(Play_Hero_Info i_playHeroInfo)
    {
        // Returns null for a hero not in this formula; a null key makes ContainsKey throw
        // ArgumentNullException.
        if (false == m_dictionaryStatus.ContainsKey(i_playHeroInfo)) return null;

        return m_dictionaryStatus[i_playHeroInfo];
    }
    public Formula_Status GetAliveHero()
    {
        // Returns the first living status in the dictionary's enumeration order, which Dictionary
        // does not guarantee to be insertion order; returns null when every hero is dead or there
        // are none.
        Dictionary<Play_Hero_Info, Formula_Status>.Enumerator iter = m_dictionaryStatus.GetEnumerator();

        while (iter.MoveNext())
        {                        
            KeyValuePair<Play_Hero_Info, Formula_Status> heor = iter.Current;

            if (false == heor.Value.isAlive) continue;

            return iter.Current.Value;
        }

        return null;
    }    
    public void ChangeStatus(Play_Hero_Info i_playHeroInfo)
    {
        // An unknown hero is ignored, and the current status stays as it was.
        if (false == m_dictionaryStatus.ContainsKey(i_playHeroInfo)) return;

        currentStatus = m_dictionaryStatus[i_playHeroInfo];

        // The new status is refreshed at once; gold, honor, experience bonuses and isDead read it
        // from the next call on.
        currentStatus.Refresh();
    }

    public virtual void OnMetamorphosisHero(Formula_Status targetFormulaStatus, Record_Hero_Info info)
    {
        // 영웅의 Hp 비율
        float tagetHpRate = targetFormulaStatus.hpRate;

        // The HP fraction is captured before the record changes, because Refresh recalculates
        // maxHp. With a fraction of 0.5 and a new maxHp of 1201, HP becomes 600 after truncation.
        targetFormulaStatus.playHeroInfo.recordHeroInfo = info;
        targetFormulaStatus.Refresh();
        // 새로고침, 갱신
        targetFormulaStatus.Refresh_Skill_N_Maintain_SkillCoolTime();
        // 그 비율 대입
        targetFormulaStatus.hp = (int)(targetFormulaStatus.maxHp * tagetHpRate);
    }

    /// <summary>
    /// Empty in the base class; derived formulas can override it.
    /// </summary>
    public virtual void ReleaseFormula()
    {
    }
    public void AddKillCount(int i_iTakeExp)
    {
        // Each kill extends the streak: the counter rises, the kill's experience adds to killExp,
        // the idle timer restarts, and the best streak is raised if it was passed.
        killCount++;
        killExp += i_iTakeExp;
        m_noKillTime.Value = 0f;
        maxKillCount = Mathf.Max(maxKillCount, killCount);
    }
    void UpdateKillCount()
    {
        // Called once per Update while the current hero is alive; with no kills it returns at
        // once, so the idle timer only runs during a streak.
        if (0 == killCount) return;

        // The streak ends once the time since the last kill reaches m_clearKillTime.
        if (m_noKillTime >= m_clearKillTime)
        {
            // Only the player avatar, with at least 5 kills, earns the streak bonus; every other
            // streak simply resets.
            if (true == AvatarManager.instance.IsPlayer(avatar) && 5 <= killCount)
            {
                // The bonus is a random 10 to 12 percent of the streak's experience, truncated, so
                // killExp 500 with a roll of 0.11 gives 55.
                int i_iExp = (int)(killExp * UnityEngine.Random.Range(0.1f, 0.12f));
                if (0 < i_iExp)
                {                    
                    // With expBonus 0.2 this gives 55 + 11 = 66, which goes into
                    // totalBonusExpByKill and the on-screen notice, while AddExp receives the raw
                    // 55 and applies expBonus itself.
                    int iExp = i_iExp + (int)(i_iExp * currentStatus.expBonus);
                    totalBonusExpByKill += iExp;
                    AddExp(i_iExp);
                    SceneState_Level.instance.mainPanel.levelNoticePanel.noticeMassacre.NoticeMassacre(killCount, iExp);                        
                }
            }
            
            // The reset happens whether or not a bonus was paid.
            killCount = 0;
            killExp = 0;
            m_noKillTime.Value = 0f;
        }
        else
        {
            // Time.deltaTime is the last frame's duration in seconds, so the timer counts real
            // play time.
            m_noKillTime.Value += Time.deltaTime;
        }
    }

    public static bool pauseFormula
    {
        get
        {
            // 히어로 생성 전에는 체크 안함
            if (null == Level.instance) return false;

            // True at level end, at level pause, or while AvatarManager is paused; Update then
            // skips this formula entirely, including effects and timers.
            if (Level.instance.state == Level.eState.EndLevel || Level.instance.state == Level.eState.PauseLevel || AvatarManager.instance.pause) return true;

            return false;
        }
    }


    public static bool CheckDice100(float percent)
    {
        // UnityEngine.Random.Range with floats can return either end, so a percent of 100 or more
        // always passes, a negative percent never does, and 30 passes about 30 percent of the
        // time.
        return percent >= UnityEngine.Random.Range(0f, 100f);
    }

    /// <summary>
    /// This is the dead-skill index passed to OnDead when death is processed without a specific
    /// skill, from Update and OnDamage. Because it is public and static, other code can change it
    /// for every formula at once.
    /// </summary>
    public static int DefaultDamageDeadSkillIndex = 400000001;
    public virtual void Update()
    {
        if (pauseFormula) return;        

        // While dead, effects, streaks and statuses are not ticked at all.
        if (true == isDead)
        {
            // 혹식 연산 메소드안에서 Dead()처리를 안했으면 여기서 처리 해주기
            if (false == isFirstDeadProcess) OnDead(DefaultDamageDeadSkillIndex, avatar);                            
        }
        else
        {
            // Count is re-read on each pass, so an effect appended during this loop is also ticked
            // in this frame.
            for (int i = 0; i < m_listFormulaEffect.Count; ++i)
            {
                m_listFormulaEffect[i].Update();                
            }

            // Completed effects are removed back to front, so each removal leaves the indices
            // still to visit unchanged.
            for (int i = m_listFormulaEffect.Count - 1; i >= 0; i--)
            {
                if (true == m_listFormulaEffect[i].isComplete)
                {                   
                    DestroyFormula_Effect(m_listFormulaEffect[i]);
                }
            }

            // Each frame runs effects first, then the kill streak, then every hero status.
            UpdateKillCount();

            Dictionary<Play_Hero_Info, Formula_Status>.Enumerator iter = m_dictionaryStatus.GetEnumerator();
            while (iter.MoveNext())
            {
                iter.Current.Value.Update();                
            }
        }
    }
    //---------------------------------------------------------
    //-- Formula_Status, Formula_Effect 정보를 얻을때 사용
    //---------------------------------------------------------    
    public virtual Formula_Effect FindFormula_Effect(int i_iIndex)
    {
        // Returns the first effect whose data Index equals i_iIndex. Effects with Index 0 never
        // match, so a lookup for 0 always returns null; CreateFormula_Effect only looks up nonzero
        // indices.
        Formula_Effect formulaEffect = null;

        for (int i = 0; i < m_listFormulaEffect.Count; ++i)
        {
            formulaEffect = m_listFormulaEffect[i];

            if (0 == formulaEffect.effectInfo.Index) continue;
            if (i_iIndex != formulaEffect.effectInfo.Index) continue;

            return formulaEffect;
        }

        return null;
    }
    //---------------------------------------------------------
    //-- 효과 처리용
    //---------------------------------------------------------
    public virtual bool IsIgnoreGroupIndex(int i_iGroupIndex)
    {
        // Group 0 means no group and is never ignored.
        if (0 == i_iGroupIndex) return false;

        for (int i = 0; i < m_listFormulaEffect.Count; ++i)
        {
            // Only IgnoreByGroupIndex effects are considered; the first match also shows its HUD
            // text, so every call that returns true puts text on screen.
            if (!(m_listFormulaEffect[i] is Formula_Effect_IgnoreByGroupIndex)) continue;
            if (i_iGroupIndex != ((Formula_Effect_IgnoreByGroupIndex)m_listFormulaEffect[i]).ignoreGroupIndex) continue;

            // 생성될 HUD를 보여주게 따로 작업
            m_listFormulaEffect[i].Create_UI_HUD_Text();

            return true;
        }

        return false;
    }
    public virtual bool IsImmune(Effect_Info i_effectInfo)
    {
        // Buffs are never blocked. A harmful effect is blocked when any Immune effect covers its
        // DestValueName, and the first such effect found shows its HUD text.
        if (true == i_effectInfo.IsBuff) return false;

        for (int i = 0; i < m_listFormulaEffect.Count; ++i)
        {
            if (!(m_listFormulaEffect[i] is Formula_Effect_Immune)) continue;
            if (false == ((Formula_Effect_Immune)m_listFormulaEffect[i]).IsImmune(i_effectInfo.DestValueName)) continue;

            // 생성될 HUD를 보여주게 따로 작업
            ((Formula_Effect_Immune)m_listFormulaEffect[i]).Create_UI_HUD_Text();
            
            return true;
        }

        return false;
    }

    public virtual bool IsSuperArmor(int i_iHitSkillIndex)
    {
        // True when any super-armor effect covers the hitting skill index; unlike the two checks
        // above, it shows no text.
        for (int i = 0; i < m_listFormulaEffect.Count; ++i)
        {
            if (!(m_listFormulaEffect[i] is Formula_Effect_SuperArmor)) continue;
            if (false == ((Formula_Effect_SuperArmor)m_listFormulaEffect[i]).IsSuperArmor(i_iHitSkillIndex)) continue;

            return true;
        }
        return false;
    }

    public virtual bool IsSuperArmorImmume(Effect_Info i_effectInfo)
    {
        // Same scan, tested against the incoming effect data instead; CreateFormula_Effect rejects
        // any effect for which this returns true.
        for (int i = 0; i < m_listFormulaEffect.Count; ++i)
        {
            if (!(m_listFormulaEffect[i] is Formula_Effect_SuperArmor)) continue;
            if (false == ((Formula_Effect_SuperArmor)m_listFormulaEffect[i]).IsSuperArmorImmume(i_effectInfo)) continue;

            return true;
        }

        return false;
    }

    public virtual bool CreateFormula_Effect(Effect_Info i_effectinfo, int i_iDeadSkillIndex, Avatar i_avatarCaster)
    {
        // Entry point for every incoming effect. Checks run in a fixed order: dead target, null
        // data, ignored group, then super-armor immunity, and any of them returns false before
        // camera or effect work. After that, the type decides whether to reuse an effect with the
        // same nonzero Index or build a new one. True means the effect was applied or an existing
        // one handled it.
        if (true == isDead) return false;

        if (null == i_effectinfo) return false;
        
        if (true == IsIgnoreGroupIndex(i_effectinfo.GroupIndex)) return false;

        if (true == IsSuperArmorImmume(i_effectinfo)) return false;

        {
            // When the player is the caster, the camera gets a push along the direction from the
            // caster to this avatar.
            if (AvatarManager.instance.IsPlayer(i_avatarCaster))
            {
                SceneState_Level.instance.mainCameraController.AddActionForce(avatar.gameObject.transform.position - i_avatarCaster.transform.position);
            }
        }

        Formula_Effect formulaEffect = null;
        bool bFirstCreate = true;
        switch (i_effectinfo.Type)
        {
            case Effect_Info.eType.active:
                // An active effect whose Index is already present is neither restarted nor
                // stacked, yet the call still reports true.
                if (0 != i_effectinfo.Index)
                {
                    Formula_Effect findFormulaEffect = FindFormula_Effect(i_effectinfo.Index);
                    if (null != findFormulaEffect)
                    {
                        // 스킬 인덱스로 식별하는 경우 중복 체크는 하지 않도록 처리
                        return true;                                                
                    }
                }
                formulaEffect = new Formula_Effect_Active(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, bFirstCreate);
                
                break;

            case Effect_Info.eType.dot:                
                // Failure roll: a Random.Range(0.1f, 100f) value below FailPercentage rejects the
                // effect, so 25 fails about a quarter of the time; values at or below
                // Utils.Epsilon skip the roll.
                if (i_effectinfo.FailPercentage > Utils.Epsilon && Random.Range(0.1f, 100f) < i_effectinfo.FailPercentage)
                {
                    return false;
                }
                else
                {
                    if (0 != i_effectinfo.Index)
                    {
                        Formula_Effect findFormulaEffect = FindFormula_Effect(i_effectinfo.Index);
                        if (null != findFormulaEffect)
                        {
                            // A repeated DoT restarts the existing one, with the first-create flag
                            // still true, instead of adding a second.
                            findFormulaEffect.OnRestartEffect(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, bFirstCreate);
                            return true;
                        }
                    }
                }
                formulaEffect = new Formula_Effect_Dot(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, bFirstCreate);
                break;

            case Effect_Info.eType.passive:
                if (i_effectinfo.FailPercentage > Utils.Epsilon && Random.Range(0.1f, 100f) < i_effectinfo.FailPercentage)
                {
                    return false;
                }
                else
                {
                    if (0 != i_effectinfo.Index)
                    {
                        Formula_Effect findFormulaEffect = FindFormula_Effect(i_effectinfo.Index);
                        if (null != findFormulaEffect)
                        {
                            // A repeated passive restarts with the first-create flag set to false,
                            // unlike DoT and stun.
                            bFirstCreate = false;
                            findFormulaEffect.OnRestartEffect(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, bFirstCreate);
                            return true;
                        }
                    }
                }
                formulaEffect = new Formula_Effect_Passive(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, bFirstCreate);
                break;

            case Effect_Info.eType.stun:                
                if (i_effectinfo.FailPercentage > Utils.Epsilon && Random.Range(0.1f, 100f) < i_effectinfo.FailPercentage)
                {
                    return false;
                }
                else
                {
                    if (0 != i_effectinfo.Index)
                    {
                        Formula_Effect findFormulaEffect = FindFormula_Effect(i_effectinfo.Index);
                        if (null != findFormulaEffect)
                        {
                            // A repeated stun restarts the existing one with the first-create flag
                            // true, as DoT does.
                            findFormulaEffect.OnRestartEffect(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, bFirstCreate);
                            return true;                            
                        }
                    }
                }
                formulaEffect = new Formula_Effect_Stun(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, bFirstCreate);
                break;

            case Effect_Info.eType.removebygroupindex:
                // Group removals never merge with an existing effect; each call builds a new one.
                formulaEffect = new Formula_Effect_RemoveByGroupIndex(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, bFirstCreate);
                break;

            case Effect_Info.eType.ignorebygroupindex:
                if (0 != i_effectinfo.Index)
                {
                    Formula_Effect findFormulaEffect = FindFormula_Effect(i_effectinfo.Index);
                    if (null != findFormulaEffect)
                    {
                        // A repeated ignore-by-group effect restarts, with no failure roll.
                        findFormulaEffect.OnRestartEffect(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, bFirstCreate);
                        return true;
                    }
                }
                formulaEffect = new Formula_Effect_IgnoreByGroupIndex(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, bFirstCreate);
                break;

            case Effect_Info.eType.skillcooltimeadd:
                // Cooldown additions are always built fresh, even when the same Index is already
                // active.
                formulaEffect = new Formula_Effect_SkillCoolTimeAdd(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, bFirstCreate);
                break;

            case Effect_Info.eType.allimmune:
            case Effect_Info.eType.physicalimmune:
            case Effect_Info.eType.magicalimmune:
            case Effect_Info.eType.physicalmagicalimmune:
                
                // For the player, each immunity effect adds one to the immunity count of the
                // current hero of the avatar's formula in EndLevel_Info, before the effect is
                // built.
                if(AvatarManager.instance.IsPlayer(avatar))
                    ++EndLevel_Info.GetAdditionalHeroOptionValue(avatar.formula.currentStatus.playHeroInfo.char_no).accImmuneCount.Value;

                // Immunity is the only effect whose constructor also receives the effect type.
                formulaEffect = new Formula_Effect_Immune(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, bFirstCreate, i_effectinfo.Type);
                break;

            case Effect_Info.eType.silence:
                if(i_effectinfo.FailPercentage > Utils.Epsilon && Random.Range(0.1f, 100f) < i_effectinfo.FailPercentage)
                {
                    return false;
                }
                else
                {
                    if(0 != i_effectinfo.Index)
                    {
                        Formula_Effect findFormulaEffect = FindFormula_Effect(i_effectinfo.Index);
                        if (null != findFormulaEffect)
                        {
                            // A repeated silence restarts with the first-create flag set to false,
                            // as passive does.
                            bFirstCreate = false;
                            findFormulaEffect.OnRestartEffect(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, bFirstCreate);
                            return true;
                        }
                    }
                }
                formulaEffect = new Formula_Effect_Silence(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, bFirstCreate);
                break;

            case Effect_Info.eType.metamorphosis:
                if (i_effectinfo.FailPercentage > Utils.Epsilon && Random.Range(0.1f, 100f) < i_effectinfo.FailPercentage)
                {
                    return false;
                }
                else
                {
                    if (0 != i_effectinfo.Index)
                    {
                        Formula_Effect findFormulaEffect = FindFormula_Effect(i_effectinfo.Index);
                        if (null != findFormulaEffect)
                        {
                            Formula_Effect_Metamorphosis formulaEffect_Metamorphosis 
                                = findFormulaEffect as Formula_Effect_Metamorphosis;

                            
                            // The target hero index is SrcValue_Min_Rate rounded, so 11.6 and 12.4
                            // both mean 12; a match restarts the existing transformation.
                            if (Mathf.RoundToInt(i_effectinfo.SrcValue_Min_Rate) == formulaEffect_Metamorphosis.toHeroIndex)
                            {
                                // 추후 들어오는 경우 스킬 지속시간에 특전 적용된 값으로 보정
                                // 기존 이펙트와 같은 히어로라면 refresh
                                findFormulaEffect.OnRestartEffect(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, false);

                                return true;
                            }
                            else
                            {
                                // 같은 이펙트가 들어왔지만 들어온 변신체가 다르다면 destroy
                                DestroyFormula_Effect(findFormulaEffect, true);
                            }
                        }
                    }
                }

                // When the target hero differs, the old transformation was removed above without
                // its end callback before this one is built; new transformations always pass false
                // as the first-create flag.
                formulaEffect = new Formula_Effect_Metamorphosis(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, false);
                break;

            case Effect_Info.eType.superarmor:
                if (0 != i_effectinfo.Index)
                {
                    Formula_Effect findFormulaEffect = FindFormula_Effect(i_effectinfo.Index);
                    if (null != findFormulaEffect)
                    {
                        // A repeated super armor restarts the existing effect with the
                        // first-create flag true.
                        findFormulaEffect.OnRestartEffect(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, bFirstCreate);
                        return true;
                    }
                }
                formulaEffect = new Formula_Effect_SuperArmor(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, bFirstCreate);
                break;

            default:
                // Types without a case are rejected.
                return false;
        }

        if (null == formulaEffect) return false;

        // OnStartEffect runs before the effect joins the list, so lookups made during it do not
        // see the new effect.
        formulaEffect.OnStartEffect();

        m_listFormulaEffect.Add(formulaEffect);
        return true;
    }
    public void DestroyFormula_Effect(Formula_Effect i_formulaEffect, bool dontCallEndEffect = false)
    {
        // Removes one effect and calls OnEndEffect first unless dontCallEndEffect is true;
        // CreateFormula_Effect passes true when a transformation is replaced.
        if (null == i_formulaEffect) return;

        if(!dontCallEndEffect)
            i_formulaEffect.OnEndEffect();

        m_listFormulaEffect.Remove(i_formulaEffect);

        // The avatar's tint is changed only when the removed effect had a nonzero Color and that
        // color is the one currently shown.
        if (0 != i_formulaEffect.effectInfo.Color)
        {
            if (avatar.shaderColorPropertyEffect.color == i_formulaEffect.effectInfo.effectColor)
            {
                for (int i = 0; i < m_listFormulaEffect.Count; ++i)
                {
                    Formula_Effect formulaEffect = m_listFormulaEffect[i];
                    if (0 != formulaEffect.effectInfo.Color)
                    {
                        avatar.shaderColorPropertyEffect.SetColor(formulaEffect.effectInfo.effectColor);
                    }
                }

                avatar.shaderColorPropertyEffect.SetColor(Color.black);
            }
        }
    }
    public void DestroyFormula_EffectByGroupIndex(int i_iGroupIndex)
    {
        // Group 0 removes nothing.
        if (0 == i_iGroupIndex) return;

        // Walks back to front so that each removal does not skip the next effect.
        for (int i = m_listFormulaEffect.Count - 1; i >= 0; --i)
        {
            if (i_iGroupIndex != m_listFormulaEffect[i].effectInfo.GroupIndex) continue;

            DestroyFormula_Effect(m_listFormulaEffect[i]);
        }
    }
    public void DestroyFormula_EffectAll()
    {
        // Ends every effect through DestroyFormula_Effect, back to front; Clear then empties
        // whatever is left.
        for (int i = m_listFormulaEffect.Count - 1; i >= 0; --i) DestroyFormula_Effect(m_listFormulaEffect[i]);
        m_listFormulaEffect.Clear();        
    }
    //---------------------------------------------------------
    //-- 경험치, 골드 등 연산할때 사용
    //---------------------------------------------------------
    protected virtual void Calcualte_MaxMp()
    {
        // Only player avatars get a level-based cap of 100 plus 2 per level, so level 30 gives
        // 160; others keep MAX_MP unless a derived class overrides this. MP itself is not refilled
        // here.
        if (AvatarManager.instance.IsPlayer(avatar))
        {
            maxMp = 100 + Player_Info.instance.Lv * 2;
        }
    }
    public virtual void AddExp(int i_iAddExp)
    {
        // totalTakeExp grows by the amount with the current hero's expBonus applied, while every
        // hero's own exp grows by the raw amount: 100 with expBonus 0.15 adds 115 to the total and
        // 100 to each status.
        totalTakeExp += i_iAddExp + (int)(i_iAddExp * currentStatus.expBonus);

        Dictionary<Play_Hero_Info, Formula_Status>.Enumerator iter = m_dictionaryStatus.GetEnumerator();
        while (iter.MoveNext()) iter.Current.Value.exp += i_iAddExp;
    }
    //---------------------------------------------------------
    //-- 입력에 처리를 받고 연산
    //---------------------------------------------------------
    public virtual void OnComboAttack()
    {

    }

    public virtual void OnHeal(Avatar i_avatarCaster, float i_fHeal)
    {
        // Heals every hero, not only the current one, by the truncated amount and shows "+amount"
        // for each; 37.8 heals 37.
        Dictionary<Play_Hero_Info, Formula_Status>.Enumerator iter = m_dictionaryStatus.GetEnumerator();
        while (iter.MoveNext())
        {
            KeyValuePair<Play_Hero_Info, Formula_Status> formulaStatus = iter.Current;
            formulaStatus.Value.hp += (int)i_fHeal;
            SceneState_Level.instance.mainPanel.playerPanel.OnSkillEffectText(iter.Current.Value, "+" + ((int)i_fHeal).ToString());
        }
    }

    //---------------------------------------------------------
    //-- 효과 이용한 연산
    //---------------------------------------------------------
    public virtual void OnSkillEffect(Avatar i_avatarCaster, Formula_Effect i_formulaEffect)
    {
        // 유저 아바타가 아니면 연출은 하진 않는다.
        if (false == AvatarManager.instance.IsPlayer(avatar)) return;

        // 유저 아바타 버프 스킬일시 이펙트 재생
        if (false == i_formulaEffect.effectInfo.IsBuff) return;

        // One panel call is made per hero status.
        Dictionary<Play_Hero_Info, Formula_Status>.Enumerator iter = m_dictionaryStatus.GetEnumerator();
        while (iter.MoveNext()) SceneState_Level.instance.mainPanel.playerPanel.OnSkillEffect(iter.Current.Value);
    }
    /// <summary>
    /// Uses the same player and buff filter and the same panel calls as the overload above, but
    /// takes the effect data directly.
    /// </summary>
    public virtual void OnSkillEffect(Avatar caster, Effect_Info effectInfo)
    {
        // 유저 아바타가 아니면 연출은 하진 않는다.
        if (false == AvatarManager.instance.IsPlayer(avatar)) return;

        // 유저 아바타 버프 스킬일시 이펙트 재생
        if (false == effectInfo.IsBuff) return;

        Dictionary<Play_Hero_Info, Formula_Status>.Enumerator iter = m_dictionaryStatus.GetEnumerator();
        while (iter.MoveNext()) SceneState_Level.instance.mainPanel.playerPanel.OnSkillEffect(iter.Current.Value);
    }
    public virtual void RemoveAllDebuff()
    {
        // 예외처리..
        if (null == m_listFormulaEffect || 0 == m_listFormulaEffect.Count) return;

        // Harmful effects are ended and removed back to front while buffs stay. This bypasses
        // DestroyFormula_Effect, so the tint is reset to black once at the end rather than per
        // effect.
        for (int i = m_listFormulaEffect.Count - 1; i >= 0; --i)
        {
            if (true == m_listFormulaEffect[i].effectInfo.IsBuff) continue;

            m_listFormulaEffect[i].OnEndEffect();
            m_listFormulaEffect.RemoveAt(i);
        }

        avatar.shaderColorPropertyEffect.SetColor(Color.black);
    }

    /// <summary>
    /// Virtual hook for changing a status's HP by a delta; the base class adds it directly.
    /// </summary>
    public virtual void OnHPUpdateTheStatus(Formula_Status formulaStatus, int value)
    {
        formulaStatus.hp += value;
    }

    /// <summary>
    /// Virtual hook for setting a status's HP to an absolute value.
    /// </summary>
    public virtual void OnHPSetTheStatus(Formula_Status formulaStatus, int value)
    {
        formulaStatus.hp = value;
    }

    public virtual void OnDamage(Avatar i_avatarCaster, float i_fDamage, bool i_Critical, int formulaValue = 0)
    {
        // Handles being hit by another avatar; damage from the avatar itself is ignored. Damage
        // arrives as a negative number, which is why the MP and reflection math below negates it
        // or compares it with -1.
        if (avatar == i_avatarCaster)
            return;

        // If the current hero's HP is already at or below zero, death is processed now with the
        // default index; OnDead's flag keeps this to once, and processing continues afterwards.
        if (avatar.formula.currentStatus.hp <= 0)
        {
            OnDead(DefaultDamageDeadSkillIndex, i_avatarCaster);
        }

        if (AvatarManager.instance.IsPlayer(avatar))
        {
            avatar.avatarController.OnDamage(i_avatarCaster);
            SceneState_Level.instance.mainPanel.playerPanel.CheckAndTryTagHero();
        }

        // 데미지 받으면 MP 회복
        {            
            // With -200 damage, a rate of 0.05 and mpRecovery 1, recovery is 10 MP, capped per hit
            // at MaxMpRecoveryPerOnce.
            float recoveryMp = i_fDamage * currentStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo.MpRecoveryRateFromDamage * -1 * currentStatus.mpRecovery;
            mp += Mathf.Min(recoveryMp, currentStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo.MaxMpRecoveryPerOnce);


        }

        float reflectionDamage = i_fDamage * currentStatus.damageReflection;
        // Reflection is negative like the damage, and anything above -1 is too small and stops
        // here: -200 with damageReflection 0.1 gives -20 and is reflected, while 0.004 gives -0.8
        // and is not.
        if (reflectionDamage > -1f) return;

        // The reflection is built as an active effect with Index 0 on the attacker's formula, with
        // this avatar as caster, so it never merges with an existing effect.
        Effect_Info reflectionDamageEffectInfo = new Effect_Info();
        reflectionDamageEffectInfo.Type = Effect_Info.eType.active;
        reflectionDamageEffectInfo.SrcFormula = Effect_Info.eFormula.caster;
        reflectionDamageEffectInfo.SrcValueName = Formula.eValue.srcvalue;
        reflectionDamageEffectInfo.SrcValue = reflectionDamage; // 데미지 반사
        reflectionDamageEffectInfo.SrcValue_Max_Rate = 1f;
        reflectionDamageEffectInfo.SrcValue_Min_Rate = 1f;
        reflectionDamageEffectInfo.DestFormula = Effect_Info.eFormula.target;
        reflectionDamageEffectInfo.DestValueName = Formula.eValue.hp_damagereflection;

        i_avatarCaster.formula.CreateFormula_Effect(reflectionDamageEffectInfo, 0, avatar);
    }

    public virtual void OnHitAvatar(Avatar i_avatarHit, float i_fDamage)
    {
        // 자기 자신은 제외
        if (i_avatarHit == avatar) return;

        // 히트시 MP 회복
        {            
            // Uses the same MP rule as OnDamage, but with the per-hit rate.
            float recoveryMp = i_fDamage * currentStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo.MpRecoveryRatePerDamage * -1 * currentStatus.mpRecovery;
            mp += Mathf.Min(recoveryMp, currentStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo.MaxMpRecoveryPerOnce);
        }

        // Life steal comes out positive here: -300 damage with hpRecoveryPerDamage 0.05 gives 15,
        // and below 1 no effect is made.
        float HpRecoveryPerDamage = i_fDamage * currentStatus.hpRecoveryPerDamage * -1;
        if (HpRecoveryPerDamage < 1f) return;

        Effect_Info hpRecoveryPerDamageEffectInfo = new Effect_Info();
        hpRecoveryPerDamageEffectInfo.Type = Effect_Info.eType.active;
        hpRecoveryPerDamageEffectInfo.SrcFormula = Effect_Info.eFormula.caster;
        hpRecoveryPerDamageEffectInfo.SrcValueName = Formula.eValue.srcvalue;
        hpRecoveryPerDamageEffectInfo.SrcValue = HpRecoveryPerDamage;
        hpRecoveryPerDamageEffectInfo.SrcValue_Max_Rate = 1f;
        hpRecoveryPerDamageEffectInfo.SrcValue_Min_Rate = 1f;
        hpRecoveryPerDamageEffectInfo.DestFormula = Effect_Info.eFormula.target;
        hpRecoveryPerDamageEffectInfo.DestValueName = Formula.eValue.hp_recoveryPerDamage;

        // Applied to this formula with the hit avatar as caster, so it passes the same dead and
        // group checks, and the camera push fires if the hit avatar is the player.
        CreateFormula_Effect(hpRecoveryPerDamageEffectInfo, 0, i_avatarHit);
    }

    public virtual void OnLevelUp(Formula_Status i_formulaStatus)
    {
        // Every level-up vibrates; the current hero also gets a level-up effect object under the
        // avatar, while any other hero gets a panel notice instead.
        VibrateFacade.VibrateNotify(0.5f);

        if (i_formulaStatus == currentStatus)
        {
            ResourceManager.instance.CreateObject<GameObject>("Fx._Prefabs/Fx/Human_Common/LevelUp_Fx01", avatar.transform, Vector3.zero);
        }
        else
        {
            SceneState_Level.instance.mainPanel.playerPanel.OnLevelUp(i_formulaStatus);
        }

    }

    /// <summary>
    /// Revives every status, then removes debuffs, then refills MP; buffs stay.
    /// </summary>
    public virtual void Resurrection()
    {
        // 모든 히어로 부활
        {
            Dictionary<Play_Hero_Info, Formula_Status>.Enumerator iter = m_dictionaryStatus.GetEnumerator();
            while (iter.MoveNext()) iter.Current.Value.Resurrection();
        }

        RemoveAllDebuff();
        HealMpMax();
    }
    public virtual void HealHpMax()
    {
        // 모든 히어로 hp 100% 회복
        {
            Dictionary<Play_Hero_Info, Formula_Status>.Enumerator iter = m_dictionaryStatus.GetEnumerator();
            while (iter.MoveNext())
            {
                KeyValuePair<Play_Hero_Info, Formula_Status> formulaStatus = iter.Current;
                // Sets each hero's HP to that hero's own maxHp.
                formulaStatus.Value.hp = iter.Current.Value.maxHp;
            }
        }
    }
    public virtual void HealMpMax()
    {
        // MP 100% 회복
        mp = maxMp;
    }
    public virtual void OnDead(int i_iDeadSkillIndex, Avatar i_avatarCaster)
    {
        // Runs only once; the flag is set after avatar.Dead and the cleanup below.
        if (true == isFirstDeadProcess) return;

        avatar.Dead(i_iDeadSkillIndex, i_avatarCaster);

        // Enemies lose all effects on death, each one ended first; other avatars keep theirs.
        if (true == AvatarManager.instance.IsEnemy(avatar))
        {
            DestroyFormula_EffectAll();
        }

        isFirstDeadProcess = true;
    }

    public int GetAddUserExp(int i_exp)
    {
        // Uses the same bonus formula as AddExp but changes nothing: 200 with expBonus 0.25 gives
        // 250.
        int iUserExp = i_exp + (int)(((float)i_exp) * this.currentStatus.expBonus);

        return iUserExp;
    }

    //---------------------------------------------------------
    //-- enum class
    //---------------------------------------------------------
    public enum eValue
    {
        /// <summary>
        /// Numbering starts at 1, so no member is 0 and default(eValue) matches none. Each later
        /// member takes the previous value plus one, so inserting a member renumbers every member
        /// after it.
        /// </summary>
        srcvalue = 1,

        hp,
        maxhp, maxhp_add, maxhp_rate,
        attackpower, attackpower_add, attackpower_rate,
        allpower_add, allpower_rate,
        magicpower, magicpower_add, magicpower_rate,
        hp_attackdefensivepower, attackdefensivepower, attackdefensivepower_add, attackdefensivepower_rate,
        hp_magicdefensivepower, magicdefensivepower, magicdefensivepower_add, magicdefensivepower_rate,
        alldefensivepower_add, alldefensivepower_rate,
        movespeed, movespeed_add, movespeed_rate,
        attackspeed_rate,
        hp_recoveryPerDamage, hprecoveryperdamage_rate,
        hp_damagereflection, damagereflection_rate,
        reflectiondamagedecrease_rate,
        critical_add,
        criticalamprate_add,
        skillcooltime_rate,
        typeskillcast_add,
        fireresistrate_add,
        iceresistrate_add,
        electricresistrate_add,
        earthresistrate_add,
        allresistrate_add,
        firetypeskillblock_add,
        icetypeskillblock_add,
        electrictypeskillblock_add,
        earthtypeskillblock_add,
        alltypeskillblock_add,
        expbonus,
        expbonus_rate,
        glodbonus,
        goldbonus_rate,
        friendtime,
        mprecovery_rate,
        honorbonus_rate,
        healing_power_rate,
        comboattackblock_rate,
        bossdamage_add,
        mp,
        skilldamagedown_rate,
        bossdamageadd_defensivepower_rate,
        /// <summary>
        /// Only GetSkillEffectHUD handles this member; the other formatters return their fallback
        /// marker for it.
        /// </summary>
        knockbackActionBlock
    }
}
