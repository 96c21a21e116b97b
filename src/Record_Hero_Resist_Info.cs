/*
 * Record row holding a resist pattern: a list of per-element entries, each with a resist rate, a
 * maximum resist rate and a type-skill block value.
 */
using GameKernel;

public class Resist_Info
{
    public readonly Hero_Formula_Info.eType Type = Hero_Formula_Info.eType.Ice;
    public readonly SecureFloat ResistRate = 1.0f;
    public readonly SecureFloat MaxResistRate = 0.8f;
    public readonly SecureFloat TypeSkillBlock = 0.0f;
}


public class Record_Hero_Resist_Info : IRecord
{
    public readonly SecureInt Index = 0;
    public Resist_Info[] ResistInfoList;
}
