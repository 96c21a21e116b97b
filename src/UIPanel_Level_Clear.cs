/*
 * Plays the level-clear banner: after one second it fades in the backdrops, shows the guild giant
 * boss result panel and close button for GiantBoss levels, shrinks the clear title from triple
 * size with an effect, and starts the success BGM. Fades use FixedLoops and step on FixedUpdate.
 * With the close button hidden the banner fades out and sets isDone; once it is shown, the
 * coroutine stops and only OnClick_Close sets isDone. Each giant boss property writes its value
 * straight into its label when assigned.
 */
using System.Collections;
using GameKernel;
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Level/LevelClearPanel", "Anchor_Center")]
public class UIPanel_Level_Clear : MonoBehaviour
{
    public UISprite whiteSprite;
    public UISprite graySprite;
    public UISprite backgroundSprite;
	public UISprite backgroundSprite_L;
	public UISprite backgroundSprite_R;
	public UISprite levelClearSprite;
    public PlaySoundOneShot spriteMoveSound;
    public PlaySoundOneShot scaleSound;
	
	public GameObject Title;
	public GameObject FxPrefab;
    public GameObject nodeButtonClose;
	public UIPanel Panel_GuildGiantBossResult;
	public UILabel Label_GuildGiantBossScore;
	public UILabel Label_GuildGiantBossGuildPoint;
	public UILabel Label_GuildGiantBossLoyaltyPoint;
	public UILabel Label_GuildGiantBossLastDamage;
	public UILabel Label_GuildGiantBossDamage;
	
	/// <summary>
	/// Backing values for the giant boss properties below; each setter also refreshes the matching
	/// label text.
	/// </summary>
	private ulong guildGiantBoss_score;
	private ulong guildGiantBossGuild_point;
	private uint guildGiantBossLoyalty_point;
	private string guildGiantBossLast_damage = string.Empty;
	private int guildGiantBoss_damage;
	
	public ulong GuildGiantBossScore
	{
		set
		{
			guildGiantBoss_score = value;
			Label_GuildGiantBossScore.text = guildGiantBoss_score.ToString();
		}
		
		get{ return guildGiantBoss_score; }
	}
	
	public ulong GuildGiantBossGuildPoint
	{
		set
		{
			guildGiantBossGuild_point = value;
			Label_GuildGiantBossGuildPoint.text = guildGiantBossGuild_point.ToString();
		}
		
		get{ return guildGiantBossGuild_point; }
	}
	public uint GuildGiantBossLoyaltyPoint
	{
		set
		{
			guildGiantBossLoyalty_point = value;
			Label_GuildGiantBossLoyaltyPoint.text = guildGiantBossLoyalty_point.ToString();
		}
		
		get{ return guildGiantBossLoyalty_point; }
	}
	public string GuildGiantBossLastDamage
	{
		set
		{
			guildGiantBossLast_damage = value;
			Label_GuildGiantBossLastDamage.text = guildGiantBossLast_damage;
		}
		
		get{ return guildGiantBossLast_damage; }
	}
	public int GuildGiantBossDamage
	{
		set
		{
			guildGiantBoss_damage = value;
			Label_GuildGiantBossDamage.text = guildGiantBoss_damage.ToString();
		}
		
		get{ return guildGiantBoss_damage; }
	}

    /// <summary>
    /// Only written inside this class: by the coroutine's fade-out path or by OnClick_Close.
    /// </summary>
    private bool m_isDone;
    public bool isDone
    { get { return m_isDone; } }

    void Awake()
    {
        PanelRoot.Register<UIPanel_Level_Clear>(this);
        // Hidden from the start, so it appears only through the GiantBoss path or ShowButtonClose.
        nodeButtonClose.SetActive(false);
    }

    void Start()
    {
        m_isDone = false;

        StartCoroutine(Coroutine_LevelClear());
    }

    void OnDestroy()
    {
        whiteSprite = null;
        graySprite = null;
        backgroundSprite = null;
		backgroundSprite_L = null;
		backgroundSprite_R = null;
        levelClearSprite = null;
        spriteMoveSound = null;
        scaleSound = null;
		
		Title = null;
		FxPrefab = null;
        nodeButtonClose = null;
		Panel_GuildGiantBossResult = null;
		Label_GuildGiantBossScore = null;
		Label_GuildGiantBossGuildPoint = null;
		Label_GuildGiantBossLoyaltyPoint = null;
		Label_GuildGiantBossLastDamage = null;
		Label_GuildGiantBossDamage = null;
    }

