/*
 * Plays the result screen after a cleared wave. The caller sets honor, rank, time and stage, and
 * their setters write the labels immediately. Start runs a coroutine that fades in the dim layer
 * and backdrop, punches in the clear banner with an effect and replays the title's position tween.
 * It then fades in the result panel and afterwards the buttons. IsNewRecord is read only at the
 * end of that sequence, so it can be set any time before then. isDone turns true only when the
 * exit button message arrives.
 */
using UnityEngine;
using System.Collections;

[UIPanelPrefab("Prefabs/UI/Level/LevelWaveClearPanel", "Anchor_Center")]
public class UIPanel_Level_WaveClear : MonoBehaviour 
{
    public UISprite graySprite;
    public UISprite backgroundSprite;
    public UISprite backgroundSprite_L;
    public UISprite backgroundSprite_R;
    public UISprite levelClearSprite;
    public UIPanel Panel_Buttons;
    public UIPanel Panel_result;
    public UILabel label_honorPt_Value;
    public UILabel label_RankPt_Value;
    public UILabel label_PlayTime_Value;
    public UILabel label_ClearStage_Value;
    public GameObject Title;
    public GameObject FxPrefab;
    public UIRewardCardItem_Result RewardCard;
    public PlaySoundOneShot spriteMoveSound;
    public PlaySoundOneShot scaleSound;
    public GameObject panelnewRecord;

    /// <summary>
    /// Each score setter stores the value and rewrites its label in the same call.
    /// </summary>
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
            // playTime is assigned just above, and playTimeToString formats that field, so this
            // order must be kept.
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

    private string playTimeToString(int i_playTime)
    {
        string playTimeString;

        // Float division then truncation. Example: 59 gives 0 minutes and 59 seconds, shown with
        // only the second suffix; 61 gives 1 minute and 1 second.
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
        PanelRoot.Register<UIPanel_Level_WaveClear>(this);
    }
	
	void Start ()
	{
		m_isDone = false;

        StartCoroutine(Coroutine_LevelWaveClear());
	}

    void OnDestroy()
    {
        graySprite = null;
        backgroundSprite = null;
        backgroundSprite_L = null;
        backgroundSprite_R = null;
        levelClearSprite = null;
        Panel_Buttons = null;
        Panel_result = null;
        label_honorPt_Value = null;
        label_RankPt_Value = null;
        label_PlayTime_Value = null;
        label_ClearStage_Value = null;
        Title = null;
        FxPrefab = null;
        RewardCard = null;
        spriteMoveSound = null;
        scaleSound = null;
        panelnewRecord = null;
    }

    IEnumerator Coroutine_LevelWaveClear()
	{
		// Resets all visuals so each fade below starts from alpha 0, and both panels stay hidden
		// until their turn.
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
		foreach(float factor in FixedLoops.SinFactor(0.2f, 1.0f))
		{
			// The dim layer rises only to 0.3 alpha while the backdrop sprites reach the full
			// factor.
			graySprite.alpha = factor * 0.3f;
			backgroundSprite.alpha = factor;
			backgroundSprite_L.alpha = factor;
			backgroundSprite_R.alpha = factor;
			yield return new WaitForFixedUpdate();
		}
        // Success music starts once the backdrop has fully faded in, before the banner appears.
        AudioManager.instance.Play(0, "BGM_MissionSuccess", false);

        yield return new WaitForSeconds(0.5f);
        scaleSound.Play();
		levelClearSprite.alpha = 1.0f;
		// The banner is enlarged to triple the stored scale, then tweened back to it over 0.3 s.
		// The scale must be read before the multiply, or the tween target would be the enlarged
		// size.
		Vector3 vLevelScale = levelClearSprite.transform.localScale;
		levelClearSprite.transform.localScale = vLevelScale * 3.0f;
		GameObject fx = Instantiate(FxPrefab, Title.transform.position, Quaternion.identity) as GameObject;
		// Parenting ties the effect to the title, so it follows the title tween below.
		fx.transform.parent = Title.transform;
		iTween.ScaleTo(levelClearSprite.gameObject, iTween.Hash(
				"scale", vLevelScale,
				"time", 0.3f,
				"easetype", iTween.EaseType.easeOutExpo));
		
		yield return new WaitForSeconds(0.5f);
		Title.GetComponent<TweenPosition>().Reset();
		Title.GetComponent<TweenPosition>().Play(true);
        
        yield return new WaitForSeconds(0.6f);

        // Each panel is activated before its alpha rises. The buttons wait until the result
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
