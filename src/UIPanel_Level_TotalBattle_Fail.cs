/*
 * Plays the result screen for a failed total battle. Write-only properties put the stage, time and
 * rank point straight into labels. Start begins the fail music and a coroutine that fades in the
 * backdrop, then the result panel with a sound, then the fail banner. isDone becomes true only
 * through OnButtonClick; the coroutine never sets it.
 */
using UnityEngine;
using System.Collections;

[UIPanelPrefab("Prefabs/UI/Level/LevelTotalBattleFailPanel", "Anchor_Center")]
public class UIPanel_Level_TotalBattle_Fail : MonoBehaviour 
{
	public UISprite graySprite;
	public UISprite backgroundSprite;
	public UISprite backgroundSprite_L;
	public UISprite backgroundSprite_R;
	public UISprite levelFailSprite;

    public UIPanel Panel_Result;
	
	public UILabel Label_ClearStage;
    public UILabel Label_ClearTime;
    public UILabel Label_RankPoint;

    public PlaySoundOneShot levelFailSound;

    /// <summary>
    /// These are inspector-editable. The two fade times go to SinFactor, and delayLeaveLevel is the
    /// coroutine's final wait.
    /// </summary>
    public float backgroundFadeInTime = 0.5f;
	public float levelFailFadeInTime = 0.5f;

	public float delayLeaveLevel = 2.0f;
	
	public bool isDone
	{
		get;
		protected set;
	}

    /// <summary>
    /// Write-only: each value goes straight to its label and is not stored, so nothing can read it
    /// back.
    /// </summary>
    public int ClearStage
    {
        set
        {
            Label_ClearStage.text = value.ToString();
        }
    }

    public int ClearTime
    {
        set 
        {
            Label_ClearTime.text = playTimeToString(value);
        }
    }

    public int RankPoint
    {
        set 
        {
            Label_RankPoint.text = value.ToString();
        }
    }
	
	void Awake () 
	{
		PanelRoot.Register<UIPanel_Level_TotalBattle_Fail>(this);
	}
	
	void Start ()
	{

		isDone = false;

        AudioManager.instance.Play(0, "BGM_MissionFail", true);

		StartCoroutine(Coroutine_LevelFail());
	}

    void OnDestroy()
    {
        graySprite = null;
        backgroundSprite = null;
        backgroundSprite_L = null;
        backgroundSprite_R = null;
        levelFailSprite = null;
        Panel_Result = null;
        Label_ClearStage = null;
        Label_ClearTime = null;
        Label_RankPoint = null;
        levelFailSound = null;
    }

	protected IEnumerator Coroutine_LevelFail()
	{
        // The dim layer starts at 0.6 with no fade. The chained assignment zeroes the backdrop
        // sprites and the banner in one statement.
        graySprite.alpha = 0.6f;
		backgroundSprite.alpha = levelFailSprite.alpha = backgroundSprite_L.alpha = backgroundSprite_R.alpha = 0.0f;
        Panel_Result.gameObject.SetActive(false);

        yield return new WaitForSeconds(0.5f);
		
		foreach (float factor in FixedLoops.SinFactor(backgroundFadeInTime, 1.0f))
		{
			backgroundSprite.alpha = factor;
			backgroundSprite_L.alpha = factor;
			backgroundSprite_R.alpha = factor;
			yield return new WaitForFixedUpdate();
		}
        
        yield return new WaitForSeconds(0.5f);

        // The fail sound plays as the result panel appears, before the banner fades in.
        levelFailSound.Play();

		Panel_Result.gameObject.SetActive(true);
		foreach (float factor in FixedLoops.SinFactor(0.2f, 1.0f))
		{
			Panel_Result.alpha = factor;
			yield return new WaitForFixedUpdate();
		}

		foreach (float factor in FixedLoops.SinFactor(levelFailFadeInTime, 1.0f))
		{
			levelFailSprite.alpha = factor;
			yield return new WaitForFixedUpdate();
		}

        // Final pause, after which the coroutine ends without changing any state.
        yield return new WaitForSeconds(delayLeaveLevel);
	}
	
	void OnButtonClick()
	{
		isDone = true;
	}

    private string playTimeToString(int i_playTime)
    {
        string playTimeString;

        // Example: 130 seconds gives 2 minutes and 10 seconds, with both suffixes. Anything under
        // 60 shows only seconds.
        int minute = (int)(i_playTime / 60.0f);
        int second = (int)(i_playTime % 60.0f);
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
}
