/*
 * Turns an XML byte buffer into quest records and inserts them into the table given at
 * construction. LoadBuffer wraps the bytes in a stream and an XML reader and passes the reader to
 * load. load walks the root element's direct children and builds a record from each QuestInfo
 * element. It then attaches arrays parsed from that element's QuestTask and QuestReward children.
 * Any exception ends the load and is kept for LastException, including the one the constructor
 * stores for a null table.
 */
namespace GameKernel
{
	using System;
	using System.Collections.Generic;
	using System.Xml;
	using UnityEngine;

	internal class TableLoader_QuestInfo : ILoader
	{
		private TableBase   targetTable;
		/// <summary>
		/// Set by the constructor on a null table or by a failed load; once set, every later
		/// LoadBuffer call returns false without parsing.
		/// </summary>
		private Exception   exception;

		public TableLoader_QuestInfo(TableBase i_targetTable)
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

				if ("QuestInfo" != node.Name)
					continue;
				
				var variable = XMLTableLoader.ReadAttributeFromXmlNode<Record_Quest_Info>(node);
				variable.TaskList = Parse_QuestTask(node);
				variable.RewardList = Parse_QuestReward(node);
				
				// Records are keyed by the Index value read from their own element.
				targetTable.Insert(variable.Index, variable);
			}
		}
		private Quest_Task[] Parse_QuestTask(XmlNode i_rootNode)
		{
			List<Quest_Task> list = new List<Quest_Task>();
			XmlNode node = null;
			var iterator = i_rootNode.ChildNodes.GetEnumerator();

			while (iterator.MoveNext())
			{
				node = (XmlNode)iterator.Current;
				
	  
				if ("QuestTask" != node.Name)
					continue;

				var variable = XMLTableLoader.ReadAttributeFromXmlNode<Quest_Task>(node);
				list.Add(variable);
			}
 
			return list.ToArray();
		}
		private Quest_Reward[] Parse_QuestReward(XmlNode i_rootNode)
		{
			List<Quest_Reward> list = new List<Quest_Reward>();
			XmlNode node = null;
			var iterator = i_rootNode.ChildNodes.GetEnumerator();

			while (iterator.MoveNext())
			{
				node = (XmlNode)iterator.Current;
				
	  
				if ("QuestReward" != node.Name)
					continue;

				var variable = XMLTableLoader.ReadAttributeFromXmlNode<Quest_Reward>(node);
				list.Add(variable);
			}
 
			return list.ToArray();
		}
	}
}
