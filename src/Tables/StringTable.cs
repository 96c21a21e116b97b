namespace GameKernel
{
    /// <summary>
    /// Table keyed by text (locale strings, console values, audio and fx names). Keys match
    /// exactly, case included.
    /// </summary>
    public class StringTable : TableBase
    {
        protected override bool TryGetKey(object key, out object tableKey)
        {
            tableKey = key as string;
            return tableKey != null;
        }
    }
}
