/*
 * Registers a set of integer-keyed tables with their loaders in GameDatabase, then reads an index
 * document that lists other table files and loads each one. The constructor has to run first,
 * because every ExecuteLoader branch in LoadTable relies on the loader registered there under the
 * same table name. The index can be read all at once through ILoader.LoadBuffer, or through
 * LoadXml, which yields progress values so a caller can spread loading over frames. For each index
 * entry, LoadTable fetches the file as a TextAsset and chooses, by table name, either the
 * registered loader or one of GameDatabase's generic XML loaders.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using UI;
using GameKernel;

namespace GameKernel
{
#region Class /// Table_Load_Info

/// <summary>
/// Acts as the ILoader for the index document; the records it reads are not inserted into a table,
/// and each one only triggers LoadTable.
/// </summary>
class TableLoader_TableLoadInfo : ILoader
{
    TableBase targetTable;
    /// <summary>
    /// Set by the constructor when the target table is null, or by LoadBuffer when parsing throws;
    /// once set, every later LoadBuffer call returns false at once, and it is exposed as
    /// LastException.
    /// </summary>
    Exception exception;

    public TableLoader_TableLoadInfo(TableBase i_targetTable)
    {
        this.targetTable = i_targetTable;
        // A null table is recorded as an error, but the constructor still goes on to register the
        // other tables, so only LoadBuffer is blocked.
        if (this.targetTable == null) {
            this.exception = new Exception("table cannot be null");
        }

        {
            // Each block creates a fresh IntTable and registers it under a name, then registers a
            // loader bound to that same instance under the same name; the name must match the case
            // label in LoadTable that passes it to ExecuteLoader.
            TableBase table = new IntTable();
            GameDatabase.RegisterTable("Table_Hero_Info", table);
            ILoader loader = new TableLoader_HeroInfo(table);
            GameDatabase.RegisterLoader("Table_Hero_Info", loader);    
        }

        {
            TableBase table = new IntTable();
            GameDatabase.RegisterTable("Table_Skill_Info", table);
            ILoader loader = new TableLoader_SkillInfo(table);
            GameDatabase.RegisterLoader("Table_Skill_Info", loader);    
        }

        {
            TableBase table = new IntTable();
            GameDatabase.RegisterTable("Table_DropBag", table);
            ILoader loader = new TableLoader_DropBag(table);
            GameDatabase.RegisterLoader("Table_DropBag", loader);    
        }

        {
            TableBase table = new IntTable();
            GameDatabase.RegisterTable("Table_Hero_Resist_Info", table);
            ILoader loader = new TableLoader_HeroResistInfo(table);
            GameDatabase.RegisterLoader("Table_Hero_Resist_Info", loader);
        }

        {
            TableBase table = new IntTable();
            GameDatabase.RegisterTable("Table_Rune_Info", table);
            ILoader loader = new TableLoader_RuneInfo(table);
            GameDatabase.RegisterLoader("Table_Rune_Info", loader);
        }

        {
            TableBase table = new IntTable();
            GameDatabase.RegisterTable("Table_EventHandler", table);
            ILoader loader = new TableLoader_EventHandler(table);
            GameDatabase.RegisterLoader("Table_EventHandler", loader);
        }

        {
            TableBase table = new IntTable();
            GameDatabase.RegisterTable("Table_AIPhase_Info", table);
            ILoader loader = new TableLoader_AIPhase_Info(table);
            GameDatabase.RegisterLoader("Table_AIPhase_Info", loader);
        }

		{
            // The four infinite-wave difficulties share one loader class, but each gets its own
            // table and its own loader instance, so their rows stay in separate tables.
            TableBase table = new IntTable();
            GameDatabase.RegisterTable("Table_InfiniteWave_Info_Normal", table);
            ILoader loader = new TableLoader_InfiniteWaveInfo(table);
            GameDatabase.RegisterLoader("Table_InfiniteWave_Info_Normal", loader);
        }
		{
            TableBase table = new IntTable();
            GameDatabase.RegisterTable("Table_InfiniteWave_Info_Hard", table);
            ILoader loader = new TableLoader_InfiniteWaveInfo(table);
            GameDatabase.RegisterLoader("Table_InfiniteWave_Info_Hard", loader);
        }
		{
            TableBase table = new IntTable();
            GameDatabase.RegisterTable("Table_InfiniteWave_Info_VeryHard", table);
            ILoader loader = new TableLoader_InfiniteWaveInfo(table);
            GameDatabase.RegisterLoader("Table_InfiniteWave_Info_VeryHard", loader);
        }
		{
            TableBase table = new IntTable();
            GameDatabase.RegisterTable("Table_InfiniteWave_Info_FinalityHard", table);
            ILoader loader = new TableLoader_InfiniteWaveInfo(table);
            GameDatabase.RegisterLoader("Table_InfiniteWave_Info_FinalityHard", loader);
        }
		{
            TableBase table = new IntTable();
            GameDatabase.RegisterTable("Table_EquipItem_Info", table);
            ILoader loader = new TableLoader_EquipItemInfo(table);
            GameDatabase.RegisterLoader("Table_EquipItem_Info", loader);
        }
		
		// Forces a full garbage collection and waits for pending finalizers before the constructor
		// returns.
		GC.Collect();
        GC.WaitForPendingFinalizers();
    }

    Exception ILoader.LastException 
    {
        get { return exception; }
    }

    /// <summary>
    /// Returns false without parsing if an error is already stored, including one from the
    /// constructor; otherwise any exception from parsing or table loading is stored, logged and
    /// turned into false.
    /// </summary>
    bool ILoader.LoadBuffer(byte[] buffer)
    {
        if (this.exception != null) {
            return false;
        }
        try
        {
            MemoryStream ms = new MemoryStream(buffer);
            XmlTextReader reader = new XmlTextReader(ms);
            // With no resolver, the reader does not fetch external DTDs or entities referenced by
            // the buffer.
            reader.XmlResolver = null;

            this.load(reader);
        }
        catch (Exception e)
        {
            this.exception = e;
            Debug.LogError(this.exception.ToString());
            return false;
        }
        return true;
    }


    /// <summary>
    /// Loads every listed table synchronously in document order; only direct children of the root
    /// named TableLoadInfo are used, and entries for which ReadAttributeFromXmlNode returns null
    /// are skipped.
    /// </summary>
    private void load(XmlTextReader i_xmlReader)
    {
        XmlDocument doc = new XmlDocument();
        doc.Load(i_xmlReader);

        for (int i = 0; i < doc.DocumentElement.ChildNodes.Count; ++i)
        {
            XmlNode node = doc.DocumentElement.ChildNodes[i];
            if ("TableLoadInfo" != node.Name)
            {
                continue;
            }

            Record_Table_Load_Info recordTableLoadInfo = XMLTableLoader.ReadAttributeFromXmlNode<Record_Table_Load_Info>(node);
            if (recordTableLoadInfo != null)
            {
                LoadTable(recordTableLoadInfo);
            }
        }
    }

    /// <summary>
    /// Reads the same index as load, but collects all records first and then loads them one by one,
    /// yielding the fraction of entries reached at intervals of about 0.2 seconds of real time.
    /// </summary>
    public IEnumerable<float> LoadXml(XmlTextReader i_xmlReader)
    {
        XmlDocument doc = new XmlDocument();
        doc.Load(i_xmlReader);
		
		List<Record_Table_Load_Info> tableLoadInfos = new List<Record_Table_Load_Info>();
        for (int i = 0; i < doc.DocumentElement.ChildNodes.Count; ++i)
        {
            XmlNode node = doc.DocumentElement.ChildNodes[i];
            if ("TableLoadInfo" != node.Name)
            {
                continue;
            }

            Record_Table_Load_Info recordTableLoadInfo = XMLTableLoader.ReadAttributeFromXmlNode<Record_Table_Load_Info>(node);
            if (recordTableLoadInfo != null)
            {
                tableLoadInfos.Add(recordTableLoadInfo);
            }
        }
		
		// An index with no usable entries ends the enumeration without yielding any value.
		if (tableLoadInfos.Count <= 0)
		{
            yield break;
		}
		
        float count = 0;
        float yieldStep = 0.2f;
        // Time.realtimeSinceStartup makes the intervals follow wall-clock time regardless of time
        // scale.
        float yieldTime = Time.realtimeSinceStartup + yieldStep;

        for (int i = 0; i < tableLoadInfos.Count; ++i)
        {
            Record_Table_Load_Info tableLoadInfo = tableLoadInfos[i];
            count++;
            // Progress is yielded before the current table loads, so count already includes it:
            // with 10 entries, a yield during the fourth gives 4/10 = 0.4 while that table is
            // still unloaded. The deadline advances by a fixed 0.2 s rather than from the current
            // time, so after a long stall several consecutive entries may each yield.
            if (yieldTime < Time.realtimeSinceStartup)
            {
                yieldTime += yieldStep;
                yield return count / tableLoadInfos.Count;
            }
            LoadTable(tableLoadInfo);
        }
    }

    /// <summary>
    /// Looks up the file named by the record through ResourceManager; if no TextAsset comes back,
    /// the entry is dropped without any log.
    /// </summary>
    private void LoadTable(Record_Table_Load_Info i_recordTableLoadInfo)
    {
        TextAsset textAsset = ResourceManager.instance.PreloadObject<TextAsset>(i_recordTableLoadInfo.TableFileName);
        if (null == textAsset)
        {
            return;
        }
		// Names registered in the constructor go through ExecuteLoader and their custom loader; a
		// false result is only logged, and loading continues with the next entry. The other names
		// are parsed by GameDatabase.LoadSimpleXml, which is given the table name, the XML element
		// name that holds each record, and the record type.
		switch (i_recordTableLoadInfo.TableName)
		{
			case "Table_Hero_Info":
				{
					if(GameDatabase.ExecuteLoader(i_recordTableLoadInfo.TableName,textAsset.bytes) == false)
					{
						Debug.Log("Load table fail!! : " + i_recordTableLoadInfo.TableFileName);						
					}
				}
				break;
			case "Table_Skill_Info":
				{
					if(GameDatabase.ExecuteLoader(i_recordTableLoadInfo.TableName,textAsset.bytes) == false)
					{
						Debug.Log("Load table fail!! : " + i_recordTableLoadInfo.TableFileName);						
					}
				}
				break;
			case "Table_DropBag":
				{
					if(GameDatabase.ExecuteLoader(i_recordTableLoadInfo.TableName,textAsset.bytes) == false)
					{
						Debug.Log("Load table fail!! : " + i_recordTableLoadInfo.TableFileName);						
					}
				}
				break;
			case "Table_Networkplay_Environment_Info":
				{
					GameDatabase.LoadSimpleXml("Table_Networkplay_Environment_Info", "NetworkplayEnvironmentInfo", typeof(Record_Networkplay_Environment_Info), textAsset.bytes);
				}
				break;
			case "Table_Hero_Resist_Info":
				{
					if(GameDatabase.ExecuteLoader(i_recordTableLoadInfo.TableName,textAsset.bytes) == false)
					{
						Debug.Log("Load table fail!! : " + i_recordTableLoadInfo.TableFileName);						
					}
				}
				break;
			case "Table_Rune_Info":
				{
					if(GameDatabase.ExecuteLoader(i_recordTableLoadInfo.TableName,textAsset.bytes) == false)
					{
						Debug.Log("Load table fail!! : " + i_recordTableLoadInfo.TableFileName);						
					}
				}
				break;
			// These three entries use AdditiveLoadSimpleXmlStringKeyTable instead of
			// LoadSimpleXml, with the same argument layout.
			case "Table_Audio_Info":
				{
					GameDatabase.AdditiveLoadSimpleXmlStringKeyTable("Table_Audio_Info", "AudioInfo", typeof(Record_Audio_Info), textAsset.bytes);
				}
				break;
			case "Table_Fx_Info":
				{
					GameDatabase.AdditiveLoadSimpleXmlStringKeyTable("Table_Fx_Info", "FxInfo", typeof(Record_Fx_Info), textAsset.bytes);
				}
				break;
			case "Table_LocaleString":
				{
					GameDatabase.AdditiveLoadSimpleXmlStringKeyTable("Table_LocaleString", "LocaleString", typeof(LocaleString), textAsset.bytes);
				}
				break;
			case "Table_EventHandler":
				{
					if(GameDatabase.ExecuteLoader(i_recordTableLoadInfo.TableName,textAsset.bytes) == false)
					{
						Debug.Log("Load table fail!! : " + i_recordTableLoadInfo.TableFileName);						
					}
				}
				break;
			case "Table_WorldMap":
				{
					GameDatabase.LoadSimpleXml("Table_WorldMap", "WorldPart", typeof(Record_WorldPart), textAsset.bytes);                    
				}
				break;
			case "Table_Attend_Reward":
				{
					GameDatabase.LoadSimpleXml("Table_Attend_Reward", "AttendInfo", typeof(Record_AttendInfo), textAsset.bytes);                    
				}
				break;
			case "Table_AIPhase_Info":
				{
					if(GameDatabase.ExecuteLoader(i_recordTableLoadInfo.TableName,textAsset.bytes) == false)
					{
						Debug.Log("Load table fail!! : " + i_recordTableLoadInfo.TableFileName);						
					}
				}
				break;
			case "Table_LevelDifficulty":
				{
					GameDatabase.LoadSimpleXml("Table_LevelDifficulty", "LevelDifficulty", typeof(Record_LevelDifficultyInfo), textAsset.bytes);
				}
				break;
			case "Table_Hero_Illust":
				{
					GameDatabase.LoadSimpleXml("Table_Hero_Illust", "HeroIllustInfo", typeof(Record_IllustInfo), textAsset.bytes);
				}
				break;
			case "Table_Hero_NewList":
				{
					GameDatabase.LoadSimpleXml("Table_Hero_NewList", "NewHeroInfo", typeof(Record_NewHeroInfo), textAsset.bytes);
				}
				break;
			case "Table_EventKey":
				{
					GameDatabase.LoadSimpleXml("Table_EventKey", "EventKey", typeof(Record_EventKey), textAsset.bytes);
				}
				break;
			case "Table_TutorialStep":
				{
					GameDatabase.LoadSimpleXml("Table_TutorialStep", "TutorialStep", typeof(Record_TutorialStep), textAsset.bytes);
				}
				break;
			case "Table_SelectLevelGroup":
				{
					GameDatabase.LoadSimpleXml("Table_SelectLevelGroup", "LevelGroup", typeof(Record_SelectLevelGroup), textAsset.bytes);
				}
				break;
			case "Table_InfiniteWave_Info_Normal":
				{
					if(GameDatabase.ExecuteLoader(i_recordTableLoadInfo.TableName,textAsset.bytes) == false)
					{
						Debug.Log("Load table fail!! : " + i_recordTableLoadInfo.TableFileName);						
					}
				}
				break;
			case "Table_InfiniteWave_Info_Hard":
				{
					if(GameDatabase.ExecuteLoader(i_recordTableLoadInfo.TableName,textAsset.bytes) == false)
					{
						Debug.Log("Load table fail!! : " + i_recordTableLoadInfo.TableFileName);						
					}
				}
				break;
			case "Table_InfiniteWave_Info_VeryHard":
				{
					if(GameDatabase.ExecuteLoader(i_recordTableLoadInfo.TableName,textAsset.bytes) == false)
					{
						Debug.Log("Load table fail!! : " + i_recordTableLoadInfo.TableFileName);						
					}
				}
				break;
			case "Table_InfiniteWave_Info_FinalityHard":
				{
					if(GameDatabase.ExecuteLoader(i_recordTableLoadInfo.TableName,textAsset.bytes) == false)
					{
						Debug.Log("Load table fail!! : " + i_recordTableLoadInfo.TableFileName);						
					}
				}
				break;
			case "Table_ChattingOption":
				{
					GameDatabase.LoadSimpleXml("Table_ChattingOption", "Option", typeof(Record_ChattingOption), textAsset.bytes);
				}
				break;
			case "Table_Invite_Reward":
				{
					GameDatabase.LoadSimpleXml("Table_Invite_Reward", "RewardInfo", typeof(Record_Invite_Reward), textAsset.bytes);
				}
				break;
			case "Table_EquipItem_Info":
				{
					if(GameDatabase.ExecuteLoader(i_recordTableLoadInfo.TableName,textAsset.bytes) == false)
					{
						Debug.Log("Load table fail!! : " + i_recordTableLoadInfo.TableFileName);						
					}
				}
				break;
			
			// An index entry with an unknown table name only logs a warning; its file has already
			// been preloaded above, but nothing is loaded from it.
			default:
                Debug.LogWarning("Table load failed!! : " + i_recordTableLoadInfo.TableName);
				break;
		}
    }
}

#endregion /// Table_Load_Info
}
