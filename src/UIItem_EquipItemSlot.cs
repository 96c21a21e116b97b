/*
 * Shows one equipment slot of a hero in one of three modes (locked, empty, equipped) and lets the
 * player select it to open an info popup. Setting equipItemInfo redraws at once, but setting
 * equipItemSlotMode does not, so the mode must be set before the item. UpdateInfo also records the
 * slot key and the shown item's number and index in m_slotinfo, which GetSlotInfo returns.
 * Selection is kept in isSlotChoice; the setting panels clear it on every slot before one is
 * marked.
 */
using UnityEngine;

public class UIItem_EquipItemSlot : MonoBehaviour {
	public Record_EquipItem_Info.eType eEquipItemType;

	/// <summary>
	/// Starts at 1, so a zeroed value matches no member and falls to the default branch.
	/// </summary>
	public enum E_EquipItemSlotMode
	{
		eLock = 1,
		eEmpty,
		eEquipItem,
	}
	
	public GameObject Button_EquipItem;
	public GameObject Button_Lock;

	public GameObject sprite_Select;
	public GameObject sprite_Lock;
	
	public UILabel label_Enchant;
	public UILabel label_Grade;
	public UITextureFromAssetBundle sprite_Item;
	public UITextureFromAssetBundle sprite_Grade;

	bool 			isSlotChoice = false;
	EquipItemInfo   m_equipItemInfo;
	E_EquipItemSlotMode m_equipItemSlotMode = E_EquipItemSlotMode.eLock;

	public bool currentChoice
    {
        get { return isSlotChoice; }
        set { isSlotChoice = value; }
    }
	
	public EquipItemInfo equipItemInfo {
		get { return m_equipItemInfo;  }
		set { m_equipItemInfo = value; UpdateInfo(); }
	}


	public E_EquipItemSlotMode equipItemSlotMode {
		get { return m_equipItemSlotMode; }
		set { m_equipItemSlotMode = value; }
	}

	/// <summary>
	/// Slot key is the equipment type cast to sbyte. The old item fields stay 0 unless an item was
	/// drawn in eEquipItem mode.
	/// </summary>
	public struct stSlotInfo
	{
		public sbyte slotKey;
		public long oldEquipItemNo;
		public int oldEquipItemIndex;
	}

	private stSlotInfo m_slotinfo;

	void OnDestroy()
	{
		Button_EquipItem = null;
		Button_Lock = null;
		sprite_Select = null;
		sprite_Lock = null;
		label_Enchant = null;
		label_Grade = null;
		sprite_Item = null;
		sprite_Grade = null;
		
		m_equipItemInfo = null;
	}

	/// <summary>
	/// m_slotinfo is reset on every call, so switching to empty or locked also clears the recorded
	/// item.
	/// </summary>
	public void UpdateInfo()
	{
		m_slotinfo.slotKey = (sbyte)eEquipItemType;
		m_slotinfo.oldEquipItemNo = 0;
		m_slotinfo.oldEquipItemIndex = 0;

		if( sprite_Select != null )
			sprite_Select.SetActive(false);

		switch( m_equipItemSlotMode )
		{
		case E_EquipItemSlotMode.eLock:
			// NGUITools.GetActive checks avoid calling SetActive when the object is already in the
			// wanted state.
			if( NGUITools.GetActive( Button_EquipItem ) ) {
				Button_EquipItem.SetActive (false);
			}

			if( Button_Lock != null && NGUITools.GetActive( Button_Lock ) == false ) {
				Button_Lock.SetActive (true);
			}
			break;
		case E_EquipItemSlotMode.eEquipItem:
			if( m_equipItemInfo != null ) 
			{
				m_slotinfo.oldEquipItemNo = m_equipItemInfo.item_no;
				m_slotinfo.oldEquipItemIndex = m_equipItemInfo.Index;

				sprite_Item.spriteName = m_equipItemInfo.recordEquipItemInfo.SpriteName;
				sprite_Grade.spriteName = m_equipItemInfo.GradeSpriteName;
				
				if( 0 < m_equipItemInfo.enchant_lv )
					label_Enchant.text = m_equipItemInfo.EnchantLevStr;
				else
					label_Enchant.text = string.Empty;

				label_Grade.text = m_equipItemInfo.Grade;


				if( sprite_Lock != null )
				{
					if( m_equipItemInfo.isLocked )
					{
						sprite_Lock.SetActive(true);
					}
					else
					{
						sprite_Lock.SetActive(false);
					}
				}
			}
			
			if( NGUITools.GetActive( Button_EquipItem ) == false ) {
				Button_EquipItem.SetActive(true);
			}

			// Button_Lock is optional here, in eEmpty and in eLock.
			if( Button_Lock != null && NGUITools.GetActive( Button_Lock ) ) {
				Button_Lock.SetActive(false);
			}
			break;
		case E_EquipItemSlotMode.eEmpty:
			if( NGUITools.GetActive( Button_EquipItem ) ) {
				Button_EquipItem.SetActive(false);
			}
			
			if( Button_Lock != null && NGUITools.GetActive( Button_Lock ) ) {
				Button_Lock.SetActive (false);
			}
			break;
		default:
			break;
		}
	}
	
	/// <summary>
	/// Returns a copy of the struct, so changing the result does not change this slot.
	/// </summary>
	public stSlotInfo GetSlotInfo()
	{
		return m_slotinfo;
	}

	/// <summary>
	/// The sound plays before the null check, so tapping an empty slot still gives audio feedback.
	/// Slots are not selectable while the inventory has a sell, disassemble or manufacture popup
	/// open, and tapping an already selected slot does nothing.
	/// </summary>
	void OnClick_EquipItemSlot()
	{
		if (!SceneState_SelectChar.instance.isAfterNoticeEnded)
		{
			return;
		}

		if (!UITouchBlocker.TryLock(.4f)) 
		{
			return;
		}

		AudioManager.instance.PlayOneShot(2, "heroSelect01");

		if( m_equipItemInfo == null ) return;

		if( PanelRoot.Contains<UIPanel_EquipItemInventory>() && PanelRoot.Get<UIPanel_EquipItemInventory>().PopUpMode != UIPanel_EquipItemInventory.E_InventoryPopupMode.eNone )
			return;

        if( isSlotChoice == false )
        {
			if( PanelRoot.Contains<UIPanel_EquipItemSetting>() )
				PanelRoot.Get<UIPanel_EquipItemSetting>().ClearAllChoicedEquipItemSlotList();

			if( PanelRoot.Contains<UIPanel_VisitEquipItemSetting>() )
				PanelRoot.Get<UIPanel_VisitEquipItemSetting>().ClearAllChoicedEquipItemSlotList();
			
	        isSlotChoice = true;
	        Update_Item_ChoicedCheck();
	        
	        if( PanelRoot.Contains<UIPanel_EquipItemInfo_Popup>() )
	        {
	            PanelRoot.Get<UIPanel_EquipItemInfo_Popup>().equipItemInfo = m_equipItemInfo;
	        }
	        else
	        {
	            PanelRoot.Show<UIPanel_EquipItemInfo_Popup>().equipItemInfo = m_equipItemInfo;
	        }
	    }
	}
	
	/// <summary>
	/// Does nothing when no item is set, so an empty slot's marker is left as UpdateInfo set it.
	/// </summary>
	public void Update_Item_ChoicedCheck()
	{
		if( m_equipItemInfo == null ) return;
		
		if( isSlotChoice )
		{
			sprite_Select.SetActive( true );
		}
		else
		{
			sprite_Select.SetActive( false );
		}
	}
}
