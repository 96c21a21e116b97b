/*
 * Draws one cell of the equipment inventory and handles taps on it. UpdateInfo picks one of four
 * child roots (item, manufacture, empty, buy) from the item's inventory mode and fills the labels.
 * In view-only mode it shows a supplied enchant level and hides the selection markers.
 * CompareAbility builds an NGUI color-tagged arrow that compares this item with what is equipped
 * in the same slot type. OnClickItem routes a tap by the open panels and the inventory popup mode:
 * it toggles selection in sell, disassemble or manufacture lists, opens an info or compare popup,
 * or opens the inventory extension store.
 */
using UnityEngine;

public class UIItem_EquipItem : cUIScrollListBase {
	
	public GameObject BuyMode;
	public GameObject ItemMode;
	public GameObject EmptyMode;

	public GameObject ManufactureMode;

	public UITextureFromAssetBundle sprite_Item;
	public UITextureFromAssetBundle sprite_Grade;
	public UILabel label_Name;

	public UILabel Label_Price;
	public UILabel label_Enchant;
	public UILabel label_Grade;
	public GameObject SelectObject;

	public GameObject sprite_new;
	public GameObject sprite_Lock;

	public UILabel compareLabel;

	public UITextureFromAssetBundle manufacture_sprite_Item;
	public UITextureFromAssetBundle manufacture_sprite_Grade;
	public UILabel manufacture_label_Name;
	public UILabel manufacture_label_Grade;

	/// <summary>
	/// Not refreshed on assignment; the owner must call UpdateInfo after setting it.
	/// </summary>
	EquipItemInfo m_equipItemInfo;
	
	public EquipItemInfo equipItemInfo { 
		get {
			return m_equipItemInfo;
		}
		set {
			m_equipItemInfo = value;
		}
	}


	/// <summary>
	/// When true, UpdateInfo ignores the lock, new and choice flags and shows ViewOnly_enchant_lv
	/// instead of the item's own enchant level.
	/// </summary>
	bool viewOnly = false;
	public bool ViewOnly 
	{
		get { return viewOnly; }
		set { viewOnly = value; }
	}

	int viewOnly_enchant_lv = 0;
	public int ViewOnly_enchant_lv
	{
		get { return viewOnly_enchant_lv; }
		set { viewOnly_enchant_lv = value; }
	}
	
	/// <summary>
	/// Drops every reference so the destroyed cell holds no UI objects or item data.
	/// </summary>
	public override void OnDestroy()
	{
		base.OnDestroy();

		BuyMode = null;
		ItemMode = null;
		EmptyMode = null;
		ManufactureMode = null;


		sprite_Item = null;
		sprite_Grade = null;
		label_Name = null;
		
		Label_Price = null;
		label_Enchant = null;
		label_Grade = null;
		SelectObject = null;
		sprite_new = null;
		sprite_Lock = null;
		compareLabel = null;
		
		m_equipItemInfo = null;


		manufacture_sprite_Item = null;
		manufacture_sprite_Grade = null;
		manufacture_label_Name = null;
		manufacture_label_Grade = null;
	}
	
