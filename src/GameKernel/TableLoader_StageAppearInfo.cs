/*
 * Parses an XML byte buffer into stage appearance records and inserts them into the table given at
 * construction, keyed by Index. load reads each StageAppearInfo element directly under the root.
 * It fills that record's AppearList from the element's AppearInfo children, kept in document
 * order. A null table or any parse exception makes LoadBuffer return false, and LastException then
 * holds the cause.
 */
namespace GameKernel
{
	using System;
	using System.Collections.Generic;
	using System.Xml;
	using UnityEngine;

	internal class TableLoader_StageAppearInfo : ILoader
	{
		private TableBase   targetTable;
		private Exception   exception;

		public TableLoader_StageAppearInfo(TableBase i_targetTable)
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

				if ("StageAppearInfo" != node.Name)
					continue;
				
				var variable = XMLTableLoader.ReadAttributeFromXmlNode<StageAppearInfo>(node);
				// Only direct AppearInfo children are read; a stage without any gets an empty
				// array rather than null.
				variable.AppearList = Parse_Appear_Info(node);
				
				targetTable.Insert(variable.Index, variable);
			}
		}
		private AppearInfo[] Parse_Appear_Info(XmlNode i_rootNode)
		{
			List<AppearInfo> list = new List<AppearInfo>();
			XmlNode node = null;
			var iterator = i_rootNode.ChildNodes.GetEnumerator();

			while (iterator.MoveNext())
			{
				node = (XmlNode)iterator.Current;
				
	  
				if ("AppearInfo" != node.Name)
					continue;

				var variable = XMLTableLoader.ReadAttributeFromXmlNode<AppearInfo>(node);
				list.Add(variable);
			}
 
			return list.ToArray();
		}
	}
}
