/*
 * Reads tunable console values by key from the game database. Each lookup checks
 * Table_Console_Value first and falls back to Table_PreConsole_Value, so an entry in the first
 * table wins over one with the same key in the second. The numeric, string and existence queries
 * each repeat this two-table lookup.
 */
using GameKernel;

public class ConsoleValue : IRecord
{
    public readonly float Value;
    public readonly string Index = "no index";
    public readonly string StringValue = "no value";
    
    public static float Find(string key)
    {
        var v = (ConsoleValue)GameKernel.GameDatabase.FindRecord("Table_Console_Value", key);
        if (null == v)
        {
            v = (ConsoleValue)GameKernel.GameDatabase.FindRecord("Table_PreConsole_Value", key);
            if (null == v)
            {
                // A key found in neither table reads as 0, the same as a stored zero; call Has to
                // tell the two cases apart.
                return 0;
            }
        }
        return v.Value;
    }

    public static string Find_StringValue(string key)
    {
        var v = (ConsoleValue)GameKernel.GameDatabase.FindRecord("Table_Console_Value", key);
        if (null == v)
        {
            v = (ConsoleValue)GameKernel.GameDatabase.FindRecord("Table_PreConsole_Value", key);
            if (null == v)
            {
                // A miss returns a visible marker with the key appended, not null or an empty
                // string.
                return "(MISSING)" + key;
            }
        }
        return v.StringValue;
    }

    public static bool Has(string key)
    {
        var v = (ConsoleValue)GameKernel.GameDatabase.FindRecord("Table_Console_Value", key);
        if (null == v)
        {
            v = (ConsoleValue)GameKernel.GameDatabase.FindRecord("Table_PreConsole_Value", key);
        }
        return null != v;
    }
}
