using GameKernel;
using UnityEngine;

/// <summary>
/// One skill: its cost, cool time, texts and the tree of actions it runs.
/// </summary>
public class Record_Skill_Info : Record
{
    public readonly SecureInt Index = 0;

    public readonly string NameKey = string.Empty;

    public readonly string DescriptionKey = string.Empty;

    public readonly string SpriteName = string.Empty;

    public readonly SecureFloat CoolTime = 0f;

    public readonly SecureFloat RequireMp = 0f;

    public readonly bool isHealSkill = false;

    public Action_Info[] ActionList;

    public string Name
    {
        get { return LocaleString.Find(this.NameKey); }
    }

    public string Description
    {
        get { return LocaleString.Find(this.DescriptionKey); }
    }

    /// <summary>
    /// The description with the skill rate put in its {0} place.
    /// </summary>
    public string GetDescription(float i_fSkillRate)
    {
        return string.Format(this.Description, i_fSkillRate);
    }

    /// <summary>
    /// True when an effect anywhere in the skill's action tree removes the effects of the given
    /// group.
    /// </summary>
    public bool IsRemoveSkillEffect(int i_iEffectGroupIndex)
    {
        return HasRemoveEffect(this.ActionList, i_iEffectGroupIndex);
    }

    private static bool HasRemoveEffect(Action_Info[] i_actionList, int i_iEffectGroupIndex)
    {
        if (i_actionList == null)
            return false;

        foreach (Action_Info action in i_actionList)
        {
            if (action.EffectList != null)
            {
                foreach (Effect_Info effect in action.EffectList)
                {
                    if (effect.Type == Effect_Info.eType.removebygroupindex && i_iEffectGroupIndex == (int)effect.GroupIndex)
                        return true;
                }
            }

            if (HasRemoveEffect(action.ActionList, i_iEffectGroupIndex))
                return true;

            if (action.RemoteList != null)
            {
                foreach (Remote_Info remote in action.RemoteList)
                {
                    if (HasRemoveEffect(remote.ActionList, i_iEffectGroupIndex))
                        return true;
                }
            }
        }
        return false;
    }
}

/// <summary>
/// One step of a skill: the animation, the move, how targets are chosen and the effects and
/// remotes (projectiles) it applies. Actions nest.
/// </summary>
public class Action_Info
{
    public enum eGroup
    {
        none,
        self,
        party,
        enemy
    }

    public enum eLookAt
    {
        none,
        caster,
        nearest,
        comboattacktarget,
        invtouchposition
    }

    public enum eDirection
    {
        forward,
        backward,
        leftward,
        rightward
    }

    public enum eSelectType
    {
        none,
        sphere,
        sector
    }

    public enum eSort
    {
        nearest,
        farthest,
        random
    }

    public readonly string AnimationName = string.Empty;

    public readonly string FxName = string.Empty;

    public readonly SecureFloat ExitTime = 0f;

    public readonly Action_Info.eLookAt LookAt = Action_Info.eLookAt.none;

    public readonly Action_Info.eLookAt ActivateLookAt = Action_Info.eLookAt.none;

    public readonly Action_Info.eDirection MoveDirection = Action_Info.eDirection.forward;

    public readonly SecureFloat MoveTime = 0f;

    public readonly SecureFloat MoveLength = 0f;

    public readonly SecureFloat MoveFactor = 0f;

    public readonly bool MovePassUnit = false;

    public readonly bool ImmediatelyStartMove = false;

    public readonly Action_Info.eGroup TargetSelectGroup = Action_Info.eGroup.none;

    public readonly Action_Info.eSelectType TargetSelectType = Action_Info.eSelectType.none;

    public readonly Action_Info.eSort TargetSelectSort = Action_Info.eSort.nearest;

    public readonly SecureFloat TargetSelectRadius = 0f;

    public readonly SecureFloat TargetSelectAngle = 0f;

    public readonly SecureInt TargetSelectCount = 0;

    public readonly string HitSkillType = string.Empty;

    public readonly SecureInt HitSkillIndex = 0;

    public readonly SecureInt DeadSkillIndex = 0;

