/*
 * Turns an XML byte buffer into guild dungeon reward records and inserts each one into the target
 * table, keyed by the record's Index. LoadBuffer wraps the bytes in a reader. load walks the
 * root's direct "Mission" children, and Parse_RewardGroup and Parse_Reward read each mission's
 * "RewardGroup" children, and their "Reward" children, into nested arrays. The exception field
 * also acts as a failure latch: a null table or any thrown error sets it, and after that
 * LoadBuffer returns false without parsing.
 */
using System;
using System.IO;
using System.Xml;
using UnityEngine;
using System.Collections.Generic;

namespace GameKernel
{
    public class TableLoader_GuildDungeon : ILoader
    {
        private TableBase targetTable;
        /// <summary>
        /// The constructor also sets this when no table is given, so LastException can explain why
        /// LoadBuffer refused to run.
        /// </summary>
        private System.Exception exception;
        public TableLoader_GuildDungeon(TableBase i_targetTable)
        {
            this.targetTable = i_targetTable;
            if(this.targetTable == null)
            {
                this.exception = new System.Exception("table cannot be null");
            }
        }

        System.Exception ILoader.LastException
        {
            get { return this.exception; }
        }

        bool ILoader.LoadBuffer(byte[] buffer)
        {
            // Once any failure is recorded, every later call stops here, so one loader instance
            // cannot be retried after an error.
            if (this.exception != null) 
                return false;

            try
            {
                MemoryStream ms = new MemoryStream(buffer);
                XmlTextReader xmlReader = new XmlTextReader(ms);
                // With a null resolver, external entity and DTD references in the buffer are not
                // fetched while parsing.
                xmlReader.XmlResolver = null;
                this.load(xmlReader);
            }
            catch (System.Exception ex)
            {
                // Records inserted before the throw stay in the table, so a failed load can leave
                // it partly filled.
                this.exception = ex;
                Debug.LogError(this.exception.ToString());
                return false;
            }
            return true;
        }

        void load(XmlTextReader i_xmlReader)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(i_xmlReader);
            XmlNode node = null;
            foreach (XmlNode rootNode in xmlDoc.DocumentElement.ChildNodes)
            {
                node = rootNode;
                // The comparison is ordinal and case-sensitive. Other elements and comment nodes
                // at this level are skipped.
                if ("Mission" != node.Name) 
                    continue;

                Record_GuildDungeonReward_Info record = node.ReadAttributeFromXmlNode<Record_GuildDungeonReward_Info>();
                record.TowerRewardGroup = Parse_RewardGroup(node);
                this.targetTable.Insert(record.Index, record);
            }
        }

        TowerReward_Group[] Parse_RewardGroup(XmlNode i_rootNode)
        {
            XmlNode node = null;
            List<TowerReward_Group> rewardGroup = new List<TowerReward_Group>();
            foreach (XmlNode rootNode in i_rootNode.ChildNodes)
            {
                node = rootNode;
                if ("RewardGroup" != node.Name) 
                    continue;

                TowerReward_Group group = node.ReadAttributeFromXmlNode<TowerReward_Group>();
                group.TowerReward = Parse_Reward(node);
                rewardGroup.Add(group);
            }

            // A mission with no RewardGroup children gets an empty array, not null.
            return rewardGroup.ToArray();
        }
        Tower_Reward[] Parse_Reward(XmlNode i_rootNode)
        {
            XmlNode node = null;
            List<Tower_Reward> towerReward = new List<Tower_Reward>();
            foreach (XmlNode rootNode in i_rootNode.ChildNodes)
            {
                node = rootNode;
                if ("Reward" != node.Name) 
                    continue;

                Tower_Reward insert = node.ReadAttributeFromXmlNode<Tower_Reward>();
                towerReward.Add(insert);
            }

            // Rewards keep document order. For example, two Reward children followed by a
            // text-only child give an array of length 2.
            return towerReward.ToArray();
        }
    }
}
