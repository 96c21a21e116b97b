/*
 * Turns an XML buffer of infinite-wave entries into records and inserts them into the target table
 * by Index. load keeps only root children named "InfiniteWaveInfo" that carry an Index attribute.
 * For each kept element, it first collects the "UnloadInfo" and "LoadInfo" children, then reads
 * the record's own attributes. The two lists are attached only when they are non-empty. As in the
 * other loaders, an exception is stored, logged and returned as false, and the stored exception
 * blocks every later load.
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
    internal class TableLoader_InfiniteWaveInfo : ILoader
    {
        TableBase targetTable;
        Exception exception;

        /// <summary>
        /// A null table is recorded as the stored exception instead of throwing, so LoadBuffer
        /// returns false.
        /// </summary>
        public TableLoader_InfiniteWaveInfo(TableBase i_targetTable)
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
                // External resolution is off, so parsing uses only the given bytes.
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
            
            XmlNode record = null;

            IEnumerator mIe = tempDataDoc.DocumentElement.ChildNodes.GetEnumerator();
            while (mIe.MoveNext())
            {
                record = (XmlNode)mIe.Current;

                // Equals with a literal is the same ordinal, case-sensitive comparison the other
                // loaders make with !=.
                if (record.Name.Equals("InfiniteWaveInfo") == false)
                    continue;

                // An element without an Index attribute is logged as a warning and skipped rather
                // than failing the whole load; only the attribute's presence is checked, not its
                // value.
                if(record.Attributes["Index"] == null)
                {
                    UnityEngine.Debug.LogWarning("Index is null : TableLoader_InfiniteWaveInfo");
                    continue;
                }

                // Both child lists are built from this element's direct children before the
                // record's attributes are read; the local name load is a different thing from the
                // method load.
                Record_InfiniteWave_info.Unload_Info[] unload = Parsing_Unload_Info(record);
                Record_InfiniteWave_info.Load_Info[] load = Parsing_Load_Info(record);

                Record_InfiniteWave_info holdingRecord = XMLTableLoader.ReadAttributeFromXmlNode<Record_InfiniteWave_info>(record);

                // Empty arrays are not assigned, so unloadHeros and loadHeros keep whatever value
                // the record had after attribute reading. For example, an element with two
                // LoadInfo children and no UnloadInfo gets a two-entry loadHeros and an unchanged
                // unloadHeros.
                if (unload.Length != 0)
                {
                    holdingRecord.unloadHeros = unload;
                }
                if (load.Length != 0)
                {
                    holdingRecord.loadHeros = load;
                }

                targetTable.Insert(holdingRecord.Index, holdingRecord);
            }
        }

        /// <summary>
        /// Collects the direct "UnloadInfo" children in document order, returning an empty array
        /// when there are none.
        /// </summary>
        Record_InfiniteWave_info.Unload_Info[] Parsing_Unload_Info(XmlNode i_rootNode)
        {
            List<Record_InfiniteWave_info.Unload_Info> container = new List<Record_InfiniteWave_info.Unload_Info>();

            XmlNode record = null;

            IEnumerator mIe = i_rootNode.ChildNodes.GetEnumerator();
            while (mIe.MoveNext())
            {
                record = (XmlNode)mIe.Current;

                if (record.Name.Equals("UnloadInfo") == false)
                    continue;

                Record_InfiniteWave_info.Unload_Info holdingRecord = XMLTableLoader.ReadAttributeFromXmlNode<Record_InfiniteWave_info.Unload_Info>(record);
                container.Add(holdingRecord);
            }

            return container.ToArray();
        }

        /// <summary>
        /// Collects the direct "LoadInfo" children in document order; the caller treats an empty
        /// result as "leave the field alone".
        /// </summary>
        Record_InfiniteWave_info.Load_Info[] Parsing_Load_Info(XmlNode i_rootNode)
        {
            List<Record_InfiniteWave_info.Load_Info> container = new List<Record_InfiniteWave_info.Load_Info>();

            XmlNode record = null;

            IEnumerator mIe = i_rootNode.ChildNodes.GetEnumerator();
            while (mIe.MoveNext())
            {
                record = (XmlNode)mIe.Current;

                if (record.Name.Equals("LoadInfo") == false)
                    continue;

                Record_InfiniteWave_info.Load_Info holdingRecord = XMLTableLoader.ReadAttributeFromXmlNode<Record_InfiniteWave_info.Load_Info>(record);
                container.Add(holdingRecord);
            }

            return container.ToArray();
        }
    }
}
