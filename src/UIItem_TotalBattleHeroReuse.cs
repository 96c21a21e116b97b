/*
 * A scroll-list row for picking heroes to reuse in this battle mode. On wake it spawns a hero icon
 * from a prefab. Each redraw shows a gem cost looked up by how many times the hero has been used,
 * plus a mark when the hero is in the manager's reuse selection. A click toggles the hero in that
 * selection and redraws the row.
 */
using UnityEngine;

public class UIItem_TotalBattleHeroReuse : cUIScrollListBase {
    [SerializeField] GameObject m_PrefabHeroIcon = null;
    [SerializeField] UIHero_Icon m_HeroIcon = null;
    [SerializeField] GameObject m_Select = null;
    [SerializeField] UILabel m_Label_GemCost = null;
    
    public HeroInfo heroInfo {
        get { return m_HeroIcon.heroInfo; }
        set { m_HeroIcon.heroInfo = value; UpdateInfo(); }
    }

    public override void OnDestroy() {
        base.OnDestroy();
        m_PrefabHeroIcon = null;
        m_HeroIcon = null;
        m_Select = null;
        m_Label_GemCost = null;
    }

    void Awake() {
        // The icon found on the spawned prefab replaces the serialized m_HeroIcon; if AddChild
        // returns null, the serialized reference is kept.
        var ins = NGUITools.AddChild(gameObject, m_PrefabHeroIcon);
        if(ins != null) {
            m_HeroIcon = ins.GetComponent<UIHero_Icon>();
        }

        m_Select.SetActive(false);
    }

    public void UpdateInfo() {
        m_HeroIcon.UpdateInfo();

        // The cost row is keyed by the hero's use count. When no row exists, for example when the
        // count is past the table's last index, the label falls back to the maximum cost.
        var record = GameKernel.GameDatabase.FindRecord("Table_TotalBattle_HeroReuse", heroInfo.used_totalbattle_useCount) as Record_TotalBattle_HeroReuse;
        if(record != null) {
            m_Label_GemCost.text = record.GemCount.ToString();
        }
        else {
            m_Label_GemCost.text = TotalBattleManager.MAX_HERO_REUSE_GEM_COST.ToString();
        }

        if(TotalBattleManager.instance.IsReuseSelectedHero(heroInfo)) {
            m_Select.SetActive(true);
        }
        else {
            m_Select.SetActive(false);
        }
    }

    void OnClick_Item() {
        // 다른 곳에서 클릭한 것으로부터 0.4초 사이에 일어나는 버튼 입력을 무시한다.
        if(!UITouchBlocker.TryLock(0.4f)) return;

        if(!TotalBattleManager.instance.IsReuseSelectedHero(heroInfo)) {
            // 최대 10개
            if(TotalBattleManager.instance.GetReuseSelectHeroCount() >= 10) {
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("TotalBattle.HeroReuseMaxCount");
                return;
            }
            TotalBattleManager.instance.AddReuseSelectHero(heroInfo);
        }
        else {
            TotalBattleManager.instance.DeleteReuseSelectHero(heroInfo);
        }

        UpdateInfo();
    }
}
