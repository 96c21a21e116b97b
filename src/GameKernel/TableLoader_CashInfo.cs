/*
 * Loads cash product records from an XML buffer into a table. LoadBuffer turns the bytes into a
 * reader and calls load, which walks the root's children, keeps those named CashInfo, reads their
 * attributes into a record and inserts it keyed by productID; failures are kept for LastException.
 */
using System;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace GameKernel
{
    internal class TableLoader_CashInfo : ILoader
    {
        private TableBase      targetTable;
        private Exception      exception;

        public TableLoader_CashInfo(TableBase i_targetTable)
        {
            targetTable = i_targetTable;
            // Storing the error instead of throwing makes every LoadBuffer call fail fast when no
            // table was given.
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
                // With no resolver set, external resources the XML refers to are not fetched while
                // it is read.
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
                if ("CashInfo" != node.Name) continue;

                Cash_Info temp = XMLTableLoader.ReadAttributeFromXmlNode<Cash_Info>(node);
                // Keys come from productID, not Index, so lookups in this table use the product
                // identifier.
                targetTable.Insert(temp.productID, temp);
            }
        }
    }
}
