using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Practise (training) party screen, opened beside the hero inventory. It edits the party of the
/// first practise group: three slots (leader and two members) filled from the inventory (UIItem)
/// and the slots (UIItem_PartySlot). Select mode swaps heroes: either a filled slot is tapped and
/// then a hero (ChangeHero), or a hero is tapped while the party is full and then a slot
/// (ChangePractiseHero(true, hero), then OnClick_PartySlot). The party can change only while the
/// group is open (IsLockMode is false), ready (not practising), and the screen is not opening or
/// closing (IsLimitMode is false).
/// </summary>
[UIPanelPrefab("Prefabs/UI/Practise/Panel_PractiseSetting", "Anchor_Center")]
public class UIPanel_PractiseSetting : MonoBehaviour
{
	public List<PartySlotInfo> m_PartySlotInfoList = new List<PartySlotInfo>();
	public UILabel Label_Title;

	private PractiseInfo m_PractiseInfo;
	private Dictionary<PractiseInfo.ePractisePartySlot, HeroInfo> m_Party = new Dictionary<PractiseInfo.ePractisePartySlot, HeroInfo>();

	private bool isLimitMode = true;
	public bool IsLimitMode { get { return isLimitMode; } }

	private bool isSelectMode;
	public bool IsSelectMode { get { return isSelectMode; } }

	// The slot chosen first in select mode, or eNone when a hero was chosen first.
	private PractiseInfo.ePractisePartySlot m_SelectSlot = PractiseInfo.ePractisePartySlot.eNone;
	// The hero chosen first in select mode, waiting for a slot.
	private HeroInfo m_SelectHero;

	/// <summary>
	/// A group the player has not opened yet (its stage is above the open practise stage) is
	/// locked.
	/// </summary>
	public bool IsLockMode
	{
		get { return m_PractiseInfo == null || m_PractiseInfo.PractiseStage > Player_Info.instance.PractiseOpenStage; }
	}

	public PractiseInfo.E_PractiseMode PractiseMode
	{
		get { return m_PractiseInfo != null ? m_PractiseInfo.CheckPractiseState() : PractiseInfo.E_PractiseMode.eNone; }
	}

	private void Awake()
	{
		PanelRoot.Register<UIPanel_PractiseSetting>(this);
		UndoRoot.StackCommand(this, exitPractiseSetting);

		ShowHidePanel showHide = GetComponent<ShowHidePanel>();
		showHide.onShowFinished = delegate { isLimitMode = false; };
		showHide.onHideBegin = delegate { isLimitMode = true; };

		// The groups are keyed by stage; the lowest one is edited.
		foreach (KeyValuePair<int, PractiseInfo> practise in Player_Info.instance.PractiseInfoList)
		{
			if (m_PractiseInfo == null || practise.Key < m_PractiseInfo.PractiseStage)
				m_PractiseInfo = practise.Value;
		}

		if (m_PractiseInfo != null)
		{
			Label_Title.text = m_PractiseInfo.Title;
			for (PractiseInfo.ePractisePartySlot slot = PractiseInfo.ePractisePartySlot.eLeader; slot < PractiseInfo.ePractisePartySlot.eMax; slot++)
			{
				HeroInfo hero = m_PractiseInfo.GetHero(slot);
				if (hero != null)
					m_Party[slot] = hero;
			}
		}
	}

	private void Start()
	{
		ClearSelect();
	}

	private void OnDestroy()
	{
		m_PartySlotInfoList = null;
		Label_Title = null;
		m_PractiseInfo = null;
		m_Party = null;
		m_SelectHero = null;
	}

	private void exitPractiseSetting()
	{
		RootScript.Get<UIEventReceiver_SelectCharState>().OnClosePractiseSetting();
	}

	#region Party

	private PractiseInfo.ePractisePartySlot FindSlot(HeroInfo i_heroInfo)
	{
		foreach (KeyValuePair<PractiseInfo.ePractisePartySlot, HeroInfo> member in m_Party)
		{
			if (member.Value.char_no == i_heroInfo.char_no)
				return member.Key;
		}
		return PractiseInfo.ePractisePartySlot.eNone;
	}

