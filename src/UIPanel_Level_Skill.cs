/*
 * Shows up to four skill buttons for the player's avatar and passes button presses on to the
 * avatar controller. Start checks each fixed step until the level scene and the player's hero info
 * exist, then sets isStarted. From then on, FixedUpdate assigns the avatar's current status every
 * step. The formulaStatus setter rebuilds the buttons only when that status object changes. A
 * rebuild slides the panel aside, refills the buttons, then slides it back.
 */
using UnityEngine;
using System.Collections;
public class UIPanel_Level_Skill : MonoBehaviour
{
    protected Formula_Status m_formulaStatus = null;
    public UIButton_Level_Skill[] skillSlotButtons = new UIButton_Level_Skill[4];
    public Vector3 skillSlotButtonGap = new Vector3(0, 120, 0);
    public Vector3 skillSlot4ButtonGap = new Vector3(-130, 65, 0);

    public Formula_Status formulaStatus
    {
        get { return m_formulaStatus; }
        protected set
        {
            // The object casts force a reference comparison, so the assignment FixedUpdate makes
            // every step restarts the rebuild only when a different status object arrives. Any
            // rebuild already running is stopped first, so the slide animations never overlap.
            if ((object)m_formulaStatus == (object)value)
                return;

            m_formulaStatus = value;
            StopAllCoroutines();
            StartCoroutine(Coroutine_Build_SlotButtons());
        }
    }

    public bool highlightSkill
    {
        set
        {
            // This property has only a setter, and it gives every button in the array the same
            // value, hidden buttons included.
            foreach (UIButton_Level_Skill button in skillSlotButtons)
                button.highlight = value;
        }
    }

    public bool isStarted { get; private set; }

    /// <summary>
    /// Rebuilds even when the status object has not changed, for example after a skill's data
    /// changed inside the same status.
    /// </summary>
    public void Refresh()
    {
        StopAllCoroutines();
        StartCoroutine(Coroutine_Build_SlotButtons());
    }

    IEnumerator Start()
    {
        highlightSkill = false;
        // Waits one fixed step per pass until all four conditions hold, so FixedUpdate reads no
        // avatar status before the level is done.
        for ( ; ; )
        {
            if (SceneState_Level.instance != null &&
                SceneState_Level.instance.isDone &&
                AvatarManager.instance.avatarPlayer != null &&
                AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo != null)
                break;
            yield return new WaitForFixedUpdate();
        }
        isStarted = true;
    }


    void FixedUpdate()
    {
        if ( !isStarted )
            return;
        if (AvatarManager.instance.avatarPlayer == null)
            return;

        formulaStatus = AvatarManager.instance.avatarPlayer.formula.currentStatus;
    }

    void OnDestroy()
    {
        skillSlotButtons = null;
        m_formulaStatus = null;
    }

    IEnumerator Coroutine_Build_SlotButtons()
    {
        // Each slide lasts 0.15 seconds, so a rebuild takes about 0.3 seconds. The buttons are
        // swapped while the panel sits 260 units to the right.
        float fArriveTime = 0.15f;
        Vector3 vStart = transform.localPosition;
        Vector3 vHide = transform.localPosition + new Vector3( 260, 0, 0 );

        foreach (float factor in Loops.SinFactor(fArriveTime, 1))
        {
            transform.localPosition = Vector3.Lerp( vStart, vHide, factor );
            yield return new WaitForEndOfFrame();
        }

        Build_SlotButtons();

        foreach (float factor in Loops.SinFactor(fArriveTime, 1))
        {
            transform.localPosition = Vector3.Lerp( vHide, vStart, factor );
            yield return new WaitForEndOfFrame();
        }

        // The panel ends with x and y at 0 and only the starting z kept, not at vStart itself.
        vStart.x = vStart.y = 0;
        transform.localPosition = vStart;
    }

