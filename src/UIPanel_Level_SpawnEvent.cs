/*
 * Plays a boss introduction banner when a boss spawns. On Start it picks one of five coroutines
 * based on the runtime type of Level.instance. Each coroutine hides the game UI and HUD pop-ups,
 * freezes Time.timeScale, fades in a title and a name label, waits in real time, then resumes
 * time, restores the camera and units, and sets isDone. The owner must assign spawnAvatar before
 * Start runs: every coroutine checks it before its first yield. Prepare_EventCutScene and
 * Restore_GameScene bracket each cutscene and share the UI_HUD culling bit, the skybox and unit
 * visibility.
 */
using UnityEngine;
using System.Collections;

[UIPanelPrefab("Prefabs/UI/Level/LevelSpawnEvent", "Anchor_Center")]
public class UIPanel_Level_SpawnEvent : MonoBehaviour
{
    /// <summary>
    /// Each coroutine sets this false when it starts and true on every exit, including the early
    /// exit when spawnAvatar is null, so callers can poll it to learn when the banner is over.
    /// </summary>
    public bool isDone { get; private set; }

    /// <summary>
    /// The boss being introduced. If it is null when the coroutine starts, the coroutine ends at
    /// once with isDone true. Every completed path clears it at the end.
    /// </summary>
    public Avatar spawnAvatar { get; set; }

    /// <summary>
    /// Only Coroutine_SpawnEvent reads this; it is passed to FocusAvatar together with spawnAvatar.
    /// </summary>
    public CameraController.View spawnView { get; set; }

    /// <summary>
    /// Seconds of scaled game time to wait before the freeze. It is used after Cheer in the plain
    /// path and after the cutscene in the tutorial path.
    /// </summary>
    public float startPauseTime { get; set; }

    /// <summary>
    /// Seconds of real time the frozen banner stays on screen, measured by
    /// Coroutine_WaitForRealTime because timeScale is 0 during that wait.
    /// </summary>
    public float pauseTime { get; set; }

    public UILabel titleLabel;

    public UILabel nameLabel;
    public UISprite nameBackground;

    /// <summary>
    /// Played once the name label has been activated, after the title fade finishes.
    /// </summary>
    public iTweenEvent nameTweenEvent;

    /// <summary>
    /// An empty value means the title falls back to the stage name plus " BOSS". The tutorial
    /// coroutine ignores both custom names.
    /// </summary>
    protected string customSpawnStageName = string.Empty;
    protected string customSpawnName = string.Empty;

    /// <summary>
    /// Null or empty arguments behave the same as never calling this, because the coroutines test
    /// them with IsNullOrEmpty.
    /// </summary>
    public void SetCustomSpawnName(string spawnStageName, string spawnName)
    {
        customSpawnStageName = spawnStageName;
        customSpawnName = spawnName;
    }

    void Awake()
    {
        // Registering in Awake makes the panel reachable through PanelRoot before Start launches
        // any coroutine.
        PanelRoot.Register<UIPanel_Level_SpawnEvent>(this);
       
    }

	// Use this for initialization
	void Start () {
	    // Annihilation and Tutorial levels take their cutscene path only when BossCutScene is set;
	    // otherwise control falls through to Coroutine_SpawnEvent. GiantBoss and NetworkPlay_Raid
	    // levels always use their own coroutine, and any other level type gets
	    // Coroutine_SpawnEvent.
	    if ( Level.instance is Level_Annihilation )
	    {
	        var level = Level.instance as Level_Annihilation;
	        if ( null != level.BossCutScene )
	        {
	            StartCoroutine( Coroutine_SpawnEventCutScene() );
	            return;
	        }
	    }
        else if ( Level.instance is Level_GiantBoss )
        {
            StartCoroutine( Coroutine_GiantBossCutScene() );
            return;
        }
        else if ( Level.instance is Level_Tutorial )
        {
            var level = Level.instance as Level_Tutorial;
            if ( null != level.BossCutScene )
            {
                StartCoroutine( Coroutine_SpawnEventCutSceneForTutorial() );
                return;
            }
        }
        else if(Level.instance is Level_NetworkPlay_Raid)
	    {
            StartCoroutine( Coroutine_NetworkPlay_RaidCutScene());
            return;
	    }

        StartCoroutine( Coroutine_SpawnEvent() );
	}

