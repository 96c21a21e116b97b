/*
 * Reads popup shop entries from an XML buffer and inserts one record per "ShopInfo" root child
 * into the target table, keyed by Index. Each record is built only from its element's attributes,
 * and child elements are not read. Exceptions are stored, logged and returned as false, and the
 * stored exception makes every later LoadBuffer call return false.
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
    internal class TableLoader_PopupShopInfo : ILoader
    {
        TableBase targetTable;
        Exception exception;

        /// <summary>
        /// A null table is stored as an exception, so every LoadBuffer call returns false.
        /// </summary>
        public TableLoader_PopupShopInfo(TableBase i_targetTable)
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
                // With the resolver null, the reader does not fetch external resources named in
                // the buffer.
                xmlReader.XmlResolver = null;
                load(xmlReader);
            }
            catch (Exception e)
            {
                exception = e;
                UnityEngine.Debug.LogError(exception.ToString());
                // Entries inserted before the exception stay in the table.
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

                // Root
                if ("ShopInfo" != record.Name)
                    continue;

                // Only attributes are read, so any children of a ShopInfo element have no effect
                // on the record.
                Record_PopupShopInfo holdingRecord = XMLTableLoader.ReadAttributeFromXmlNode<Record_PopupShopInfo>(record);

                targetTable.Insert(holdingRecord.Index, holdingRecord);
            }
        }

     }
}
