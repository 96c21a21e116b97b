using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;
using UnityEngine;

namespace GameKernel
{
    /// <summary>
    /// Every table of the game by name, with the loader that fills it. A table whose rows are all
    /// of one element kind can be read without a loader class (LoadSimpleXml and its string-key
    /// forms); those rows are keyed by their Index field.
    /// </summary>
    public static class GameDatabase
    {
        private static Dictionary<string, TableBase> s_tables = new Dictionary<string, TableBase>();
        private static Dictionary<string, ILoader> s_loaders = new Dictionary<string, ILoader>();

        /// <summary>
        /// A name already taken keeps its first table and gives false.
        /// </summary>
        public static bool RegisterTable(string name, TableBase table)
        {
            if (string.IsNullOrEmpty(name) || table == null || s_tables.ContainsKey(name))
                return false;
            s_tables.Add(name, table);
            return true;
        }

        public static bool RegisterLoader(string name, ILoader loader)
        {
            if (string.IsNullOrEmpty(name) || loader == null || s_loaders.ContainsKey(name))
                return false;
            s_loaders.Add(name, loader);
            return true;
        }

        /// <summary>
        /// Runs the loader registered under name over buffer. No loader, or a failed load, gives
        /// false; the loader keeps the error.
        /// </summary>
        public static bool ExecuteLoader(string name, byte[] buffer)
        {
            ILoader loader;
            if (!s_loaders.TryGetValue(name, out loader))
            {
                Debug.LogError("no loader for table " + name);
                return false;
            }
            return loader.LoadBuffer(buffer);
        }

        public static TableBase FindTable(string name)
        {
            TableBase table;
            s_tables.TryGetValue(name, out table);
            return table;
        }

        /// <summary>
        /// Row under key in the named table; null when the table or the row is missing.
        /// </summary>
        public static IRecord FindRecord(string tableName, object key)
        {
            TableBase table = FindTable(tableName);
            if (table == null)
                return null;
            return table.Find(key);
        }

        /// <summary>
        /// Reads every elementName child of the root as a row of recordType, keyed by its integer
        /// Index, into a new table that takes the place of any table of that name.
        /// </summary>
        public static bool LoadSimpleXml(string tableName, string elementName, Type recordType, byte[] buffer)
        {
            return LoadSimple(tableName, new IntTable(), elementName, recordType, buffer);
        }

        public static bool LoadSimpleXmlStringKeyTable(string tableName, string elementName, Type recordType, byte[] buffer)
        {
            return LoadSimple(tableName, new StringTable(), elementName, recordType, buffer);
        }

        /// <summary>
        /// Adds the rows to the table of that name when there is one, so several files fill one
        /// table; a key already present keeps its first row.
        /// </summary>
        public static bool AdditiveLoadSimpleXmlStringKeyTable(string tableName, string elementName, Type recordType, byte[] buffer)
        {
            TableBase table = FindTable(tableName);
            if (table == null)
                return LoadSimple(tableName, new StringTable(), elementName, recordType, buffer);
            return ReadRows(table, tableName, elementName, recordType, buffer);
        }

        private static bool LoadSimple(string tableName, TableBase table, string elementName, Type recordType, byte[] buffer)
        {
            if (!ReadRows(table, tableName, elementName, recordType, buffer))
                return false;
            s_tables[tableName] = table;
            return true;
        }

        private static bool ReadRows(TableBase table, string tableName, string elementName, Type recordType, byte[] buffer)
        {
            FieldInfo indexField = recordType.GetField("Index");
            if (indexField == null)
            {
                Debug.LogError(tableName + ": " + recordType.Name + " has no Index field");
                return false;
            }

            try
            {
                using (MemoryStream stream = new MemoryStream(buffer))
                using (XmlTextReader reader = new XmlTextReader(stream))
                {
                    reader.XmlResolver = null;
                    while (reader.Read())
                    {
                        if (reader.NodeType != XmlNodeType.Element || reader.Depth != 1 || reader.Name != elementName)
                            continue;

                        object record = XMLTypeSerializer.ReadAttribute(reader, recordType);
                        if (!table.Insert(indexField.GetValue(record), record))
                            Debug.LogWarning(tableName + ": row not added, index " + indexField.GetValue(record));
                    }
                }
            }
            catch (Exception e)
            {
                Debug.LogError(tableName + ": " + e);
                return false;
            }
            return true;
        }
    }
}