    void OnDestroy()
    {
        // Clears the references on destroy; nothing else is torn down here.
        spawnAvatar = null;
        spawnView = null;
        titleLabel = null;
        nameLabel = null;
        nameBackground = null;
        nameTweenEvent = null;
    }

    // ==============================================================================================
    // ==============================================================================================
    IEnumerator Coroutine_SpawnEvent()
    {
        // The default path runs in this order: wait 0.5 s, focus the camera on spawnAvatar with
        // spawnView, fade the game UI out, cheer, wait startPauseTime, freeze time, show the
        // banner for pauseTime, unfreeze, fade the UI back in, restore the scene.
        isDone = false;

        titleLabel.gameObject.SetActive( false );
        nameLabel.gameObject.SetActive( false );

        // The background starts fully transparent so the later SinFactor fade rises from nothing.
        nameBackground.alpha = 0.0f;
        
        // This check comes before any yield, so a missing boss never touches the camera, audio or
        // timeScale.
        if ( null == spawnAvatar )
        {
            isDone = true;
            yield break;
        }

        AudioManager.instance.Play( Const.Sound_Type.Voice, "BGM_Arena_01", true );

        yield return new WaitForSeconds( 0.5f );

        // The current camera target is captured before FocusAvatar changes it, so
        // Restore_GameScene can hand the camera back to it. If it is null, both
        // Prepare_EventCutScene and Restore_GameScene return without doing anything.
        Avatar prevAvatar = SceneState_Level.instance.mainCameraController.targetAvatar;

        Prepare_EventCutScene( prevAvatar );

        SceneState_Level.instance.mainCameraController.FocusAvatar( spawnAvatar, spawnView );
        Camera.main.clearFlags = CameraClearFlags.Skybox;
        Camera.main.backgroundColor = Color.black;

        // Subtracting the factor from 1 fades the game UI from opaque to transparent as the factor
        // rises.
        foreach ( float factor in Loops.LinearFactor( 0.25f ) )
        {
            SceneState_Level.instance.mainPanel.SetAlpha_GameUI( 1.0f - factor );
            yield return new WaitForEndOfFrame();
        }

        spawnAvatar.Cheer();

        // This wait uses scaled time, so it must run before timeScale is set to 0. A
        // WaitForSeconds started after the freeze would never complete.
        yield return new WaitForSeconds( startPauseTime );

        // From here until the reset below, the game is frozen. That is why the fades use
        // RealTimeLoops and the hold uses Coroutine_WaitForRealTime.
        Time.timeScale = 0.0f;

		foreach( float factor in RealTimeLoops.SinFactor(0.75f))
		{
			nameBackground.alpha = factor;
			yield return new WaitForEndOfFrame();
		}

        // The alpha is zeroed before the label is activated, so the title does not flash at full
        // opacity for a frame.
        titleLabel.alpha = 0.0f;
        if ( !string.IsNullOrEmpty( customSpawnStageName ) )
        {
            titleLabel.text = customSpawnStageName;
        }
        else
        {
            // For example, a stage named "Forest" produces the title "Forest BOSS".
            titleLabel.text = SceneState_Level.instance.stageInfo.Name+ " BOSS";
        }
        titleLabel.gameObject.SetActive( true );
        
        foreach ( float factor in RealTimeLoops.SinFactor( 0.25f ) )
        {
            titleLabel.alpha = factor;
            yield return new WaitForEndOfFrame( );
        }

        AudioManager.instance.PlayOneShot( Const.Sound_Type.SFX, "bossname", true );
        nameLabel.transform.localScale = new UnityEngine.Vector3(150,150,1);
        if ( !string.IsNullOrEmpty( customSpawnName ) )
        {
            nameLabel.text = customSpawnName;
        }
        else
        {
            // Without a custom name, the label shows the name stored in the boss's hero record.
            nameLabel.text = spawnAvatar.formula.currentStatus.playHeroInfo.recordHeroInfo.Name;
        }
        nameLabel.gameObject.SetActive( true );
		nameTweenEvent.Play();

        System.GC.Collect();
        System.GC.WaitForPendingFinalizers();

        yield return new WaitForEndOfFrame();

        // The hold is measured in real time because scaled time is stopped. A pauseTime of 2 keeps
        // the banner up for about two real seconds.
        yield return StartCoroutine( Coroutine_WaitForRealTime( pauseTime ) );

        // Time resumes before the UI fade-in, so the game is already running while the UI
        // reappears.
        Time.timeScale = 1.0f;

        foreach ( float factor in Loops.LinearFactor( 0.25f ) )
        {
            SceneState_Level.instance.mainPanel.SetAlpha_GameUI( factor );
            yield return new WaitForEndOfFrame();
        }

        Restore_GameScene( prevAvatar );
        Camera.main.clearFlags = CameraClearFlags.Skybox;
        // The notice panel's status display is pointed at the boss only when that display exists.
        if ( null != SceneState_Level.instance.mainPanel.levelNoticePanel.avatarStatus )
        {
            SceneState_Level.instance.mainPanel.levelNoticePanel.avatarStatus.avatar = spawnAvatar;
        }
        if ( null != spawnAvatar.avatarHUD )
        {
            spawnAvatar.avatarHUD.ShowHpProgress( 100000 );
        }

        spawnAvatar = null;
        // isDone is set last, after spawnAvatar is cleared, so a poller sees completion only once
        // all restoration is finished.
        isDone = true;
    }

