/*
 * Shows a kill-count and bonus notice that fades in, stays, and fades out. NoticeMassacre stops
 * any running notice, activates the object and starts the coroutine, which makes all collected
 * widgets transparent, fills both labels from locale formats, raises alpha frame by frame, plays
 * the optional sound, waits lifeTime seconds, fades out and deactivates the object.
 */
using UnityEngine;

using System.Collections;
using System.Collections.Generic;

public class UINotice_Massacre : MonoBehaviour
{
	private List<UIWidget> listWidget = new List<UIWidget>();

	public UILabel killCountLabel;
	public UILabel bonusLabel;
	public PlaySoundOneShot noticeSound = null;
	
	public float lifeTime = 2;
	
	void Start ()
	{
		// Widgets are gathered once here; widgets added under this object later are not faded.
		listWidget.AddRange (this.GetComponentsInChildren<UIWidget>());
	}
	
	void OnDestroy() {
		killCountLabel = null;
		bonusLabel = null;
		noticeSound = null;
		
		listWidget = null;
	}
	
	private IEnumerator Coroutine_NoticeMassacre (int i_iKillCount, int i_iBonusExp)
	{
		for (int widgetIndex = 0; widgetIndex < listWidget.Count; widgetIndex++)
		{
			listWidget[widgetIndex].alpha = 0.0f;
		}
		
		killCountLabel.text = string.Format(LocaleString.Find("Level.Notice.Massacre.KillCount"), i_iKillCount);
		bonusLabel.text 	= string.Format(LocaleString.Find("Level.Notice.Massacre.Bonus"), i_iBonusExp);
		
		// Each factor yielded becomes the alpha of every widget, one step per frame.
		foreach (var factor in Loops.LinearFactor(0.1f, 1.0f)){
			foreach (var widget in listWidget){
				widget.alpha = factor;
			}
			
			yield return new WaitForEndOfFrame();
		}
		
		if (null != noticeSound)
		{
			noticeSound.Play();
		}
		
		yield return new WaitForSeconds(lifeTime);
		
		// Alpha is set to 1 minus the factor, so widgets go from opaque toward transparent.
		foreach (var factor in Loops.LinearFactor(0.2f, 1.0f)){
			for (int widgetIndex = 0; widgetIndex < listWidget.Count; widgetIndex++)
			{
				listWidget[widgetIndex].alpha = 1.0f - factor;
			}
			
			yield return new WaitForEndOfFrame();
		}
		
		gameObject.SetActive(false);
	}
	
	public void NoticeMassacre (int i_iKillCount, int i_iBonusExp)
	{
		// Stopping first keeps an earlier notice's coroutine from fading or deactivating the
		// object during the new one.
		StopAllCoroutines();
		
		// The object must be active before StartCoroutine, since Unity does not start coroutines
		// on inactive objects.
		gameObject.SetActive(true);
		
		StartCoroutine(Coroutine_NoticeMassacre(i_iKillCount, i_iBonusExp));
	}
}
