/*
 * Fills a table with boss raid difficulty records parsed from an XML buffer. LoadBuffer wraps the
 * bytes in a reader and hands it to load. load keeps only root children named Difficulty, reads
 * each one's attributes into a record, attaches the reward entries nested under it and inserts the
 * record keyed by its Index. Any failure is stored and reported through LastException.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using UnityEngine;

namespace GameKernel
{
    internal class TableLoader_BossRaidDifficultyReward : ILoader
    {
        private TableBase      targetTable;
        private Exception    exception;

        public TableLoader_BossRaidDifficultyReward(TableBase i_targetTable)
        {
            targetTable = i_targetTable;
            // A null table is recorded as an error here rather than thrown, so every later
            // LoadBuffer call returns false before touching the buffer.
            if (targetTable == null) exception = new Exception("table cannot be null");
        }

        Exception ILoader.LastException { get { return exception; } }

        bool ILoader.LoadBuffer(byte[] buffer)
        {
            // The stored exception is never cleared, so after one failure this loader refuses all
            // further buffers.
            if (exception != null) return false;

            try
            {
                System.IO.MemoryStream mem = new System.IO.MemoryStream(buffer);
                XmlTextReader xmlReader = new XmlTextReader(mem);
                xmlReader.XmlResolver = null;
                load(xmlReader);
            }
            catch (Exception err)
            {
                // Records inserted before the failure stay in the table; only the rest of the
                // document is lost.
                exception = err;
                Debug.LogError(exception.ToString());
                return false;
            }

            return true;
        }

        private void load(XmlTextReader i_xmlReader)
        {
            var doc = new XmlDocument();
            doc.Load(i_xmlReader);

            foreach (XmlNode node in doc.DocumentElement.ChildNodes)
            {
                if ("Difficulty" != node.Name) continue;

                Record_BossRaidDifficultyReward temp = XMLTableLoader.ReadAttributeFromXmlNode<Record_BossRaidDifficultyReward>(node);
                temp.RewardInfo = Parse_RewardInfo_Item(node);

                targetTable.Insert(temp.Index, temp);
            }
        }

        /// <summary>
        /// Unlike the root loop, this takes every child node of the Difficulty element with no name
        /// check, so each child becomes one reward entry in document order; an element with no
        /// children yields an empty array.
        /// </summary>
        private Record_RewardInfo[] Parse_RewardInfo_Item(XmlNode i_rootNode)
        {
        	List<Record_RewardInfo> subList = new List<Record_RewardInfo>();
            foreach (XmlNode node in i_rootNode.ChildNodes)
            {
                Record_RewardInfo temp = XMLTableLoader.ReadAttributeFromXmlNode<Record_RewardInfo>(node);
             	subList.Add(temp);
            }
            return subList.ToArray();
        }

    }
}
