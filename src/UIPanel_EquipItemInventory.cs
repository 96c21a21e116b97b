/*
 * Drives the equipment inventory panel: it builds a filtered, sorted list of the player's
 * equipment and feeds it to a scrolling list, and it runs the sell, disassemble and lock flows
 * against the game server. A refresh copies Player_Info's equipment, filters and sorts it by the
 * sort panel's current type, applies the popup mode's extras (a slot-purchase entry, the
 * manufacturable item list, or removal of locked items), and then rebuilds the UI slots. Sell and
 * disassemble selections are kept in dictionaries keyed by item_no. Confirming a selection walks
 * through a chain of yes/no popups, then an encrypted server call. On success, the player's state
 * is updated and the panel returns to eNone and refreshes.
 */
using GameKernel;
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/EquipItemSetting/Panel_EquipItemInventory",
             "Anchor_Center")]
public class UIPanel_EquipItemInventory : MonoBehaviour
{

    public GameObject DragPanel;
    public GameObject Grid;
    public UILabel Own_Value;
    public UILabel Label_SellCount;
    public UILabel Label_DisassembleCount;
    public GameObject Buttons;
    public GameObject Sell_Buttons;
    public GameObject Disassemble_Buttons;
    public UIPanel_EquipItemInvenSort panel_EquipItemInvenSort;

    /// <summary>
    /// The popup mode decides which extras a refresh adds, which button group
    /// UpdateEquipItemInventory shows, and whether locked items are hidden. The values start at 1,
    /// so a default(E_InventoryPopupMode) of 0 matches none of them.
    /// </summary>
    public enum E_InventoryPopupMode
    {
        eNone = 1,              // 화면 보여질 때
        eSellPopup,             // 판매 상태
        eDisassemblePopup,      // 분해 상태
        eManufacturePopup,      // 개발 상태
    }

    /// <summary>
    /// Capacities of the sell and disassemble selections. They are read only by the count labels
    /// and by the IsSellEquipItemListFull / IsDisassembleEquipItemListFull checks. The Insert
    /// methods themselves do not enforce them.
    /// </summary>
    private int mEquipItem_SellMaxCount = 10;
    private int mEquipItem_DisassembleMaxCount = 10;

    /// <summary>
    /// The list currently bound to the scroll view. Each refresh replaces it with a fresh copy, so
    /// UpdateItem indexes it by the list position.
    /// </summary>
    private List<EquipItemInfo> m_EquipItemInfoList = new List<EquipItemInfo>();
    /// <summary>
    /// Manufacturable items built from the item table on the first manufacture-mode refresh. They
    /// are reused on every later refresh because the list is rebuilt only while it is empty.
    /// </summary>
    private List<EquipItemInfo> m_ManufactureEquipItemInfoList = new List<EquipItemInfo>();

    private Dictionary<long, EquipItemInfo> m_EquipItemSellList = new Dictionary<long, EquipItemInfo>();            // 판매 선택 장비 보관 리스트
    private Dictionary<long, EquipItemInfo> m_EquipItemDisassembleList = new Dictionary<long, EquipItemInfo>();     // 분해 선택 장비 보관 리스트    

    private E_InventoryPopupMode m_popupMode = E_InventoryPopupMode.eNone;

    public E_InventoryPopupMode  PopUpMode
    {
        get { return m_popupMode; }
    }

	/// <summary>
	/// Registers this instance with PanelRoot under its own type, so the
	/// PanelRoot.Get/Hide&lt;UIPanel_EquipItemInventory&gt; calls made elsewhere in this class can
	/// reach it.
	/// </summary>
	void Awake(){
		PanelRoot.Register<UIPanel_EquipItemInventory>(this, null);
	}
	
	void OnDestroy(){
		DragPanel = null; 
		Grid = null;
		Own_Value = null;
		Label_SellCount = null;
		Label_DisassembleCount = null;
		Buttons = null;
		Sell_Buttons = null;
		Disassemble_Buttons = null;
		panel_EquipItemInvenSort = null;
		
		m_EquipItemInfoList = null;
		m_ManufactureEquipItemInfoList = null;
		m_EquipItemSellList = null;
		m_EquipItemDisassembleList = null;
	}

    /// <summary>
    /// Before hiding both equipment panels, this refreshes the hero info popup if it is open and
    /// hides the item-info and change-comparison popups.
    /// </summary>
    public void OnCloseEquipItemSetting()
    {
        // 영웅 상세정보 Reset
        if (PanelRoot.Contains<UIPanel_HeroInfo_Popup>())
        {
            PanelRoot.Get<UIPanel_HeroInfo_Popup>().UpdateHeroInfo(true);
        }

        // Pop up Close
        if (PanelRoot.Contains<UIPanel_EquipItemInfo_Popup>())
        {
            PanelRoot.Hide<UIPanel_EquipItemInfo_Popup>();
        }

        // 아이템 착용 설정 비교 창 close
        if (PanelRoot.Contains<UIPanel_EquipItemChangeInfo_Popup>())
        {

            PanelRoot.Hide<UIPanel_EquipItemChangeInfo_Popup>();
        }

        PanelRoot.Hide<UIPanel_EquipItemSetting>();        
        PanelRoot.Hide<UIPanel_EquipItemInventory>();
    }    

    // Sort 누루면 들어옴.
    public void ReFreshEquipItemList_Sort()
    {        
        // choice조각 모두 Clear
        ClearAllChoicedEquipItemList();

        // 화면 갱신.
        StartCoroutine(Coroutine_ReFreshEquipItemList(true));
    }

