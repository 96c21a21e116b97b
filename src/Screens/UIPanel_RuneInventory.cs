using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Rune list beside the rune setting screen. It lists the player's runes up to the open rune class,
/// filtered by the colour or kind chosen in the sort panel and ordered by class; tapping a rune
/// (UIItem_Rune) chooses it for the hero's slots. Closing rune setting goes through
/// OnCloseRuneSetting, which closes both screens.
/// </summary>
[UIPanelPrefab("Prefabs/UI/RuneSetting/Panel_RuneInventory", "Anchor_Center")]
public class UIPanel_RuneInventory : MonoBehaviour
{
	public GameObject DragPanel;
	public GameObject Grid;
	public UILabel Own_Value;
	public UIPanel_RuneInvenSort panel_RuneInvenSort;

	private List<RuneInfo> m_RuneInfoList = new List<RuneInfo>();

	private void Awake()
	{
		PanelRoot.Register<UIPanel_RuneInventory>(this, null);
	}

	private void Start()
	{
		ReFreshRuneList();
	}

	private void OnDestroy()
	{
		DragPanel = null;
		Grid = null;
		Own_Value = null;
		panel_RuneInvenSort = null;
		m_RuneInfoList = null;
	}

	/// <summary>
	/// Rebuilds the list with every choice cleared (after an equip or release).
	/// </summary>
	public void ReFreshRuneList()
	{
		ClearAllChoicedRuneList();
		StartCoroutine(Coroutine_ReFreshRuneList());
	}

	/// <summary>
	/// Rebuilds the list after the sort panel changed, keeping the current choice.
	/// </summary>
	public void ReFreshRuneList_Sort()
	{
		StartCoroutine(Coroutine_ReFreshRuneList());
	}

	private IEnumerator Coroutine_ReFreshRuneList()
	{
		Player_Info.instance.useTouch(false);
		PanelRoot.Show<UIPanel_SyncLoading>();

		int classOpen = (int)ConsoleValue.Find("RuneClassOpen");

		m_RuneInfoList.Clear();
		foreach (RuneInfo runeInfo in Player_Info.instance.RuneList.Values)
		{
			if (runeInfo.recordRuneInfo.Class > classOpen)
				continue;
			if (IsSortTypeOf(runeInfo, panel_RuneInvenSort.CurrentSortType) == false)
				continue;
			m_RuneInfoList.Add(runeInfo);
		}

		if (panel_RuneInvenSort.CurrentClassSortLowUpper == UIPanel_RuneInvenSort.eSortClassLowUpper.eClassLow)
			m_RuneInfoList.Sort(new RuneInfoComparer_Class());
		else
			m_RuneInfoList.Sort(new RuneInfoComparer_Class_Upper());

		// Owned total counts every rune of the filtered list, e.g. counts 3, 1 and 5 show "9".
		int ownCount = 0;
		foreach (RuneInfo runeInfo in m_RuneInfoList)
			ownCount += (int)runeInfo.count;
		Own_Value.text = ownCount.ToString();

		yield return StartCoroutine(ScreenListFill.Coroutine_Fill(this, DragPanel, Grid, m_RuneInfoList.Count, UpdateItem));

		PanelRoot.Hide<UIPanel_SyncLoading>();
		Player_Info.instance.useTouch(true);
	}

	/// <summary>
	/// The sort panel's kinds: a colour, gold (not king), lucky, king (not lucky), normal (neither
	/// gold nor king) or locked; eAll takes every rune.
	/// </summary>
	private static bool IsSortTypeOf(RuneInfo i_runeInfo, UIPanel_RuneInvenSort.eSortType i_sortType)
	{
		Record_Rune_Info record = i_runeInfo.recordRuneInfo;
		switch (i_sortType)
		{
			case UIPanel_RuneInvenSort.eSortType.eRed: return record.Type == Record_Rune_Info.eType.red;
			case UIPanel_RuneInvenSort.eSortType.eGreen: return record.Type == Record_Rune_Info.eType.green;
			case UIPanel_RuneInvenSort.eSortType.eBlue: return record.Type == Record_Rune_Info.eType.blue;
			case UIPanel_RuneInvenSort.eSortType.eGold: return record.Type == Record_Rune_Info.eType.gold && !record.IsKing;
			case UIPanel_RuneInvenSort.eSortType.eLucky: return record.IsLucky;
			case UIPanel_RuneInvenSort.eSortType.eKing: return record.IsKing && !record.IsLucky;
			case UIPanel_RuneInvenSort.eSortType.eNormal: return record.Type != Record_Rune_Info.eType.gold && !record.IsKing;
			case UIPanel_RuneInvenSort.eSortType.eLocked: return i_runeInfo.locked;
			default: return true;
		}
	}

	private void UpdateItem(UIListItem item, int index)
	{
		if (index >= m_RuneInfoList.Count)
			return;

		UIItem_Rune itemRune = item.Target.GetComponent<UIItem_Rune>();
		if (itemRune == null)
			return;

		itemRune.runeInfo = m_RuneInfoList[index];
		itemRune.UpdateInfo();
	}

	/// <summary>
	/// Clears the choice of every rune and redraws the shown rows.
	/// </summary>
	public void ClearAllChoicedRuneList()
	{
		foreach (RuneInfo runeInfo in Player_Info.instance.RuneList.Values)
		{
			runeInfo.choiced = false;
			runeInfo.choicedCount = 0;
		}

		foreach (Transform child in Grid.transform)
		{
			if (child.gameObject.activeSelf == false)
				continue;

			UIItem_Rune itemRune = child.GetComponent<UIItem_Rune>();
			if (itemRune != null)
				itemRune.Update_Item_ChoicedCheck();
		}
	}

	/// <summary>
	/// Closes rune setting: the hero popup shows the new runes, the rune popup closes, the choice is
	/// cleared and both screens hide.
	/// </summary>
	public void OnCloseRuneSetting()
	{
		if (PanelRoot.Contains<UIPanel_HeroInfo_Popup>())
			PanelRoot.Get<UIPanel_HeroInfo_Popup>().UpdateHeroInfo(true);

		if (PanelRoot.Contains<UIPanel_RuneInfo_Popup>())
			PanelRoot.Hide<UIPanel_RuneInfo_Popup>();

		ClearAllChoicedRuneList();

		PanelRoot.Hide<UIPanel_RuneSetting>();
		PanelRoot.Hide<UIPanel_RuneInventory>();

		SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().OnCloseRuneSetting();
	}
}
