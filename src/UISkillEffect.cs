using UnityEngine;

/// <summary>
/// One pooled icon slot, pairing a sprite with the effect it shows; iCnt is its display index.
/// </summary>
public class UISkillEffect 
{
	public bool		   isAlive = false;
	public Formula_Effect		      formulaEffect = null;	// 버튼이 실제 들고 있는 interface
	public UICoolTimeSprite_SkillEffect coolTimeSprite = null; // 버튼이 실제 들고 있는 interface 
	public int iCnt = 0;
}