    // 잠금 상태 업데이트
    public void UpdateEquipItemLock(long i_item_no)
    {
        int iChildCount = Grid.transform.childCount;
        if (iChildCount <= 0)
        {
            return;
        }

        for (int i = 0; i < iChildCount; i++)
        {
            Transform traChild = Grid.transform.GetChild(i);
            if (null == traChild)
            {
                continue;
            }

            GameObject goChild = traChild.gameObject;
            if (null == goChild)
            {
                continue;
            }

            if (false == goChild.activeSelf)
            {
                continue;
            }

            UIItem_EquipItem uiEquipItem = goChild.GetComponent<UIItem_EquipItem>() as UIItem_EquipItem;
            if (null != uiEquipItem)
            {
                if (uiEquipItem.equipItemInfo.item_no == i_item_no)
                {
                    uiEquipItem.Update_Item_State();
                    return;
                }
            }
        }
    }

    // 선택되어있는 아이템 리스트 갱신
    public void ClearAllChoicedEquipItemList()
    {
        // With an empty backing list the method returns before the slots are redrawn, so any check
        // marks already drawn stay as they are.
        if (m_EquipItemInfoList.Count <= 0)
        {
            return;
        }

        // 가지고 있는 리스트의 아이템 체크 삭제.
        foreach (EquipItemInfo i_item in m_EquipItemInfoList)
        {
            if (true == i_item.isChoiced)
            {
                i_item.isChoiced = false;
            }
        }


        // 표시되고 있는 슬롯의 Check, 나타나도록 다시 그림.
        int iChildCount = Grid.transform.childCount;
        if (iChildCount <= 0)
        {
            return;
        }

        // Each active slot redraws its check mark from isChoiced, which the loop above has just
        // set to false for every listed item.
        for (int i = 0; i < iChildCount; i++)
        {
            Transform traChild = Grid.transform.GetChild(i);
            if (null == traChild)
            {
                continue;
            }

            GameObject goChild = traChild.gameObject;
            if (null == goChild)
            {
                continue;
            }

            if (false == goChild.activeSelf)
            {
                continue;
            }

            UIItem_EquipItem uiEquipItem = goChild.GetComponent<UIItem_EquipItem>() as UIItem_EquipItem;
            if (null != uiEquipItem)
            {
                uiEquipItem.Update_Item_ChoicedCheck();
            }
        }
    }

    /// <summary>
    /// Touch input is disabled and the loading panel shown for the whole refresh. Both are restored
    /// only at the end, after the slots are rebuilt. The step order matters: copy from Player_Info,
    /// clear both selections, run the mode-specific filtering and sort, optionally update buttons,
    /// then remove and re-add the slots.
    /// </summary>
    IEnumerator Coroutine_ReFreshEquipItemList(bool refreshInvenUserChoice = true)
    {
        Player_Info.instance.useTouch(false);
        PanelRoot.Show<UIPanel_SyncLoading>();

        m_EquipItemInfoList.Clear();
        // 기존에 가지고 있던 List를 불러들인다.
        m_EquipItemInfoList = new List<EquipItemInfo>(Player_Info.instance.EquipItemList.Values);
        m_EquipItemSellList.Clear();
        m_EquipItemDisassembleList.Clear();

        // 모드확인 - Sort에 따른 리스트에 추가하는 건 다름.
        switch (m_popupMode)
        {
            // 화면 보여질 때
            case E_InventoryPopupMode.eNone:
                {
                    // StartCoroutine runs Coroutine_Sort up to its first yield. Because the sort
                    // yields only with yield break, it completes before the next line.
                    yield return StartCoroutine(Coroutine_Sort());      // Sort순서에 따른 리스트 공유.

                    // 장비 보유 수
                    Own_Value.text = Player_Info.instance.EquipItemList.Count.ToString() + "/" + Player_Info.instance.EquipItemSlotCount.ToString();

                    EquipItemInfo equipItemInfo = null;

                    // 구입 슬롯갯수가 MAX가 아닐경우 슬롯구입 창 추가하기.
                    if (Player_Info.instance.EquipItemSlotCount != Player_Info.instance.EquipItemSlotCount_Max)
                    {
                        equipItemInfo = new EquipItemInfo();
                        equipItemInfo.Clear();
                        equipItemInfo.invenMode = EquipItemInfo.E_InventoryMode.eBuy;

                        m_EquipItemInfoList.Add(equipItemInfo);
                    }
                }
                break;

            // 개발 모드
            case E_InventoryPopupMode.eManufacturePopup:
                {
                    // 개발 아이템 리스트.
                    if (0 >= m_ManufactureEquipItemInfoList.Count)
                    {
                        EquipItemInfo equipItemInfo = null;

                        GameKernel.TableBase table = GameKernel.GameDatabase.FindTable("Table_EquipItem_Info");
                        int count = table.Values.Count;

                        Record_EquipItem_Info recordEquipItemInfo = null;

                        for (int i = 0; i < count; i++)
                        {
                            recordEquipItemInfo = table.Values[i] as Record_EquipItem_Info;

                            if (true == recordEquipItemInfo.IsLegendEquipitemGrade &&
                                true == recordEquipItemInfo.IsLegendEquipitemType &&
                                true == recordEquipItemInfo.IsManufactureEquipItem)
                            {
                                equipItemInfo = new EquipItemInfo();
                                equipItemInfo.Clear();

                                equipItemInfo.recordEquipItemInfo = recordEquipItemInfo;
                                equipItemInfo.invenMode = EquipItemInfo.E_InventoryMode.eManufacture;


                                // 개발 창에서는 리스트에 추가한다.
                                m_ManufactureEquipItemInfoList.Add(equipItemInfo);
                            }
                        }
                    }

                    yield return StartCoroutine(Coroutine_Sort());                      // Sort순서에 따른 리스트 공유.
                }
                break;

            // 판매 모드
            case E_InventoryPopupMode.eSellPopup:
                {
                    yield return StartCoroutine(Coroutine_Sort());      // Sort순서에 따른 리스트 공유.

                    // 잠금 상태인 것 clear
                    for (int i = 0; i < m_EquipItemInfoList.Count; )
                    {
                        // 잠금상태 확인.
                        if (m_EquipItemInfoList[i].isLocked == true)
                        {
                            m_EquipItemInfoList.RemoveAt(i);
                            continue;
                        }

                        i++;
                    }

                    // The sell selection was cleared above, so on a refresh this label always
                    // reads "0 (0/10)" with the default capacity.
                    string szPrice = string.Format("{0:#,0}", GetSellPrice());
                    Label_SellCount.text = szPrice + " (" + m_EquipItemSellList.Count.ToString() + "/" + mEquipItem_SellMaxCount.ToString() + ")";
                }
                break;

            // 분해 모드
            case E_InventoryPopupMode.eDisassemblePopup:
                {
                    yield return StartCoroutine(Coroutine_Sort());      // Sort순서에 따른 리스트 공유.

                    // 잠금 상태인 것 clear
                    for (int i = 0; i < m_EquipItemInfoList.Count; )
                    {
                        // 잠금상태 확인.
                        if (m_EquipItemInfoList[i].isLocked == true)
                        {
                            m_EquipItemInfoList.RemoveAt(i);
                            continue;
                        }

                        i++;
                    }

                    Label_DisassembleCount.text = m_EquipItemDisassembleList.Count.ToString() + "/" + mEquipItem_DisassembleMaxCount.ToString();
                }
                break;
        }

        // When true, UpdateEquipItemInventory switches the button groups to match the mode, closes
        // related popups and clears the selections again. Those clears also reset isChoiced on the
        // selected items.
        if (refreshInvenUserChoice == true)
        {
            // 상황에 맞도록 업데이트 팝업 버튼, UI 재연출
            UpdateEquipItemInventory();
        }

        // Both coroutines are awaited in order: the old slots are removed before the list is
        // initialised with the new count.
        yield return StartCoroutine(Coroutine_DeleteAllEquipItemList());        
        yield return StartCoroutine(Coroutine_AddEquipItemList());

        PanelRoot.Hide<UIPanel_SyncLoading>();
        Player_Info.instance.useTouch(true);
    }

