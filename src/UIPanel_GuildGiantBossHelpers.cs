/*
 * Lists the guild giant boss helper records held by GuildManager in a draggable scroll list. Each
 * show clears the list and rebuilds it with one item per record, which UpdateItem fills. Its
 * buttons send a request covering all helper records or close the panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/GuildGiantBoss/Panel_GuildGiantBossHelpers", "Anchor_Center")]
public class UIPanel_GuildGiantBossHelpers : MonoBehaviour {

    #region controls
   
    public GameObject Grid;
    public GameObject DragPanel;
    #endregion

    private void Awake()
    {
        PanelRoot.Register<UIPanel_GuildGiantBossHelpers>(this);
        UndoRoot.StackPanel<UIPanel_GuildGiantBossHelpers>(this);
        // The list is cleared and rebuilt from the show-begin callback.
        GetComponent<ShowHidePanel>().onCoroutineShowBegin = Coroutine_ReFreshList;
    }

    private void OnDestroy()
    {
        Grid = null;
        DragPanel = null;
    }

    public IEnumerator Coroutine_ReFreshList()
    {
        yield return StartCoroutine(Coroutine_DeleteAllList());
        yield return StartCoroutine(Coroutine_AddList());
    }

    
    private void UpdateItem(UIListItem item, int index)
    {
        UIItem_GuildGiantBossHelper uIItem_GuildGiantBossHelper = item.Target.GetComponent<UIItem_GuildGiantBossHelper>();
        if (uIItem_GuildGiantBossHelper != null)
        {
            // Indices at or past the current record count are skipped and leave the item as it is.
            if (GuildManager.instance.GuildGiantBossHelperRecords.Count <= index)
                return;

            uIItem_GuildGiantBossHelper.SettingDatas(GuildManager.instance.GuildGiantBossHelperRecords[index]);            
        }
    }

    private IEnumerator Coroutine_AddList()
    {
        // The owning UIPanel is found by searching upward from DragPanel, and its widgetsAreStatic
        // is turned off during the rebuild and restored afterwards.
        UIPanel panel = NGUITools.FindInParents<UIPanel>(DragPanel);
        bool bWidgetStatic = panel.widgetsAreStatic;
        panel.widgetsAreStatic = false;


        //갯수도 여기서!
        yield return StartCoroutine(DragPanel.GetComponent<UIDraggablePanel2>().Coroutine_Init(GuildManager.instance.GuildGiantBossHelperRecords.Count, UpdateItem, new WaitForEndOfFrame()));
        while (!DragPanel.GetComponent<UIDraggablePanel2>().InitComplete)
            yield return new WaitForEndOfFrame();

        
        Grid.GetComponent<UIGrid>().Reposition();
        DragPanel.GetComponent<UIDraggablePanel2>().ResetPosition();
        panel.Refresh();

        panel.widgetsAreStatic = bWidgetStatic;
    }

    private IEnumerator Coroutine_DeleteAllList()
    {
        DragPanel.GetComponent<UIDraggablePanel2>().RemoveAll();
        yield break;
    }

    #region Button Clicks
    /// <summary>
    /// Unlike OnClick_Exit, this click takes no touch lock.
    /// </summary>
    void OnClick_RewardAll()
    {
        StartCoroutine(Coroutine_RewardAll());
    }

    private IEnumerator Coroutine_RewardAll()
    {
        // The loading locker is held until the request covering all helper records completes.
        using (new UISyncLoadingLocker())
        {
            yield return StartCoroutine(GuildManager.instance.Coroutine_BOSS_HELPER_RECORD_D_ALL());
        }       
    }

    void OnClick_Exit()
    {
        if (!UITouchBlocker.TryLock())
            return;

        PanelRoot.Hide(this);
    }
    #endregion
}
