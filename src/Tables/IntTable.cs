using System;
using System.Globalization;

namespace GameKernel
{
    /// <summary>
    /// Table keyed by integer index. Any whole number kind works as a key (int, uint, long,
    /// SecureInt, an enum or a numeric string), so 3, 3u and a SecureInt holding 3 find one row.
    /// </summary>
    public class IntTable : TableBase
    {
        protected override bool TryGetKey(object key, out object tableKey)
        {
            tableKey = null;
            if (key == null)
                return false;

            if (key is SecureInt)
            {
                tableKey = (int)(SecureInt)key;
                return true;
            }

            try
            {
                if (key is Enum)
                    tableKey = Convert.ToInt32(key);
                else if (key is IConvertible)
                    tableKey = Convert.ToInt32(key, CultureInfo.InvariantCulture);
                else
                    return false;
            }
            catch (FormatException)
            {
                return false;
            }
            catch (OverflowException)
            {
                return false;
            }
            catch (InvalidCastException)
            {
                return false;
            }
            return true;
        }
    }
}