    // 캐릭터 EquipItem 정보 삭제
    IEnumerator Coroutine_DeleteAllEquipItemList()
    {
        DragPanel.GetComponent<UIDraggablePanel2>().RemoveAll();

        yield break;
    }

    IEnumerator Coroutine_AddEquipItemList()
    {
        // widgetsAreStatic is turned off while the slots are created and positioned, and its
        // previous value is restored after panel.Refresh, so NGUI updates the new widgets during
        // the rebuild.
        UIPanel panel = NGUITools.FindInParents<UIPanel>(DragPanel);
        bool widgetsAreStatic = panel.widgetsAreStatic;
        panel.widgetsAreStatic = false;

        // The scroll list is initialised with the item count and UpdateItem as the per-slot
        // binder. The loop below then waits each frame until InitComplete is set, so repositioning
        // happens only after every slot exists.
        yield return StartCoroutine(DragPanel.GetComponent<UIDraggablePanel2>().Coroutine_Init(m_EquipItemInfoList.Count, UpdateItem, new WaitForEndOfFrame()));

        while (!DragPanel.GetComponent<UIDraggablePanel2>().InitComplete)
        {
            // 목록 생성이 끝나기 전에 보여지지 않도록 코루틴 완료까지 대기한다.
            yield return new WaitForEndOfFrame();
        }

        Grid.GetComponent<UIGrid>().Reposition();
        DragPanel.GetComponent<UIDraggablePanel2>().ResetPosition();

        panel.Refresh();
        panel.widgetsAreStatic = widgetsAreStatic;
    }

    /// <summary>
    /// This is the binder called by the scroll list for a slot at a list index. Indexes past the
    /// end of the list are ignored. A slot is rebound when it has no info yet or shows a different
    /// item_no. It is also always rebound for purchase and manufacture entries. An eEmpty entry is
    /// rebound only when the slot is not already in eEmpty mode. A slot already showing the same
    /// ordinary item is left untouched.
    /// </summary>
    private void UpdateItem(UIListItem item, int index)
    {
        if (index >= m_EquipItemInfoList.Count)
        {
            return;
        }

        UIItem_EquipItem equipItem = item.Target.GetComponent<UIItem_EquipItem>();
        if (null != equipItem)
        {
            if (equipItem.equipItemInfo != null)
            {
                if (equipItem.equipItemInfo.item_no != m_EquipItemInfoList[index].item_no) // index를 가져 오는데 내가 가진것과 index번째 빈 슬롯이 일치하는지 체크한다.
                {
                    equipItem.equipItemInfo = m_EquipItemInfoList[index];
                    equipItem.UpdateInfo();
                }
                else if (m_EquipItemInfoList[index].invenMode == EquipItemInfo.E_InventoryMode.eBuy || m_EquipItemInfoList[index].invenMode == EquipItemInfo.E_InventoryMode.eManufacture)
                {

                    equipItem.equipItemInfo = m_EquipItemInfoList[index];
                    equipItem.UpdateInfo();
                }
                else if (m_EquipItemInfoList[index].invenMode == EquipItemInfo.E_InventoryMode.eEmpty && equipItem.equipItemInfo.invenMode != m_EquipItemInfoList[index].invenMode)
                {
                    // EquipItemInfo.E_InventoryMode.eEmpty 인 상태에서 다시 한번 eEmpty상태가 되어 있으면 갱신하지 않는다. 즉 갱신 한 상황인데 또 갱신을 하여서 옵션을 보여주지 못하므로..
                    equipItem.equipItemInfo = m_EquipItemInfoList[index];
                    equipItem.UpdateInfo();
                }
            }
            else // 장비 정보가 없는것은 처음에 할당받은 경우 이다.
            {
                equipItem.equipItemInfo = m_EquipItemInfoList[index];
                equipItem.UpdateInfo();
            }
        }
    }

