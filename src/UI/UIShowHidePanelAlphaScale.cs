using System.Collections;
using UnityEngine;

/// <summary>
/// Shows by fading in and scaling up from scaleHide to one, and hides the other way. NowShowState
/// tells whether the effect is still playing.
/// </summary>
public class UIShowHidePanelAlphaScale : ShowHidePanel
{
	public enum ShowState { Hidden, Showing, Shown, Hiding }

	[SerializeField] float durationShow = 0.2f;
	[SerializeField] float durationHide = 0.2f;
	[SerializeField] Vector3 scaleHide = new Vector3(0.8f, 0.8f, 1f);

	ShowState nowShowState = ShowState.Hidden;
	public ShowState NowShowState { get { return nowShowState; } }

	public override void Show()
	{
		gameObject.SetActive(true);
		nowShowState = ShowState.Showing;
		transform.localScale = scaleHide;
		TweenScale.Begin(gameObject, durationShow, Vector3.one);
		TweenAlpha.Begin(gameObject, 0f, 0f);
		TweenAlpha.Begin(gameObject, durationShow, 1f);
		StartCoroutine(Coroutine_Play(Coroutine_Show(durationShow), ShowState.Shown));
	}

	public override void Hide()
	{
		nowShowState = ShowState.Hiding;
		TweenScale.Begin(gameObject, durationHide, scaleHide);
		TweenAlpha.Begin(gameObject, durationHide, 0f);
		StartCoroutine(Coroutine_Play(Coroutine_Hide(durationHide), ShowState.Hidden));
	}

	IEnumerator Coroutine_Play(IEnumerator effect, ShowState end)
	{
		yield return StartCoroutine(effect);
		nowShowState = end;
	}
}
