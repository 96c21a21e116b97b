/*
 * The main map screen for this battle mode. Coroutine_Initialize runs after the panel is shown. It
 * refreshes server data if the season has ended or the data is stale, rebuilds the used-hero set,
 * fills in the previous and current top rankers, finds the page that holds the next stage, and
 * creates and checks the page buttons. Checking a page button starts Coroutine_PageSetup, which
 * fades the screen, redraws the stage nodes and updates the arrow buttons. The first setup skips
 * the fades and clears m_bFirstShow, which lets initialization finish and turns on the season-end
 * watch in Update.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[UIPanelPrefab("Prefabs/UI/TotalBattle/Panel_TotalBattle", "Anchor_Center")]
public class UIPanel_TotalBattle : MonoBehaviour {
    [SerializeField] GameObject m_Blocker = null;

    [SerializeField] GameObject m_PrefabPageButton = null;
    [SerializeField] GameObject m_PageButtonRoot = null;

    [SerializeField] GameObject[] m_PageButtons = null;
    [SerializeField] GameObject m_Button_ArrowLeft = null;
    [SerializeField] GameObject m_Button_ArrowRight = null;

    [SerializeField] UINode_TotalBattle_Map m_TotalBattleMap = null;

    [SerializeField] UIItem_TotalBattleStage[] m_StageList = null;

    [SerializeField] GameObject m_PrevTopRanking = null;
    [SerializeField] UILabel m_Label_PrevTopRankingUserName = null;
    [SerializeField] UILabel m_Label_PrevTopRankingUserScore = null;

    [SerializeField] GameObject m_TopRanking = null;
    [SerializeField] UILabel m_Label_TopRankingUserName = null;
    [SerializeField] UILabel m_Label_TopRankingUserScore = null;

    /// <summary>
    /// The number of records in the battle table. Pages run from 1 to m_MaxPage, and button array
    /// index i is page i+1.
    /// </summary>
    int m_MaxPage = 0;

    /// <summary>
    /// The horizontal spacing between page buttons, in local units.
    /// </summary>
    float m_PageBtnWidth = 65f;
    int m_CurPage = 1;
    public UITextureFromAssetBundle texture_BG = null;

    bool m_isSeasonEnd = false;

    bool m_isInitEnd = false;

    /// <summary>
    /// Stays true until the first page setup finishes. While it is true, fades and the map slide
    /// are skipped, and Coroutine_Initialize waits on it.
    /// </summary>
    private bool m_bFirstShow = true;

    void Awake() {
        PanelRoot.Register<UIPanel_TotalBattle>(this);
        // The back action is sent to OnClose.
        UndoRoot.StackCommand(this, OnClose);
	}

    void Update() {
        // m_isInitEnd keeps the check off until initialization is done. m_isSeasonEnd ensures the
        // season-end routine starts only once.
        if(m_isSeasonEnd == false && m_isInitEnd) {
            if(TotalBattleManager.instance.EndTime <= Player_Info.instance._serverDateTime.GetServerDateTime()) {
                m_isSeasonEnd = true;
                // The routine is started through RootScript instead of this component, and it
                // hides this panel itself.
                RootScript.StartRootCoroutine(Coroutine_SeasonEnd());
            }
        }
    }

    void OnDestroy() {
        m_Blocker = null;
        m_PrefabPageButton = null;
        m_PageButtonRoot = null;
        m_PageButtons = null;
        m_Button_ArrowLeft = null;
        m_Button_ArrowRight = null;
        m_TotalBattleMap = null;
        m_StageList = null;
        m_PrevTopRanking = null;
        m_Label_PrevTopRankingUserName = null;
        m_Label_PrevTopRankingUserScore = null;
        m_TopRanking = null;
        m_Label_TopRankingUserName = null;
        m_Label_TopRankingUserScore = null;
        texture_BG = null;
    }

    IEnumerator Coroutine_SeasonEnd() {
        // The loading lock is held only for the refresh and is released when the using block
        // exits.
        using(new UISyncLoadingLocker()) {
            yield return RootScript.StartRootCoroutine(TotalBattleManager.instance.Coroutine_RefreshInfo());
        }

        // team seeting 켜져있으면 꺼줌
        if(PanelRoot.Contains<UIPanel_TotalBattleTeamSetting>()) {
            PanelRoot.Hide<UIPanel_TotalBattleTeamSetting>();
        }

        // stage detail 켜져있으면 꺼줌
        if(PanelRoot.Contains<UIPanel_TotalBattleStageDetail>()) {
            PanelRoot.Hide<UIPanel_TotalBattleStageDetail>();
        }

        if(PanelRoot.Contains<UIPanel_TotalBattleRanking>()) {
            PanelRoot.Hide<UIPanel_TotalBattleRanking>();
        }

        if(PanelRoot.Contains<UIPanel_TotalBattleHeroReuse>()) {
            PanelRoot.Hide<UIPanel_TotalBattleHeroReuse>();
        }

        if(PanelRoot.Contains<UIPanel_TotalBattle>()) {
            PanelRoot.Hide<UIPanel_TotalBattle>();
        }

        if(PanelRoot.Contains<UIPanel_About>()) {
            PanelRoot.Hide<UIPanel_About>();
        }

        // 스테이지 안에서 상점이 켜저있으면 꺼줌
        if(PanelRoot.Contains<UIPanel_GemShop>()) {
            PanelRoot.Hide<UIPanel_GemShop>();
        }

        // 스테이지 안에서 이펙트가 켜저있으면 꺼줌
        if(PanelRoot.Contains<UIPanel_TeamDeckEffect>()) {
            PanelRoot.Hide<UIPanel_TeamDeckEffect>();
        }

        if(PanelRoot.Contains<UIPanel_HeroInfo_Simple_Popup>()) {
            PanelRoot.Hide<UIPanel_HeroInfo_Simple_Popup>();
        }

        if(PanelRoot.Contains<UIPanel_Detail>()) {
            PanelRoot.Hide<UIPanel_Detail>();
        }

        if(PanelRoot.Contains<UIPanel_SkillDesc_Simple_Popup>()) {
            PanelRoot.Hide<UIPanel_SkillDesc_Simple_Popup>();
        }

        // OnClose hides this panel and opens the competition mode popup, and the season-end
        // message is shown on top.
        OnClose();

        PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("TotalBattle.SeasonEnd");
    }

	public IEnumerator Coroutine_Initialize() {
        m_isInitEnd = false;

        if (texture_BG != null) {
            texture_BG.spriteName = "alloutbattle_mapback";
        }
        m_MaxPage = GameKernel.GameDatabase.FindTable("Table_TotalBattle").Values.Count;

        // If the season is already over, a full refresh runs. A failed server read aborts here
        // with m_isInitEnd still false, so Update never watches for season end.
        if(TotalBattleManager.instance.EndTime <= Player_Info.instance._serverDateTime.GetServerDateTime()) {
            yield return RootScript.StartRootCoroutine(TotalBattleManager.instance.Coroutine_RefreshInfo());
            if (!TotalBattleManager.instance.ServerReadOK) yield break;
        }
        else if(TotalBattleManager.instance.IsNeedRefresh) {
            yield return RootScript.StartRootCoroutine(TotalBattleManager.instance.Coroutine_P_GAME_ALL_OUT_WAR_RANKING_INFO_R());
        }

        // 사용 영웅
        TotalBattleManager.instance.ClearUsedHero();
        foreach(HeroInfo hero in Player_Info.instance.HeroList.Values) {
            if(hero.is_used_totalbattle == 1) {
                TotalBattleManager.instance.AddUsedHero(hero.char_no);
            }
        }

        // prev ranking info
        if(TotalBattleManager.instance.PrevSeasonTopUserRankingInfo.user_Ranking <= 0 ) {
            m_PrevTopRanking.SetActive(false);
        }
        else {
            m_PrevTopRanking.SetActive(true);
            m_Label_PrevTopRankingUserName.text = string.Format(LocaleString.Find("TotalBattle.RankUserName"), TotalBattleManager.instance.PrevSeasonTopUserRankingInfo.user_name);
            m_Label_PrevTopRankingUserScore.text = string.Format(LocaleString.Find("TotalBattle.RankScore"), TotalBattleManager.instance.PrevSeasonTopUserRankingInfo.user_RankingPoint);
        }

        // ranking info
        if(TotalBattleManager.instance.SeasonTopUserRankingInfo.user_Ranking <= 0) {
            m_TopRanking.SetActive(false);
        }
        else {
            m_TopRanking.SetActive(true);
            m_Label_TopRankingUserName.text = string.Format(LocaleString.Find("TotalBattle.RankUserName"), TotalBattleManager.instance.SeasonTopUserRankingInfo.user_name);
            m_Label_TopRankingUserScore.text = string.Format(LocaleString.Find("TotalBattle.RankScore"), TotalBattleManager.instance.SeasonTopUserRankingInfo.user_RankingPoint);
        }

        // The page is taken from the GroupIndex of the stage that matches the next stage index.
        // The 1-based group becomes a 0-based array index; for example, GroupIndex 3 gives
        // pageIndex 2, which is the button for page 3. If no stage matches, the first page is
        // used.
        int stageIndex = TotalBattleManager.instance.GetNextStageIndex();
        int pageIndex = 0;

        var tableSet = GameKernel.GameDatabase.FindTable("Table_TotalBattle");
        foreach (var value in tableSet.Values) {
            Record_TotalBattle record = value as Record_TotalBattle;
            if(record != null) {
                for(int i = 0; i < record.stageInfo.Length; i++) {
                    if(record.stageInfo[i].Index == stageIndex) {
                        pageIndex = (int)record.stageInfo[i].GroupIndex -1;
                    }
                }
            }
        }

        // Buttons must exist before one can be checked. Checking the button leads to
        // OnCheck_PageButton and then to the first Coroutine_PageSetup.
        CreatePageButton();
        SetCheckFromArrayIndex(pageIndex);

        while(m_bFirstShow) yield return new WaitForEndOfFrame();

        // This is reached only after the wait above sees the first page setup clear m_bFirstShow.
        m_isInitEnd = true;
    }

    private void OnClose() {
        PanelRoot.Hide(this);	// UIPanel_TotalBattle
        PanelRoot.Show<UIPanel_CompetitionMode_Popup>();
    }

    void OnClick_Close() {
        // 다른 곳에서 클릭한 것으로부터 0.4초 사이에 일어나는 버튼 입력을 무시한다.
        if(!UITouchBlocker.TryLock(0.4f)) return;

        OnClose();
    }

    void OnClick_Ranking() {
        // 다른 곳에서 클릭한 것으로부터 0.4초 사이에 일어나는 버튼 입력을 무시한다.
        if(!UITouchBlocker.TryLock(0.4f)) return;
        PanelRoot.Show<UIPanel_TotalBattleRanking>();
    }

    void CreatePageButton() {
        // The buttons are centred on the root. For example, with 5 pages setLeft is -130, and the
        // buttons sit at -130, -65, 0, 65 and 130.
        m_PageButtons = new GameObject[m_MaxPage];
        float setLeft = (-m_PageBtnWidth * (m_MaxPage - 1)) * 0.5f;

        for(int i = 0; i < m_MaxPage; i++) {
            m_PageButtons[i] = NGUITools.AddChild(m_PageButtonRoot, m_PrefabPageButton);
            m_PageButtons[i].transform.localPosition = new Vector3(setLeft + (i * m_PageBtnWidth), 0f, 0f);
            m_PageButtons[i].SetActive(true);
            m_PageButtons[i].GetComponent<UIItem_TotalBattle_PageButton>().Index = (i + 1);
        }
    }

    void OnClick_Left() {
        // 다른 곳에서 클릭한 것으로부터 0.4초 사이에 일어나는 버튼 입력을 무시한다.
        if(!UITouchBlocker.TryLock(0.4f)) return;

        // Page p has array index p-1, so the previous page is m_CurPage-2 and the next page (in
        // OnClick_Right) is m_CurPage.
        if(m_CurPage <= 1) return;

        SetCheckFromArrayIndex(m_CurPage - 2);
    }

    void OnClick_Right() {
        // 다른 곳에서 클릭한 것으로부터 0.4초 사이에 일어나는 버튼 입력을 무시한다.
        if(!UITouchBlocker.TryLock(0.4f)) return;

        if(m_CurPage >= m_MaxPage) return;

        SetCheckFromArrayIndex(m_CurPage);
    }

    public void OnCheck_PageButton(int pageIndex) {
        StartCoroutine(Coroutine_PageSetup(pageIndex));
    }

    void SetArrowButton() {
        m_Button_ArrowLeft.SetActive(m_CurPage > 1);
        m_Button_ArrowRight.SetActive(m_CurPage < m_MaxPage);
    }

    void SetCheckFromArrayIndex(int arrayIndex) {
        // An out-of-range index is ignored. Only checking is done here; the button's OnCheck
        // handles the rest.
        if(arrayIndex < 0 || arrayIndex >= m_PageButtons.Length) return;

        var checkBox = m_PageButtons[arrayIndex].GetComponent<UICheckbox>();
        if(checkBox) {
            checkBox.isChecked = true;
        }
    }

    IEnumerator Coroutine_PageSetup(int pageIndex) {
        m_Blocker.SetActive(true);

        if (!m_bFirstShow) {
            // Moving to a higher page slides the map left; any other move slides it right.
            if (m_CurPage < pageIndex) {
                m_TotalBattleMap.HideNow(true);
            }
            else {
                m_TotalBattleMap.HideNow(false);
            }            
        }

        // The screen fades to black before m_CurPage and the stage nodes change, and the blocker
        // stops input for the whole swap.
        yield return StartCoroutine(FadeIn());

        m_CurPage = pageIndex;

        UpdatePage();
        SetArrowButton();
        yield return StartCoroutine(FadeOut());
        m_Blocker.SetActive(false);

        // This is cleared last, which releases the wait in Coroutine_Initialize.
        m_bFirstShow = false;
    }

    void UpdatePage() {
        var pageRecord = GameKernel.GameDatabase.FindRecord("Table_TotalBattle", m_CurPage) as Record_TotalBattle;
        if(pageRecord == null) {
            Debug.LogError("[Error] Invalid Table (Table_TotalBattle : Index = " + m_CurPage + ")");
            return;
        }

        // The stage nodes are filled in order. If the page has fewer stages than nodes, the extra
        // nodes keep the previous page's data. The loop stops at the first entry that is not a
        // TotalBattle_StageInfo.
        var stageInfoEnumerator = pageRecord.stageInfo.GetEnumerator();
        for(int i = 0; i < m_StageList.Length; i ++) {
            if(stageInfoEnumerator.MoveNext() == false) break;
            var stageInfo = stageInfoEnumerator.Current as TotalBattle_StageInfo;
            if(stageInfo == null) break;
            m_StageList[i].StageInfo = stageInfo;
        }
    }

    IEnumerator FadeIn() {
        // The fades drive the shared black sprite's alpha, from 0 to 1 over 0.2 seconds for FadeIn
        // and from 1 to 0 over 0.3 seconds for FadeOut.
        if (m_bFirstShow) yield break;
        foreach (var factor in Loops.LinearFactor(0.2f)) {
            SceneState_SelectChar.instance.blackSprite.alpha = factor;
            yield return new WaitForEndOfFrame();
        }
	}

	IEnumerator FadeOut() {
        if (m_bFirstShow) yield break;
        foreach (var factor in Loops.LinearFactor(0.3f)) {
            SceneState_SelectChar.instance.blackSprite.alpha = 1f - factor;
            yield return new WaitForEndOfFrame();
        }
	}
}
