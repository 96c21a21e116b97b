/*
 * Opens and closes a world map popup with a vertical scale tween, showing PopupBg while it is open
 * and deactivating the panel when the closing tween ends.
 */
using UnityEngine;

public class UIPanel_WorldMap : MonoBehaviour
{
	public GameObject PopupBg;
	
	void OnDestroy()
	{
		PopupBg = null;
	}
	
	void OnClick_Button_Close()
	{
		PopupBg.SetActive(false);
		PopupTweenScale(false);
	}
	
	void OnEnable()
	{
		PopupBg.SetActive(true);
		PopupTweenScale(true);
	}
	
	private void PopupTweenScale(bool i_bActive)
	{
		TweenScale tween = gameObject.GetComponent<TweenScale>();
		
		if(i_bActive)
		{
			tween.method = UITweener.Method.EaseInOut;
			// Starting flat at 0.01 in y makes the popup unfold to full height over 0.3 seconds.
			tween.scale = new Vector3(1.0f, 0.01f, 1.0f);
			
			TweenScale.Begin(gameObject, 0.3f, new Vector3(1.0f, 1.0f, 1.0f)); 
		}
		else
		{	
			tween.method = UITweener.Method.EaseInOut;
			tween.scale = new Vector3(1.0f, 1.0f, 1.0f);
			
			TweenScale.Begin(gameObject, 0.2f, new Vector3(1.0f, 0.01f, 1.0f));
			
			tween.onFinished = this.OnFinished; // 완료가 되면 delegate에 void OnFinished(UITweener tween)가 호출된다. UITween.cs!!!
		}
	}
	
	void OnFinished(UITweener tween)
	{
		gameObject.SetActive(false);
	}
}
