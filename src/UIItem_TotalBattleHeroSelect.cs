/*
 * A scroll-list row on the team setting screen that shows a hero with selected, participating and
 * limit markers. A click passes through a chain of checks. Used, practice and PiKun heroes are
 * ignored. A hero already in the party is removed from it. Any other hero moves into the manager's
 * single SelectedHeroInfo slot, and the team setting panel is refreshed to match.
 */
using UnityEngine;

public class UIItem_TotalBattleHeroSelect : cUIScrollListBase {
    [SerializeField] UIHero_Icon_Sub m_heroIcon = null;
    [SerializeField] GameObject m_Selected = null;
    [SerializeField] GameObject m_Participation = null;
    [SerializeField] GameObject m_Limit = null;
    
    private HeroInfo m_heroInfo;
    public HeroInfo heroInfo {
        get { return m_heroInfo; }
        set {
            m_heroInfo = value;
            // The icon gets the hero before UpdateInfo runs. UpdateInfo does nothing when the hero
            // is null, so a null hero leaves the old markers on screen.
            m_heroIcon.heroInfo = value;
            UpdateInfo();
        }
    }

    public override void OnDestroy() {
        base.OnDestroy();
        m_heroIcon = null;
        m_Selected = null;
        m_Participation = null;
        m_Limit = null;
        m_heroInfo = null;
    }

	public void UpdateInfo() {
        if(m_heroInfo == null) return;

        // The limit mark is cleared first and then turned back on if any one of the three blocking
        // conditions holds, so a reused row never keeps a stale mark.
        m_Limit.SetActive(false);
        m_Selected.SetActive(m_heroInfo.selected);
        m_Participation.SetActive(m_heroInfo.choiced);
        if(m_heroInfo.IsPractiseHero || m_heroInfo.IsTranscendPiKun || TotalBattleManager.instance.IsUsedHero(m_heroInfo.char_no)) {
            m_Limit.SetActive(true);
        }
    }

    void OnClick_HeroIcon() {
        // 다른 곳에서 클릭한 것으로부터 0.4초 사이에 일어나는 버튼 입력을 무시한다.
        if(!UITouchBlocker.TryLock(0.4f)) return;

        // 연전에 영웅은 슬롯에 등록을 할 수 없다.
        if(TotalBattleManager.instance.IsUsedHero(m_heroInfo.char_no)) {
            return;
        }
        // 연습 영웅 혹은 초월하지 않은 피쿤은 참가할수 없다.
        if(m_heroInfo.IsPractiseHero || m_heroInfo.IsTranscendPiKun) {
            return;
        }
        // 이미 참여한 영웅이라면 제외시킨다.
        if (TotalBattleManager.instance.IsPartyHero(m_heroInfo)) {
            TotalBattleManager.instance.DeletePartyHero(m_heroInfo);
            PanelRoot.Get<UIPanel_TotalBattleTeamSetting>().Refresh_TeamDeck();
            PanelRoot.Get<UIPanel_TotalBattleTeamSetting>().Refresh_HeroList();
            return;
        }

        // 기존 선택한 슬롯의 선택 표시 제거
        if(TotalBattleManager.instance.SelectedHeroInfo != null) { 
            // The previous hero's flag is cleared before the comparison. Clicking the same hero
            // twice therefore leaves no hero selected, and the panel's CancelSelect handles the
            // rest.
            TotalBattleManager.instance.SelectedHeroInfo.selected = false;

            // 같은 아이템 클릭하면 선택 취소
            if(TotalBattleManager.instance.SelectedHeroInfo == m_heroInfo) {
                PanelRoot.Get<UIPanel_TotalBattleTeamSetting>().CancelSelect();
                return;
            }
        }

        heroInfo.selected = true;
        TotalBattleManager.instance.SelectedHeroInfo = heroInfo;

        // This refresh runs only while the team setting panel is open.
        if (PanelRoot.Contains<UIPanel_TotalBattleTeamSetting>()) {
            PanelRoot.Get<UIPanel_TotalBattleTeamSetting>().Refresh_HeroList();
            PanelRoot.Get<UIPanel_TotalBattleTeamSetting>().ShowArrow();
        }
    }
}