	/// <summary>
	/// Puts the hero into the first empty slot; false when every slot is taken or the hero is
	/// already in the party.
	/// </summary>
	public bool InsertPractiseHero(HeroInfo i_heroInfo)
	{
		if (FindSlot(i_heroInfo) != PractiseInfo.ePractisePartySlot.eNone)
			return false;

		for (PractiseInfo.ePractisePartySlot slot = PractiseInfo.ePractisePartySlot.eLeader; slot < PractiseInfo.ePractisePartySlot.eMax; slot++)
		{
			if (m_Party.ContainsKey(slot) == false)
			{
				m_Party[slot] = i_heroInfo;
				UpdatePartySlotInfo();
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Takes the hero out of the party; false when it was not in it.
	/// </summary>
	public bool RemovePractiseHero(HeroInfo i_heroInfo)
	{
		PractiseInfo.ePractisePartySlot slot = FindSlot(i_heroInfo);
		if (slot == PractiseInfo.ePractisePartySlot.eNone)
			return false;

		m_Party.Remove(slot);
		UpdatePartySlotInfo();
		return true;
	}

	/// <summary>
	/// Puts the hero into the slot; a hero already there leaves the party and loses its marks in
	/// the inventory.
	/// </summary>
	private void SetPractiseHero(PractiseInfo.ePractisePartySlot i_slot, HeroInfo i_heroInfo)
	{
		PractiseInfo.ePractisePartySlot oldSlot = FindSlot(i_heroInfo);
		if (oldSlot != PractiseInfo.ePractisePartySlot.eNone)
			m_Party.Remove(oldSlot);

		HeroInfo replaced;
		if (m_Party.TryGetValue(i_slot, out replaced) && replaced != i_heroInfo && PanelRoot.Contains<UIPanel_MaterialInventory>())
			PanelRoot.Get<UIPanel_MaterialInventory>().ClearAllChoicedWithSelectHeroList(replaced);

		m_Party[i_slot] = i_heroInfo;
		UpdatePartySlotInfo();
	}

	private void UpdatePartySlotInfo()
	{
		foreach (PartySlotInfo slotInfo in m_PartySlotInfoList)
		{
			HeroInfo hero;
			m_Party.TryGetValue((PractiseInfo.ePractisePartySlot)slotInfo.partySlot.slotIndex, out hero);
			slotInfo.partySlot.heroInfo = hero;
			slotInfo.partySlot.IsEmpty = hero == null;
			slotInfo.partySlot.UpdateInfo();
		}
	}

	#endregion

	#region Select mode

	/// <summary>
	/// With true, select mode starts with the hero waiting for the slot it will take; with false,
	/// select mode ends.
	/// </summary>
	public void ChangePractiseHero(bool i_isSelect, HeroInfo i_heroInfo = null)
	{
		if (i_isSelect == false)
		{
			ClearSelect();
			return;
		}

		isSelectMode = true;
		m_SelectSlot = PractiseInfo.ePractisePartySlot.eNone;
		m_SelectHero = i_heroInfo;
		ShowSlotArrows();
	}

	/// <summary>
	/// In select mode, the hero tapped in the inventory: it takes the chosen slot, or replaces the
	/// hero waiting for a slot.
	/// </summary>
	public void ChangeHero(HeroInfo i_heroInfo)
	{
		if (isSelectMode == false)
			return;

		if (m_SelectSlot != PractiseInfo.ePractisePartySlot.eNone)
		{
			SetPractiseHero(m_SelectSlot, i_heroInfo);
			ClearSelect();
			return;
		}

		if (m_SelectHero != null && m_SelectHero != i_heroInfo && PanelRoot.Contains<UIPanel_MaterialInventory>())
			PanelRoot.Get<UIPanel_MaterialInventory>().ClearAllChoicedWithSelectHeroList(m_SelectHero);
		m_SelectHero = i_heroInfo;
	}

	public void OnClick_PartySlot(PractiseInfo.ePractisePartySlot i_slot)
	{
		if (isLimitMode || IsLockMode || PractiseMode != PractiseInfo.E_PractiseMode.eReady)
			return;

		if (isSelectMode && m_SelectHero != null)
		{
			SetPractiseHero(i_slot, m_SelectHero);
			ClearSelect();
			return;
		}

		// A filled slot starts select mode; the next hero tapped takes its place.
		if (m_Party.ContainsKey(i_slot))
		{
			isSelectMode = true;
			m_SelectSlot = i_slot;
			m_SelectHero = null;
			ShowSlotArrows();
		}
	}

	private void ShowSlotArrows()
	{
		foreach (PartySlotInfo slotInfo in m_PartySlotInfoList)
		{
			PractiseInfo.ePractisePartySlot slot = (PractiseInfo.ePractisePartySlot)slotInfo.partySlot.slotIndex;
			slotInfo.allow.SetActive(m_SelectSlot == PractiseInfo.ePractisePartySlot.eNone || m_SelectSlot == slot);
		}
	}

	private void ClearSelect()
	{
		isSelectMode = false;
		m_SelectSlot = PractiseInfo.ePractisePartySlot.eNone;
		m_SelectHero = null;

		foreach (PartySlotInfo slotInfo in m_PartySlotInfoList)
			slotInfo.allow.SetActive(false);
		UpdatePartySlotInfo();
	}

	#endregion
}
