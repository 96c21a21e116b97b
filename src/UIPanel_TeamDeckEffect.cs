/*
 * Lists every Record_TeamDeckEffect_Info from the Table_TeamDeckEffect_Info table in a scrolling
 * list. Awake hooks onStart to the ShowHidePanel show-finished event, so the list is rebuilt only
 * after the panel has finished showing. The rebuild hides the frame, collects the records and
 * removes the old items. It then initialises UIDraggablePanel2 with the record count and
 * UpdateItemTeamDeckEffectList as the fill callback, repositions the grid and shows the frame
 * again. RefreshTeamDeckEffectList tells each active grid item to refresh its activation state
 * without rebuilding the list.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[UIPanelPrefabAttribute("Prefabs/UI/TeamSetting/Panel_TeamDeckEffect", "Anchor_Center")]
public class UIPanel_TeamDeckEffect : MonoBehaviour
{
    public GameObject DragPanel;
    public GameObject Grid;
    public GameObject Panel_Frame;

    /// <summary>
    /// Records in table iteration order; entry i feeds list item i through the fill callback.
    /// </summary>
    List<Record_TeamDeckEffect_Info> m_TeamDeckEffectList = new List<Record_TeamDeckEffect_Info>();
    // ------------------------------------------------------------------------------
    #region - Unity Function -
    void Awake()
    {
        PanelRoot.Register<UIPanel_TeamDeckEffect>(this);
        GetComponent<ShowHidePanel>().onShowFinished = onStart;
        UndoRoot.StackCommand(this, delegate()
        {
            onExit();
        }, false);
    }
    void OnDestroy()
    {
        DragPanel = null;
        Grid = null;
        Panel_Frame = null;

        m_TeamDeckEffectList = null;
    }
    #endregion
    // ------------------------------------------------------------------------------
    #region - Start & Enit -
    void onStart()
    {
        StartCoroutine(Coroutine_TeamDeckEffectList());
    }

    void onExit()
    {
        PanelRoot.Hide(this);
    }
    #endregion
    // ------------------------------------------------------------------------------
    #region - T_HelpList -
    IEnumerator Coroutine_TeamDeckEffectList()
    {
        Panel_Frame.SetActive(false);

        m_TeamDeckEffectList.Clear();

        Record_TeamDeckEffect_Info recordTeamDeckEffectInfo = null;

        GameKernel.TableBase table = GameKernel.GameDatabase.FindTable("Table_TeamDeckEffect_Info");
        foreach (GameKernel.IRecord record in table.Values)
        {
            // Records of any other type are skipped.
            recordTeamDeckEffectInfo = record as Record_TeamDeckEffect_Info;
            if (null != recordTeamDeckEffectInfo)
            {
                m_TeamDeckEffectList.Add(recordTeamDeckEffectInfo);
            }
        }
        yield return StartCoroutine(Coroutine_DeleteAllTeamDeckEffectList());

        yield return StartCoroutine(Coroutine_AddTeamDeckEffectList());

        Panel_Frame.SetActive(true);

        yield break;
    }

    /// <summary>
    /// Fill callback for the draggable list; indices past the end of the record list are ignored.
    /// An item is rebound only when it has no record yet or holds one with a different Index, so
    /// repeated calls for the same slot skip UpdateInfo.
    /// </summary>
    void UpdateItemTeamDeckEffectList(UIListItem item, int index)
    {
        if (index >= m_TeamDeckEffectList.Count)
            return;

        UIItem_TeamDeckEffect itemScript = item.Target.GetComponent<UIItem_TeamDeckEffect>();
        if (null != itemScript)
        {
            if (itemScript.TeamDeckEffectInfo == null)
            {
                itemScript.TeamDeckEffectInfo = m_TeamDeckEffectList[index];
                itemScript.UpdateInfo();
            }
            else if (itemScript.TeamDeckEffectInfo.Index != m_TeamDeckEffectList[index].Index)
            {
                itemScript.TeamDeckEffectInfo = m_TeamDeckEffectList[index];
                itemScript.UpdateInfo();
            }
        }
    }

    IEnumerator Coroutine_AddTeamDeckEffectList()
    {
        UIPanel panel = NGUITools.FindInParents<UIPanel>(DragPanel);

        // widgetsAreStatic is switched off while the items are created and positioned, then
        // restored after Refresh, so the panel takes in the new widgets.
        bool old = panel.widgetsAreStatic;
        panel.widgetsAreStatic = false;
        yield return StartCoroutine(DragPanel.GetComponent<UIDraggablePanel2>().Coroutine_Init(m_TeamDeckEffectList.Count, UpdateItemTeamDeckEffectList, new WaitForEndOfFrame()));
        // Waits frame by frame until the draggable panel reports InitComplete before repositioning
        // the grid.
        while (!DragPanel.GetComponent<UIDraggablePanel2>().InitComplete)
        {
            yield return new WaitForEndOfFrame();
        }
        Grid.GetComponent<UIGrid>().Reposition();

        panel.Refresh();
        panel.widgetsAreStatic = old;

        yield break;
    }

    IEnumerator Coroutine_DeleteAllTeamDeckEffectList()
    {
        DragPanel.GetComponent<UIDraggablePanel2>().RemoveAll();

        yield break;
    }

    public void RefreshTeamDeckEffectList()
    {
        // Walks the grid's direct children, skipping inactive ones and any without
        // UIItem_TeamDeckEffect.
        int count = Grid.transform.childCount;
        if (count <= 0)
        {
            return;
        }

        for (int i = 0; i < count; ++i)
        {
            Transform target = Grid.transform.GetChild(i);
            if (target == null)
                continue;

            GameObject obj = target.gameObject;
            if (obj == null)
                continue;

            if (obj.activeSelf == false)
                continue;

            UIItem_TeamDeckEffect itemDeckEffect = obj.GetComponent<UIItem_TeamDeckEffect>();
            if (null != itemDeckEffect)
            {
                itemDeckEffect.RefeshActivateTeamDeckInfo();
            }
        }
    }
    #endregion
    // ------------------------------------------------------------------------------
    #region - Push Button -
    void OnClick_Button_Close()
    {
        PanelRoot.Hide(this);
    }
    #endregion
}
