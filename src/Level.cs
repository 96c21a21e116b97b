/*
 * A per-scene stage runner that subclasses extend through its virtual coroutines. Start waits for
 * the scene state and the level design manager to finish. It then loads light probes, preloads
 * audio and level design data and rescans the A* graph. Next it runs Coroutine_StartLevel, and
 * only then starts the BGM and ambient audio. The state setter drives AvatarManager's pause flag,
 * and pause sits on top of state by saving and restoring the earlier state.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

using GameKernel;

/// <summary>
/// 스테이지 시뮬레이터
/// </summary>
public partial class Level : MonoBehaviour
{
   
    static Level _instance = null;
    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so it is null before this level wakes and after it is
    /// destroyed.
    /// </summary>
    public static Level instance {
        get { return _instance; }
	}

	/// <summary>
	/// 3 * 60 gives 180 seconds.
	/// </summary>
	public const float ArenaTimeLimit = 3.0f * 60.0f; // 브금 없어질 시간 3분(초단위로)
	
    /// <summary>
    /// Values are written out explicitly, so adding a member does not shift the numbers of the
    /// existing ones.
    /// </summary>
    public enum eType
    {
        Annihilation = 0,
        FriendMatch = 1,
        Arena = 2,
		InfiniteWave = 3,
		Tower = 4,
		GiantBoss = 5,
		DailyMission = 6,
		ArenaTagMode = 7,
		GuildTower	= 8,
		EventMission	= 9,
		AttributeDungeon= 10,
        MonsterArena	= 11,
		ArenaNet = 12,
		Siege = 13,
		Siege_Dungeon = 14,
        GuildBattle = 15,
        TotalBattle = 16,
		NetBossRaid = 17,
    }

    public enum eState
    {
        StartLevel = 0,
        InLevel = 1,
        EndLevel = 2,
        PauseLevel = 3,
    }

    public enum eResult
    {
        Doing = 0,
        Success,
        Fail,
        Error,
    }

    public eType type {get; protected set;}

    protected eState m_eState;
    public eState state
    {
        get { return m_eState; }

        protected set
        {
            m_eState = value;
            
			// 값 본래의 의미는, Level 업데이트상태에서 AvatarManager에 업데이트를 시킬 것인가 판단하기 위함이지만, 
			// 암튼 이것으로는 EndLevel, PauseLevel에서 AvatarManager를 y가 아닌 n상태로 하면 EndLevel이나 PauseLevel에서도 업데이트를 하지 않도록 할 수 있으니 그렇게 하자.
            if (m_eState == eState.StartLevel || m_eState == eState.EndLevel || m_eState == eState.PauseLevel)
            {
                // Of the four states, only InLevel lets avatars update.
                AvatarManager.instance.pause = true;
            }
            else
            {
                AvatarManager.instance.pause = false;
            }
        }
    }


	public eResult result {get; protected set;}
	
	public bool isScanPath {get; protected set;}
	
	protected bool m_isPause = false;
	public bool pause
	{
	    set
	    {
	        // Setting true while already paused returns early, so m_oldState is not overwritten
	        // with PauseLevel. Without this, unpausing would leave the level stuck in PauseLevel.
	        if( value ==true && m_isPause == true ) return;
	        
	        m_isPause = value;
	        if( m_isPause )
	        {
	            m_oldState = state;
	            state = eState.PauseLevel;
	            
	        }
	        else
	        {
	            state = m_oldState;
	        }
	    }
	    
	    get { return m_isPause; }
	}
	
	/// <summary>
	/// Defaults to InLevel, so clearing pause without an earlier pause switches the level to
	/// InLevel.
	/// </summary>
	eState m_oldState = eState.InLevel;
	
	//Growing /////////////////////////////////////////////
	public int dropBagIndex
	{
		get
		{
			// Returns 0 while the scene state has no stage info loaded.
			if( SceneState_Level.instance.stageInfo == null ) return 0;
			
			return SceneState_Level.instance.stageInfo.DropBagIndex;
		}
	}
	///////////////////////////////////////////////////////

	public LightProbes listProbePrefabs;
    
    public GameObject levelObjectRoot;

	/// <summary>
	/// 해당 레벨에 사용되는 playtime을 저장한다. 초기화를 하지 않을 경우 이어서 측정된다.
	/// </summary>
	public float playtime { get; set; }
	
	/// <summary>
	/// 레벨에 배치된 몬스터와 오브젝트의 정보관리
	/// </summary>
	public LevelDesignManager levelDesignManager { get; private set; }

    public List<AvatarAttachObject> playerAttachObjectList = new List<AvatarAttachObject>();

    ////BGM
    public string bgmAudioInfoName = string.Empty;
    public string ambientAudioInfoName = string.Empty;


    void Awake()
    {
        _instance = this;
        // The avatar manager is reset in Awake, so it is ready before this level's Start runs.
        AvatarManager.instance.InitializeAvatarManager();

        // 게임 셋팅에 저장된 프레임을 적용시킨다. 이렇게 하면 모든 스테이지에 동일한 프레임 값이 유지된다.
        int frame = GameOption.maxFPS;
        GameOption.maxFPS = frame;
    }

    // Level이 파괴될때 수행하여야 할 일 작성
    protected virtual void DestroyLevel()
    {
    }

    void OnDestroy()
    {
        // Subclass cleanup runs before the level's avatars are released and the singleton is
        // cleared, so overrides can still reach both.
        DestroyLevel();

        AvatarManager.instance.ReleaseLevelAvatar();
        _instance = null;
    }

    IEnumerator Start()
    {
        // 넷 초기화 작업이 필요할때.
        while (null != SceneState_Level.instance
            && false == SceneState_Level.instance.isDone)
        {
            // Waits one frame at a time until the scene state reports done. If there is no scene
            // state, the loop is skipped.
            yield return new WaitForEndOfFrame();
        }

        // 레벨디자인 컴포넌트가 붙어 있어야 한다.
        levelDesignManager = GetComponentInChildren<LevelDesignManager>();
        // Without a LevelDesignManager child, both this wait and the later preload are skipped.
        // Otherwise Start holds until the manager reports started.
        if (null != levelDesignManager)
        {
            while (false == levelDesignManager.isStarted)
            {
                yield return new WaitForEndOfFrame();
            }
        }

		// Probes are instantiated from listProbePrefabs only when none are loaded, so any probes
		// already set stay in place.
		if( null == UnityEngine.LightmapSettings.lightProbes && null != listProbePrefabs )
			UnityEngine.LightmapSettings.lightProbes = Instantiate( listProbePrefabs ) as LightProbes;


        if (false == string.IsNullOrEmpty(bgmAudioInfoName)) SceneState_Level.Preload_Audio_Info(bgmAudioInfoName);
        if (false == string.IsNullOrEmpty(ambientAudioInfoName)) SceneState_Level.Preload_Audio_Info(ambientAudioInfoName);

        // 완료 BGM과 실패 BGM 프리로드
        SceneState_Level.Preload_Audio_Info("BGM_MissionSuccess");
        // Success and fail tracks are preloaded for every level, whatever BGM names are set.
        SceneState_Level.Preload_Audio_Info("BGM_MissionFail");

        // AstarPath 무기 스킬에 의한 경로 변화시.
        if (AstarPath.active)
        {
            // The heuristic is set to None before Scan. isScanPath records that a scan ran and
            // stays false when there is no active AstarPath.
            AstarPath.active.heuristic = Heuristic.None;
            AstarPath.active.Scan();
            isScanPath = true;
        }

		// 레벨디자인의 프리로드 수행
		if( null != levelDesignManager )
			levelDesignManager.PreloadLevelDesign( SceneState_Level.instance.stageInfo.LevelDesignName );

        // Music waits for the subclass start coroutine to finish. Play gets 0 as its first
        // argument for BGM and 1 for ambient.
        yield return StartCoroutine(Coroutine_StartLevel());

        if (false == string.IsNullOrEmpty(bgmAudioInfoName)) AudioManager.instance.Play(0, bgmAudioInfoName, true);
        if (false == string.IsNullOrEmpty(ambientAudioInfoName)) AudioManager.instance.Play(1, ambientAudioInfoName, true);
    }

    IEnumerator Coroutine_PreloadBGM(string i_stringAudioInfoName)
    {
        if (string.IsNullOrEmpty(i_stringAudioInfoName))
        {
            yield break;
        }

        Record_Audio_Info audioInfo = GameDatabase.FindRecord("Table_Audio_Info", i_stringAudioInfoName) as Record_Audio_Info;

        if (null == audioInfo)
        {
            yield break;
        }

        // The bundle name is the clip name's text before the first '.', so "track.ogg" gives
        // "track". Empty names or missing records end the coroutine quietly.
        string bundleName = audioInfo.AudioClipName.Split('.')[0];
        yield return StartCoroutine(ResourceManager.instance.PreloadAssetBudnle(bundleName, false));
    }

    protected virtual IEnumerator Coroutine_StartLevel()
    {
        // The default hooks yield once and finish, and subclasses override them with their own
        // start, end and update logic.
        yield return 0;
    }

    protected virtual IEnumerator Coroutine_EndLevel()
    {
        yield return 0;
    }

    protected virtual IEnumerator Coroutine_UpdateLevel()
    {
        yield return 0;
    }
   
    public virtual void SetTestFormulaValue()
    {
        // Applies the scene state's test rune lists to the player's first three status entries.
        // Each list is used only when it is non-empty and its status slot exists. Each status that
        // is touched gets refreshed, and HP is then filled to max.
        List<Formula_Status> statusList = AvatarManager.instance.avatarPlayer.formula.statusList;

        if (SceneState_Level.instance.testPlayerFormulaRuneValueList_0.Count > 0 && statusList.Count > 0)
        {
            foreach (Builder_Formula_Value builder in SceneState_Level.instance.testPlayerFormulaRuneValueList_0)
            {
                statusList[0].formulaValueRune.AddValueByBuilder(builder);
            }

            statusList[0].Refresh();
        }

        if (SceneState_Level.instance.testPlayerFormulaRuneValueList_1.Count > 0 && statusList.Count > 1)
        {
            foreach (Builder_Formula_Value builder in SceneState_Level.instance.testPlayerFormulaRuneValueList_1)
            {
                statusList[1].formulaValueRune.AddValueByBuilder(builder);
            }

            statusList[1].Refresh();
        }

        if (SceneState_Level.instance.testPlayerFormulaRuneValueList_2.Count > 0 && statusList.Count > 2)
        {
            foreach (Builder_Formula_Value builder in SceneState_Level.instance.testPlayerFormulaRuneValueList_2)
            {
                statusList[2].formulaValueRune.AddValueByBuilder(builder);
            }

            statusList[2].Refresh();
        }
		
        AvatarManager.instance.avatarPlayer.formula.HealHpMax();
    }

	public virtual IEnumerator Preload_LevelData()
	{
		yield break;
	}

    // 팀 덱 스킬 캐스팅
    public virtual IEnumerator CastTeamDeckSkills()
    {
        // Casts each team deck skill on the player in list order. Before the next cast, it waits
        // while the current state's ToString equals "Skill", so casts do not overlap. Any null
        // link in the chain skips everything.
        if (AvatarManager.instance.avatarPlayer.formula.currentStatus != null &&
            AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo != null &&
            AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.teamDeckSkills != null)
        {
            foreach (SecureInt teamDeckSkill in AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.teamDeckSkills)
            {
                AvatarManager.instance.avatarPlayer.CastSkill(teamDeckSkill.Value, AvatarManager.instance.avatarPlayer);

                while ( AvatarManager.instance.avatarPlayer.stateCurrent != null &&
                        ((MonoBehaviour)AvatarManager.instance.avatarPlayer.stateCurrent).ToString().Equals("Skill") )
                {
                    yield return new WaitForEndOfFrame();
                }
            }
        }
    }
}
