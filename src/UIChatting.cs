/*
 * Shows the chat manager's latest message on a notice label. Every 2 s of game time, when
 * ShowText(true) is set and SetLabel has supplied a label, it writes the message at full alpha,
 * waits noticeShowDuration, then fades over noticeHideDuration of real time. The first instance
 * registers itself in RootScript.
 */
using UnityEngine;
using System.Collections;

public class UIChatting : MonoBehaviour
{
    UILabel labelChatNoticeLine;

    [SerializeField]
    float noticeShowDuration = 2f;

    [SerializeField]
    float noticeHideDuration = 1f;
    float activeTime = 2f;

    bool showText = false;
    float delaTime = 0f;

    void Awake()
    {
        if (RootScript.ContainsKey<UIChatting>() == false)
        {
            RootScript.Register<UIChatting>(this);
        }
    }

    void Start()
    {
        if (labelChatNoticeLine != null)
        {
            labelChatNoticeLine.text = string.Empty;
        }
    }

	void OnDestroy()
	{
		labelChatNoticeLine = null;
	}

    public void SetLabel(UILabel labelChatNotice)
    {
        // The old label is blanked, so it keeps no stale text after the switch.
        if (labelChatNoticeLine != null)
        {
            labelChatNoticeLine.text = string.Empty;
        }

        labelChatNoticeLine = labelChatNotice;
    }

    public void ShowText(bool show)
    {
        showText = show;
    }

    void Update()
    {
        delaTime += Time.deltaTime;

        if (delaTime < activeTime)
            return;

        // The timer resets even when nothing is shown, so the check runs every activeTime seconds.
        delaTime = 0f;

        if (showText == false)
            return;

        if (labelChatNoticeLine == null)
            return;

        // Stops any fade in progress, so two coroutines never set the alpha at once.
        StopAllCoroutines();
        StartCoroutine(Coroutine_ShowMessage(ChattingManager.instance.LastMessage));
    }

    IEnumerator Coroutine_ShowMessage(string text)
    {
        labelChatNoticeLine.text = text;
        labelChatNoticeLine.alpha = 1f;
        yield return new WaitForSeconds(noticeShowDuration);

        foreach (float factor in RealTimeLoops.LinearFactor(noticeHideDuration, 1.0f))
        {
            // SetLabel(null) or a destroyed label ends the fade.
            if (labelChatNoticeLine == null)
                break;
            labelChatNoticeLine.alpha = 1.0f - factor;
            yield return new WaitForEndOfFrame();
        }
    }
}
