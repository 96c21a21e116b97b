/*
 * Fades a full-panel sprite. Awake registers the panel and hides the sprite, and callers run
 * Coroutine_FadeIn or Coroutine_FadeOut, which step the sprite alpha once per frame using factors
 * from RealTimeLoops.LinearFactor.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

#region UIPanel_Fade

[UIPanelPrefab("Prefabs/UI/Common/FadePanel", "Anchor_Center")]
public class UIPanel_Fade : MonoBehaviour
{
    #region Members
    
    public UISprite fadeSprite;

    protected bool isFadeInProcess;

    #endregion

    #region Properties
    
    public bool IsFadeInProcess { get { return isFadeInProcess; } }
    
    #endregion

    #region MonoBehaviour


    private void Awake()
    {
        PanelRoot.Register<UIPanel_Fade>(this);

        fadeSprite.enabled = false;
    }

    private void OnDestroy()
    {
        fadeSprite = null;
    }

    #endregion
    
    /// <summary>
    /// Alpha is 1 - factor, so a factor of 0.25 gives alpha 0.75. IsFadeInProcess is true only
    /// while this coroutine runs; Coroutine_FadeOut leaves it untouched.
    /// </summary>
    public IEnumerator Coroutine_FadeIn(float i_fTime)
    {
        isFadeInProcess = true;

        fadeSprite.alpha = 1f;
        fadeSprite.enabled = true;

        foreach (float factor in RealTimeLoops.LinearFactor(i_fTime))
        {
            fadeSprite.alpha = 1 - factor;

            yield return new WaitForEndOfFrame();
        }

        isFadeInProcess = false;

    }

    public IEnumerator Coroutine_FadeOut(float i_fTime)
    {
        fadeSprite.alpha = 0f;
        fadeSprite.enabled = true;

        foreach (float factor in RealTimeLoops.LinearFactor(i_fTime))
        {
            fadeSprite.alpha = factor;

            yield return new WaitForEndOfFrame();
        }
    }
}
#endregion
