/*
 * A numbered page tab. Setting Index renames the object and its label. OnCheck turns the check
 * mark on or off. Only when the tab is checked does it ask the map panel to switch to its page.
 */
using UnityEngine;

public class UIItem_TotalBattle_PageButton : MonoBehaviour {
    [SerializeField] int m_Index;
    public int Index {
        get { return m_Index; }
        set { m_Index = value; UpdateInfo(); }
    }
    [SerializeField] GameObject m_CheckMark = null;
    [SerializeField] UILabel m_LabelPage = null;
    [SerializeField] UIPanel_TotalBattle m_Panel_TotalBattle = null;

    void OnDestroy() {
        m_CheckMark = null;
        m_LabelPage = null;
        m_Panel_TotalBattle = null;
    }

    void UpdateInfo() {
        gameObject.name = m_Index.ToString();
        m_LabelPage.text = m_Index.ToString();
    }

    void OnCheck(bool isCheck) {
        if(isCheck == false) {
            m_CheckMark.SetActive(false);
            return;
        }

        m_CheckMark.SetActive(true);
        if(m_Panel_TotalBattle != null) {
            // m_Index is 1-based and is passed on as the panel's page number.
            m_Panel_TotalBattle.OnCheck_PageButton(m_Index);
        }

    }
}
