/*
 * Shows the hero's portrait, icons, HP, MP, experience and level in an NGUI status panel.
 * Assigning formulaStatus binds every widget at once. Start waits for that assignment and then
 * sets isStarted, which FixedUpdate needs before it runs. FixedUpdate keeps the bars in step: an
 * HP drop starts a coroutine that makes a second damage bar trail behind, and rising MP spawns an
 * effect at the bar's edge. MP values are read from AvatarManager's player formula, not from
 * formulaStatus.
 */
using UnityEngine;
using System.Collections;

public class UIPlayHeroStatus : MonoBehaviour
{
	public UITextureFromAssetBundle		heroTexture;
	
	public UISprite			heroTypeSprite;
	public UISprite			heroJobSprite;

	public UIProgressDefault	        hpProgressBar;
	public UIProgressDefault	        mpProgressBar;
	public UISlider				        hpDamageProgressBar;
	public UISlider				        expProgressBar;
	
	public UISkillEffectStatus	        skillEffectStatus;
	public UINoticeText			        commentNoticeText;
	
	public UILabel				        levelLabel;
	public UILabel                      upgradeLevelLabel;
	
	
	private Formula_Status		        m_formulaStatus;	
	public Formula_Status formulaStatus
	{
		get
		{
			return m_formulaStatus;
		}
		set 
		{
			m_formulaStatus = value;
			
			// Forces the next FixedUpdate to rewrite the level label, because any level other than
			// -1 differs from it.
			m_prevLevel = -1;
			
			skillEffectStatus.formula = m_formulaStatus.formula;

			heroTexture.spriteName = m_formulaStatus.playHeroInfo.recordHeroInfo.HeroDescInfo.SpriteName;
			
			heroTypeSprite.spriteName = m_formulaStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo.SpriteTypeIconName;
			heroJobSprite.spriteName = m_formulaStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo.SpriteJobIconName;
			
			// Stops the previous status's damage animation so it cannot overwrite the bars set
			// here.
			StopCoroutine("Coroutine_UpdateDamageProgressBar");
			
            hpProgressBar.MaxValue = m_formulaStatus.maxHp;
            hpProgressBar.Value = m_formulaStatus.hp;
            
            // The damage bar starts equal to the HP bar, so no trailing gap shows.
            hpDamageProgressBar.sliderValue = hpProgressBar.sliderValue;
            
			mpProgressBar.MaxValue = (int)AvatarManager.instance.avatarPlayer.formula.maxMp; 
            mpProgressBar.Value = (int)AvatarManager.instance.avatarPlayer.formula.mp;
            
			expProgressBar.sliderValue = m_formulaStatus.expRate;
            
			if (0 != m_formulaStatus.upgradeLevel)
            {
                // NGUI color tags wrap the bonus, e.g. upgradeLevel 3 shows a colored "+3"; a
                // level of zero clears the label.
                upgradeLevelLabel.text = "[00FF95]+" + m_formulaStatus.upgradeLevel.ToString () + "[-]";
            }
            else
            {
                upgradeLevelLabel.text = string.Empty;
            }
		}
	}    	
	
	public bool isStarted
	{
		get; private set;
	}
    	
    // art bundle Refresh
    public void Refresh()
    {
        // Rebinds the same widgets as the formulaStatus setter but keeps m_prevLevel, so the level
        // label is not redrawn; formulaStatus must already be set.
        skillEffectStatus.formula = m_formulaStatus.formula;

        heroTexture.spriteName = m_formulaStatus.playHeroInfo.recordHeroInfo.HeroDescInfo.SpriteName;
        heroTypeSprite.spriteName = m_formulaStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo.SpriteTypeIconName;
        heroJobSprite.spriteName = m_formulaStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo.SpriteJobIconName;

        StopCoroutine("Coroutine_UpdateDamageProgressBar");

        hpProgressBar.MaxValue = m_formulaStatus.maxHp;
        hpProgressBar.Value = m_formulaStatus.hp;

        hpDamageProgressBar.sliderValue = hpProgressBar.sliderValue;

        mpProgressBar.MaxValue = (int)AvatarManager.instance.avatarPlayer.formula.maxMp;
        mpProgressBar.Value = (int)AvatarManager.instance.avatarPlayer.formula.mp;

        expProgressBar.sliderValue = m_formulaStatus.expRate;

        if (0 != m_formulaStatus.upgradeLevel)
        {
            upgradeLevelLabel.text = "[00FF95]+" + m_formulaStatus.upgradeLevel.ToString() + "[-]";
        }
        else
        {
            upgradeLevelLabel.text = string.Empty;
        }

    }

	IEnumerator Start()
	{
		// 마나 프로그래스바의 전경 스프라이트.
		mpProgressBar_foregroundSprite = mpProgressBar.foreground.GetComponent<UISprite>();
		
		// Checks once per frame until formulaStatus is assigned; until then isStarted stays false
		// and FixedUpdate does nothing.
		while (null == formulaStatus)
		{
			yield return new WaitForEndOfFrame();
		}
		
		isStarted = true;
	}
	
	void OnDestroy()
	{
		heroTexture	= null;
		heroTypeSprite		= null;
		heroJobSprite		= null;
		hpProgressBar		= null;
		mpProgressBar		= null;
		hpDamageProgressBar = null;
		expProgressBar		= null;
		skillEffectStatus	= null;
		commentNoticeText	= null;
		levelLabel			= null;
		upgradeLevelLabel	= null;
		m_formulaStatus 	= null;
		mpProgressBar_foregroundSprite = null;
	}
	
