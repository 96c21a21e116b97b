/*
 * A stage node on the battle map. Setting StageInfo redraws the node unless the value is null. The
 * icon state comes from the player's rank points. A cleared stage shows a grey icon, or full
 * colour with an effect if it is the final stage. An uncleared stage that the player can enter
 * shows the icon with the effect. Any other stage hides the icon. The node also shows its stage
 * number and the top-ranked user's name, and a click stores the stage in the manager and opens the
 * stage detail panel.
 */
using UnityEngine;

public class UIItem_TotalBattleStage : MonoBehaviour {
    private TotalBattle_StageInfo m_StageInfo;
    public TotalBattle_StageInfo StageInfo { set {
            m_StageInfo = value;
            if(m_StageInfo != null) {
                UpdateInfo();
            }
        }
    }

    [SerializeField] UILabel m_Label_StageName = null;
    [SerializeField] UILabel m_Label_UserName = null;
    [SerializeField] GameObject m_UserInfo = null;
    [SerializeField] GameObject m_Sprite_Icon2 = null;
    [SerializeField] GameObject m_Fx = null;

    void OnDestroy() {
        m_StageInfo = null;
        m_Label_StageName = null;
        m_Label_UserName = null;
        m_UserInfo = null;
        m_Sprite_Icon2 = null;
        m_Fx = null;
    }

    void UpdateInfo() {
        // The icon, effect and colour are reset on every redraw because the same node is reused
        // for a different stage on each page.
        m_Sprite_Icon2.SetActive(false);
        m_Fx.SetActive(false);

        if(m_Sprite_Icon2.GetComponent<UISprite>() != null) {
            m_Sprite_Icon2.GetComponent<UISprite>().color = Color.white;
        }

        if (IsClearStage()) {       // 이전 스테이지 클리어 했는가
            var tableSet = GameKernel.GameDatabase.FindTable("Table_TotalBattle");
            // This treats each table record as five stages. For example, with 4 records stage 20
            // is the last, and clearing it shows the icon in full colour with the effect instead
            // of grey.
            if (tableSet.Values.Count * 5 == m_StageInfo.Index) {
                m_Sprite_Icon2.SetActive(true);
                m_Fx.SetActive(true);
            }
            else {
                m_Sprite_Icon2.SetActive(true);
                if(m_Sprite_Icon2.GetComponent<UISprite>() != null) {
                    m_Sprite_Icon2.GetComponent<UISprite>().color = Color.gray;
                }
            }
        }
        else if(IsNextStage()) {  // 다음 스테이지 클리어한적이 있는가
            m_Sprite_Icon2.SetActive(true);
            m_Fx.SetActive(true);
        }

        m_Label_StageName.text = m_StageInfo.Index.Value.ToString();

        // User info
        var top_info = TotalBattleManager.instance.FindStageTopRankUser(m_StageInfo.Index.Value);
        // A null top-ranker result returns early. A ranker with a score of zero or less is also
        // hidden, so the name appears only when someone has points.
        if(top_info == null) {
            m_UserInfo.SetActive(false);
            return;
        }
        else if(top_info.score <= 0) {
            m_UserInfo.SetActive(false);
        }
        else {
            m_UserInfo.SetActive(true);
            m_Label_UserName.text = top_info.nick_name;
        }
    }

    // 받은 점수가 있다면 스테이지를 클리어 한 것이다..
    bool IsClearStage() {
        int score = TotalBattleManager.instance.GetMyStageRankPoint(m_StageInfo.Index.Value);
        if(score > 0) {
            return true;
        }
        return false;
    }

    // 현재 스테이지 입장가능한건 이전 스테이지의 점수가 있는가로 판단한다.
    bool IsNextStage() {
        // Stage 1 is always open. For example, stage 7 opens once stage 6 has more than zero
        // points.
        if(m_StageInfo.Index.Value == 1) return true;
        int score = TotalBattleManager.instance.GetMyStageRankPoint(m_StageInfo.Index.Value - 1);
        if(score > 0) {
            return true;
        }
        return false;
    }

    void OnClick() {
        // 다른 곳에서 클릭한 것으로부터 0.4초 사이에 일어나는 버튼 입력을 무시한다.
        if(!UITouchBlocker.TryLock(0.4f)) return;

        TotalBattleManager.instance.SelectedStageInfo = m_StageInfo;
        PanelRoot.Show<UIPanel_TotalBattleStageDetail>().StageInfo = m_StageInfo;
    }
}
