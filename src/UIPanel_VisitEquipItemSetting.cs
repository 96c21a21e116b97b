/*
 * Shows a hero's equipment slots. Assigning targetHeroInfo first resets to empty each slot whose
 * type's ConsoleValue entry casts to 1. It then fills every slot not in lock mode from the hero's
 * equipped items. The exit handler also closes the item info popup if it is open, and the detail
 * button opens the detail panel for the same hero.
 */
using UnityEngine;
using System.Collections.Generic;

[UIPanelPrefab("Prefabs/UI/Visit/Panel_VisitEquipItemSetting", "Anchor_Center")]
public class UIPanel_VisitEquipItemSetting : MonoBehaviour
{
    /// <summary>
    /// Slot widgets assigned in the editor. Each is matched to the hero's items by its
    /// eEquipItemType.
    /// </summary>
    public List<UIItem_EquipItemSlot> m_EquipItemSlotInfoList = new List<UIItem_EquipItemSlot>();

    private HeroInfo m_targetHeroInfo;
    /// <summary>
    /// Assigning this property redraws the slots at once; nothing else in the class calls
    /// UpdateEquipItemSlotInfo.
    /// </summary>
    public HeroInfo targetHeroInfo
    {
        get { return m_targetHeroInfo; }
        set { m_targetHeroInfo = value; UpdateEquipItemSlotInfo(); }
    }

    #region Static Function
    #endregion
    #region Monobehaviour Function

    void Awake()
    {
        PanelRoot.Register(this);

        // Registers OnClick_Exit as the undo action, so closing by undo also closes the popup.
        UndoRoot.StackCommand(this, OnClick_Exit);
	}
    
    void OnDestroy()
    {
        m_EquipItemSlotInfoList = null;
        m_targetHeroInfo = null;
    }

    #endregion
    #region Local Function
    /// <summary>
    /// Returns without change when no hero is set. A slot whose type's ConsoleValue is 1 is set to
    /// empty and redrawn. Types with no case, or with a different value, keep their current mode,
    /// and this matters because slots still in lock mode are skipped by Update_EquipItem_Equip.
    /// </summary>
    void UpdateEquipItemSlotInfo()
    {
        if (null == m_targetHeroInfo)
            return;

        foreach (UIItem_EquipItemSlot item in m_EquipItemSlotInfoList)
        {
            switch (item.eEquipItemType)
            {
                case Record_EquipItem_Info.eType.Head:

                    // Inside the switch, continue moves on to the next slot in the foreach, so the
                    // slot is left untouched.
                    if ((int)ConsoleValue.Find("Head") != 1)
                        continue;

                    item.equipItemSlotMode = UIItem_EquipItemSlot.E_EquipItemSlotMode.eEmpty;
                    item.UpdateInfo();

                    break;
                case Record_EquipItem_Info.eType.Body:

                    if ((int)ConsoleValue.Find("Body") != 1)
                        continue;

                    item.equipItemSlotMode = UIItem_EquipItemSlot.E_EquipItemSlotMode.eEmpty;
                    item.UpdateInfo();

                    break;
                case Record_EquipItem_Info.eType.Weapon:

                    if ((int)ConsoleValue.Find("Weapon") != 1)
                        continue;

                    item.equipItemSlotMode = UIItem_EquipItemSlot.E_EquipItemSlotMode.eEmpty;
                    item.UpdateInfo();

                    break;
                case Record_EquipItem_Info.eType.SubWeapon:

                    if ((int)ConsoleValue.Find("SubWeapon") != 1)
                        continue;

                    item.equipItemSlotMode = UIItem_EquipItemSlot.E_EquipItemSlotMode.eEmpty;
                    item.UpdateInfo();

                    break;
                case Record_EquipItem_Info.eType.Pants:

                    if ((int)ConsoleValue.Find("Pants") != 1)
                        continue;

                    item.equipItemSlotMode = UIItem_EquipItemSlot.E_EquipItemSlotMode.eEmpty;
                    item.UpdateInfo();

                    break;
                case Record_EquipItem_Info.eType.Shoes:

                    if ((int)ConsoleValue.Find("Shoes") != 1)
                        continue;

                    item.equipItemSlotMode = UIItem_EquipItemSlot.E_EquipItemSlotMode.eEmpty;
                    item.UpdateInfo();

                    break;
                case Record_EquipItem_Info.eType.Gloves:

                    if ((int)ConsoleValue.Find("Gloves") != 1)
                        continue;

                    item.equipItemSlotMode = UIItem_EquipItemSlot.E_EquipItemSlotMode.eEmpty;
                    item.UpdateInfo();
                    break;
                case Record_EquipItem_Info.eType.Cape:

                    if ((int)ConsoleValue.Find("Cape") != 1)
                        continue;

                    item.equipItemSlotMode = UIItem_EquipItemSlot.E_EquipItemSlotMode.eEmpty;
                    item.UpdateInfo();

                    break;
                case Record_EquipItem_Info.eType.Ring:

                    if ((int)ConsoleValue.Find("Ring") != 1)
                        continue;

                    item.equipItemSlotMode = UIItem_EquipItemSlot.E_EquipItemSlotMode.eEmpty;
                    item.UpdateInfo();

                    break;
                case Record_EquipItem_Info.eType.Bangle:

                    if ((int)ConsoleValue.Find("Bangle") != 1)
                        continue;

                    item.equipItemSlotMode = UIItem_EquipItemSlot.E_EquipItemSlotMode.eEmpty;
                    item.UpdateInfo();

                    break;
                case Record_EquipItem_Info.eType.Earring:

                    if ((int)ConsoleValue.Find("Earring") != 1)
                        continue;

                    item.equipItemSlotMode = UIItem_EquipItemSlot.E_EquipItemSlotMode.eEmpty;
                    item.UpdateInfo();

                    break;
                case Record_EquipItem_Info.eType.Necklace:

                    if ((int)ConsoleValue.Find("Necklace") != 1)
                        continue;

                    item.equipItemSlotMode = UIItem_EquipItemSlot.E_EquipItemSlotMode.eEmpty;
                    item.UpdateInfo();

                    break;
            }
        }

        // Runs after the resets, so slots that were unlocked then receive the hero's items.
        Update_EquipItem_Equip();
    }

