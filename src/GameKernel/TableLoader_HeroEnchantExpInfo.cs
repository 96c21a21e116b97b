/*
 * Loads hero enchant experience records from an XML byte buffer into the target table, keyed by
 * Index. LoadBuffer builds an XmlTextReader over the bytes. load picks the root's direct
 * "HeroEnchantExpInfo" children, and Parse_HeroEnchantExp gathers each record's "Exp" children
 * into ExpList. A null table or any thrown exception is kept in the exception field, and after
 * that LoadBuffer returns false without parsing.
 */
using System;
using System.IO;
using System.Xml;
using UnityEngine;
using System.Collections.Generic;

namespace GameKernel
{
    internal class TableLoader_HeroEnchantExpInfo : ILoader
    {
        private TableBase targetTable;
        /// <summary>
        /// This is the failure latch exposed as LastException.
        /// </summary>
        private System.Exception exception;
        public TableLoader_HeroEnchantExpInfo(TableBase i_targetTable)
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
                // Only direct children of the root with this exact, case-sensitive name become
                // records.
                if ("HeroEnchantExpInfo" != node.Name) 
                    continue;
                    
                Record_Hero_EnchantExp_Info record = node.ReadAttributeFromXmlNode<Record_Hero_EnchantExp_Info>();
                record.ExpList = Parse_HeroEnchantExp(node);
                this.targetTable.Insert(record.Index, record);
            }
        }

        HeroEnchant_Exp[] Parse_HeroEnchantExp(XmlNode i_rootNode)
        {
            XmlNode node = null;
            List<HeroEnchant_Exp> expList = new List<HeroEnchant_Exp>();
            foreach (XmlNode rootNode in i_rootNode.ChildNodes)
            {
                node = rootNode;
                if ("Exp" != node.Name) 
                    continue;

                HeroEnchant_Exp exp = node.ReadAttributeFromXmlNode<HeroEnchant_Exp>();
                expList.Add(exp);
            }

            // Exp entries keep document order. A record with no Exp children gets an empty array.
            return expList.ToArray();
        }
    }
}
