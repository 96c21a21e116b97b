/*
 * Fills the shared GameDatabase with the game's data tables and builds a registry of hand-built
 * effect definitions that are looked up by network sync ID. LoadPreGameDatabase reads a few tables
 * from resources under the Prepatch/ prefix in one synchronous pass. LoadGameDatabase is an
 * iterator that reads the main tables in a fixed order and yields progress fractions, so a caller
 * can spread the load over several frames. At its end it adds fixed Effect_Info entries to the
 * static _networkSyncEffectInfos dictionary, which GetNetworkSyncEffectInfo reads and
 * RegisterEffectInfoForNetworkSync also fills using a running counter. Each loader sets a static
 * flag when it finishes, and later calls then return early.
 */
using UnityEngine; 
using GameKernel;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;

[AppInitializer(-10000)]
public class TableLoading : RootScript.IAppInitializer
{
    /// <summary>
    /// Maps a network sync ID to its effect definition. Entries arrive either with counter-assigned
    /// IDs from RegisterEffectInfoForNetworkSync or with fixed IDs from
    /// Effect_Info.eNetworkSyncValue in the two RegisterEffectFor methods. All of them go through
    /// Dictionary.Add, which throws on a repeated key, so each ID can be registered only once, and
    /// the counter must not reach an ID already taken by a fixed entry.
    /// </summary>
    protected static Dictionary<int, Effect_Info> _networkSyncEffectInfos = new Dictionary<int, Effect_Info>();
    /// <summary>
    /// Set to true only on the last line of LoadPreGameDatabase. If any load before that throws,
    /// the flag stays false and the next call runs every step again from the first table.
    /// </summary>
    public static bool isPreTableLoaded { get; protected set; }
    /// <summary>
    /// Set only as the last step of LoadGameDatabase, after every table and fixed effect is in
    /// place. It stays false if the caller stops enumerating early or a load throws part way.
    /// </summary>
    public static bool isTableLoaded { get; protected set; }

    /// <summary>
    /// Last ID handed out by RegisterEffectInfoForNetworkSync. It starts at the int default of 0
    /// and is pre-incremented before use, so the first registered effect gets 1, the second gets 2,
    /// and so on.
    /// </summary>
    protected static int networkSyncEffectID { get; set; }
    /// <summary>
    /// Returns the effect stored under effectSyncID, or null when there is none. A miss is only
    /// logged, never thrown, so callers must check the result for null themselves.
    /// </summary>
    public static Effect_Info GetNetworkSyncEffectInfo(int effectSyncID)
    {
        Effect_Info effectInfo = null;
        // On a miss TryGetValue sets effectInfo to null and returns false. The branch below logs
        // the missing ID before returning null.
        bool result = _networkSyncEffectInfos.TryGetValue(effectSyncID, out effectInfo);
        if (result== false)
        {
            Debug.Log("not found effect info by networksync id - " + effectSyncID);
            return null;
        }
        return effectInfo;
    }


    /// <summary>
    /// Runs StartLevel_Info.Clear first, then applies the frame-rate option and reseeds Unity's
    /// global random generator.
    /// </summary>
    public void InitializeApplication()
    {
        StartLevel_Info.Clear();

        var maxFPS = GameOption.maxFPS;
        // The value from GameOption.maxFPS is passed through unchanged as Unity's target frame
        // rate.
        Application.targetFrameRate = maxFPS;
        // DateTime.Now.Millisecond is an int from 0 to 999, so FloorToInt leaves it unchanged and
        // the seed is the millisecond part of the current clock. A reading ending in .347 seconds
        // gives seed 347.
        UnityEngine.Random.seed = Mathf.FloorToInt(System.DateTime.Now.Millisecond);
    }

    /// <summary>
    /// Loads six tables from resources under the Prepatch/ prefix in a single call, without
    /// yielding. Each step preloads a TextAsset and hands its raw bytes to GameDatabase under a
    /// table name, and later code looks the table up by that name.
    /// </summary>
    public static void LoadPreGameDatabase()
    {
        // Once every table below has loaded, repeat calls return here and do nothing.
        if (isPreTableLoaded == true)
            return;

        var textActiveSkillInfoString = ResourceManager.instance.PreloadObject<TextAsset>("Prepatch/PreGameDatabase.Table_LocaleString_Loading");
        // The locale strings are keyed by string and loaded through the Additive variant. The
        // Quote, Tip, loading-info and hero-example tables that follow are loaded with plain
        // LoadSimpleXml.
        GameDatabase.AdditiveLoadSimpleXmlStringKeyTable("Table_LocaleString", "LocaleString", typeof(LocaleString), textActiveSkillInfoString.bytes);

        var textQuote = ResourceManager.instance.PreloadObject<TextAsset>("Prepatch/PreGameDatabase.Table_Quote");
        GameDatabase.LoadSimpleXml("Table_Quote", "Quote", typeof(Record_Quote), textQuote.bytes);


        var textTip = ResourceManager.instance.PreloadObject<TextAsset>("Prepatch/PreGameDatabase.Table_Tip");
        GameDatabase.LoadSimpleXml("Table_Tip", "Tip", typeof(Record_Tip), textTip.bytes);

        var textLoadingInfo = ResourceManager.instance.PreloadObject<TextAsset>("Prepatch/PreGameDatabase.Table_Loading_Info");
        GameDatabase.LoadSimpleXml("Table_Loading_Info", "LoadingInfo", typeof(Record_Loading_Info), textLoadingInfo.bytes);

        var textHeroExample = ResourceManager.instance.PreloadObject<TextAsset>("Prepatch/PreGameDatabase.Table_Hero_Example");
        GameDatabase.LoadSimpleXml("Table_Hero_Example", "Example", typeof(Record_Hero_Example), textHeroExample.bytes);

        var textConsoleValue = ResourceManager.instance.PreloadObject<TextAsset>("Prepatch/PreGameDatabase.Table_PreConsole_Value");
        // Console values are also string-keyed. LoadGameDatabase later loads Table_Console_Value
        // with the same ConsoleValue record type, but under its own table name.
        GameDatabase.LoadSimpleXmlStringKeyTable("Table_PreConsole_Value", "ConsoleValue", typeof(ConsoleValue), textConsoleValue.bytes);

        // Reached only after all six loads have returned without throwing.
        isPreTableLoaded = true;
    }

