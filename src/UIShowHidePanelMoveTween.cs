/*
 * Slides a panel between two configured local positions using the TweenPosition component it
 * requires. Awake disables that tween so nothing plays until Show or Hide is called, and Start
 * snaps the panel straight to the show or hide spot according to showOnBegin. Show and Hide each
 * fire their begin callback, set the easing and the start point, then tween toward the opposite
 * position. BeginMove(false) sets doNotMove, after which Show and Hide return at once without
 * firing callbacks.
 */
using UnityEngine;

[RequireComponent ( typeof ( TweenPosition ) )]
public class UIShowHidePanelMoveTween : ShowHidePanel
{
	[SerializeField] bool			showOnBegin;


	[SerializeField] bool			doNotMove				= false;

	
	[SerializeField] UITweener.Method	tweenMethodShow		= UITweener.Method.EaseInOut;	///< Execute method
	[SerializeField] float			durationShow			= 0.3f;	///< Duration time
	[SerializeField] Vector3		positionShow;					///< Panel position for Show

	[SerializeField] UITweener.Method	tweenMethodHide		= UITweener.Method.EaseInOut;	///< Execute method
	[SerializeField] float			durationHide			= 0.3f;	///< Duration time
	[SerializeField] Vector3		positionHide;					///< Panel position for Hide
	[SerializeField] bool			keepSameZ				= true;	///< Keep z value during show / hide


	TweenPosition tweenPosition;


	void Awake()
	{
		tweenPosition = gameObject.GetComponent<TweenPosition>();
		tweenPosition.enabled = false;
	}


	void Start()
	{
		if (showOnBegin) {
			transform.localPosition = getShowPosition();
		}
		else {
			transform.localPosition = getHidePosition();
		}
	}


	public void BeginMove(bool beginMove)
	{
		doNotMove				= !beginMove;
	}


	Vector3 getShowPosition()
	{
		if (false == keepSameZ) {
			return positionShow;
		}
		// With keepSameZ the z comes from the current transform at call time, so only x and y of
		// positionShow are used.
		return new Vector3( positionShow.x, positionShow.y, transform.localPosition.z );
	}


	Vector3 getHidePosition()
	{
		if (false == keepSameZ) {
			return positionHide;
		}
		return new Vector3( positionHide.x, positionHide.y, transform.localPosition.z );
	}
	

	public override void Show()
	{
 		if (doNotMove) {
			return;
		}

		if (onShowBegin != null)
			onShowBegin();

		tweenPosition.method				= tweenMethodShow;
		// Assigning position moves the panel to the hide point first, so Show always plays from
		// hidden to shown, even if called while already shown or mid-tween.
		tweenPosition.position				= getHidePosition();
		TweenPosition.Begin( gameObject, durationShow, getShowPosition() );
	}


	public override void Hide()
	{
		if (doNotMove) {
			return;
		}

		if ( null != onHideBegin )
		{
			onHideBegin();
		}

		tweenPosition.method				= tweenMethodHide;
		// Mirror of Show: the panel is put at the show point before tweening toward the hide
		// point.
		tweenPosition.position				= getShowPosition();
		TweenPosition.Begin( gameObject, durationHide, getHidePosition() );
	}
}
