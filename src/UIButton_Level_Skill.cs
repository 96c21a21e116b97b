/*
 * Drives one skill button in a level. Assigning formulaSkill sets the icons and marks the button
 * started; from then on LateUpdate classifies the skill every frame as cooling down, blocked by
 * the player's cast check, or ready. Only when that state changes does it stop the running
 * coroutine and start the one that draws the new state. A press-down is forwarded to skillPanel,
 * and disabling the object resets the state so the next enable redraws it.
 */
using UnityEngine;
using System.Collections;

public class UIButton_Level_Skill : MonoBehaviour
{
    public enum eState
    {
        /// <summary>
        /// Initial value, also restored in OnDisable; it never equals a computed state, so the
        /// first LateUpdate after start or re-enable always starts a coroutine.
        /// </summary>
        none,

        ready,
        cooltime,
        disable,
    }

    public UIPanel_Level_Skill  skillPanel      ;
    public UITextureFromAssetBundle backgroundTexture;
    public UITextureFromAssetBundle foregroundTexture;
    public UISprite             coolTimeSprite  ;
    public UILabel              coolTimeLabel   ;
	public GameObject 			highlightFx		;

    eState          m_eState    = eState.none   ;
    Formula_Skill   m_formulaSkill              ;

    public bool isStarted { get; private set; }

    public Formula_Skill formulaSkill
    {
        get
        {
            return m_formulaSkill;
        }
        set
        {
            m_formulaSkill = value;
            // The value must be non-null; the same sprite serves as icon and as the fill overlay
            // used for cooldown.
            foregroundTexture.spriteName = m_formulaSkill.recordSkillInfo.SpriteName;
            coolTimeSprite.spriteName = m_formulaSkill.recordSkillInfo.SpriteName;
            
			isStarted = true;
        }
    }
	
	public bool highlight
	{
		set
		{
			highlightFx.SetActive(value);
		}
	}

    void OnDisable()
    {
        m_eState = eState.none;
        StopAllCoroutines();
    }

    void OnPress(bool i_isPressed)
    {
        // Only press-down reaches the panel; the release is ignored.
        if (false == i_isPressed)
        {
            return;
        }

        skillPanel.OnPress_SkillButton(this);
    }

    void LateUpdate()
    {
        if (false == isStarted)
        {
            return;
        }

        eState temp = eState.none;
        // Cooldown wins over the cast check: a skill that is cooling down shows its timer even if
        // casting is also blocked.
        if (0.0f != formulaSkill.coolTime)
        {
            temp = eState.cooltime;
        }
        else if (0 != AvatarManager.instance.avatarPlayer.Check_SkillCast(formulaSkill.skillSlot))
        {
            temp = eState.disable;
        }
        else
        {
            temp = eState.ready;
        }

        // Coroutines restart only on a change, so the cooldown loop is not restarted every frame.
        if (m_eState != temp)
        {
            m_eState = temp;
            switch (m_eState)
            {
                    case eState.ready:
                    {
                        // Each state change must stop the cooldown loop first, because that loop
                        // never ends on its own.
                        StopAllCoroutines();
                        StartCoroutine(Coroutine_SkillReady());
                    }
                    break;

                    case eState.cooltime:
                    {
                        StopAllCoroutines();
                        StartCoroutine(Coroutine_SkillCoolTime());
                    }
                    break;

                    case eState.disable:
                    {
                        StopAllCoroutines();
                        StartCoroutine(Coroutine_SkillDisable());
                    }
                    break;
            }
        }
    }

    void OnDestroy()
    {
        skillPanel      = null;
        backgroundTexture = null;
        foregroundTexture = null;
        coolTimeSprite  = null;
        coolTimeLabel   = null;
		highlightFx = null;
        m_formulaSkill  = null;
    }

    IEnumerator Coroutine_SkillReady()
    {
        coolTimeLabel.enabled = false;
        // A fill of zero hides the overlay completely.
        coolTimeSprite.fillAmount = 0.0f;
        yield return new WaitForEndOfFrame();
    }

    IEnumerator Coroutine_SkillCoolTime()
    {
        coolTimeLabel.enabled = true;
        // Runs every frame until a state change or OnDisable stops it.
        while (true)
        {
            // Fill is the remaining fraction, for example 3 of 10 seconds left gives 0.3.
            coolTimeSprite.fillAmount = formulaSkill.coolTime / formulaSkill.maxCoolTime;
            // At one second or more the whole seconds show, so 2.7 shows "2"; between 0.099 and 1
            // one decimal shows, so 0.62 shows "0.6"; at 0.099 or less the label keeps its last
            // text.
            if( 1.0f <= formulaSkill.coolTime )
                coolTimeLabel.text = ((int)formulaSkill.coolTime).ToString();
            else if(0.099f < formulaSkill.coolTime )
                coolTimeLabel.text = formulaSkill.coolTime.ToString("0.#");
            yield return new WaitForEndOfFrame();
        }
    }

    IEnumerator Coroutine_SkillDisable()
    {
        coolTimeLabel.enabled = false;
        // A full overlay covers the icon while the skill cannot be cast.
        coolTimeSprite.fillAmount = 1.0f;
        yield return new WaitForEndOfFrame();
    }
}
