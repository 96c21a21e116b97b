/*
 * Record row keyed by Index, holding a hero index, a level and a strengthen value.
 */
using GameKernel;

public class Record_Hero_Example : IRecord
{
    public readonly SecureInt Index = 0;
    public readonly SecureInt HeroIndex = 0;
    public readonly SecureInt Level = 0;
    public readonly SecureInt Strengthen = 0;
}