    /// <summary>
    /// Loads the main game tables as an iterator. None of the body runs until the caller starts
    /// enumerating, and the tables, fixed effects and isTableLoaded are complete only if the caller
    /// enumerates to the end. Each yielded float is overall progress, and all work between two
    /// yields happens inside one MoveNext call. On a first run the last value yielded is 0.99,
    /// after which the sequence ends; only the already-loaded path yields 1.0.
    /// </summary>
    public static IEnumerable<float> LoadGameDatabase()
    {
        // When the tables are already loaded, the caller gets a single 1.0 and the sequence ends
        // at once.
        if (isTableLoaded == true)
        {
            yield return 1.0f;
            yield break;
        }

        // Yields 0 before doing any work, so the first MoveNext returns without reading any table.
        yield return 0.0f;

        //
        // 테이블 업데이트에 필요한 정보들을 담고 있는 테이블을 로딩한다.
        //

        TableBase tableLoadInfo = new IntTable();
        // Unlike the tables registered below, this one gets no RegisterLoader/ExecuteLoader pair.
        // It is filled by enumerating TableLoader_TableLoadInfo.LoadXml, which reports its own
        // progress.
        GameDatabase.RegisterTable("Table_Load_Info", tableLoadInfo);


        var tableLoaderLoadInfo = new TableLoader_TableLoadInfo(tableLoadInfo);
        // Declared outside the try so it stays in scope for the yielding loop after it.
        XmlTextReader readerTableLoadInfo = null;

		
		// Only the reader is built inside this try, because C# does not allow yield return inside
		// a try block that has a catch clause. The yielding enumeration therefore runs after the
		// try. Any exception here, including a failed preload, is logged and leaves the reader
		// null.
		try
		{
			// The resource is named GameDatabase.Table_TableLoadInfo, while the table it fills is
			// registered as Table_Load_Info.
			var textTablLoadInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_TableLoadInfo");
			MemoryStream streamTableLoadInfo = new MemoryStream(textTablLoadInfo.bytes);
			readerTableLoadInfo = new XmlTextReader(streamTableLoadInfo);
		}
		catch (System.Exception ex)
		{
			Debug.LogError(ex.ToString());
		}
          
        // With a null reader, the load-info parse is skipped completely and progress moves
        // straight to the 0.7 mark below.
        if (readerTableLoadInfo != null)
        {
            foreach (float loaderProgress in tableLoaderLoadInfo.LoadXml(readerTableLoadInfo))
            {
                // Enumerating LoadXml is what actually drives the load-info parse. Its own 0 to 1
                // progress is mapped onto the first 70 percent of the whole: loader progress 0.5
                // is reported as 0.35, and 1.0 as 0.7.
                yield return 0.7f * loaderProgress;
            }
        }

        // Reports 0.7 whether or not the load-info step ran, so the remaining tables start from
        // the same mark in both cases.
        yield return (0.7f);

        //
        // 각 테이블들을 로딩한다.
        //
        
        TableBase tableHeroExpInfo = new IntTable();
        // Each custom-loader table follows the same sequence: create an IntTable, register it
        // under a name, build a loader around that same table instance and register it under the
        // same name, then preload the TextAsset and call ExecuteLoader with that name and the
        // bytes. The name string ties the three GameDatabase calls together, so changing it in one
        // call but not the others breaks the link between table, loader and data.
        GameDatabase.RegisterTable("Table_Hero_Exp_Info", tableHeroExpInfo);
        ILoader tableLoaderHeroExpInfo = new TableLoader_HeroExpInfo(tableHeroExpInfo);
        GameDatabase.RegisterLoader("Table_Hero_Exp_Info", tableLoaderHeroExpInfo);
        var textHeroExpInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_Hero_Exp_Info");
        // At this point GameDatabase holds only the tables registered above this line. The order
        // of these blocks therefore fixes which tables are already loaded when each loader runs.
        GameDatabase.ExecuteLoader("Table_Hero_Exp_Info", textHeroExpInfo.bytes);
       
        TableBase tableHeroPreloadInfo = new IntTable();
        GameDatabase.RegisterTable("Table_Hero_Preload_Info", tableHeroPreloadInfo);
        ILoader tableLoaderHeroPreloadInfo = new TableLoader_HeroPreloadInfo(tableHeroPreloadInfo);
        GameDatabase.RegisterLoader("Table_Hero_Preload_Info", tableLoaderHeroPreloadInfo);
        var textHeroPreloadInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_Hero_Preload_Info");
        GameDatabase.ExecuteLoader("Table_Hero_Preload_Info", textHeroPreloadInfo.bytes);

        TableBase tableCommonPreloadInfo = new IntTable();
        GameDatabase.RegisterTable("Table_Common_Preload_Info", tableCommonPreloadInfo);
        ILoader tableLoaderCommonPreloadInfo = new TableLoader_CommonPreloadInfo(tableCommonPreloadInfo);
        GameDatabase.RegisterLoader("Table_Common_Preload_Info", tableLoaderCommonPreloadInfo);
        var textCommonPreloadInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_Common_Preload_Info");
        GameDatabase.ExecuteLoader("Table_Common_Preload_Info", textCommonPreloadInfo.bytes);

        TableBase tablePoolInfo = new IntTable();
        GameDatabase.RegisterTable("Table_PoolInfo", tablePoolInfo);
        ILoader tableLoaderPoolInfo = new TableLoader_PoolInfo(tablePoolInfo);
        GameDatabase.RegisterLoader("Table_PoolInfo", tableLoaderPoolInfo);
        var textPoolInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_PoolInfo");
        GameDatabase.ExecuteLoader("Table_PoolInfo", textPoolInfo.bytes);
        
        // From here on, progress is reported as fixed marks between 0.7 and 0.99, placed between
        // groups of tables rather than measured from the work done.
        yield return (0.74f);

        TableBase tableHeroEnchantExpInfo = new IntTable();
        GameDatabase.RegisterTable("Table_Hero_Enchant_Exp_Info", tableHeroEnchantExpInfo);
        ILoader tableLoaderHeroEnchantExpInfo = new TableLoader_HeroEnchantExpInfo(tableHeroEnchantExpInfo);
        GameDatabase.RegisterLoader("Table_Hero_Enchant_Exp_Info", tableLoaderHeroEnchantExpInfo);
        var textHeroEnchantExpInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_Hero_Enchant_Exp_Info");
        GameDatabase.ExecuteLoader("Table_Hero_Enchant_Exp_Info", textHeroEnchantExpInfo.bytes);

        yield return (0.78f);

        TableBase tableHeroEnchantMaterialExpInfo = new IntTable();
        GameDatabase.RegisterTable("Table_Hero_Enchant_Material_Exp_Info", tableHeroEnchantMaterialExpInfo);
        ILoader tableLoaderHeroEnchantMaterialExpInfo = new TableLoader_HeroEnchantMaterialExpInfo(tableHeroEnchantMaterialExpInfo);
        GameDatabase.RegisterLoader("Table_Hero_Enchant_Material_Exp_Info", tableLoaderHeroEnchantMaterialExpInfo);
        var textHeroEnchantMaterialExpInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_Hero_Enchant_Material_Exp_Info");
        GameDatabase.ExecuteLoader("Table_Hero_Enchant_Material_Exp_Info", textHeroEnchantMaterialExpInfo.bytes);

        TableBase tableHeroEvolutionInfo = new IntTable();
        GameDatabase.RegisterTable("Table_Hero_Evolution_Info", tableHeroEvolutionInfo);
        ILoader tableLoaderHeroEvolutionInfo = new TableLoader_HeroEvolutionInfo(tableHeroEvolutionInfo);
        GameDatabase.RegisterLoader("Table_Hero_Evolution_Info", tableLoaderHeroEvolutionInfo);
        var textHeroEvolutionInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_Hero_Evolution_Info");
        GameDatabase.ExecuteLoader("Table_Hero_Evolution_Info", textHeroEvolutionInfo.bytes);

        TableBase tableHeroTranscendInfo = new IntTable();
        // Table, loader and resource names here have no Table_ prefix, and lookups must use
        // "TranscendenceConfiguration" exactly as written.
        GameDatabase.RegisterTable("TranscendenceConfiguration", tableHeroTranscendInfo);
        ILoader tableLoaderHeroTranscendInfo = new TableLoader_HeroTranscendInfo(tableHeroTranscendInfo);
        GameDatabase.RegisterLoader("TranscendenceConfiguration", tableLoaderHeroTranscendInfo);
        var textHeroTranscendInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.TranscendenceConfiguration");
        GameDatabase.ExecuteLoader("TranscendenceConfiguration", textHeroTranscendInfo.bytes);

        yield return (0.8f);

        var textHeroPriceInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_Hero_Price_Info");
        // LoadSimpleXml is the one-call path for tables that use no custom loader class. It takes
        // the table name, a second name string, the record type and the raw bytes.
        GameDatabase.LoadSimpleXml("Table_Hero_Price_Info", "HeroPriceInfo", typeof(Record_Hero_Price_Info), textHeroPriceInfo.bytes);

        TableBase tableHeroRandomLvUpPriceInfo = new IntTable();
        GameDatabase.RegisterTable("Table_Hero_Random_LvUp_Price_Info", tableHeroRandomLvUpPriceInfo);
        ILoader tableLoaderHeroRandomLvUpPriceInfo = new TableLoader_HeroRandomLvUpPriceInfo(tableHeroRandomLvUpPriceInfo);
        GameDatabase.RegisterLoader("Table_Hero_Random_LvUp_Price_Info", tableLoaderHeroRandomLvUpPriceInfo);
        var textHeroRandomLvUpPriceInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_Hero_Random_LvUp_Price_Info");
        GameDatabase.ExecuteLoader("Table_Hero_Random_LvUp_Price_Info", textHeroRandomLvUpPriceInfo.bytes);

        yield return (0.82f);

        // The quest, daily, Quest_Illust, guild and Aphrodite quest tables each get their own
        // IntTable and their own TableLoader_QuestInfo instance. One loader type thus fills five
        // separate tables from five separate resources.
        TableBase tableQuestInfo = new IntTable();
        GameDatabase.RegisterTable("Table_Quest_Info", tableQuestInfo);
        ILoader tableLoaderQuestInfo = new TableLoader_QuestInfo(tableQuestInfo);
        GameDatabase.RegisterLoader("Table_Quest_Info", tableLoaderQuestInfo);
        var textQuestInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_Quest_Info");
        GameDatabase.ExecuteLoader("Table_Quest_Info", textQuestInfo.bytes);

        TableBase tableDailyQuestInfo = new IntTable();
        GameDatabase.RegisterTable("Table_Quest_Daily_Info", tableDailyQuestInfo);
        ILoader tableLoaderDailyQuestInfo = new TableLoader_QuestInfo(tableDailyQuestInfo);
        GameDatabase.RegisterLoader("Table_Quest_Daily_Info", tableLoaderDailyQuestInfo);
        var textDailyQuestInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_Quest_Daily_Info");
        GameDatabase.ExecuteLoader("Table_Quest_Daily_Info", textDailyQuestInfo.bytes);

        TableBase tableIllustQuestInfo = new IntTable();
        GameDatabase.RegisterTable("Table_Quest_Illust_Info", tableIllustQuestInfo);
        ILoader tableLoaderIllustQuestInfo = new TableLoader_QuestInfo(tableIllustQuestInfo);
        GameDatabase.RegisterLoader("Table_Quest_Illust_Info", tableLoaderIllustQuestInfo);
        var textIllustQuestInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_Quest_Illust_Info");
        GameDatabase.ExecuteLoader("Table_Quest_Illust_Info", textIllustQuestInfo.bytes);

        TableBase tableGuildQuestInfo = new IntTable();
        GameDatabase.RegisterTable("Table_Quest_Guild_Info", tableGuildQuestInfo);
        ILoader tableLoaderGuildQuestInfo = new TableLoader_QuestInfo(tableGuildQuestInfo);
        GameDatabase.RegisterLoader("Table_Quest_Guild_Info", tableLoaderGuildQuestInfo);
        var textGuildQuestInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_Quest_Guild_Info");
        GameDatabase.ExecuteLoader("Table_Quest_Guild_Info", textGuildQuestInfo.bytes);

        TableBase tableAphroditeInfo = new IntTable();
        GameDatabase.RegisterTable("Table_Quest_Of_Aphrodite_Info", tableAphroditeInfo);
        ILoader tableLoaderAphroditeInfo = new TableLoader_QuestInfo(tableAphroditeInfo);
        GameDatabase.RegisterLoader("Table_Quest_Of_Aphrodite_Info", tableLoaderAphroditeInfo);
        var texttableLoaderAphroditeInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_Quest_Of_Aphrodite_Info");
        GameDatabase.ExecuteLoader("Table_Quest_Of_Aphrodite_Info", texttableLoaderAphroditeInfo.bytes);

        TableBase tableLevelInfo = new IntTable();
        GameDatabase.RegisterTable("Table_Level_Info", tableLevelInfo);
        ILoader tableLoaderLevelInfo = new TableLoader_LevelInfo(tableLevelInfo);
        GameDatabase.RegisterLoader("Table_Level_Info", tableLoaderLevelInfo);
        var textLevelInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_Level_Info");
        GameDatabase.ExecuteLoader("Table_Level_Info", textLevelInfo.bytes);

        var textUserExpInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_User_Exp_Info");
        GameDatabase.LoadSimpleXml("Table_User_Exp_Info", "UserExpInfo", typeof(Record_User_Exp_Info), textUserExpInfo.bytes);

        var textUserLvExtensionInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_UserLv_Extension_Info");
        GameDatabase.LoadSimpleXml("Table_UserLv_Extension_Info", "ExtensionStatus", typeof(Record_UserLv_Extension_Info), textUserLvExtensionInfo.bytes);

        yield return (0.86f);

        TableBase tableAppearInfo = new IntTable();
        GameDatabase.RegisterTable("Table_Stage_Appear_Info", tableAppearInfo);
        ILoader tableLoaderAppearInfo = new TableLoader_StageAppearInfo(tableAppearInfo);
        GameDatabase.RegisterLoader("Table_Stage_Appear_Info", tableLoaderAppearInfo);
        var textAppearInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_Stage_Appear_Info");
        GameDatabase.ExecuteLoader("Table_Stage_Appear_Info", textAppearInfo.bytes);

        yield return (0.88f);

        // All the reward and raid tables from here through Table_RaidInfo load through
        // LoadSimpleXml, each with its own record type and no custom loader.
        var textArenaReward = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_Arena_Reward");
        GameDatabase.LoadSimpleXml("Table_Arena_Reward", "ArenaReward", typeof(Record_ArenaReward), textArenaReward.bytes);

        var textArenaKeepWinPrice = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_Arena_KeepWin_Price");
        GameDatabase.LoadSimpleXml("Table_Arena_KeepWin_Price", "ArenaKeepWinPrice", typeof(Record_ArenaKeepWinPrice), textArenaKeepWinPrice.bytes);

        var textArenaWeeklyReward = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_Arena_WeeklyReward");
        GameDatabase.LoadSimpleXml("Table_Arena_WeeklyReward", "ArenaWeeklyReward", typeof(Record_ArenaWeeklyReward), textArenaWeeklyReward.bytes);

        var textWaveWeeklyReward = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_Wave_WeeklyReward");
        GameDatabase.LoadSimpleXml("Table_Wave_WeeklyReward", "WaveWeeklyReward", typeof(Record_WaveWeeklyReward), textWaveWeeklyReward.bytes);

        var textWaveCompleteReward = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_Wave_CompleteReward");
        GameDatabase.LoadSimpleXml("Table_Wave_CompleteReward", "WaveCompleteReward", typeof(Record_WaveCompleteReward), textWaveCompleteReward.bytes);

        var textAboutInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_About_Info");
        GameDatabase.LoadSimpleXml("Table_About_Info", "AboutInfo", typeof(Record_AboutInfo), textAboutInfo.bytes);

        var textMonsterArenaReward = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_Monster_Arena_Reward");
        GameDatabase.LoadSimpleXml("Table_Monster_Arena_Reward", "MonsterArenaReward", typeof(Record_MonsterArenaReward), textMonsterArenaReward.bytes);

        var textMonsterArenaWeeklyReward = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_Monster_Arena_WeeklyReward");
        GameDatabase.LoadSimpleXml("Table_Monster_Arena_WeeklyReward", "MonsterArenaWeeklyReward", typeof(Record_MonsterWeeklyReward), textMonsterArenaWeeklyReward.bytes);
        
        var textArenaNetWeeklyReward = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_Arena_Net_WeeklyReward");
        GameDatabase.LoadSimpleXml("Table_Arena_Net_WeeklyReward", "ArenaNetWeeklyReward", typeof(Record_ArenaNetWeeklyReward), textArenaNetWeeklyReward.bytes);

        var textArenaNetLeagueMonthReward = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_ArenaNet_League_MonthReward");
        GameDatabase.LoadSimpleXml("Table_ArenaNet_League_MonthReward", "ArenaNetLeagueMonthReward", typeof(Record_ArenaNetLeagueMonthReward), textArenaNetLeagueMonthReward.bytes);

        var textGuildBattleReward = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_GuildBattle_Reward");
        GameDatabase.LoadSimpleXml("Table_GuildBattle_Reward", "GuildBattleReward", typeof(Record_GuildBattleReward), textGuildBattleReward.bytes);

		var textTotalBattleReward = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_TotalBattle_Reward");
		GameDatabase.LoadSimpleXml("Table_TotalBattle_Reward", "TotalBattleReward", typeof(Record_TotalBattle_Reward), textTotalBattleReward.bytes);

		var textTotalBattleHeroReuse = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_TotalBattle_HeroReuse");
		GameDatabase.LoadSimpleXml("Table_TotalBattle_HeroReuse", "TotalBattleHeroReuse", typeof(Record_TotalBattle_HeroReuse), textTotalBattleHeroReuse.bytes);

        var textVoteRankingReward = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_VoteRanking_Reward");
        GameDatabase.LoadSimpleXml("Table_VoteRanking_Reward", "VoteRankingReward", typeof(Record_VoteRanking_Reward), textVoteRankingReward.bytes);

        var textRaidWeeklyReward = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_Raid_WeeklyReward");
        GameDatabase.LoadSimpleXml("Table_Raid_WeeklyReward", "RaidWeeklyReward", typeof(Record_RaidWeeklyReward), textRaidWeeklyReward.bytes);

        var textRaidInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_RaidInfo");
        GameDatabase.LoadSimpleXml("Table_RaidInfo", "RaidInfo", typeof(Record_RaidInfo), textRaidInfo.bytes);

        yield return (0.9f);

        // The shop, guild shop, giant boss drop and rune cost tables below use custom loaders; the
        // rune convert-cost and round-buff tables after them are simple record tables.
        TableBase tableShopInfo = new IntTable();
        GameDatabase.RegisterTable("Table_Shop_Info", tableShopInfo);
        ILoader tableLoaderShopInfo = new TableLoader_ShopInfo(tableShopInfo);
        GameDatabase.RegisterLoader("Table_Shop_Info", tableLoaderShopInfo);
        var textShopInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_Shop_Info");
        GameDatabase.ExecuteLoader("Table_Shop_Info", textShopInfo.bytes);

        TableBase tableGuildShopInfo = new IntTable();
        GameDatabase.RegisterTable("Table_Guild_Shop_Info", tableGuildShopInfo);
        ILoader tableLoaderGuildShopInfo = new TableLoader_GuildShopInfo(tableGuildShopInfo);
        GameDatabase.RegisterLoader("Table_Guild_Shop_Info", tableLoaderGuildShopInfo);
        var textGuildShopInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_Guild_Shop_Info");
        GameDatabase.ExecuteLoader("Table_Guild_Shop_Info", textGuildShopInfo.bytes);
        
        TableBase tableGuildGiantBossDropReward = new IntTable();
        GameDatabase.RegisterTable("Table_GuildGiantBossDropReward_Info", tableGuildGiantBossDropReward);
        ILoader tableLoaderGuildGiantBossDropRewardInfo = new TableLoader_GuildGiantBossDropReward(tableGuildGiantBossDropReward);
        GameDatabase.RegisterLoader("Table_GuildGiantBossDropReward_Info", tableLoaderGuildGiantBossDropRewardInfo);
        // The resource name differs from the table and loader name. Only this preload uses
        // Table_GuildGiantBoss_Reward; ExecuteLoader and any later lookup use
        // Table_GuildGiantBossDropReward_Info.
        var textGuildGiantBossDropInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_GuildGiantBoss_Reward");
        GameDatabase.ExecuteLoader("Table_GuildGiantBossDropReward_Info", textGuildGiantBossDropInfo.bytes);

        TableBase tableRuneCostInfo = new IntTable();
        GameDatabase.RegisterTable("Table_Rune_Cost_Info", tableRuneCostInfo);
        ILoader tableLoaderRuneCostInfo = new TableLoader_RuneCostInfo(tableRuneCostInfo);
        GameDatabase.RegisterLoader("Table_Rune_Cost_Info", tableLoaderRuneCostInfo);
        var textRuneCostInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_Rune_Cost_Info");
        GameDatabase.ExecuteLoader("Table_Rune_Cost_Info", textRuneCostInfo.bytes);

        var textRuneConvertCostInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_Rune_ConvertCost_Info");
        GameDatabase.LoadSimpleXml("Table_Rune_ConvertCost_Info", "ConvertCostInfo", typeof(Record_Rune_ConvertCost_Info), textRuneConvertCostInfo.bytes);

        var textRoundBuffInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_RoundBuffInfoList");
        GameDatabase.LoadSimpleXml("Table_RoundBuffInfoList", "RoundBuffInfo", typeof(Record_RoundBuffInfo), textRoundBuffInfo.bytes);

        //------------------------------------------------------------------
        // 팀 덱 효과 테이블
        var textTeamDeckEffectInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_TeamDeckEffect_Info");
        GameDatabase.LoadSimpleXml("Table_TeamDeckEffect_Info", "TeamDeckEffect_Info", typeof(Record_TeamDeckEffect_Info), textTeamDeckEffectInfo.bytes);

        TableBase tableLuckyBoxRewardInfo = new IntTable();
        GameDatabase.RegisterTable("Table_LuckyBoxReward_Info", tableLuckyBoxRewardInfo);
        ILoader tableLoaderLuckyBoxRewardInfo = new TableLoader_LuckyBoxRewardInfo(tableLuckyBoxRewardInfo);
        GameDatabase.RegisterLoader("Table_LuckyBoxReward_Info", tableLoaderLuckyBoxRewardInfo);
        var textLuckyBoxRewardInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_LuckyBoxReward_Info");
        GameDatabase.ExecuteLoader("Table_LuckyBoxReward_Info", textLuckyBoxRewardInfo.bytes);

        TableBase tableEquipItemAbilityGroupInfo = new IntTable();
        GameDatabase.RegisterTable("Table_EquipItem_AbilityGroup_Info", tableEquipItemAbilityGroupInfo);
        ILoader tableLoaderEquipItemAbilityGroupInfo = new TableLoader_EquipItemAbilityGroupInfo(tableEquipItemAbilityGroupInfo);
        GameDatabase.RegisterLoader("Table_EquipItem_AbilityGroup_Info", tableLoaderEquipItemAbilityGroupInfo);
        var textEquipItemAbilityGroupInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_EquipItem_AbilityGroup_Info");
        GameDatabase.ExecuteLoader("Table_EquipItem_AbilityGroup_Info", textEquipItemAbilityGroupInfo.bytes);

        var textEquipItemCostInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_EquipItem_Cost_Info");
        GameDatabase.LoadSimpleXml("Table_EquipItem_Cost_Info", "EquipItemCostInfo", typeof(Record_EquipItem_Cost_Info), textEquipItemCostInfo.bytes);

        TableBase tableEquipItemEnchantMaterial = new IntTable();
        GameDatabase.RegisterTable("Table_EquipItem_Enchant_Material", tableEquipItemEnchantMaterial);
        ILoader tableLoaderEquipItemEnchantMaterial = new TableLoader_EquipItemEnchantMaterial(tableEquipItemEnchantMaterial);
        GameDatabase.RegisterLoader("Table_EquipItem_Enchant_Material", tableLoaderEquipItemEnchantMaterial);
        var textEquipItemEnchantMaterial = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_EquipItem_Enchant_Material");
        GameDatabase.ExecuteLoader("Table_EquipItem_Enchant_Material", textEquipItemEnchantMaterial.bytes);

        TableBase tableEquipItemManufactureMaterial = new IntTable();
        GameDatabase.RegisterTable("Table_EquipItem_Manufacture_Material", tableEquipItemManufactureMaterial);
        ILoader tableLoaderEquipItemManufactureMaterial = new TableLoader_EquipItemManufactureMaterial(tableEquipItemManufactureMaterial);
        GameDatabase.RegisterLoader("Table_EquipItem_Manufacture_Material", tableLoaderEquipItemManufactureMaterial);
        var textEquipItemManufacturMaterial = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_EquipItem_Manufacture_Material");
        GameDatabase.ExecuteLoader("Table_EquipItem_Manufacture_Material", textEquipItemManufacturMaterial.bytes);

        yield return (0.92f);

        TableBase tableFirstRewardInfo = new IntTable();
        GameDatabase.RegisterTable("Table_FirstReward_Info", tableFirstRewardInfo);
        ILoader tableLoaderFirstRewardInfo = new TableLoader_FirstRewardInfo(tableFirstRewardInfo);
        GameDatabase.RegisterLoader("Table_FirstReward_Info", tableLoaderFirstRewardInfo);
        // The resource is MissionFirstRewardTable, but the data is registered and looked up as
        // Table_FirstReward_Info.
        var textFirstRewardInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.MissionFirstRewardTable");
        GameDatabase.ExecuteLoader("Table_FirstReward_Info", textFirstRewardInfo.bytes);

        TableBase tableTowerRewardInfo = new IntTable();
        GameDatabase.RegisterTable("Table_TowerReward", tableTowerRewardInfo);
        ILoader tableLoaderTowerRewardInfo = new TableLoader_Tower(tableTowerRewardInfo);
        GameDatabase.RegisterLoader("Table_TowerReward", tableLoaderTowerRewardInfo);
        var textTowerRewardInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_TowerReward");
        GameDatabase.ExecuteLoader("Table_TowerReward", textTowerRewardInfo.bytes);

        TableBase tableGuildDungeonRewardInfo = new IntTable();
        GameDatabase.RegisterTable("Table_GuildDungeonReward", tableGuildDungeonRewardInfo);
        ILoader tableLoaderGuildDungeonRewardInfo = new TableLoader_GuildDungeon(tableGuildDungeonRewardInfo);
        GameDatabase.RegisterLoader("Table_GuildDungeonReward", tableLoaderGuildDungeonRewardInfo);
        var textGuildDungeonRewardInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_GuildDungeonReward");
        GameDatabase.ExecuteLoader("Table_GuildDungeonReward", textGuildDungeonRewardInfo.bytes);

        TableBase tableSlangtInfo = new IntTable();
        GameDatabase.RegisterTable("Table_Slang_Info", tableSlangtInfo);
        ILoader tableLoaderSlangtInfo = new TableLoader_Slang(tableSlangtInfo);
        GameDatabase.RegisterLoader("Table_Slang_Info", tableLoaderSlangtInfo);
        // The Table_Slangs resource fills the table named Table_Slang_Info.
        var textSlangInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_Slangs");
        GameDatabase.ExecuteLoader("Table_Slang_Info", textSlangInfo.bytes);
		
		TableBase tablePackageListInfo = new IntTable();
		// PackageList is registered without the Table_ prefix, and its resource name uses the same
		// bare form.
		GameDatabase.RegisterTable("PackageList", tablePackageListInfo);
		ILoader tableLoaderPackageListInfo = new TableLoader_PackageListInfo(tablePackageListInfo);
		GameDatabase.RegisterLoader("PackageList", tableLoaderPackageListInfo);
		var textPackageListInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.PackageList");
		GameDatabase.ExecuteLoader("PackageList", textPackageListInfo.bytes);

        yield return (0.94f);

        TableBase tablePopupShopInfo = new IntTable();
        GameDatabase.RegisterTable("Table_PopupShop_Info", tablePopupShopInfo);
        ILoader tableLoaderPopupShopInfo = new TableLoader_PopupShopInfo(tablePopupShopInfo);
        GameDatabase.RegisterLoader("Table_PopupShop_Info", tableLoaderPopupShopInfo);
        var textPopupInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_PopupShop_Info");
        GameDatabase.ExecuteLoader("Table_PopupShop_Info", textPopupInfo.bytes);

        var textConsoleValue = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_Console_Value");
        // Same ConsoleValue record type and string keys as Table_PreConsole_Value from
        // LoadPreGameDatabase, but registered under its own table name.
        GameDatabase.LoadSimpleXmlStringKeyTable("Table_Console_Value", "ConsoleValue", typeof(ConsoleValue), textConsoleValue.bytes);
        yield return (0.96f);

        TableBase tableClanConfiguration = new IntTable();
        GameDatabase.RegisterTable("Table_ClanConfiguration", tableClanConfiguration);
        ILoader tableLoaderClanConfiguration = new TableLoader_ClanConfiguration(tableClanConfiguration);
        GameDatabase.RegisterLoader("Table_ClanConfiguration", tableLoaderClanConfiguration);
        var textClanConfiguration = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_ClanConfiguration");
        GameDatabase.ExecuteLoader("Table_ClanConfiguration", textClanConfiguration.bytes);

        yield return (0.97f);

        var textHeroEssenceStampPriceInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_Hero_EssenceStamp_Price_Info");
        GameDatabase.LoadSimpleXml("Table_Hero_EssenceStamp_Price_Info", "HeroEssenceStampPriceInfo", typeof(Record_HeroEssenceStampPriceInfo), textHeroEssenceStampPriceInfo.bytes);

        yield return (0.98f);

        var textHeroHeroEssenceStampInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_Hero_EssenceStamp_Info");
        GameDatabase.LoadSimpleXml("Table_Hero_EssenceStamp_Info", "HeroEssenceStampInfo", typeof(Record_HeroEssenceStempInfo), textHeroHeroEssenceStampInfo.bytes);

        var tableArenaNetLeagueRankInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_Arena_Net_League_Rank_Info");
        GameDatabase.LoadSimpleXml("Table_Arena_Net_League_Rank_Info", "Rank", typeof(Record_ArenaNetLeagueRankInfo), tableArenaNetLeagueRankInfo.bytes);

        // This is the last progress value a first run yields. The siege, total battle, boss raid,
        // practise and time attack tables after it, and the fixed effects, all load in the final
        // MoveNext call.
        yield return (0.99f);

        var textSiegeSeasonReward = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_Siege_SeasonReward");
        GameDatabase.LoadSimpleXml("Table_Siege_SeasonReward", "SiegeSeasonReward", typeof(Record_Siege_SeasonReward), textSiegeSeasonReward.bytes);

        // The siege season reward just above uses LoadSimpleXml, while the siege dungeon reward
        // uses its own loader class.
        TableBase tableSiegeDungeonRewardInfo = new IntTable();
        GameDatabase.RegisterTable("Table_Siege_Dungeon_Reward", tableSiegeDungeonRewardInfo);
        ILoader tableLoader_SiegeDungeonRewardInfo = new TableLoader_SiegeDungeonReward(tableSiegeDungeonRewardInfo);
        GameDatabase.RegisterLoader("Table_Siege_Dungeon_Reward", tableLoader_SiegeDungeonRewardInfo);
        var textSiegeDungeonRewardInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_Siege_Dungeon_Reward");
        GameDatabase.ExecuteLoader("Table_Siege_Dungeon_Reward", textSiegeDungeonRewardInfo.bytes);

        TableBase tableTotalBattle = new IntTable();
        GameDatabase.RegisterTable("Table_TotalBattle", tableTotalBattle);
        ILoader tableLoader_TotalBattle = new TableLoader_TotalBattle(tableTotalBattle);
        GameDatabase.RegisterLoader("Table_TotalBattle", tableLoader_TotalBattle);
        var textTotalBattle = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_TotalBattle");
        GameDatabase.ExecuteLoader("Table_TotalBattle", textTotalBattle.bytes);

        // Same four-step pattern as the other custom-loader tables, even though these local names
        // start with a capital letter.
        TableBase BossRaidDifficultyRewardInfo = new IntTable();
        GameDatabase.RegisterTable("Table_BossRaid_DifficultyReward", BossRaidDifficultyRewardInfo);
        ILoader TableLoader_BossRaidDifficultyRewardRewardInfo = new TableLoader_BossRaidDifficultyReward(BossRaidDifficultyRewardInfo);
        GameDatabase.RegisterLoader("Table_BossRaid_DifficultyReward", TableLoader_BossRaidDifficultyRewardRewardInfo);
        var textBossRaidDifficultyRewardInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_BossRaid_DifficultyReward");
        GameDatabase.ExecuteLoader("Table_BossRaid_DifficultyReward", textBossRaidDifficultyRewardInfo.bytes);

        var textPractiseInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_Practise_Info");
        GameDatabase.LoadSimpleXml("Table_Practise_Info", "PractiseInfo", typeof(Record_PractiseInfo), textPractiseInfo.bytes);

        var textTimeAttack = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_TimeAttack");
        GameDatabase.LoadSimpleXml("Table_TimeAttack", "StageInfo", typeof(Record_TimeAttackStageInfo), textTimeAttack.bytes);

        var textTimeAttackReward = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_TimeAttack_Reward");
        GameDatabase.LoadSimpleXml("Table_TimeAttack_Reward", "Reward", typeof(Record_TimeAttackReward), textTimeAttackReward.bytes);

        //
        // 코드에서 직접 참조하는 이펙트들을 스크립트에 등록해준다.
        //
		RegisterEffectForDamageReflectionNHpRecovery();
		// Both registration methods add entries under fixed IDs with Dictionary.Add, so each may
		// run only once per process. For this path that holds because the isTableLoaded guard at
		// the top prevents a second full pass.
		RegisterEffectForBossDamageAddAndComboAttackBlockAndKnockBackAniBlock();

        // Set only here, after the last table and both groups of fixed effects are registered.
        isTableLoaded = true;
    }
	/// <summary>
	/// Gives effectInfo the next counter ID and stores it under that ID, so
	/// GetNetworkSyncEffectInfo can later return this same object from the ID alone. Any
	/// NetworkSyncID already on the object is overwritten, and registering one object twice stores
	/// it under two IDs.
	/// </summary>
	public static void RegisterEffectInfoForNetworkSync(Effect_Info effectInfo)
	{
		// Pre-increment: with the counter at 4, the effect gets 5, and the counter stays at 5 for
		// the next call.
		effectInfo.NetworkSyncID = ++networkSyncEffectID;

		if(effectInfo.NetworkSyncID == (int)Effect_Info.eNetworkSyncValue.REGENERATION_FIGHTER)
		{
			// NetworkSyncID is nullable; .Value reads back the ID assigned just above, so it is
			// never null at this point.
			_networkSyncEffectInfos.Add(effectInfo.NetworkSyncID.Value, effectInfo);
		}
		else
		{
			_networkSyncEffectInfos.Add(effectInfo.NetworkSyncID.Value, effectInfo);
		}
	}
    /// <summary>
    /// Builds two fixed effects and stores them under their eNetworkSyncValue IDs. One applies
    /// hp_damagereflection to the target, and the other applies hp_recoveryPerDamage to the caster.
    /// Both take their source value from the target, with a base SrcValue of 0 and minimum and
    /// maximum rates of 1.0. Their IDs come from the enum, so networkSyncEffectID is not advanced.
    /// </summary>
    public static void RegisterEffectForDamageReflectionNHpRecovery()
	{
		//반사
		Effect_Info temp = new Effect_Info();
		
		temp.Type = Effect_Info.eType.active;
		temp.SrcFormula = Effect_Info.eFormula.target;
		temp.SrcValueName = Formula.eValue.srcvalue;
		// SrcValue holds a SecureFloat, so the float literal 0 is converted with an explicit cast.
		temp.SrcValue = (SecureFloat)0f;
		temp.SrcValue_Max_Rate = 1.0f;
		temp.SrcValue_Min_Rate = 1.0f;
		
		temp.DestFormula = Effect_Info.eFormula.target;
		temp.DestValueName = Formula.eValue.hp_damagereflection;
		
		// The ID is set directly from the enum instead of through
		// RegisterEffectInfoForNetworkSync, so it does not use up a counter value.
		temp.NetworkSyncID = (int)Effect_Info.eNetworkSyncValue.hp_damagereflection; //feedback effect
		_networkSyncEffectInfos.Add(temp.NetworkSyncID.Value, temp);
		Effect_Info temp2 = new Effect_Info();
		
		temp2.Type = Effect_Info.eType.active;
		temp2.SrcFormula = Effect_Info.eFormula.target;
		temp2.SrcValueName = Formula.eValue.srcvalue;
		temp2.SrcValue = (SecureFloat)0f;
		temp2.SrcValue_Max_Rate = 1.0f;
		temp2.SrcValue_Min_Rate = 1.0f;
		
		// This destination formula is the caster, while the reflection entry above uses the
		// target.
		temp2.DestFormula = Effect_Info.eFormula.caster;
		temp2.DestValueName = Formula.eValue.hp_recoveryPerDamage;
		
		// Stored under hp_recovery, which is a different enum name from its DestValueName
		// hp_recoveryPerDamage. Lookups through GetNetworkSyncEffectInfo must use the hp_recovery
		// ID.
		temp2.NetworkSyncID = (int)Effect_Info.eNetworkSyncValue.hp_recovery; //feedback effect
		_networkSyncEffectInfos.Add(temp2.NetworkSyncID.Value, temp2);

	}
    /// <summary>
    /// Builds three fixed effects keyed by their eNetworkSyncValue IDs: bossdamage_add,
    /// comboattackblock_rate and knockbackActionBlock. Each takes a source value of 0 from the
    /// caster and applies to the value of the same name on the target. Unlike the two effects in
    /// the method above, these take their source from the caster and set both rate limits to -1.
    /// </summary>
    public static void RegisterEffectForBossDamageAddAndComboAttackBlockAndKnockBackAniBlock()
	{
		Effect_Info bossDamageAddInfo = new Effect_Info();
		
		bossDamageAddInfo.Type = Effect_Info.eType.active;
		bossDamageAddInfo.SrcFormula = Effect_Info.eFormula.caster;
		bossDamageAddInfo.SrcValueName = Formula.eValue.srcvalue;
		bossDamageAddInfo.SrcValue = (SecureFloat)0f;
		bossDamageAddInfo.SrcValue_Max_Rate = -1f;
		bossDamageAddInfo.SrcValue_Min_Rate = -1f;
		
		bossDamageAddInfo.DestFormula = Effect_Info.eFormula.target;
		bossDamageAddInfo.DestValueName = Formula.eValue.bossdamage_add;
		
		bossDamageAddInfo.NetworkSyncID = (int)Effect_Info.eNetworkSyncValue.bossdamage_add;
		// Dictionary.Add throws if bossdamage_add's ID is already present, for example from a
		// counter-assigned effect that reached the same number.
		_networkSyncEffectInfos.Add(bossDamageAddInfo.NetworkSyncID.Value, bossDamageAddInfo);
		Effect_Info comboAttackBlockInfo = new Effect_Info();
		
		comboAttackBlockInfo.Type = Effect_Info.eType.active;
		comboAttackBlockInfo.SrcFormula = Effect_Info.eFormula.caster;
		comboAttackBlockInfo.SrcValueName = Formula.eValue.srcvalue;
		comboAttackBlockInfo.SrcValue = (SecureFloat)0f;
		comboAttackBlockInfo.SrcValue_Max_Rate = -1f;
		comboAttackBlockInfo.SrcValue_Min_Rate = -1f;
		
		comboAttackBlockInfo.DestFormula = Effect_Info.eFormula.target;
		comboAttackBlockInfo.DestValueName = Formula.eValue.comboattackblock_rate;
		
		comboAttackBlockInfo.NetworkSyncID = (int)Effect_Info.eNetworkSyncValue.comboattackblock_rate;
		// The same rule holds here: comboattackblock_rate's ID must not already be in the
		// dictionary.
		_networkSyncEffectInfos.Add(comboAttackBlockInfo.NetworkSyncID.Value, comboAttackBlockInfo);
		Effect_Info knockbackActionBlockInfo = new Effect_Info();
		
		knockbackActionBlockInfo.Type = Effect_Info.eType.active;
		knockbackActionBlockInfo.SrcFormula = Effect_Info.eFormula.caster;
		knockbackActionBlockInfo.SrcValueName = Formula.eValue.srcvalue;
		knockbackActionBlockInfo.SrcValue = (SecureFloat)0f;
		knockbackActionBlockInfo.SrcValue_Max_Rate = -1f;
		knockbackActionBlockInfo.SrcValue_Min_Rate = -1f;
		
		knockbackActionBlockInfo.DestFormula = Effect_Info.eFormula.target;
		knockbackActionBlockInfo.DestValueName = Formula.eValue.knockbackActionBlock;
		
		knockbackActionBlockInfo.NetworkSyncID = (int)Effect_Info.eNetworkSyncValue.knockbackActionBlock;
		// As with the two entries above, a repeated knockbackActionBlock ID makes Add throw, and
		// the entries added before that point stay registered.
		_networkSyncEffectInfos.Add(knockbackActionBlockInfo.NetworkSyncID.Value, knockbackActionBlockInfo);

	}

}
