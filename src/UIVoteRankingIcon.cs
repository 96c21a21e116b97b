/*
 * Shows a reward-class badge for a user from the hall of heroes ranking, hiding it for any class
 * outside 1 to 5.
 */
using UnityEngine;

public class UIVoteRankingIcon : MonoBehaviour 
{
	public UISprite Sprite_BG = null;

	/// <summary>
	/// Indexed directly by class: slot 0 is never read, class 1 maps to icon_point5 and class 5 to
	/// icon_point1.
	/// </summary>
	[SerializeField] string[] strSpriteName = { string.Empty, "icon_point5", "icon_point4", "icon_point3", "icon_point2", "icon_point1" };

	float f_IconWidth = 40.0f;

	float f_IconSmallWidth = 35.0f;

	#region property

	public float IconWith
	{
		get { return f_IconWidth; }
	}

	public float IconSmallWith
	{
		get { return f_IconSmallWidth; }
	}

	#endregion

	void OnDestroy() 
	{
		Sprite_BG = null;
	}

	public bool SetHeroVoteRanking(long user_no)
	{
		int iRank = HallOfHeroesManager.instance.FindRewardClass(user_no);

		// Returns whether the badge is now visible.
		if (1 <= iRank && 5 >= iRank) 
		{
			Sprite_BG.spriteName = strSpriteName[iRank];
			Sprite_BG.gameObject.SetActive(true);
			return true;
		}
		else 
		{
			Sprite_BG.gameObject.SetActive(false);
			return false;
		}
	}

	public void Clear()
	{
		Sprite_BG.gameObject.SetActive(false);
	}
}
