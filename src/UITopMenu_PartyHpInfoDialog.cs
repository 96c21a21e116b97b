/*
 * Slides the party HP dialog between (-137, 68, -2) and (-137, -68, -2) with a half-second eased
 * tween, waiting 0.2 s when showing.
 */
using UnityEngine;

public class UITopMenu_PartyHpInfoDialog : MonoBehaviour 
{
	
	#region MonoInterface
	void Start()
	{
		// This start point is not one of the tween's points, so the first move snaps the dialog to
		// x -137 before tweening.
		gameObject.transform.localPosition = new Vector3 (-131.5f, 70.0f, -2.0f) ;
	}
	#endregion
	
	#region Private Function
	private void MoveTweenPosition(bool i_bActive)
	{
		TweenPosition tweenPosition = gameObject.GetComponent<TweenPosition>();		
		if (i_bActive == true )
		{
			tweenPosition.method = UITweener.Method.EaseInOut;
			// Showing moves down to y -68; hiding moves back up to y 68 with no delay.
			tweenPosition.position = new Vector3(-137.0f, 68.0f, -2.0f) ;
			tweenPosition.delay = 0.2f ;
			TweenPosition.Begin(gameObject, 0.5f, new Vector3(-137.0f, -68.0f, -2.0f));
		}
		else
		{
			tweenPosition.method = UITweener.Method.EaseInOut;
			tweenPosition.position = new Vector3(-137.0f, -68.0f, -2.0f) ;
			tweenPosition.delay = 0.0f ;
			TweenPosition.Begin(gameObject, 0.5f, new Vector3(-137.0f, 68.0f, -2.0f));
			// Only the hiding path sets onFinished, and its handler does nothing.
			tweenPosition.onFinished = OnFinished;
		}
	}
	#endregion
	
	#region public Function
	void OnFinished(UITweener tween)
	{
	}
	
	public void SetUIInOut(bool i_flag)
	{
		MoveTweenPosition(i_flag);
	}
	#endregion

}
