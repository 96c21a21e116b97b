using UnityEngine;

/// <summary>
/// The parts the hero screens' prefabs hold (team setting, hero info, level-up, evolution,
/// transcend, sell, the hero book), the rune screens' and the equipment screens'.
/// </summary>
public partial class LobbySceneInitializer
{
	// The party's shown slots (leader and two members) and its supporters' slots.
	const int Supporters = (int)Player_Info.ePartySlot.eMax - (int)Player_Info.ePartySlot.eSupporters_1;
	// The skills the hero info previews.
	const int SkillPreviews = 4;

	static partial void WireHeroParts()
	{
		WireTeamSetting(ScreenPrefab<UIPanel_TeamSetting>());
		UIPanel_Inventory inventory = ScreenPrefab<UIPanel_Inventory>();
		ListRows(inventory.DragPanel, inventory.Grid.gameObject);
	}

	/// <summary>
	/// The rows of a screen's list, made under the grid the screen walks.
	/// </summary>
	static void ListRows(GameObject dragPanel, GameObject grid)
	{
		dragPanel.GetComponent<UIDraggablePanel2>().ItemRoot = grid.transform;
	}

	/// <summary>
	/// The team setting's party slots (leader, two members) and its supporters' slots, each with its
	/// slot index (its party slot), its hero's type icon and class stars, and the arrow shown over it
	/// while a hero is being placed.
	/// </summary>
	static void WireTeamSetting(UIPanel_TeamSetting teamSetting)
	{
		teamSetting.m_PartySlotInfoList.Clear();
		for (int slot = 0; slot < ShownPartySlots; slot++)
		{
			PartySlotInfo slotInfo = new PartySlotInfo();
			Transform holder = teamSetting.transform.Find("PartySlot_" + slot);
			slotInfo.partySlot = holder.GetComponent<UIItem_PartySlot>();
			slotInfo.partySlot.slotIndex = slot;
			WireHeroIcon(slotInfo.partySlot.TypeIcon, slotInfo.partySlot.ClassIcon);
			slotInfo.allow = WireArrow(holder);
			teamSetting.m_PartySlotInfoList.Add(slotInfo);
		}
		teamSetting.m_SupportersSlotInfoList.Clear();
		for (int slot = 0; slot < Supporters; slot++)
		{
			SupporterSlotInfo slotInfo = new SupporterSlotInfo();
			Transform holder = teamSetting.transform.Find("SupporterSlot_" + slot);
			slotInfo.supporterSlot = holder.GetComponent<UIHero_Icon_Sub>();
			slotInfo.supporterSlot.slotIndex = (int)Player_Info.ePartySlot.eSupporters_1 + slot;
			WireHeroIcon(slotInfo.supporterSlot.TypeIcon, slotInfo.supporterSlot.ClassIcon);
			slotInfo.allow = WireArrow(holder);
			teamSetting.m_SupportersSlotInfoList.Add(slotInfo);
		}
	}

	/// <summary>
	/// The arrow over a slot, bobbing with its tween, hidden until a hero is being placed.
	/// </summary>
	static GameObject WireArrow(Transform slot)
	{
		GameObject arrow = slot.Find("Allow").gameObject;
		arrow.GetComponent<TweenPosition>();
		arrow.SetActive(false);
		return arrow;
	}
}