    /// <summary>
    /// This method starts the refresh without waiting for it. Callers that change m_popupMode just
    /// before calling it get a list built for the new mode.
    /// </summary>
    public void ReFreshEquipItemList(bool refreshInvenUserChoice = true)
    {
        StartCoroutine(Coroutine_ReFreshEquipItemList(refreshInvenUserChoice));
    }

    //-------------------------------------------------
    // 분해
    void OnClick_Select_Disassemble()
    {
        // When UITouchBlocker.TryLock(0.4f) fails, the click is ignored. This guard is shared by
        // every click handler here.
        if (!UITouchBlocker.TryLock(0.4f))
            return;
            

        if (PanelRoot.Contains<UIPanel_EquipItemSetting>())
        {
            // OnIn is called on the equipment setting panel before the mode switch, whenever that
            // panel is present.
            PanelRoot.Get<UIPanel_EquipItemSetting>().OnIn();
        }

        // 모드 변경
        m_popupMode = E_InventoryPopupMode.eDisassemblePopup;
        ReFreshEquipItemList();
    }

    // 판매
    void OnClick_Select_Sell()
    {
        if (!UITouchBlocker.TryLock(0.4f))
            return;

        if (PanelRoot.Contains<UIPanel_EquipItemSetting>())
        {
            PanelRoot.Get<UIPanel_EquipItemSetting>().OnIn();
        }

        // 모드 변경
        m_popupMode = E_InventoryPopupMode.eSellPopup;
        ReFreshEquipItemList();
    }

    // 취소(닫기)
    void OnClick_Reset_InvenMode()
    {
        if (!UITouchBlocker.TryLock(0.4f))
            return;

        // 모드 변경
        m_popupMode = E_InventoryPopupMode.eNone;
        ReFreshEquipItemList();
    }

    // 인벤 Sort
    IEnumerator Coroutine_Sort()
    {
        switch (panel_EquipItemInvenSort.CurrentSortType)
        {
            case UIPanel_EquipItemInvenSort.eSortType.eWeapon:
                {
                    // RemoveAt with a held index uses the same skip-free pattern as the lock
                    // filter: i advances only past entries that are kept.
                    for (int i = 0; i < m_EquipItemInfoList.Count; )
                    {
                        if (m_EquipItemInfoList[i].InvenType() != EquipItemInfo.E_InventoryType.eWeapon)
                        {
                            m_EquipItemInfoList.RemoveAt(i);
                            continue;
                        }

                        ++i;
                    }
                }
                break;

            case UIPanel_EquipItemInvenSort.eSortType.eArmor:
                {
                    for (int i = 0; i < m_EquipItemInfoList.Count; )
                    {
                        if (m_EquipItemInfoList[i].InvenType() != EquipItemInfo.E_InventoryType.eArmor)
                        {
                            m_EquipItemInfoList.RemoveAt(i);
                            continue;
                        }

                        ++i;
                    }
                }
                break;

            case UIPanel_EquipItemInvenSort.eSortType.eAccessory:
                {
                    for (int i = 0; i < m_EquipItemInfoList.Count; )
                    {
                        if (m_EquipItemInfoList[i].InvenType() != EquipItemInfo.E_InventoryType.eAcc)
                        {
                            m_EquipItemInfoList.RemoveAt(i);
                            continue;
                        }

                        ++i;
                    }
                }
                break;

            case UIPanel_EquipItemInvenSort.eSortType.eManufacture:
                m_EquipItemInfoList.Clear();
                m_EquipItemInfoList = new List<EquipItemInfo>(m_ManufactureEquipItemInfoList);
                break;
        }

        m_EquipItemInfoList.Sort(new EquipItemComparer_Default());

        yield break;
    }    

