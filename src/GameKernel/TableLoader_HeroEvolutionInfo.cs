/*
 * Loads hero evolution records from an XML byte buffer into the target table, keyed by Index.
 * LoadBuffer builds an XmlTextReader over the bytes. load selects the root's direct
 * "HeroEvolutionInfo" children, and Parse_HeroEvolution gathers each one's "Evolution" children
 * into EvolutionList. A null table or any thrown exception is stored in the exception field, and
 * after that LoadBuffer returns false without parsing.
 */
using System;
using System.IO;
using System.Xml;
using UnityEngine;
using System.Collections.Generic;

namespace GameKernel
{
    internal class TableLoader_HeroEvolutionInfo : ILoader
    {
        private TableBase targetTable;
        /// <summary>
        /// This is the failure latch returned by LastException.
        /// </summary>
        private System.Exception exception;
        public TableLoader_HeroEvolutionInfo(TableBase i_targetTable)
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
            if (this.exception != null) 
                return false;

            try
            {
                MemoryStream ms = new MemoryStream(buffer);
                XmlTextReader xmlReader = new XmlTextReader(ms);
                // With a null resolver, external entity and DTD references are not fetched.
                xmlReader.XmlResolver = null;
                this.load(xmlReader);
            }
            catch (System.Exception ex)
            {
                // Records inserted before the throw stay in the table.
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
                // Only exact, case-sensitive matches among the root's direct children become
                // records.
                if ("HeroEvolutionInfo" != node.Name) 
                    continue;
                    
                Record_Hero_Evolution_Info record = node.ReadAttributeFromXmlNode<Record_Hero_Evolution_Info>();
                record.EvolutionList = Parse_HeroEvolution(node);
                this.targetTable.Insert(record.Index, record);
            }
        }

        Hero_Evolution[] Parse_HeroEvolution(XmlNode i_rootNode)
        {
            XmlNode node = null;
            List<Hero_Evolution> expList = new List<Hero_Evolution>();
            foreach (XmlNode rootNode in i_rootNode.ChildNodes)
            {
                node = rootNode;
                if ("Evolution" != node.Name) 
                    continue;

                Hero_Evolution exp = node.ReadAttributeFromXmlNode<Hero_Evolution>();
                expList.Add(exp);
            }

            // Evolution entries keep document order. A record with no Evolution children gets an
            // empty array.
            return expList.ToArray();
        }
    }
}
