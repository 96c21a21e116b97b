/*
 * Streams an XML document with a forward-only reader and calls back for each registered element
 * name, without building a DOM. Callers Regist a typed callback per element name and then call
 * Load once. For each matching start element, the attributes are turned into an object of the
 * registered type and passed to the callback, and the optional end callback runs when that element
 * closes. GetDepth reports how many registered elements are currently open.
 */
using System;
using System.Xml;
using System.Collections.Generic;

using UnityEngine;

public class TableSAXLoader : IDisposable
{
    private XmlTextReader m_textReader = null;
    private int m_depth = 0;
    private bool m_isLoad = false;
    public Dictionary<string, ProcData> m_callback = new Dictionary<string, ProcData>();

    public TableSAXLoader(XmlTextReader textReader)
    {
        m_textReader = textReader;
    }

    public void Dispose()
    {
        m_callback.Clear();
        m_textReader = null;

        // A loader disposed without Load ever running only writes a log line.
        if (m_isLoad == false)
        {
            Debug.Log("Do not load xml.!!!!");
        }
    }

    public int GetDepth()
    {
        return m_depth;
    }

    public void Load()
    {
        m_isLoad = true;
        while (m_textReader.Read())
        {
            if (m_textReader.NodeType == XmlNodeType.Element)
            {
                // Unregistered elements are skipped, but their children are still visited, so
                // registered elements nested inside them are handled.
                if (m_callback.ContainsKey(m_textReader.Name) == false)
                    continue;

                ++m_depth;
                // Both values are captured before readAttribute, which moves the reader onto the
                // attributes, where IsEmptyElement and Name no longer describe the element.
                bool EndElement = m_textReader.IsEmptyElement;
                string name = m_textReader.Name;

                ProcData proc = m_callback[name];

                object obj = readAttribute(m_textReader, proc.type);

                proc.Parsing(obj);

                // A self-closing element such as <Item a="1"/> produces no EndElement node, so its
                // end callback and depth decrement run here instead.
                if (EndElement == true)
                {
                    executeParsingEnd(name);
                }
            }

            // Every end tag reaches executeParsingEnd, which ignores names that have no
            // registration.
            if (m_textReader.NodeType == XmlNodeType.EndElement)
            {
                executeParsingEnd(m_textReader.Name);
            }
        }
    }

    /// <summary>
    /// Registering a name again replaces both callbacks. If the earlier registration used a
    /// different type, the entry is replaced with one of the new type.
    /// </summary>
    public void Regist<Type>(string name, Action<Type> callback, Action endCallback = null)
    {
        ProcData data = null;
        __proc_data<Type> proc_data = null;

        if (m_callback.TryGetValue(name, out data) == false)
        {
            proc_data = new __proc_data<Type>();
            proc_data.parsing = callback;
            proc_data.parsingEnd = endCallback;

            m_callback.Add(name, proc_data);
        }
        else
        {
            proc_data = data as __proc_data<Type>;
            if (proc_data == null)
            {
                proc_data = new __proc_data<Type>();
                m_callback[name] = proc_data;
            }
            proc_data.parsing = callback;
            proc_data.parsingEnd = endCallback;
        }
    }

    public object readAttribute(XmlTextReader reader, Type type)
    {
        return XMLTypeSerializer.ReadAttribute(reader, type);
    }

    private void executeParsingEnd(string name)
    {
        if (m_callback.ContainsKey(name) == false)
            return;

        ProcData proc = m_callback[name];

        proc.ParsingEnd();
        // Depth only rises and falls for registered names: with <A><B/></A> and both A and B
        // registered, it goes 1, 2, 1, 0.
        --m_depth;
    }

    public class ProcData
    {
        public Type type = null;

        public ProcData()
        {

        }

        public virtual void Parsing(System.Object obj) 
        { 

        }
        public virtual void ParsingEnd() 
        { 

        }
    }

    /// <summary>
    /// Casts the object built by readAttribute to T; that object is created from the type field set
    /// in this constructor, so the cast matches the registration.
    /// </summary>
    public class __proc_data<T> : ProcData
    {
        public Action<T> parsing = null;
        public Action parsingEnd = null;

        public __proc_data()
        {
            type = typeof(T);
        }

        public override void Parsing(System.Object obj)
        {
            parsing.Invoke((T)obj);        
        }
        public override void ParsingEnd()
        {
            if (null != parsingEnd)
            {
                parsingEnd.Invoke();
            }
        }
    }
}
