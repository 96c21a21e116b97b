/*
 * Confirms leaving a level in progress. It registers with PanelRoot and the undo stack. On a
 * non-tutorial level it switches the message to the tutorial exit text while "EndTutorial" is
 * missing. Yes runs a single exit sequence: tutorial bookkeeping, arena round end, fade-out,
 * auto-play shutdown, leaving a network room, quest updates, then loading Character_select. No
 * just hides the panel.
 */
using UnityEngine;
using System.Collections;

[UIPanelPrefab("Prefabs/UI/Level/LevelExitPanel", "Anchor_Center")]
public class UIPanel_Level_Exit : MonoBehaviour
{
    // Inspector assigned
    [SerializeField]
    private UILabel message;
    /// <summary>
    /// Set on the first Yes, so repeated clicks cannot start a second exit sequence.
    /// </summary>
    private bool    exiting;

    private void Awake()
    {
        PanelRoot.Register<UIPanel_Level_Exit>(this);
        UndoRoot.StackPanel<UIPanel_Level_Exit>(this, enableTimeSync: true);
    }

    private void Start()
    {
        if (null != Level.instance)
        {
            if (Level.instance as Level_Tutorial == null)
            {
                var eventManager = GameKernel.Document.GetClass<EventManager>();
                if(false == eventManager.HasHistory("EndTutorial"))
                {
                    message.gameObject.GetComponent<LocaleStringToUILabel>().localeStringIndex = "Tutorial.Exit.Message";
                }
            }
        }
    }

    private void OnDestroy()
    {
        this.message = null;
    }

    // Callback (Inspector)
    private void OnClick_Button_Yes()
    {
        StartCoroutine(Coroutine_ExitLevel());
    }

    private IEnumerator Coroutine_ExitLevel()
    {
        if(this.exiting)
        {
            yield break;
        }
        this.exiting        = true;

        EventManager eventManager = GameKernel.Document.GetClass<EventManager>();
        // On a tutorial level, the first exit saves "BattleTutorial", and the tutorial round-end
        // log always starts with false. On other levels, a missing "EndTutorial" calls
        // exitTutorial instead.
        if(null != Level.instance && Level.instance as Level_Tutorial != null)
        {
            if(false == eventManager.HasHistory("BattleTutorial"))
            {
                // 처음 나갈 때 튜토리얼 완료 처리. NoDamage모드로 전부 클리어한후 처리하게 한다면 여기 수정 필요.
                eventManager.SaveEventKey("BattleTutorial");
            }
            Level_Tutorial cur_TutorialLevel	= Level.instance as Level_Tutorial;
            StartCoroutine(cur_TutorialLevel.Coroutine_TutorialRoundEndLog(false));
        }
        else if(eventManager.HasHistory("EndTutorial") == false)
        {
            UIEventReceiver_SelectCharState.exitTutorial();
        }

        if(StartLevel_Info.arenaMode)
        {
            // In arena mode the round-end request finishes before the fade begins.
            yield return StartCoroutine(ArenaManager.instance.Coroutine_P_ARENA_ROUND_END_RENEW(false, true));
        }
        PanelRoot.Show<UIPanel_Fade>();
        yield return StartCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f));

        if(GameOption.enableAutoGame)
        {
            GameOption.enableAutoGame = false;  
            PanelRoot.Hide<UIPanel_Message_AutoBattle>();
        }

        // Leaves the network room only in arena net mode and only when the manager has an entity.
        if(StartLevel_Info.arenaNetMode && Swift.Infra.Manager.INSTANCE.Entity != null)
        {
            Swift.Infra.Manager.INSTANCE.Entity.SendLeaveRoom();
        }

		QuestManager.instance.UseStamina_QuestUpdate(); // SCE 체력 퀘스트 업데이트
		QuestManager.instance.GuildTry_QuestUpdate();
        LevelFacade.LoadLevel("Character_select");
    }

    // Callback (Inspector)
    private void OnClick_Button_No()
    {
        // Closes the dialog and leaves the level running.
        PanelRoot.Hide<UIPanel_Level_Exit>();
    }
}
