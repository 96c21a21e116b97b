/*
 * Parses an XML byte buffer of Slang elements into records and inserts them into the table given
 * at construction. These records carry no key of their own. Instead, load numbers them 0, 1, 2 and
 * so on, in the order the Slang elements appear among the root's direct children. A null table or
 * any exception makes LoadBuffer return false and keeps the exception for LastException.
 */
namespace GameKernel
{
	using System;
	using System.Xml;
	using UnityEngine;

	internal class TableLoader_Slang : ILoader
	{
		private TableBase   targetTable;
		private Exception   exception;

		public TableLoader_Slang(TableBase i_targetTable)
		{
			targetTable = i_targetTable;
			
			if (null == targetTable)
			{
				exception = new Exception("table cannot be null");
			}
		}

		Exception ILoader.LastException
		{
			get
			{
				return exception;
			}
		}

		bool ILoader.LoadBuffer(byte[] buffer)
		{
			if (null != exception)				return false;

			try
			{
				var memStream = new System.IO.MemoryStream(buffer);
				var xmlReader = new XmlTextReader(memStream);
				xmlReader.XmlResolver = null;

				load(xmlReader);
			}
			catch (Exception excp)
			{
				exception = excp;
				Debug.LogError(exception.ToString());
				return false;
			}

			return true;
		}

		private void load(XmlTextReader i_xmlReader)
		{
			var doc = new XmlDocument();
			doc.Load(i_xmlReader);

			Int32 index_index       = 0;
			XmlNode node            = null;
			var iterator            = doc.DocumentElement.ChildNodes.GetEnumerator();
 
			while (iterator.MoveNext())
			{
				node = (XmlNode)iterator.Current;

				if ("Slang" != node.Name)
					continue;
				
				var variable = XMLTableLoader.ReadAttributeFromXmlNode<Record_Slang>(node);
				
				targetTable.Insert(index_index, variable);

                // The counter moves only after an insert, so other children leave no gaps: Slang,
                // comment, Slang gives keys 0 and 1.
                ++index_index;
			}
		}

	}
}
