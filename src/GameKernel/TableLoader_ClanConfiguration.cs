/*
 * Builds clan configuration records from an XML buffer, nesting four levels deep. LoadBuffer feeds
 * the bytes to load, which takes each root child named ClanInfo, reads its attributes and fills
 * its Grade array. Each Grade gets its Buff list and its RewardGroup list, and each RewardGroup
 * gets its Reward list. The helpers share one pattern: walk the children, skip names that don't
 * match, read attributes, descend, then return an array in document order. Unlike the other
 * loaders here, records are keyed by position rather than by a field.
 */
using System;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace GameKernel
{
    internal class TableLoader_ClanConfiguration : ILoader
    {
        private TableBase      targetTable;
        private Exception      exception;

        public TableLoader_ClanConfiguration(TableBase i_targetTable)
        {
            targetTable = i_targetTable;
            // A missing table is stored as the error, so LoadBuffer returns false at once instead
            // of throwing.
            if (targetTable == null) exception = new Exception("table cannot be null");
        }

        Exception ILoader.LastException { get { return exception; } }

        bool ILoader.LoadBuffer(byte[] buffer)
        {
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
                // The exception stays set for good, and any ClanInfo records inserted before it
                // remain in the table.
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
            // Keys start at 1 and count only ClanInfo elements, so with nodes ClanInfo, Other,
            // ClanInfo the two records get keys 1 and 2; a second successful LoadBuffer call
            // starts again at 1.
            int index = 1;
            XmlNode node = null;
            IEnumerator nodeEnum = doc.DocumentElement.ChildNodes.GetEnumerator();
            while (nodeEnum.MoveNext())
            {
                node = (XmlNode)nodeEnum.Current;
                if ("ClanInfo" != node.Name) continue;

                Record_ClanConfiguration temp = XMLTableLoader.ReadAttributeFromXmlNode<Record_ClanConfiguration>(node);
                temp.Grade = Parse_Clan_Grade(node);

                targetTable.Insert(index, temp);
                index = index + 1;
            }
        }
        /// <summary>
        /// Reads each Grade child of a ClanInfo element; Buff and RewardGroup entries are both
        /// looked up among that same Grade's children, so a Grade may hold both kinds mixed in any
        /// order.
        /// </summary>
        private Clan_Grade[] Parse_Clan_Grade(XmlNode i_rootNode)
        {
        	List<Clan_Grade> subList = new List<Clan_Grade>();

                XmlNode node = null;
                IEnumerator nodeEnum = i_rootNode.ChildNodes.GetEnumerator();
                while (nodeEnum.MoveNext())
                {
                    node = (XmlNode)nodeEnum.Current;
                    if ("Grade" != node.Name) continue;
                    Clan_Grade subTemp = XMLTableLoader.ReadAttributeFromXmlNode<Clan_Grade>(node);
                        subTemp.BuffList = Parse_Clan_Buff(node);
                        subTemp.RewardGroup = Parse_Clan_RewardGroup(node);
                    subList.Add(subTemp);
                }
                        return subList.ToArray();
	    }
        /// <summary>
        /// Returns an empty array when the Grade has no Buff children, never null.
        /// </summary>
        private Clan_Buff[] Parse_Clan_Buff(XmlNode i_rootNode)
        {
        	List<Clan_Buff> subList = new List<Clan_Buff>();

                XmlNode node = null;
                IEnumerator nodeEnum = i_rootNode.ChildNodes.GetEnumerator();
                while (nodeEnum.MoveNext())
                {
                    node = (XmlNode)nodeEnum.Current;
                    if ("Buff" != node.Name) continue;
                    Clan_Buff subTemp = XMLTableLoader.ReadAttributeFromXmlNode<Clan_Buff>(node);
                    subList.Add(subTemp);
                }
                        return subList.ToArray();
	    }
        /// <summary>
        /// Each RewardGroup carries its own Reward children, parsed one level further down by
        /// Parse_Clan_Reward.
        /// </summary>
        private Clan_RewardGroup[] Parse_Clan_RewardGroup(XmlNode i_rootNode)
        {
        	List<Clan_RewardGroup> subList = new List<Clan_RewardGroup>();

                XmlNode node = null;
                IEnumerator nodeEnum = i_rootNode.ChildNodes.GetEnumerator();
                while (nodeEnum.MoveNext())
                {
                    node = (XmlNode)nodeEnum.Current;
                    if ("RewardGroup" != node.Name) continue;
                    Clan_RewardGroup subTemp = XMLTableLoader.ReadAttributeFromXmlNode<Clan_RewardGroup>(node);
                        subTemp.Reward = Parse_Clan_Reward(node);
                    subList.Add(subTemp);
                }
                        return subList.ToArray();
	    }
        /// <summary>
        /// Leaf level: Reward elements have no nested lists, so only their attributes are read.
        /// </summary>
        private Clan_Reward[] Parse_Clan_Reward(XmlNode i_rootNode)
        {
        	List<Clan_Reward> subList = new List<Clan_Reward>();

                XmlNode node = null;
                IEnumerator nodeEnum = i_rootNode.ChildNodes.GetEnumerator();
                while (nodeEnum.MoveNext())
                {
                    node = (XmlNode)nodeEnum.Current;
                    if ("Reward" != node.Name) continue;
                    Clan_Reward subTemp = XMLTableLoader.ReadAttributeFromXmlNode<Clan_Reward>(node);
                    subList.Add(subTemp);
                }
                        return subList.ToArray();
	    }

    }
}