    void Build_SlotButtons()
    {
        //Clear current buttons
        for (int i = 0; i < 4; ++i)
            skillSlotButtons[i].gameObject.SetActive(false);

        // nClientSlot counts only valid skills, so the shown buttons are packed together with no
        // gaps for invalid entries.
        int nClientSlot = 0;
        Vector3 vPos = skillSlotButtons[0].transform.localPosition;     //position of first button.

        //Get skills from avatar.
        foreach (Formula_Skill skill in AvatarManager.instance.avatarPlayer.formula.currentStatus.heroSkills)
        {
            //The empty skill means no data.
            if ( ! skill.isValid )
                continue;

            // 마지막 4번 스킬 버튼은 가운데 오도록 위치한다.
            skillSlotButtons[nClientSlot].formulaSkill = skill;
            // Example with the default gaps: slots 0, 1 and 2 sit at vPos, vPos+(0,120) and
            // vPos+(0,240). Slot 3 sits at vPos+(-130,65).
            if (nClientSlot < 3)
            {
                skillSlotButtons[nClientSlot].gameObject.transform.localPosition = vPos + skillSlotButtonGap * nClientSlot;
            }
            else
            {
                skillSlotButtons[nClientSlot].gameObject.transform.localPosition = vPos + skillSlot4ButtonGap;
            }
            
            skillSlotButtons[nClientSlot].gameObject.SetActive(true);

            //Next slot
            nClientSlot++;
            // Any valid skills after the fourth get no button.
            if (nClientSlot >= 4)
                break;
        }
    }

    public void OnPress_SkillButton( UIButton_Level_Skill i_skillButton )
    {
		// With no Level instance, none of these checks run and the cast goes ahead.
		if(null != Level.instance)
		{
            if( Level.instance is Level_MonsterArena )
                return;

            if (Level.instance is Level_GuildBattle)
                return;

            if (Level.instance is Level_Arena)
            {
                return;
            }

            //아레나 세트업 단계에서는 스킬사용금지
            if(Level.instance is Level_ArenaNet && Level.instance.state != Level.eState.InLevel)
            {
                return;
            }

			if(Level.instance.state != Level.eState.InLevel)
            	return;
			else
			{
				// Even in the InLevel state, a paused avatar manager blocks casting.
				if(Level.instance.state == Level.eState.InLevel && AvatarManager.instance.pause)
	                return;
			}
		}

        // The cast uses the skill's own skillSlot, not the button's position in the array.
        AvatarManager.instance.avatarPlayer.avatarController.CastSkill(i_skillButton.formulaSkill.skillSlot);
    }
    //the index of button of inspector position of button. For PC version key event.
    public void OnPress_SkillButton(int skillButtonSlotIndex)
    {
        if (null != Level.instance)
        {
            if (Level.instance is Level_MonsterArena)
                return;

            if (Level.instance is Level_GuildBattle)
                return;

            if (Level.instance is Level_Arena)
            {
                return;
            }

            // The key path applies the same rules in one check. It has no separate Level_ArenaNet
            // case, because the InLevel test already covers it.
            if (Level.instance.state != Level.eState.InLevel || AvatarManager.instance.pause)
                return;
        }

        // An index past the last button, or a hidden button, casts nothing.
        if (skillButtonSlotIndex >= skillSlotButtons.Length || !skillSlotButtons[skillButtonSlotIndex].gameObject.activeSelf)
            return;

        AvatarManager.instance.avatarPlayer.avatarController.CastSkill(skillSlotButtons[skillButtonSlotIndex].formulaSkill.skillSlot);
    }

    /// <summary>
    /// Does nothing when the GameObject has no UIPanel. Otherwise it sets the alpha to each factor
    /// from RealTimeLoops.LinearFactor over i_fTime, one per frame.
    /// </summary>
    public IEnumerator FadeIn(float i_fTime)
    {
        UIPanel panel = gameObject.GetComponent<UIPanel>();
        if (null == panel)
            yield break;
        
        foreach (float factor in RealTimeLoops.LinearFactor( i_fTime, 1 ))
        {
            panel.alpha = factor;
            yield return new WaitForEndOfFrame();
        }        
    }
}
