/*
 * Parses an XML byte buffer into siege dungeon reward records, one per SiegeLevel child of the
 * root, inserted into the supplied table by Index. For each level, Parse_RewardInfo_Item makes one
 * pass over its direct children. That pass sorts Item and Hero elements into two lists, which
 * become the arrays of a single SiegeDungeonRewardInfo. A null table or any parse exception ends
 * the load; LoadBuffer returns false and keeps the exception.
 */
namespace GameKernel
{
	using System;
	using System.Collections.Generic;
	using System.Xml;
	using UnityEngine;

	internal class TableLoader_SiegeDungeonReward : ILoader
	{
		private TableBase   targetTable;
		private Exception   exception;

		public TableLoader_SiegeDungeonReward(TableBase i_targetTable)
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

				if ("SiegeLevel" != node.Name)
					continue;
				
				var variable = XMLTableLoader.ReadAttributeFromXmlNode<Record_SiegeDungeon_Reward>(node);
				variable.RewardInfo = Parse_RewardInfo_Item(node);
				
				targetTable.Insert(variable.Index, variable);
			}
		}
		/// <summary>
		/// A level with no Item or Hero children still gets a SiegeDungeonRewardInfo holding two
		/// empty arrays. Example: children Item, Hero, Item give a Reward_Item of length 2 and a
		/// Reward_Hero of length 1, each in document order.
		/// </summary>
		private SiegeDungeonRewardInfo Parse_RewardInfo_Item(XmlNode i_rootNode)
		{
			List<SiegeDungeonRewardItem> list_item = new List<SiegeDungeonRewardItem>();
			List<SiegeDungeonRewardHero> list_hero = new List<SiegeDungeonRewardHero>();
			XmlNode         node        = null;
			var             iterator    = i_rootNode.ChildNodes.GetEnumerator();
			SiegeDungeonRewardItem var_item  = null;
			SiegeDungeonRewardHero var_hero  = null;

			while (iterator.MoveNext())
			{
				node    = (XmlNode)iterator.Current;
				if ("Item" == node.Name)
				{
					var_item = XMLTableLoader.ReadAttributeFromXmlNode<SiegeDungeonRewardItem>(node);
					list_item.Add(var_item);
				}
				else if ("Hero" == node.Name)
				{
					var_hero = XMLTableLoader.ReadAttributeFromXmlNode<SiegeDungeonRewardHero>(node);
					list_hero.Add(var_hero);
				}
			}
 
			var data = new SiegeDungeonRewardInfo();
			data.Reward_Item = list_item.ToArray();
			data.Reward_Hero = list_hero.ToArray();
			return data;
		}

		/// <summary>
		/// Collects only the Hero children of a node, in document order, into an array; load gets
		/// its heroes through Parse_RewardInfo_Item instead.
		/// </summary>
		private SiegeDungeonRewardHero[] Parse_RewardInfo_Hero(XmlNode i_rootNode)
		{
			List<SiegeDungeonRewardHero> list = new List<SiegeDungeonRewardHero>();
			XmlNode node = null;
			var iterator = i_rootNode.ChildNodes.GetEnumerator();

			while (iterator.MoveNext())
			{
				node = (XmlNode)iterator.Current;
				
	  
				if ("Hero" != node.Name)
					continue;
				
				var variable = XMLTableLoader.ReadAttributeFromXmlNode<SiegeDungeonRewardHero>(node);
				list.Add(variable);
			}
 
			return list.ToArray();
		}
	}
}
