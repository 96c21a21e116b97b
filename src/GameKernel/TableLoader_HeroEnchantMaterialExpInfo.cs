/*
 * Loads hero enchant material experience records from an XML byte buffer into the target table,
 * keyed by Index. LoadBuffer wraps the bytes in an XmlTextReader. load takes the root's direct
 * "HeroEnchantMaterialExpInfo" children, and Parse_HeroEnchantMaterialExp fills each record's
 * MaterialExpList from its "Exp" children. The exception field holds any failure, including a null
 * table passed at construction, and once set it makes LoadBuffer return false straight away.
 */
using System;
using System.IO;
using System.Xml;
using UnityEngine;
using System.Collections.Generic;

namespace GameKernel
{
    internal class TableLoader_HeroEnchantMaterialExpInfo : ILoader
    {
        private TableBase targetTable;
        /// <summary>
        /// This is the failure latch returned by LastException.
        /// </summary>
        private System.Exception exception;
        public TableLoader_HeroEnchantMaterialExpInfo(TableBase i_targetTable)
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
                // Matching is ordinal and case-sensitive. Any other element directly under the
                // root is ignored.
                if ("HeroEnchantMaterialExpInfo" != node.Name) 
                    continue;
                    
                Record_Hero_EnchantMaterial_Exp_Info record = node.ReadAttributeFromXmlNode<Record_Hero_EnchantMaterial_Exp_Info>();
                record.MaterialExpList = Parse_HeroEnchantMaterialExp(node);
                this.targetTable.Insert(record.Index, record);
            }
        }

        Hero_EnchantMaterial_Exp[] Parse_HeroEnchantMaterialExp(XmlNode i_rootNode)
        {
            XmlNode node = null;
            List<Hero_EnchantMaterial_Exp> expList = new List<Hero_EnchantMaterial_Exp>();
            foreach (XmlNode rootNode in i_rootNode.ChildNodes)
            {
                node = rootNode;
                // The child element is named "Exp" here too, even though the element type differs
                // from the one in the hero enchant loader.
                if ("Exp" != node.Name) 
                    continue;

                Hero_EnchantMaterial_Exp exp = node.ReadAttributeFromXmlNode<Hero_EnchantMaterial_Exp>();
                expList.Add(exp);
            }

            // A record with no Exp children gets an empty array, not null.
            return expList.ToArray();
        }
    }
}