    /// <summary>
    /// Path for Annihilation levels that have a BossCutScene. The camera animator and the audio
    /// target follow the boss while level.BossCutScene plays at normal time. The banner and restore
    /// then run as in the default path, and the audio target is handed back to the player.
    /// </summary>
    IEnumerator Coroutine_SpawnEventCutScene()
    {
        gameObject.transform.localPosition = new Vector3( 40, -70, gameObject.transform.position.z );
        titleLabel.color = Color.white;
        nameLabel.color = new Color( 245, 18, 220, 255 );
        var level = Level.instance as Level_Annihilation;
        Camera.main.clearFlags = CameraClearFlags.Skybox;

        isDone = false;

        titleLabel.gameObject.SetActive( false );
        nameLabel.gameObject.SetActive( false );

        nameBackground.alpha = 0.0f;

        if ( null == spawnAvatar )
        {
            isDone = true;
            yield break;
        }

        AudioManager.instance.Play( Const.Sound_Type.Voice, "BGM_Arena_01", true );

        // The camera animator stays on until just before Restore_GameScene, and the audio target
        // is set back to player once time resumes.
        SceneState_Level.instance.mainCameraController.UsingCameraAnimator( true );
        AudioManager.instance.targetObject = spawnAvatar.gameObject;

        Avatar player = SceneState_Level.instance.mainCameraController.targetAvatar;

        Prepare_EventCutScene( player );

        SceneState_Level.instance.mainPanel.SetAlpha_GameUI(0.0f);
        // With a material name set, a loaded material becomes RenderSettings.skybox. If loading
        // fails, the background colour is set to black instead. Restore_GameScene later sets the
        // skybox back to null.
        if ( !string.IsNullOrEmpty( level.BossCutSceneSkyBoxMaterialName ) )
        {
            Material skyBox = Resources.Load( level.BossCutSceneSkyBoxMaterialName ) as Material;
            if ( null != skyBox )
            {
                Camera.main.clearFlags = CameraClearFlags.Skybox;
                RenderSettings.skybox = skyBox;
            }
            else
            {
                Camera.main.clearFlags = CameraClearFlags.Skybox;
                Camera.main.backgroundColor = Color.black;
            }
        }

        level.BossCutScene.Play( spawnAvatar );

        // The cutscene is polled once per frame. timeScale is still 1 here, so the cutscene plays
        // before the freeze below.
        while ( level.BossCutScene.isPlaying )
        {
            yield return new WaitForEndOfFrame();
        }

        // ====================================================================================
        Time.timeScale = 0.0f;

        foreach(float factor in RealTimeLoops.SinFactor(0.75f))
		{
			nameBackground.alpha=factor;
			yield return new WaitForEndOfFrame();
		}

        titleLabel.alpha = 0.0f;
        if ( !string.IsNullOrEmpty( customSpawnStageName ) )
        {
            titleLabel.text = customSpawnStageName;
        }
        else
        {
            titleLabel.text = SceneState_Level.instance.stageInfo.Name + " BOSS";
        }
        titleLabel.gameObject.SetActive( true );

        foreach ( float factor in RealTimeLoops.SinFactor( 0.25f ) )
        {
            titleLabel.alpha = factor;
            yield return new WaitForEndOfFrame();
        }

        AudioManager.instance.PlayOneShot( Const.Sound_Type.SFX, "bossname", true );
        nameLabel.transform.localScale = new UnityEngine.Vector3( 150, 150, 1 );
        if ( !string.IsNullOrEmpty( customSpawnName ) )
        {
            nameLabel.text = customSpawnName;
        }
        else
        {
            nameLabel.text = spawnAvatar.formula.currentStatus.playHeroInfo.recordHeroInfo.Name;
        }
        nameLabel.gameObject.SetActive( true );
		nameTweenEvent.Play();

        System.GC.Collect();
        System.GC.WaitForPendingFinalizers();

        yield return new WaitForEndOfFrame();

        yield return StartCoroutine( Coroutine_WaitForRealTime( pauseTime ) );
        // =======================================================================================

        Time.timeScale = 1.0f;
        AudioManager.instance.targetObject = player.gameObject;

        foreach ( float factor in Loops.LinearFactor( 0.25f ) )
        {
            SceneState_Level.instance.mainPanel.SetAlpha_GameUI( factor );
            yield return new WaitForEndOfFrame();
        }

        SceneState_Level.instance.mainCameraController.UsingCameraAnimator( false );
        Restore_GameScene( player );
        SceneState_Level.instance.mainPanel.levelNoticePanel.avatarStatus.avatar = spawnAvatar;
        if ( null != spawnAvatar.avatarHUD )
        {
            spawnAvatar.avatarHUD.ShowHpProgress( 100000 );
        }

        spawnAvatar = null;
        isDone = true;
    }

