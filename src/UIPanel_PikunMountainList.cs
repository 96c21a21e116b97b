/*
 * Lists the stages of one level record in a recycled drag panel each time the panel finishes
 * showing. The refresh copies the record's StageList into m_PikunMountainList, clears the drag
 * panel and rebuilds it with that count. The row callback then hands each row its Stage_Info.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[UIPanelPrefab( "Prefabs/UI/PikunMountain/Panel_PikunMountainList", RootScript.Anchor_Center )]
public class UIPanel_PikunMountainList : MonoBehaviour 
{
    public GameObject DragPanel;
    public GameObject Grid;
    public UILabel Label_Notice;

    List<Stage_Info> m_PikunMountainList = new List<Stage_Info>();

    void Awake()
    {
        PanelRoot.Register<UIPanel_PikunMountainList>( this );

        GetComponent<ShowHidePanel>().onShowFinished = startPikunMountainList;
    }

    void OnDestroy()
    {
        DragPanel = null;
        Grid = null;
        Label_Notice = null;
        m_PikunMountainList = null;
    }

    void startPikunMountainList()
    {
        StartCoroutine( Coroutine_ReFreshPikunMountainList() );
    }

    IEnumerator Coroutine_ReFreshPikunMountainList()
    {
        // The cached list is cleared before the lookup, so if record 106 of Table_Level_Info is
        // missing, the coroutine ends with an empty list while the rows already in the drag panel
        // stay.
        m_PikunMountainList.Clear();

        Record_Level_Info pikunMountainInfo = GameKernel.GameDatabase.FindRecord("Table_Level_Info", 106) as Record_Level_Info;
        if (pikunMountainInfo == null)
            yield break;

        foreach (Stage_Info stage in pikunMountainInfo.StageList)
        {
            m_PikunMountainList.Add(stage);
        }

        yield return StartCoroutine( Coroutine_DeleteAllPikunMountainList() );
        yield return StartCoroutine(Coroutine_AddPikunMountainList());
    }

    /// <summary>
    /// Each call with an index inside the list reassigns StageInfo and calls UpdateInfo, even if
    /// the row already shows that stage; larger indices are ignored.
    /// </summary>
    void UpdateItemPikunMountainList( UIListItem item, int index )
    {
        if (index >= m_PikunMountainList.Count)
            return;

        UIItem_PikunMountain itemInfo = item.Target.GetComponent<UIItem_PikunMountain>();
        if ( null != itemInfo )
        {
            itemInfo.StageInfo = m_PikunMountainList[index];
            itemInfo.UpdateInfo();
        }
    }

    IEnumerator Coroutine_AddPikunMountainList()
    {
        // widgetsAreStatic on the enclosing UIPanel is turned off while rows are built and
        // repositioned, then restored to its earlier value.
        UIPanel panel = NGUITools.FindInParents<UIPanel>( DragPanel );
        bool widgetsAreStatic = panel.widgetsAreStatic;
        panel.widgetsAreStatic = false;

        yield return StartCoroutine( DragPanel.GetComponent<UIDraggablePanel2>().Coroutine_Init( m_PikunMountainList.Count, UpdateItemPikunMountainList, new WaitForEndOfFrame() ) );
        while ( DragPanel.GetComponent<UIDraggablePanel2>().InitComplete == false )
        {
            yield return new WaitForEndOfFrame();
        }

        Grid.GetComponent<UIGrid>().Reposition();
        DragPanel.GetComponent<UIDraggablePanel2>().ResetPosition();

        panel.Refresh();
        panel.widgetsAreStatic = widgetsAreStatic;
    }

    IEnumerator Coroutine_DeleteAllPikunMountainList()
    {
        DragPanel.GetComponent<UIDraggablePanel2>().RemoveAll();
        yield break;
    }
}
