/*
 * Loads AIPhaseInfo records from an XML buffer into a table passed to the constructor. A null
 * table is turned into a stored exception at once, so every LoadBuffer call on that loader fails.
 * LoadBuffer parses the whole buffer into a DOM. For each AIPhaseInfo element directly under the
 * root, it collects that element's SkillCast children, reads the record's own attributes through
 * XMLTableLoader.ReadAttributeFromXmlNode, attaches the skill casts and inserts the record keyed
 * by its Index. Any exception during parsing is stored and exposed through LastException.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

namespace GameKernel
{

    class TableLoader_AIPhase_Info : ILoader
    {
        private TableBase targetTable;
        private Exception exception = null;
        public TableLoader_AIPhase_Info(TableBase i_targetTable)
        {
            targetTable = i_targetTable;
            if (targetTable == null)
            {
                // The constructor does not throw; the problem surfaces as a false result from the
                // first LoadBuffer call.
                exception = new Exception("table cannot be null");
            }
        }
        Exception ILoader.LastException
        {
            get
            {
                return exception;
            }
        }

        bool ILoader.LoadBuffer(byte[] buffer)
        {
            if (exception != null)
            {
                return false;
            }
            try
            {
                MemoryStream memorystream = new MemoryStream(buffer);
                // This reader is created without the shared name table that TableLoader uses, so
                // element names here are matched as plain strings.
                XmlTextReader reader = new XmlTextReader(memorystream);
                load(reader);
            }
            catch (Exception e)
            {
                exception = e;
                Debug.LogError(exception.ToString());
                return false;
            }
            return true;
        }

        private void load(XmlTextReader i_xmlReader)
        {
            XmlDocument XmlDoc = new XmlDocument();
            XmlDoc.Load(i_xmlReader);

            XmlNode RootNode = XmlDoc.DocumentElement;

            XmlNode SubNode = null;

            for (IEnumerator subNodeEnum = RootNode.ChildNodes.GetEnumerator(); subNodeEnum.MoveNext(); )
            {
                SubNode = (XmlNode)subNodeEnum.Current;
                // Only direct children of the root are visited, and the name match is
                // case-sensitive; text, comments and other elements are skipped.
                if (!"AIPhaseInfo".Equals(SubNode.Name))
                    continue;

                // An entry without an Index attribute is skipped with a warning instead of failing
                // the whole load.
                if (SubNode.Attributes["Index"] == null)
                {
                    Debug.LogWarning("Index is null : Table_AIPhase_Info");
                    continue;
                }

                Record_AIPhase_Info.SkillCast[] SkillCast = Parsing_SkillCast_Info(SubNode);

                // An entry with no SkillCast children is also skipped, so every record that is
                // inserted has at least one skill cast.
                if (SkillCast.Length == 0)
                {
                    Debug.LogWarning("SkillCast is empty : Table_AIPhase_Info");
                    continue;
                }

                Record_AIPhase_Info record_AIphase_Info = XMLTableLoader.ReadAttributeFromXmlNode<Record_AIPhase_Info>(SubNode);
                record_AIphase_Info.SkillCastInfo = SkillCast;

                targetTable.Insert(record_AIphase_Info.Index, record_AIphase_Info);
            }
        }

        /// <summary>
        /// Collects the direct SkillCast children of one AIPhaseInfo node in document order and
        /// returns an empty array when there are none.
        /// </summary>
        private Record_AIPhase_Info.SkillCast[] Parsing_SkillCast_Info(XmlNode i_rootNode)
        {
            List<Record_AIPhase_Info.SkillCast> SkillCastList = new List<Record_AIPhase_Info.SkillCast>();

            XmlNode SubNode = null;

            for (IEnumerator subNodeEnum = i_rootNode.ChildNodes.GetEnumerator(); subNodeEnum.MoveNext(); )
            {
                SubNode = (XmlNode)subNodeEnum.Current;
                if (!SubNode.Name.Equals("SkillCast"))
                    continue;

                Record_AIPhase_Info.SkillCast skillCast = XMLTableLoader.ReadAttributeFromXmlNode<Record_AIPhase_Info.SkillCast>(SubNode);
                SkillCastList.Add(skillCast);
            }
            return SkillCastList.ToArray();
        }
    }

}
