using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// A text that rises over a target for a moment and fades (damage, heal, block). The pooled
/// texts take the look of a template (CopyInfo) before each showing.
/// </summary>
public class UI_HUD_Text : MonoBehaviour
{
	public UILabel label;
	public float duration = 1.0f;
	public float riseHeight = 1.0f;
	/// <summary>
	/// Scales of the text along its life time, evenly spaced; empty keeps scale 1.
	/// </summary>
	public List<float> scaleEffectList = new List<float>();
	public float scalingFactor = 1.0f;

	public float Height { get; set; }
	public Transform target { get; set; }

	public void CopyInfo(ref UI_HUD_Text i_template)
	{
		duration = i_template.duration;
		riseHeight = i_template.riseHeight;
		scaleEffectList = i_template.scaleEffectList;
		scalingFactor = i_template.scalingFactor;
	}

	public void SetText(string i_stringText, Color i_color)
	{
		if (null == label) return;
		label.text = i_stringText;
		label.color = i_color;
	}

	public void Go()
	{
		StopAllCoroutines();
		gameObject.SetActive(true);
		StartCoroutine(Coroutine_Show());
	}

	/// <summary>
	/// Takes the text off at once.
	/// </summary>
	public void Eraser()
	{
		StopAllCoroutines();
		gameObject.SetActive(false);
	}

	IEnumerator Coroutine_Show()
	{
		float elapsed = 0.0f;
		while (elapsed < duration && null != target && null != Camera.main)
		{
			float factor = (duration > 0.0f) ? elapsed / duration : 1.0f;

			// World position over the target, then screen points on the HUD's 1280x720 layout, as
			// UI_AvatarHUD places its bar.
			Vector3 pos = Camera.main.WorldToScreenPoint(target.position + Vector3.up * (Height + riseHeight * factor));
			pos.z = 0;
			pos.x = pos.x / Screen.width * 1280;
			pos.y = pos.y / Screen.height * 720;
			transform.position = pos;
			transform.localScale = Vector3.one * (GetScale(factor) * scalingFactor);
			if (null != label)
			{
				label.alpha = 1.0f - factor;
			}

			yield return null;
			elapsed += Time.deltaTime;
		}
		gameObject.SetActive(false);
	}

	protected float GetScale(float i_fFactor)
	{
		if (0 == scaleEffectList.Count) return 1.0f;
		int index = Mathf.Min((int)(i_fFactor * scaleEffectList.Count), scaleEffectList.Count - 1);
		return scaleEffectList[index];
	}
}
