/*
 * Loads event handler records from an XML buffer and registers their behaviours with the
 * EventManager while parsing. For each root child named EventHandler, load reads the record's
 * attributes, then asks the manager to build a behaviour from every child element by its name.
 * Each behaviour built is registered under the record's EventKey and RepeatMode and kept in the
 * record's behaviours array. The record is then inserted keyed by Index.
 */
using System;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace GameKernel
{
    internal class TableLoader_EventHandler : ILoader
    {
        private TableBase      targetTable;
        private Exception      exception;

        public TableLoader_EventHandler(TableBase i_targetTable)
        {
            targetTable = i_targetTable;
            // A null table is stored as the error, so LoadBuffer returns false and no handlers are
            // registered.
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
                exception = err;
                Debug.LogError(exception.ToString());
                return false;
            }

            return true;
        }

        private void load(XmlTextReader i_xmlReader)
        {
            // Fetched once before parsing, so every record registers with the same manager.
            EventManager classEventManager = Document.GetClass<EventManager>();

            var doc = new XmlDocument();
            doc.Load(i_xmlReader);

            XmlNode node = null;
            XmlNode childNode = null;
            IEnumerator nodeEnum = doc.DocumentElement.ChildNodes.GetEnumerator();
            while (nodeEnum.MoveNext())
            {
                node = (XmlNode)nodeEnum.Current;
                if ("EventHandler" != node.Name) continue;

                Record_EventHandler temp = XMLTableLoader.ReadAttributeFromXmlNode<Record_EventHandler>(node);

                List<IEventBehaviour> behaviours = new List<IEventBehaviour>();

                IEnumerator childNodeEnum = node.ChildNodes.GetEnumerator();
                while (childNodeEnum.MoveNext())
                {
                    childNode = (XmlNode)childNodeEnum.Current;

                    IEventBehaviour behaviour = classEventManager.CreateBehaviour(childNode.Name, childNode);
                    // Children the manager cannot turn into a behaviour are left out of both the
                    // array and registration, so behaviours can be shorter than the child list.
                    if (behaviour == null) continue;

                    behaviours.Add(behaviour);
                    // Registration happens immediately, so if a later node fails, handlers already
                    // registered stay registered even though LoadBuffer returns false.
                    classEventManager.RegisterHandler(temp.EventKey, temp.RepeatMode, behaviour);
                }

                temp.behaviours = behaviours.ToArray();
                targetTable.Insert(temp.Index, temp);
            }
        }
    }
}
