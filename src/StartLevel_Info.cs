/*
 * Static settings and results shared by a level run: the stage record, hero arrays, nicknames,
 * game number, mode flags, start skills and point gains. A level reads these at the start and
 * fills them in at the end. Every member is a static auto-property, so values live across scene
 * loads until Clear or ClearPartyInfo resets them. Clear leaves some members untouched, such as
 * realPlayingTime, game_start_time, preQuestCompleteCount and hallOfHeroes, so those keep their
 * last values.
 */
using UnityEngine;
using GameKernel;
using System.Collections.Generic;
using System;

public class StartLevel_Info
{

    /// <summary>
    /// The under-dungeon level reads its Index to mark the stage cleared, to set the auto-mode move
    /// target and to send the reward request; Clear sets it to null.
    /// </summary>
    public static Stage_Info recordStageInfo{ get; set; }

    public static Play_Hero_Info[] partyList{ get; set; }

    public static Play_Hero_Info[] enemyList{ get; set; }

    public static Play_Hero_Info[] deckHeroList { get; set; }

    public static Play_Hero_Info[] enemyDeckHeroList { get; set; }

    public static Play_Hero_Info[] guildMemberList { get; set; }

    public static string playerNickName { get; set; }
    public static string enemyNickName { get; set; }

    public static string enemyWinMessage { get; set; }

    /// <summary>
    /// Server game number sent with the dungeon end request, the reward request and the hero option
    /// calls.
    /// </summary>
    public static long gameNo { get; set; }

    /// <summary>
    /// The under-dungeon level sets this to the current stage in auto mode, and
    /// Coroutine_GoCharacter_Select sets it to 0 when auto mode is off.
    /// </summary>
    public static int moveStageIndex { get; set; }

    public static bool autoStart { get; set; }

    public static float realPlayingTime { get; set; }

    public static bool arenaMode { get; set; }
    public static bool arenaRestart { get; set; }
    public static bool arenaRestart_ByGem { get; set; }
    public static bool arenaKeepWin { get; set; }

    public static bool arenaNetMode { get; set; }

    public static bool waveMode { get; set; }

	public static bool towerMode { get; set; }

	public static bool pigMode { get; set; }

	public static bool guildDungeonMode { get; set; }
	/// <summary>
	/// 신 리뉴얼.
	/// 속성 던젼
	/// </summary>
	public static bool eventDungeonMode { get; set; }
	public static bool eventWeaponDungeon { get; set; }
	public static bool eventArmorDungeon { get; set; }
	public static bool eventAccDungeon { get; set; }
	public static bool eventHeroDungeon { get; set; }
	public static bool eventElectroDungeon { get; set; }
	/// <summary>
	/// 신 리뉴얼.
	/// 원소 던젼
	/// </summary>
    public static bool attributeDungeonMode { get; set; }

	public static bool friendMatchMode { get; set; }

	public static bool worldmapOpenMode { get; set; }

	public static bool guildBattleMode { get; set; }

	public static bool randomGuildBattleMode { get; set; }

	public static bool totalBattleMode { get; set; }

	public static bool hallOfHeroes { get; set; }

	public static long 	visitUesr_no { get; set; }

    public static int     arenaWinCount { get; set; }             // 연승 카운트

    public static bool enableAutoSkill { get; set; }

    public static uint preUserLV { get; set; }
    public static uint preUserExp { get; set; }
    /// <summary>
    /// After a clear this is compared with the quest manager's count; a higher current count
    /// triggers the quest-complete notice.
    /// </summary>
    public static int preQuestCompleteCount { get; set; }

    /// <summary>
    /// Clear replaces it with a new empty list, so it is not null after Clear.
    /// </summary>
    public static List<SecureInt> startSkillList { get; set; }       // 게임 시작시 캐스팅될 스킬   
    
    /// <summary>
    /// Passed together with gameNo to the hero option coroutine at the start and at the end of a
    /// run.
    /// </summary>
    public static DateTime game_start_time { get; set; }

    public static int     resurrectionCount { get; set; }
    
    public static int     hpPotionCount { get; set; }

    public static long arenaFriendNo { get; set; }

    public static bool    bossLevel { get; set; }

    public static bool 	showAdvice { get; set; }
    
    public static bool   revengeMode { get; set; }
    
    /// <summary>
	/// 신 리뉴얼.
	/// 몬스터 아레나
	/// </summary>
    public static bool   monsterArenaMode { get; set; }
    
    public static bool  monsterArenaRestart { get; set; }
    
    public static bool  monsterArenaRestart_ByGem { get; set; }
    
    
    public static bool   guildGiantBossMode { get; set; }
    
    /// <summary>
    /// Set from the difference between the after and before clan scores in the dungeon-end
    /// response; zero suppresses the guild point notice.
    /// </summary>
    public static int    getGuildPoint { get; set; }
    
