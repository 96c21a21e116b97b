/*
 * Drives the equipment slot screen for one hero: assigning targetHeroInfo resets slot modes,
 * rebinds each unlocked slot to the hero's equipped items and refreshes the left detail panel.
 * Equip and release go through coroutines that call the game web service and change local data
 * only after a zero result. On success they update the hero's slots and the player's inventory
 * list, then refresh the inventory, avatar and slots. The updatingServer flag makes
 * EquipItem_SlotEquip and EquipItem_SlotRelease ignore new requests while one is running.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/EquipItemSetting/Panel_EquipItemSetting", "Anchor_Center")]
public class UIPanel_EquipItemSetting : MonoBehaviour {

    /// <summary>
    /// Every lookup below stops at the first slot whose eEquipItemType matches, so at most one slot
    /// per type is ever used.
    /// </summary>
    public List<UIItem_EquipItemSlot> m_EquipItemSlotInfoList = new List<UIItem_EquipItemSlot>();

    public UITextureFromAssetBundle textureBG;

    public UIPanel_Detail_Left Panel_Detail_Left;

	/// <summary>
	/// The setter triggers a full slot refresh; a null hero only clears updatingServer and leaves
	/// the slots as they were.
	/// </summary>
	HeroInfo	m_targetHeroInfo;
	public HeroInfo targetHeroInfo
    {
		get { return m_targetHeroInfo; }
		set 
        { 
            m_targetHeroInfo = value;
            UpdateEquipItemSlotInfo();
        }
    }

	/// <summary>
	/// Set while an equip or release request runs; both public entry points return early while it
	/// is true.
	/// </summary>
	bool updatingServer;
	public string	sound_equip = string.Empty;
	public string	sound_release = string.Empty;

	// Use this for initialization
	void Awake () 
	{
		PanelRoot.Register<UIPanel_EquipItemSetting>(this);
		// Registers ExitEquipItemSetting with UndoRoot so the back action goes to the inventory
		// panel's close handler.
		UndoRoot.StackCommand(this, ExitEquipItemSetting);
		textureBG.spriteName = "slot_item_gear";
	}

	void OnDestroy()
    {
		m_EquipItemSlotInfoList = null;
		textureBG = null;
		Panel_Detail_Left = null;
		m_targetHeroInfo = null;
    }

	void ExitEquipItemSetting()
	{
		PanelRoot.Get<UIPanel_EquipItemInventory>().OnCloseEquipItemSetting();
	}

	void OnClick_Button_EquipItemDetailInfo()
	{
		if(UITouchBlocker.TryLock(0.4f) == false)
            return;

		// With no hero set, the click only consumes the touch lock.
		if(m_targetHeroInfo != null)
		{
			PanelRoot.Show<UIPanel_Detail>().CurrentDetailType = UIPanel_Detail.eDetailType.eEquipItem;
			PanelRoot.Get<UIPanel_Detail>().heroInfo = m_targetHeroInfo;
		}
	}
    
    /// <summary>
    /// Returns true when the first slot of the given type is in any mode other than eLock, and
    /// false when it is locked or no slot has that type. For example, a Ring slot in eEmpty gives
    /// true and one in eLock gives false.
    /// </summary>
    public bool isOpenEquipItemSlotInfo(Record_EquipItem_Info.eType equipItemType)
    {
        foreach (UIItem_EquipItemSlot equipItemSlot in m_EquipItemSlotInfoList)
        {
            if (equipItemSlot.eEquipItemType == equipItemType)
            {
				if(equipItemSlot.equipItemSlotMode == UIItem_EquipItemSlot.E_EquipItemSlotMode.eLock)
					return false;
				return true;
            }
        }
        return false;
    }
    
	/// <summary>
	/// Returns the item held by the first slot of the given type, or null when that slot is empty
	/// or no slot has that type.
	/// </summary>
	public EquipItemInfo isEquipItemSlotInfo(Record_EquipItem_Info.eType equipItemType)
    {
        foreach (UIItem_EquipItemSlot equipItemSlot in m_EquipItemSlotInfoList)
        {
            if (equipItemSlot.eEquipItemType == equipItemType)
            {
                if (equipItemSlot.equipItemInfo == null)
                    return null;
                return equipItemSlot.equipItemInfo;
            }
        }
        return null;
    }
    
    public bool isChocieEquipItemSlotInfo()
    {
        foreach (UIItem_EquipItemSlot equipItemSlot in m_EquipItemSlotInfoList)
        {
            if (equipItemSlot.currentChoice)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Only chosen slots are reset and redrawn; unchosen slots are not touched.
    /// </summary>
    public void ClearAllChoicedEquipItemSlotList()
    {
		foreach (UIItem_EquipItemSlot equipItemSlot in m_EquipItemSlotInfoList)
        {
            if (equipItemSlot.currentChoice)
            {
				equipItemSlot.currentChoice = false;
				equipItemSlot.Update_Item_ChoicedCheck();
            }
        }
    }

	void UpdateEquipItemSlotInfo()
    {
		// The flag is cleared on every hero assignment, even a null one, so a new hero is never
		// blocked by an earlier request.
		updatingServer = false;

		if(m_targetHeroInfo == null)
			return;
        
		foreach (UIItem_EquipItemSlot equipItemSlot in m_EquipItemSlotInfoList)
        {
            // For each listed type whose ConsoleValue entry casts to 1, the slot is switched to
            // eEmpty and redrawn. Any other value, or a type with no case, keeps the slot's
            // current mode, so a slot left in eLock stays locked and is skipped by
            // Update_EquipItem_Equip.
            switch (equipItemSlot.eEquipItemType)
            {
				case Record_EquipItem_Info.eType.Head:
					if((int)ConsoleValue.Find("Head")==1)
					{
						equipItemSlot.equipItemSlotMode = UIItem_EquipItemSlot.E_EquipItemSlotMode.eEmpty;
						equipItemSlot.UpdateInfo();
					}
                break;
				case Record_EquipItem_Info.eType.Body:
					if((int)ConsoleValue.Find("Body")==1)
					{
						equipItemSlot.equipItemSlotMode = UIItem_EquipItemSlot.E_EquipItemSlotMode.eEmpty;
						equipItemSlot.UpdateInfo();
					}
                break;
				case Record_EquipItem_Info.eType.Weapon:
					if((int)ConsoleValue.Find("Weapon")==1)
					{
						equipItemSlot.equipItemSlotMode = UIItem_EquipItemSlot.E_EquipItemSlotMode.eEmpty;
						equipItemSlot.UpdateInfo();
					}
                break;
				case Record_EquipItem_Info.eType.SubWeapon:
					if((int)ConsoleValue.Find("SubWeapon")==1)
					{
						equipItemSlot.equipItemSlotMode = UIItem_EquipItemSlot.E_EquipItemSlotMode.eEmpty;
						equipItemSlot.UpdateInfo();
					}
                break;
				case Record_EquipItem_Info.eType.Pants:
					if((int)ConsoleValue.Find("Pants")==1)
					{
						equipItemSlot.equipItemSlotMode = UIItem_EquipItemSlot.E_EquipItemSlotMode.eEmpty;
						equipItemSlot.UpdateInfo();
					}
                break;
				case Record_EquipItem_Info.eType.Shoes:
					if((int)ConsoleValue.Find("Shoes")==1)
					{
						equipItemSlot.equipItemSlotMode = UIItem_EquipItemSlot.E_EquipItemSlotMode.eEmpty;
						equipItemSlot.UpdateInfo();
					}
                break;
				case Record_EquipItem_Info.eType.Gloves:
					if((int)ConsoleValue.Find("Gloves")==1)
					{
						equipItemSlot.equipItemSlotMode = UIItem_EquipItemSlot.E_EquipItemSlotMode.eEmpty;
						equipItemSlot.UpdateInfo();
					}
                break;
				case Record_EquipItem_Info.eType.Cape:
					if((int)ConsoleValue.Find("Cape")==1)
					{
						equipItemSlot.equipItemSlotMode = UIItem_EquipItemSlot.E_EquipItemSlotMode.eEmpty;
						equipItemSlot.UpdateInfo();
					}
                break;
				case Record_EquipItem_Info.eType.Ring:
					if((int)ConsoleValue.Find("Ring")==1)
					{
						equipItemSlot.equipItemSlotMode = UIItem_EquipItemSlot.E_EquipItemSlotMode.eEmpty;
						equipItemSlot.UpdateInfo();
					}
                break;
				case Record_EquipItem_Info.eType.Bangle:
					if((int)ConsoleValue.Find("Bangle")==1)
					{
						equipItemSlot.equipItemSlotMode = UIItem_EquipItemSlot.E_EquipItemSlotMode.eEmpty;
						equipItemSlot.UpdateInfo();
					}
                break;
				case Record_EquipItem_Info.eType.Earring:
					if((int)ConsoleValue.Find("Earring")==1)
					{
						equipItemSlot.equipItemSlotMode = UIItem_EquipItemSlot.E_EquipItemSlotMode.eEmpty;
						equipItemSlot.UpdateInfo();
					}
                break;
				case Record_EquipItem_Info.eType.Necklace:
					if((int)ConsoleValue.Find("Necklace")==1)
					{
						equipItemSlot.equipItemSlotMode = UIItem_EquipItemSlot.E_EquipItemSlotMode.eEmpty;
						equipItemSlot.UpdateInfo();
					}
                break;
            }
        }
        
        // The detail panel gets the hero before Update_EquipItem_Equip calls its
        // ReFreshDetailList.
        Panel_Detail_Left.heroInfo = m_targetHeroInfo;        

		Update_EquipItem_Equip();
    }

	/// <summary>
	/// Redraws only the first unlocked slot whose equipped item has item number i_item_no, then
	/// stops; nothing happens if no slot holds it. Requires a non-null target hero.
	/// </summary>
	public void Update_EquipItem_EquipLock(long i_item_no)
    {
        foreach (UIItem_EquipItemSlot equipItemSlot in m_EquipItemSlotInfoList)
        {
			if(equipItemSlot.equipItemSlotMode != UIItem_EquipItemSlot.E_EquipItemSlotMode.eLock)
			{
				EquipItemInfo equipItem = m_targetHeroInfo.FindEquipItemInfo((sbyte)equipItemSlot.eEquipItemType);
				if(equipItem != null)
				{
					if(equipItem.item_no == i_item_no)
					{
						equipItemSlot.UpdateInfo();
						break;
					}
				}
			}
        }
    }

	/// <summary>
	/// Rebinds every unlocked slot to the hero's current equipment. A found item sets eEquipItem
	/// mode and clears that item's isChoiced mark, while a missing one sets eEmpty and drops the
	/// old item. Locked slots are untouched, and a target hero must be set.
	/// </summary>
	public void Update_EquipItem_Equip()
    {
        foreach (UIItem_EquipItemSlot equipItemSlot in m_EquipItemSlotInfoList)
        {
			if(equipItemSlot.equipItemSlotMode != UIItem_EquipItemSlot.E_EquipItemSlotMode.eLock)
			{
				EquipItemInfo equipItem = m_targetHeroInfo.FindEquipItemInfo((sbyte)equipItemSlot.eEquipItemType);
				if(equipItem != null)
				{
					equipItemSlot.equipItemSlotMode = UIItem_EquipItemSlot.E_EquipItemSlotMode.eEquipItem;
					equipItemSlot.equipItemInfo = equipItem;
					equipItem.isChoiced = false;
				}
				else
				{
					equipItemSlot.equipItemSlotMode = UIItem_EquipItemSlot.E_EquipItemSlotMode.eEmpty;
					if(equipItemSlot.equipItemInfo != null)
					{
						equipItemSlot.equipItemInfo = null;
					}
				}
			}
        }

		// Refreshed once after all slots are rebound rather than once per slot.
		Panel_Detail_Left.ReFreshDetailList();
    }

	/// <summary>
	/// Finds the first slot matching the item's record type and starts the request with that slot's
	/// current info. The call is ignored when the hero or item is null, a request is running, or no
	/// slot matches. change selects the swap branch, which returns the slot's previous item to the
	/// inventory list.
	/// </summary>
	public void EquipItem_SlotEquip(EquipItemInfo equipItem, bool change)
	{
		if(m_targetHeroInfo != null && equipItem != null)
		{
			if(updatingServer)
				return;

			UIItem_EquipItemSlot item = null;
			foreach(UIItem_EquipItemSlot equipItemSlot in m_EquipItemSlotInfoList)
			{
				if(equipItemSlot.eEquipItemType == equipItem.recordEquipItemInfo.Type)
				{
					item = equipItemSlot;
					break;
				}
			}

			if(item != null)
				StartCoroutine(Coroutine_P_CHARACTER_ITEM_SLOT_CU(item.GetSlotInfo(), equipItem, change));
		}
	}

	public IEnumerator Coroutine_P_CHARACTER_ITEM_SLOT_CU(UIItem_EquipItemSlot.stSlotInfo equipSlot, EquipItemInfo equipItem, bool change)
	{
		// Set before the first yield, so further equip or release calls are ignored from the
		// moment the coroutine starts.
		updatingServer = true;
		
		PanelRoot.Show<UIPanel_SyncLoading>();

		var webFacade = new WebServiceFacade<Game>();
		// Each request builds its own facade and stamps it with the shared crypto header before
		// the encrypted call.
		webFacade.Service.EShdValue = CryptoFacade._header;

		// The request pairs the slot's old item number and index, captured when the request began,
		// with the new item's number and index.
		var arEncrypt = CryptoFacade.EncryptCallServiceEx<o_character_item_slot_cu, i_character_item_slot_cu, Game>
		(
			webFacade, 
			webFacade.Service.P_CHARACTER_ITEM_SLOT_CU, 
			webFacade.Service.BeginSP_CALL_RAW_GAME, 
			webFacade.Service.EndSP_CALL_RAW_GAME,

			new i_character_item_slot_cu
			{
				i_user_no = Player_Info.instance.User_no,
				i_char_no = m_targetHeroInfo.char_no,
				i_slot = equipSlot.slotKey,
				i_old_item_no = equipSlot.oldEquipItemNo,
				i_new_item_no = equipItem.item_no,
				i_old_item_index = equipSlot.oldEquipItemIndex,
				i_new_item_index = equipItem.Index
			}
		);
		// Waits for the encrypted call to finish before arEncrypt.Value is read.
		yield return arEncrypt.coroutine;

		o_character_item_slot_cu output = arEncrypt.Value;
		// A nonzero o_result counts as failure: the flag is cleared, the shared error handler
		// runs, and no hero or inventory data changes.
		if(output.o_result != 0)
		{
			updatingServer = false;
			yield return RootScript.HandleLogicErrorWebService<o_character_item_slot_cu>(output);
			yield break;
		}

		// The old item is fetched before removal so it can go back to the inventory list. Swapping
		// ring A for ring B removes A from the hero, inserts B, removes B from the inventory list
		// and inserts A.
		if(change)
		{
			EquipItemInfo slotEquipItem = m_targetHeroInfo.FindEquipItemInfo(equipSlot.slotKey);
			m_targetHeroInfo.RomoveEquipItemInfo(equipSlot.slotKey);
			m_targetHeroInfo.InsertEquipItemInfo(equipSlot.slotKey, equipItem);

			Player_Info.instance.RemoveEquipItemList(equipItem.item_no);
			Player_Info.instance.InsertEquipItemList(slotEquipItem);
		}	
		else
		{
			// In the empty-slot case, the new item is placed on the hero and taken out of the
			// inventory list, with nothing returned.
			m_targetHeroInfo.InsertEquipItemInfo(equipSlot.slotKey, equipItem);
			Player_Info.instance.RemoveEquipItemList(equipItem.item_no);
		}
        // The avatar is refreshed only when the hero info popup exists.
        if (PanelRoot.Contains<UIPanel_HeroInfo_Popup>())
            PanelRoot.Get<UIPanel_HeroInfo_Popup>().RefreshHeroAvatar();
        PanelRoot.Get<UIPanel_EquipItemInventory>().ReFreshEquipItemList( true );
        AudioManager.instance.PlayOneShot(2, sound_equip, true);
        // Slots are rebound from the updated hero data before the flag is cleared and the loading
        // panel is hidden.
        Update_EquipItem_Equip();
        updatingServer = false;
		PanelRoot.Hide<UIPanel_SyncLoading>();
	}

	/// <summary>
	/// Starts the release unless the hero or item is null or a request is running. A non-null
	/// invenPopup is shown in the item info popup after a successful release.
	/// </summary>
	public void EquipItem_SlotRelease(EquipItemInfo equipItem, EquipItemInfo invenPopup)
	{
		if(m_targetHeroInfo != null && equipItem != null)
		{
			if(updatingServer)
				return;

			StartCoroutine(Coroutine_P_CHARACTER_ITEM_SLOT_D(equipItem, invenPopup));
		}
	}

	public IEnumerator Coroutine_P_CHARACTER_ITEM_SLOT_D(EquipItemInfo equipItem, EquipItemInfo invenPopup)
	{
		// Looks up what the hero actually wears in the item's slot type; if nothing is there, it
		// ends without a request or loading panel.
		EquipItemInfo equipItemInfo = m_targetHeroInfo.FindEquipItemInfo((sbyte)equipItem.recordEquipItemInfo.Type);
		if(equipItemInfo == null)
		{
			updatingServer = false;
			yield break;
		}

		updatingServer = true;
		
		PanelRoot.Show<UIPanel_SyncLoading>();

		var webFacade = new WebServiceFacade<Game>();
		webFacade.Service.EShdValue = CryptoFacade._header;

		var arEncrypt = CryptoFacade.EncryptCallServiceEx<o_character_item_slot_d, i_character_item_slot_d, Game>
		(
			webFacade, 
			webFacade.Service.P_CHARACTER_ITEM_SLOT_D, 
			webFacade.Service.BeginSP_CALL_RAW_GAME, 
			webFacade.Service.EndSP_CALL_RAW_GAME,

			new i_character_item_slot_d
			{
				i_user_no = Player_Info.instance.User_no,
				i_char_no = m_targetHeroInfo.char_no,
				i_slot = (sbyte)equipItemInfo.recordEquipItemInfo.Type,
				i_item_no = equipItemInfo.item_no
			}
		);
		yield return arEncrypt.coroutine;

		o_character_item_slot_d output = arEncrypt.Value;
		if(output.o_result != 0)
		{
			updatingServer = false;
			yield return RootScript.HandleLogicErrorWebService<o_character_item_slot_d>(output);
			yield break;
		}

		// The item moved back to the inventory list is the one found on the hero by slot type, not
		// the argument.
		m_targetHeroInfo.RomoveEquipItemInfo((sbyte)equipItemInfo.recordEquipItemInfo.Type);
		Player_Info.instance.InsertEquipItemList(equipItemInfo);
        if (PanelRoot.Contains<UIPanel_HeroInfo_Popup>())
            PanelRoot.Get<UIPanel_HeroInfo_Popup>().RefreshHeroAvatar();
        // Without invenPopup, the inventory list refreshes with true. With it, the list refreshes
        // with false, the change-info popup closes and the item info popup opens for invenPopup.
        if (invenPopup == null)
            PanelRoot.Get<UIPanel_EquipItemInventory>().ReFreshEquipItemList(true);
        else
        {
            PanelRoot.Get<UIPanel_EquipItemInventory>().ReFreshEquipItemList(false);
            PanelRoot.Hide<UIPanel_EquipItemChangeInfo_Popup>();
            PanelRoot.Show<UIPanel_EquipItemInfo_Popup>().equipItemInfo = invenPopup;
        }
        AudioManager.instance.PlayOneShot(2, sound_release, true);
        Update_EquipItem_Equip();
        updatingServer = false;
        PanelRoot.Hide<UIPanel_SyncLoading>();
    }

    public void OnIn()
    {
        Panel_Detail_Left.OnIn();
    }
}
