/*
 * Shows guild members' board messages and lets the player post one. Coroutine_RefreshGuildUser
 * copies GuildManager's member list and sorts it with GuildInfoComparer_Time_ASC. It keeps members
 * with a non-empty message, rebuilds the UIDraggablePanel2 list, and scrolls when there are more
 * than four rows. OnSubmit filters the text, updates the player's own entry locally, sends it to
 * the server and then runs the same refresh.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Guild/Panel_Guild_UserBoard", "Anchor_Center")]
public class UIPanel_Guild_UserBoard : MonoBehaviour
{
	public UIInput input_Message;

	public GameObject DragPanel;

	public UIGrid Grid;

	/// <summary>
	/// Members that have a message, in sorted order; UpdateItem reads rows from it by index.
	/// </summary>
	private List<GuildUserinfo> m_GuildUserinfoList = new List<GuildUserinfo>();

	/// <summary>
	/// Sorted copy of all members, before the empty-message filter.
	/// </summary>
	private List<GuildUserinfo> m_GuildUserSortinfoList = new List<GuildUserinfo>();

	private void Awake()
	{
		PanelRoot.Register<UIPanel_Guild_UserBoard>(this);
		UndoRoot.StackCommand(this, new UndoRoot.UndoCommand(OnClick_Button_Close));
	}

	private void Start()
	{
		StartCoroutine(Coroutine_RefreshGuildUser());
	}

	private void OnDestroy()
	{
		input_Message = null;
		DragPanel = null;
		Grid = null;
		m_GuildUserinfoList = null;
		m_GuildUserSortinfoList = null;
	}

	private void OnClick_Button_Close()
	{
		PanelRoot.Hide(this);
	}

	private IEnumerator Coroutine_RefreshGuildUser()
	{
		m_GuildUserinfoList.Clear();
		m_GuildUserSortinfoList.Clear();
		foreach (GuildUserinfo guildUserinfo in GuildManager.instance.GuildUserinfoList)
		{
			m_GuildUserSortinfoList.Add(guildUserinfo);
		}
		m_GuildUserSortinfoList.Sort(new GuildInfoComparer_Time_ASC());
		{
			foreach (GuildUserinfo item in m_GuildUserSortinfoList)
			{
				if (!string.IsNullOrEmpty(item.message))
				{
					m_GuildUserinfoList.Add(item);
				}
			}
			yield return StartCoroutine(Coroutine_DeleteAllGuildUserList());
			yield return StartCoroutine(Coroutine_AddGuildUserList());
			int pageMaxRow = 4;
			if (pageMaxRow < m_GuildUserinfoList.Count)
			{
				yield return StartCoroutine(Coroutine_ScrollToEnd());
			}
			yield break;
		}
	}

	public IEnumerator Coroutine_ScrollToEnd()
	{
		// clipRange y is the clip centre and w its height, so areaY is the clip's bottom edge. The
		// panel moves by that edge minus the content's lowest point minus one cell height: centre
		// 0, height 400, bounds min -500 and cell 100 give a move of +200 on y.
		UIDraggablePanel drag = DragPanel.GetComponent<UIDraggablePanel>();
		Vector4 clipRange = drag.panel.clipRange;
		float y = clipRange.y;
		Vector4 clipRange2 = drag.panel.clipRange;
		float areaY = y - clipRange2.w * 0.5f;
		float min = drag.bounds.min.y;
		float cellHeight = Grid.GetComponent<UIGrid>().cellHeight;
		drag.MoveRelative(new Vector3(0f, areaY - min - cellHeight, 0f));
		yield break;
	}

	/// <summary>
	/// Row callback for UIDraggablePanel2; an index past the filtered list, or a row without the
	/// item component, is left unchanged.
	/// </summary>
	private void UpdateItem(UIListItem item, int index)
	{
		UIItem_GuildInfo_UserBoard component = item.Target.GetComponent<UIItem_GuildInfo_UserBoard>();
		if (null != component && index < m_GuildUserinfoList.Count)
		{
			component.GuildUserinfo = m_GuildUserinfoList[index];
		}
	}

	private IEnumerator Coroutine_AddGuildUserList()
	{
		UIPanel panel_Guild_List = NGUITools.FindInParents<UIPanel>(DragPanel);
		bool widgetAreStaticBug = panel_Guild_List.widgetsAreStatic;
		panel_Guild_List.widgetsAreStatic = false;
		// Init gets the row count and UpdateItem; the loop then waits frame by frame until
		// InitComplete before repositioning, so the layout uses the finished rows.
		yield return StartCoroutine(DragPanel.GetComponent<UIDraggablePanel2>().Coroutine_Init(m_GuildUserinfoList.Count, UpdateItem, new WaitForEndOfFrame()));
		while (!DragPanel.GetComponent<UIDraggablePanel2>().InitComplete)
		{
			yield return new WaitForEndOfFrame();
		}
		Grid.GetComponent<UIGrid>().Reposition();
		DragPanel.GetComponent<UIDraggablePanel2>().ResetPosition();
		panel_Guild_List.Refresh();
		panel_Guild_List.widgetsAreStatic = widgetAreStaticBug;
	}

	private IEnumerator Coroutine_DeleteAllGuildUserList()
	{
		DragPanel.GetComponent<UIDraggablePanel2>().RemoveAll();
		yield break;
	}

	public void OnSubmit()
	{
		string text = input_Message.text;
		// Blocked words are replaced with '*' before the text is stored locally or sent.
		string text2 = SlangFilter.instance.ReplaceFiltered(text, '*');
		// The player's own entry gets the new message and the current time first, so the refresh
		// after the server call shows them.
		foreach (GuildUserinfo guildUserinfo in GuildManager.instance.GuildUserinfoList)
		{
			if (guildUserinfo.user_no.Equals(Player_Info.instance.User_no))
			{
				guildUserinfo.message = text2;
				guildUserinfo.last_message_time = DateTime.Now;
				break;
			}
		}
		input_Message.text = string.Empty;
		base.StartCoroutine(Coroutine_Submit(text2));
	}

	private IEnumerator Coroutine_Submit(string i_Msg)
	{
		yield return StartCoroutine(GuildManager.instance.Coroutine_MESSAGE_UPDATE(i_Msg));
		yield return StartCoroutine(Coroutine_RefreshGuildUser());
	}
}
