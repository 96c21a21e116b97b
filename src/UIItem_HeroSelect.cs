/*
 * Shows one hero in the arena selection list with three covers: selected, limited, and duplicate
 * of a hero already in the player's selection. Setting heroInfo hands the hero to the icon and
 * redraws. A null hero leaves all covers unchanged.
 */
using UnityEngine;

public class UIItem_HeroSelect : cUIScrollListBase
{
    [SerializeField]
    private UIHero_Icon_Sub m_heroIcon;
    [SerializeField]
    private GameObject m_Cover_Duplication;
    [SerializeField]
    private GameObject m_Cover_Limit;
    [SerializeField]
    private GameObject m_Cover_Select;

    private Player_Info.ePartyGroup m_groupIndex;
    private Player_Info.ePartySlot m_slotIndex;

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
        m_Cover_Duplication = null;
        m_Cover_Limit = null;
        m_Cover_Select = null;

        m_heroInfo = null;
    }

    public void UpdateInfo()
    {
        if (m_heroInfo == null)
        {
            return;
        }

        m_Cover_Select.SetActive(m_heroInfo.selected);

        m_Cover_Limit.SetActive(ArenaNetManager.instance.IsHeroLimit(m_heroInfo));

        // Duplication is recomputed only for unselected heroes; a selected hero's duplicate cover
        // keeps its previous state. The loop walks the manager's selected list, skips empty slots
        // and stops at the first entry IsSameHero matches by index.
        if (!m_heroInfo.selected)
        {
            bool isExist = false;

            for (int i = 0; i < ArenaNetManager.instance.GetMySelectedHeroCount(); i++)
            {
                HeroInfo cur = ArenaNetManager.instance.GetMySelectedHero(i);

                if (cur == null)
                {
                    continue;
                }

                if (ArenaNetManager.instance.IsSameHero(m_heroInfo.index, cur.index))
                {
                    m_Cover_Duplication.SetActive(true);
                    isExist = true;
                    break;
                }
            }

            // This assignment also clears the cover when nothing matched, so a reused row drops an
            // old duplicate cover.
            m_Cover_Duplication.SetActive(isExist);
        }

    }

    /// <summary>
    /// 자동 세팅
    /// </summary>
    public void OnAutoSelect()
    {
        
    }

}
