/*
 * Reads giant boss drop reward groups from an XML byte buffer into the target table, keyed by each
 * group's Index. LoadBuffer disposes its stream and reader through using blocks and sends failures
 * into m_Exception. _Load picks the root's direct "Reward" children, and _ParseItem collects each
 * group's "Item" children into an array. Once m_Exception is set, either by a null table in the
 * constructor or by any exception during loading, every later LoadBuffer call returns false
 * without reading.
 */
using System;
using System.IO;
using System.Xml;
using UnityEngine;
using System.Collections.Generic;

namespace GameKernel
{
    public class TableLoader_GuildGiantBossDropReward : ILoader
    {
        public TableBase m_TargetTable;
        /// <summary>
        /// This field is public, so other code can read or overwrite it. Any non-null value blocks
        /// all further loads.
        /// </summary>
        public System.Exception m_Exception;

        public TableLoader_GuildGiantBossDropReward(TableBase targetTable)
        {
            this.m_TargetTable = targetTable;
            if (this.m_TargetTable == null)
            {
                this.m_Exception = new System.Exception("TableLoader_GuildGiantBossDropReward() table cannot be null");
            }
        }

        System.Exception ILoader.LastException
        {
            get { return this.m_Exception; }
        }

        bool ILoader.LoadBuffer(byte[] buffer)
        {
            if (this.m_Exception != null)
            {
                return false;
            }

            try
            {
                // The using blocks dispose the reader and the stream even when _Load throws, and
                // they do so before the catch runs.
                using (MemoryStream stream = new MemoryStream(buffer))
                {
                    using (XmlTextReader xmlReader = new XmlTextReader(stream))
                    {
                        xmlReader.XmlResolver = null;
                        _Load(xmlReader);
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Groups inserted before the failure remain in the table.
                this.m_Exception = ex;
                Debug.LogError(this.m_Exception.ToString());
                return false;
            }
            return true;
        }

        void _Load(XmlTextReader reader)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(reader);
            XmlNode inRootNode = null;
            foreach (XmlNode xmlNode in xmlDoc.DocumentElement.ChildNodes)
            {
                inRootNode = xmlNode;
                if ("Reward" != inRootNode.Name)
                {
                    continue;
                }
                Record_GuildGiantBossDropRewardGroup record = inRootNode.ReadAttributeFromXmlNode<Record_GuildGiantBossDropRewardGroup>();
                // A group that the attribute reader returns as null is neither filled nor
                // inserted.
                if (record != null)
                {
                    record.RecordReward = _ParseItem(inRootNode);
                    m_TargetTable.Insert(record.Index, record);
                }
            }
        }

        GuildGiantBossDropReward[] _ParseItem(XmlNode rootNode)
        {
            XmlNode inRootNode = null;
            List<GuildGiantBossDropReward> itemList = new List<GuildGiantBossDropReward>();
            foreach (XmlNode xmlNode in rootNode.ChildNodes)
            {
                inRootNode = xmlNode;
                // Equals here is ordinal and case-sensitive, the same as the != name tests
                // elsewhere.
                if (!inRootNode.Name.Equals("Item"))
                {
                    continue;
                }
                GuildGiantBossDropReward record = inRootNode.ReadAttributeFromXmlNode<GuildGiantBossDropReward>();
                // Null item reads are dropped. For example, three Item children with one null give
                // an array of length 2.
                if (record == null)
                {
                    continue;
                }
                itemList.Add(record);
            }
            // A group with no Item children gets an empty array, not null.
            return itemList.ToArray();
        }

    }
}
