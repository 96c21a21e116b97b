using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Start screen of the guild modes that take guild members along: the guild dungeon (one member,
/// who joins as the party's friend) and the guild giant boss (up to two helpers). The member list
/// holds every other guild member who has a hero; UIItem_GuildDungeonMember rows choose and clear
/// members through SelectMember and ClearMember. The start button sends the start request of the
/// mode set in CurrentBattleState for the stage in stageIndex and loads the battle.
/// </summary>
[UIPanelPrefab("Prefabs/UI/Panel_BuffShopNMultiSelect", "Anchor_Center")]
public class UIPanel_BuffShopNMultiSelect : MonoBehaviour
{
	public enum eBattleState
	{
		eBattleState_None,
		eBattleState_GuildDungeon,
		eBattleState_GuildGiantBoss,
	}

	public GameObject DragPanel;
	public GameObject Grid;
	public GameObject Blocker;
	public UILabel Label_SelectCount;

	private eBattleState currentBattleState = eBattleState.eBattleState_None;
	public eBattleState CurrentBattleState
	{
		get { return currentBattleState; }
		set
		{
			currentBattleState = value;
			UpdateSelectCount();
		}
	}

	private int m_stageIndex = 0;
	public int stageIndex
	{
		get { return m_stageIndex; }
		set { m_stageIndex = value; }
	}

	private List<GuildUserinfo> m_MemberList = new List<GuildUserinfo>();
	private List<GuildUserinfo> m_SelectedList = new List<GuildUserinfo>();
	private bool start = false;

	private void Awake()
	{
		PanelRoot.Register<UIPanel_BuffShopNMultiSelect>(this, null);
		UndoRoot.StackCommand(this, OnClick_Button_Close, false);
	}

	private void Start()
	{
		Blocker.SetActive(false);
		start = false;
		StartCoroutine(Coroutine_ReFreshMemberList());
	}

	private void OnDestroy()
	{
		DragPanel = null;
		Grid = null;
		Blocker = null;
		Label_SelectCount = null;
		m_MemberList = null;
		m_SelectedList = null;
	}

	/// <summary>
	/// The guild dungeon takes one member (the party's friend slot), the giant boss two helpers.
	/// </summary>
	private int MaxSelectCount
	{
		get { return currentBattleState == eBattleState.eBattleState_GuildGiantBoss ? 2 : 1; }
	}

	private void UpdateSelectCount()
	{
		Label_SelectCount.text = string.Format("{0}/{1}", m_SelectedList.Count, MaxSelectCount);
	}

	#region Member list

	private IEnumerator Coroutine_ReFreshMemberList()
	{
		m_MemberList.Clear();
		foreach (GuildUserinfo member in GuildManager.instance.GuildUserinfoList)
		{
			// The player is never listed, nor a member without a hero to lend.
			if (member.user_no == Player_Info.instance.User_no || member.Hero == null)
				continue;
			m_MemberList.Add(member);
		}

		yield return StartCoroutine(ScreenListFill.Coroutine_Fill(this, DragPanel, Grid, m_MemberList.Count, UpdateItem));
	}

	private void UpdateItem(UIListItem item, int index)
	{
		if (index >= m_MemberList.Count)
			return;

		UIItem_GuildDungeonMember memberItem = item.Target.GetComponent<UIItem_GuildDungeonMember>();
		if (memberItem == null)
			return;

		memberItem.guildMemberInfo = m_MemberList[index];
		memberItem.UpdateInfo();
	}

	/// <summary>
	/// True when the member with this user number is chosen.
	/// </summary>
	public bool GetMember(long i_userNo)
	{
		return m_SelectedList.Exists(member => member.user_no == i_userNo);
	}

	/// <summary>
	/// Chooses the member; refused (false) when the mode's member count is already reached.
	/// </summary>
	public bool SelectMember(GuildUserinfo i_member)
	{
		if (GetMember(i_member.user_no))
			return true;

		if (m_SelectedList.Count >= MaxSelectCount)
			return false;

		m_SelectedList.Add(i_member);
		UpdateSelectCount();
		return true;
	}

	public void ClearMember(GuildUserinfo i_member)
	{
		m_SelectedList.RemoveAll(member => member.user_no == i_member.user_no);
		UpdateSelectCount();
	}

	#endregion

	#region Start

	private void OnClick_Button_Start()
	{
		if (!UITouchBlocker.TryLock(0.4f))
			return;
		if (start)
			return;

		Stage_Info recordStageInfo = WorldMapManager.instance.FindRecordStageInfo(m_stageIndex);
		if (recordStageInfo == null)
			return;

		start = true;
		Blocker.SetActive(true);
		StartCoroutine(Coroutine_Start(recordStageInfo));
	}

	private IEnumerator Coroutine_Start(Stage_Info i_recordStageInfo)
	{
		StartLevel_Info.Clear();
		Reward_Info.instance.RewardItemList.Clear();
		EndLevel_Info.Clear();
		StoryManager.instance.Clear();
		StartLevel_Info.recordStageInfo = i_recordStageInfo;
		StartLevel_Info.startSkillList.Clear();
		StartLevel_Info.enableAutoSkill = true;
		StartLevel_Info.preQuestCompleteCount = QuestManager.instance.QuestCompleteCount;

		bool started = false;
		switch (currentBattleState)
		{
			case eBattleState.eBattleState_GuildDungeon:
				// The chosen member's hero joins in the party's friend slot.
				Player_Info.instance.PartyFriend = m_SelectedList.Count > 0 ? m_SelectedList[0].Hero : null;

				// UIPanel_GuildDungeonInfo must be open, because its Record is read here.
				Record_GuildDungeonReward_Info recordReward = PanelRoot.Get<UIPanel_GuildDungeonInfo>().Record;
				yield return StartCoroutine(GuildManager.instance.Coroutine_CLAN_TOWER_START(i_recordStageInfo, recordReward));
				started = GuildManager.instance.CLAN_TOWER_START_OK;
				break;

			case eBattleState.eBattleState_GuildGiantBoss:
				yield return StartCoroutine(GuildManager.instance.Coroutine_CLAN_BOSS_START(m_SelectedList.ToArray()));
				started = GuildManager.instance.ErrorCode == 0;
				StartLevel_Info.guildGiantBossMode = started;
				break;
		}

		if (started == false)
		{
			Blocker.SetActive(false);
			start = false;
			yield break;
		}

		// Records whether the world map was open, so the lobby can restore it after the battle.
		StartLevel_Info.worldmapOpenMode = null != GameObject.Find("Panel_WorldMap2D");

		SceneState_SelectChar.instance.FadeOutLoadLevel("Level");
	}

	#endregion

	private void OnClick_Button_Close()
	{
		if (start)
		{
			UndoRoot.StackCommand(this, OnClick_Button_Close, false);
			return;
		}
		PanelRoot.Hide<UIPanel_BuffShopNMultiSelect>();
	}
}