    // 선택 장비 목록 업데이트
    public void UpdateEquipItemInventory()
    {
        // 모드확인 - Sort에 따른 리스트에 추가하는 건 다름.
        switch (m_popupMode)
        {
            case E_InventoryPopupMode.eNone:

                // InfoPopup 버튼 처리
                if (PanelRoot.Contains<UIPanel_EquipItemInfo_Popup>())
                {
                    PanelRoot.Get<UIPanel_EquipItemInfo_Popup>().OnCloseEquipItemInfo_Popup();
                }
                else
                {
                    // choice조각 모두 Clear
                    ClearAllChoicedEquipItemList();
                }

                Buttons.SetActive(true);
                Sell_Buttons.SetActive(false);
                Disassemble_Buttons.SetActive(false);

                // 아이템 착용 설정 비교 창 close
                if (PanelRoot.Contains<UIPanel_EquipItemChangeInfo_Popup>())
                {
                    PanelRoot.Hide<UIPanel_EquipItemChangeInfo_Popup>();
                }
                break;

            // 판매상태로 복구 
            case E_InventoryPopupMode.eSellPopup:

                // InfoPopup 버튼 처리
                if (PanelRoot.Contains<UIPanel_EquipItemInfo_Popup>())
                {
                    PanelRoot.Get<UIPanel_EquipItemInfo_Popup>().OnCloseEquipItemInfo_Popup();
                }
                else
                {
                    // choice조각 모두 Clear
                    ClearAllChoicedEquipItemList();
                }

                Buttons.SetActive(false);
                Sell_Buttons.SetActive(true);
                Disassemble_Buttons.SetActive(false);

                // 아이템 착용 설정 비교 창 close
                if (PanelRoot.Contains<UIPanel_EquipItemChangeInfo_Popup>())
                {
                    PanelRoot.Hide<UIPanel_EquipItemChangeInfo_Popup>();
                }
                break;

            // 분해상태로 복구
            case E_InventoryPopupMode.eDisassemblePopup:

                // InfoPopup 버튼 처리
                if (PanelRoot.Contains<UIPanel_EquipItemInfo_Popup>())
                {
                    PanelRoot.Get<UIPanel_EquipItemInfo_Popup>().OnCloseEquipItemInfo_Popup();
                }
                else
                {
                    // choice조각 모두 Clear
                    ClearAllChoicedEquipItemList();
                }

                Buttons.SetActive(false);
                Sell_Buttons.SetActive(false);
                Disassemble_Buttons.SetActive(true);

                // 아이템 착용 설정 비교 창 close
                if (PanelRoot.Contains<UIPanel_EquipItemChangeInfo_Popup>())
                {
                    PanelRoot.Hide<UIPanel_EquipItemChangeInfo_Popup>();
                }
                break;

            // 개발상태로 복구
            case E_InventoryPopupMode.eManufacturePopup:

                // InfoPopup 버튼 처리
                if (PanelRoot.Contains<UIPanel_EquipItemInfo_Popup>())
                {
                    PanelRoot.Get<UIPanel_EquipItemInfo_Popup>().OnCloseEquipItemInfo_Popup();
                }
                else
                {
                    // choice조각 모두 Clear
                    ClearAllChoicedEquipItemList();
                }

                Buttons.SetActive(false);
                Sell_Buttons.SetActive(false);
                Disassemble_Buttons.SetActive(false);

                // 아이템 착용 설정 비교 창 close
                if (PanelRoot.Contains<UIPanel_EquipItemChangeInfo_Popup>())
                {
                    PanelRoot.Hide<UIPanel_EquipItemChangeInfo_Popup>();
                }
                break;

        }

        // 판매 장비 모두 Clear
        ClearEquipItemSellList();

        // 분해 장비 모두 Clear
        ClearEquipItemDisassembleList();
    }

    //-------------------------------------------------
    // 분해 리스트 작업
    // 분해 리스트 Clear
    public void ClearEquipItemDisassembleList()
    {
        // Disassemble에서 카운트가 남아 있으면 모든 칸을 체크 비우기
        if (m_EquipItemDisassembleList.Count > 0)
        {
            foreach (KeyValuePair<long, EquipItemInfo> equipItemDisassemblePair in m_EquipItemDisassembleList)
            {
                equipItemDisassemblePair.Value.isChoiced = false;
            }
        }

        m_EquipItemDisassembleList.Clear();
    }

    // 분해 리스트 추가
    public bool InsertEquipItemDisassembleList(EquipItemInfo i_equipItemInfo)
    {
        if (null == i_equipItemInfo)
        {
            return false;
        }

        if (false == m_EquipItemDisassembleList.ContainsKey(i_equipItemInfo.item_no))
        {
            m_EquipItemDisassembleList.Add(i_equipItemInfo.item_no, i_equipItemInfo);

            Label_DisassembleCount.text = m_EquipItemDisassembleList.Count.ToString() + "/" + mEquipItem_DisassembleMaxCount.ToString();
            return true;
        }

        return false;
    }

    // 분해 리스트 삭제
    public bool RemoveEquipItemDisassembleList(EquipItemInfo i_equipItemInfo)
    {
        if (null == i_equipItemInfo)
        {
            return false;
        }

        if (true == m_EquipItemDisassembleList.ContainsKey(i_equipItemInfo.item_no))
        {

            m_EquipItemDisassembleList.Remove(i_equipItemInfo.item_no);

            Label_DisassembleCount.text = m_EquipItemDisassembleList.Count.ToString() + "/" + mEquipItem_DisassembleMaxCount.ToString();
            return true;
        }

        return false;
    }

    // 분해 리스트 체크
    public bool IsDisassembleEquipItemListFull()
    {
        if (m_EquipItemDisassembleList.Count < mEquipItem_DisassembleMaxCount)
        {
            // 최대 아님
            return false;
        }

        return true;
    }

    /// <summary>
    /// Disassembly confirmation is a chain of checks. An empty selection only shows a notice. If
    /// any item has grade 3 or higher, a warning is shown whose Yes button continues to the enchant
    /// check. The enchant check warns about enchanted items, and its Yes button continues to the
    /// final count confirmation. Without warnings, each step calls the next one directly.
    /// </summary>
    void OnClick_Disassemble_OK()
    {
        if (!UITouchBlocker.TryLock(0.4f))
            return;
            

        if (m_EquipItemDisassembleList.Count == 0)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.EquipItem.SelectDisassembleEquipItem"), null);
            return;
        }

