/*
 * Shows a switchable hero slot in a level and routes clicks to the player panel. Setting
 * formulaStatus fills the visuals and starts Coroutine_Update, a per-frame loop that keeps the
 * level, HP and a blocking overlay in step with the hero and the player. Setting coolTime on an
 * active object, or calling Refresh, stops all coroutines and runs Coroutine_CoolTime. That
 * coroutine draws an overlay of 1 minus the Loops.LinearFactor factor, then restarts
 * Coroutine_Update. OnClick is refused while any overlay shows, and otherwise picks the panel's
 * hero-change or hero handler by level type.
 */
using UnityEngine;
using System.Collections;

public class UIButton_Level_Hero : MonoBehaviour
{
	//-------------------------------------------------------------------------
	// Public Variables
	//-------------------------------------------------------------------------

	public UIPanel_Level_Player			playerPanel;
	public UITextureFromAssetBundle		heroTexture;
	public UISprite						heroTypeSprite;
	public UISprite						heroJobSprite;
	public UISprite						coolTimeSprite;
	public UISlider						hpProgressBar;
	public UINoticeText					commentNoticeText;
	public UINoticeText					skillEffectNoticeText;
	public UILabel						levelLabel;
	public UILabel						upgradeLevelLabel;
	public GameObject					highlightFx;
	
	//-------------------------------------------------------------------------
	// Protected Variables
	//-------------------------------------------------------------------------

	private float						m_fCoolTime;
	protected Formula_Status			m_formulaStatus;
	/// <summary>
	/// Level last written by Coroutine_Update; -1 forces its first pass to write the label.
	/// </summary>
	private int							prevLevel = -1;

	//-------------------------------------------------------------------------
	// Properties
	//-------------------------------------------------------------------------

	public bool highlight
	{
		// Toggles the highlight effect object directly; highlightFx must be assigned.
		set { highlightFx.SetActive(value); }
	}
	//-------------------------------------------------------------------------
	public float fillAmount
	{
		get { return coolTimeSprite.fillAmount; }
		set
		{
			coolTimeSprite.fillAmount = value;

			if (coolTimeSprite.fillAmount > 0.0f)
			{
				if (false == coolTimeSprite.enabled)
					coolTimeSprite.enabled = true;
			}
			else
			{
				if (coolTimeSprite.enabled)
					coolTimeSprite.enabled = false;
			}
		}
	}
	//-------------------------------------------------------------------------
	public float coolTime
	{
		get { return m_fCoolTime; }
		set
		{
			m_fCoolTime = value;

			// An inactive object cannot run coroutines, so a cooldown set while hidden is only
			// stored; Refresh starts it.
			if (false == gameObject.activeSelf)
				return;
			// StopAllCoroutines also ends a running Coroutine_Update, so the cooldown loop alone
			// drives the widgets until it restarts the update loop.
			StopAllCoroutines();
			StartCoroutine(Coroutine_CoolTime());
		}
	}
	//-------------------------------------------------------------------------
	public Formula_Status formulaStatus
	{
		get { return m_formulaStatus; }
		set
		{
			m_formulaStatus				= value;
			heroTexture.spriteName		= m_formulaStatus.playHeroInfo.recordHeroInfo.HeroDescInfo.SpriteName;
			coolTimeSprite.spriteName	= m_formulaStatus.playHeroInfo.recordHeroInfo.HeroDescInfo.SpriteName;
			heroTypeSprite.spriteName	= m_formulaStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo.SpriteTypeIconName;
			heroJobSprite.spriteName	= m_formulaStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo.SpriteJobIconName;

			if( m_formulaStatus.upgradeLevel != 0 )
				upgradeLevelLabel.text = "[00FF95]+" + m_formulaStatus.upgradeLevel.ToString() + "[-]"; //@ 성장 레벨 문자열 표시
			else
				upgradeLevelLabel.text = string.Empty;

			// The update loop's first pass waits for the end of the frame.
			StartCoroutine(Coroutine_Update());
		}
	}
	//-------------------------------------------------------------------------
	public void Refresh()
	{
		// Re-reads every visual from the current formulaStatus, which must already be set.
		heroTexture.spriteName		= m_formulaStatus.playHeroInfo.recordHeroInfo.HeroDescInfo.SpriteName;
		coolTimeSprite.spriteName	= m_formulaStatus.playHeroInfo.recordHeroInfo.HeroDescInfo.SpriteName;
		heroTypeSprite.spriteName	= m_formulaStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo.SpriteTypeIconName;
		heroJobSprite.spriteName	= m_formulaStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo.SpriteJobIconName;

		if( m_formulaStatus.upgradeLevel != 0 )
			upgradeLevelLabel.text = "[00FF95]+" + m_formulaStatus.upgradeLevel.ToString() + "[-]"; //@ 성장 레벨 문자열 표시
		else
			upgradeLevelLabel.text = string.Empty;

		// Whatever loop is running is replaced by a fresh cooldown of the stored length, and
		// Coroutine_CoolTime hands back to the update loop when it finishes.
		StopAllCoroutines();
		StartCoroutine(Coroutine_CoolTime());
	}
	//-------------------------------------------------------------------------
	public string comment
	{
		set
		{
			// The same string is the locale key for the text and the effect sound name.
			commentNoticeText.text = LocaleString.Find(value);
			AudioManager.instance.Play(AudioManager.eTYPE.EFFECT, value);
		}
	}
	//-------------------------------------------------------------------------
	public string commentText
	{
		set
		{
			// Raw text with no locale lookup and no sound.
			commentNoticeText.text = value;
		}
	}
	//-------------------------------------------------------------------------
	public string commentSkillEffectText
	{
		set
		{
			skillEffectNoticeText.text = value;
		}
	}
	//-------------------------------------------------------------------------
	// Unity Events
	//-------------------------------------------------------------------------

