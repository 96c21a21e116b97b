/*
 * Record row holding one text value keyed by an integer Index.
 */
using GameKernel;

public class Record_Quote : IRecord
{
    public readonly SecureInt Index = 0;
    public readonly string Value = "";
}
