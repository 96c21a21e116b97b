/*
 * Drives one deck hero slot in a level. The playHeroInfo setter fills the portrait, type and job
 * icons, and the level and upgrade labels from the hero's record. The fillAmount setter draws a
 * cooldown overlay and disables it at zero. OnClick hands this button to heroDeckPanel only while
 * no cooldown shows and the level is InLevel. MoveComplete spawns a notice effect as a child of
 * the button.
 */
using UnityEngine;

public class UIButton_Level_DeckHero : MonoBehaviour
{
	//-------------------------------------------------------------------------
	// Public Variables
	//-------------------------------------------------------------------------

	public UIPanel_Level_HeroDeck		heroDeckPanel;
	public UITextureFromAssetBundle		heroTexture;
	public UISprite						heroTypeSprite;
	public UISprite						heroJobSprite;
	public UISprite						coolTimeSprite;
	public UILabel						levelLabel;
	public UILabel						upgradeLevelLabel;
	
	//-------------------------------------------------------------------------
	// Protected Variables
	//-------------------------------------------------------------------------

	protected Play_Hero_Info			m_playHeroInfo;

	//-------------------------------------------------------------------------
	// Properties
	//-------------------------------------------------------------------------

	public float fillAmount
	{
		get { return coolTimeSprite.fillAmount; }
		// A positive value shows the overlay and zero or less hides it; enabled is written only
		// when it actually changes.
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
				if( coolTimeSprite.enabled )
					coolTimeSprite.enabled = false;
			}
		}
	}
	//-------------------------------------------------------------------------
	public Play_Hero_Info playHeroInfo
	{
		get { return m_playHeroInfo; }
		set
		{
			// A null hero is logged and ignored, so the previous hero and its display stay.
			if (null == value)
			{
				Debug.LogError("null hero info");
				return;
			}

			m_playHeroInfo = value;

			// initialize hero status => level
			heroTexture.spriteName	    = m_playHeroInfo.recordHeroInfo.HeroDescInfo.SpriteName;
			coolTimeSprite.spriteName   = m_playHeroInfo.recordHeroInfo.HeroDescInfo.SpriteName;
			heroTypeSprite.spriteName	= m_playHeroInfo.recordHeroInfo.HeroFormulaInfo.SpriteTypeIconName;
			heroJobSprite.spriteName	= m_playHeroInfo.recordHeroInfo.HeroFormulaInfo.SpriteJobIconName;
			// Each new hero starts with a cleared overlay. This writes the sprite directly rather
			// than through the fillAmount setter.
			coolTimeSprite.fillAmount	= 0.0f;
			coolTimeSprite.enabled		= false;

			// The cap includes transcendence. For example, LvMax 60 plus transcendLevelMax 10
			// gives 70, so level 70 shows "Lv.MAX" and level 65 shows "Lv.65".
			var LvMax = m_playHeroInfo.recordHeroInfo.LvMax + m_playHeroInfo.transcendLevelMax;

			if( m_playHeroInfo.transcendStep != eTRANSCEND_STEP.NONE )
				levelLabel.color	= Player_Info.color_pupple;
			else
				levelLabel.color	= Player_Info.color_yellow;

			if (LvMax != m_playHeroInfo.level)
				levelLabel.text		= "Lv." + m_playHeroInfo.level.ToString();
			else
				levelLabel.text		= "Lv.MAX";

			// NGUI color markup: upgrade level 3 renders "+3" in color 00FF95, and level 0 empties
			// the label.
			if( m_playHeroInfo.upgradeLevel != 0 )
				upgradeLevelLabel.text = "[00FF95]+" + m_playHeroInfo.upgradeLevel.ToString() + "[-]"; //@ 성장 레벨 문자열 표시
			else
				upgradeLevelLabel.text = string.Empty;
		}
	}
	//-------------------------------------------------------------------------
	// Unity Events
	//-------------------------------------------------------------------------

	private void OnClick()
	{
		// Any visible cooldown blocks the click, and so does any level state other than InLevel.
		if (fillAmount > 0.0f)
			return;

		if (Level.instance.state != Level.eState.InLevel)
			return;
		
		heroDeckPanel.OnClick_DeckHeroButton(this);
	}
	//-------------------------------------------------------------------------
	private void OnDestroy()
	{
		heroDeckPanel		= null;
		heroTexture			= null;
		heroTypeSprite		= null;
		heroJobSprite		= null;
		coolTimeSprite		= null;
		levelLabel			= null;
		upgradeLevelLabel	= null;
		m_playHeroInfo		= null;
	}
	//-------------------------------------------------------------------------
	private void MoveComplete()
	{
		// The effect is parented to this button and offset by -5 on z.
		ResourceManager.instance.CreateObject<GameObject>("Fx._Prefabs/Fx/UI_Fx/Notice_Supporter_Button_Fx01", gameObject.transform, new Vector3(0, 0, -5), true);
	}
}
