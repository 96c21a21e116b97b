/*
 * Shows one slot of the chosen-hero display. Assigning heroInfo passes the hero to the icon and
 * switches between the icon and the empty placeholder. Clicking a filled slot opens the simple
 * hero info popup.
 */
using UnityEngine;


public class UIHeroIconSelected_ArenaNet : MonoBehaviour
{
	[SerializeField] UIHero_Icon m_heroIcon = null;
	[SerializeField] GameObject m_emptyIcon = null;

	Player_Info.ePartyGroup m_groupIndex;
	Player_Info.ePartySlot m_slotIndex;
	HeroInfo m_heroInfo = null;
	public HeroInfo heroInfo
	{
		set
		{
			m_heroIcon.heroInfo = value;
			m_heroInfo = value;
			UpdateInfo();
		}
		get
		{
			return m_heroInfo;
		}
	}

	private void OnDestroy()
	{
		m_heroIcon = null;
		m_emptyIcon = null;

		m_heroInfo = null;
	}

	public void Reset()
	{
	}

	public void UpdateInfo()
	{
		m_heroIcon.gameObject.SetActive(m_heroInfo != null);
		m_emptyIcon.SetActive(m_heroInfo == null);
	}

	public void OnClick_HeroIcon()
	{
		// While the manager reports ready, the popup is not opened.
		if (ArenaNetManager.instance.IsReady == true)
		{
			return;
		}

		if (m_heroInfo == null)
		{
			return;
		}

		PanelRoot.Show<UIPanel_HeroInfo_Simple_Popup>().heroInfo = m_heroInfo;
	}
}
