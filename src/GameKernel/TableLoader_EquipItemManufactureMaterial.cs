/*
 * Loads equipment manufacture records from an XML buffer, three levels deep. LoadBuffer passes the
 * bytes to load, which takes each root child named EquipItemManufacture, reads its attributes and
 * fills ManufactureGradeList. Each grade is read from an EquipItemGradeInfo child and then gets
 * its own ManufactureMaterial children. Records are inserted keyed by Index, and errors are kept
 * for LastException.
 */
using System;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace GameKernel
{
    internal class TableLoader_EquipItemManufactureMaterial : ILoader
    {
        private TableBase      targetTable;
        private Exception      exception;

        public TableLoader_EquipItemManufactureMaterial(TableBase i_targetTable)
        {
            targetTable = i_targetTable;
            // A null table is stored as the error, so every LoadBuffer call fails immediately.
            if (targetTable == null) exception = new Exception("table cannot be null");
        }

        Exception ILoader.LastException { get { return exception; } }

        bool ILoader.LoadBuffer(byte[] buffer)
        {
            // Never reset, so after one failure this loader rejects every buffer.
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
                // Records already inserted before the failing node stay in the table.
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
                if ("EquipItemManufacture" != node.Name) continue;

                Record_EquipItem_Manufacture_Material temp = XMLTableLoader.ReadAttributeFromXmlNode<Record_EquipItem_Manufacture_Material>(node);
                // Grades are filled before the Insert call, so a record is added only once its
                // whole subtree has parsed.
                temp.ManufactureGradeList = Parse_ManufactureGradeInfo(node);

                targetTable.Insert(temp.Index, temp);
            }
        }
        /// <summary>
        /// The element name EquipItemGradeInfo differs from the type name Manufacture_Grade; only
        /// children with that exact name become grades.
        /// </summary>
        private Manufacture_Grade[] Parse_ManufactureGradeInfo(XmlNode i_rootNode)
        {
        	List<Manufacture_Grade> subList = new List<Manufacture_Grade>();

                XmlNode node = null;
                IEnumerator nodeEnum = i_rootNode.ChildNodes.GetEnumerator();
                while (nodeEnum.MoveNext())
                {
                    node = (XmlNode)nodeEnum.Current;
                    if ("EquipItemGradeInfo" != node.Name) continue;
                    Manufacture_Grade subTemp = XMLTableLoader.ReadAttributeFromXmlNode<Manufacture_Grade>(node);
                        subTemp.ManufactureMaterialList = Parse_ManufactureMaterialInfo(node);
                    subList.Add(subTemp);
                }
                        return subList.ToArray();
	    }
        /// <summary>
        /// Reads the ManufactureMaterial children of one grade element, so materials are grouped
        /// per grade rather than per record.
        /// </summary>
        private Manufacture_Material[] Parse_ManufactureMaterialInfo(XmlNode i_rootNode)
        {
        	List<Manufacture_Material> subList = new List<Manufacture_Material>();

                XmlNode node = null;
                IEnumerator nodeEnum = i_rootNode.ChildNodes.GetEnumerator();
                while (nodeEnum.MoveNext())
                {
                    node = (XmlNode)nodeEnum.Current;
                    if ("ManufactureMaterial" != node.Name) continue;
                    Manufacture_Material subTemp = XMLTableLoader.ReadAttributeFromXmlNode<Manufacture_Material>(node);
                    subList.Add(subTemp);
                }
                        return subList.ToArray();
	    }

    }
}
