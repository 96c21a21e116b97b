/*
 * Loads level records from an XML buffer into the target table and also registers each one with
 * StageManager.instance as a stage group. Each "LevelInfo" root child becomes a record. Its
 * "StageInfo" children become Stage_Info entries, and each of those takes all of its own child
 * nodes as weekday entries. Insertion into the table comes before CreateStageGroup for the same
 * record, and records are handled one at a time in document order. Errors are stored, logged and
 * returned as false, and the stored error blocks every later LoadBuffer call.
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
    internal class TableLoader_LevelInfo : ILoader
    {
        TableBase targetTable;
        Exception exception;

        /// <summary>
        /// A null table is stored as the loader's exception, so LoadBuffer refuses to run.
        /// </summary>
        public TableLoader_LevelInfo(TableBase i_targetTable)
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
                // No resolver is set, so external DTDs and entities referenced by the buffer are
                // not fetched.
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

                if ("LevelInfo" != record.Name)
                    continue;

                Record_Level_Info holdingRecord = XMLTableLoader.ReadAttributeFromXmlNode<Record_Level_Info>(record);
                
                // The stage list is attached before the record is inserted or handed to the stage
                // manager, so both see the complete record.
                holdingRecord.StageList = Parse_Stage_Info(record);

                targetTable.Insert(holdingRecord.Index, holdingRecord);

                // This runs after the insert, so an exception here aborts the remaining levels but
                // leaves this record in the table without a stage group, and leaves earlier
                // records with theirs.
                StageManager.instance.CreateStageGroup(holdingRecord);
            }
        }

        Stage_Info[] Parse_Stage_Info(XmlNode i_rootNode)
        {
            List<Stage_Info> container = new List<Stage_Info>();

            XmlNode node = null;

            IEnumerator mIe = i_rootNode.ChildNodes.GetEnumerator();
            while (mIe.MoveNext())
            {
                node = (XmlNode)mIe.Current;

                // Only "StageInfo" children become stages; other direct children of the level
                // element are ignored.
                if ("StageInfo" != node.Name)
                    continue;

                Stage_Info holdingRecord = new Stage_Info();

                holdingRecord = XMLTableLoader.ReadAttributeFromXmlNode<Stage_Info>(node);
                // Each stage's weekday array comes from that stage element's own children, not
                // from the level element.
                holdingRecord.WeekDay = Parse_WeekDay(node);
                container.Add(holdingRecord);
            }

            return container.ToArray();
        }

        /// <summary>
        /// Unlike the other helpers, this one applies no name filter: every child node of the stage
        /// element, including any non-element node such as a comment, is passed to
        /// ReadAttributeFromXmlNode.
        /// </summary>
        Level_WeekDay[] Parse_WeekDay(XmlNode i_rootNode)
        {
            List<Level_WeekDay> container = new List<Level_WeekDay>();

            XmlNode node = null;

            IEnumerator mIe = i_rootNode.ChildNodes.GetEnumerator();
            while (mIe.MoveNext())
            {
                node = (XmlNode)mIe.Current;

                Level_WeekDay holdingRecord = XMLTableLoader.ReadAttributeFromXmlNode<Level_WeekDay>(node);
                container.Add(holdingRecord);
            }

            return container.ToArray();
        }
    }
}
