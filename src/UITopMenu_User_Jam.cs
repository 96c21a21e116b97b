/*
 * Slides the gem display between a raised point (336.5, 50) and a lowered point (336.5, -53) with
 * a half-second eased tween; Start places it raised.
 */
using UnityEngine;

public class UITopMenu_User_Jam : MonoBehaviour {

	#region MonoInterface
	void Start()
	{
		gameObject.transform.localPosition = new Vector3 (336.5f, 50.0f, 0.0f) ;
	}
	#endregion
	
	#region Private Function
	private void MoveTweenPosition(bool i_bActive)
	{
		TweenPosition tweenPosition = gameObject.GetComponent<TweenPosition>();		
		if (i_bActive == true )
		{
			tweenPosition.method = UITweener.Method.EaseInOut;
			tweenPosition.position = new Vector3(336.5f, 50.0f, 0.0f) ;
			// Showing waits 0.7 s before moving; hiding starts without delay.
			tweenPosition.delay = 0.7f ;
			TweenPosition.Begin(gameObject, 0.5f, new Vector3(336.5f, -53.0f, 0.0f));
		}
		else
		{
			tweenPosition.method = UITweener.Method.EaseInOut;
			tweenPosition.position = new Vector3(336.5f, -53.0f, 0.0f) ;
			tweenPosition.delay = 0.0f ;
			TweenPosition.Begin(gameObject, 0.5f, new Vector3(336.5f, 50.0f, 0.0f));
			// onFinished is set only on the hiding path, and its handler is empty.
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
