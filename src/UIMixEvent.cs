/*
 * Replays the scale and alpha tweens on its direct children each time the object is enabled, and
 * sets child sprites to alpha zero when disabled. OnFinish plays the configured mix sound as an
 * effect.
 */
using UnityEngine;


public class UIMixEvent : MonoBehaviour
{
	public string sound_Mix = string.Empty;
	
	// Use this for initialization
	void Start ()
	{
		// Start runs after OnEnable, so this zeroes child sprite alpha after the tweens have been
		// restarted.
		OnDisable();
	}
	
	void OnEnable()
	{		
		int childCount = this.gameObject.transform.childCount;
		if (childCount <= 0)
			return ;
		
		// Only direct children are visited; deeper descendants keep their tweens and alpha.
		for (int i = 0; i < childCount; i++)
		{			
			Transform childTransform = gameObject.transform.GetChild(i);
			if (childTransform == null)
				continue ;
			
			GameObject childObject = childTransform.gameObject;
			if (childObject == null)
				continue ;
			
			TweenScale ts = childObject.GetComponent<TweenScale>();		// scale
			if (ts != null)
			{
				// Reset before Play(true) so each enable runs the tween from its start instead of
				// continuing it.
				ts.Reset();
				ts.Play(true);
			}
			
			TweenAlpha ta = childObject.GetComponent<TweenAlpha>();		// alpha
			if (ta != null)
			{
				ta.Reset();
				ta.Play(true);
			}
		}
	}
	
	void OnDisable()
	{		
		int childCount = this.gameObject.transform.childCount;
		if (childCount <= 0)
			return ;
		
		for (int i = 0; i < childCount; i++)
		{			
			Transform childTransform = gameObject.transform.GetChild(i);
			if (childTransform == null)
				continue ;
			
			GameObject childObject = childTransform.gameObject;
			if (childObject == null)
				continue ;
			
			UISprite sprite = childObject.GetComponent<UISprite>();
			if (sprite != null)
			{
				sprite.alpha = 0.0f;
			}
		}
	}
	
	void OnFinish()
	{		
		// sound_Mix defaults to an empty string and must be set in the inspector to name a clip.
		AudioManager.instance.PlayOneShot(AudioManager.PlayType.Effect, sound_Mix, true);
	}
}
