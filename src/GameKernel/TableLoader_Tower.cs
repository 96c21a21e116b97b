/*
 * Parses a tower reward document into Record_TowerReward_Info rows keyed by Index, three levels
 * deep: each Mission element holds RewardGroup elements, which hold Reward elements. LoadBuffer
 * feeds the bytes to load, and Parse_FirstRewardGroup and Parse_FirstReward fill the nested arrays
 * from direct children. A thrown exception is kept as LastException and turns the load into false.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml;
using LitJson;
using System.IO;


using System.Linq;
using System.Xml.Xsl;
using System.Xml.XPath;

using UI;
using GameKernel;

namespace GameKernel
{
public class TableLoader_Tower : ILoader
{
    TableBase targetTable;
    Exception exception;

    public TableLoader_Tower(TableBase i_targetTable)
    {
        this.targetTable = i_targetTable;
        if (this.targetTable == null)
        {
            this.exception = new Exception("table cannot be null");
        }
    }

    Exception ILoader.LastException
    {
        get { return exception; }
    }

    bool ILoader.LoadBuffer(byte[] buffer)
    {
        // Stops before parsing when the constructor found a null target table, so load can use
        // targetTable without a check.
        if (this.exception != null)
        {
            return false;
        }
        try
        {
            MemoryStream ms = new MemoryStream(buffer);
            XmlTextReader reader = new XmlTextReader(ms);
            reader.XmlResolver = null;

            this.load(reader);
        }
        catch (Exception e)
        {
            this.exception = e;
            Debug.LogError(this.exception.ToString());
            return false;
        }
        return true;
    }


    private void load(XmlTextReader i_xmlReader)
    {
        XmlDocument doc = new XmlDocument();
        doc.Load(i_xmlReader);

        XmlNode node = null;
        foreach (XmlNode attrNode in doc.DocumentElement.ChildNodes)
        {
            node = attrNode;
            // Each Mission's attributes fill the record, its RewardGroup children fill
            // TowerRewardGroup, and the record is inserted under its Index; elements with other
            // names at this level are ignored.
            if ("Mission" == node.Name)
            {
                Record_TowerReward_Info record = XMLTableLoader.ReadAttributeFromXmlNode<Record_TowerReward_Info>(node);                
                record.TowerRewardGroup = this.Parse_FirstRewardGroup(node);
                
                this.targetTable.Insert(record.Index, record);
            }
        }
    }

    /// <summary>
    /// Returns an empty array when a Mission has no RewardGroup children; groups keep document
    /// order, and each gets its Reward children from Parse_FirstReward.
    /// </summary>
    private TowerReward_Group[] Parse_FirstRewardGroup(XmlNode i_rootNode)
    {
        List<TowerReward_Group> targetList = new List<TowerReward_Group>();
        
        XmlNode node = null;
        foreach (XmlNode attrNode in i_rootNode.ChildNodes)
        {
            node = attrNode;
            if ("RewardGroup" == node.Name)
            {
                TowerReward_Group towerReward = XMLTableLoader.ReadAttributeFromXmlNode<TowerReward_Group>(node);
                towerReward.TowerReward = this.Parse_FirstReward(node);

                targetList.Add(towerReward);
            }
        }

        return targetList.ToArray();
    }

    
    /// <summary>
    /// Only direct Reward children count; Reward elements nested deeper are not reached.
    /// </summary>
    private Tower_Reward[] Parse_FirstReward(XmlNode i_rootNode)
    {
        List<Tower_Reward> targetList = new List<Tower_Reward>();

        XmlNode node = null;
        foreach (XmlNode attrNode in i_rootNode.ChildNodes)
        {
            node = attrNode;
            if ("Reward" == node.Name)
            {
                Tower_Reward towerReward = XMLTableLoader.ReadAttributeFromXmlNode<Tower_Reward>(node);
                targetList.Add(towerReward);
            }
        }
        return targetList.ToArray();
    }
}
}
