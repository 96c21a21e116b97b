/*
 * Holds the banned hero for display and passes each assigned hero to the icon without any other
 * refresh.
 */
using UnityEngine;

public class UIHeroIcon_Ban : MonoBehaviour
{
	[SerializeField] UIHero_Icon_Sub m_heroIcon = null;

	HeroInfo m_heroInfo = null;
	public HeroInfo heroInfo
	{
		set
		{
			m_heroIcon.heroInfo = value;
			m_heroInfo = value;
		}
		get
		{
			return m_heroInfo;
		}
	}

	private void OnDestroy()
	{
		m_heroIcon = null;
	}
}