        if (m_EquipItemDisassembleList.Count > 0)
        {
            foreach (KeyValuePair<long, EquipItemInfo> equipItemDisassemblePair in m_EquipItemDisassembleList)
            {
                if (3 <= (int)equipItemDisassemblePair.Value.recordEquipItemInfo.Grade)   // 3등급 이상이면
                {
                    PanelRoot.Show<UIPanel_Message_YesNo_Sub>().ShowMessage(LocaleString.Find("Lobby.EquipItem.Disassemble.3GradeEquipItem"), IsEnchant_EquipItemDisassemble, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
                    return;
                }
            }            
        }

        IsEnchant_EquipItemDisassemble();
    }


    /// <summary>
    /// The enchant warning appears when at least one selected item has enchant_lv above 0. Yes
    /// leads to EquipItemDisassemble; otherwise the method moves on immediately.
    /// </summary>
    private void IsEnchant_EquipItemDisassemble()
    {
        if (m_EquipItemDisassembleList.Count > 0)
        {
            foreach (KeyValuePair<long, EquipItemInfo> equipItemDisassemblePair in m_EquipItemDisassembleList)
            {
                if(0 < equipItemDisassemblePair.Value.enchant_lv.Value)                                                      // 강화 수치 체크
                {
                    PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Lobby.EquipItem.Disassemble.EnchantEquipItem"), EquipItemDisassemble, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
                    return;
                }
            }
        }

        EquipItemDisassemble();
    }   
    
    /// <summary>
    /// The message is formatted with the number of selected items. When PanelRoot reports that
    /// YesNo_Sub is present, which it is after the grade warning, the plain YesNo panel is used
    /// instead; otherwise YesNo_Sub is used. Yes starts the server call.
    /// </summary>
    void EquipItemDisassemble()
    {
        string msg = string.Format(LocaleString.Find("Lobby.EquipItem.DisassembleEquipItem"), m_EquipItemDisassembleList.Count);

        if (PanelRoot.Contains<UIPanel_Message_YesNo_Sub>())
        {
            PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(msg,
                                        OnDisassemble,
                                        null,
                                        string.Empty,
                                        string.Empty);
        }
        else
        {
            PanelRoot.Show<UIPanel_Message_YesNo_Sub>().ShowMessage(msg,
                                        OnDisassemble,
                                        null,
                                        string.Empty,
                                        string.Empty);
        }
    }

    void OnDisassemble()
    {
        StartCoroutine(Coroutine_P_CHARACTER_ITEM_DISASSEMBLE());
    }

    /// <summary>
    /// This sends every selected item as an item_no plus table index pair. A non-zero o_result goes
    /// to the shared error handler and stops the coroutine before any local state changes.
    /// </summary>
    public IEnumerator Coroutine_P_CHARACTER_ITEM_DISASSEMBLE()
    {
        // 장비 분해 Process 시작
        WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        List<equip_item_extraction_elem> list_disassemble_equipItem = new List<equip_item_extraction_elem>();

        // index, item_no, 장비 목록 채우기
        if (m_EquipItemDisassembleList.Count > 0)
        {
            foreach (KeyValuePair<long, EquipItemInfo> equipItemDisassemblePair in m_EquipItemDisassembleList)
            {
                list_disassemble_equipItem.Add(new equip_item_extraction_elem { item_no = equipItemDisassemblePair.Value.item_no,
                                                                                item_index = (int)equipItemDisassemblePair.Value.recordEquipItemInfo.Index } );
            }
        }

        CoroutineExention.Coroutine<o_character_equip_item_e> arEncrypt
            = CryptoFacade.EncryptCallServiceEx(
                  webFacade,
                  webFacade.Service.P_CHARACTER_ITEM_E,
                  webFacade.Service.BeginSP_CALL_RAW_GAME,
                  webFacade.Service.EndSP_CALL_RAW_GAME,
                  new i_character_equip_item_e { i_user_no = Player_Info.instance.User_no,                              
                                                 i_equip_item_list = list_disassemble_equipItem.ToArray()
                                               });

        yield return arEncrypt.coroutine;

        o_character_equip_item_e output = arEncrypt.Value;
        if (output.o_result != 0)
        {
            yield return RootScript.HandleLogicErrorWebService<o_character_equip_item_e>(output);
            yield break;
        }

        // 갱신
        int takeWeaponStone = (int)(output.o_cur_weapon_stone - Player_Info.instance.WeaponStone);
        int takeArmorStone = (int)(output.o_cur_armor_stone - Player_Info.instance.ArmorStone);
        int takeAccStone = (int)(output.o_cur_acc_stone - Player_Info.instance.AccStone);
        int successLevel = (int)output.o_success_grade;

        Player_Info.instance.WeaponStone = output.o_cur_weapon_stone;
        Player_Info.instance.ArmorStone = output.o_cur_armor_stone;
        Player_Info.instance.AccStone = output.o_cur_acc_stone;

        // 리스트에 기존 아이템 삭제
        if (m_EquipItemDisassembleList.Count > 0)
        {
            foreach (KeyValuePair<long, EquipItemInfo> equipItemDisassemblePair in m_EquipItemDisassembleList)
            {
                Player_Info.instance.RemoveEquipItemList(equipItemDisassemblePair.Value.item_no);
            }
        }

        // 분해 성공 하면
        // 장비 분해가 모두 완료되면 화면을 초기화 하고, 보낸 분해 목록을 Clear 해준다.
        m_popupMode = E_InventoryPopupMode.eNone;
        // The refresh finishes before the result popup opens, so the popup shows over the rebuilt
        // inventory.
        yield return StartCoroutine(Coroutine_ReFreshEquipItemList());

        // 분해 결과 창 나오게..
        PanelRoot.Show<UIPanel_Crush_Result_Popup>().ShowEquipItemDisassembleResult((int)takeWeaponStone, (int)takeArmorStone, (int)takeAccStone, (int)successLevel);
    }

