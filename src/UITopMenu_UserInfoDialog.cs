/*
 * Slides the user info dialog between (-475, 140, 0) and (-475, -42, -2) with a 0.3 s eased tween;
 * Start places it at the upper point.
 */
using UnityEngine;

public class UITopMenu_UserInfoDialog : MonoBehaviour {

	#region MonoInterface
	void Start()
	{
		gameObject.transform.localPosition = new Vector3 (-475.0f, 140.0f, 0.0f) ;
	}
	#endregion
	
	#region Private Function
	private void MoveTweenPosition(bool i_bActive)
	{
		TweenPosition tweenPosition = gameObject.GetComponent<TweenPosition>();		
		if (i_bActive == true )
		{
			tweenPosition.method = UITweener.Method.EaseInOut;
			tweenPosition.position = new Vector3(-475.0f, 140.0f, 0.0f) ;
			// No delay is assigned, so the tween keeps whatever delay the component already has; z
			// also changes from 0 to -2 while showing.
			TweenPosition.Begin(gameObject, 0.3f, new Vector3(-475.0f, -42.0f, -2.0f));
		}
		else
		{
			tweenPosition.method = UITweener.Method.EaseInOut;
			tweenPosition.position = new Vector3(-475.0f, -42.0f, -2.0f) ;
			TweenPosition.Begin(gameObject, 0.3f, new Vector3(-475.0f, 140.0f, 0.0f));
			// onFinished is set only when hiding, and its handler does nothing.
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
