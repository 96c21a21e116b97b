/*
 * Loads hero resistance records from an XML buffer into the target table, keyed by Index. Each
 * "HeroResistInfo" element under the root becomes a record. Its "ResistInfo" children are placed
 * into a fixed four-slot array, where the position comes from each entry's Type value. Empty slots
 * are filled with default entries, so the array is always complete. Parsing errors are stored and
 * logged, and they make this and all later LoadBuffer calls return false.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Xml;
using UnityEngine;

namespace GameKernel
{
    class TableLoader_HeroResistInfo : ILoader
    {
        TableBase targetTable;
        Exception exception;

        /// <summary>
        /// A null table is stored as an error rather than thrown, so LoadBuffer fails cleanly
        /// later.
        /// </summary>
        public TableLoader_HeroResistInfo(TableBase i_targetTable)
        {
            targetTable = i_targetTable;
            if (targetTable == null)
            {
                exception = new Exception("table cannot be null");
            }
        }

        Exception ILoader.LastException
        {
            get { return exception; }
        }

        bool ILoader.LoadBuffer(byte[] buffer)
        {
            if (exception != null)
            {
                return false;
            }

            try
            {
                MemoryStream stream = new MemoryStream(buffer);
                XmlTextReader xmlReader = new XmlTextReader(stream);
                // External entity and DTD resolution is disabled, so the parse reads nothing
                // beyond the buffer.
                xmlReader.XmlResolver = null;
                load(xmlReader);
            }
            catch (Exception e)
            {
                exception = e;
                UnityEngine.Debug.LogError(exception.ToString());
                return false;
            }

            return true;
        }

        void load(XmlTextReader i_xmlReader)
        {
            XmlDocument tempDataDoc = new XmlDocument();
            tempDataDoc.Load(i_xmlReader);
            
            XmlNode node = null;
            IEnumerator enu = tempDataDoc.DocumentElement.ChildNodes.GetEnumerator();
            while (enu.MoveNext())
            {
                node = (XmlNode)enu.Current;

                // Root
                if ("HeroResistInfo" != node.Name)
                    continue;

                Record_Hero_Resist_Info holding = XMLTableLoader.ReadAttributeFromXmlNode<Record_Hero_Resist_Info>(node);

                // The array is attached before insertion, so each inserted record holds exactly
                // four entries.
                holding.ResistInfoList = Parse_ResistInfo(node);

                targetTable.Insert(holding.Index, holding);
            }
        }

        Resist_Info[] Parse_ResistInfo(XmlNode i_rootNode)
        {
            // The slot for each entry is its Type cast to int; a Type outside 0 to 3 throws, and
            // LoadBuffer catches that and returns false.
            Resist_Info[] resistInfoList = new Resist_Info[4];

            XmlNode node = null;
            IEnumerator mIe = i_rootNode.ChildNodes.GetEnumerator();
            while (mIe.MoveNext())
            {
                node = (XmlNode)mIe.Current;

                if ("ResistInfo" != node.Name)
                    continue;

                Resist_Info holding = XMLTableLoader.ReadAttributeFromXmlNode<Resist_Info>(node);

                // Entries are placed by Type, not by document order, and a later entry with the
                // same Type overwrites an earlier one.
                resistInfoList[(int)holding.Type] = holding;
            }

            // Missing types get a default Resist_Info, so callers can index all four slots without
            // null checks; for example, if only Types 0 and 2 appear, slots 1 and 3 get new
            // default instances.
            for (int i = 0; i < 4; ++i)
            {
                if (null == resistInfoList[i])
                {
                    resistInfoList[i] = new Resist_Info();
                }
            }

            return resistInfoList;
        }
    }
}
