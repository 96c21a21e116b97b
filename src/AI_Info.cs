/*
 * Holds readonly AI tuning values for search range, timing, skill-cast chance and pattern choice,
 * each with a built-in default.
 */
using GameKernel;

public class AI_Info
{
    public readonly SecureFloat TargetSearchRadius = 1.0f;
    public readonly SecureFloat ComboAttackCoolTime = 1.0f;
    public readonly SecureFloat SkillCastCheckTime = 3.0f;
    public readonly SecureInt SkillCastPercent = 50;
    public readonly SecureInt AIPatternIndex = -1;
}
