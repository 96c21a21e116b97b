/*
 * Shows one avatar's name and HP as a pair of bars. Assigning avatar shows the object, snaps both
 * bars to the current HP and starts a coroutine that runs once per frame until the avatar dies,
 * then hides the object. Each frame it rebuilds skill effects and restarts the damage-bar
 * animation when the HP bar's slider differs from hpRate. After a loss the damage bar trails
 * behind the HP bar; after a gain both bars snap at once.
 */
using UnityEngine;
using System.Collections;

public class UIAvatarStatus : MonoBehaviour
{
    public UILabel nameLabel;
    public UIProgressDefault hpProgressBar;
    public UISlider hpDamageProgressBar;
    public UISkillEffectStatus skillEffectStatus;

    private Avatar m_avatar;
    public Avatar avatar
    {
        get { return m_avatar; }
        set
        {
            m_avatar = value;

            // A null avatar only clears the reference; the object is neither shown nor hidden
            // here.
            if (null == m_avatar)
                return;

            gameObject.SetActive(true);

            skillEffectStatus.formula = m_avatar.formula;

            hpProgressBar.MaxValue = avatar.formula.currentStatus.maxHp;
            hpProgressBar.Value = avatar.formula.currentStatus.hp;
            // The damage bar starts equal to the HP bar, so no trailing segment shows right after
            // assignment.
            hpDamageProgressBar.sliderValue = hpProgressBar.sliderValue;

            StartCoroutine(Coroutine_AvatarStatus());
        }
    }

    void OnDestroy()
    {
        nameLabel = null;
        hpProgressBar = null;
        hpDamageProgressBar = null;
        skillEffectStatus = null;
        m_avatar = null;
    }

    IEnumerator Coroutine_AvatarStatus()
    {
        nameLabel.text = avatar.formula.currentStatus.playHeroInfo.recordHeroInfo.Name;

        while (true)
        {
            if (avatar.formula.isDead)
                break;

            if (hpProgressBar.sliderValue != avatar.formula.currentStatus.hpRate)
            {
                // The coroutine is stopped and started by name because StopCoroutine with a string
                // only stops coroutines started with a string; a new HP change replaces the
                // running trail.
                StopCoroutine("Coroutine_UpdateDamageProgressBar");
                StartCoroutine("Coroutine_UpdateDamageProgressBar");
            }

            skillEffectStatus.Build_SkillEffect();

            yield return new WaitForEndOfFrame();
        }

        gameObject.SetActive(false);
    }

    IEnumerator Coroutine_UpdateDamageProgressBar()
    {
        // A gain of more than 0.01 (e.g. slider 0.50, hpRate 0.60) snaps both bars and skips the
        // trail.
        if (0.01f < avatar.formula.currentStatus.hpRate - hpProgressBar.sliderValue)
        {
            hpProgressBar.sliderValue = avatar.formula.currentStatus.hpRate;
            hpDamageProgressBar.sliderValue = hpProgressBar.sliderValue;
            yield break;
        }

        bool isWait = false;
        // A drop of more than 0.05 holds the damage bar at the old value and pauses 0.2 s before
        // it trails; smaller changes trail at once.
        if (0.05f < hpProgressBar.sliderValue - avatar.formula.currentStatus.hpRate)
        {
            hpDamageProgressBar.sliderValue = hpProgressBar.sliderValue;
            isWait = true;
        }

        hpProgressBar.MaxValue = avatar.formula.currentStatus.maxHp;
        hpProgressBar.Value = avatar.formula.currentStatus.hp;

        if (isWait)
            yield return new WaitForSeconds(0.2f);

        foreach (float factor in Loops.LinearFactor(0.5f, 1.0f))
        {
            // The gap is recomputed every frame; e.g. a gap of 0.2 at factor 0.25 leaves the
            // damage bar 0.15 above the HP bar.
            float fGap = hpDamageProgressBar.sliderValue - hpProgressBar.sliderValue;
            hpDamageProgressBar.sliderValue = hpProgressBar.sliderValue + (1.0f - factor) * fGap;
            yield return new WaitForEndOfFrame();
        }
    }
}
