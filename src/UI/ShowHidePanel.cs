using System.Collections;
using UnityEngine;

/// <summary>
/// Show/hide of a screen. PanelRoot calls Show after opening a screen and Hide before destroying
/// it. The plain component shows and hides at once; subclasses play an effect first. The
/// callbacks run in order: onShowBegin, onCoroutineShowBegin, onShowFinished,
/// onCoroutineShowFinished (and onHideBegin, onHideFinished when hiding).
/// </summary>
public class ShowHidePanel : MonoBehaviour
{
	public delegate void onEventHandler();
	public delegate IEnumerator onCoroutineEventHandler();

	public onEventHandler onShowBegin;
	public onEventHandler onShowFinished;
	public onEventHandler onHideBegin;
	public onEventHandler onHideFinished;
	public onCoroutineEventHandler onCoroutineShowBegin;
	public onCoroutineEventHandler onCoroutineShowFinished;

	public virtual void Show()
	{
		gameObject.SetActive(true);
		StartCoroutine(Coroutine_Show(0f));
	}

	public virtual void Hide()
	{
		StartCoroutine(Coroutine_Hide(0f));
	}

	/// <summary>
	/// Runs the show callbacks around an effect lasting duration seconds.
	/// </summary>
	protected IEnumerator Coroutine_Show(float duration)
	{
		if (onShowBegin != null)
			onShowBegin();
		if (onCoroutineShowBegin != null)
			yield return StartCoroutine(onCoroutineShowBegin());
		if (duration > 0f)
			yield return new WaitForSeconds(duration);
		if (onShowFinished != null)
			onShowFinished();
		if (onCoroutineShowFinished != null)
			yield return StartCoroutine(onCoroutineShowFinished());
	}

	protected IEnumerator Coroutine_Hide(float duration)
	{
		if (onHideBegin != null)
			onHideBegin();
		if (duration > 0f)
			yield return new WaitForSeconds(duration);
		if (onHideFinished != null)
			onHideFinished();
	}
}
