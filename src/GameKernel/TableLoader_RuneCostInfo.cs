/*
 * Parses an XML byte buffer into rune cost records and inserts each into the table given at
 * construction, keyed by the record's Index. load scans only the root's direct children named
 * RuneCostInfo. For each one it reads the record and fills RuneCostSubInfoList from that element's
 * RuneCostSubInfo children, in document order. A null table or any parse exception makes
 * LoadBuffer return false and leaves the exception in LastException.
 */
namespace GameKernel
{
	using System;
	using System.Collections.Generic;
	using System.Xml;
	using UnityEngine;

	internal class TableLoader_RuneCostInfo : ILoader
	{
		private TableBase   targetTable;
		private Exception   exception;

		public TableLoader_RuneCostInfo(TableBase i_targetTable)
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
			// A stored exception, whether from construction or an earlier failed call, makes this
			// return false at once.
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

				if ("RuneCostInfo" != node.Name)
					continue;
				
				var variable = XMLTableLoader.ReadAttributeFromXmlNode<Record_Rune_Cost_Info>(node);
				variable.RuneCostSubInfoList = Parse_RuneCostSubInfo(node);
				
				targetTable.Insert(variable.Index, variable);
			}
		}
		private Rune_Cost_SubInfo[] Parse_RuneCostSubInfo(XmlNode i_rootNode)
		{
			List<Rune_Cost_SubInfo> list = new List<Rune_Cost_SubInfo>();
			XmlNode node = null;
			var iterator = i_rootNode.ChildNodes.GetEnumerator();

			while (iterator.MoveNext())
			{
				node = (XmlNode)iterator.Current;
				
	  
				// ChildNodes also yields text and comment nodes; the name check skips them along
				// with any other elements.
				if ("RuneCostSubInfo" != node.Name)
					continue;

				var variable = XMLTableLoader.ReadAttributeFromXmlNode<Rune_Cost_SubInfo>(node);
				list.Add(variable);
			}
 
			return list.ToArray();
		}
	}
}
