/*
 * Plays the result screen after a cleared total battle. The caller sets the score properties, and
 * their setters write the labels at once. Start then runs one coroutine. It fades in the dim layer
 * and backdrop, punches in the clear banner with an effect, replays the title's tween and fills in
 * the reward. Last, it fades in the result panel and then the buttons. StageGroup, ClearStage and
 * IsFirstClear are read only after about 1.5 seconds of waiting, and IsNewRecord only at the end,
 * so each must be set before its point. isDone turns true only when the exit button message
 * arrives.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[UIPanelPrefab("Prefabs/UI/Level/LevelTotalBattleClearPanel", "Anchor_Center")]
public class UIPanel_Level_TotalBattle_Clear : MonoBehaviour
{
    public UISprite graySprite;
    public UISprite backgroundSprite;
    public UISprite backgroundSprite_L;
    public UISprite backgroundSprite_R;
    public UISprite levelClearSprite;
    public UIPanel Panel_Buttons;
    public UIPanel Panel_result;
    public UILabel label_RankPt_Value;
    public UILabel label_PlayTime_Value;
    public UILabel label_ClearStage_Value;
    public GameObject Title;
    public GameObject FxPrefab;
    public UIRewardCardItem_Result RewardCard;
    public PlaySoundOneShot spriteMoveSound;
    public PlaySoundOneShot scaleSound;
    public GameObject panelnewRecord;

    public UIItem_TotalBattleRewardItem m_Reward;
    public UILabel label_ItemName;

    /// <summary>
    /// Each score setter stores the value and rewrites its label in the same call, so the label
    /// always shows the last value assigned.
    /// </summary>
    private int rankPt;
    public int RankPt
    {
        set
        {
            rankPt = value;
            label_RankPt_Value.text = rankPt.ToString();
        }
        get
        {
            return rankPt;
        }
    }

    private int playTime;
    public int PlayTime
    {
        set
        {
            playTime = value;
            // playTime must be assigned before this call, because playTimeToString formats the
            // playTime field.
            label_PlayTime_Value.text = playTimeToString(playTime);
        }
        get
        {
            return playTime;
        }
    }
    /// <summary>
    /// Defaults to 1 and touches no label. The coroutine uses it only as the key of the
    /// Table_TotalBattle record that holds the reward data.
    /// </summary>
    private int stageGroup = 1;

    public int StageGroup
    {
        set
        {
            stageGroup = value;
        }
        get
        {
            return stageGroup;
        }
    }
    private int clearStage;
    public int ClearStage
    {
        set
        {
            clearStage = value;
            label_ClearStage_Value.text = clearStage.ToString();
        }
        get
        {
            return clearStage;
        }
    }

    private bool isNewRecord = false;
    public bool IsNewRecord
    {
        set
        {
            isNewRecord = value;
        }
        get
        {
            return isNewRecord;
        }
    }

    /// <summary>
    /// Cleared in Start and set only by the exit button message. Nothing in the panel resets it
    /// afterwards.
    /// </summary>
    private bool m_isDone;
    public bool isDone
    {
        get { return m_isDone; }
    }

    /// <summary>
    /// In the coroutine, true picks Rewards[0] of the cleared stage's info and false picks
    /// Rewards[1].
    /// </summary>
    private bool m_isFirstClear = false;
    public bool IsFirstClear
    {
        set { m_isFirstClear = value; }
        get { return m_isFirstClear; }
    }

    void Awake()
    {
        PanelRoot.Register<UIPanel_Level_TotalBattle_Clear>(this);
    }

    void Start()
    {
        m_isDone = false;

        StartCoroutine(Coroutine_LevelClear());
    }

    void OnDestroy()
    {
        // Drops every inspector reference when the panel is destroyed; the referenced objects
        // themselves are not destroyed here.
        graySprite = null;
        backgroundSprite = null;
        backgroundSprite_L = null;
        backgroundSprite_R = null;
        levelClearSprite = null;
        Panel_Buttons = null;
        Panel_result = null;
        label_RankPt_Value = null;
        label_PlayTime_Value = null;
        label_ClearStage_Value = null;
        Title = null;
        FxPrefab = null;
        RewardCard = null;
        spriteMoveSound = null;
        scaleSound = null;
        panelnewRecord = null;

        m_Reward = null;
        label_ItemName = null;
    }

    IEnumerator Coroutine_LevelClear()
    {
        // Puts every visual in its starting state so each later fade begins from nothing. The
        // title sits at local y 80, both panels are disabled at alpha 0, and every sprite is at
        // alpha 0.
        Title.transform.localPosition = new Vector3(Title.transform.localPosition.x, 80, Title.transform.localPosition.z);
        Panel_Buttons.gameObject.SetActive(false);
        Panel_Buttons.alpha = 0.0f;
        Panel_result.gameObject.SetActive(false);
        Panel_result.alpha = 0.0f;
        graySprite.alpha = 0.0f;
        backgroundSprite.alpha = 0.0f;
        backgroundSprite_L.alpha = 0.0f;
        backgroundSprite_R.alpha = 0.0f;
        levelClearSprite.alpha = 0.0f;

        yield return new WaitForSeconds(0.5f);

        spriteMoveSound.Play();
        // Applies each factor SinFactor yields and waits one fixed update per step. The dim layer
        // is scaled by 0.3, so it peaks at 0.3 alpha while the backdrop sprites reach the full
        // factor.
        foreach (float factor in FixedLoops.SinFactor(0.2f, 1.0f))
        {
            graySprite.alpha = factor * 0.3f;
            backgroundSprite.alpha = factor;
            backgroundSprite_L.alpha = factor;
            backgroundSprite_R.alpha = factor;
            yield return new WaitForFixedUpdate();
        }

        AudioManager.instance.Play(0, "BGM_MissionSuccess", false);

        yield return new WaitForSeconds(0.5f);

        scaleSound.Play();
        levelClearSprite.alpha = 1.0f;

        // The original scale is captured before enlarging so the tween shrinks the banner back to
        // it. Example: (1,1,1) jumps to (3,3,3), then eases back to (1,1,1) over 0.3 s.
        Vector3 vLevelScale = levelClearSprite.transform.localScale;
        levelClearSprite.transform.localScale = vLevelScale * 3.0f;

        GameObject fx = Instantiate(FxPrefab, Title.transform.position, Quaternion.identity) as GameObject;
        // Parenting to the title makes the effect follow the title's position tween.
        fx.transform.parent = Title.transform;
        iTween.ScaleTo(levelClearSprite.gameObject, iTween.Hash(
            "scale", vLevelScale,
            "time", 0.3f,
            "easetype", iTween.EaseType.easeOutExpo));

        yield return new WaitForSeconds(0.5f);

        // Rewinds the title's position tween, then plays it forward from its start.
        Title.GetComponent<TweenPosition>().Reset();
        Title.GetComponent<TweenPosition>().Play(true);

        // Only the first pair enumerated is used. An empty list leaves the reward card as it was.
        foreach (KeyValuePair<int, Candidate_RewardItem> rewarditem in Reward_Info.instance.RewardItemList)
        {
            RewardCard.RewardItemInfo = rewarditem.Value;
            break;
        }

        // A missing record or stage info skips the reward update with no message. A found stage
        // needs at least two Rewards entries, since index 1 is read on repeat clears.
        Record_TotalBattle record = GameKernel.GameDatabase.FindRecord("Table_TotalBattle", stageGroup) as Record_TotalBattle;
        if (record != null)
        {
            TotalBattle_StageInfo stageInfo = record.FindStageInfo(clearStage);
            if (stageInfo != null)
            {
                if (IsFirstClear)
                {
                    m_Reward.RewardType = stageInfo.Rewards[0].RewardType;
                    label_ItemName.text = stageInfo.Rewards[0].RewardName;
                }
                else
                {
                    m_Reward.RewardType = stageInfo.Rewards[1].RewardType;
                    label_ItemName.text = stageInfo.Rewards[1].RewardName;
                }
            }
        }

        yield return new WaitForSeconds(0.6f);

        // The panel is activated before fading so it renders while its alpha climbs from 0. The
        // buttons follow only after this fade completes.
        Panel_result.gameObject.SetActive(true);
        foreach (float factor in FixedLoops.SinFactor(0.3f, 1.0f))
        {
            Panel_result.alpha = factor;
            yield return new WaitForFixedUpdate();
        }

        Panel_Buttons.gameObject.SetActive(true);
        foreach (float factor in FixedLoops.SinFactor(0.3f, 1.0f))
        {
            Panel_Buttons.alpha = factor;
            yield return new WaitForFixedUpdate();
        }

        // The new-record badge appears only after both panels have fully faded in.
        if (isNewRecord)
        {
            panelnewRecord.GetComponent<UIShowHidePanelAlphaScale>().Show();
        }
    }

    private string playTimeToString(int i_playTime)
    {
        string playTimeString;

        // Example: 125 seconds gives minute 2 and second 5, so the text is 2, the minute suffix, a
        // space, 5 and the second suffix. For 45 seconds the minute is 0, so only 45 and the
        // second suffix are shown.
        int minute = (int)(playTime / 60.0f);
        int second = (int)(playTime % 60.0f);
        if (minute == 0)
        {
            playTimeString = second.ToString() + LocaleString.Find("Level.Window.LevelClearResult.Second");
        }
        else
        {
            playTimeString = minute.ToString() + LocaleString.Find("Level.Window.LevelClearResult.Minute") + " " + second.ToString() + LocaleString.Find("Level.Window.LevelClearResult.Second");
        }

        return playTimeString;
    }

    //UIButton Message
    private void OnClick_Button_Exit()
    {
        // Private, but reached by name through the button's message, so renaming it stops the
        // button from setting isDone.
        m_isDone = true;
    }
}
