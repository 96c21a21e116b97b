using UnityEngine;

/// <summary>
/// Shows by fading in while sliding along x from the hide position to the show position, and
/// hides the other way. ChangePosition sets the x positions of both moves.
/// </summary>
public class UIShowHidePanelAlphaMove : ShowHidePanel
{
	public float DurationShow = 0.3f;
	public float DurationHide = 0.3f;

	[SerializeField] float showFromX;
	[SerializeField] float showToX;
	[SerializeField] float hideFromX;
	[SerializeField] float hideToX;
	[SerializeField] bool doNotMove = false;

	/// <summary>
	/// Passing false keeps the panel where it is: Show and Hide only fade.
	/// </summary>
	public void BeginMove(bool beginMove)
	{
		doNotMove = !beginMove;
	}

	public void ChangePosition(float showFromX, float showToX, float hideFromX, float hideToX)
	{
		this.showFromX = showFromX;
		this.showToX = showToX;
		this.hideFromX = hideFromX;
		this.hideToX = hideToX;
	}

	public override void Show()
	{
		gameObject.SetActive(true);
		Play(showFromX, showToX, 0f, 1f, DurationShow);
		StartCoroutine(Coroutine_Show(DurationShow));
	}

	public override void Hide()
	{
		Play(hideFromX, hideToX, 1f, 0f, DurationHide);
		StartCoroutine(Coroutine_Hide(DurationHide));
	}

	void Play(float fromX, float toX, float fromAlpha, float toAlpha, float duration)
	{
		if (doNotMove == false)
		{
			Vector3 position = transform.localPosition;
			transform.localPosition = new Vector3(fromX, position.y, position.z);
			TweenPosition.Begin(gameObject, duration, new Vector3(toX, position.y, position.z));
		}
		TweenAlpha.Begin(gameObject, 0f, fromAlpha);
		TweenAlpha.Begin(gameObject, duration, toAlpha);
	}
}
