/*
 * Turns an NGUI press and release into a swipe direction and calls the configured function names
 * through SendMessage, on target when it is set or else on this object. The touch position is
 * stored on press and compared on release.
 */
using UnityEngine;



class UISwipeMessage : MonoBehaviour
{
	public enum Trigger
	{
		SwipeLeft,
		SwipeRight,
		SwipeUp,
		SwipeDown
	}
	
	[System.Serializable]
	public struct UIEvent
	{
		public Trigger trigger;		
		public string functionName;	
	}
	
	[SerializeField]
	private GameObject 		target = null;
	
	[SerializeField]
	private UIEvent[] 		events = null;
	
	/// <summary>
	/// Moves shorter than this, in touch position units, trigger nothing.
	/// </summary>
	[SerializeField]
	private float 			swipeMinDistance = 15;
	
	
	private Vector2 		beginPosition = new Vector2();

	
	
	
	void OnDestroy() {
		target = null;
		events = null;
	}		
	

	void OnPress( bool isPressed )
	{
		if ( isPressed ) 
		{
			beginPress();
		} 
		else 
		{
			endPress();
		}
	}
	
	void beginPress()
	{
		if ( null == UICamera.currentTouch )
			return;
		
		beginPosition = UICamera.currentTouch.pos;
	}
	
	void endPress()
	{		
		if ( null == UICamera.currentTouch )
			return;
		
		Vector2 distance = UICamera.currentTouch.pos - beginPosition;	
		
		if ( distance.magnitude < swipeMinDistance )
			return;
		
		float 	deltaX = Mathf.Abs( distance.x );
		float 	deltaY = Mathf.Abs( distance.y );
		
		// The larger axis decides, and an exact diagonal counts as vertical; a move of (-30, 10)
		// is SwipeLeft.
		if ( deltaX > deltaY ) 
		{	
			if ( distance.x < 0f )
			{
				triggerEvent( Trigger.SwipeLeft );
			}
			else
			{
				triggerEvent( Trigger.SwipeRight );
			}
		} 
		else
		{
			if ( distance.y < 0f )
			{
				triggerEvent( Trigger.SwipeDown );
			}
			else
			{
				triggerEvent( Trigger.SwipeUp );
			}
		}
	}
	
	void triggerEvent( Trigger tigger )
	{
		DebugEditor.Log("--------------- swipe "+tigger );
		
		// Entries are checked in order. With a target, only the first matching named entry is sent
		// and the loop stops; without one, every matching entry is sent to this object.
		foreach ( var e in events )
		{
			if ( e.trigger != tigger )
				continue;
			
			if ( string.IsNullOrEmpty( e.functionName ) )
				continue;
			
			if ( target != null )
			{
				target.SendMessage( e.functionName, gameObject, SendMessageOptions.DontRequireReceiver );
				return;
			}
			
			gameObject.SendMessage( e.functionName, gameObject, SendMessageOptions.DontRequireReceiver );
		}
	}
}
