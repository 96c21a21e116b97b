using GameKernel;

/// <summary>
/// AI phase of a monster: the skills it casts in that phase, each with its weight.
/// </summary>
public class Record_AIPhase_Info : Record
{
    public readonly SecureInt Index = 0;

    public Record_AIPhase_Info.SkillCast[] SkillCastInfo;

    public class SkillCast
    {
        public readonly SecureInt SkillIndex = 0;

        public readonly SecureInt Weight = 0;
    }
}
