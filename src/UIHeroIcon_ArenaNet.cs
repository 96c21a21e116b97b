/*
 * Drives one selectable hero in the arena hero list and keeps a local selected flag in step with
 * ArenaNetManager's list of chosen heroes. A click toggles the hero into or out of that list and
 * refreshes the ready panel. OnAutoSelect adds the hero without feedback. UpdateInfo shows at most
 * one cover, checked in the order selected, limit, duplicate.
 */
using UnityEngine;


public class UIHeroIcon_ArenaNet : MonoBehaviour
{
	[SerializeField] UIHero_Icon_Sub m_heroIcon = null;
	[SerializeField] GameObject m_Cover_Duplication = null;
	[SerializeField] GameObject m_Cover_Limit = null;
	[SerializeField] GameObject m_Cover_Select = null;
	Player_Info.ePartyGroup m_groupIndex;
	Player_Info.ePartySlot m_slotIndex;
	HeroInfo m_heroInfo = null;
	public HeroInfo heroInfo
	{
		set
		{
			m_heroInfo = value;
			m_heroIcon.heroInfo = value;
			UpdateInfo();
		}
		get
		{
			return m_heroInfo;
		}
	}

	/// <summary>
	/// Only this icon's own click and auto-select paths set or clear this flag. It is never read
	/// back from ArenaNetManager.
	/// </summary>
	bool m_selected = false;

	private void OnDestroy()
	{
		m_heroIcon = null;
		m_Cover_Duplication = null;
		m_Cover_Limit = null;
		m_Cover_Select = null;

		m_heroInfo = null;
	}

	public void Reset()
	{
	}

	public void UpdateInfo()
	{
		// All covers are hidden first so that only the first rule below that matches shows one.
		// For example, a hero that is selected and also over the limit shows only the select
		// cover.
		m_Cover_Select.SetActive(false);
		m_Cover_Limit.SetActive(false);
		m_Cover_Duplication.SetActive(false);

		if (m_heroInfo == null)
		{
			return;
		}

		if (m_selected == true)
		{
			m_Cover_Select.SetActive(true);
			return;
		}

		if (ArenaNetManager.instance.IsHeroLimit(m_heroInfo) == true)
		{
			m_Cover_Limit.SetActive(true);
			return;
		}

		// A hero counts as a duplicate when IsSameHero matches its index against any chosen hero.
		// Null entries in the chosen list are skipped.
		for (int i = 0; i < ArenaNetManager.instance.GetMySelectedHeroCount(); ++i)
		{
			HeroInfo info = ArenaNetManager.instance.GetMySelectedHero(i);
			if (info == null)
				continue;

			if (ArenaNetManager.instance.IsSameHero((int)m_heroInfo.index, (int)info.index) == true)
			{
				m_Cover_Duplication.SetActive(true);
				return;
			}
		}
	}

	public void OnClick_HeroIcon()
	{
		if (ArenaNetManager.instance.IsReady == true)
		{
			return;
		}

		if (m_heroInfo == null)
		{
			return;
		}

		if (m_selected == true)
		{
			m_selected = false;
			ArenaNetManager.instance.DelMySelectedHero(m_heroInfo);
			PanelRoot.Get<UIPanel_BattleArenaNetReady>().RefreshHeroInfo();
			return;
		}


		// Selection checks run in this order: limit, duplicate, then MAX_SELECTED_HERO_COUNT. Only
		// the count cap shows the user a message.
		if (ArenaNetManager.instance.IsHeroLimit(m_heroInfo) == true)
		{
			return;
		}

		for (int i = 0; i < ArenaNetManager.instance.GetMySelectedHeroCount(); ++i)
		{
			HeroInfo info = ArenaNetManager.instance.GetMySelectedHero(i);
			if (info == null)
				continue;

			if (ArenaNetManager.instance.IsSameHero((int)m_heroInfo.index, (int)info.index) == true)
			{
				return;
			}
		}

		if (ArenaNetManager.instance.GetMySelectedHeroCount() >= ArenaNetManager.MAX_SELECTED_HERO_COUNT)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Arena.Net.HeroSelectedAll"));
			return;
		}

		m_selected = true;
		ArenaNetManager.instance.AddMySelectedHero(m_heroInfo);
		PanelRoot.Get<UIPanel_BattleArenaNetReady>().RefreshHeroInfo();
	}

	/// <summary>
	/// Runs the same checks as a click, but it says nothing when the list is full and does not
	/// refresh the ready panel.
	/// </summary>
	public void OnAutoSelect()
	{
		if (ArenaNetManager.instance.IsReady == true)
		{
			return;
		}

		if (m_heroInfo == null)
		{
			return;
		}

		if (m_selected == true)
		{
			return;
		}


		if (ArenaNetManager.instance.IsHeroLimit(m_heroInfo) == true)
		{
			return;
		}

		for (int i = 0; i < ArenaNetManager.instance.GetMySelectedHeroCount(); ++i)
		{
			HeroInfo info = ArenaNetManager.instance.GetMySelectedHero(i);
			if (info == null)
				continue;

			if (ArenaNetManager.instance.IsSameHero((int)m_heroInfo.index, (int)info.index) == true)
			{
				return;
			}
		}

		if (ArenaNetManager.instance.GetMySelectedHeroCount() >= ArenaNetManager.MAX_SELECTED_HERO_COUNT)
		{
			return;
		}

		m_selected = true;
		ArenaNetManager.instance.AddMySelectedHero(m_heroInfo);
	}
}