    /// <summary>
    /// Raid path with no cutscene, music or skybox change. It ends early, with isDone true, when
    /// either the boss or the camera's current target is missing. It uses the static
    /// Prepare_EventCutScene with dontHidePlayer true, so HUD pop-ups are erased but units stay
    /// visible.
    /// </summary>
    IEnumerator Coroutine_NetworkPlay_RaidCutScene()
    {
        gameObject.transform.localPosition = new Vector3( 40, -70, gameObject.transform.position.z );

        isDone = false;

        titleLabel.gameObject.SetActive( false );
        nameLabel.gameObject.SetActive( false );

        nameBackground.alpha = 0.0f;

        if ( null == spawnAvatar )
        {
            isDone = true;
            yield break;
        }

        SceneState_Level.instance.mainCameraController.UsingCameraAnimator( true );
        AudioManager.instance.targetObject = spawnAvatar.gameObject;

        Avatar player = SceneState_Level.instance.mainCameraController.targetAvatar;

        if ( null == player )
        {
            isDone = true;
            yield break;
        }

        Prepare_EventCutScene( true );

        // The game UI is cut to transparent at once, with no fade, and this path never fades it
        // back in.
        SceneState_Level.instance.mainPanel.SetAlpha_GameUI( 0.0f );

        Time.timeScale = 0.0f;

        foreach ( float factor in RealTimeLoops.SinFactor( 0.75f ) )
        {
            nameBackground.alpha = factor;
            yield return new WaitForEndOfFrame();
        }

        titleLabel.alpha = 0.0f;
        if ( !string.IsNullOrEmpty( customSpawnStageName ) )
        {
            titleLabel.text = customSpawnStageName;
        }
        else
        {
            titleLabel.text = SceneState_Level.instance.stageInfo.Name + " BOSS";
        }
        titleLabel.gameObject.SetActive( true );

        foreach ( float factor in RealTimeLoops.SinFactor( 0.25f ) )
        {
            titleLabel.alpha = factor;
            yield return new WaitForEndOfFrame();
        }

        AudioManager.instance.PlayOneShot( Const.Sound_Type.SFX, "bossname", true );
        nameLabel.transform.localScale = new UnityEngine.Vector3( 150, 150, 1 );
        if ( !string.IsNullOrEmpty( customSpawnName ) )
        {
            nameLabel.text = customSpawnName;
        }
        else
        {
            nameLabel.text = spawnAvatar.formula.currentStatus.playHeroInfo.recordHeroInfo.Name;
        }
        nameLabel.gameObject.SetActive( true );
        nameTweenEvent.Play();

        // Unlike the other paths, there is no extra end-of-frame wait before the real-time hold.
        yield return StartCoroutine( Coroutine_WaitForRealTime( pauseTime ) );

        Time.timeScale = 1.0f;
        AudioManager.instance.targetObject = player.gameObject;

        SceneState_Level.instance.mainCameraController.UsingCameraAnimator( false );
        Restore_GameScene( player );
        // Restore_GameScene has just unpaused the level and the player, so these lines pause them
        // again. Moving them above Restore_GameScene would let it undo them, and the raid would
        // continue unpaused.
        Level.instance.pause = true;
        AvatarManager.instance.avatarPlayer.pause = true;
        SceneState_Level.instance.mainPanel.levelNoticePanel.avatarStatus.avatar = spawnAvatar;
        if ( null != spawnAvatar.avatarHUD )
        {
            spawnAvatar.avatarHUD.ShowHpProgress( 100000 );
        }

        spawnAvatar = null;
        isDone = true;
    }