    //-------------------------------------------------
    // 판매 리스트 작업

    int GetSellPrice()
    {
        int iPrice = 0;

        if (m_EquipItemSellList.Count > 0)
        {
            foreach (KeyValuePair<long, EquipItemInfo> equipItemSellPair in m_EquipItemSellList)
            {
                Record_EquipItem_Cost_Info costInfo = GameDatabase.FindRecord("Table_EquipItem_Cost_Info", equipItemSellPair.Value.recordEquipItemInfo.Grade) as Record_EquipItem_Cost_Info;
                if (costInfo != null)
                {
                    iPrice += (int)costInfo.Sell;
                }
            }
        }

        return iPrice;
    }

    // 판매 리스트 추가
    public bool InsertEquipItemSellList(EquipItemInfo i_equipItemInfo)
    {
        if (null == i_equipItemInfo)
        {
            return false;
        }

        if (false == m_EquipItemSellList.ContainsKey(i_equipItemInfo.item_no))
        {
            m_EquipItemSellList.Add(i_equipItemInfo.item_no, i_equipItemInfo);

            string szPrice = string.Format("{0:#,0}", GetSellPrice());
            Label_SellCount.text = szPrice + " (" + m_EquipItemSellList.Count.ToString() + "/" + mEquipItem_SellMaxCount.ToString() + ")";
            return true;
        }

        return false;
    }

    // 판매 리스트 삭제
    public bool RemoveEquipItemSellList(EquipItemInfo i_equipItemInfo)
    {
        if (null == i_equipItemInfo)
        {
            return false;
        }

        if (true == m_EquipItemSellList.ContainsKey(i_equipItemInfo.item_no))
        {
            m_EquipItemSellList.Remove(i_equipItemInfo.item_no);

            string szPrice = string.Format("{0:#,0}", GetSellPrice());
            Label_SellCount.text = szPrice + " (" + m_EquipItemSellList.Count.ToString() + "/" + mEquipItem_SellMaxCount.ToString() + ")";
            return true;
        }

        return false;
    }

    // 판매 리스트 Clear
    public void ClearEquipItemSellList()
    {
        // Sell에서 카운트가 남아 있으면 모든 칸을 체크 비우기
        if (m_EquipItemSellList.Count > 0)
        {
            foreach (KeyValuePair<long, EquipItemInfo> equipItemSellPair in m_EquipItemSellList)
            {
                equipItemSellPair.Value.isChoiced = false;
            }
        }

        m_EquipItemSellList.Clear();
    }

    // 판매 리스트 체크
    public bool IsSellEquipItemListFull()
    {
        if (m_EquipItemSellList.Count < mEquipItem_SellMaxCount)
        {
            // 최대 아님
            return false;
        }

        return true;
    }

    /// <summary>
    /// The sell confirmation has the same shape as the disassemble chain: an empty-selection
    /// notice, then a grade 3 or higher warning, then an enchant warning, then a final confirmation
    /// showing the gold to be received.
    /// </summary>
    void OnClick_Sell_OK()
    {
        if (!UITouchBlocker.TryLock(0.4f))
            return;

        if (m_EquipItemSellList.Count == 0)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.EquipItem.SelectSellEquipItem"), null);
            return;
        }

        if (m_EquipItemSellList.Count > 0)
        {
            foreach (KeyValuePair<long, EquipItemInfo> equipItemSellPair in m_EquipItemSellList)
            {
                if (3 <= (int)equipItemSellPair.Value.recordEquipItemInfo.Grade)   // 3등급 이상이면
                {
                    PanelRoot.Show<UIPanel_Message_YesNo_Sub>().ShowMessage(LocaleString.Find("Lobby.EquipItem.3GradeEquipItem"), IsEnchant_EquipItemSell, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
                    return;
                }
            }
        }

        IsEnchant_EquipItemSell();
    }

    private void IsEnchant_EquipItemSell()
    {
        if (m_EquipItemSellList.Count > 0)
        {
            foreach (KeyValuePair<long, EquipItemInfo> equipItemSellPair in m_EquipItemSellList)
            {
                if (0 < equipItemSellPair.Value.enchant_lv.Value)                                                      // 강화 수치 체크
                {
                    PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Lobby.EquipItem.EnchantEquipItem"), EquipItemSell, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
                    return;
                }
            }
        }

        EquipItemSell();
    }  

    /// <summary>
    /// The final message shows the formatted sum from GetSellPrice. This is computed on the client;
    /// the gold actually credited comes from the server response in
    /// Coroutine_P_CHARACTER_ITEM_DELETE.
    /// </summary>
    void EquipItemSell()
	{
		// 팝업 받아오는 골드
		int gold = GetSellPrice();

        // 획득할 골드
        string szGold = string.Format("{0:#,0}", gold);

        string msg = string.Format(LocaleString.Find("Lobby.EquipItem.SellEquipItem"), szGold);

        if (PanelRoot.Contains<UIPanel_Message_YesNo_Sub>())
        {
            PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(msg,
                                        OnSell,
                                        null,
                                        string.Empty,
                                        string.Empty);
        }
        else
        {
            PanelRoot.Show<UIPanel_Message_YesNo_Sub>().ShowMessage(msg,
                                        OnSell,
                                        null,
                                        string.Empty,
                                        string.Empty);
        }
    }

	void OnSell()
	{
		StartCoroutine(Coroutine_P_CHARACTER_ITEM_DELETE());
	}
	
