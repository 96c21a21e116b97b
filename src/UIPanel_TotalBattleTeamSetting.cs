/*
 * Team setting screen for a total battle stage: three main party slots, five supporter slots, a
 * scrollable list of the player's heroes, and labels for stage name, stamina cost, leader skill
 * and team deck effect. Showing the panel runs Coroutine_Initialize, which resets
 * TotalBattleManager, copies the hero list and builds the list items. Each button then acts on
 * TotalBattleManager's CurrentParty or SelectedHeroInfo and refreshes the slots and list from it.
 * Once a hero is selected, ShowArrow marks the slots, OnClick_PartySlot places the hero and
 * CancelSelect clears the pick.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[UIPanelPrefab("Prefabs/UI/TotalBattle/Panel_TotalBattleTeamSetting", "Anchor_Center")]
public class UIPanel_TotalBattleTeamSetting : MonoBehaviour 
{
	#region SerializeField

	[SerializeField]
	UILabel m_Label_StageName = null;

	[SerializeField]
	UIPanel m_Panel_HeroList = null;

	[SerializeField]
	UIDraggablePanel2 m_DragPanel_HeroList = null;

	[SerializeField]
	UIGrid m_Grid_HeroList = null;

	[SerializeField]
	UILabel m_Label_LeaderSkill_Value = null;
	
	[SerializeField]
	UILabel m_Label_TeamDeckEffect_Value = null;
	
	[SerializeField]
	UILabel m_Label_StaminaCount = null;

	[SerializeField]
	GameObject m_fxObject = null;

	[SerializeField]
	GameObject m_Button_SelectCancel = null;

	[SerializeField]
	PartySlotInfo[] m_PartySlotInfoList = new PartySlotInfo[3];

	/// <summary>
	/// Indexed by the supporter's place (its party slot minus the first supporter's).
	/// </summary>
	[SerializeField]
	SupporterSlotInfo[] m_SupportersSlotInfoList = new SupporterSlotInfo[5];


	#endregion SerializeField


	#region MonoBehaviour Methods

	private void Awake()
	{
		PanelRoot.Register<UIPanel_TotalBattleTeamSetting>(this);
		// Stacks OnClose as this panel's undo command.
		UndoRoot.StackCommand(this, this.OnClose);

		// Initialization runs as the show begins; the effect object is switched on only once
		// showing has finished and off as hiding begins.
		this.GetComponent<ShowHidePanel>().onCoroutineShowBegin = this.Coroutine_Initialize;
		this.GetComponent<ShowHidePanel>().onShowFinished = this.onShowFinished;
		this.GetComponent<ShowHidePanel>().onHideBegin = this.onHideBegin;
	}

	private void OnDestroy()
	{
		m_Label_StageName = null;
		m_Panel_HeroList = null;
		m_DragPanel_HeroList = null;
		m_Grid_HeroList = null;
		m_Label_LeaderSkill_Value = null;
		m_Label_TeamDeckEffect_Value = null;
		m_Label_StaminaCount = null;

		m_fxObject = null;
		m_Button_SelectCancel = null;

		m_PartySlotInfoList = null;
		m_SupportersSlotInfoList = null;
	}

	#endregion MonoBehaviour Methods			- End


	#region Private Methods

	private void onShowFinished()
	{
		m_fxObject.SetActive(true);
	}

	private void onHideBegin()
	{
		m_fxObject.SetActive(false);
	}

	void OnClose()
	{   
		RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseTotalBattleTeamSetting();
	}

	#endregion Private Methods					- End


	#region OnClick Methods

	void OnClick_Close()
	{
		// Every click handler here drops the click when UITouchBlocker.TryLock(0.4f) returns
		// false.
		if (UITouchBlocker.TryLock(0.4f) == false) return;

		OnClose();
	}

	void OnClick_SelectCancel()
	{
		if (UITouchBlocker.TryLock(0.4f) == false) return;

		CancelSelect();
	}

	public void OnClick_AutoTeamSetting()
	{
		if (UITouchBlocker.TryLock(0.4f) == false) return;

		// After the manager changes the party, the slots and the hero list are redrawn and any
		// pending pick is cancelled.
		TotalBattleManager.instance.OnAutoTeamSetting();
		Refresh_TeamDeck();
		Refresh_HeroList();

		CancelSelect();
	}

	public void OnClick_TeamSettingClear()
	{
		if (UITouchBlocker.TryLock(0.4f) == false) return;

		TotalBattleManager.instance.OnTeamSettingClear();
		Refresh_TeamDeck();
		Refresh_HeroList();

		CancelSelect();
	}

	public void OnClick_HeroReuse()
	{
		if (UITouchBlocker.TryLock(0.4f) == false) return;

		CancelSelect();
		PanelRoot.Show<UIPanel_TotalBattleHeroReuse>();
	}

	public void OnClick_TeamDeckEffect()
	{
		if (UITouchBlocker.TryLock(0.4f) == false) return;

		PanelRoot.Show<UIPanel_TeamDeckEffect>();
	}

	public void OnClick_StartBattle()
	{
		if (UITouchBlocker.TryLock(0.4f) == false) return;

		TotalBattleManager.instance.StartBattle();
	}

	#endregion OnClick Methods					- End


	#region Public Methods

	public void CancelSelect()
	{
		// The cancel button is hidden even when nothing is selected; the arrows are hidden only
		// when a hero was selected.
		m_Button_SelectCancel.SetActive(false);

		if (TotalBattleManager.instance.SelectedHeroInfo == null)
		{
			return;
		}
		
		foreach (PartySlotInfo slotInfo in m_PartySlotInfoList)
		{
			slotInfo.allow.SetActive(false);
		}
		
		// Supporter entries that are null or have no supporterSlot are skipped, here and in
		// ShowArrow.
		foreach (SupporterSlotInfo slotInfo in m_SupportersSlotInfoList)
		{
			if (slotInfo == null)
				continue;

			if (slotInfo.supporterSlot == null)
				continue;

			slotInfo.allow.SetActive(false);
		}

		TotalBattleManager.instance.SelectedHeroInfo.selected = false;
		TotalBattleManager.instance.SelectedHeroInfo = null;
		Refresh_HeroList();
	}

	public void Refresh_TeamDeck()
	{
		// Covers slot values 0 to 7: values up to 2 map to the three party entries by value, the
		// rest to supporter entries by their offset from eSupporters_1; each slot is filled from
		// CurrentParty or emptied.
		for (int i = 0; i < 8; ++i)
		{
			Player_Info.ePartySlot partySlot = (Player_Info.ePartySlot)i;

			if (TotalBattleManager.instance.CurrentParty.ContainsKey(partySlot))
			{
				if ((int)partySlot <= 2)
				{
					m_PartySlotInfoList[(int)partySlot].partySlot.heroInfo = TotalBattleManager.instance.GetCurrentPartyHero(partySlot);
					m_PartySlotInfoList[(int)partySlot].partySlot.IsEmpty = false;
					m_PartySlotInfoList[(int)partySlot].partySlot.UpdateInfo();
				}
				else
				{
					m_SupportersSlotInfoList[partySlot - Player_Info.ePartySlot.eSupporters_1].supporterSlot.heroInfo = TotalBattleManager.instance.GetCurrentPartyHero(partySlot);
					m_SupportersSlotInfoList[partySlot - Player_Info.ePartySlot.eSupporters_1].supporterSlot.IsEmpty = false;
					m_SupportersSlotInfoList[partySlot - Player_Info.ePartySlot.eSupporters_1].supporterSlot.UpdateInfo();
				}
			}
			else
			{
				if ((int)partySlot <= 2)
				{
					m_PartySlotInfoList[(int)partySlot].partySlot.heroInfo = null;
					m_PartySlotInfoList[(int)partySlot].partySlot.IsEmpty = true;
					m_PartySlotInfoList[(int)partySlot].partySlot.UpdateInfo();
				}
				else
				{
					m_SupportersSlotInfoList[partySlot - Player_Info.ePartySlot.eSupporters_1].supporterSlot.heroInfo = null;
					m_SupportersSlotInfoList[partySlot - Player_Info.ePartySlot.eSupporters_1].supporterSlot.IsEmpty = true;
					m_SupportersSlotInfoList[partySlot - Player_Info.ePartySlot.eSupporters_1].supporterSlot.UpdateInfo();
				}
			}
		}

		Refresh_ReaderSkill();
		Refresh_TeamDeckEffect();
	}

	public void Refresh_HeroList()
	{
		for (int i = 0; i < m_Grid_HeroList.transform.childCount; ++i)
		{
			UIItem_TotalBattleHeroSelect heroInfo = m_Grid_HeroList.transform.GetChild(i).GetComponent<UIItem_TotalBattleHeroSelect>();
			// Grid children without the hero item component are skipped.
			if (heroInfo == null)
			{
				continue;
			}
			heroInfo.UpdateInfo();
		}
	}

	public void Refresh_ReaderSkill()
	{
		HeroInfo heroInfo = TotalBattleManager.instance.GetCurrentPartyHero(Player_Info.ePartySlot.eLeader);
		// No leader, or a leader skill with no skill record, shows the localized none text in red
		// using NGUI color tags.
		if (heroInfo != null)
		{
			if (heroInfo.recordHeroInfo.HeroLeaderSkill.recordSkillInfo != null)
			{
				m_Label_LeaderSkill_Value.text = heroInfo.recordHeroInfo.HeroLeaderSkill.recordSkillInfo.Description;
			}
			else
			{
				m_Label_LeaderSkill_Value.text = "[ff0000]" + LocaleString.Find("Common.NoHave") + "[-]";
			}
		}
		else
		{
			m_Label_LeaderSkill_Value.text = "[ff0000]" + LocaleString.Find("Common.NoHave") + "[-]";
		}
	}

	public void Refresh_TeamDeckEffect()
	{
		int mainDeckValue = TotalBattleManager.instance.GetTeamDeckEffectList();
		// A value of 0 means no team deck effect; a value with no table record is shown the same
		// way.
		if (mainDeckValue == 0)
		{
			m_Label_TeamDeckEffect_Value.text = "[ff0000]" + LocaleString.Find("Common.NoHave") + "[-]";
		}
		else
		{
			Record_TeamDeckEffect_Info recordInfo = GameKernel.GameDatabase.FindRecord("Table_TeamDeckEffect_Info", mainDeckValue) as Record_TeamDeckEffect_Info;
			if (recordInfo == null)
			{
				m_Label_TeamDeckEffect_Value.text = "[ff0000]" + LocaleString.Find("Common.NoHave") + "[-]";
			}
			else
			{
				m_Label_TeamDeckEffect_Value.text = recordInfo.desc;
			}
		}
	}

	public void ShowArrow()
	{
		foreach (PartySlotInfo slotInfo in m_PartySlotInfoList)
		{
			slotInfo.allow.SetActive(true);
		}

		foreach (SupporterSlotInfo slotInfo in m_SupportersSlotInfoList)
		{
			if (slotInfo == null)
				continue;

			if (slotInfo.supporterSlot == null)
				continue;

			slotInfo.allow.SetActive(true);
		}

		m_Button_SelectCancel.SetActive(true);
	}

	public void OnClick_PartySlot(Player_Info.ePartySlot partySlot)
	{
		HeroInfo heroInfo = TotalBattleManager.instance.SelectedHeroInfo;
		// With nothing selected, a click on a filled slot opens that hero's info popup, and a
		// click on an empty slot only cancels.
		if (heroInfo == null)
		{
			if (TotalBattleManager.instance.CurrentParty.ContainsKey(partySlot))
			{
				PanelRoot.Show<UIPanel_HeroInfo_Simple_Popup>().heroInfo = TotalBattleManager.instance.CurrentParty[partySlot];
			}

			CancelSelect();
			return;
		}

		// The selected hero may not also sit in another slot; placing it on its own slot passes
		// this check and simply puts it back.
		foreach (KeyValuePair<Player_Info.ePartySlot, HeroInfo> kvp in TotalBattleManager.instance.CurrentParty)
		{
			if (kvp.Key != partySlot)
			{
				if (heroInfo.IsSameHero(kvp.Value))
				{
					CancelSelect();
					PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.TeamSetting.JoinParty.Error");
					return;
				}
			}
		}

		if (TotalBattleManager.instance.CurrentParty.ContainsKey(partySlot))
		{
			// The replaced hero loses its choiced flag before the new one gains it; e.g. moving
			// hero B onto A's slot leaves A unchosen and B chosen.
			TotalBattleManager.instance.CurrentParty[partySlot].choiced = false;
			TotalBattleManager.instance.CurrentParty[partySlot] = heroInfo;
		}
		else
		{
			TotalBattleManager.instance.CurrentParty.Add(partySlot, heroInfo);
		}
		heroInfo.choiced = true;

		Refresh_TeamDeck();

		CancelSelect();
	}

	public void OnEquip_TeamDeckEffect(int teamDeckEffectIndex)
	{
		TotalBattleManager.instance.AutoEquip_TeamDeckEffect(teamDeckEffectIndex);
		Refresh_TeamDeck();
		Refresh_HeroList();
		CancelSelect();
		// The team deck effect popup is refreshed only if it is currently registered.
		if (PanelRoot.Contains<UIPanel_TeamDeckEffect>())
		{
			PanelRoot.Get<UIPanel_TeamDeckEffect>().RefreshTeamDeckEffectList();
		}
	}

	#endregion Public Methods					- End


	#region Coroutine_Methods

	public IEnumerator Coroutine_Initialize()
	{
		TotalBattleManager.instance.Reset();

		TotalBattleManager.instance.HeroInfoList = new List<HeroInfo>(Player_Info.instance.HeroList.Values);

		// Selection and chosen flags on every hero are cleared so the list starts with nothing
		// picked.
		foreach (HeroInfo heroInfo in TotalBattleManager.instance.HeroInfoList)
		{
			heroInfo.selected = false;
			heroInfo.choiced = false;
		}

		// Stamina cost comes from the stage in level record 93 that matches the selected stage
		// index; if either lookup fails the label keeps its old text.
		Record_Level_Info recordLevelInfo = GameKernel.GameDatabase.FindRecord("Table_Level_Info", 93) as Record_Level_Info;
		if (recordLevelInfo != null)
		{
			Stage_Info stageInfo = recordLevelInfo.FindStageInfo(TotalBattleManager.instance.SelectedStageInfo.StageIndex);
			if (stageInfo != null)
			{
				m_Label_StaminaCount.text = "-" + stageInfo.UseStamina;
			}
		}

		m_Label_StageName.text = string.Format(LocaleString.Find("TotalBattle.TotalBattleStageNo"), TotalBattleManager.instance.SelectedStageInfo.Index);
		
		Refresh_TeamDeck();		
		yield return StartCoroutine(Coroutine_RefreshInvenHeroList());
	}

	#endregion Coroutine_Methods				- End


	#region Hero List Method

	IEnumerator Coroutine_RefreshInvenHeroList()
	{
		yield return StartCoroutine(Coroutine_DeleteInvenHeroList());
		yield return StartCoroutine(Coroutine_AddInvenHeroList());

		yield break;
	}

	IEnumerator Coroutine_AddInvenHeroList()
	{

		// Static widgets are turned off while the list items are built, then restored to the saved
		// setting.
		bool save = m_Panel_HeroList.widgetsAreStatic;
		m_Panel_HeroList.widgetsAreStatic = false;

		yield return StartCoroutine(m_DragPanel_HeroList.Coroutine_Init(TotalBattleManager.instance.HeroInfoList.Count, UpdateItem_InvenHeroList, new WaitForEndOfFrame()));

		// Waits frame by frame until the drag panel reports its items are ready before positioning
		// the grid.
		while (m_DragPanel_HeroList.InitComplete == false)
		{
			yield return new WaitForEndOfFrame();
		}

		m_DragPanel_HeroList.ResetPosition();
		m_Grid_HeroList.Reposition();
		m_Panel_HeroList.Refresh();

		m_Panel_HeroList.widgetsAreStatic = save;

		yield break;
	}

	IEnumerator Coroutine_DeleteInvenHeroList()
	{
		m_DragPanel_HeroList.RemoveAll();

		yield break;
	}
	
	void UpdateItem_InvenHeroList(UIListItem item, int index)
	{
		UIItem_TotalBattleHeroSelect slot = item.Target.GetComponent<UIItem_TotalBattleHeroSelect>();
		if (slot == null)
		{
			return;
		}

		// Each list item takes the hero at its index; items are left unchanged if the list is null
		// or empty.
		if (TotalBattleManager.instance.HeroInfoList == null || TotalBattleManager.instance.HeroInfoList.Count <= 0)
		{
			return;
		}

		slot.heroInfo = TotalBattleManager.instance.HeroInfoList[index];
	}

	#endregion Hero List Method					- End
}
