/*
 * Runs the result panel shown after a level is cleared. Properties and setters carry the run's
 * numbers, the unlock flags and the per-hero level-up data. When UpdateClearResult is called, it
 * zeroes the element alphas and writes texts, reward cards and hero slots. On Start,
 * Coroutine_LevelClearInfo hides or rearranges buttons, then fades the elements in one after
 * another with fixed delays. Along the way it starts the user EXP bar and hero slot coroutines in
 * parallel, and ends with unlock panels and buttons. Each button handler writes
 * StartLevel_Info.moveStageIndex and autoStart, then runs Coroutine_LevelClear_Exit, which fades
 * out and loads "Character_select"; auto game mode reaches the same exit through
 * Coroutine_AutoExit.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


#region NGUI_windows_info
[UIPanelPrefab("Prefabs/UI/Level/LevelClearResultPanel", "Anchor_TopRight")]
#endregion
public class UIPanel_Level_ClearResult : MonoBehaviour 
{
#region UIComponent

    public GameObject window;
    public GameObject buttons;

    public GameObject heroInfo_panel;

    /// <summary>
    /// Indexed directly by UpdateClearResult and the intro coroutine: one card per reward, plus one
    /// more for the gold card when the level is not an AttributeDungeon, so the list must hold at
    /// least that many entries and always at least three for ResetInfo.
    /// </summary>
    public List<UIRewardCardItem_Result> m_RewardCardResultList = new List<UIRewardCardItem_Result>();
    /// <summary>
    /// Hero slots are paired by index with lvUpHeroInfoList; slots past the info count stay as they
    /// are, and infos past the slot count are ignored.
    /// </summary>
    public List<UIClearResult_Hero> m_ClearResultHeroList = new List<UIClearResult_Hero>();

    public UILabel label_title;

    public UILabel label_playTime;
    public UILabel label_playTime_Value;
    public UISprite sprite_playTime;

    public UILabel label_LevelnName;
    public UILabel label_Progress;
    
    public UISprite sprite_Progress_Background;
    public UISprite sprite_Progress_Foreground;
    public UISlider Progress_Level;


    
    public UILabel label_maxCombo;
    public UILabel label_maxCombo_Value;
    

    public UILabel label_GetHeroExp;
    public UILabel label_GetHeroExp_Value;

    public UILabel label_Reward;
    public UISprite sprite_Reward;
    public UISprite graySprite;

    public GameObject FxTrans;
    public GameObject LevelUp_UIFxPrefab;
#endregion


    /// <summary>
    /// Seconds; UpdateClearResult splits it into whole minutes and the remaining seconds.
    /// </summary>
    public float playTime { get; set; }
    public int takeHeroExp { get; set; }
    public int maxComboCount { get; set; }
    /// <summary>
    /// Gold shown on the extra gold card and added to the gold quest total; UpdateClearResult sums
    /// it with a local of the same name.
    /// </summary>
    public int takeGold { get; set; }

    /// <summary>
    /// The open flags are write-only from outside and read only near the end of
    /// Coroutine_LevelClearInfo to decide which unlock panels to show.
    /// </summary>
    private bool openRuneSlot = false;
    public bool OpenRuneSlot
    {
        set { openRuneSlot = value; }
    }

    private bool openAutoSkill = false;
    public bool OpenAutoSkill
    {
        set { openAutoSkill = value; }
    }

    private bool openArena = false;
    public bool OpenArena
    {
        set { openArena = value; }
    }

    private bool openWave = false;
    public bool OpenWave
    {
        set { openWave = value; }
    }

    private bool openTower = false;
    public bool OpenTower
    {
        set { openTower = value; }
    }

    private bool openPikun = false;
    public bool OpenPikun
    {
        set { openPikun = value; }
    }

    private bool openTotalbattle = false;
    public bool OpenTotalBattle
    {
        set { openTotalbattle = value; }
    }

    /// <summary>
    /// When left null, UpdateClearResult assigns no hero slots and Coroutine_HeroLevelUpEvent
    /// activates none.
    /// </summary>
    private levelup_character_info[] lvUpHeroInfoList = null;
    public levelup_character_info[] LvUpHeroInfoList
    {
        set { lvUpHeroInfoList = value; }
    }

    /// <summary>
    /// When true, the intro coroutine hides all result buttons and decos.
    /// </summary>
    public bool towerMode { get; set; }

    public GameObject panel_openRuneSlot;
    public GameObject panel_OpenAutoSkill;
    public GameObject panel_OpenArena;
    public GameObject panel_OpenWave;
    public GameObject panel_OpenTower;
    public GameObject panel_OpenPikun;
    public GameObject panel_OpenMonsterArena;
    public GameObject panel_OpenTotalBattle;

    [SerializeField]
    GameObject buttonDirectStart = null;
    [SerializeField]
    GameObject buttonRetry = null;
    [SerializeField]
    GameObject buttonNextMission = null;
    [SerializeField]
    GameObject front_deco = null;
    [SerializeField]
    GameObject decos = null;

	//--Reward Event:
    public bool IsNewRecord = false;
    /// <summary>
    /// Passed to the new-record slide panel at the end of the intro only when IsNewRecord is true.
    /// </summary>
    public int RankPoint = 0;

    void Awake()
    {
        // Registration happens in Awake, so the panel is known to PanelRoot before Start begins
        // the result sequence.
        PanelRoot.Register(this);
    }
	
	// Use this for initialization
	void Start () 
    {
        // The whole reveal sequence runs as one coroutine, so it depends on the texts and alphas
        // that UpdateClearResult has already set.
        StartCoroutine(Coroutine_LevelClearInfo());
    }

    void OnDestroy()
    {
        this.window = null;
        this.buttons = null;

        this.heroInfo_panel = null;

        this.label_title = null;
        this.label_playTime = null;
        this.label_playTime_Value = null;
        this.sprite_playTime = null;
        this.label_LevelnName = null;
        this.label_Progress = null;
        this.sprite_Progress_Background = null;
        this.sprite_Progress_Foreground = null;
        this.Progress_Level = null;

        this.label_maxCombo = null;
        this.label_maxCombo_Value = null;
        this.label_GetHeroExp = null;
        this.label_GetHeroExp_Value = null;

        this.label_Reward = null;
        this.sprite_Reward = null;
        this.graySprite = null;

        this.FxTrans = null;
        this.LevelUp_UIFxPrefab = null;

        this.lvUpHeroInfoList = null;
        this.panel_openRuneSlot = null;
        this.panel_OpenAutoSkill = null;
        this.panel_OpenArena = null;
        this.panel_OpenWave = null;
        this.panel_OpenTower = null;
        this.panel_OpenPikun = null;
        this.panel_OpenMonsterArena = null;
        this.panel_OpenTotalBattle = null;

        this.m_RewardCardResultList = null;
        this.m_ClearResultHeroList = null;

        this.buttonDirectStart = null;
        this.buttonRetry = null;
        this.buttonNextMission = null;
        this.front_deco = null;
        this.decos = null;
    }

    /// <summary>
    /// The delays are cumulative. The window slides at 0s, the title at 0.5s and the play time row
    /// at 0.8s, and each later row follows 0.15s after the one before. The user EXP bar animation
    /// starts together with the progress row.
    /// </summary>
    private IEnumerator Coroutine_LevelClearInfo()
    {
        // Before the "EndTutorial" history exists, or in tower mode, none of the navigation
        // buttons or decos are shown.
        if (towerMode || GameKernel.Document.GetClass<EventManager>().HasHistory("EndTutorial") == false)
        {
            NGUITools.SetActive(buttonDirectStart, false);
            NGUITools.SetActive(buttonRetry, false);
            NGUITools.SetActive(buttonNextMission, false);
            NGUITools.SetActive(decos, false);
        }

        // The stage after the recorded one is looked up by index + 1; a null result means there is
        // no next stage.
        StageManager.Stage NextStage = StageManager.instance.FinedStageAllGroup((int)StartLevel_Info.recordStageInfo.Index + 1);

        // With no next stage, or in an AttributeDungeon, each remaining button moves one slot over
        // to fill the gap. Retry's old position is copied to DirectStart before Retry itself
        // moves, so this order matters.
        if (NextStage == null || Level.instance.type == Level.eType.AttributeDungeon)
        {
            buttonDirectStart.transform.localPosition = buttonRetry.transform.localPosition;
            buttonRetry.transform.localPosition = buttonNextMission.transform.localPosition;
            NGUITools.SetActive(buttonNextMission, false);
            NGUITools.SetActive(front_deco, false);
        }

        // A first clear hides all buttons again, regardless of the earlier checks.
        if (StageManager.instance.IsFirstClear())
        {
            NGUITools.SetActive(buttonDirectStart, false);
            NGUITools.SetActive(buttonRetry, false);
            NGUITools.SetActive(buttonNextMission, false);
            NGUITools.SetActive(decos, false);
        }

        // The gray overlay starts transparent, the camera switches to the custom view with
        // argument 3, and the window tween is restarted from its start.
        graySprite.alpha = 0.0f;
        SceneState_Level.instance.mainCameraController.CustomInterpolationView(3);
        window.GetComponent<TweenPosition>().Reset();
        window.GetComponent<TweenPosition>().Play(true);

        yield return new WaitForSeconds(0.5f);

        label_title.gameObject.GetComponent<TweenPosition>().Reset();
        label_title.gameObject.GetComponent<TweenPosition>().Play(true);
        label_title.gameObject.GetComponent<TweenAlpha>().Reset();
        label_title.gameObject.GetComponent<TweenAlpha>().Play(true);

        yield return new WaitForSeconds(0.3f);

        label_playTime.gameObject.GetComponent<TweenAlpha>().Reset();
        label_playTime.gameObject.GetComponent<TweenAlpha>().Play(true);
        label_playTime_Value.gameObject.GetComponent<TweenAlpha>().Reset();
        label_playTime_Value.gameObject.GetComponent<TweenAlpha>().Play(true);

        yield return new WaitForSeconds(0.15f);

        sprite_playTime.gameObject.GetComponent<TweenAlpha>().Reset();
        sprite_playTime.gameObject.GetComponent<TweenAlpha>().Play(true);

        yield return new WaitForSeconds(0.15f);

        label_LevelnName.gameObject.GetComponent<TweenAlpha>().Reset();
        label_LevelnName.gameObject.GetComponent<TweenAlpha>().Play(true);

        yield return new WaitForSeconds(0.15f);

        label_Progress.gameObject.GetComponent<TweenAlpha>().Reset();
        label_Progress.gameObject.GetComponent<TweenAlpha>().Play(true);
        sprite_Progress_Background.gameObject.GetComponent<TweenAlpha>().Reset();
        sprite_Progress_Background.gameObject.GetComponent<TweenAlpha>().Play(true);
        sprite_Progress_Foreground.gameObject.GetComponent<TweenAlpha>().Reset();
        sprite_Progress_Foreground.gameObject.GetComponent<TweenAlpha>().Play(true);

        // The EXP bar coroutine runs alongside this one, so the bar begins filling while the
        // progress label and sprites fade in.
        StartLevelUpEvent();
        yield return new WaitForSeconds(0.15f);

        label_maxCombo.gameObject.GetComponent<TweenAlpha>().Reset();
        label_maxCombo.gameObject.GetComponent<TweenAlpha>().Play(true);
        label_maxCombo_Value.gameObject.GetComponent<TweenAlpha>().Reset();
        label_maxCombo_Value.gameObject.GetComponent<TweenAlpha>().Play(true);

        yield return new WaitForSeconds(0.15f);

        label_GetHeroExp.gameObject.GetComponent<TweenAlpha>().Reset();
        label_GetHeroExp.gameObject.GetComponent<TweenAlpha>().Play(true);
        label_GetHeroExp_Value.gameObject.GetComponent<TweenAlpha>().Reset();
        label_GetHeroExp_Value.gameObject.GetComponent<TweenAlpha>().Play(true);

        yield return new WaitForSeconds(0.15f);


        heroInfo_panel.GetComponent<TweenAlpha>().Reset();
        heroInfo_panel.GetComponent<TweenAlpha>().Play(true);

        // Started without waiting, so hero slots appear 0.1s apart while the reward rows continue.
        StartCoroutine(Coroutine_HeroLevelUpEvent());

        yield return new WaitForSeconds(0.15f);

        sprite_Reward.gameObject.GetComponent<TweenAlpha>().Reset();
        sprite_Reward.gameObject.GetComponent<TweenAlpha>().Play(true);
        
        yield return new WaitForSeconds(0.15f);

        label_Reward.gameObject.GetComponent<TweenAlpha>().Reset();
        label_Reward.gameObject.GetComponent<TweenAlpha>().Play(true);
        
        // Each active card fades in over 0.3s and rises 12 units, from y 60 to 72, at its own x.
        // An inactive card skips both its wait and its animation, so later cards are not delayed
        // by it.
        if (m_RewardCardResultList[0].gameObject.activeSelf == true)
        {
            yield return new WaitForSeconds(0.15f);
            m_RewardCardResultList[0].GetComponent<TweenAlpha>().Reset();
            m_RewardCardResultList[0].GetComponent<TweenAlpha>().duration = 0.0f + 0.3f;
            m_RewardCardResultList[0].GetComponent<TweenAlpha>().Play(true);

            m_RewardCardResultList[0].GetComponent<TweenPosition>().position = new Vector3(149, 60, -3);
            TweenPosition.Begin(m_RewardCardResultList[0].gameObject, 0.0f + 0.3f, new Vector3(149, 72, -3));
        }

        if (m_RewardCardResultList[1].gameObject.activeSelf == true)
        {
            yield return new WaitForSeconds(0.15f);
            m_RewardCardResultList[1].GetComponent<TweenAlpha>().Reset();
            m_RewardCardResultList[1].GetComponent<TweenAlpha>().duration = 0.0f + 0.3f;
            m_RewardCardResultList[1].GetComponent<TweenAlpha>().Play(true);

            m_RewardCardResultList[1].GetComponent<TweenPosition>().position = new Vector3(-61, 60, -3);
            TweenPosition.Begin(m_RewardCardResultList[1].gameObject, 0.0f + 0.3f, new Vector3(-61, 72, -3));
        }

        if (m_RewardCardResultList[2].gameObject.activeSelf == true)
        {
            yield return new WaitForSeconds(0.15f);
            m_RewardCardResultList[2].GetComponent<TweenAlpha>().Reset();
            m_RewardCardResultList[2].GetComponent<TweenAlpha>().duration = 0.0f + 0.3f;
            m_RewardCardResultList[2].GetComponent<TweenAlpha>().Play(true);

            m_RewardCardResultList[2].GetComponent<TweenPosition>().position = new Vector3(-270, 60, -3);
            TweenPosition.Begin(m_RewardCardResultList[2].gameObject, 0.0f + 0.3f, new Vector3(-270, 72, -3));
        }

        yield return new WaitForSeconds(0.15f);

        // The rune slot panel shows with no extra delay. Every other unlock panel waits 0.2s
        // first, but only when its flag is set.
        if (openRuneSlot == true)
        {
            panel_openRuneSlot.GetComponent<UIShowHidePanelAlphaScale>().Show();
        }

        if (openAutoSkill == true)
        {
            yield return new WaitForSeconds(0.2f);
            panel_OpenAutoSkill.GetComponent<UIShowHidePanelAlphaScale>().Show();
        }

        if (openArena == true)
        {
            yield return new WaitForSeconds(0.2f);
            panel_OpenArena.GetComponent<UIShowHidePanelAlphaScale>().Show();
            // The monster arena panel appears only after the arena panel, and only when the
            // console value "MonsterArenaOpen" is exactly 1.
            if (ConsoleValue.Find("MonsterArenaOpen") == 1.0f)
            {
                yield return new WaitForSeconds(0.2f);
                panel_OpenMonsterArena.GetComponent<UIShowHidePanelAlphaScale>().Show();
            }
        }

        if (openWave == true)
        {
            yield return new WaitForSeconds(0.2f);
            panel_OpenWave.GetComponent<UIShowHidePanelAlphaScale>().Show();
        }

        if (openTower == true)
        {
            yield return new WaitForSeconds(0.2f);
            panel_OpenTower.GetComponent<UIShowHidePanelAlphaScale>().Show();
        }

        // Pikun needs both its flag and the console value "Mode.PiKun.Open" equal to 1.
        if (openPikun == true && ConsoleValue.Find("Mode.PiKun.Open") == 1.0f)
        {
            yield return new WaitForSeconds(0.2f);
            panel_OpenPikun.GetComponent<UIShowHidePanelAlphaScale>().Show();
        }


        if (openTotalbattle == true)
        {
            yield return new WaitForSeconds(0.2f);
            panel_OpenTotalBattle.GetComponent<UIShowHidePanelAlphaScale>().Show();
        }  

        // Buttons fade in only after every enabled unlock panel has appeared.
        buttons.GetComponent<TweenAlpha>().Reset();
        buttons.GetComponent<TweenAlpha>().Play(true);


        /// 자동이면 종료하고 월드맵으로 자동으로 넘어간다.
        if (GameOption.enableAutoGame)
        {
            // Started by name so that StopCoroutine("Coroutine_AutoExit") in OnAutoRelese and
            // OnClick_Button_DirectStart can cancel it.
            StartCoroutine("Coroutine_AutoExit");
        }

        if(IsNewRecord == true)
        {
            PanelRoot.Show<UIPanel_Message_NewRecord_Slide>().RankPoint = RankPoint;
        }

        yield break;
    }

    /// <summary>
    /// Two seconds after the buttons appear, auto mode targets the same stage again and leaves. The
    /// auto flag is checked again because a button press may have turned it off during the wait.
    /// autoStart is not written here.
    /// </summary>
    private IEnumerator Coroutine_AutoExit()
    {
        //-- AutoExit Event:
        const float DelayAutoExit = 2.0f;

        yield return new WaitForSeconds(DelayAutoExit);

        StartLevel_Info.moveStageIndex = (int)StartLevel_Info.recordStageInfo.Index;

        if (GameOption.enableAutoGame)
        {
            StartCoroutine("Coroutine_LevelClear_Exit");
        }

        yield break;
    }

    /// <summary>
    /// The previous level comes from StartLevel_Info.preUserLV; the current level, its EXP and the
    /// EXP needed for that level come from Player_Info.
    /// </summary>
    private void StartLevelUpEvent()
    {
        int nNextLvUserExp = 0;
        Player_Info.instance.GetLevelUpUserExp((int)Player_Info.instance.Lv, out nNextLvUserExp);

        StartCoroutine(Coroutine_LevelUpEvent((int)StartLevel_Info.preUserLV,
                                              (int)Player_Info.instance.Lv,
                                              (int)Player_Info.instance.Exp,
                                              nNextLvUserExp));
    }

    /// <summary>증가된 EXP를 진행바에 표현한다. 레벨이 증가했다면 순차적으로 화면에 표현한다.
    /// </summary>
    /// <param name="i_preLv">원래 레벨.</param>
    /// <param name="i_curLv">증가된 레벨.</param>
    /// <param name="i_curExp">증가된 레벨에서 현재 누적된 경험치(%가 아님).</param>
    /// <param name="i_curExpMax">증가된 레벨의 레벨업 필요 경험치.</param>
    private IEnumerator Coroutine_LevelUpEvent(int i_preLv, int i_curLv, int i_curExp, int i_curExpMax)
    {
        // time is the whole animation length of 1 second, split evenly when levels were gained.
        float percent = 0.0f;
        float fCur = 0.0f;
        float time = 1.0f;

        if (i_preLv < i_curLv)
        {
            // Example: from level 3 to 5 there are 2 gained levels + 1 = 3 segments of 1/3s each.
            // That gives two full fills for levels 3 and 4, then one partial fill at level 5.
            float devid = (float)(i_curLv - i_preLv);
            ++devid;
            time /= devid;

            // While the bar fills for a passed level, the label still shows that older level. The
            // percent text follows the slider with three decimals.
            for (int prelv = i_preLv; prelv < i_curLv; ++prelv)
            {
                label_LevelnName.text = "[ffff00]Lv." + prelv.ToString() + "[-] " + Player_Info.instance.NicName;

                foreach (float factor in FixedLoops.SinFactor(time, 1.0f))
                {
                    Progress_Level.sliderValue = factor;
                    percent = Progress_Level.sliderValue * 100.0f;
                    label_Progress.text = string.Format("{0:F3}%", percent);
                    yield return new WaitForFixedUpdate();
                }

                // prelv starts at i_preLv, so this holds on every pass, and the bar drops back to
                // 0 after each full fill.
                if (i_preLv < (1 + prelv))
                {
                    Progress_Level.sliderValue = 0.0f;
                }
            }

            label_LevelnName.text = "[ffff00]Lv." + i_curLv.ToString() + "[-] " + Player_Info.instance.NicName;
            yield return new WaitForFixedUpdate();

            // At the maximum level the bar is left full with the max-level text. The level-up
            // sound and effect still play before the coroutine ends.
            if (i_curLv == Player_Info.instance.LvMax)
            {
                Progress_Level.sliderValue = 1.0f;
                label_Progress.text = LocaleString.Find("Common.LvMaxComplete");

                AudioManager.instance.PlayOneShot(AudioManager.Type.SE, "enchant_success_normal", true);
                GameObject fxlv = Instantiate(LevelUp_UIFxPrefab,
                                              FxTrans.transform.position,
                                              Quaternion.identity) as GameObject;
                fxlv.transform.parent = FxTrans.transform;
                yield break;
            }
            else
            {
                // A requirement of 0 shows the bar full. A requirement of -1 leaves fCur at 0, so
                // the bar stays empty. Otherwise the fraction is used: 300 of 1200 gives 0.25,
                // shown as 25.000%.
                if(i_curExpMax == 0)
                {
                    fCur = 1.0f;
                    percent = 100;
                }
                else if (i_curExpMax != -1)
                {
                    fCur = (float)i_curExp / (float)i_curExpMax;
                    percent = fCur * 100.0f;
                }

                foreach (float factor in FixedLoops.SinFactor(time, 1.0f))
                {
                    Progress_Level.sliderValue = factor * fCur;
                    percent = factor * fCur * 100.0f;
                    label_Progress.text = string.Format("{0:F3}%", percent);
                    yield return new WaitForFixedUpdate();
                }

                // The level-up effect is spawned at FxTrans and parented to it. It plays only when
                // at least one level was gained.
                AudioManager.instance.PlayOneShot(AudioManager.Type.SE, "enchant_success_normal", true);
                GameObject fx = Instantiate(LevelUp_UIFxPrefab,
                                            FxTrans.transform.position,
                                            Quaternion.identity) as GameObject;
                fx.transform.parent = FxTrans.transform;
            }
        }
        else if (i_preLv == i_curLv)
        {
            /// 유저 레벨의 최고에 도달했다.
            if (i_curLv == Player_Info.instance.LvMax)
            {
                Progress_Level.sliderValue = 1.0f;
                label_Progress.text = LocaleString.Find("Common.LvMaxComplete");
                yield break;
            }

            // With no level gained, the full 1 second is used for a single partial fill, with the
            // same rule for requirements of 0 and -1.
            if(i_curExpMax == 0)
            {
                fCur = 1.0f;
                percent = 100;
            }
            else if (i_curExpMax != -1)
            {
                fCur = (float)i_curExp / (float)i_curExpMax;
                percent = fCur * 100.0f;
            }

            foreach (float factor in FixedLoops.SinFactor(time, 1.0f))
            {
                Progress_Level.sliderValue = factor * fCur;
                percent = factor * fCur * 100.0f;
                label_Progress.text = string.Format("{0:F3}%", percent);
                yield return new WaitForFixedUpdate();
            }
        }
        // If i_preLv is above i_curLv, neither branch runs and the bar keeps the value
        // UpdateClearResult set.
        yield break;
    }

    /// <summary>영웅 경험치 정보에 의해 UI에 표현한다.
    /// </summary>
    private IEnumerator Coroutine_HeroLevelUpEvent()
    {
        // Null data means no hero slot is shown. Otherwise each matching slot is activated 0.1s
        // after the previous one.
        if(lvUpHeroInfoList == null)
        {
            yield break;
        }

        for (int i = 0; i < lvUpHeroInfoList.Length; ++i)
        {
            if (i < m_ClearResultHeroList.Count)
            {
                m_ClearResultHeroList[i].gameObject.SetActive(true);

                yield return new WaitForSeconds(0.1f);
            }
        }
    }

    /// <summary>
    /// Zeroing alphas here lets every TweenAlpha in the intro fade from invisible. Only the first
    /// three reward cards and the buttons panel are cleared.
    /// </summary>
    private void ResetInfo()
    {
        label_title.alpha = 0f;
        label_playTime.alpha = 0f;
        label_playTime_Value.alpha = 0f;
        sprite_playTime.alpha = 0f;
        label_LevelnName.alpha = 0f;
        label_Progress.alpha = 0f;
        sprite_Progress_Background.alpha = 0f;
        sprite_Progress_Foreground.alpha = 0f;

        label_maxCombo.alpha = 0f;
        label_maxCombo_Value.alpha = 0f;
        label_GetHeroExp.alpha = 0f;
        label_GetHeroExp_Value.alpha = 0f;

        label_Reward.alpha = 0f;
        sprite_Reward.alpha = 0f;

        m_RewardCardResultList[0].GetComponent<UIPanel>().alpha = 0.0f;
        m_RewardCardResultList[1].GetComponent<UIPanel>().alpha = 0.0f;
        m_RewardCardResultList[2].GetComponent<UIPanel>().alpha = 0.0f;

        buttons.GetComponent<UIPanel>().alpha = 0f;
    }

    /// <summary>
    /// This must run before the intro sequence reveals the panel, since it writes every text the
    /// sequence fades in. All three cards are deactivated first, so only cards filled below become
    /// visible.
    /// </summary>
    public void UpdateClearResult()
    {
        ResetInfo();

        m_RewardCardResultList[0].gameObject.SetActive(false);
        m_RewardCardResultList[1].gameObject.SetActive(false);
        m_RewardCardResultList[2].gameObject.SetActive(false);

        // Example: 125.7s gives m = 2 and s = 5, shown as "2" + minute text + " 5" + second text.
        // Under 60s, only the seconds part is shown.
        int m = (int)(playTime / 60);
        int s = (int)(playTime % 60);

        if (m == 0)
        {
            label_playTime_Value.text = s.ToString() + LocaleString.Find("Level.Window.LevelClearResult.Second");
        }
        else
        {
            label_playTime_Value.text = m.ToString() + LocaleString.Find("Level.Window.LevelClearResult.Minute") + " " + s.ToString() + LocaleString.Find("Level.Window.LevelClearResult.Second");
        }

        label_maxCombo_Value.text = maxComboCount.ToString() + " " + LocaleString.Find("Level.Window.LevelClearResult.HeroExp");
        label_GetHeroExp_Value.text = takeHeroExp.ToString() + " " + LocaleString.Find("Level.Window.LevelClearResult.HeroExp");
        label_LevelnName.text = "[ffff00]Lv." + Player_Info.instance.Lv.ToString() + "[-] " + Player_Info.instance.NicName;

        int nLvUpMaxExp = 0;
        Player_Info.instance.GetLevelUpUserExp((int)Player_Info.instance.Lv, out nLvUpMaxExp);

        float fMaxExp = nLvUpMaxExp;
        float fCurExp = Player_Info.instance.Exp;

        // The bar starts at the current EXP over the EXP needed for the current level.
        // Coroutine_LevelUpEvent overwrites it as it animates.
        Progress_Level.sliderValue = fCurExp / fMaxExp;
        float fViewExp = (fCurExp / fMaxExp) * 100f;

        label_Progress.text = string.Format("{0:F3}%", fViewExp);

        // The rewards are copied into a list, and the cards are filled in the enumeration order of
        // AllRewardItemList.
        List<Candidate_RewardItem> rewardList = new System.Collections.Generic.List<Candidate_RewardItem>(Reward_Info.instance.AllRewardItemList.Values);

        int rewardListIndex = 0;

        // This local total shadows the takeGold property. Example: gold rewards of 100 and 50 plus
        // a property value of 200 report 350 to GetGold_QuestUpdate.
        int takeGold = 0;

        foreach (Candidate_RewardItem item in rewardList)
        {
            m_RewardCardResultList[rewardListIndex].gameObject.SetActive(true);
            m_RewardCardResultList[rewardListIndex].RewardItemInfo = item;

            switch (item.type)
            {
                case Candidate_RewardItem.eRewardType.Hero:
                    {
                        // Every hero reward triggers one hero quest update.
                        QuestManager.instance.GetHero_QuestUpdate();
                    }
                    break;
                case Candidate_RewardItem.eRewardType.Gold:
                    {
                        takeGold += item.value;
                        break;
                    }
            }
            rewardListIndex++;
        }

        // The gold card goes in the slot right after the last reward. AttributeDungeon levels get
        // neither this card nor the gold quest update.
        if (Level.instance.type != Level.eType.AttributeDungeon)
        {
            m_RewardCardResultList[rewardListIndex].gameObject.SetActive(true);
            m_RewardCardResultList[rewardListIndex].RewardItemInfo = null;
            m_RewardCardResultList[rewardListIndex].Gold = this.takeGold;
            takeGold += this.takeGold;


            QuestManager.instance.GetGold_QuestUpdate(takeGold);
        }

        if (lvUpHeroInfoList == null)
        {
            return;
        }

        // The index is reused to pair hero infos with hero slots one to one.
        rewardListIndex = 0;

        for (; rewardListIndex < lvUpHeroInfoList.Length; ++rewardListIndex)
        {
            if (rewardListIndex < m_ClearResultHeroList.Count)
            {
                m_ClearResultHeroList[rewardListIndex].LvUpHeroInfo = lvUpHeroInfoList[rewardListIndex];
            }
        }
    }

    /// <summary>
    /// Stops the pending auto exit, turns global auto game mode off, hides the auto battle message
    /// and shows the end-of-auto notice.
    /// </summary>
    public void OnAutoRelese()
    {
        StopCoroutine("Coroutine_AutoExit");
        GameOption.enableAutoGame = false;
        PanelRoot.Hide<UIPanel_Message_AutoBattle>();
        PanelRoot.Show<UIPanel_Message_Notice_Top>().ShowLocaleString("Common.AutoBattleEnd.Msg", null, false);
    }

    /// <summary>
    /// Waits for the 0.2s fade-out to finish before loading, so callers must set StartLevel_Info
    /// before starting this.
    /// </summary>
    private IEnumerator Coroutine_LevelClear_Exit()
    {
        PanelRoot.Show<UIPanel_Fade>();
        yield return StartCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f));

        LevelFacade.LoadLevel("Character_select");
    }

    /// <summary>
    /// Each button keeps its own block flag, which only stops repeated presses of that same button.
    /// </summary>
    void OnClick_Button_Exit()
    {
        /// 이중 처리를 방지하기 위함이다.
        if (blockButtonExit == true)
        {
            return;
        }
        blockButtonExit = true;

        if (GameOption.enableAutoGame)
        {
            OnAutoRelese();
        }

        // A move index of 0 with autoStart false sends the player out with no stage target.
        StartLevel_Info.moveStageIndex = 0;
        StartLevel_Info.autoStart = false;
        StartCoroutine(Coroutine_LevelClear_Exit());
    }

    private bool blockButtonExit = false;
    private bool blockButtonNext = false;
    private bool blockButtonReStart = false;
    private bool blockButtonDirectStart = false;

    void OnClick_Button_Next()
    {
        /// 이중 처리를 방지하기 위함이다.
        if (blockButtonNext == true)
        {
            return;
        }
        blockButtonNext = true;

        if (GameOption.enableAutoGame)
        {
            OnAutoRelese();
        }

        int backStageIndex = (int)StartLevel_Info.recordStageInfo.Index;
        // Moves to the next recorded stage. A result of 0 falls back to the stage just played.
        StartLevel_Info.moveStageIndex = WorldMapManager.instance.FindRecordNextStageInfoIndex(backStageIndex);
        StartLevel_Info.autoStart = false;
        if (StartLevel_Info.moveStageIndex == 0)
        {
            StartLevel_Info.moveStageIndex = backStageIndex;
        }
        StartCoroutine(Coroutine_LevelClear_Exit());
    }

    void OnClick_Button_ReStart()
    {
        /// 이중 처리를 방지하기 위함이다.
        if (blockButtonReStart == true)
        {
            return;
        }
        blockButtonReStart = true;

        if (GameOption.enableAutoGame)
        {
            OnAutoRelese();
        }

        // Retry targets the same stage without auto start.
        StartLevel_Info.moveStageIndex = (int)StartLevel_Info.recordStageInfo.Index;
        StartLevel_Info.autoStart = false;
        StartCoroutine(Coroutine_LevelClear_Exit());
    }

    void OnClick_Button_DirectStart()
    {
        /// 이중 처리를 방지하기 위함이다.
        if (blockButtonDirectStart == true)
        {
            return;
        }
        blockButtonDirectStart = true;

        // This matches OnAutoRelese, written inline.
        if (GameOption.enableAutoGame)
        {
            StopCoroutine("Coroutine_AutoExit");
            GameOption.enableAutoGame = false;
            PanelRoot.Hide<UIPanel_Message_AutoBattle>();
            PanelRoot.Show<UIPanel_Message_Notice_Top>().ShowLocaleString("Common.AutoBattleEnd.Msg", null, false);
        }

        StartLevel_Info.moveStageIndex = (int)StartLevel_Info.recordStageInfo.Index;
        // Unlike retry, autoStart is set to true, so the same stage is chosen for an immediate
        // start.
        StartLevel_Info.autoStart = true;
        StartCoroutine(Coroutine_LevelClear_Exit());
    }
}
