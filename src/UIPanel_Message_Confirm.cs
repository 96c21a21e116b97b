/*
 * Shows a one-button confirmation message and runs an optional callback when it closes. Both the
 * OK handler and the UndoRoot close handler hide the panel, run the callback and set
 * exitCoroutine. Setting that flag ends the wait in Coroutine_ShowMessage, so a caller can yield
 * until the player answers. ShowMessageInPutUserNo also wraps long text and may place a
 * vote-ranking icon beside the label.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/MessageBox/Panel_Message_Confirm", "Anchor_Center")]
public class UIPanel_Message_Confirm : MonoBehaviour
{
	//=-------------------------------------------------------------------------
	public delegate void on_Callback();
	
	public UILabel		Label_messageTxt;
	private on_Callback _onConfirmCallBack;
    
    public UIVoteRankingIcon Vote_Reward_Icon;
	
	/// <summary>
	/// After the first OK click this turns later clicks into no-ops; nothing in this class sets it
	/// back to false.
	/// </summary>
	bool block;
	/// <summary>
	/// Either close path sets this, and Coroutine_ShowMessage polls it each frame.
	/// </summary>
	bool exitCoroutine;

	//=-------------------------------------------------------------------------
	void Awake()
	{
		PanelRoot.Register<UIPanel_Message_Confirm>(this);
	
		UndoRoot.StackCommand(this, OnCallback_Close);
	}
	
	void OnDestroy()
	{
		Label_messageTxt = null;
		_onConfirmCallBack = null;
        Vote_Reward_Icon = null;
	}
	//=-------------------------------------------------------------------------
	void OnClick_Confirm()
	{
        if (block)
        {
			return;
        }

		block = true;
		
		// Hide is requested before the callback runs, so the callback sees this panel already
		// asked to close.
		PanelRoot.Hide<UIPanel_Message_Confirm>();
		if (null != _onConfirmCallBack)
			_onConfirmCallBack();

		exitCoroutine = true;
	}
	
	//=-------------------------------------------------------------------------
	private void OnCallback_Close()
	{
		PanelRoot.Hide<UIPanel_Message_Confirm>();
		if (null != _onConfirmCallBack)
			_onConfirmCallBack();

		exitCoroutine = true;
	}

	public void ShowMessageInPutUserNo(string i_Msg, long user_no = 0, on_Callback onConfirmCallBack = null)
	{
		// With a lineWidth of 0 the text is not wrapped, so relativeSize.x measures the full
		// single-line width.
		Label_messageTxt.lineWidth = 0;
		Label_messageTxt.text = i_Msg;
		gameObject.SetActive(true);

		_onConfirmCallBack = onConfirmCallBack;

		float posY_offset = 0;
		float posX_offset = 0;

		// Text wider than 22 relative units is wrapped at 650 and marks the icon to be raised by
		// 15.
		if (22 < Label_messageTxt.relativeSize.x)
		{
			Label_messageTxt.lineWidth = 650;
			posY_offset = 15.0f;
		}

		// The icon is moved only for a nonzero user number, an assigned icon and a true result
		// from SetHeroVoteRanking.
		if (0 != user_no && null != Vote_Reward_Icon)
		{
			if(Vote_Reward_Icon.SetHeroVoteRanking(user_no) == true)
			{
				// For wrapped text the icon moves left by half the scaled label width. For one
				// line it also moves by half the icon width, e.g. scale 20 and width 10 give 100,
				// plus 40 * 0.5 gives 120.
				if(0 < posY_offset)
				{
					Vector3 scale = Label_messageTxt.transform.localScale;
					posX_offset = scale.x * Label_messageTxt.relativeSize.x * 0.5f;
				}
				else
				{
					posX_offset = Label_messageTxt.transform.localScale.x * Label_messageTxt.relativeSize.x * 0.5f + Vote_Reward_Icon.IconSmallWith * 0.5f;
				}

				Vote_Reward_Icon.transform.localPosition = Label_messageTxt.transform.localPosition + Vector3.left * posX_offset + Vector3.up * posY_offset;
			}
		}
	}

	public void ShowMessage(string i_Msg, on_Callback onConfirmCallBack = null)
	{
		Label_messageTxt.text = i_Msg;
		gameObject.SetActive(true);
        // Plain messages turn the vote icon off.
        Vote_Reward_Icon.gameObject.SetActive(false);
		
		_onConfirmCallBack = onConfirmCallBack;
	}
	
	public void ShowLocaleString(string i_stringKey, on_Callback onConfirmCallBack = null)
	{
		ShowMessage(LocaleString.Find(i_stringKey), onConfirmCallBack);
	}
	
	public void ShowLocaleString(string i_stringKey, string i_essenceName, on_Callback onConfirmCallBack = null)
	{
		// The localized string is a format pattern whose {0} receives i_essenceName.
		ShowMessage(string.Format(LocaleString.Find(i_stringKey), i_essenceName), onConfirmCallBack);
	}

    /// <summary>
    /// Yield on this to wait for the player: it resets exitCoroutine, shows the message and waits
    /// one frame at a time until a close path sets the flag.
    /// </summary>
    public IEnumerator Coroutine_ShowMessage(string i_Msg, on_Callback onConfirmCallback = null)
    {
        exitCoroutine = false;
        Label_messageTxt.text = i_Msg;
        gameObject.SetActive(true);
        Vote_Reward_Icon.gameObject.SetActive(false);

        _onConfirmCallBack = onConfirmCallback;

        while (!exitCoroutine)
        {
            yield return new WaitForEndOfFrame();
        }
    }
}
