/*
 * Drives a quest panel with five tabbed lists (daily, normal, special, illust and guild), each a
 * root object holding an NGUI grid inside a draggable panel. OnEnable selects the daily tab. Tab
 * handlers call showTab, which activates one tab root and calls Refresh. Refresh's coroutine
 * rebuilds the grid of every active tab from QuestManager's dictionaries through updateQuest,
 * which reconciles existing UIQuestInfo rows with the quest data and names them so the grid's name
 * sort groups them. Separately, Update recounts claimable quests twice a second and drives the
 * badge icon and count label of each tab.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Quest/Panel_Quest", "Anchor_Center")]
public class UIPanel_Quest : MonoBehaviour
{
	/// <summary>
	/// showTab activates one tab root per value; None activates no root.
	/// </summary>
	private enum TabType
	{
		None = 0,
		Daily,
		Normal,
		Special,
		Illust,
		Guild
	}

	public GameObject DragPanelQuest;
	public GameObject Grid;
	public GameObject DragPanelSpecialQuest;
	public GameObject GridSpecial;
	public GameObject DragPanelDailyQuest;
	public GameObject GridDaily;
	public GameObject DragPanelIllustQuest;
	public GameObject GridIllust;
	public GameObject DragPanelGuildQuest;
	public GameObject GridGuild;

	public GameObject QuestInfoPrefab;

	public UICheckbox Button_SpecialQuest;
	public UICheckbox Button_NormalQuest;
	public UICheckbox Button_DailyQuest;
	public UICheckbox Button_IllustQuest;
	public UICheckbox Button_GuildQuest;

	public GameObject Special;
	public GameObject Normal;
	public GameObject Daily;
	public GameObject Illust;
	public GameObject Guild;

	public GameObject NomalQuestIcon;
	public UILabel label_NomalCount;

	public GameObject DailyQuestIcon;
	public UILabel label_DailyCount;

	public GameObject IllustQuestIcon;
	public UILabel label_IllustCount;

	public GameObject GuildQuestIcon;
	public UILabel label_GuildCount;

	/// <summary>
	/// Seconds accumulated since the last badge recount; Update resets it to zero once it reaches
	/// activeTime.
	/// </summary>
	private float delaTime = 0f;
	/// <summary>
	/// Badge recount interval in seconds, so the counts below run about twice per second instead of
	/// every frame.
	/// </summary>
	private float activeTime = 0.5f;

	private void Awake ()
	{
		PanelRoot.Register (this);
		UndoRoot.StackCommand (this, OnClick_Button_Close);
	}

	private void Update ()
	{
		delaTime += Time.deltaTime;
		// Example: at 60 fps about 30 frames pass before delaTime reaches 0.5 and the counting
		// runs.
		if (delaTime < activeTime) {
			return;
		}

		delaTime = 0f;

		{
			// The normal, daily and guild badges count entries whose IsEnableReward is set; a
			// count of zero hides the icon and clears its label.
			int count = 0;
			foreach (var questInfo in QuestManager.instance.QuestList) {
				if (questInfo.Value.IsEnableReward) {
					count ++;
				}
			}
			if (0 < count) {
				NomalQuestIcon.SetActive (true);
				label_NomalCount.text = count.ToString ();
			} else {
				label_NomalCount.text = string.Empty;
				NomalQuestIcon.SetActive (false);
			}
		}

		{
			int count = 0;
			foreach (var questInfo in QuestManager.instance.DailyQuestList) {
				if (questInfo.Value.IsEnableReward) {
					count ++;
				}
			}
			if (0 < count) {
				DailyQuestIcon.SetActive (true);
				label_DailyCount.text = count.ToString ();
			} else {
				label_DailyCount.text = string.Empty;
				DailyQuestIcon.SetActive (false);
			}
		}

		{
			// Illust quests are counted by ownership instead of IsEnableReward: a quest counts
			// only when the player owns the hero illust for every task target.
			int count = 0;
			foreach (var questInfo in QuestManager.instance.IllustQuestList) {
				// The quest is looked up again by key, and keys that FindQuestInfo cannot resolve
				// are skipped.
				QuestInfo qInfo = QuestManager.instance.FindQuestInfo (questInfo.Key);
				if (qInfo == null) {
					continue;
				}

				// isSucceeded starts false, so a quest with no tasks never counts; the first
				// unowned target breaks out with false.
				bool isSucceeded = false;
				foreach (QuestTask task in qInfo.TaskList) {
					if (Player_Info.instance.OwnHeroIllustCheck (task.Target)) {
						isSucceeded = true;
					} else {
						isSucceeded = false;
						break;
					}
				}

				if (isSucceeded) {
					count ++;
				}
			}
			if (0 < count) {
				IllustQuestIcon.SetActive (true);
				label_IllustCount.text = count.ToString ();
			} else {
				label_IllustCount.text = string.Empty;
				IllustQuestIcon.SetActive (false);
			}
		}

		{
			int count = 0;
			foreach (var questInfo in QuestManager.instance.GuildQuestList) {
				if (questInfo.Value.IsEnableReward) {
					count ++;
				}
			}
			if (0 < count) {
				GuildQuestIcon.SetActive (true);
				label_GuildCount.text = count.ToString ();
			} else {
				label_GuildCount.text = string.Empty;
				GuildQuestIcon.SetActive (false);
			}
		}
	}

	private void OnDestroy ()
	{
		DragPanelQuest				= null;
		Grid						= null;
		DragPanelSpecialQuest		= null;
		GridSpecial					= null;
		DragPanelDailyQuest			= null;
		GridDaily					= null;
		DragPanelIllustQuest		= null;
		GridIllust					= null;
		DragPanelGuildQuest			= null;
		GridGuild					= null;

		QuestInfoPrefab				= null;

		Button_SpecialQuest			= null;
		Button_NormalQuest			= null;
		Button_DailyQuest			= null;
		Button_IllustQuest			= null;
		Button_GuildQuest			= null;
		Special						= null;
		Normal						= null;
		Daily						= null;
		Illust						= null;
		Guild						= null;
		NomalQuestIcon				= null;
		label_NomalCount			= null;
		DailyQuestIcon				= null;
		label_DailyCount			= null;
		IllustQuestIcon				= null;
		label_IllustCount			= null;
		GuildQuestIcon				= null;
		label_GuildCount			= null;
	}

	/// <summary>
	/// Reconciles grid rows with currentQuests in three passes: remove or rename existing rows,
	/// refresh or create rows for visible quests, then add one row per completed quest. Row names
	/// serve as sort keys: a prefix A, B or C and a six-digit index, so A rows come first, then B,
	/// then C.
	/// </summary>
	private void updateQuest (UIGrid grid, UIDraggablePanel dragPanel, Dictionary<int, QuestInfo> currentQuests, Dictionary<int, QuestInfo> completedQuests)
	{
		Dictionary<int, UIQuestInfo> findQuestUI = new Dictionary<int, UIQuestInfo>();
		// Indexes current rows by questIndex; two rows with the same questIndex make
		// Dictionary.Add throw, so the grid must hold at most one row per quest.
		for (int i = 0; i < grid.transform.childCount; ++ i) {
			UIQuestInfo target = grid.transform.GetChild (i).GetComponent <UIQuestInfo>();
			if (target == null) {
				continue;
			}
			findQuestUI.Add (target.questIndex, target);
		}

		foreach (var existQuestUI in findQuestUI) {
			QuestInfo findQuestInfo;
			// Rows are removed when their quest is no longer in currentQuests, is not visible, or
			// is hidden.
			if (!currentQuests.TryGetValue (existQuestUI.Key, out findQuestInfo)) {
				// The row is detached before Destroy because Unity defers destruction to the end
				// of the frame, and Reposition below would otherwise still lay out the dying row.
				existQuestUI.Value.transform.parent = null;
				GameObject.Destroy (existQuestUI.Value.gameObject);
				continue;
			}

			if (findQuestInfo.IsVisible == false) {
				existQuestUI.Value.transform.parent = null;
				GameObject.Destroy (existQuestUI.Value.gameObject);
				continue;
			}

			// 히든 퀘스트 체크.
			if(findQuestInfo.Hidden) {
				existQuestUI.Value.transform.parent = null;
				GameObject.Destroy( existQuestUI.Value.gameObject );
				continue;
			}

			// Example: a claimable quest with Index 42 is renamed QuestInfo_A_000042.
			if (findQuestInfo.IsEnableReward) {
				existQuestUI.Value.gameObject.name = string.Format("QuestInfo_A_{0:D6}", findQuestInfo.Index);
			} else {
				// When the reward is not claimable, a first task of daily or guild completion type
				// still gets an A name with 2000 subtracted, so Index 2005 becomes
				// QuestInfo_A_000005; other quests get B. A null or empty TaskList leaves the name
				// unchanged.
				int tempIdx = findQuestInfo.Index;
				if(findQuestInfo.TaskList != null && 0 < findQuestInfo.TaskList.Length) {
					if(findQuestInfo.TaskList[0].Type == Quest_Task.eType.dailyQuestComplete
						|| findQuestInfo.TaskList[0].Type == Quest_Task.eType.guild_QuestComplete) {
						tempIdx -= 2000;
						existQuestUI.Value.gameObject.name = string.Format("QuestInfo_A_{0:D6}", tempIdx);
					}
					else {
						existQuestUI.Value.gameObject.name = string.Format("QuestInfo_B_{0:D6}", tempIdx);
					}
				}
			}

			// For illust quests this replaces the name chosen above: A only when every task
			// target's illust is owned, and B otherwise, including for an empty task list.
			if (findQuestInfo.Type == Record_Quest_Info.eType.illust) {
				bool isSucceeded = false;
				foreach (QuestTask task in findQuestInfo.TaskList) {
					if (Player_Info.instance.OwnHeroIllustCheck (task.Target)) {
						isSucceeded = true;
					} else {
						isSucceeded = false;
						break;
					}
				}

				if (isSucceeded) {
					existQuestUI.Value.gameObject.name = string.Format("QuestInfo_A_{0:D6}", findQuestInfo.Index);
				} else {
					existQuestUI.Value.gameObject.name = string.Format("QuestInfo_B_{0:D6}", findQuestInfo.Index);
				}
			}
		}

		// Existing rows are refreshed in place; rows are created only for visible, non-hidden
		// quests that have no row yet.
		foreach (var newQuest in currentQuests) {
			if (newQuest.Value.IsVisible == false) {
				continue;
			}

			UIQuestInfo findQuestInfo;
			if (findQuestUI.ContainsKey (newQuest.Value.Index)) {
				if (findQuestUI.TryGetValue (newQuest.Value.Index, out findQuestInfo)) {
					findQuestInfo.Refresh_Info ();
				}
			} else {
				// 히든 퀘스트 체크.
				if(newQuest.Value.Hidden) {
					continue;
				}

				GameObject obj = NGUITools.AddChild(grid.gameObject, QuestInfoPrefab);
				UIQuestInfo questInfo = obj.GetComponent<UIQuestInfo>();
				questInfo.questIndex = newQuest.Value.Index;
				if (newQuest.Value.IsEnableReward) {
					obj.name = string.Format("QuestInfo_A_{0:D6}", newQuest.Value.Index);
				} else {
					// Here only a guild_QuestComplete first task gets the shifted A name, and an
					// empty TaskList leads to a B name.
					if(0 < newQuest.Value.TaskList.Length && newQuest.Value.TaskList[0].Type == Quest_Task.eType.guild_QuestComplete) {
						obj.name = string.Format("QuestInfo_A_{0:D6}", newQuest.Value.Index - 2000);
					}
					else {
						obj.name = string.Format("QuestInfo_B_{0:D6}", newQuest.Value.Index);
					}
				}

				if (newQuest.Value.Type == Record_Quest_Info.eType.illust) {
					bool isSucceeded = false;
					foreach (QuestTask task in newQuest.Value.TaskList) {
						if (Player_Info.instance.OwnHeroIllustCheck (task.Target)) {
							isSucceeded = true;
						} else {
							isSucceeded = false;
							break;
						}
					}
					if (isSucceeded) {
						obj.name = string.Format("QuestInfo_A_{0:D6}", newQuest.Value.Index);
					} else {
						obj.name = string.Format("QuestInfo_B_{0:D6}", newQuest.Value.Index);
					}
				}
			}
		}

		// Only the daily and guild tabs pass a completed list. Every call adds a fresh row per
		// completed quest, and the first pass of the next call removes these rows when their
		// questIndex is not a key of currentQuests. TaskList[0] is read without a check, so each
		// completed quest needs at least one task.
		if (completedQuests != null) {
			foreach (var completeQuest in completedQuests) {
				GameObject obj = NGUITools.AddChild(grid.gameObject, QuestInfoPrefab);
				UIQuestInfo questInfo = obj.GetComponent<UIQuestInfo>();
				questInfo.questIndex = completeQuest.Value.Index;
				if(completeQuest.Value.TaskList[0].Type == Quest_Task.eType.dailyQuestComplete
						|| completeQuest.Value.TaskList[0].Type == Quest_Task.eType.guild_QuestComplete) {
					// Completed quests whose first task is not daily or guild completion get C
					// names, so they sort after all A and B rows.
					obj.name = string.Format("QuestInfo_A_{0:D6}", completeQuest.Value.Index - 2000 );
				}
				else {
					obj.name = string.Format("QuestInfo_C_{0:D6}", completeQuest.Value.Index );
				}
			}
		}

		// With sorted set, NGUI's UIGrid orders children by name, which turns the A/B/C names into
		// list order; the drag panel is then reset so the list shows from its start.
		grid.sorted = true;
		grid.Reposition();

		dragPanel.ResetPosition();
	}

	/// <summary>
	/// One tab root is left active, or none for TabType.None, before Refresh, because
	/// Coroutine_Refresh uses activeSelf to choose which grids to rebuild.
	/// </summary>
	private void showTab (TabType newTabType)
	{
		Daily.SetActive		( newTabType == TabType.Daily );
		Normal.SetActive	( newTabType == TabType.Normal );
		Illust.SetActive	( newTabType == TabType.Illust );
		Special.SetActive	( newTabType == TabType.Special );
		Guild.SetActive		( newTabType == TabType.Guild );

		Refresh ();
	}

	/// <summary>
	/// Raises the on click_ button_ quest_ special event.
	/// </summary>
	/// <param name="isActive">If set to <c>true</c> is active.</param>
	private void OnClick_Button_Quest_Special (bool isActive)
	{
		// Only a call with isActive true switches tabs; false returns without any change.
		if (isActive == false) {
			return;
		}
		showTab (TabType.Special);
	}

	/// <summary>
	/// Raises the on click_ button_ quest_ normal event.
	/// </summary>
	/// <param name="isActive">If set to <c>true</c> is active.</param>
	private void OnClick_Button_Quest_Normal (bool isActive)
	{
		if (isActive == false) {
			return;
		}
		showTab (TabType.Normal);
	}

	/// <summary>
	/// Raises the on click_ button_ quest_ illust event.
	/// </summary>
	/// <param name="isActive">If set to <c>true</c> is active.</param>
	private void OnClick_Button_Quest_Illust (bool isActive)
	{
		if (isActive == false) {
			return;
		}
		showTab (TabType.Illust);
	}

	/// <summary>
	/// Raises the on click_ button_ quest_ guild event.
	/// </summary>
	/// <param name="isActive">If set to <c>true</c> is active.</param>
	private void OnClick_Button_Quest_Guild (bool isActive)
	{
		if (isActive == false) {
			return;
		}
		showTab (TabType.Guild);
	}

	/// <summary>
	/// Raises the on click_ button_ quest_ daily event.
	/// </summary>
	/// <param name="isActive">If set to <c>true</c> is active.</param>
	private void OnClick_Button_Quest_Daily (bool isActive)
	{
		if (isActive == false) {
			return;
		}
		showTab (TabType.Daily);
	}

	private void OnClick_Button_Close ()
	{
		RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseQuest();
	}

	/// <summary>
	/// StartCoroutine runs a coroutine up to its first yield right away, and Coroutine_Refresh has
	/// no yield before its end, so all rebuilding finishes within this call.
	/// </summary>
	public void Refresh ()
	{
		StartCoroutine (Coroutine_Refresh ());
	}

	public IEnumerator Coroutine_Refresh ()
	{
		// A grid is rebuilt only when its tab root is active, which after showTab means the
		// selected tab alone.
		if (Normal.activeSelf) {
			updateQuest (Grid.GetComponent<UIGrid>(), DragPanelQuest.GetComponent<UIDraggablePanel>(), QuestManager.instance.QuestList, null);
		}

		if (Special.activeSelf) {
		}

		if (Daily.activeSelf) {
			updateQuest ( GridDaily.GetComponent<UIGrid>(), DragPanelDailyQuest.GetComponent<UIDraggablePanel>(), QuestManager.instance.DailyQuestList, QuestManager.instance.CompleteDailyQuestList );
		}

		if (Illust.activeSelf) {
			updateQuest (GridIllust.GetComponent<UIGrid>(), DragPanelIllustQuest.GetComponent<UIDraggablePanel>(), QuestManager.instance.IllustQuestList, null);
		}

		if (Guild.activeSelf) {
			updateQuest ( GridGuild.GetComponent<UIGrid>(), DragPanelGuildQuest.GetComponent<UIDraggablePanel>(), QuestManager.instance.GuildQuestList, QuestManager.instance.CompleteGuildQuestList );
		}

		yield break;
	}

	private void OnEnable ()
	{
		// 데일리 퀘스트 탭을 우선 활성화 시킵니다.
		if ( Button_DailyQuest.isChecked == false ) {
			Button_DailyQuest.isChecked = true;
		}
		else {
			// A daily box that is already checked is not set again, so the daily tab is shown and
			// refreshed directly.
			showTab (TabType.Daily);
		}
	}
}
