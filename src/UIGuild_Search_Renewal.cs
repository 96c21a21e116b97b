/*
 * Runs the guild search tab: a popup list picks a mode, and typed names are looked up one guild at
 * a time. Awake maps popup labels to method names, and OnSelectionChange dispatches the chosen
 * method through SendMessage. The recommend mode fetches a list from GuildManager and fills a
 * scroll view, while the tower mode only logs. A search waits on GuildManager for one guild, then
 * either shows the empty-result comment or builds a one-row view, and both views clear
 * widgetsAreStatic while rebuilding.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class UIGuild_Search_Renewal : UIPanel_Guild_Info.GuildTabFunction
{    
    [SerializeField]
    private UIPopupList m_PopupList;
    /// <summary>
    /// Keys are the popup labels and values are the method names sent by OnSelectionChange, so
    /// renaming a handler means updating its string here.
    /// </summary>
    Dictionary<string, string> m_PopupListItems = new Dictionary<string, string>();

    [SerializeField]
    private GameObject m_RecommendGuildList;
    [SerializeField]
    private UIDraggablePanel2 m_DraggablePanel_Recommend;
    [SerializeField]
    private UIPanel m_Panel_Recommend;
    [SerializeField]
    private UIGrid m_Grid_Recommend;

    [SerializeField]
    private UIInput m_Input_GuildSearch;
    [SerializeField]
    private UIDraggablePanel2 m_DraggablePanel_Search;
    [SerializeField]
    private UIPanel m_Panel_Search;
    [SerializeField]
    private UIGrid m_Grid_Search;
	[SerializeField]
	private GameObject m_SearchComment;

    private void Awake()
    {
        // The popup items are rebuilt from the dictionary keys, so the popup shows exactly these
        // entries.
        m_PopupListItems.Clear();
        m_PopupListItems["추천길드"] = "OnPopupListItem_RecommendGuild";
        m_PopupListItems["협력의탑"] = "OnPopupListItem_GuildTower";
        
        m_PopupList.items.Clear();
        foreach (string name in m_PopupListItems.Keys)
        {
            m_PopupList.items.Add(name);
        }

        // The selection is set to the recommended-guild key so it matches a popup item;
        // OnSelectionChange ignores names that are not keys.
        m_PopupList.selection = "추천길드";
    }

    public override void Refresh()
    {
        // Each refresh clears the previous search results and shows the hint comment again.
        m_DraggablePanel_Search.RemoveAll();
		m_SearchComment.SetActive( true );
    }

    public override void SetActive(bool isActive)
    {
        gameObject.SetActive(isActive);
    }

    void OnSelectionChange(string itemName)
    {
        if (m_PopupListItems.ContainsKey(itemName) == false)
            return;

        // SendMessage calls the named method on the components of this GameObject.
        SendMessage(m_PopupListItems[itemName]);
    }

    void OnPopupListItem_RecommendGuild()
    {
        StartCoroutine(Coroutine_RefreshRecommendGuild());
    }

    IEnumerator Coroutine_RefreshRecommendGuild()
    {
        // widgetsAreStatic is saved and cleared so the rebuilt rows can move, then restored to its
        // saved value at the end.
        bool widgetsAreStatic = m_Panel_Recommend.widgetsAreStatic;
        m_Panel_Recommend.widgetsAreStatic = false;
        
        // Waits for the recommend request to finish before building rows from
        // RecommendGuildInfoList.
        yield return StartCoroutine(GuildManager.instance.Coroutine_Clan_Recommand_Search());

        m_RecommendGuildList.SetActive(true);
        m_DraggablePanel_Recommend.RemoveAll();
        // Init is given the guild count and the row filler. The loop below then waits frame by
        // frame until init reports completion, so that the layout calls run on the final rows.
        yield return StartCoroutine(m_DraggablePanel_Recommend.Coroutine_Init(GuildManager.instance.RecommendGuildInfoList.Count, UpdateItem_RecommendGuild, new WaitForEndOfFrame()));

        while (m_DraggablePanel_Recommend.InitComplete == false)
        {
            yield return new WaitForEndOfFrame();
        }

        m_Grid_Recommend.Reposition();
        m_DraggablePanel_Recommend.ResetPosition();
        m_Panel_Recommend.Refresh();

        m_Panel_Recommend.widgetsAreStatic = widgetsAreStatic;
    }

    void UpdateItem_RecommendGuild(UIListItem listItem, int index)
    {
        UIItem_GuildInfo_Recommend info = listItem.Target.GetComponent<UIItem_GuildInfo_Recommend>();
        // The row index is used directly as the index into RecommendGuildInfoList.
        info.RecommendGuildInfo = GuildManager.instance.RecommendGuildInfoList[index];
    }

    void OnPopupListItem_GuildTower()
    {
        Debug.Log("OnPopupListItem_GuildTower");
    }

    void OnBtnClick_Search()
    {
        // Empty input is ignored, and names longer than 9 characters show a warning without
        // searching.
        if (string.IsNullOrEmpty(m_Input_GuildSearch.text))
            return;

        if (m_Input_GuildSearch.text.Length > 9)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.Name.Wanning"), null);
            return;
        }

        StartCoroutine(Coroutine_Guild_Search(m_Input_GuildSearch.text));
        // The input is cleared right after the search starts; the coroutine already holds the
        // name.
        m_Input_GuildSearch.text = string.Empty;
    }

    IEnumerator Coroutine_Guild_Search(string guildName)
    {
        // The loading panel is hidden on both paths: after an empty result and after the scroll
        // view is built.
        PanelRoot.Show<UIPanel_SyncLoading>();

        yield return StartCoroutine( GuildManager.instance.Coroutine_Clan_Recommand_Search_One(guildName) );

        // A null result clears the old rows and shows the hint comment.
        if (GuildManager.instance.SearchRecommendGuildInfo == null)
        {
            PanelRoot.Hide<UIPanel_SyncLoading>();
            m_DraggablePanel_Search.RemoveAll();
            m_SearchComment.SetActive( true );
            yield break;
        }

        yield return StartCoroutine(Coroutine_RefreshGuildSearchScrollView());

        PanelRoot.Hide<UIPanel_SyncLoading>();
    }

    IEnumerator Coroutine_RefreshGuildSearchScrollView()
    {
        // The old rows are removed before the null check, so a missing result leaves the view
        // empty.
        m_DraggablePanel_Search.RemoveAll();
        if (GuildManager.instance.SearchRecommendGuildInfo == null)
            yield break;

		m_SearchComment.SetActive( false );

        bool widgetsAreStatic = m_Panel_Search.widgetsAreStatic;
        m_Panel_Search.widgetsAreStatic = false;

        // The view always gets exactly one row, because the search yields a single guild.
        yield return StartCoroutine(m_DraggablePanel_Search.Coroutine_Init(1, OnUpdateItem_GuildSearch, new WaitForEndOfFrame()));

        while (m_DraggablePanel_Search.InitComplete == false)
        {
            yield return new WaitForEndOfFrame();
        }

        m_Grid_Search.Reposition();
        m_DraggablePanel_Search.ResetPosition();
        m_Panel_Search.Refresh();

        m_Panel_Search.widgetsAreStatic = widgetsAreStatic;
    }

    void OnUpdateItem_GuildSearch(UIListItem listItem, int index)
    {
        UIItem_GuildInfo_Recommend_Big info = listItem.Target.GetComponent<UIItem_GuildInfo_Recommend_Big>();
        if (info == null)
            return;

        // The row keeps its previous data if the result has become null.
        if(GuildManager.instance.SearchRecommendGuildInfo != null)
            info.RecommendGuildInfo = GuildManager.instance.SearchRecommendGuildInfo;
    }
}
