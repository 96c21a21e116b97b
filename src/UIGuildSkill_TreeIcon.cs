/*
 * Displays one guild skill buff as an icon and drives its lock, in-use and selection visuals from
 * the assigned GuildSkill_Tree_BuffInfo. Assigning SkillBuffInfo calls UpdateInfo, which branches
 * on the lock state and then calls UpdateUseState and UpdateSelectState. A click hands the buff to
 * the UIPanel_Guild_Skill_Info panel: InsertSkill_Invtory when the buff is unselected,
 * AddSkill_Inventory when it is already selected.
 */
using System;
using UnityEngine;

public class UIGuildSkill_TreeIcon : MonoBehaviour
{
	public int Index;

	public UISprite sprite_Icon;

	public GameObject Using;

	public GameObject sprite_select;

	public GameObject Sprite_Lock;

	public UIButton button_Icon;

	private GuildSkill_Tree_BuffInfo m_SkillBuffInfo;

	public GuildSkill_Tree_BuffInfo SkillBuffInfo
	{
		get
		{
			return m_SkillBuffInfo;
		}
		set
		{
			m_SkillBuffInfo = value;
			// The visuals refresh as soon as the buff is assigned. If null is assigned, UpdateInfo
			// does nothing, so the old visuals stay.
			UpdateInfo();
		}
	}

	private void OnDestroy()
	{
		sprite_Icon = null;
		Using = null;
		sprite_select = null;
		Sprite_Lock = null;
		button_Icon = null;
		m_SkillBuffInfo = null;
	}

	public void UpdateInfo()
	{
		if (m_SkillBuffInfo != null)
		{
			if (m_SkillBuffInfo.IsLock)
			{
				button_Icon.isEnabled = false;
				Using.SetActive(false);
				sprite_select.SetActive(false);
				Sprite_Lock.SetActive(true);
			}
			else
			{
				button_Icon.isEnabled = true;
				Sprite_Lock.SetActive(false);
				UpdateUseState();
				UpdateSelectState();
			}
		}
	}

	/// <summary>
	/// This expects SkillBuffInfo to be set. The button is disabled once purchaseCount equals the
	/// GuildSkillPeriodMax console value. For example, with a max of 3, a count of 3 disables it
	/// and a count of 2 leaves it clickable.
	/// </summary>
	public void UpdateUseState()
	{
		if (m_SkillBuffInfo.IsUsed)
		{
			Using.SetActive(true);
			int num = (int)ConsoleValue.Find("GuildSkillPeriodMax");
			if (num == m_SkillBuffInfo.purchaseCount)
			{
				button_Icon.isEnabled = false;
			}
			else
			{
				button_Icon.isEnabled = true;
			}
		}
		else
		{
			Using.SetActive(false);
			button_Icon.isEnabled = true;
		}
	}

	public void UpdateSelectState()
	{
		if (m_SkillBuffInfo.IsSelected)
		{
			sprite_select.SetActive(true);
		}
		else
		{
			sprite_select.SetActive(false);
		}
	}

	private void OnClick_Icon()
	{
		if (!UITouchBlocker.TryLock(0.4f))
		{
			return;
		}
		// These are the same lock and purchase-cap conditions that disable the button in
		// UpdateInfo, so a click on an unusable icon does nothing.
		if (m_SkillBuffInfo.IsLock)
		{
			return;
		}
		if (m_SkillBuffInfo.IsUsed)
		{
			int num = (int)ConsoleValue.Find("GuildSkillPeriodMax");
			if (num == m_SkillBuffInfo.purchaseCount)
			{
				return;
			}
		}
		// The selection flag is set only when the panel accepts the insert. An already selected
		// icon only plays the sound, and only when AddSkill_Inventory succeeds.
		if (!m_SkillBuffInfo.IsSelected)
		{
			if (PanelRoot.Get<UIPanel_Guild_Skill_Info>().InsertSkill_Invtory(m_SkillBuffInfo))
			{
				AudioManager.instance.PlayOneShot(2, "rune_equip", true);
				m_SkillBuffInfo.IsSelected = true;
				UpdateSelectState();
			}
		}
		else if (PanelRoot.Get<UIPanel_Guild_Skill_Info>().AddSkill_Inventory(m_SkillBuffInfo))
		{
			AudioManager.instance.PlayOneShot(2, "rune_equip", true);
		}
	}
}
