/*
 * Plays audioInfoName as a one-shot through AudioManager when the NGUI event chosen by trigger
 * reaches this object.
 */
using UnityEngine;

public class PlaySoundByNGUIEvent : MonoBehaviour
{
    public enum Trigger
	{
		OnClick,
		OnMouseOver,
		OnMouseOut,
		OnPress,
		OnRelease,
	}
	
    public Trigger trigger = Trigger.OnClick;
    
    public string audioInfoName;
    
    void OnHover (bool isOver)
	{
		// Unity delivers these messages to disabled components too, so enabled is checked here.
		if (enabled)
		{
			// && binds tighter than ||, so this reads as (over and OnMouseOver) or (not over and
			// OnMouseOut).
			if (isOver && (trigger == Trigger.OnMouseOver) ||
				!isOver && (trigger == Trigger.OnMouseOut))
			{
				AudioManager.instance.PlayOneShot(2, audioInfoName, true);
			}
		}
	}
    
    void OnPress (bool isPressed)
	{
		if (enabled)
		{
			if (isPressed && (trigger == Trigger.OnPress) ||
				!isPressed && (trigger == Trigger.OnRelease))
			{
				AudioManager.instance.PlayOneShot(2, audioInfoName, true);
			}
		}
	}
    
    void OnClick()
	{
		if (enabled && trigger == Trigger.OnClick)
		{
		    AudioManager.instance.PlayOneShot(2, audioInfoName, true);
		}
	}
}