    // ==============================================================================================
    // ==============================================================================================
    IEnumerator Coroutine_GiantBossCutScene()
    {
        // GiantBoss path with no cutscene to wait for. It uses the level's own skybox material
        // name, and it passes dontHidePlayer true, so no units are hidden. The freeze starts right
        // after setup, and startPauseTime is not used.
        gameObject.transform.localPosition = new Vector3( 40, -70, gameObject.transform.position.z );
        titleLabel.color = Color.white;
        nameLabel.color = new Color( 245, 18, 220, 255 );
        var level = Level.instance as Level_GiantBoss;
        Camera.main.clearFlags = CameraClearFlags.Skybox;

        isDone = false;

        titleLabel.gameObject.SetActive( false );
        nameLabel.gameObject.SetActive( false );

        nameBackground.alpha = 0.0f;

        if ( null == spawnAvatar )
        {
            isDone = true;
            yield break;
        }

        SceneState_Level.instance.mainCameraController.UsingCameraAnimator( true );
        AudioManager.instance.targetObject = spawnAvatar.gameObject;

        Avatar player = SceneState_Level.instance.mainCameraController.targetAvatar;

        // The second argument keeps every unit visible. Only the HUD pop-ups and the UI_HUD layer
        // are removed.
        Prepare_EventCutScene( player, true );

        SceneState_Level.instance.mainPanel.SetAlpha_GameUI( 0.0f );
        if ( !string.IsNullOrEmpty( level.LevelSkyBoxMaterialName ) )
        {
            Material skyBox = Resources.Load( level.LevelSkyBoxMaterialName ) as Material;
            if ( null != skyBox )
            {
                Camera.main.clearFlags = CameraClearFlags.Skybox;
                RenderSettings.skybox = skyBox;
            }
            else
            {
                Camera.main.clearFlags = CameraClearFlags.Skybox;
                Camera.main.backgroundColor = Color.black;
            }
        }

        // ====================================================================================
        Time.timeScale = 0.0f;

        foreach ( float factor in RealTimeLoops.SinFactor( 0.75f ) )
        {
            nameBackground.alpha = factor;
            yield return new WaitForEndOfFrame();
        }

        titleLabel.alpha = 0.0f;
        if ( !string.IsNullOrEmpty( customSpawnStageName ) )
        {
            titleLabel.text = customSpawnStageName;
        }
        else
        {
            titleLabel.text = SceneState_Level.instance.stageInfo.Name + " BOSS";
        }
        titleLabel.gameObject.SetActive( true );

        foreach ( float factor in RealTimeLoops.SinFactor( 0.25f ) )
        {
            titleLabel.alpha = factor;
            yield return new WaitForEndOfFrame();
        }

        AudioManager.instance.PlayOneShot( Const.Sound_Type.SFX, "bossname", true );
        nameLabel.transform.localScale = new UnityEngine.Vector3( 150, 150, 1 );
        if ( !string.IsNullOrEmpty( customSpawnName ) )
        {
            nameLabel.text = customSpawnName;
        }
        else
        {
            nameLabel.text = spawnAvatar.formula.currentStatus.playHeroInfo.recordHeroInfo.Name;
        }
        nameLabel.gameObject.SetActive( true );
		nameTweenEvent.Play();

        System.GC.Collect();
        System.GC.WaitForPendingFinalizers();

        yield return new WaitForEndOfFrame();

        yield return StartCoroutine( Coroutine_WaitForRealTime( pauseTime ) );
        // =======================================================================================

        Time.timeScale = 1.0f;
        // The player reference is dereferenced here without a check, unlike the null check inside
        // Restore_GameScene.
        AudioManager.instance.targetObject = player.gameObject;

        foreach ( float factor in Loops.LinearFactor( 0.25f ) )
        {
            SceneState_Level.instance.mainPanel.SetAlpha_GameUI( factor );
            yield return new WaitForEndOfFrame();
        }

        SceneState_Level.instance.mainCameraController.UsingCameraAnimator( false );
        Restore_GameScene( player );
        SceneState_Level.instance.mainPanel.levelNoticePanel.avatarStatus.avatar = spawnAvatar;
        if ( null != spawnAvatar.avatarHUD )
        {
            spawnAvatar.avatarHUD.ShowHpProgress( 100000 );
        }

        spawnAvatar = null;
        isDone = true;
    }

