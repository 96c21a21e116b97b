/*
 * Drives the stage announcement and clear message for an infinite-wave level by playing tweens on
 * two labels. Awake caches each label's tweens and the countdown tweens' set durations, then hides
 * both labels. Coroutine_StartLevel plays the countdown label's position tween, then its scale
 * tween, holds for countdownPerStartLevel seconds, then reverses scale and then position at half
 * their durations. Coroutine_CountdownClearLevel scales and fades the clear label in, holds for
 * countdownPerClearLevel seconds and fades it out. Both coroutines stop at once unless the current
 * level is a Level_InfiniteWave.
 */
using UnityEngine;
using System.Collections;

[UIPanelPrefab("Prefabs/UI/Level/LevelInfiniteWaveStatus", "Anchor_Center")]
public class UIPanel_Level_InfiniteWaveStatus : MonoBehaviour
{
    public UILabel countdownLabel = null;
    public UILabel clearLabel = null;
    public UILabel currentStageLabel = null;
    public GameObject waveStageText = null;
    private TweenScale countdownLabelScale = null;
    private TweenPosition countdownLabelPosition = null;
    /// <summary>
    /// Durations captured in Awake. The start coroutine halves the live durations for its reverse
    /// pass, so these copies are what restore them on the next run.
    /// </summary>
    private float scaleTweenDuration = 0f;
    private float positionTweenDuration = 0f;
    private TweenScale clearLabelScale = null;
    private TweenAlpha clearLabelAlpha = null;

    public float countdownPerStartLevel = 3f;
    public float countdownPerClearLevel = 3f;

    private void Awake()
    {
        PanelRoot.Register<UIPanel_Level_InfiniteWaveStatus>(this);
        
        countdownLabelScale = countdownLabel.GetComponent<TweenScale>();
        countdownLabelPosition = countdownLabel.GetComponent<TweenPosition>();
        positionTweenDuration = countdownLabelPosition.duration;
        scaleTweenDuration = countdownLabelScale.duration;

        clearLabelScale = clearLabel.GetComponent<TweenScale>();        
        clearLabelAlpha = clearLabel.GetComponent<TweenAlpha>();

        countdownLabel.enabled = false;
        clearLabel.enabled = false;
    }

    private void OnDestroy()
    {
        countdownLabel = null;
        clearLabel = null;
        currentStageLabel = null;
        waveStageText = null;

        countdownLabelScale = null;
        countdownLabelPosition = null;

        clearLabelScale = null;
        clearLabelAlpha = null;
    }

    public IEnumerator Coroutine_StartLevel(int i_iStage)
    {
        Level_InfiniteWave level = Level.instance as Level_InfiniteWave;
        if (null == level)
            yield break;

        waveStageText.SetActive(true);
        currentStageLabel.text = string.Format("STAGE {0}", i_iStage);

        countdownLabel.enabled = true;
        countdownLabel.text = string.Format("STAGE {0}", i_iStage);

        // Restores the full durations, because a previous run left them at half.
        countdownLabelPosition.duration = positionTweenDuration;
        countdownLabelScale.duration = scaleTweenDuration;

        countdownLabelPosition.Reset();
        countdownLabelScale.Reset();

        countdownLabelPosition.Play();

        AudioManager.instance.PlayOneShot(AudioType.Effect, "infinitewave_start", true);
        // Polls each frame until the forward position tween reaches its end (factor 1). Only then
        // does the scale tween start, so the two play one after the other.
        while (true)
        {
            if (1f <= countdownLabelPosition.tweenFactor)
                break;
            yield return new WaitForEndOfFrame();
        }

        countdownLabelScale.Play();
        while (true)
        {
            if (1f <= countdownLabelScale.tweenFactor)
                break;
            yield return new WaitForEndOfFrame();
        }

        float accTime = 0f;
        // Hold time is summed from frame deltas. The <= test means the loop waits at least the
        // full countdownPerStartLevel seconds and exits on the first check past it.
        while (accTime <= countdownPerStartLevel)
        {
            accTime += Time.deltaTime;
            yield return new WaitForEndOfFrame();
        }

        // Reverse pass at half the captured duration. Play(false) runs the tween backwards, so the
        // loop waits for its factor to fall to 0.
        countdownLabelScale.duration = scaleTweenDuration / 2f;
        countdownLabelScale.Play(false);
        while (true)
        {
            if (0f >= countdownLabelScale.tweenFactor)
                break;
            yield return new WaitForEndOfFrame();
        }

        countdownLabelPosition.duration = positionTweenDuration / 2f;
        countdownLabelPosition.Play(false);
        while (true)
        {
            if (0f >= countdownLabelPosition.tweenFactor)
                break;
            yield return new WaitForEndOfFrame();
        }

        countdownLabel.enabled = false;
    }

    public IEnumerator Coroutine_CountdownClearLevel()
    {
        Level_InfiniteWave level = Level.instance as Level_InfiniteWave;
        if (null == level)
            yield break;

        clearLabel.enabled = true;

        clearLabelScale.Reset();
        clearLabelAlpha.Reset();

        clearLabelScale.Play();
        clearLabelAlpha.Play();

        while (true)
        {
            if (1f <= clearLabelScale.tweenFactor)
                break;
            yield return new WaitForEndOfFrame();
        }

        // The clear sound plays only after the scale-in has finished, not when the label first
        // appears.
        AudioManager.instance.PlayOneShot(AudioType.Effect, "infinitewave_clear", true);
        
        float accTime = 0f;
        while (accTime <= countdownPerClearLevel)
        {
            accTime += Time.deltaTime;
            yield return new WaitForEndOfFrame();
        }

        // Only the alpha tween is reversed. The label keeps its full scale while it fades out, and
        // is then disabled.
        clearLabelAlpha.Play(false);
        while (true)
        {
            if (0f >= clearLabelAlpha.tweenFactor)
                break;
            yield return new WaitForEndOfFrame();
        }

        clearLabel.enabled = false;
    }
}