    /// <summary>
    /// Current loyalty from the response minus the cached loyalty; zero suppresses the service
    /// point notice.
    /// </summary>
    public static int    getServicePoint { get; set; }

    public static int    getHonorPoint  { get; set; }
    
    public static int    getRankPoint  { get; set; }

    public static int    getGuildBattleWinPoint  { get; set; }

    public static int    getExtensionPoint_R  { get; set; }
    public static int    getExtensionPoint_G  { get; set; }
    public static int    getExtensionPoint_B  { get; set; }

    public static int 	 getEssenceFire	{get; set;}
   
    public static int 	 getEssenceIce	{get; set;}
    
    public static int 	 getEssenceEarth	{get; set;}
   
    public static int 	 getEssenceElectric	{get; set;}
    
    /// <summary>
    /// Cleared together with guildUnderDungeonOpen when a dungeon-end request returns an error.
    /// </summary>
    public static bool guildSiegeBattleMode {get; set;}
    public static bool guildBattleRestart {get; set;}
    
    public static bool useGemStone { get; set; }

    /// <summary>
    /// 던전 입장 권한.
    /// true = 누구나(권한)
    /// false = 길마만 입장 클랜 클리어는 상태체크에서 확인(권한)
    /// </summary>
    public static bool guildUnderDungeonOpen { get; set; }


    
    public static bool netRaidMode { get; set; }
    public static bool bossraidmode { get; set; }

    /// <summary>이번 라운드에서 획득한 별 수</summary>
    public static int getDimensionStone{ get; set; }

    // 이전 랭킹
    public static int getRankingUpGrade { get; set; }
    // 타워 획득 인덱스
    public static int getTowerAutoIndex { get; set; }
    // 공성전 아레나 자동전투
    public static bool getSiegeAutoGameMode { get; set; }
 
    

    /// <summary>
    /// Prepares the values for a new run. The enemy, deck and guild member arrays become
    /// zero-length arrays, so code can iterate them without a null check, while partyList and
    /// recordStageInfo become null.
    /// </summary>
    public static void Clear()
    {
        recordStageInfo = null;

        partyList = null;
        enemyList = new Play_Hero_Info[0];
        deckHeroList = new Play_Hero_Info[0];
        enemyDeckHeroList = new Play_Hero_Info[0];
        guildMemberList = new Play_Hero_Info[0];
        playerNickName = "Player";
        enemyNickName = "Enemy";
        enemyWinMessage = string.Empty;
        gameNo = 0;
        moveStageIndex = 0;
        arenaMode = false;
        arenaRestart = false;
        arenaRestart_ByGem = false;
        arenaNetMode = false;
        waveMode = false;
	    towerMode = false;
		pigMode = false;
		guildDungeonMode = false;
		eventDungeonMode = false;
		attributeDungeonMode = false;
		friendMatchMode = false;
		worldmapOpenMode = false;
		guildBattleMode = false;
		randomGuildBattleMode = false;
		totalBattleMode = false;
        arenaWinCount = 0;
        visitUesr_no = 0;
        // The one flag that Clear sets to true rather than false.
        enableAutoSkill = true;
        startSkillList = new List<SecureInt>();
        resurrectionCount = 0;
        hpPotionCount = 0;
        arenaFriendNo = 0;
        bossLevel = false;
        showAdvice = false;
        revengeMode = false;
        autoStart = false;
        monsterArenaMode = false; 
        guildGiantBossMode = false;
        getGuildPoint = 0;
        getServicePoint = 0;
        getHonorPoint = 0;
        getExtensionPoint_R = 0;
        getExtensionPoint_G = 0;
        getExtensionPoint_B = 0;
	    getEssenceFire = 0;
		getEssenceIce = 0;
	    getEssenceEarth = 0;
		getEssenceElectric = 0;
        
        guildSiegeBattleMode = false;
        guildBattleRestart = false;
        useGemStone = false;
        guildUnderDungeonOpen = false;
		// A chained assignment sets all five event dungeon flags to false in one statement.
		eventWeaponDungeon = 
		eventArmorDungeon = 
		eventAccDungeon = 
		eventHeroDungeon = 
		eventElectroDungeon = false;
        netRaidMode = false;
        getDimensionStone =0;
        getRankingUpGrade = 0;
		getTowerAutoIndex = 0;
        getSiegeAutoGameMode = false;
    }

	/// <summary>
	/// Resets only the enemy, deck, enemy deck and guild member arrays to empty, and leaves
	/// partyList, the mode flags and the counters as they were.
	/// </summary>
	public static void ClearPartyInfo()
	{
        enemyList = new Play_Hero_Info[0];
        deckHeroList = new Play_Hero_Info[0];
        enemyDeckHeroList = new Play_Hero_Info[0];
        guildMemberList = new Play_Hero_Info[0];
	}
	
}