    /// <summary>
    /// Tutorial path, like the Annihilation cutscene path but with three differences. It waits
    /// startPauseTime after the cutscene, it always uses the stage name and hero name instead of
    /// custom names, and it restores the scene before fading the UI back in.
    /// </summary>
    IEnumerator Coroutine_SpawnEventCutSceneForTutorial()
    {
        gameObject.transform.localPosition = new Vector3( 40, -70, gameObject.transform.position.z );
        titleLabel.color = Color.white;
        nameLabel.color = new Color( 245, 18, 220, 255 );
        var level = Level.instance as Level_Tutorial;
        Camera.main.clearFlags = CameraClearFlags.Skybox;

        isDone = false;

        titleLabel.gameObject.SetActive( false );
        nameLabel.gameObject.SetActive( false );

        nameBackground.alpha = 0.0f;

        if ( null == spawnAvatar )
        {
            isDone = true;
            yield break;
        }

        AudioManager.instance.Play( Const.Sound_Type.Voice, "BGM_Arena_01", true );

        SceneState_Level.instance.mainCameraController.UsingCameraAnimator( true );
        AudioManager.instance.targetObject = spawnAvatar.gameObject;

        Avatar player = SceneState_Level.instance.mainCameraController.targetAvatar;

        Prepare_EventCutScene( player );

        SceneState_Level.instance.mainPanel.SetAlpha_GameUI( 0.0f );
        if ( !string.IsNullOrEmpty( level.BossCutSceneSkyBoxMaterialName ) )
        {
            Material skyBox = Resources.Load( level.BossCutSceneSkyBoxMaterialName ) as Material;
            if ( null != skyBox )
            {
                Camera.main.clearFlags = CameraClearFlags.Skybox;
                RenderSettings.skybox = skyBox;
            }
            else
            {
                Camera.main.clearFlags = CameraClearFlags.Skybox;
                Camera.main.backgroundColor = Color.black;
            }
        }

        level.BossCutScene.Play( spawnAvatar );

        while ( level.BossCutScene.isPlaying )
        {
            yield return new WaitForEndOfFrame();
        }

        // This scaled-time wait falls between the end of the cutscene and the freeze. Placing it
        // after the timeScale change would stall the coroutine.
        yield return new WaitForSeconds( startPauseTime );

        // ====================================================================================
        Time.timeScale = 0.0f;

        foreach ( float factor in RealTimeLoops.SinFactor( 0.75f ) )
        {
			nameBackground.alpha = factor;
			yield return new WaitForEndOfFrame();
		}

        titleLabel.alpha = 0.0f;
        titleLabel.text = SceneState_Level.instance.stageInfo.Name + " BOSS";
        titleLabel.gameObject.SetActive( true );

        foreach ( float factor in RealTimeLoops.SinFactor( 0.25f ) )
        {
            titleLabel.alpha = factor;
            yield return new WaitForEndOfFrame();
        }

        AudioManager.instance.PlayOneShot( Const.Sound_Type.SFX, "bossname", true );
        nameLabel.transform.localScale = new UnityEngine.Vector3( 150, 150, 1 );
        nameLabel.text = spawnAvatar.formula.currentStatus.playHeroInfo.recordHeroInfo.Name;
        nameLabel.gameObject.SetActive( true );

        nameTweenEvent.Play();

        yield return StartCoroutine( Coroutine_WaitForRealTime( pauseTime ) );
        // =======================================================================================

        Time.timeScale = 1.0f;
        AudioManager.instance.targetObject = player.gameObject;

        SceneState_Level.instance.mainCameraController.UsingCameraAnimator( false );
        // Here Restore_GameScene runs before the UI fade, so units and the HUD layer reappear
        // while the game UI is still transparent.
        Restore_GameScene( player );

        foreach ( float factor in Loops.LinearFactor( 0.25f ) )
        {
            SceneState_Level.instance.mainPanel.SetAlpha_GameUI( factor );
            yield return new WaitForEndOfFrame();
        }

        SceneState_Level.instance.mainPanel.levelNoticePanel.avatarStatus.avatar = spawnAvatar;
        if ( null != spawnAvatar.avatarHUD )
        {
            spawnAvatar.avatarHUD.ShowHpProgress( 100000 );
        }

        spawnAvatar = null;
        isDone = true;
    }

