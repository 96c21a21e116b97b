/*
 * Loads equipment item records from an XML buffer into a table. LoadBuffer wraps the bytes in a
 * reader for load. load keeps root children named EquipItemInfo, reads each into a record, gathers
 * its ItemEffectInfo children into EquipItemList and inserts it keyed by Index. An exception
 * anywhere is logged and stored for LastException.
 */
using System;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace GameKernel
{
    internal class TableLoader_EquipItemInfo : ILoader
    {
        private TableBase      targetTable;
        private Exception      exception;

        public TableLoader_EquipItemInfo(TableBase i_targetTable)
        {
            targetTable = i_targetTable;
            // Recorded rather than thrown, so LoadBuffer returns false without parsing when no
            // table was given.
            if (targetTable == null) exception = new Exception("table cannot be null");
        }

        Exception ILoader.LastException { get { return exception; } }

        bool ILoader.LoadBuffer(byte[] buffer)
        {
            // The stored exception is permanent, so after one failure every call returns false at
            // once.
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
                if ("EquipItemInfo" != node.Name) continue;

                Record_EquipItem_Info temp = XMLTableLoader.ReadAttributeFromXmlNode<Record_EquipItem_Info>(node);
                // Effect entries use the same ItemEffectInfo element and Item_Effect_Info type as
                // the ability group loader.
                temp.EquipItemList = Parse_ItemEffectInfo(node);

                targetTable.Insert(temp.Index, temp);
            }
        }
        /// <summary>
        /// Keeps ItemEffectInfo children in document order; an item with none gets an empty array,
        /// not null.
        /// </summary>
        private Item_Effect_Info[] Parse_ItemEffectInfo(XmlNode i_rootNode)
        {
        	List<Item_Effect_Info> subList = new List<Item_Effect_Info>();

                XmlNode node = null;
                IEnumerator nodeEnum = i_rootNode.ChildNodes.GetEnumerator();
                while (nodeEnum.MoveNext())
                {
                    node = (XmlNode)nodeEnum.Current;
                    if ("ItemEffectInfo" != node.Name) continue;
                    Item_Effect_Info subTemp = XMLTableLoader.ReadAttributeFromXmlNode<Item_Effect_Info>(node);
                    subList.Add(subTemp);
                }
                        return subList.ToArray();
	    }

    }
}
