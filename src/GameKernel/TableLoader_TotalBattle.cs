/*
 * Parses a battle table document into Record_TotalBattle rows keyed by their Index; each row
 * carries its stages, and each stage carries its rewards. LoadBuffer wraps the bytes in a reader
 * and calls _Load, which walks the LevelGroup elements and hands each one to _ParseStageInfo,
 * which in turn calls _ParseRewardInfo for every Stage element. Any exception stops the load, is
 * stored as LastException and makes LoadBuffer return false.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml;
using LitJson;
using System.IO;
using UI;
using GameKernel;

namespace GameKernel
{
public class TableLoader_TotalBattle : ILoader
{
    #region Member

    private TableBase _targetTable;
    private Exception _exception;

    #endregion // Member

    #region Method

    public TableLoader_TotalBattle(TableBase targetTable)
    {
        _targetTable = targetTable;
        if (_targetTable == null)
        {
            _exception = new Exception("TableLoader_TotalBattle() table cannot be null");
        }
    }

    Exception ILoader.LastException
    {
        get { return _exception; }
    }

    bool ILoader.LoadBuffer(byte[] buffer)
    {
        // A null target table was recorded by the constructor, so _Load is never reached with a
        // null table.
        if (_exception != null)
        {
            return false;
        }
        try
        {
            MemoryStream ms = new MemoryStream(buffer);
            XmlTextReader reader = new XmlTextReader(ms);
            reader.XmlResolver = null;

            _Load(reader);
        }
        catch (Exception e)
        {
            _exception = e;
            Debug.LogError(_exception.ToString());
            return false;
        }
        return true;
    }

    private void _Load(XmlTextReader reader)
    {
        XmlDocument doc = new XmlDocument();
        doc.Load(reader);

        XmlNode node = null;

        // Only direct children of the root named LevelGroup become rows; other elements at this
        // level are ignored.
        foreach (XmlNode it in doc.DocumentElement.ChildNodes)
        {
            node = it;
            if ("LevelGroup" == node.Name)
            {
                // 레코드 파싱
                Record_TotalBattle record = XMLTableLoader.ReadAttributeFromXmlNode<Record_TotalBattle>(node);
                if (record != null)
                {
                    // Stage parsing needs record.Index, so it runs after the attributes are read:
                    // a LevelGroup with Index 5 and two Stage children gives two stage objects
                    // whose GroupIndex is 5.
                    record.stageInfo = _ParseStageInfo(node, record.Index);
                    _targetTable.Insert(record.Index, record);
                }
            }
        }
    }

    private TotalBattle_StageInfo[] _ParseStageInfo(XmlNode rootNode, int groupIndex)
    {
        List<TotalBattle_StageInfo> stageInfos = new List<TotalBattle_StageInfo>();
        XmlNode node = null;

        foreach (XmlNode it in rootNode.ChildNodes)
        {
            node = it;
            if ("Stage" == node.Name)
            {
                TotalBattle_StageInfo stageInfo = XMLTableLoader.ReadAttributeFromXmlNode<TotalBattle_StageInfo>(node);
                if (stageInfo != null)
                {
                    stageInfo.Rewards = _ParseRewardInfo(node);
                    stageInfo.GroupIndex = groupIndex;
                    stageInfos.Add(stageInfo);
                }
            }
        }

        // Returns an empty array, not null, when the group has no Stage children; stages keep
        // document order.
        return stageInfos.ToArray();
    }

    /// <summary>
    /// Reads only the direct Reward children of one Stage element; rewards that read as null are
    /// left out.
    /// </summary>
    private TotalBattle_Reward[] _ParseRewardInfo(XmlNode rootNode)
    {
        List<TotalBattle_Reward> rewards = new List<TotalBattle_Reward>();
        XmlNode node = null;

        foreach (XmlNode it in rootNode.ChildNodes)
        {
            node = it;
            if ("Reward" == node.Name)
            {
                TotalBattle_Reward reward = XMLTableLoader.ReadAttributeFromXmlNode<TotalBattle_Reward>(node);
                if (reward != null)
                {
                    rewards.Add(reward);
                }
            }
        }

        return rewards.ToArray();
    }

    #endregion // Method
}
}