    // ==============================================================================================
    // ==============================================================================================
    IEnumerator Coroutine_WaitForRealTime( float i_fTime )
    {
        // The wait sums real-time deltas between frames. The first pass adds 0 because lastTime
        // was just read. Since the test is <=, the loop yields at least once even for 0, and it
        // ends on the first frame where the total exceeds i_fTime. For example, at 60 fps with
        // i_fTime 1.0, each pass adds about 0.0167 s, so it ends after about 61 frames.
        float waitTime = 0.0f;

        float lastTime = Time.realtimeSinceStartup;
        while ( waitTime <= i_fTime )
        {
            waitTime += Time.realtimeSinceStartup - lastTime;
            lastTime = Time.realtimeSinceStartup;

            yield return new WaitForEndOfFrame();
        }
    }

    /// <summary>
    /// With a null player, nothing is hidden: the HUD pop-ups, the UI_HUD layer and the units are
    /// all left as they are.
    /// </summary>
    void Prepare_EventCutScene( Avatar player, bool dontHidePlayer = false )
    {
        if ( null == player )
            return;

        var huds = FindObjectsOfType<UI_HUD_Text>();
        foreach ( var hud in huds )
        {
            // Floating HUD texts, souls and gold pop-ups found in the scene are each removed
            // through Eraser before the cutscene.
            hud.Eraser();
        }

        var souls = FindObjectsOfType<MpSoul>();
        foreach ( var soul in souls )
        {
            soul.Eraser();
        }

        var golds = FindObjectsOfType<UI_HUD_Gold>();
        foreach ( var gold in golds )
        {
            gold.Eraser();
        }

        Camera camera1 = tk2dCamera.Instance.GetComponent<Camera>();
        // Clears only the UI_HUD layer's bit from the tk2d camera's culling mask. For example, if
        // that layer's index is 8, bit 256 is cleared and the other bits are kept.
        // Restore_GameScene sets the same bit again.
        camera1.cullingMask &= ~(1 << LayerMask.NameToLayer("UI_HUD"));

        // Every non-enemy unit is hidden. An enemy is hidden only when it has no formula or its
        // formula reports it dead, so living enemies, including the boss, stay visible. Objects
        // tagged "Unit" without an Avatar_Unit are skipped.
        if ( !dontHidePlayer )
        {
            var avatarObjects = GameObject.FindGameObjectsWithTag( "Unit" );
            Avatar_Unit avatar = null;
            foreach ( var avatarObject in avatarObjects )
            {
                avatar = avatarObject.GetComponent<Avatar_Unit>();
                if ( null == avatar )
                    continue;

                if ( AvatarManager.instance.IsEnemy( avatar ) )
                {
                    if ( avatar.formula == null || avatar.formula.isDead )
                    {
                        avatarObject.InvisibleRecursivly();
                    }
                }
                else
                {
                    avatarObject.InvisibleRecursivly();
                }
            }
        }
    }

