/*
 * Loads pool definitions from an XML buffer and inserts one record per "Pool_Scene_Info" root
 * child into the target table, keyed by Index. Each record's assetList holds the "Pool_Asset_Info"
 * children of its element in document order. LoadBuffer parses with external resolution disabled.
 * It stores and logs any exception and returns false, and after that, every later call returns
 * false without parsing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Xml;
using UnityEngine;

namespace GameKernel
{
    public class TableLoader_PoolInfo : ILoader
    {
        TableBase targetTable;
        Exception exception;

        /// <summary>
        /// A null table becomes the stored exception instead of being thrown, so loading fails
        /// cleanly.
        /// </summary>
        public TableLoader_PoolInfo(TableBase i_targetTable)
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
                // No resolver means external DTDs and entities in the buffer are not fetched.
                xmlReader.XmlResolver = null;
                load(xmlReader);
            }
            catch (Exception e)
            {
                exception = e;
                UnityEngine.Debug.LogError(exception.ToString());
                // Records inserted before the failure are left in the table.
                return false;
            }

            return true;
        }

        void load(XmlTextReader i_xmlReader)
        {
            XmlDocument tempDataDoc = new XmlDocument();
            tempDataDoc.Load(i_xmlReader);

            // Iterates only the root's direct children; names other than "Pool_Scene_Info" are
            // skipped.
            foreach (XmlNode record in tempDataDoc.DocumentElement.ChildNodes)
            {
                // Root
                if ("Pool_Scene_Info" != record.Name)
                    continue;

                Record_Pool_Info holdingRecord = XMLTableLoader.ReadAttributeFromXmlNode<Record_Pool_Info>(record);
                // Attached before insertion, so each inserted record carries its asset array,
                // possibly zero-length.
                holdingRecord.assetList = Parse_PoolAsset(record);

                targetTable.Insert(holdingRecord.Index, holdingRecord);
            }
        }

        /// <summary>
        /// Keeps direct "Pool_Asset_Info" children only, compared ordinally and case-sensitively.
        /// </summary>
        Pool_Asset_Info[] Parse_PoolAsset(XmlNode i_rootNode)
        {
            List<Pool_Asset_Info> container = new List<Pool_Asset_Info>();

            foreach (XmlNode eachNode in i_rootNode.ChildNodes)
            {
                if ("Pool_Asset_Info" != eachNode.Name)
                    continue;

                Pool_Asset_Info holdingRecord = XMLTableLoader.ReadAttributeFromXmlNode<Pool_Asset_Info>(eachNode);
                container.Add(holdingRecord);
            }

            return container.ToArray();
        }
    }
}
