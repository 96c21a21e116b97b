/*
 * Parses an XML byte buffer into rune records and inserts them into the table given at
 * construction, keyed by each record's Index. load takes the RuneInfo elements directly under the
 * root. It gives each one a RuneEffectList built from its RuneEffectInfo children, kept in
 * document order. If the table is null or an exception is raised during parsing, LoadBuffer
 * returns false and LastException reports the cause.
 */
namespace GameKernel
{
	using System;
	using System.Collections.Generic;
	using System.Xml;
	using UnityEngine;

	internal class TableLoader_RuneInfo : ILoader
	{
		private TableBase   targetTable;
		private Exception   exception;

		public TableLoader_RuneInfo(TableBase i_targetTable)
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
				// With no resolver, external entities or DTDs named in the data are not fetched.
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

				if ("RuneInfo" != node.Name)
					continue;
				
				var variable = XMLTableLoader.ReadAttributeFromXmlNode<Record_Rune_Info>(node);
				variable.RuneEffectList = Parse_RuneEffectInfo(node);
				
				targetTable.Insert(variable.Index, variable);
			}
		}
		private Rune_Effect_Info[] Parse_RuneEffectInfo(XmlNode i_rootNode)
		{
			List<Rune_Effect_Info> list = new List<Rune_Effect_Info>();
			XmlNode node = null;
			var iterator = i_rootNode.ChildNodes.GetEnumerator();

			while (iterator.MoveNext())
			{
				node = (XmlNode)iterator.Current;
				
	  
				if ("RuneEffectInfo" != node.Name)
					continue;

				var variable = XMLTableLoader.ReadAttributeFromXmlNode<Rune_Effect_Info>(node);
				list.Add(variable);
			}
 
			// An element with no RuneEffectInfo children yields an empty array, not null.
			return list.ToArray();
		}
	}
}