    public void OnClick_Exit()
    {
        if (PanelRoot.Contains<UIPanel_EquipItemInfo_Popup>())
            PanelRoot.Hide<UIPanel_EquipItemInfo_Popup>();

        PanelRoot.Hide(this);
    }

    /// <summary>
    /// Ignored while TryLock(0.4f) fails, and nothing opens when no hero is set.
    /// </summary>
    void OnClick_Button_EquipItemDetailInfo()
    {
        if (!UITouchBlocker.TryLock(0.4f))
            return;

        if (null != m_targetHeroInfo)
        {
            // The detail type is set on the panel returned by Show, and the panel is then fetched
            // again through Get to assign the hero.
            PanelRoot.Show<UIPanel_Detail>().CurrentDetailType = UIPanel_Detail.eDetailType.eEquipItem;
            PanelRoot.Get<UIPanel_Detail>().heroInfo = m_targetHeroInfo;
        }
    }

    /// <summary>
    /// Looks up each slot's type, cast to sbyte, on the hero, skipping slots in lock mode. A found
    /// item puts the slot in equip mode and clears the item's isChoiced flag. Otherwise the slot
    /// becomes empty and drops any item it held.
    /// </summary>
    void Update_EquipItem_Equip()
    {
        foreach (UIItem_EquipItemSlot item in m_EquipItemSlotInfoList)
        {
            if (item.equipItemSlotMode == UIItem_EquipItemSlot.E_EquipItemSlotMode.eLock)
                continue;

            EquipItemInfo equipItemInfo = m_targetHeroInfo.FindEquipItemInfo((sbyte)(int)item.eEquipItemType);

            if (null != equipItemInfo)
            {
                item.equipItemSlotMode = UIItem_EquipItemSlot.E_EquipItemSlotMode.eEquipItem;
                item.equipItemInfo = equipItemInfo;
                equipItemInfo.isChoiced = false;
            }
            else
            {
                item.equipItemSlotMode = UIItem_EquipItemSlot.E_EquipItemSlotMode.eEmpty;
                if (null != item.equipItemInfo)
                    item.equipItemInfo = null;
            }
        }
    }

    /// <summary>
    /// Unchecks each chosen slot and redraws its check mark. Slots that are not chosen are not
    /// touched.
    /// </summary>
    public void ClearAllChoicedEquipItemSlotList()
    {
        foreach (UIItem_EquipItemSlot item in m_EquipItemSlotInfoList)
        {
            if (item.currentChoice == true)
            {
                item.currentChoice = false;
                item.Update_Item_ChoicedCheck();
            }
        }
    }

    #endregion
}
