/*
 * Record row holding tip text keyed by Index, with an appearance weight defaulting to 100.
 */
using GameKernel;

public class Record_Tip : IRecord
{
    public readonly SecureInt Index = 0;
    public readonly SecureInt AppearWeight = 100;
    public readonly string Value = "";
}
