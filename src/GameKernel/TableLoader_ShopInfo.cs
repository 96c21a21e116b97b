/*
 * Parses an XML byte buffer into shop records and inserts them into the table given at
 * construction by their Index. Each Tab element directly under the root becomes one record. Its
 * Item children are read, in order, into the record's ShopItemList. A null table or any parse
 * exception makes LoadBuffer return false and stores the exception for LastException.
 */
namespace GameKernel
{
	using System;
	using System.Collections.Generic;
	using System.Xml;
	using UnityEngine;

	internal class TableLoader_ShopInfo : ILoader
	{
		private TableBase   targetTable;
		private Exception   exception;

		public TableLoader_ShopInfo(TableBase i_targetTable)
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
			// A stored exception, from construction or an earlier failed call, makes this return
			// false at once.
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

			XmlNode node = null;
			var iterator = doc.DocumentElement.ChildNodes.GetEnumerator();
 
			while (iterator.MoveNext())
			{
				node = (XmlNode)iterator.Current;

				// Top-level records are Tab elements; every other child of the root is ignored.
				if ("Tab" != node.Name)
					continue;
				
				var variable = XMLTableLoader.ReadAttributeFromXmlNode<Record_ShopInfo>(node);

				variable.ShopItemList = Parse_ShopItem(node);
				
				targetTable.Insert(variable.Index, variable);
			}
		}

		private ShopItem[]	Parse_ShopItem(XmlNode i_rootNode)
		{
			List<ShopItem> list = new List<ShopItem>();
			XmlNode node = null;
			var iterator = i_rootNode.ChildNodes.GetEnumerator();

			while (iterator.MoveNext())
			{
				node = (XmlNode)iterator.Current;
				
	  
				if ("Item" != node.Name)
					continue;
				
				var variable = XMLTableLoader.ReadAttributeFromXmlNode<ShopItem>(node);
				list.Add(variable);
			}
 
			// A Tab with no Item children gets an empty array rather than null.
			return list.ToArray();
		}
	}
}