	public void OnClick()
	{
		// Any non-zero fill blocks the click. That covers both a running cooldown and the blocking
		// states that Coroutine_Update sets to 1.
		if (fillAmount != 0.0f)
			return;

		if (Level.instance.state != Level.eState.InLevel)
			return;

		// Arena, friend match, monster arena and guild battle levels request a hero change; every
		// other level type goes to OnClick_HeroButton.
		if (Level.eType.Arena == Level.instance.type		||
			Level.eType.FriendMatch == Level.instance.type	||
			Level.eType.MonsterArena == Level.instance.type ||
			Level.eType.GuildBattle == Level.instance.type)
			playerPanel.OnClick_HeroChangeButton(this);
		else
			playerPanel.OnClick_HeroButton(this);
	}
	//-------------------------------------------------------------------------
	private void OnDestroy()
	{
		playerPanel			= null;
		heroTexture			= null;
		heroTypeSprite		= null;
		heroJobSprite		= null;
		coolTimeSprite		= null;
		hpProgressBar		= null;
		commentNoticeText	= null;
		skillEffectNoticeText = null;
		levelLabel			= null;
		upgradeLevelLabel	= null;
		highlightFx			= null;

		m_formulaStatus		= null;
	}
	//-------------------------------------------------------------------------
	private IEnumerator Coroutine_Update()
	{
		while (true)
		{
			yield return new WaitForEndOfFrame();

			var LvMax = m_formulaStatus.playHeroInfo.recordHeroInfo.LvMax + m_formulaStatus.playHeroInfo.transcendLevelMax;

			if( m_formulaStatus.playHeroInfo.transcendStep != eTRANSCEND_STEP.NONE )
				levelLabel.color	= Player_Info.color_pupple;
			else
				levelLabel.color	= Player_Info.color_yellow;

			// The text is rewritten only when the level changes, though the color is reapplied
			// every frame.
			if( prevLevel != m_formulaStatus.level )
			{

				if (LvMax != m_formulaStatus.level)
					levelLabel.text = "Lv."+ m_formulaStatus.level.ToString(); 
				else
					levelLabel.text = "Lv.MAX"; 

				prevLevel	= m_formulaStatus.level;
			}

			hpProgressBar.sliderValue	= formulaStatus.hpRate;

			// Checked in order: a dead hero, player mp below Formula.TagMp, or a player state
			// printing "stun" each give a full overlay; otherwise the fill is 0 and the button
			// opens.
			if (false == formulaStatus.isAlive)
				fillAmount	= 1.0f;
			else if (AvatarManager.instance.avatarPlayer.formula.mp < Formula.TagMp)
				fillAmount	= 1.0f;
			else if (null != AvatarManager.instance.avatarPlayer.stateCurrent && AvatarManager.instance.avatarPlayer.stateCurrent.ToString() == "stun")
				fillAmount	= 1.0f;
			else
				fillAmount	= 0.0f;
		}
	}
	//-------------------------------------------------------------------------
	private IEnumerator Coroutine_CoolTime()
	{
		// Unlike Coroutine_Update, this rewrites the level text on every step and leaves prevLevel
		// untouched.
		foreach (var factor in Loops.LinearFactor(coolTime, 1.0f))
		{
			var LvMax = m_formulaStatus.playHeroInfo.recordHeroInfo.LvMax + m_formulaStatus.playHeroInfo.transcendLevelMax;

			if( m_formulaStatus.playHeroInfo.transcendStep != eTRANSCEND_STEP.NONE )
				levelLabel.color	= Player_Info.color_pupple;
			else
				levelLabel.color	= Player_Info.color_yellow;

			if (LvMax != m_formulaStatus.level)
				levelLabel.text = "Lv."+ m_formulaStatus.level.ToString(); 
			else
				levelLabel.text = "Lv.MAX"; 

			hpProgressBar.sliderValue	= formulaStatus.hpRate;
			// The fill is 1 minus the factor, so a factor of 0.25 leaves 0.75 of the overlay.
			fillAmount					= 1.0f - factor;

			yield return new WaitForEndOfFrame();
		}
		// Clearing the fill to 0 reopens the click before the per-frame update loop resumes.
		fillAmount	= 0.0f;

		StartCoroutine(Coroutine_Update());
	}
}
