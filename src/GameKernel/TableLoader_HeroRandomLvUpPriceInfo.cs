/*
 * Builds hero random level-up price records from an XML buffer and inserts each one into the
 * target table under its Index. LoadBuffer guards against a stored earlier failure, parses with
 * external resolution disabled and calls load. load keeps only "RandomLvUpClass" elements directly
 * under the root. For each one, Parse_HeroRandomLvUpPrice gathers the "HeroRandomLvUpPriceInfo"
 * children into the record's PriceList. Exceptions are stored and logged, and they cause this and
 * every later load to return false.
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
    internal class TableLoader_HeroRandomLvUpPriceInfo : ILoader
    {
        TableBase targetTable;
        Exception exception;

        /// <summary>
        /// A null table is recorded as an error instead of thrown, so LoadBuffer fails cleanly
        /// afterward.
        /// </summary>
        public TableLoader_HeroRandomLvUpPriceInfo(TableBase i_targetTable)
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
                // Without a resolver, any external entity references in the buffer are not
                // fetched.
                xmlReader.XmlResolver = null;
                load(xmlReader);
            }
            catch (Exception e)
            {
                exception = e;
                UnityEngine.Debug.LogError(exception.ToString());
                // Records inserted before the exception remain in the table; the false result only
                // signals that the load stopped partway.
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

                // Only direct children named exactly "RandomLvUpClass" become records; anything
                // else at that level is skipped.
                if ("RandomLvUpClass" != record.Name)
                    continue;

                Record_Hero_Random_LvUp_Price_Info holdingRecord = XMLTableLoader.ReadAttributeFromXmlNode<Record_Hero_Random_LvUp_Price_Info>(record);

                // The list is attached before insertion, so no record reaches the table without
                // its prices, although it may carry an empty array.
                holdingRecord.PriceList = Parse_HeroRandomLvUpPrice(record);


                targetTable.Insert(holdingRecord.Index, holdingRecord);
            }
        }

        /// <summary>
        /// Keeps the element's direct "HeroRandomLvUpPriceInfo" children in document order; a class
        /// element with no such children yields a zero-length array.
        /// </summary>
        Hero_Random_LvUp_Price[] Parse_HeroRandomLvUpPrice(XmlNode i_rootNode)
        {
            List<Hero_Random_LvUp_Price> container = new List<Hero_Random_LvUp_Price>();

            XmlNode node = null;

            IEnumerator mIe = i_rootNode.ChildNodes.GetEnumerator();
            while (mIe.MoveNext())
            {
                node = (XmlNode)mIe.Current;

                if ("HeroRandomLvUpPriceInfo" != node.Name)
                    continue;

                Hero_Random_LvUp_Price holdingRecord = XMLTableLoader.ReadAttributeFromXmlNode<Hero_Random_LvUp_Price>(node);
                container.Add(holdingRecord);
            }

            return container.ToArray();
        }

    }
}