    /// <summary>
    /// 닫기 버튼 활성화
    /// </summary>
    public void ShowButtonClose()
    {
        // If this runs before the check after the BGM starts, the coroutine ends there and isDone
        // then depends on OnClick_Close.
        nodeButtonClose.SetActive(true);
    }

    IEnumerator Coroutine_LevelClear()
    {
		if(Level.instance.type == Level.eType.GiantBoss)
		{
			nodeButtonClose.SetActive(false);
		}
		
		
        whiteSprite.alpha = 0.0f;
        graySprite.alpha = 0.0f;
        backgroundSprite.alpha = 0.0f;
		backgroundSprite_L.alpha = 0.0f;
		backgroundSprite_R.alpha = 0.0f;
        levelClearSprite.alpha = 0.0f;
		Panel_GuildGiantBossResult.gameObject.SetActive(false);

        yield return new WaitForSeconds(1.0f);

        spriteMoveSound.Play();
        // Each factor advances one physics step; the gray overlay is scaled to reach at most 0.3
        // of the factor.
        foreach (float factor in FixedLoops.SinFactor(0.2f, 1.0f))
        {
            graySprite.alpha = factor * 0.3f;
            backgroundSprite_L.alpha = factor;
            backgroundSprite_R.alpha = factor;
            backgroundSprite.alpha = factor;
            yield return new WaitForFixedUpdate();   
        }
        yield return new WaitForSeconds(0.5f);

		
		// For GiantBoss the result panel fades in and the close button is shown, which later makes
		// the coroutine stop before the fade-out.
		if(Level.instance.type == Level.eType.GiantBoss)
		{
			Panel_GuildGiantBossResult.gameObject.SetActive(true);
			foreach (float factor in FixedLoops.SinFactor(0.2f, 1.0f))
			{
				Panel_GuildGiantBossResult.alpha = factor;
				yield return new WaitForFixedUpdate();
			}
			
			nodeButtonClose.SetActive(true);
		}

		
        scaleSound.Play();
        levelClearSprite.alpha = 1.0f;
        Vector3 vLevelScale = levelClearSprite.transform.localScale;
        // The title is enlarged to three times its scale and tweened back over 0.3 seconds, for
        // example 1 to 3 and back to 1.
        levelClearSprite.transform.localScale = vLevelScale * 3.0f;
		
		
		// The effect is spawned at the Title's position and parented to it so it follows the
		// title.
		GameObject fx = Instantiate(FxPrefab, Title.transform.position, Quaternion.identity) as GameObject;
		fx.transform.parent = Title.transform;

        iTween.ScaleTo(levelClearSprite.gameObject, iTween.Hash("scale", vLevelScale, "time", 0.3f, "easetype", iTween.EaseType.easeOutExpo));

        foreach (float factor in FixedLoops.SinFactor(0.5f, 1.0f))
        {
            whiteSprite.alpha = 1.0f - factor;
            yield return new WaitForFixedUpdate();
        }


        AudioManager.instance.Play(0, "BGM_MissionSuccess", false); // 승리 bgm
        yield return new WaitForSeconds(1.0f);
        // A visible close button ends the coroutine here, leaving the banner on screen without
        // setting isDone.
        if (nodeButtonClose.activeSelf)
        {
            yield break;
        }

        foreach (float factor in FixedLoops.SinFactor(0.5f, 1.0f))
        {
            backgroundSprite.alpha = 1.0f - factor;
			backgroundSprite_L.alpha = 1.0f - factor;
			backgroundSprite_R.alpha = 1.0f - factor;
            levelClearSprite.alpha = 1.0f - factor;
            graySprite.alpha = (1.0f - factor) * 0.3f;
            yield return new WaitForFixedUpdate();
        }

        // If the close button was shown during the fade-out, isDone is left to OnClick_Close.
        if (!nodeButtonClose.activeSelf)
        {
            m_isDone = true;
        }
    }

    /// <summary>
    /// Sets isDone at any point, whether or not the coroutine has finished.
    /// </summary>
    void OnClick_Close()
    {
        m_isDone = true;
    }
}