	public void UpdateInfo()
	{
		// With no item, the contents are cleared but no mode root is switched, so whichever root
		// was active stays visible and empty.
		if( m_equipItemInfo == null ) {
			sprite_Item.gameObject.SetActive(false);
			sprite_Grade.gameObject.SetActive(false);
			label_Name.text = string.Empty;
			label_Enchant.text = string.Empty;
			label_Grade.text = string.Empty;
			SelectObject.SetActive(false);
			
			sprite_new.SetActive( false );
			sprite_Lock.SetActive( false );

			// compareLabel and the manufacture widgets are null-checked here and in the other
			// modes because not every cell has them.
			if( compareLabel != null )
				compareLabel.text = string.Empty;
			

			if( manufacture_sprite_Item != null )
				manufacture_sprite_Item.gameObject.SetActive(false);
			if( manufacture_sprite_Grade != null )
				manufacture_sprite_Grade.gameObject.SetActive(false);
			if( manufacture_label_Name != null )
				manufacture_label_Name.text = string.Empty;
			if( manufacture_label_Grade != null )
				manufacture_label_Grade.text = string.Empty;


			return;
		}
		
		// Only eItem (and unknown modes) fall through to the shared label filling below;
		// manufacture, empty and buy return from inside the switch.
		switch( m_equipItemInfo.invenMode ) {
		case EquipItemInfo.E_InventoryMode.eItem:
			EmptyMode.SetActive(false);
			ItemMode.SetActive(true);
			BuyMode.SetActive(false);

			if( ManufactureMode != null )
				ManufactureMode.SetActive(false);

			break;
		case EquipItemInfo.E_InventoryMode.eManufacture:
			EmptyMode.SetActive(false);
			ItemMode.SetActive(false);
			BuyMode.SetActive(false);
			ManufactureMode.SetActive(true);
			
			manufacture_label_Name.text = m_equipItemInfo.Name;
			manufacture_label_Grade.text = m_equipItemInfo.Grade;
			manufacture_sprite_Item.spriteName = m_equipItemInfo.recordEquipItemInfo.SpriteName;
			manufacture_sprite_Grade.spriteName = m_equipItemInfo.GradeSpriteName;

			return;
		case EquipItemInfo.E_InventoryMode.eEmpty:
			EmptyMode.SetActive(true);
			ItemMode.SetActive(false);
			BuyMode.SetActive(false);

			if( ManufactureMode != null )
				ManufactureMode.SetActive(false);

			return;
		case EquipItemInfo.E_InventoryMode.eBuy:
			// Shop record 3 supplies the price of extending the inventory. If it is missing, the
			// fixed price is shown and the method returns before switching roots.
			var tableShop = GameKernel.GameDatabase.FindRecord("Table_Shop_Info", 3) as Record_ShopInfo;
			if( tableShop == null ){
				Label_Price.text = "30";
				return;
			}
			
			// The first ExtendEquipItemInven entry wins. If there is none, Label_Price keeps its
			// previous text.
			foreach (var item in tableShop.ShopItemList)
			{
				if( item.Type == ShopItem.eType.ExtendEquipItemInven )
				{
					Label_Price.text = item.Price.ToString();
					break;
				}
			}			
			
			EmptyMode.SetActive(false);
			ItemMode.SetActive(false);
			BuyMode.SetActive(true);

			if( ManufactureMode != null )
				ManufactureMode.SetActive(false);

			return;
		default:
			break;
		}
		
		label_Name.text = m_equipItemInfo.Name;
		
		// In the normal path, enchant text appears only for levels above 0. For example, level 0
		// shows nothing and level 3 shows EnchantLevStr.
		if( viewOnly == false )
		{
			Update_Item_State();
			Update_Item_ChoicedCheck();
			Update_Item_New();

			
			if( 0 < m_equipItemInfo.enchant_lv )
				label_Enchant.text = m_equipItemInfo.EnchantLevStr;
			else
				label_Enchant.text = string.Empty;
		}
		else
		{
			Update_Item_ViewOnly();
			
			if( 0 < viewOnly_enchant_lv )
			{
				label_Enchant.text = "+" + viewOnly_enchant_lv.ToString();

				// Only reaching the record's EnchantLvMax changes the color.
				if( viewOnly_enchant_lv == m_equipItemInfo.recordEquipItemInfo.EnchantLvMax )
					label_Enchant.color = new Color( 255f, 255f, 0f );

			}
			else
				label_Enchant.text = string.Empty;
		}

		label_Grade.text = m_equipItemInfo.Grade;
		sprite_Item.spriteName = m_equipItemInfo.recordEquipItemInfo.SpriteName;
		sprite_Grade.spriteName = m_equipItemInfo.GradeSpriteName;

		if( compareLabel != null )
			compareLabel.text = CompareAbility();
	}