    /// <summary>
    /// Static form of the instance overload without the player null check, so it always erases
    /// pop-ups and clears the UI_HUD bit. The raid path calls it.
    /// </summary>
    public static void Prepare_EventCutScene( bool dontHidePlayer = false  )
    {
        var huds = FindObjectsOfType<UI_HUD_Text>();
        foreach ( var hud in huds )
        {
            hud.Eraser();
        }

        var souls = FindObjectsOfType<MpSoul>();
        foreach ( var soul in souls )
        {
            soul.Eraser();
        }

        var golds = FindObjectsOfType<UI_HUD_Gold>();
        foreach ( var gold in golds )
        {
            gold.Eraser();
        }
        
        Camera camera1 = tk2dCamera.Instance.GetComponent<Camera>();
        camera1.cullingMask &= ~(1 << LayerMask.NameToLayer("UI_HUD"));

        if ( !dontHidePlayer )
        {
            var avatarObjects = GameObject.FindGameObjectsWithTag( "Unit" );
            Avatar_Unit avatar = null;
            foreach ( var avatarObject in avatarObjects )
            {
                avatar = avatarObject.GetComponent<Avatar_Unit>();
                if ( null == avatar )
                    continue;

                if ( AvatarManager.instance.IsEnemy( avatar ) )
                {
                    if ( avatar.formula == null || avatar.formula.isDead )
                    {
                        avatarObject.InvisibleRecursivly();
                    }
                }
                else
                {
                    avatarObject.InvisibleRecursivly();
                }
            }
        }
    }

    /// <summary>
    /// Undoes both Prepare_EventCutScene overloads. With a null player it returns early, and the
    /// UI_HUD bit, the skybox, the camera target and the pause flags all keep their cutscene state.
    /// </summary>
    void Restore_GameScene( Avatar player )
    {
        if ( null == player )
            return;

        Camera camera1 = tk2dCamera.Instance.GetComponent<Camera>();
        camera1.cullingMask |= 1 << LayerMask.NameToLayer("UI_HUD");

        Camera.main.clearFlags = CameraClearFlags.Skybox;
        // The skybox is reset to null on every path, whether or not a cutscene material was
        // loaded.
        RenderSettings.skybox = null;
        

        SceneState_Level.instance.mainCameraController.targetAvatar = player;
        // The camera is pointed back at the saved player and reset to the view chosen in
        // GameOption.cameraMode.
        SceneState_Level.instance.mainCameraController.SetView(GameOption.cameraMode);

        // Both the level and the player avatar are unpaused here. The raid path pauses them again
        // right after this call.
        Level.instance.pause = false;
        AvatarManager.instance.avatarPlayer.pause = false;

        var avatarObjects = GameObject.FindGameObjectsWithTag("Unit");
        Avatar_Unit avatar = null;
        foreach ( var avatarObject in avatarObjects )
        {
            avatar = avatarObject.GetComponent<Avatar_Unit>();
            if ( null == avatar )
                continue;

            // Every tagged object with an Avatar_Unit is made visible, whether or not
            // Prepare_EventCutScene hid it.
            avatarObject.VisibleRecursivly();
        }
    }
}