	void Destroy ()
	{
		mpProgressBar		= null;
		mpProgressBar_foregroundSprite = null;
	}
	
	void FixedUpdate()
	{
		if (false == isStarted)
			return;
		
        // A changed max HP sets both HP bars at once, without animation.
        if (hpProgressBar.MaxValue != m_formulaStatus.maxHp)
        {
            hpProgressBar.MaxValue = m_formulaStatus.maxHp;
            hpProgressBar.Value = m_formulaStatus.hp;
		
            hpDamageProgressBar.sliderValue = hpProgressBar.sliderValue;
        }		
		
		// Restarted on every step where the shown rate differs; the coroutine sets the HP bar to
		// the new value before its first yield.
		if (hpProgressBar.sliderValue != m_formulaStatus.hpRate)
		{
			StopCoroutine("Coroutine_UpdateDamageProgressBar");
			StartCoroutine("Coroutine_UpdateDamageProgressBar");
		}
		
		// Only rising MP triggers the recovery effect; a drop or no change just syncs the bar.
		if (mpProgressBar.Value < (int)AvatarManager.instance.avatarPlayer.formula.mp)
		{
			RecoveryMp();
		}
		else
		{
			mpProgressBar.MaxValue = (int)AvatarManager.instance.avatarPlayer.formula.maxMp; 
			mpProgressBar.Value = (int)AvatarManager.instance.avatarPlayer.formula.mp;	
		}
		
		expProgressBar.sliderValue = m_formulaStatus.expRate;
		
		if (m_formulaStatus.level != m_prevLevel)
		{
			// Max level is the record's LvMax plus the transcend cap, and reaching it shows
			// Lv.MAX; the label is purple once any transcend step is reached, yellow otherwise.
			int maxLevel = m_formulaStatus.playHeroInfo.recordHeroInfo.LvMax + m_formulaStatus.playHeroInfo.transcendLevelMax;
			if ( 0 < m_formulaStatus.playHeroInfo.transcendStep )
				levelLabel.color = Player_Info.color_pupple;
			else
				levelLabel.color = Player_Info.color_yellow;
			if (maxLevel != m_formulaStatus.level)
				levelLabel.text	= "Lv." + m_formulaStatus.level.ToString ();
			else
				levelLabel.text = "Lv.MAX";
			
			m_prevLevel = m_formulaStatus.level;
		}
		
		skillEffectStatus.Build_SkillEffect ();
	}
	
	public string comment
	{
		set 
		{ 
			// The value is a locale key: its localized text is shown, and the same raw key is
			// passed to AudioManager.Play.
			commentNoticeText.text = LocaleString.Find (value);
			
			AudioManager.instance.Play (2, value);
		} 
	}	

	private UISprite mpProgressBar_foregroundSprite;

	/// <summary>
	/// 마나 회복시에 이펙트 보여준다.
	/// </summary>
	private void RecoveryMp ()
	{
		
		mpProgressBar.MaxValue = (int)AvatarManager.instance.avatarPlayer.formula.maxMp; 
		mpProgressBar.Value = (int)AvatarManager.instance.avatarPlayer.formula.mp;	
		
		// Places the effect at the fill edge in the bar's local space, treating localPosition as
		// the bar's center: with scale 200, fill 0.25 and x 0 it lands at -100 + 50 = -50.
		float scaleLength = mpProgressBar.foreground.localScale.x;
		float currentLength = (scaleLength * mpProgressBar_foregroundSprite.fillAmount);
		
		Vector3 effectPosition = mpProgressBar.foreground.localPosition;
		effectPosition.x -= (scaleLength / 2.0f);
		effectPosition.x += currentLength;
		
		ResourceManager.instance.CreateObject<GameObject>("Fx._Prefabs/Fx/UI_Fx/Notice_UIFxMp01", mpProgressBar.transform, effectPosition);
	}
	
	private int m_prevLevel		= -1;

	IEnumerator Coroutine_UpdateDamageProgressBar ()
	{
		// An HP rate rise of more than 0.01 sets both bars at once and ends without animation.
		if (0.01f < (m_formulaStatus.hpRate - hpProgressBar.sliderValue))
		{
			hpProgressBar.MaxValue = m_formulaStatus.maxHp;
			hpProgressBar.Value = m_formulaStatus.hp;
			
			hpDamageProgressBar.sliderValue = hpProgressBar.sliderValue;
			
			yield break;
		}
		
		bool isWait = false;
		// On a drop of more than 0.05, the damage bar stays at the old value and waits 0.2 seconds
		// before it follows; smaller drops start following at once.
		if (0.05f < (hpProgressBar.sliderValue - m_formulaStatus.hpRate))
		{
			hpDamageProgressBar.sliderValue = hpProgressBar.sliderValue;
			
			isWait = true;
		}
		
		hpProgressBar.MaxValue = m_formulaStatus.maxHp;
		hpProgressBar.Value = m_formulaStatus.hp;
		
		if (isWait)
		{
			yield return new WaitForSeconds (0.2f);
		}
		
		foreach (float factor in Loops.LinearFactor(0.5f, 1.0f))
		{
			float fGap = hpDamageProgressBar.sliderValue - hpProgressBar.sliderValue;
			// Each frame the damage bar keeps (1 - factor) of its current gap to the HP bar: HP
			// 0.4, damage 0.8 and factor 0.25 give 0.4 + 0.75 * 0.4 = 0.7.
			hpDamageProgressBar.sliderValue = hpProgressBar.sliderValue + (1.0f - factor) * fGap;
			
			yield return new WaitForEndOfFrame ();
		}
	}
}
