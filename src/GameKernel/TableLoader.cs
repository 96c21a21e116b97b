/*
 * Parses XML table data from a byte buffer into a TableBase registered with GameDatabase. Regist
 * creates a table and a loader of the given types, registers both under one name and binds the
 * loader to that table. LoadBuffer later wraps the buffer in an XmlTextReader built on
 * XMLNameTable.Table and passes it to the subclass's OnProcess. OnProcess picks a DOM, SAX,
 * XElement or XPath view of the data through Reader and fills the table, usually through AddItem.
 * A failure is stored in m_exception, and from then on every LoadBuffer call returns false without
 * parsing.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using UnityEngine;

namespace GameKernel
{
	public abstract class TableLoader : ILoader
	{
		protected TableBase m_targetTable = null;
		protected Exception m_exception = null;
		protected XmlDocument m_xmlDocument = null;
		protected string m_tableName = null;

		/// <summary>
		/// Every Create method reads from the one wrapped reader rather than from a copy of the
		/// buffer, so the view chosen in OnProcess is the one that consumes the data.
		/// </summary>
		public class Reader
		{
			public Reader(XmlTextReader reader)
			{
				m_reader = reader;
			}
			private XmlTextReader m_reader = null;
			public XmlReader GetReader()
			{
				return m_reader;
			}
			public XmlDocument CreateDOM()
			{
				// The document is built on the same shared name table as the reader, so element
				// names it holds come from XMLNameTable.Table.
				XmlDocument document = new XmlDocument(XMLNameTable.Table);
				document.Load(m_reader);
				return document;
			}
			public TableSAXLoader CreateSAX()
			{
				return new TableSAXLoader(m_reader);
			}
			public XElement CreateXElement()
			{
				return XElement.Load(m_reader);
			}
			public XPathDocument CreateXPathDocument()
			{
				return new XPathDocument(m_reader);
			}
		}

		abstract public void OnProcess(TableLoader.Reader reader);

		Exception ILoader.LastException
		{
			get
			{
				return m_exception;
			}
		}

		bool ILoader.LoadBuffer(byte[] buffer)
		{
			// A stored exception from an earlier failure makes this loader refuse all later
			// buffers, since nothing here clears m_exception.
			if (m_exception != null)
				return false;
			try
			{
				using (MemoryStream stream = new MemoryStream(buffer))
				{
					// The reader shares XMLNameTable.Table, the table that the static
					// CompareString and AddString helpers below also go through.
					using (XmlTextReader reader = new XmlTextReader(stream, XMLNameTable.Table))
					{
						float begin = Time.realtimeSinceStartup;
						OnProcess(new Reader(reader));
						float elapse = Time.realtimeSinceStartup - begin;
					}
				}
			}
			catch (Exception e)
			{
				// The exception is kept so callers can read it through ILoader.LastException after
				// this returns false.
				m_exception = e;
				Debug.LogError(m_exception.ToString() + "\nStackTrace -> \n" + m_exception.StackTrace);
				return false;
			}
			return true;
		}

		protected TableLoader()
		{

		}

		public TableBase TargetTable
		{
			get
			{
				return m_targetTable;
			}
		}
		/// <summary>
		/// A failed registration is only logged: the loader is still created, bound to the new
		/// table and given the name even when GameDatabase rejects the table or the loader.
		/// </summary>
		public static void Regist<LoaderType, TableType>(string name)
			where LoaderType : TableLoader, new()
			where TableType : TableBase, new()
		{
			TableType table = Activator.CreateInstance<TableType>();
			if (!GameDatabase.RegisterTable(name, table))
			{
				Debug.Log("Regist table failed. name = " + name);
			}
			LoaderType loader = Activator.CreateInstance<LoaderType>();
			loader.m_targetTable = table;
			if (!GameDatabase.RegisterLoader(name, loader))
			{
				Debug.Log("Regist loader failed. name = " + name);
			}
			loader.m_tableName = name;
		}
		static protected bool CompareString(object obj, XmlNode node)
		{
			return XMLNameTable.CompareNode(obj, node);
		}
		static protected bool CompareString(object obj, string name)
		{
			return XMLNameTable.CompareString(obj, name);
		}
		static protected object AddString(string name)
		{
			return XMLNameTable.Add(name);
		}

		/// <summary>
		/// Depends on m_targetTable, which is set only by Regist, so this needs a loader created
		/// through Regist.
		/// </summary>
		protected void AddItem(object index, object data)
		{
			if (!m_targetTable.Insert(index, data))
			{
			}
		}
	}
}
