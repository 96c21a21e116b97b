/*
 * Loads drop bag records from an XML buffer into a table. LoadBuffer turns the bytes into a reader
 * for load. load keeps root children named DropBag, reads each one's attributes, gathers its Drop
 * children into DropInfoList and inserts the record keyed by Index. Errors are caught, logged and
 * kept for LastException.
 */
using System;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace GameKernel
{
    internal class TableLoader_DropBag : ILoader
    {
        private TableBase      targetTable;
        private Exception      exception;

        public TableLoader_DropBag(TableBase i_targetTable)
        {
            targetTable = i_targetTable;
            // A null table becomes the stored error, so every LoadBuffer call returns false.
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
                // Clearing the resolver stops the reader from fetching external resources the
                // document points to.
                xmlReader.XmlResolver = null;
                load(xmlReader);
            }
            catch (Exception err)
            {
                // This stays set, so the loader accepts no further buffers; DropBag records
                // inserted earlier remain in the table.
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
                if ("DropBag" != node.Name) continue;

                Record_DropBag temp = XMLTableLoader.ReadAttributeFromXmlNode<Record_DropBag>(node);
                temp.DropInfoList = Parse_DropInfo(node);

                targetTable.Insert(temp.Index, temp);
            }
        }
        /// <summary>
        /// Keeps only children named Drop, in document order; a DropBag with none gets an empty
        /// array.
        /// </summary>
        private Drop_Info[] Parse_DropInfo(XmlNode i_rootNode)
        {
        	List<Drop_Info> subList = new List<Drop_Info>();

                XmlNode node = null;
                IEnumerator nodeEnum = i_rootNode.ChildNodes.GetEnumerator();
                while (nodeEnum.MoveNext())
                {
                    node = (XmlNode)nodeEnum.Current;
                    if ("Drop" != node.Name) continue;
                    Drop_Info subTemp = XMLTableLoader.ReadAttributeFromXmlNode<Drop_Info>(node);
                    subList.Add(subTemp);
                }
                        return subList.ToArray();
	    }

    }
}