    public readonly bool IsHitLevelObject = false;

    public Effect_Info[] EffectList;

    public Remote_Info[] RemoteList;

    public Action_Info[] ActionList;
}

/// <summary>
/// One effect a skill applies: a value taken from the caster or target (Src) and put into a
/// value of the caster or target (Dest), at once (active) or over a life time (buffs, dots,
/// immunities, stun ...). Fixed effects the code builds itself use the same class, so its fields
/// can be set.
/// </summary>
public class Effect_Info
{
    public enum eType
    {
        active,
        passive,
        dot,
        stun,
        silence,
        superarmor,
        physicalimmune,
        magicalimmune,
        physicalmagicalimmune,
        allimmune,
        removebygroupindex,
        ignorebygroupindex,
        skillcooltimeadd,
        metamorphosis
    }

    public enum eFormula
    {
        caster,
        target
    }

    public enum eColor
    {
        none,
        model
    }

    /// <summary>
    /// Sync IDs of the effects the code builds itself (TableLoading registers them, FormulaManager
    /// and NetPlayerFormula create them by these numbers). They sit at the top of the int range,
    /// far above the IDs counted up from 1 for table effects.
    /// </summary>
    public enum eNetworkSyncValue
    {
        knockbackActionBlock = 2147483587,
        bossdamage_add = 2147483591,
        comboattackblock_rate = 2147483592,
        hp_damagereflection = 2147483617,
        REGENERATION_FIGHTER = 2147483618,
        hp_recovery = 2147483619
    }

    public SecureInt Index = 0;

    public Effect_Info.eType Type = Effect_Info.eType.active;

    public Effect_Info.eFormula SrcFormula = Effect_Info.eFormula.caster;

    public Formula.eValue SrcValueName;

    public SecureFloat SrcValue = 0f;

    public float SrcValue_Max_Rate = 1f;

    public float SrcValue_Min_Rate = 1f;

    public Effect_Info.eFormula DestFormula = Effect_Info.eFormula.target;

    public Formula.eValue DestValueName;

    public SecureFloat LifeTime = 0f;

    public SecureFloat FailPercentage = 0f;

    public SecureInt GroupIndex = 0;

    public bool IsBuff = false;

    public bool ShowHUD = true;

    public string FxName = string.Empty;

    public string LoopFxName = string.Empty;

    /// <summary>
    /// Icon shown over the hero while the effect lasts.
    /// </summary>
    public string SpriteName = string.Empty;

    public string desc = string.Empty;

    public Effect_Info.eColor Color = Effect_Info.eColor.none;

    public float ColorR = 1f;

    public float ColorG = 1f;

    public float ColorB = 1f;

    /// <summary>
    /// Set when the effect comes from a skill attack rather than a plain hit.
    /// </summary>
    public bool isSkillAtack = false;

    /// <summary>
    /// ID both peers use to name this effect; set when the effect is registered.
    /// </summary>
    public SecureInt NetworkSyncID = 0;

    public SecureInt SrcValueInt
    {
        get { return (int)(float)this.SrcValue; }
    }

    /// <summary>
    /// Tint put on the model while the effect lasts (Color = model).
    /// </summary>
    public UnityEngine.Color effectColor
    {
        get { return new UnityEngine.Color(this.ColorR, this.ColorG, this.ColorB); }
    }
}

/// <summary>
/// A remote (projectile or spawned object) an action fires; it runs its own actions.
/// </summary>
public class Remote_Info
{
    public readonly string PrefabName = string.Empty;

    public readonly SecureInt AttackSocketIndex = 0;

    public readonly bool RelayRemote = false;

    public readonly bool IgnoreActivateEvent = false;

    public Action_Info[] ActionList;
}

/// <summary>
/// Skill facts shared by the battle code.
/// </summary>
public class Skill_Info
{
    /// <summary>
    /// Sync IDs of the stone heal effects, beside the fixed IDs of Effect_Info.eNetworkSyncValue.
    /// </summary>
    public static class NetworkSyncId
    {
        public const int Heal_Protection_Stone = 2147483588;
        public const int Heal_Passive_Stone = 2147483589;
    }
}