	/// <summary>
	/// Returns an empty string inside the manufacture inventory or the package popup. Otherwise it
	/// compares this item with the one equipped in the same type. Nothing equipped gives a green up
	/// arrow.
	/// </summary>
	public string CompareAbility()
	{
		if(PanelRoot.Contains<UIPanel_EquipItemManufactureInventory>())
		{
			return string.Empty;
		}

		if( PanelRoot.Contains<UIPanel_PackageItem_Popup>() )
		{
			return string.Empty;
		}

		#region
		int up = 0;

		bool isSame = false;

		EquipItemInfo currentHaveEquipItem = PanelRoot.Get<UIPanel_EquipItemSetting>().isEquipItemSlotInfo(m_equipItemInfo.recordEquipItemInfo.Type);

		if (currentHaveEquipItem == null)
		{
			
			return "[00FF00]▲[-]";
		}

		// For each effect name both items share, up gains 1 if this item's value is higher and
		// loses 1 if it is lower. Example: attack 120 against 100 and defense 40 against 50 gives
		// up = 0, a grey bar. No shared names gives an empty string.
		if( m_equipItemInfo.itemEffectValues != null )
		{
			foreach( var EquipItemEffectInfo in m_equipItemInfo.itemEffectValues )
			{
				if( currentHaveEquipItem.itemEffectValues != null )
				{
					foreach( var currentHaveEquipItemEffectInfo in currentHaveEquipItem.itemEffectValues )
					{
						if( currentHaveEquipItemEffectInfo.ValueName == EquipItemEffectInfo.ValueName )
						{
							isSame = true;
							float currentValue = currentHaveEquipItem.GetItemEffectValue( currentHaveEquipItemEffectInfo.ValueName, currentHaveEquipItemEffectInfo.value );
							float currentEquipValue =	m_equipItemInfo.GetItemEffectValue( EquipItemEffectInfo.ValueName, EquipItemEffectInfo.value );
							
							if( currentValue < currentEquipValue )
								up++;
							else if( currentValue > currentEquipValue )
								up--;
						}
					}
				}
			}
		}
		#endregion

		if( isSame )
		{
		    if( up > 0 )
			{
				return "[00FF00]▲[-]";
			}
		    else if( up < 0 )
			{
				return "[FF0000]▼[-]";
			}				
			else if( up == 0 )
			{
				return "[8C8C8C]▬[-]";
			}
		}
		else
		{
			return string.Empty;
		}

		return string.Empty;
	}
	
	public void Update_Item_State()
	{
		if( m_equipItemInfo == null ) return;
		
		if( m_equipItemInfo.isLocked )
		{
			sprite_Lock.SetActive(true);
		}
		else
		{
			sprite_Lock.SetActive(false);
		}
	}
	
	public void Update_Item_New()
	{
		if( m_equipItemInfo == null ) return;

		// SetActive is called only when the state actually changes.
		if( m_equipItemInfo.isNew )
		{			
			if( sprite_new.activeSelf == false )
				sprite_new.SetActive( true );
		}
		else
		{
			if( sprite_new.activeSelf == true )
				sprite_new.SetActive( false );
		}
	}
	
	public void Update_Item_ChoicedCheck()
	{
		if( m_equipItemInfo == null ) return;
		
		if( m_equipItemInfo.isChoiced )
		{
			SelectObject.SetActive( true );
		}
		else
		{
			SelectObject.SetActive( false );
		}
	}
	
	public void Update_Item_ViewOnly()
	{
		if( m_equipItemInfo == null ) return;
		
		sprite_Lock.SetActive( false );
		SelectObject.SetActive( false );	
		sprite_new.SetActive( false );
	}
	
