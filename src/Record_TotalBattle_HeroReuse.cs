/*
 * Record with a gem count for each index.
 */
using GameKernel;

public class Record_TotalBattle_HeroReuse : Record
{
    public readonly SecureInt Index = 0;
    public readonly SecureInt GemCount = 0;
}
