using System.Collections.Generic;

namespace GameKernel
{
    /// <summary>
    /// Rows of one table, found by key and listed in the order they were inserted (file order).
    /// Subclasses say what a key is.
    /// </summary>
    public abstract class TableBase
    {
        private Dictionary<object, IRecord> m_records = new Dictionary<object, IRecord>();
        private List<IRecord> m_values = new List<IRecord>();

        public List<IRecord> Values
        {
            get { return m_values; }
        }

        /// <summary>
        /// Turns a caller's key into the table's own key type; false when it cannot be one.
        /// </summary>
        protected abstract bool TryGetKey(object key, out object tableKey);

        /// <summary>
        /// Adds a row. A row that is no IRecord, a key of the wrong kind or a key already present
        /// is refused, and the first row under a key stays.
        /// </summary>
        public bool Insert(object key, object data)
        {
            IRecord record = data as IRecord;
            object tableKey;
            if (record == null || !TryGetKey(key, out tableKey))
                return false;

            if (m_records.ContainsKey(tableKey))
                return false;

            m_records.Add(tableKey, record);
            m_values.Add(record);
            return true;
        }

        /// <summary>
        /// Returns the row under key, or null when there is none or the key is of the wrong kind.
        /// </summary>
        public IRecord Find(object key)
        {
            object tableKey;
            if (!TryGetKey(key, out tableKey))
                return null;

            IRecord record;
            m_records.TryGetValue(tableKey, out record);
            return record;
        }
    }
}
