/*
 * Shows one hero in the ban/pick list through a shared hero icon. A limit cover is added when
 * ArenaNetManager reports the hero as limited, and setting heroInfo passes the hero to the icon
 * and redraws.
 */
using UnityEngine;

public class UIItem_BanPick : cUIScrollListBase
{
    [SerializeField]
    private UIHero_Icon_Sub m_heroIcon;
    [SerializeField]
    private GameObject m_Cover_Limit;

    private HeroInfo m_heroInfo;
    public HeroInfo heroInfo
    {
        get
        {
            return m_heroInfo;
        }
        set
        {
            m_heroInfo = value;
            m_heroIcon.heroInfo = value;

            UpdateInfo();
        }
    }

    public override void OnDestroy()
    {
        base.OnDestroy();

        m_heroIcon = null;
        m_Cover_Limit = null;

        m_heroInfo = null;
    }

    public void UpdateInfo()
    {
        // The cover is cleared first, so a reused row for a null or non-limited hero never keeps
        // an old cover.
        m_Cover_Limit.SetActive(false);

        if (m_heroInfo == null)
        {
            return;
        }

        if (ArenaNetManager.instance.IsHeroLimit(m_heroInfo))
        {
            m_Cover_Limit.SetActive(true);
            return;
        }

    }

}
