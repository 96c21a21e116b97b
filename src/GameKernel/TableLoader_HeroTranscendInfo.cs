/*
 * Parses hero transcendence data from an XML buffer and inserts one record per "TranscendenceInfo"
 * root child into the target table, keyed by Index. LoadBuffer checks for a stored earlier
 * failure, builds a reader that does not resolve external entities, and calls load. For each kept
 * element, Parse_HeroTranscendInfo collects the "Transcendence" children into the record's
 * TranscendInfoList. Any exception is stored and logged, and it makes this and every later
 * LoadBuffer call return false.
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
    internal class TableLoader_HeroTranscendInfo : ILoader
    {
        TableBase targetTable;
        Exception exception;

        /// <summary>
        /// A null table sets the stored exception at construction, so LoadBuffer returns false
        /// without parsing.
        /// </summary>
        public TableLoader_HeroTranscendInfo(TableBase i_targetTable)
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
                // A null resolver keeps the reader from loading external DTDs or entities named in
                // the buffer.
                xmlReader.XmlResolver = null;
                load(xmlReader);
            }
            catch (Exception e)
            {
                exception = e;
                UnityEngine.Debug.LogError(exception.ToString());
                // Nothing already inserted is rolled back, so the table may hold the records that
                // were read before the failure.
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

                // Matching is ordinal and case-sensitive, and only direct children of the root are
                // considered.
                if ("TranscendenceInfo" != record.Name)
                    continue;

                Record_Hero_Transcend_Info holdingRecord = XMLTableLoader.ReadAttributeFromXmlNode<Record_Hero_Transcend_Info>(record);

                // Assigned before insertion, so every inserted record carries the list, possibly
                // zero-length.
                holdingRecord.TranscendInfoList = Parse_HeroTranscendInfo(record);

                targetTable.Insert(holdingRecord.Index, holdingRecord);
            }
        }

        /// <summary>
        /// Gathers the direct "Transcendence" children in document order; other names and deeper
        /// elements are ignored.
        /// </summary>
        Hero_TranscendInfo[] Parse_HeroTranscendInfo(XmlNode i_rootNode)
        {
            List<Hero_TranscendInfo> container = new List<Hero_TranscendInfo>();

            XmlNode node = null;

            IEnumerator mIe = i_rootNode.ChildNodes.GetEnumerator();
            while (mIe.MoveNext())
            {
                node = (XmlNode)mIe.Current;

                if ("Transcendence" != node.Name)
                    continue;

                Hero_TranscendInfo holdingRecord = XMLTableLoader.ReadAttributeFromXmlNode<Hero_TranscendInfo>(node);
                container.Add(holdingRecord);
            }

            return container.ToArray();
        }
    }
}
