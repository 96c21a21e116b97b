/*
 * Parses an XML byte buffer into skill records, each holding a tree of actions, and inserts them
 * into the table given at construction by Index. load visits the SkillInfo children of the root.
 * Parsing_Action_Info reads each Action together with its Effect, Remote and nested Action
 * children, and Parsing_Remote_Info calls back into Parsing_Action_Info. As a result, actions nest
 * as deeply as the XML does. Every parsed effect is passed to
 * TableLoading.RegisterEffectInfoForNetworkSync as it is read. On failure the exception is logged
 * and stored, and a confirm panel shows a localized load-failure message.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

namespace GameKernel
{
	internal class TableLoader_SkillInfo : ILoader
	{
		TableBase targetTable;
		/// <summary>
		/// Non-null after a null table or after a failure in LoadBuffer or load; LoadBuffer checks
		/// it first and returns false.
		/// </summary>
		Exception exception;

		public TableLoader_SkillInfo(TableBase i_targetTable)
		{
			targetTable = i_targetTable;

			if (null == targetTable)
			{
				exception = new System.Exception("table cannot be null");
			}
		}                
		System.Exception ILoader.LastException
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
                var memStream   = new System.IO.MemoryStream(buffer);
                var xmlReader   = new XmlTextReader(memStream);
                xmlReader.XmlResolver = null;
                load(xmlReader);
            }
            catch (Exception excp)
            {
                exception= excp;
                Debug.LogError(exception.ToString());

                // ApplicationQuit is passed as the panel's callback, so the application's exit is
                // tied to this message.
                PanelRoot.Show<UIPanel_Message_Confirm>().Coroutine_ShowMessage(LocaleString.Find("System.Data.LoadFail.Message"), ApplicationQuit);
                return false;
            }

			return true;
		}
        private void ApplicationQuit()
        {
            Application.Quit();
        }
		private void load(XmlTextReader i_xmlReader)
        {
            // Exceptions raised here are caught and stored locally, so they never reach the catch
            // in LoadBuffer. Because the exception field is set, any later LoadBuffer call on this
            // instance returns false at its first check.
            try
            {
                var doc = new XmlDocument();
                doc.Load(i_xmlReader);

                XmlNode parentNode  = null;

                var iterator = doc.DocumentElement.ChildNodes.GetEnumerator();
 
                while (iterator.MoveNext())
                {
                    parentNode = (XmlNode)iterator.Current;

                    
                    if ("SkillInfo" != parentNode.Name)
                            continue;

                    // A SkillInfo without an Index attribute is skipped with a warning before any
                    // of its actions are parsed, so none of its effects are registered.
                    if (null == parentNode.Attributes["Index"])
                    {
                        Debug.LogWarning("Index is null : Table_Skill_Info");
                        continue;
                    }

                    // Actions are parsed before the record is built, so a skill with no direct
                    // Action children can be skipped with a warning and never inserted.
                    var action_info_list    = Parsing_Action_Info(parentNode);

                    if (0 == action_info_list.Length)
                    {
                        Debug.LogWarning("Skill_Action is empty : Table_Skill_Info");
                        continue;
                    }

                    var variable            = XMLTableLoader.ReadAttributeFromXmlNode<Record_Skill_Info>(parentNode);
                    variable.ActionList     = action_info_list;
                    targetTable.Insert(variable.Index, variable);                      
                }
            }
            catch (Exception excp)
            {
                exception = excp;
                Debug.LogError(exception.ToString());

                PanelRoot.Show<UIPanel_Message_Confirm>().Coroutine_ShowMessage(LocaleString.Find("System.Data.LoadFail.Message"), ApplicationQuit);
            }

		}

		/// <summary>
		/// Returns one Action_Info per direct Action child, in document order. Each action gets its
		/// Effect children, its Remote children (each with its own nested actions) and its nested
		/// Action children through a recursive call. An Action inside an Action therefore lands in
		/// the outer one's ActionList, not beside it.
		/// </summary>
		Action_Info[] Parsing_Action_Info(XmlNode i_rootNode)
		{
			List<Action_Info> list = new List<Action_Info>();
			XmlNode parentNode = null;

			var iterator = i_rootNode.ChildNodes.GetEnumerator();

			while (iterator.MoveNext())
			{
				parentNode = (XmlNode)iterator.Current;
				
	  
				if ("Action" != parentNode.Name)
					continue;

				var effect_info_list    = Parsing_Effect_Info(parentNode);
                var remote_info_list    = Parsing_Remote_Info(parentNode);
                var action_info_list    = Parsing_Action_Info(parentNode);
                
				var variable            = XMLTableLoader.ReadAttributeFromXmlNode<Action_Info>(parentNode);
				variable.EffectList     = effect_info_list;
                variable.RemoteList     = remote_info_list;
                variable.ActionList     = action_info_list;
	  
				list.Add(variable);
			}
 
			return list.ToArray();
		}
        Effect_Info[] Parsing_Effect_Info(XmlNode i_rootNode)
        {
            List<Effect_Info> list = new List<Effect_Info>();
            XmlNode parentNode = null;
            var iterator = i_rootNode.ChildNodes.GetEnumerator();

            while (iterator.MoveNext())
            {
                parentNode = (XmlNode)iterator.Current;
                
	  
                if ("Effect" != parentNode.Name)
                    continue;

                var variable = XMLTableLoader.ReadAttributeFromXmlNode<Effect_Info>(parentNode);
                // Each effect is registered as soon as it is read, before its action or skill
                // record is built.
                TableLoading.RegisterEffectInfoForNetworkSync(variable);
                list.Add(variable);
            }
 
            return list.ToArray();
        }
        Remote_Info[] Parsing_Remote_Info(XmlNode i_rootNode)
        {
            List<Remote_Info> list = new List<Remote_Info>();
            XmlNode parentNode  = null;
            var iterator    = i_rootNode.ChildNodes.GetEnumerator();

            while (iterator.MoveNext())
            {
                parentNode = (XmlNode)iterator.Current;
                
	  
                if ("Remote" != parentNode.Name)
                    continue;

                var action_info_list    = Parsing_Action_Info(parentNode);

                // A Remote with no nested Action children is dropped with the same warning text
                // used for empty skills; Effect children placed directly under a Remote are not
                // read.
                if (0 == action_info_list.Length)
                {
                    Debug.LogWarning("Skill_Action is empty : Table_Skill_Info");
                    continue;
                }

                var variable            = XMLTableLoader.ReadAttributeFromXmlNode<Remote_Info>(parentNode);
                variable.ActionList     = action_info_list;
                list.Add(variable);
            }
 
            return list.ToArray();
        }
	}
}
