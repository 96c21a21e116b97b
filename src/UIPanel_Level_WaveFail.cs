/*
 * Plays the result screen after a failed wave. Score setters write their labels at once. Start
 * decides from ClearStage whether the reward card shows, then runs a coroutine. It starts the fail
 * music and fades in the dim layer and backdrop, then the fail banner with a sound. It then
 * replays the title's tween and fades in the result panel and buttons. Start reads clearStage, so
 * ClearStage must be set before Start runs, unlike the other scores. IsNewRecord is read only at
 * the coroutine's end. isDone turns true only through the exit button message.
 */
using UnityEngine;
using System.Collections;

[UIPanelPrefab("Prefabs/UI/Level/LevelWaveFailPanel", "Anchor_Center")]
public class UIPanel_Level_WaveFail : MonoBehaviour 
{
    public UISprite graySprite;
    public UISprite backgroundSprite;
    public UISprite backgroundSprite_L;
    public UISprite backgroundSprite_R;
    public UISprite levelFailSprite;
    public UIPanel Panel_Buttons;
    public UIPanel Panel_result;
    public UILabel label_honorPt_Value;
    public UILabel label_RankPt_Value;
    public UILabel label_PlayTime_Value;
    public UILabel label_ClearStage_Value;
    public GameObject Title;
    public PlaySoundOneShot levelFailSound;
    public GameObject panelnewRecord;
    public UIRewardCardItem_Result RewardCard;

    /// <summary>
    /// Moved sideways in Start when the reward card stays visible.
    /// </summary>
    public GameObject score;

    private int honorPt;
    public int HonorPt
    {
        set
        {
            honorPt = value;
            label_honorPt_Value.text = honorPt.ToString();
        }
        get
        {
            return honorPt;
        }
    }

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
            label_PlayTime_Value.text = playTimeToString(playTime);
        }
        get
        {
            return playTime;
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

    private bool m_isDone;
    public bool isDone
    {
        get { return m_isDone; }
    }

    /// <summary>
    /// Fade lengths passed to SinFactor. OnDestroy puts both back to 0.5.
    /// </summary>
    public float backgroundFadeInTime = 0.5f;
    public float levelFailFadeInTime = 0.5f;

    private string playTimeToString(int i_playTime)
    {
        string playTimeString;

        // Reads the playTime field that PlayTime's setter assigns first. Example: 200 seconds
        // shows 3 minutes and 20 seconds, and 40 seconds shows only 40 with the second suffix.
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

    void Awake () 
	{
        PanelRoot.Register<UIPanel_Level_WaveFail>(this);
    }
	
	void Start ()
	{
        m_isDone = false;

        // Example: with Wave.RewardAbleStage at 5, a clearStage of 5 or more keeps the reward card
        // and shifts the score block 83.4 units right in local space. A clearStage of 3 hides the
        // card and leaves the score where it is. Each Start applies the shift once from the
        // current position.
        if (clearStage >= (int)ConsoleValue.Find("Wave.RewardAbleStage"))
        {
            Vector3 posiiton = score.transform.localPosition;
            posiiton.x += 83.4f;
            score.transform.localPosition = posiiton;
        }
        else
        {
            RewardCard.gameObject.SetActive(false);
        }

		StartCoroutine(Coroutine_LevelWaveFail());
	}

    void OnDestroy()
    {
        graySprite = null;
        backgroundSprite = null;
        backgroundSprite_L = null;
        backgroundSprite_R = null;
        levelFailSprite = null;
        // Fade times are restored to their defaults along with dropping the references.
        backgroundFadeInTime = 0.5f;
        levelFailFadeInTime = 0.5f;

        Panel_Buttons = null;
        Panel_result = null;
        label_honorPt_Value = null;
        label_RankPt_Value = null;
        label_PlayTime_Value = null;
        label_ClearStage_Value = null;
        Title = null;
        levelFailSound = null;
        panelnewRecord = null;

        RewardCard = null;
        score = null;
    }

    IEnumerator Coroutine_LevelWaveFail()
	{
		// Resets every visual so later fades start from alpha 0 and both panels stay hidden until
		// their turn.
		Title.transform.localPosition = new Vector3(Title.transform.localPosition.x, 80, Title.transform.localPosition.z);
		Panel_Buttons.gameObject.SetActive(false);
		Panel_Buttons.alpha = 0.0f;
		Panel_result.gameObject.SetActive(false);
		Panel_result.alpha = 0.0f;
        graySprite.alpha = 0.0f;
		backgroundSprite.alpha = 0.0f;
		backgroundSprite_L.alpha = 0.0f;
		backgroundSprite_R.alpha = 0.0f;
		levelFailSprite.alpha = 0.0f;

        // Fail music starts together with the reset, before the first wait.
        AudioManager.instance.Play(0, "BGM_MissionFail", true);
        
        yield return new WaitForSeconds(0.5f);

        foreach (float factor in FixedLoops.SinFactor(backgroundFadeInTime, 1.0f))
        {
            // The dim layer rises to 0.6 alpha while the backdrop sprites reach the full factor.
            graySprite.alpha = factor * 0.6f;
            backgroundSprite.alpha = factor;
            backgroundSprite_L.alpha = factor;
            backgroundSprite_R.alpha = factor;
            yield return new WaitForFixedUpdate();
        }

        // The sound plays as the banner fade begins, right after the backdrop has finished.
        levelFailSound.Play();
        foreach (float factor in FixedLoops.SinFactor(levelFailFadeInTime, 1.0f))
        {
            levelFailSprite.alpha = factor;
			yield return new WaitForFixedUpdate();
		}
		
		yield return new WaitForSeconds(0.5f);
		Title.GetComponent<TweenPosition>().Reset();
		Title.GetComponent<TweenPosition>().Play(true);
        
        yield return new WaitForSeconds(0.6f);
        
        // Each panel is activated before its alpha rises. The buttons start only after the result
        // panel's fade completes.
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

        // The new-record badge shows only after both panels are fully visible.
        if (isNewRecord)
        {
            panelnewRecord.GetComponent<UIShowHidePanelAlphaScale>().Show();
        }
	}

    //UIButton Message
    private void OnClick_Button_Exit()
    {
        // Private, but reached by name through the button's message, so renaming it stops isDone
        // from being set.
        m_isDone = true;
    }
}
