/*
 * Plays the result screen shown after a siege level is cleared. Awake registers the panel with
 * PanelRoot, and Start clears isDone and runs Coroutine_LevelWaveClear. That coroutine fades in
 * the background, pops and scales the clear sprite, slides the title, then fades in the result
 * panel and the button panel in that order. SetRewardInfo fills the reward labels separately from
 * the animation. isDone turns true once OnClick_Button_Exit runs, which happens automatically
 * after the animation when auto game is on.
 */
using System.Collections;
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Level/LevelSiegeClearPanel", "Anchor_Center")]
public class UILevelSiegeClearPanel : MonoBehaviour
{
    public GameObject Title;
    public GameObject FxPrefab;

    public PlaySoundOneShot spriteMoveSound;
    public PlaySoundOneShot scaleSound;

	public UISprite graySprite;
    public UISprite backgroundSprite;
    public UISprite backgroundSprite_L;
    public UISprite backgroundSprite_R;
    public UISprite levelClearSprite;

	//보상
	public GameObject m_Sprite_Gold;
	public GameObject m_Sprite_Honor;
	public UILabel m_Label_BonusPoint;
	public UILabel m_Label_BonusPoint_Value;
	
	public UILabel m_Label_GuildPoint_Value;
	public UILabel m_Label_GuildLoyalty_Value;
	public UILabel m_Label_AddSiegeScore_Value;
	public UILabel m_Label_GuildTotalSiegeScore_Value;
    public UIPanel Panel_result;
    public UIPanel Panel_Buttons;

	/// <summary>
	/// Read through isDone; cleared in Start and set only by OnClick_Button_Exit.
	/// </summary>
	private bool m_isDone;

	public bool isDone
	{
		get
		{
			return m_isDone;
		}
	}

	private void Awake()
	{
		PanelRoot.Register<UILevelSiegeClearPanel>(this, null);
	}

	private void Start()
	{
		this.m_isDone = false;
		StartCoroutine(Coroutine_LevelWaveClear());
	}
	
	private void OnDestroy()
	{
		Title = null;
		FxPrefab = null;
		
		spriteMoveSound = null;
		scaleSound = null;
		
		graySprite = null;
		backgroundSprite = null;
		backgroundSprite_L = null;
		backgroundSprite_R = null;
		levelClearSprite = null;
		
		//보상
		m_Sprite_Gold = null;
		m_Sprite_Honor = null;
		m_Label_BonusPoint = null;
		m_Label_BonusPoint_Value = null;
		
		m_Label_GuildPoint_Value = null;
		m_Label_GuildLoyalty_Value = null;
		m_Label_AddSiegeScore_Value = null;
		m_Label_GuildTotalSiegeScore_Value = null;
		
		this.Panel_result = null;

		this.Panel_Buttons = null;

	}
	/// <summary>
	/// Gold and honor share one row: a positive gold amount wins and honor is ignored, otherwise
	/// the honor value is shown even if it is zero; for example, gold 0 and honor 40 shows the
	/// honor icon and 40.
	/// </summary>
	public void SetRewardInfo( int i_iGold, int i_iHonorPoint, int i_iGuildPoint, int i_iGuildLoyalty, int i_iAddSiegeScore, int i_iCurGuildSiegeScore)
	{
		if ( 0 < i_iGold )
		{
			this.m_Sprite_Honor.SetActive(false);
			this.m_Sprite_Gold.SetActive(true);
			this.m_Label_BonusPoint.text = LocaleString.Find("Level.Window.LevelClear.Siege.AddGold");
			this.m_Label_BonusPoint_Value.text = i_iGold.ToString();
		}
		else
		{
			this.m_Sprite_Gold.SetActive(false);
			this.m_Sprite_Honor.SetActive(true);
			this.m_Label_BonusPoint.text = LocaleString.Find("Level.Window.LevelClear.Siege.AddHonorPt");
			this.m_Label_BonusPoint_Value.text = i_iHonorPoint.ToString();
		}
		
		this.m_Label_GuildPoint_Value.text = i_iGuildPoint.ToString();
		this.m_Label_GuildLoyalty_Value.text = i_iGuildLoyalty.ToString();
		// Both siege score values carry the text found under Arena.point after the number.
		this.m_Label_AddSiegeScore_Value.text = i_iAddSiegeScore.ToString() + LocaleString.Find("Arena.point");
		this.m_Label_GuildTotalSiegeScore_Value.text = i_iCurGuildSiegeScore.ToString() + LocaleString.Find("Arena.point");
	}

    private IEnumerator Coroutine_LevelWaveClear()
    {
        // Everything is reset first, with the title at y 80, both panels deactivated and every
        // fading element at alpha 0, so nothing shows before its step.
        Title.transform.localPosition = new Vector3(Title.transform.localPosition.x, 80, Title.transform.localPosition.z);
        Panel_Buttons.gameObject.SetActive(false);
        Panel_Buttons.alpha = 0;
        Panel_result.gameObject.SetActive(false);
        Panel_result.alpha = 0;

		graySprite.alpha = 0;
        backgroundSprite.alpha = 0;
        backgroundSprite_L.alpha = 0;
        backgroundSprite_R.alpha = 0;
        levelClearSprite.alpha = 0;

        yield return new WaitForSeconds(0.5f);

        spriteMoveSound.Play();
        // SinFactor is stepped once per fixed update; the gray overlay is scaled to 0.3 of each
        // factor while the three backgrounds take the full value.
        foreach (var factor in FixedLoops.SinFactor(0.2f, 1.0f))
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
        levelClearSprite.alpha = 1;
        // The sprite is set to three times its current scale, and iTween shrinks it back to the
        // saved scale over 0.3 seconds; the effect is parented under the title.
        Vector3 vLevelScale = levelClearSprite.transform.localScale;
        levelClearSprite.transform.localScale = vLevelScale * 3;
        GameObject fx = Instantiate(FxPrefab, Title.transform.position, Quaternion.identity) as GameObject;
        fx.transform.parent = Title.transform;
        iTween.ScaleTo(levelClearSprite.gameObject, iTween.Hash("scale", vLevelScale, "time", 0.3f, "easetype", iTween.EaseType.easeOutExpo));

        yield return new WaitForSeconds(0.5f);

        // Reset comes before Play so the title tween restarts from its beginning.
        Title.GetComponent<TweenPosition>().Reset();
        Title.GetComponent<TweenPosition>().Play(true);

        yield return new WaitForSeconds(0.6f);

        Panel_result.gameObject.SetActive(true);
        foreach (var factor in FixedLoops.SinFactor(0.3f, 1.0f))
        {
			Panel_result.alpha = factor;
			
            yield return new WaitForFixedUpdate();
        }

        Panel_Buttons.gameObject.SetActive(true);
        foreach (var factor in FixedLoops.SinFactor(0.3f, 1.0f))
        {
			Panel_Buttons.alpha = factor;
            yield return new WaitForFixedUpdate();
        }
		
		// With auto game on, exit is triggered half a second after the buttons finish fading, so
		// isDone turns true without input.
		if( GameOption.enableAutoGame )
		{
			yield return new WaitForSeconds(0.5f);
			
			this.OnClick_Button_Exit();
		}
    }

	private void OnClick_Button_Exit()
	{
		this.m_isDone = true;
	}
}
