/*
 * Reads lucky box definitions from an XML buffer and inserts one record per "LuckyBoxType" root
 * child into the target table, keyed by Index. Each record's LuckyBoxRewardInfo array is built
 * from that element's "LuckyBoxItem" children in document order. LoadBuffer parses with external
 * resolution disabled. It stores and logs any exception and returns false, and once an exception
 * is stored, every later call also returns false.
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
    class TableLoader_LuckyBoxRewardInfo : ILoader
    {
        TableBase targetTable;
        Exception exception;

        /// <summary>
        /// A null table becomes the stored exception, so LoadBuffer returns false without touching
        /// the buffer.
        /// </summary>
        public TableLoader_LuckyBoxRewardInfo(TableBase i_targetTable)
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
                // Setting the resolver to null prevents the reader from following external entity
                // or DTD references.
                xmlReader.XmlResolver = null;
                load(xmlReader);
            }
            catch (Exception e)
            {
                exception = e;
                UnityEngine.Debug.LogError(exception.ToString());
                // Records inserted before the failure are not removed.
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

                // Root
                if ("LuckyBoxType" != record.Name)
                    continue;

                Record_LuckyBoxType holdingRecord = XMLTableLoader.ReadAttributeFromXmlNode<Record_LuckyBoxType>(record);

                // The reward array is attached before insertion; a box with no items gets a
                // zero-length array, not null.
                holdingRecord.LuckyBoxRewardInfo = Parse_LuckyBoxRewardInfo(record);

                targetTable.Insert(holdingRecord.Index, holdingRecord);
            }
        }

        /// <summary>
        /// Keeps only direct "LuckyBoxItem" children, compared case-sensitively, in the order they
        /// appear.
        /// </summary>
        LuckyBoxRewardItem[] Parse_LuckyBoxRewardInfo(XmlNode i_rootNode)
        {
            List<LuckyBoxRewardItem> container = new List<LuckyBoxRewardItem>();

            XmlNode record = null;

            IEnumerator mIe = i_rootNode.ChildNodes.GetEnumerator();
            while (mIe.MoveNext())
            {
                record = (XmlNode)mIe.Current;

                if ("LuckyBoxItem" != record.Name)
                    continue;

                LuckyBoxRewardItem holdingRecord = XMLTableLoader.ReadAttributeFromXmlNode<LuckyBoxRewardItem>(record);
                container.Add(holdingRecord);
            }

            return container.ToArray();
        }
    }
}
