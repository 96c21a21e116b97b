/*
 * Confirms quitting the game with a popup. Enabling the popup shows PopupBg and grows the panel
 * from scale 0.1 to 1 over 0.3 seconds. Yes calls LevelFacade.Quit. No hides the background and
 * shrinks the panel back to 0.1 over 0.2 seconds, and OnFinished then deactivates the object.
 */
using UnityEngine;

public class UIPanel_Close : MonoBehaviour
{
    public GameObject PopupBg;

    private void OnDestroy()
    {
        PopupBg = null;
    }

    void OnClick_Button_Yes()
    {
        LevelFacade.Quit();
    }

    void OnClick_Button_No()
    {
        PopupBg.SetActive(false);

        PopupTweenScale(false);
    }

    void OnEnable()
    {
        PopupBg.SetActive(true);

        PopupTweenScale(true);
    }

    void PopupTweenScale(bool i_bActive)
    {
        TweenScale tweenScale = gameObject.GetComponent<TweenScale>();

        if (i_bActive)
        {
            tweenScale.method = UITweener.Method.EaseInOut;
            // The tween's current scale is set to 0.1 before Begin, so the grow always starts from
            // the small size.
            tweenScale.scale = new Vector3(0.1f, 0.1f, 0.1f);

            TweenScale.Begin(gameObject, 0.3f, new Vector3(1f, 1f, 1f));
        }
        else
        {
            tweenScale.method = UITweener.Method.EaseInOut;
            tweenScale.scale = new Vector3(1f, 1f, 1f);
            TweenScale.Begin(gameObject, 0.2f, new Vector3(0.1f, 0.1f, 0.1f));

            // Attached on the shrink path, so the popup deactivates itself when the closing tween
            // finishes.
            tweenScale.onFinished = OnFinished;
        }
    }

    void OnFinished(UITweener tween)
    {
        gameObject.SetActive(false);
    }
}
