/*
 * Loads equipment enchant material records from an XML buffer into a table. LoadBuffer feeds the
 * bytes to load through a reader. load picks each root child named EquipItemEnchant, reads its
 * attributes, fills EnchantMaterialList from its EnchantMaterial children and inserts the record
 * keyed by Index. Failures are logged and retained for LastException.
 */
using System;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace GameKernel
{
    internal class TableLoader_EquipItemEnchantMaterial : ILoader
    {
        private TableBase      targetTable;
        private Exception      exception;

        public TableLoader_EquipItemEnchantMaterial(TableBase i_targetTable)
        {
            targetTable = i_targetTable;
            // A missing table is turned into the stored error, so LoadBuffer refuses work instead
            // of failing on Insert.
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
                // With no resolver, external entities or DTDs named by the XML are not downloaded.
                xmlReader.XmlResolver = null;
                        load(xmlReader);
            }
            catch (Exception err)
            {
                // Never cleared, so all later buffers are rejected; records inserted before the
                // failing node stay in the table.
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
                if ("EquipItemEnchant" != node.Name) continue;

                Record_EquipItem_Enchant_Material temp = XMLTableLoader.ReadAttributeFromXmlNode<Record_EquipItem_Enchant_Material>(node);
                temp.EnchantMaterialList = Parse_EnchantMaterialInfo(node);

                targetTable.Insert(temp.Index, temp);
            }
        }
        /// <summary>
        /// Only EnchantMaterial children count; others are skipped, and the result keeps document
        /// order.
        /// </summary>
        private Enchant_Material[] Parse_EnchantMaterialInfo(XmlNode i_rootNode)
        {
        	List<Enchant_Material> subList = new List<Enchant_Material>();

                XmlNode node = null;
                IEnumerator nodeEnum = i_rootNode.ChildNodes.GetEnumerator();
                while (nodeEnum.MoveNext())
                {
                    node = (XmlNode)nodeEnum.Current;
                    if ("EnchantMaterial" != node.Name) continue;
                    Enchant_Material subTemp = XMLTableLoader.ReadAttributeFromXmlNode<Enchant_Material>(node);
                    subList.Add(subTemp);
                }
                        return subList.ToArray();
	    }

    }
}
