/*
 * Builds guild shop tab records from an XML byte buffer and inserts each one into the target table
 * under its Index. _Load takes the root's direct "Tab" children. _Parse_Item reads each tab's
 * "Item" children, and then each item's "MailboxItem" children, into nested arrays, so data from
 * three levels of elements ends up in one record per tab. Any exception during loading, or a null
 * table at construction, is stored in _exception, and while it is set LoadBuffer returns false
 * without parsing.
 */
using System;
using System.IO;
using System.Xml;
using UnityEngine;
using System.Collections.Generic;

namespace GameKernel
{
    public class TableLoader_GuildShopInfo : ILoader
    {
        private TableBase _targetTable;
        /// <summary>
        /// This is the failure latch read through LastException. It is set by the constructor for a
        /// null table or by LoadBuffer's catch.
        /// </summary>
        private System.Exception _exception;

        public TableLoader_GuildShopInfo(TableBase targetTable)
        {
            this._targetTable = targetTable;
            if (this._targetTable == null)
            {
                this._exception = new System.Exception("TableLoader_GuildShopInfo() table cannot be null");
            }
        }

        System.Exception ILoader.LastException
        {
            get { return this._exception; }
        }

        bool ILoader.LoadBuffer(byte[] buffer)
        {
            if (this._exception != null) 
                return false;

            try
            {
                MemoryStream ms = new MemoryStream(buffer);
                XmlTextReader xmlReader = new XmlTextReader(ms);
                // With a null resolver, external entity and DTD references are not fetched.
                xmlReader.XmlResolver = null;
                this._Load(xmlReader);
            }
            catch (System.Exception ex)
            {
                // Tabs inserted before the throw stay in the table, and this stored exception
                // stops every later LoadBuffer call.
                this._exception = ex;
                Debug.LogError(this._exception.ToString());
                return false;
            }
            return true;
        }

        void _Load(XmlTextReader reader)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(reader);
            XmlNode rootNode = null;
            foreach (XmlNode xmlNode in xmlDoc.DocumentElement.ChildNodes)
            {
                rootNode = xmlNode;
                if ("Tab" != rootNode.Name)
                    continue;

                Record_GuildShopInfo record = rootNode.ReadAttributeFromXmlNode<Record_GuildShopInfo>();
                // A tab that reads as null is skipped rather than inserted.
                if (record != null)
                {
                    record.GuildShopItemList = _Parse_Item(rootNode);
                    this._targetTable.Insert(record.Index, record);
                }
            }
        }

        GuildShopItem[] _Parse_Item(XmlNode rootNode)
        {
            XmlNode inRootNode = null;
            XmlNode inInRootNode = null;
            List<GuildShopItem> itemList = new List<GuildShopItem>();
            foreach (XmlNode xmlNode in rootNode.ChildNodes)
            {
                inRootNode = xmlNode;
                if ("Item" != inRootNode.Name)
                    continue;

                GuildShopItem record = inRootNode.ReadAttributeFromXmlNode<GuildShopItem>();
                // A fresh list for each item keeps mailbox entries from carrying over into the
                // next item.
                List<GuildShopMailBoxItem> mailItemList = new List<GuildShopMailBoxItem> ();
                foreach (XmlNode inInrootNode in inRootNode.ChildNodes) {
                    inInRootNode = inInrootNode;
                    if ("MailboxItem" != inInRootNode.Name)
                        continue;
                    GuildShopMailBoxItem mailItem = inInRootNode.ReadAttributeFromXmlNode<GuildShopMailBoxItem>();
                    // Null mailbox reads are dropped. For example, two MailboxItem children with
                    // one null give an array of length 1.
                    if(mailItem != null)
                    {
                        mailItemList.Add(mailItem);
                    }
                }
                // An item with no MailboxItem children gets an empty array, not null.
                record.MailItem = mailItemList.ToArray();
                itemList.Add(record);
            }
            // Items keep document order within their tab.
            return itemList.ToArray();
        }

    }
}
