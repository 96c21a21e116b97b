/*
 * Loads first-reward records from an XML buffer into a table. LoadBuffer turns the bytes into a
 * reader for load. load takes each root child named Mission, reads its attributes and fills its
 * RewardGroup array; each RewardGroup child in turn gets its Reward children. Records are inserted
 * keyed by Index, and any error is logged and stored for LastException.
 */
using System;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace GameKernel
{
    internal class TableLoader_FirstRewardInfo : ILoader
    {
        private TableBase      targetTable;
        private Exception      exception;

        public TableLoader_FirstRewardInfo(TableBase i_targetTable)
        {
            targetTable = i_targetTable;
            // Storing the error instead of throwing means a missing table surfaces only as a false
            // return from LoadBuffer.
            if (targetTable == null) exception = new Exception("table cannot be null");
        }

        Exception ILoader.LastException { get { return exception; } }

        bool ILoader.LoadBuffer(byte[] buffer)
        {
            // The stored exception is never cleared, so one failure blocks all later buffers.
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
                // Missions inserted before the failing node stay in the table.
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

            XmlNode node = null;
            IEnumerator nodeEnum = doc.DocumentElement.ChildNodes.GetEnumerator();
            while (nodeEnum.MoveNext())
            {
                node = (XmlNode)nodeEnum.Current;
                if ("Mission" != node.Name) continue;

                Record_FirstRewrad_Info temp = XMLTableLoader.ReadAttributeFromXmlNode<Record_FirstRewrad_Info>(node);
                // The whole group tree is built before Insert, so a mission enters the table with
                // its rewards already attached.
                temp.RewardGroup = Parse_FirstRewardGroup(node);

                targetTable.Insert(temp.Index, temp);
            }
        }
        /// <summary>
        /// Keeps only RewardGroup children of a Mission, in document order, and fills each one's
        /// FirstReward list from its own children.
        /// </summary>
        private First_Reward_Group[] Parse_FirstRewardGroup(XmlNode i_rootNode)
        {
        	List<First_Reward_Group> subList = new List<First_Reward_Group>();

                XmlNode node = null;
                IEnumerator nodeEnum = i_rootNode.ChildNodes.GetEnumerator();
                while (nodeEnum.MoveNext())
                {
                    node = (XmlNode)nodeEnum.Current;
                    if ("RewardGroup" != node.Name) continue;
                    First_Reward_Group subTemp = XMLTableLoader.ReadAttributeFromXmlNode<First_Reward_Group>(node);
                        subTemp.FirstReward = Parse_FirstReward(node);
                    subList.Add(subTemp);
                }
                        return subList.ToArray();
	    }
        /// <summary>
        /// Leaf level: Reward elements carry only attributes; a group with no Reward children gets
        /// an empty array.
        /// </summary>
        private First_Reward[] Parse_FirstReward(XmlNode i_rootNode)
        {
        	List<First_Reward> subList = new List<First_Reward>();

                XmlNode node = null;
                IEnumerator nodeEnum = i_rootNode.ChildNodes.GetEnumerator();
                while (nodeEnum.MoveNext())
                {
                    node = (XmlNode)nodeEnum.Current;
                    if ("Reward" != node.Name) continue;
                    First_Reward subTemp = XMLTableLoader.ReadAttributeFromXmlNode<First_Reward>(node);
                    subList.Add(subTemp);
                }
                        return subList.ToArray();
	    }

    }
}
