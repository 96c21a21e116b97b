/*
 * Loads hero experience records from an XML byte buffer into the target table, keyed by Index.
 * LoadBuffer wraps the bytes in an XmlTextReader. load takes the root's direct "HeroExpInfo"
 * children, and Parse_HeroExp fills each record's ExpList from its "Exp" children. A null table or
 * any thrown exception is latched in the exception field, so later LoadBuffer calls return false
 * without parsing.
 */
using System;
using System.IO;
using System.Xml;
using UnityEngine;
using System.Collections.Generic;

namespace GameKernel
{
    internal class TableLoader_HeroExpInfo : ILoader
    {
        private TableBase targetTable;
        /// <summary>
        /// This is the failure latch returned by LastException.
        /// </summary>
        private System.Exception exception;
        public TableLoader_HeroExpInfo(TableBase i_targetTable)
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
                if ("HeroExpInfo" != node.Name) 
                    continue;
                    
                Record_Hero_Exp_Info record = node.ReadAttributeFromXmlNode<Record_Hero_Exp_Info>();
                record.ExpList = Parse_HeroExp(node);
                this.targetTable.Insert(record.Index, record);
            }
        }

        Hero_Exp[] Parse_HeroExp(XmlNode i_rootNode)
        {
            XmlNode node = null;
            List<Hero_Exp> expList = new List<Hero_Exp>();
            foreach (XmlNode rootNode in i_rootNode.ChildNodes)
            {
                node = rootNode;
                if ("Exp" != node.Name) 
                    continue;

                Hero_Exp exp = node.ReadAttributeFromXmlNode<Hero_Exp>();
                expList.Add(exp);
            }

            // Exp entries keep document order. A record with no Exp children gets an empty array.
            return expList.ToArray();
        }
    }
}
