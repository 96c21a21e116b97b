using UnityEngine;

/// <summary>
/// Icon with a cool-time cover: backgroundSprite shows the icon, coolTimeSprite is filled by the
/// share of the cool time left. Setting coolTime to the time left updates the cover; the first
/// value set after the cover was empty is taken as the full length.
/// </summary>
public class UICoolTimeSprite : MonoBehaviour
{
	public UISprite backgroundSprite;
	public UISprite coolTimeSprite;

	float coolTimeMax;
	float coolTimeLeft;

	public float coolTime
	{
		get { return coolTimeLeft; }
		set
		{
			if (coolTimeLeft <= 0f || value > coolTimeMax)
				coolTimeMax = value;
			coolTimeLeft = value;
			coolTimeSprite.fillAmount = coolTimeMax > 0f ? Mathf.Clamp01(coolTimeLeft / coolTimeMax) : 0f;
		}
	}
}
