/*
 * Reads an XML byte buffer of hero preload entries and inserts one record per entry into the
 * target table, keyed by the record's Index. LoadBuffer wraps the bytes in a reader with external
 * resolution switched off and hands it to load. load walks the root's direct children and keeps
 * only "Preload_Model_Info" elements. For each kept element, two helpers gather the audio and
 * effect child elements into arrays before the record is inserted. Any exception is stored, logged
 * and turned into a false result, and a stored exception makes every later LoadBuffer call return
 * false at once.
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
    internal class TableLoader_HeroPreloadInfo : ILoader
    {
        TableBase targetTable;
        Exception exception;

        /// <summary>
        /// A null table does not throw here; the error is kept so that LoadBuffer refuses to run
        /// and LastException can report why.
        /// </summary>
        public TableLoader_HeroPreloadInfo(TableBase i_targetTable)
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
            // Once an exception is stored it is never cleared, so one failed load disables this
            // loader instance for good.
            if (exception != null)
            {
                return false;
            }

            try
            {
                MemoryStream stream = new MemoryStream(buffer);
                XmlTextReader xmlReader = new XmlTextReader(stream);
                // With no resolver the reader does not fetch external DTDs or entities that the
                // buffer refers to, so parsing depends only on the bytes given.
                xmlReader.XmlResolver = null;
                // Records inserted before a failure are not removed here, so an exception partway
                // through leaves the earlier entries in the table.
                load(xmlReader);
            }
            catch (Exception e)
            {
                exception = e;
                UnityEngine.Debug.LogError(exception.ToString());
                return false;
            }

            return true;
        }

        void load(XmlTextReader i_xmlReader)
        {
            XmlDocument tempDataDoc = new XmlDocument();
            tempDataDoc.Load(i_xmlReader);
            XmlNode record = null;

            // Only direct children of the root are visited; elements with other names, and deeper
            // nesting, are skipped silently.
            IEnumerator mIe = tempDataDoc.DocumentElement.ChildNodes.GetEnumerator();
            while (mIe.MoveNext())
            {
                record = (XmlNode)mIe.Current;

                if ("Preload_Model_Info" != record.Name)
                    continue;

                Record_Hero_Preload_Info holdingRecord = XMLTableLoader.ReadAttributeFromXmlNode<Record_Hero_Preload_Info>(record);

                // Both arrays come from this same element's children; with no matching children
                // each one is an empty array rather than null.
                holdingRecord.audioList = Parse_PreloadAudio(record);
                holdingRecord.fxList = Parse_PreloadFX(record);

                // The insert comes last, so the table receives each record only after its audio
                // and effect lists are attached.
                targetTable.Insert(holdingRecord.Index, holdingRecord);
            }
        }

        /// <summary>
        /// Collects the element's direct "Preload_Audio_Info" children in document order; names are
        /// compared ordinally and case-sensitively.
        /// </summary>
        Hero_Preload_Audio_Info[] Parse_PreloadAudio(XmlNode i_rootNode)
        {
            List<Hero_Preload_Audio_Info> container = new List<Hero_Preload_Audio_Info>();

            XmlNode record = null;

            IEnumerator mIe = i_rootNode.ChildNodes.GetEnumerator();
            while (mIe.MoveNext())
            {
                record = (XmlNode)mIe.Current;

                if ("Preload_Audio_Info" != record.Name)
                    continue;

                Hero_Preload_Audio_Info holdingRecord = XMLTableLoader.ReadAttributeFromXmlNode<Hero_Preload_Audio_Info>(record);
                container.Add(holdingRecord);
            }

            return container.ToArray();
        }

        /// <summary>
        /// Matches "Preload_Fx_Info" with that exact casing, so a child spelled "Preload_FX_Info"
        /// is ignored.
        /// </summary>
        Hero_Preload_FX_Info[] Parse_PreloadFX(XmlNode i_rootNode)
        {
            List<Hero_Preload_FX_Info> container = new List<Hero_Preload_FX_Info>();

            XmlNode record = null;

            IEnumerator mIe = i_rootNode.ChildNodes.GetEnumerator();
            while (mIe.MoveNext())
            {
                record = (XmlNode)mIe.Current;

                if ("Preload_Fx_Info" != record.Name)
                    continue;

                Hero_Preload_FX_Info holdingRecord = XMLTableLoader.ReadAttributeFromXmlNode<Hero_Preload_FX_Info>(record);
                container.Add(holdingRecord);
            }

            return container.ToArray();
        }
    }
}
