/*
 * Loads shared preload lists, audio and effects, from an XML buffer into a table. LoadBuffer wraps
 * the bytes in a reader and passes it to load. load takes each root child named
 * Common_Preload_Info, reads its attributes, fills its audio and effect arrays from its own
 * children and inserts it keyed by Index. Both helpers filter the same child list by a different
 * element name, and a failure is stored for LastException.
 */
using System;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace GameKernel
{
    internal class TableLoader_CommonPreloadInfo : ILoader
    {
        private TableBase      targetTable;
        private Exception      exception;

        public TableLoader_CommonPreloadInfo(TableBase i_targetTable)
        {
            targetTable = i_targetTable;
            // Recorded instead of thrown, so LoadBuffer later returns false without reading
            // anything.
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
                xmlReader.XmlResolver = null;
                        load(xmlReader);
            }
            catch (Exception err)
            {
                // Kept permanently; any records already inserted before the failing node stay in
                // the table.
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
                if ("Common_Preload_Info" != node.Name) continue;

                Record_Common_Preload_Info temp = XMLTableLoader.ReadAttributeFromXmlNode<Record_Common_Preload_Info>(node);
                // Audio and effect children may be interleaved under one record, since each helper
                // scans the full child list and keeps only its own element name.
                temp.audioList = Parse_PreloadAudio(node);
                temp.fxList = Parse_PreloadFX(node);

                targetTable.Insert(temp.Index, temp);
            }
        }
        private Hero_Preload_Audio_Info[] Parse_PreloadAudio(XmlNode i_rootNode)
        {
        	List<Hero_Preload_Audio_Info> subList = new List<Hero_Preload_Audio_Info>();

                XmlNode node = null;
                IEnumerator nodeEnum = i_rootNode.ChildNodes.GetEnumerator();
                while (nodeEnum.MoveNext())
                {
                    node = (XmlNode)nodeEnum.Current;
                    if ("Preload_Audio_Info" != node.Name) continue;
                    Hero_Preload_Audio_Info subTemp = XMLTableLoader.ReadAttributeFromXmlNode<Hero_Preload_Audio_Info>(node);
                    subList.Add(subTemp);
                }
                        return subList.ToArray();
	    }
        private Hero_Preload_FX_Info[] Parse_PreloadFX(XmlNode i_rootNode)
        {
        	List<Hero_Preload_FX_Info> subList = new List<Hero_Preload_FX_Info>();

                XmlNode node = null;
                IEnumerator nodeEnum = i_rootNode.ChildNodes.GetEnumerator();
                while (nodeEnum.MoveNext())
                {
                    node = (XmlNode)nodeEnum.Current;
                    // The element name matched here is Preload_Fx_Info with a lower-case x; the
                    // comparison is case-sensitive, so a child spelled Preload_FX_Info is skipped.
                    if ("Preload_Fx_Info" != node.Name) continue;
                    Hero_Preload_FX_Info subTemp = XMLTableLoader.ReadAttributeFromXmlNode<Hero_Preload_FX_Info>(node);
                    subList.Add(subTemp);
                }
                        return subList.ToArray();
	    }

    }
}
