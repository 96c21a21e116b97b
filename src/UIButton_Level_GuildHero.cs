/*
 * Shows a guild hero slot driven by a live Formula_Status. Setting formulaStatus fills the
 * portrait, icons and upgrade label, then starts Coroutine_Update. Once per frame, that loop
 * refreshes the level label and HP bar. It also draws a full cooldown overlay while the hero is
 * dead, while the player's mp is below Formula.TagMp, or while the player's current state prints
 * as "stun". The comment setters write the notice texts, and one of them also plays a sound.
 */
using UnityEngine;
using System.Collections;

public class UIButton_Level_GuildHero : MonoBehaviour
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

	//-------------------------------------------------------------------------
	// Protected Variables
	//-------------------------------------------------------------------------

	protected Formula_Status			m_formulaStatus;
	/// <summary>
	/// Level last written to the label. Starting at -1 forces the first pass to write it; later
	/// passes rewrite only on a change.
	/// </summary>
	private	int							prevLevel = -1;

	//-------------------------------------------------------------------------
	// Properties
	//-------------------------------------------------------------------------

	public float fillAmount
	{
		get { return coolTimeSprite.fillAmount; }
		set
		{
			// A positive fill shows the overlay and zero or less hides it; enabled is touched only
			// on change.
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

			// The loop yields before its first pass, so the level label and HP bar first update at
			// the end of the frame.
			StartCoroutine(Coroutine_Update());
		}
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
			// Raw text with no locale lookup and no sound, unlike comment.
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

		m_formulaStatus		= null;
	}
	//-------------------------------------------------------------------------
	private IEnumerator Coroutine_Update()
	{
		while (true)
		{
			// Waiting first makes every pass run at the end of a frame.
			yield return new WaitForEndOfFrame();

			var LvMax = m_formulaStatus.playHeroInfo.recordHeroInfo.LvMax + m_formulaStatus.playHeroInfo.transcendLevelMax;

			// The color is reapplied every frame, but the text only when the level differs from
			// prevLevel.
			if( m_formulaStatus.playHeroInfo.transcendStep != eTRANSCEND_STEP.NONE )
				levelLabel.color	= Player_Info.color_pupple;
			else
				levelLabel.color	= Player_Info.color_yellow;

			if( prevLevel != m_formulaStatus.level )
			{

				// With LvMax 60 and transcendLevelMax 10, level 70 shows "Lv.MAX" and level 55
				// shows "Lv.55".
				if (LvMax != m_formulaStatus.level)
					levelLabel.text = "Lv."+ m_formulaStatus.level.ToString(); 
				else
					levelLabel.text = "Lv.MAX"; 

				prevLevel	= m_formulaStatus.level;
			}

			hpProgressBar.sliderValue	= formulaStatus.hpRate;

			// Checked in order, and the first match wins. Any blocking condition gives a full
			// overlay (1); otherwise 0 hides it through the fillAmount setter. These checks need
			// AvatarManager.instance.avatarPlayer to be set.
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
}
