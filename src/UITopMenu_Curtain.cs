/*
 * Slides the curtain between a raised point (328, 40) and a lowered point (328, -39) with a
 * half-second eased tween; Start places it at the raised point.
 */
using UnityEngine;

public class UITopMenu_Curtain : MonoBehaviour {

	#region MonoInterface
	void Start()
	{
		gameObject.transform.localPosition = new Vector3 (328.0f, 40.0f, 0.0f) ;
	}
	#endregion

	#region Private Function
	private void MoveTweenPosition(bool i_bActive)
	{
		// Expects a TweenPosition on this object; assigning position first moves the object to the
		// tween's start.
		TweenPosition tweenPosition = gameObject.GetComponent<TweenPosition>();		
		if (i_bActive == true )
		{
			tweenPosition.method = UITweener.Method.EaseInOut;
			tweenPosition.position = new Vector3(328.0f, 40.0f, 0.0f) ;
			// Showing waits 0.3 s before moving, while hiding starts without delay.
			tweenPosition.delay = 0.3f ;
			TweenPosition.Begin(gameObject, 0.5f, new Vector3(328.0f, -39.0f, 0.0f));
		}
		else
		{
			tweenPosition.method = UITweener.Method.EaseInOut;
			tweenPosition.position = new Vector3(328.0f, -39.0f, 0.0f) ;
			tweenPosition.delay = 0.0f ;
			TweenPosition.Begin(gameObject, 0.5f, new Vector3(328.0f, 40.0f, 0.0f));
			// onFinished is set only on the hiding path, after Begin, and its handler does
			// nothing.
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