    /// <summary>
    /// This has the same structure as the disassemble call, with item_no and index pairs per
    /// selected item. On a non-zero o_result it returns through the error handler before any gold
    /// or items change.
    /// </summary>
    public IEnumerator Coroutine_P_CHARACTER_ITEM_DELETE()
    {
        WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        List<item_delete_info> list_del_equipItem = new List<item_delete_info>();

        // index, item_no, 장비 목록 채우기
		if (m_EquipItemSellList.Count > 0)
        {
            foreach (KeyValuePair<long, EquipItemInfo> equipItemSellPair in m_EquipItemSellList)
            {
                list_del_equipItem.Add(new item_delete_info { item_no = equipItemSellPair.Value.item_no, item_index = (int)equipItemSellPair.Value.recordEquipItemInfo.Index });
            }
        }

        CoroutineExention.Coroutine<o_character_item_d> arEncrypt
            = CryptoFacade.EncryptCallServiceEx(
                  webFacade,
                  webFacade.Service.P_CHARACTER_ITEM_D,
                  webFacade.Service.BeginSP_CALL_RAW_GAME,
                  webFacade.Service.EndSP_CALL_RAW_GAME,
                  new i_character_item_d
                  {
                      i_user_no = Player_Info.instance.User_no,
                      i_item_list = list_del_equipItem.ToArray()
                  });

        yield return arEncrypt.coroutine;        

        o_character_item_d output = arEncrypt.Value;
        if (output.o_result != 0)
        {
            yield return RootScript.HandleLogicErrorWebService<o_character_item_d>(output);
            yield break;
        }

        // The gold gained is the server total minus the previous local total. For example, 5000
        // becoming 6200 gives 1200. It is computed before Gold is overwritten.
        long gold = output.o_cur_money - Player_Info.instance.Gold;
        Player_Info.instance.Gold = output.o_cur_money;

        // 리스트에 기존 아이템 삭제
		if (m_EquipItemSellList.Count > 0)
        {
            foreach (KeyValuePair<long, EquipItemInfo> equipItemSellPair in m_EquipItemSellList)
            {
                Player_Info.instance.RemoveEquipItemList(equipItemSellPair.Value.item_no);
            }
        }

        m_popupMode = E_InventoryPopupMode.eNone;
        yield return StartCoroutine(Coroutine_ReFreshEquipItemList());
        // The gold quest is updated only for a positive gain, and the quest flush is awaited
        // before the received-gold notice is shown.
        if (0 < gold)
            QuestManager.instance.GetGold_QuestUpdate((int)gold);


        yield return RootScript.StartRootCoroutine(QuestManager.instance.Coroutine_FlushQuestCreateAndUpdate());

        // Notice - Msg
        string msg = string.Format(LocaleString.Find("Lobby.Format.Received.Gold"), gold);
        PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage(msg, null, false);
    }

    // 판매,분해 불가 설정
    public IEnumerator Coroutine_P_MEMBER_ITEM_PROHIBIT_SELLING(EquipItemInfo i_equipitem, bool isInven)
    {
        Player_Info.instance.useTouch(false);

        WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
        CoroutineExention.Coroutine<o_member_item_prohibit_selling> arEncrypt
            = CryptoFacade.EncryptCallServiceEx(
                  webFacade,
                  webFacade.Service.P_MEMBER_ITEM_PROHIBIT_SELLING,
                  webFacade.Service.BeginSP_CALL_RAW_GAME,
                  webFacade.Service.EndSP_CALL_RAW_GAME,
                  new i_member_item_prohibit_selling
                  {
                      i_user_no = Player_Info.instance.User_no,
                      i_item_no = i_equipitem.item_no
                  });

        yield return arEncrypt.coroutine;

        o_member_item_prohibit_selling output = arEncrypt.Value;
        if (output.o_result != 0)
        {
            Player_Info.instance.useTouch(true);

            yield return RootScript.HandleLogicErrorWebService<o_member_item_prohibit_selling>(output);
            yield break;
        }

        // 갱신
        bool bLock = Convert.ToBoolean(output.o_prohibit);
        i_equipitem.isLocked = bLock;

        if (isInven == true)    // 장비 인벤에서 잠금을 할 시에
        {
            UpdateEquipItemLock(i_equipitem.item_no);
        }
        else                    // 장비 셋팅에서 잠금을 할 시에
        {
            PanelRoot.Get<UIPanel_EquipItemSetting>().Update_EquipItem_EquipLock(i_equipitem.item_no);
        }

        Player_Info.instance.useTouch(true);
    }
    
    /// <summary>
    /// The popup mode follows the sort type. The eManufacture sort type forces manufacture mode.
    /// Weapon, armor and accessory leave a sell or disassemble mode in place but drop manufacture
    /// mode back to eNone. Any other sort type leaves the mode unchanged.
    /// </summary>
    public void SetMode()
    {
        // Sort 에 따른 모드 변경.
        switch (panel_EquipItemInvenSort.CurrentSortType)
        {
            case UIPanel_EquipItemInvenSort.eSortType.eWeapon:
            case UIPanel_EquipItemInvenSort.eSortType.eArmor:
            case UIPanel_EquipItemInvenSort.eSortType.eAccessory:
                {
                    if (m_popupMode == E_InventoryPopupMode.eManufacturePopup)
                    {
                        m_popupMode = E_InventoryPopupMode.eNone;
                    }
                }
                break;

            case UIPanel_EquipItemInvenSort.eSortType.eManufacture:
                {
                    m_popupMode = E_InventoryPopupMode.eManufacturePopup;
                }
                break;
        }
    }
};
