/*
 * Shows the giant boss appearance panel, with a scrolling list of stages and yesterday's guild
 * attendance. Awake registers the panel, pushes its close handler onto the undo stack and starts a
 * refresh. The refresh loads the stage list from the level table, empties the draggable list, then
 * rebuilds it, while touch input is off and a loading panel is shown. The list creates rows on
 * demand and calls UpdateItem for each visible index.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/GuildGiantBoss/Panel_GuildGiantAppearInfo", "Anchor_Center")]
public class UIPanel_GuildGiantAppearInfo : MonoBehaviour
{
	public GameObject m_DragPanel;
	public UIGrid   m_Gird;
	public UILabel  m_Label_YesterdayAttend;
	
	private List<Stage_Info>	m_StageInfoList = new List<Stage_Info>();

	void    Awake()
	{
		PanelRoot.Register(this);
		UndoRoot.StackCommand(this, OnClick_Close);

		StartCoroutine(Coroutine_Init());
	}

	void    OnDestroy()
	{
		m_DragPanel = null;
		m_Gird = null;

		m_StageInfoList.Clear();
		m_StageInfoList = null;
	}

	IEnumerator     Coroutine_Init()
	{
		// Touch stays off until the whole refresh coroutine has finished.
		Player_Info.instance.useTouch(false);

		yield return StartCoroutine(Coroutine_ReFreshGiantBossAppearInfo());

		Player_Info.instance.useTouch(true);
	}

	IEnumerator		Coroutine_ReFreshGiantBossAppearInfo()
	{
		PanelRoot.Show<UIPanel_SyncLoading>();

		m_StageInfoList.Clear();

		Record_Level_Info recordLevelInfo = GameKernel.GameDatabase.FindRecord("Table_Level_Info", GuildManager.GUILD_GIANTBOSS_GROUP_NO) as Record_Level_Info;
		// Stages come from the level record for the giant boss group number; the list is cleared
		// first, so refreshing never duplicates entries.
		m_StageInfoList.AddRange(recordLevelInfo.StageList);

		// The label reads as "<localized label> : attended/maximum members".
		m_Label_YesterdayAttend.text = string.Format("{0} : {1}/{2}",
			LocaleString.Find("Lobby.Guild.YesterdayAttend"), 
			GuildManager.instance.MyGuildInfo.GetAttend_Yesterday(),
			GuildManager.instance.MyGuildInfo.member_CountMax);

		yield return StartCoroutine(Coroutine_DeleteAllGiantBossAppearInfoList());
		yield return StartCoroutine(Coroutine_AddGiantBossAppearInfoList());

		PanelRoot.Hide<UIPanel_SyncLoading>();
	}

	void UpdateItem(UIListItem item, int index)
	{
		// An index at or past the end of the list, for example 5 when there are 5 stages, leaves
		// the row untouched.
		if (index >= m_StageInfoList.Count)
			return;

		var stage = item.Target.GetComponent<UIItem_GuildGiantAppearInfo>();
		try
		{
			if (stage != null)
			{
				if (stage.stageInfo != null)
				{
					// A reused row reloads only when it holds a different stage Index, so
					// scrolling back onto the same stage starts no new load.
					if (stage.stageInfo.Index != m_StageInfoList[index].Index)
					{
						stage.stageInfo = m_StageInfoList[index];
						StartCoroutine(stage.UpdateItem());
					}
				}
				else
				{
					stage.stageInfo = m_StageInfoList[index];
					StartCoroutine(stage.UpdateItem());
				}
			}
		}
		catch (System.Exception ex)
		{
			// Errors while assigning a row are logged by message and do not stop the panel.
			Debug.Log(ex.Message);
		}
	}

	IEnumerator		Coroutine_AddGiantBossAppearInfoList()
	{
		var panel = NGUITools.FindInParents<UIPanel>(m_DragPanel);
		var widgetsAreStatic = panel.widgetsAreStatic;
		// Widgets are made non-static while rows are built so the panel updates them; the original
		// setting is restored after Refresh.
		panel.widgetsAreStatic = false;

		yield return StartCoroutine(m_DragPanel.GetComponent<UIDraggablePanel2>().
			Coroutine_Init(m_StageInfoList.Count, UpdateItem, new WaitForEndOfFrame()));

		// Polls once per frame until the draggable panel reports that it has finished setting up.
		while (!m_DragPanel.GetComponent<UIDraggablePanel2>().InitComplete)
		{
			yield return new WaitForEndOfFrame();
		}

		panel.Refresh();
		panel.widgetsAreStatic = widgetsAreStatic;
	}
	
	IEnumerator Coroutine_DeleteAllGiantBossAppearInfoList()
	{
		m_DragPanel.GetComponent<UIDraggablePanel2>().RemoveAll();
		// Removal happens at once; the yield only lets the refresh chain this step in order before
		// the rebuild.
		yield break;
	}

	void OnClick_Close()
	{
		PanelRoot.Hide(this);
	}
}
