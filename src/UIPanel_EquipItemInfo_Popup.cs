/*
 * Shows one equip item's name, descriptions, enchant levels, grade, icons and lock state in a
 * popup, and offers equip, release, enchant and lock actions that hand the real work to other
 * panels found through PanelRoot. Assigning equipItemInfo redraws everything through UpdateInfo,
 * while ChangePosition runs when showing begins and picks the mode from which other panels are
 * open. The mode decides which buttons are visible, whose selection is cleared on close, and
 * whether locking may go ahead. UpdateInfo reads the mode when it runs, and ChangePosition does
 * not call it. Every action handler stops early when no item is set or UITouchBlocker refuses a
 * 0.4 second lock.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[UIPanelPrefab("Prefabs/UI/EquipItemSetting/Panel_EquipItemInfo_Popup", "Anchor_Center")]
public class UIPanel_EquipItemInfo_Popup : MonoBehaviour
{
	public enum E_EquipItemInfo_Popup_Mode
	{
		eInvenPopup,	
		eSlotPopup,
		eVisitPopup
	}

	/// <summary>
	/// A null item is the empty state: UpdateInfo blanks the popup, and every click handler returns
	/// at once.
	/// </summary>
	private EquipItemInfo						m_equipItemInfo									= null;
	/// <summary>
	/// ChangePosition rewrites this each time the panel starts to show.
	/// </summary>
	private E_EquipItemInfo_Popup_Mode			m_EquipItemInfo_Popup_Mode						= E_EquipItemInfo_Popup_Mode.eInvenPopup;
	
	public UILabel								label_Name										= null;
	public UILabel								label_Desc										= null;
	public UILabel								label_AbilityDesc								= null;
	public UILabel								label_Enchant									= null;
	public UILabel								label_MaxEnchant								= null;
	public UILabel								label_Grade										= null;

	public GameObject							sprite_Lock										= null;

	public UITextureFromAssetBundle				sprite_Item										= null;
	public UITextureFromAssetBundle				sprite_Grade									= null;

	public Transform							backPanel										= null;

	public GameObject							button_Enchant									= null;
	public GameObject							button_Equip									= null;
	public GameObject							button_Release									= null;
	public GameObject							button_Lock										= null;
	public GameObject							Sprite_Lock_On									= null;
	public GameObject							Sprite_Lock_Off									= null;
  
	/// <summary>
	/// The setter redraws only on a different reference, so assigning the same item again does not
	/// refresh the popup; call UpdateInfo directly for that.
	/// </summary>
	public EquipItemInfo equipItemInfo 
	{
		get			{ return m_equipItemInfo; }
		set 
		{
			if (m_equipItemInfo != value) 
			{
				m_equipItemInfo = value;

				UpdateInfo();
			}
		}
	}


	private void Awake()
	{
		// The ShowHidePanel on the same object must exist, or the hook assignment throws a
		// NullReferenceException.
		PanelRoot.Register<UIPanel_EquipItemInfo_Popup>(this);
		GetComponent<ShowHidePanel>().onShowBegin = ChangePosition;
	}

	private void OnDestroy()
	{
		m_equipItemInfo									= null;

		label_Name										= null;
		label_Desc										= null;
		label_AbilityDesc								= null;
		label_Enchant									= null;
		label_MaxEnchant								= null;
		label_Grade										= null;

		sprite_Lock										= null;

		sprite_Item										= null;
		sprite_Grade									= null;

		backPanel										= null;

		button_Enchant									= null;
		button_Equip									= null;
		button_Release									= null;
		button_Lock										= null;
        Sprite_Lock_On  								= null;
        Sprite_Lock_Off  								= null;
	}

	/// <summary>
	/// Clears the selection in whichever panel the popup was opened from, chosen by the current
	/// mode, and then hides the popup.
	/// </summary>
	public void OnCloseEquipItemInfo_Popup()
	{
		switch(m_EquipItemInfo_Popup_Mode)
		{
		case E_EquipItemInfo_Popup_Mode.eInvenPopup:
			PanelRoot.Get<UIPanel_EquipItemInventory>().ClearAllChoicedEquipItemList();
			break;
		case E_EquipItemInfo_Popup_Mode.eSlotPopup:
			PanelRoot.Get<UIPanel_EquipItemSetting>().ClearAllChoicedEquipItemSlotList();
			break;
		case E_EquipItemInfo_Popup_Mode.eVisitPopup:
			PanelRoot.Get<UIPanel_VisitEquipItemSetting>().ClearAllChoicedEquipItemSlotList();
			break;
		}
		PanelRoot.Hide(this);
	}

	public void UpdateInfo()
	{
		// The empty branch blanks the labels and hides the lock and icon objects, but it leaves
		// the button visibility from the last mode as it was.
		if(m_equipItemInfo == null)
		{
			label_Name.text									= string.Empty;
			label_Desc.text									= string.Empty;
			label_AbilityDesc.text							= string.Empty;
			label_Grade.text								= string.Empty;
			label_Enchant.text								= string.Empty;
			label_MaxEnchant.text 							= string.Empty;

			sprite_Lock.SetActive(false);
            Sprite_Lock_On.SetActive(false);
			Sprite_Lock_Off.SetActive(false);

			sprite_Item.gameObject.SetActive(false);
			sprite_Grade.gameObject.SetActive(false);

			return;
		}

		//SlotButtondActive
		switch(m_EquipItemInfo_Popup_Mode)
		{
		case E_EquipItemInfo_Popup_Mode.eInvenPopup:
			button_Enchant.SetActive(true);
			button_Equip.SetActive(true);
			button_Release.SetActive(false);
			button_Lock.SetActive(true);
			break;
		case E_EquipItemInfo_Popup_Mode.eSlotPopup:
			button_Enchant.SetActive(true);
			button_Equip.SetActive(false);
			button_Release.SetActive(true);
			button_Lock.SetActive(true);
			break;
		// Visit mode hides every action, Enchant included; the other modes turn Enchant back
		// on.
		case E_EquipItemInfo_Popup_Mode.eVisitPopup:
			button_Enchant.SetActive(false);
			button_Equip.SetActive(false);
			button_Release.SetActive(false);
			button_Lock.SetActive(false);
			break;
		}

		//Info
		label_Name.text										= m_equipItemInfo.Name;
		label_Desc.text										= m_equipItemInfo.Desc(EquipItemInfo.E_DescType.eEffect);
		label_AbilityDesc.text								= m_equipItemInfo.Desc(EquipItemInfo.E_DescType.eAbilityEffect);
		//강화도
		if(0 < m_equipItemInfo.enchant_lv)
		{
			label_Enchant.text								= m_equipItemInfo.EnchantLevStr;
		}
		else
		{
			label_Enchant.text								= string.Empty;
		}
		// The maximum always shows, as localized text followed by " +" and the record's maximum;
		// with a maximum of 10 the label ends in " +10".
		label_MaxEnchant.text								= LocaleString.Find("Lobby.HeroExpectationMax")+" +"+m_equipItemInfo.recordEquipItemInfo.EnchantLvMax;
		
		label_Grade.text									= m_equipItemInfo.Grade;

		//Lock	
		SettingLockImage();

		sprite_Item.gameObject.SetActive(true);
		sprite_Grade.gameObject.SetActive(true);

		//Setting
		sprite_Item.spriteName								= m_equipItemInfo.recordEquipItemInfo.SpriteName;
		sprite_Grade.spriteName 							= m_equipItemInfo.GradeSpriteName;
	}

	//슬롯에 장착
	private void OnClick_Equip()
	{
		if(m_equipItemInfo == null)
			return;

		// The touch lock comes before the slot check, so a refused equip still uses up the 0.4
		// second window.
		if (UITouchBlocker.TryLock(0.4f) == false)
			return;
        
		//slot empty check
		if(PanelRoot.Get<UIPanel_EquipItemSetting>().isOpenEquipItemSlotInfo(m_equipItemInfo.recordEquipItemInfo.Type) == false)
		{
			DebugEditor.Log("EquipItem "+m_equipItemInfo.recordEquipItemInfo.Type+" Slot Lock Lock Lock");
			return;
		}
		
		PanelRoot.Get<UIPanel_EquipItemSetting>().EquipItem_SlotEquip(m_equipItemInfo, false);
	}
	
	//슬롯에서 해제
	private void OnClick_Release()
	{
		if(m_equipItemInfo == null)
			return;

		if (UITouchBlocker.TryLock(0.4f) == false)
			return;

		// The inventory will hold one more item once the released item returns to it.
		int equipItemCountAfterRelease = Player_Info.instance.EquipItemList.Count + 1;
		
		//**현재 장비템 보유 리스트에 더하기 전에 체크
		if(Player_Info.instance.EquipItemList.Count == Player_Info.instance.EquipItemSlotCount_Max)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(
				string.Format(LocaleString.Find("Shop.Equip.FullInven"), Player_Info.instance.EquipItemSlotCount_Max),
				null);
			
			return;
		}
		
		//해제하려는 데이터 뒤에 덧붙이면 인벤보다 커질 경우
		if(Player_Info.instance.EquipItemSlotCount < equipItemCountAfterRelease)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(
				LocaleString.Find("Shop.Equip.InvenShortage"),
				ShopManager.instance.OnOpenExtendEquipItemInven);
			
			return;
		}
		
		PanelRoot.Get<UIPanel_EquipItemSetting>().EquipItem_SlotRelease(m_equipItemInfo, null);	
	}

	//강화
	private void OnClick_Enchant()
	{
		if(m_equipItemInfo == null)
			return;

		if (UITouchBlocker.TryLock(0.4f) == false)
			return;

		//MAX에 도달
		if(m_equipItemInfo.enchant_lv.Value == m_equipItemInfo.recordEquipItemInfo.EnchantLvMax.Value)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString(
				"Lobby.TeamSetting.NoMoreStrengthen", (UIPanel_Message_Confirm.on_Callback)null);
			
			return;
		}

		// Closes the equip setting view through the inventory panel, then opens the enchant panel
		// with this item and the item inventory panel.
		PanelRoot.Get<UIPanel_EquipItemInventory>().OnCloseEquipItemSetting();
		PanelRoot.Show<UIPanel_EquipItemEnchant>().equipItemInfo = m_equipItemInfo;

		PanelRoot.Show<UIPanel_ItemInventory>();
	}


	/// <summary>
	/// This runs when the panel starts to show. A visit screen takes priority over a slot
	/// selection. If neither applies, the position stays as it was and the mode is set to
	/// inventory.
	/// </summary>
	public void ChangePosition()
	{
		m_EquipItemInfo_Popup_Mode = E_EquipItemInfo_Popup_Mode.eInvenPopup;
		//방문
		if(PanelRoot.Contains<UIPanel_VisitEquipItemSetting>())
		{
			//화면 오른쪽으로 이동
			this.transform.localPosition = new Vector3(315, 
			                                           this.transform.localPosition.y, 
			                                           this.transform.localPosition.z);

			//blockBackPanel 원래 위치로
			backPanel.localPosition = new Vector3(0, 
			                                           backPanel.localPosition.y, 
			                                           100);
			
			//show효과
			GetComponent<UIShowHidePanelAlphaMove>().ChangePosition(630.0f, 315, 315.0f, 480.0f);
			
			m_EquipItemInfo_Popup_Mode = E_EquipItemInfo_Popup_Mode.eVisitPopup;

			return;
		}
		

		//슬롯에서 선택
		if(PanelRoot.Get<UIPanel_EquipItemSetting>().isChocieEquipItemSlotInfo())
		{
			//화면 오른쪽으로 이동
			this.transform.localPosition = new Vector3(-22, 
			                                           this.transform.localPosition.y, 
			                                           this.transform.localPosition.z);
			
			//blockBackPanel 원래 위치로
			backPanel.localPosition = new Vector3(1235, 
			                                           backPanel.localPosition.y, 
			                                           backPanel.localPosition.z);
			
			//show효과
			GetComponent<UIShowHidePanelAlphaMove>().ChangePosition(221.0f, -22, -22.0f, 71.0f);
			
			// In both branches the x value given to the transform also appears in the
			// UIShowHidePanelAlphaMove arguments, so a position change touches both calls.
			m_EquipItemInfo_Popup_Mode = E_EquipItemInfo_Popup_Mode.eSlotPopup;
			
			return;
		}
	}

	/// <summary>
	/// The inventory panel must be open because the server call runs through it. isInven tells that
	/// call whether the item comes from the inventory or from a slot, and visit mode cannot lock.
	/// </summary>
	private void OnClick_Button_EquipItemLock()
	{
		if(m_equipItemInfo == null)
			return;
		
		if (UITouchBlocker.TryLock(0.4f) == false)
			return;
		
		if(PanelRoot.Contains<UIPanel_EquipItemInventory>() == false)
			return;

		bool isInven = false;

		switch(m_EquipItemInfo_Popup_Mode)
		{
		case E_EquipItemInfo_Popup_Mode.eInvenPopup:
			isInven = true;
			break;
		case E_EquipItemInfo_Popup_Mode.eSlotPopup:
			isInven = false;
			break;
		case E_EquipItemInfo_Popup_Mode.eVisitPopup: //방문에서는 못함
			return;
		}

		StartCoroutine(coroutine_EquipItemUserLock(isInven));
	}

	
	/// <summary>
	/// Waits for the inventory panel's coroutine to finish before redrawing, so the icons show the
	/// item's isLocked value after that call.
	/// </summary>
	private IEnumerator coroutine_EquipItemUserLock(bool isInven)
	{
		yield return StartCoroutine(
			PanelRoot.Get<UIPanel_EquipItemInventory>().Coroutine_P_MEMBER_ITEM_PROHIBIT_SELLING(m_equipItemInfo, isInven));
		
		SettingLockImage();
	}

	/// <summary>
	/// sprite_Lock and Sprite_Lock_On follow isLocked, and Sprite_Lock_Off shows the opposite.
	/// </summary>
	private void SettingLockImage()
	{
		if(m_equipItemInfo.isLocked)
		{
			sprite_Lock.SetActive(true);
            Sprite_Lock_On.SetActive(true);
			Sprite_Lock_Off.SetActive(false);
		}
		else
		{
			sprite_Lock.SetActive(false);
            Sprite_Lock_On.SetActive(false);
			Sprite_Lock_Off.SetActive(true);			
		}
	}
}