	/// <summary>
	/// Taps are ignored until the notice has ended and while the touch lock is held; the item's new
	/// flag is cleared on the first tap.
	/// </summary>
	void OnClickItem()
	{
		if (!SceneState_SelectChar.instance.isAfterNoticeEnded)
		{
			return;
		}

		if (!UITouchBlocker.TryLock(.4f)) 
		{
			return;
		}

		if( m_equipItemInfo == null ) return;
		
		if( m_equipItemInfo.isNew )
		{
			m_equipItemInfo.isNew = false;
			
			Update_Item_New();
		}

		if( PanelRoot.Contains<UIPanel_EquipItemSetting>() )
			PanelRoot.Get<UIPanel_EquipItemSetting>().OnIn();

		// In the manufacture inventory, a tap toggles this item into or out of the single
		// manufacture slot. Other choices are cleared first, so at most one item is marked.
		if( PanelRoot.Contains<UIPanel_EquipItemManufactureInventory>() )
		{
			if( m_equipItemInfo.isChoiced )
			{
				if( PanelRoot.Get<UIPanel_EquipItemManufacture>().RemoveEquipItemSlot() )
				{
					m_equipItemInfo.isChoiced = false;
					
					Update_Item_ChoicedCheck();
				}
			}
			else
			{
                PanelRoot.Get<UIPanel_EquipItemManufactureInventory>().ClearAllChoicedEquipItemList();

				if( PanelRoot.Get<UIPanel_EquipItemManufacture>().InsertEquipItemSlot(m_equipItemInfo) )
				{
					m_equipItemInfo.isChoiced = true;
					
					Update_Item_ChoicedCheck();
				}
			}
			UITouchBlocker.Unlock();
		}
		else
		{
			// With no popup open, tapping an unchosen item makes it the only chosen one. It shows
			// the info popup if nothing of that type is equipped, or the change-info popup
			// otherwise, and hides the other popup. Tapping an already chosen item only unlocks.
			if( PanelRoot.Get<UIPanel_EquipItemInventory>().PopUpMode == UIPanel_EquipItemInventory.E_InventoryPopupMode.eNone )
			{
				switch( m_equipItemInfo.invenMode )
				{
				case EquipItemInfo.E_InventoryMode.eItem:
					{
						if( m_equipItemInfo.isChoiced == false )
						{
							PanelRoot.Get<UIPanel_EquipItemInventory>().ClearAllChoicedEquipItemList();
							
							m_equipItemInfo.isChoiced = true;						
							Update_Item_ChoicedCheck();
							
							EquipItemInfo currentHaveEquipItem = PanelRoot.Get<UIPanel_EquipItemSetting>().isEquipItemSlotInfo(m_equipItemInfo.recordEquipItemInfo.Type);
							
							if (currentHaveEquipItem == null)
							{
								if (PanelRoot.Contains<UIPanel_EquipItemChangeInfo_Popup>())
								{
									PanelRoot.Hide<UIPanel_EquipItemChangeInfo_Popup>();
								}
								
								if( PanelRoot.Contains<UIPanel_EquipItemInfo_Popup>() )
								{
									PanelRoot.Get<UIPanel_EquipItemInfo_Popup>().equipItemInfo = m_equipItemInfo;
								}
								else
								{
									PanelRoot.Show<UIPanel_EquipItemInfo_Popup>().equipItemInfo = m_equipItemInfo;
								}
							}
							else
							{
								if (PanelRoot.Contains<UIPanel_EquipItemInfo_Popup>())
								{
									PanelRoot.Hide<UIPanel_EquipItemInfo_Popup>();
								}
								
								if( PanelRoot.Contains<UIPanel_EquipItemChangeInfo_Popup>() )
								{
									PanelRoot.Get<UIPanel_EquipItemChangeInfo_Popup>().SetEquipItemChangeInfo_Popup(currentHaveEquipItem, m_equipItemInfo);
								}
								else
								{
									PanelRoot.Show<UIPanel_EquipItemChangeInfo_Popup>().SetEquipItemChangeInfo_Popup(currentHaveEquipItem, m_equipItemInfo);
								}
								
							}
						}
						UITouchBlocker.Unlock();
					}
					break;
				case EquipItemInfo.E_InventoryMode.eEmpty:
					UITouchBlocker.Unlock();
					break;
				// A buy cell closes both item popups, clearing the choices, then opens the
				// extension store panel for the first ExtendEquipItemInven function item.
				case EquipItemInfo.E_InventoryMode.eBuy:
					if( PanelRoot.Contains<UIPanel_EquipItemInfo_Popup>() )
					{
						PanelRoot.Get<UIPanel_EquipItemInventory>().ClearAllChoicedEquipItemList();
						PanelRoot.Hide<UIPanel_EquipItemInfo_Popup>();
					}
					
					if( PanelRoot.Contains<UIPanel_EquipItemChangeInfo_Popup>() )
					{
						PanelRoot.Get<UIPanel_EquipItemInventory>().ClearAllChoicedEquipItemList();
						PanelRoot.Hide<UIPanel_EquipItemChangeInfo_Popup>();
					}
						
					
					#region 확장 선택 팝업
					
					// The list is built only when it is empty. The loop below reads whatever it
					// holds once the coroutine has been started.
					if( ShopManager.instance.FunctionItemInfoList.Count == 0 )
						StartCoroutine( ShopManager.instance.Coroutine_CreateFunctionItemInfoList() );
					
					foreach( var item in ShopManager.instance.FunctionItemInfoList )
					{
						if( item.Type == ShopItem.eType.ExtendEquipItemInven )
						{												
							PanelRoot.Show<UIPanel_Store_ExtendHeroInven>().UpdateInfo(
								LocaleString.Find("Shop.BuyExtendInven"), item, UIPanel_Store_ExtendHeroInven.E_ExtendSlotMode.eEquipItem);
							
							UITouchBlocker.Unlock();
							
							break;
						}
					}
					
					#endregion
					UITouchBlocker.Unlock();

					break;
				default:
					break;
				}
			}
			else if( PanelRoot.Get<UIPanel_EquipItemInventory>().PopUpMode == UIPanel_EquipItemInventory.E_InventoryPopupMode.eSellPopup )
			{
				switch( m_equipItemInfo.invenMode )
				{
				case EquipItemInfo.E_InventoryMode.eItem:
					{
						if( m_equipItemInfo.isChoiced == true )
						{
							if( PanelRoot.Get<UIPanel_EquipItemInventory>().RemoveEquipItemSellList(m_equipItemInfo) )
							{
								m_equipItemInfo.isChoiced = false;
								
								Update_Item_ChoicedCheck();
							}
						}
						else
						{
							if ( PanelRoot.Get<UIPanel_EquipItemInventory>().IsSellEquipItemListFull() )
							{
								PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.TeamSetting.NoMoreSellHero"), null);
								
								return;
							}
							
							if( PanelRoot.Get<UIPanel_EquipItemInventory>().InsertEquipItemSellList(m_equipItemInfo) )
							{
								m_equipItemInfo.isChoiced = true;

								Update_Item_ChoicedCheck();
							}
						}
						UITouchBlocker.Unlock();
					}
					break;
				case EquipItemInfo.E_InventoryMode.eEmpty:
					UITouchBlocker.Unlock();
					break;
				case EquipItemInfo.E_InventoryMode.eBuy:
					UITouchBlocker.Unlock();
					break;
				default:
					break;
				}
			}
			else if( PanelRoot.Get<UIPanel_EquipItemInventory>().PopUpMode == UIPanel_EquipItemInventory.E_InventoryPopupMode.eDisassemblePopup )
			{
				switch( m_equipItemInfo.invenMode )
				{
				case EquipItemInfo.E_InventoryMode.eItem:
					{
						if( m_equipItemInfo.isChoiced == true )
						{
							if( PanelRoot.Get<UIPanel_EquipItemInventory>().RemoveEquipItemDisassembleList(m_equipItemInfo) )
							{
								m_equipItemInfo.isChoiced = false;
								
								Update_Item_ChoicedCheck();
							}
						}
						else
						{
							if ( PanelRoot.Get<UIPanel_EquipItemInventory>().IsDisassembleEquipItemListFull() )
							{
								PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.EquipItem.NoMoreDisassembleEquipItem"), null);
								
								return;
							}
							
							if( PanelRoot.Get<UIPanel_EquipItemInventory>().InsertEquipItemDisassembleList(m_equipItemInfo) )
							{
								m_equipItemInfo.isChoiced = true;
								
								Update_Item_ChoicedCheck();
							}
						}
						UITouchBlocker.Unlock();
					}
					break;
				case EquipItemInfo.E_InventoryMode.eEmpty:
					UITouchBlocker.Unlock();
					break;
				case EquipItemInfo.E_InventoryMode.eBuy:
					UITouchBlocker.Unlock();
					break;
				default:
					break;
				}
			}
			else if( PanelRoot.Get<UIPanel_EquipItemInventory>().PopUpMode == UIPanel_EquipItemInventory.E_InventoryPopupMode.eManufacturePopup )
			{
				switch( m_equipItemInfo.invenMode )
				{
				case EquipItemInfo.E_InventoryMode.eItem:
					{
                        UITouchBlocker.Unlock();
					}
					break;
				case EquipItemInfo.E_InventoryMode.eEmpty:
					UITouchBlocker.Unlock();
					break;
				case EquipItemInfo.E_InventoryMode.eBuy:
					UITouchBlocker.Unlock();
					break;
				case EquipItemInfo.E_InventoryMode.eManufacture:
					PanelRoot.Show<UIPanel_EquipItemManufacture>().equipItemInfo = m_equipItemInfo;
					PanelRoot.Show<UIPanel_EquipItemManufactureInventory>().equipItemInfo = m_equipItemInfo;
					
					UITouchBlocker.Unlock();
					break;
				default:
					break;
				}
			}
		}
	}
}
