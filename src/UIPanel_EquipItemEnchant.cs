/*
 * Runs the enchant screen for one equipment item: it shows the item's current and next-level
 * stats, the materials and prices one enchant costs, and sends the enchant request paid in gold or
 * gems. Assigning equipItemInfo calls UpdateInfo, which looks up the enchant table entry, picks
 * the stone and piece types, fills the labels and material slots, then checks the player's stock
 * to enable or disable the buttons. A button click checks the level cap and the balance, then
 * Coroutine_P_CHARACTER_ITEM_U sends the encrypted request and copies the returned balances and
 * stocks into Player_Info. Coroutine_Enchant_Event then waits for the result popup before
 * redrawing this panel and the inventory. Touch input stays off through Player_Info.useTouch while
 * the request and popup run.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/EquipItemSetting/Panel_EquipItemEnchant", "Anchor_Center")]
public class UIPanel_EquipItemEnchant : MonoBehaviour
{
	public UILabel label_Name;
	public UILabel label_Desc;
	public UILabel label_AbilityDesc;
	public UILabel label_Enchant;
	public UILabel label_MaxEnchant;
	public UILabel label_Grade;
	public GameObject sprite_Lock;
	public UITextureFromAssetBundle sprite_Item;
	public UITextureFromAssetBundle sprite_Grade;
	/// <summary>
	/// Next-level descriptions from FutureEnchantDesc, shown beside the current ones and passed on
	/// to the result popup.
	/// </summary>
	public UILabel enchant_label_Desc;
	public UILabel enchant_label_AbilityDesc;
	/// <summary>
	/// Holds the green markers built by ShowArrow, spaced with newlines so each one sits on the row
	/// of a stat in the description labels.
	/// </summary>
	public UILabel arrowLabel;
	public UILabel enchant_label_gold_cost;
	public UILabel enchant_label_gem_cost;
	/// <summary>
	/// Shown only while some listed material is short; IsEnchantButtonActive hides it at the start
	/// of each pass.
	/// </summary>
	public UILabel label_nomoreMaterial;
	public GameObject Button_Gold;
	public GameObject Button_Gem;

	/// <summary>
	/// Table entry for the item's grade and current enchant level. Its gold, gemstone, stone and
	/// piece counts set the prices and the required materials.
	/// </summary>
	private Enchant_Material enchantInfo = null;
	/// <summary>
	/// Stone needed for this item; none means UpdateInfo clears the panel.
	/// </summary>
	private MaterialItemInfo.eType stoneType = MaterialItemInfo.eType.none;
	/// <summary>
	/// Piece needed by legendary items; none means only stones are listed.
	/// </summary>
	private Record_EquipItem_Manufacture_Material.eMaterialType pieceType = Record_EquipItem_Manufacture_Material.eMaterialType.none;

	private EquipItemInfo	m_equipItemInfo = null;
	/// <summary>
	/// Every assignment redraws the panel, and assigning null clears it.
	/// </summary>
	public EquipItemInfo	equipItemInfo { get { return m_equipItemInfo; } set { m_equipItemInfo = value; UpdateInfo(); } }

	/// <summary>
	/// Slot widgets, filled from index 0 by GetEnchantMaterialList; unused slots are hidden.
	/// </summary>
	public List<UIItem_Material> m_EquipItemMaterialList = new List<UIItem_Material>();
	private List<MaterialItemInfo> m_NeedMaterialList = new List<MaterialItemInfo>();
	/// <summary>
	/// Original count colors taken in Awake, matched to the slots by index, so the red shortage
	/// color can be undone.
	/// </summary>
	private List<Color> m_CountColors = new List<Color>();


	private void Awake()
	{
		PanelRoot.Register( this );
		foreach( UIItem_Material item in m_EquipItemMaterialList )
		{
			// Colors are read here, before any shortage pass can turn a label red.
			m_CountColors.Add(item.label_Count.color);
		}
		// Pushes exitEquipItemEnchant as the undo action tied to this panel, so going back closes
		// the enchant screen through the character-state receiver.
		UndoRoot.StackCommand( this, exitEquipItemEnchant );
	}
	private void OnDestroy()
	{
		label_Name = null;
		label_Desc = null;
		label_AbilityDesc = null;
		label_Enchant = null;
		label_MaxEnchant = null;
		label_Grade = null;
		sprite_Lock = null;
		sprite_Item = null;
		sprite_Grade = null;
		enchant_label_Desc = null;
		enchant_label_AbilityDesc = null;
        arrowLabel = null;
        enchant_label_gold_cost = null;
		enchant_label_gem_cost = null;
		label_nomoreMaterial = null;
		Button_Gold = null;
		Button_Gem = null;

		m_EquipItemMaterialList = null;
		enchantInfo = null;
		m_NeedMaterialList = null;
		m_equipItemInfo = null;
	}

	private void exitEquipItemEnchant()
	{
		RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseEquipItemEnchant();
	}

	public void UpdateInfo()
	{
		if( m_equipItemInfo == null )
		{
			Clear();
			return;
		}

		// Each lookup below can fail; any failure clears the panel so nothing from an earlier item
		// stays on screen.
		enchantInfo = GetEnchantInfo();
		if( enchantInfo == null )
		{
			Clear();
			return;
		}

		stoneType = GetMaterialItem();
		if( stoneType == MaterialItemInfo.eType.none )
		{
			Clear();
			return;
		}

		// No check here, because a none piece type only means that no piece slot is shown.
		pieceType = GetManufacturePiece();

		label_Name.text = m_equipItemInfo.Name;
		label_Desc.text = m_equipItemInfo.Desc(EquipItemInfo.E_DescType.eEffect);
		label_AbilityDesc.text = m_equipItemInfo.Desc(EquipItemInfo.E_DescType.eAbilityEffect);

		sprite_Item.spriteName = m_equipItemInfo.recordEquipItemInfo.SpriteName;
		sprite_Grade.spriteName =m_equipItemInfo.GradeSpriteName;
		sprite_Item.gameObject.SetActive(true);
		sprite_Grade.gameObject.SetActive(true);

		// An item at level 0 shows no enchant text.
		if( 0 < m_equipItemInfo.enchant_lv )
		{
			label_Enchant.text = m_equipItemInfo.EnchantLevStr;
		}
		else
		{
			label_Enchant.text = string.Empty;
		}

		// Example: EnchantLvMax 10 shows the localized max text followed by " +10".
		label_MaxEnchant.text = LocaleString.Find("Lobby.HeroExpectationMax") + " +" + ((int) m_equipItemInfo.recordEquipItemInfo.EnchantLvMax).ToString();
		label_Grade.text = m_equipItemInfo.Grade;

		if ( m_equipItemInfo.isLocked.Equals(true) )
		{
			sprite_Lock.SetActive(true);
		}
		else
		{
			sprite_Lock.SetActive(false);
		}

		enchant_label_Desc.text = m_equipItemInfo.FutureEnchantDesc(EquipItemInfo.E_DescType.eEffect);
		enchant_label_AbilityDesc.text = m_equipItemInfo.FutureEnchantDesc(EquipItemInfo.E_DescType.eAbilityEffect);

		// Must run before IsEnchantButtonActive, which reads the itemInfo that this call puts into
		// the slots.
		GetEnchantMaterialList();

		arrowLabel.text = ShowArrow;

        IsEnchantButtonActive();
	}

	private void Clear()
	{
		label_Name.text = string.Empty;
		label_Desc.text = string.Empty;
		label_AbilityDesc.text = string.Empty;
		label_Enchant.text = string.Empty;
		label_Grade.text = string.Empty;
		sprite_Lock.SetActive(false);
		enchant_label_Desc.text = string.Empty;
		enchant_label_AbilityDesc.text = string.Empty;
        enchant_label_gold_cost.text = "0";
		enchant_label_gem_cost.text = "0";
		arrowLabel.text = string.Empty;
		sprite_Item.gameObject.SetActive(false);
		sprite_Grade.gameObject.SetActive(false);

		// A cleared panel can't start an enchant, so both buttons are disabled.
		Button_Gold.GetComponent<UIButton>().isEnabled = false;
		Button_Gem.GetComponent<UIButton>().isEnabled = false;

		foreach( UIItem_Material item in m_EquipItemMaterialList )
		{
			item.itemInfo = null;
			item.UpdateInfo();
		}
	}

	/// <summary>
	/// Returns the first entry in the grade's record whose enchant_level equals the item's current
	/// level, or null when the grade has no record or no entry matches.
	/// </summary>
	private Enchant_Material GetEnchantInfo()
	{
		Record_EquipItem_Enchant_Material record =
			(Record_EquipItem_Enchant_Material) GameKernel.GameDatabase.FindRecord("Table_EquipItem_Enchant_Material",
				m_equipItemInfo.recordEquipItemInfo.Grade);

		if( record != null )
		{
			foreach( Enchant_Material element in record.EnchantMaterialList )
			{
				if ( element.enchant_level == m_equipItemInfo.enchant_lv )
				{
					return element;
				}
			}
		}
		return null;
	}

	private void GetEnchantMaterialList()
	{
		// The stone always fills the first slot, and a piece takes the second only when pieceType
		// is set.
		m_NeedMaterialList.Clear();

		MaterialItemInfo needMaterial = new MaterialItemInfo();
		needMaterial.Index = 0;
		needMaterial.Type = stoneType;
		needMaterial.MaterialType = Record_HeroEssenceStampPriceInfo.eMaterialType.ice;
		needMaterial.ItemCount = enchantInfo.enchant_stone.Value;
		m_NeedMaterialList.Add(needMaterial);

		if ( pieceType != Record_EquipItem_Manufacture_Material.eMaterialType.none )
		{
			needMaterial = new MaterialItemInfo();
			needMaterial.Index = 0;
			needMaterial.Type = MaterialItemInfo.eType.equipitem_piece;
			needMaterial.PieceType = pieceType;
			needMaterial.ItemCount = enchantInfo.ManufacturePiece.Value;
			m_NeedMaterialList.Add(needMaterial);
		}

		// Example: with three slots and only a stone needed, slot 0 shows the stone while slots 1
		// and 2 are cleared and hidden.
		for( int num = 0; num <m_EquipItemMaterialList.Count; num++ )
		{
			if( num < m_NeedMaterialList.Count )
			{
				m_EquipItemMaterialList[num].gameObject.SetActive(true);
				m_EquipItemMaterialList[num].itemInfo = m_NeedMaterialList[num];
				m_EquipItemMaterialList[num].UpdateInfo();
			}
			else
			{
				m_EquipItemMaterialList[num].Clear();
				m_EquipItemMaterialList[num].gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Weapon, armor and accessory inventories map to their own stone; any other inventory type
	/// returns none, and UpdateInfo then clears the panel.
	/// </summary>
	private MaterialItemInfo.eType GetMaterialItem()
	{
		switch (m_equipItemInfo.InvenType())
		{
		case EquipItemInfo.E_InventoryType.eWeapon: return MaterialItemInfo.eType.weapon_stone;
		case EquipItemInfo.E_InventoryType.eArmor: return MaterialItemInfo.eType.armor_stone;
		case EquipItemInfo.E_InventoryType.eAcc: return MaterialItemInfo.eType.acc_stone;
		}

		return MaterialItemInfo.eType.none;
	}

	/// <summary>
	/// Only items flagged legendary by both grade and type need pieces. A weapon takes the attack
	/// or magic piece from the first stat that adds attack or magic power; a weapon with neither
	/// stat falls through to none, as do sub-weapons and accessories.
	/// </summary>
	private Record_EquipItem_Manufacture_Material.eMaterialType GetManufacturePiece()
	{
		if (m_equipItemInfo.recordEquipItemInfo.IsLegendEquipitemGrade && m_equipItemInfo.recordEquipItemInfo.IsLegendEquipitemType)
		{
			switch(m_equipItemInfo.recordEquipItemInfo.Type)
			{
			case Record_EquipItem_Info.eType.Weapon:
				for( int n = 0; n < m_equipItemInfo.recordEquipItemInfo.EquipItemList.Length; n++ )
				{
					if (m_equipItemInfo.recordEquipItemInfo.EquipItemList[n].ValueName == Formula.eValue.attackpower_add)
					{
						return Record_EquipItem_Manufacture_Material.eMaterialType.weapon_piece_attack;
					}
					else if (m_equipItemInfo.recordEquipItemInfo.EquipItemList[n].ValueName == Formula.eValue.magicpower_add)
					{
						return Record_EquipItem_Manufacture_Material.eMaterialType.weapon_piece_magic;
					}
				}
				break;

			case Record_EquipItem_Info.eType.Head: return Record_EquipItem_Manufacture_Material.eMaterialType.head_piece;
			case Record_EquipItem_Info.eType.Body: return Record_EquipItem_Manufacture_Material.eMaterialType.body_piece;
			case Record_EquipItem_Info.eType.Shoes: return Record_EquipItem_Manufacture_Material.eMaterialType.shoes_piece;
			case Record_EquipItem_Info.eType.Gloves: return Record_EquipItem_Manufacture_Material.eMaterialType.gloves_piece;
			case Record_EquipItem_Info.eType.Pants: return Record_EquipItem_Manufacture_Material.eMaterialType.pants_piece;
			case Record_EquipItem_Info.eType.Cape: return Record_EquipItem_Manufacture_Material.eMaterialType.cape_piece;

			case Record_EquipItem_Info.eType.SubWeapon :
			case Record_EquipItem_Info.eType.Ring :
			case Record_EquipItem_Info.eType.Bangle :
			case Record_EquipItem_Info.eType.Earring :
			case Record_EquipItem_Info.eType.Necklace :
				return Record_EquipItem_Manufacture_Material.eMaterialType.none;
			}
		}

		return Record_EquipItem_Manufacture_Material.eMaterialType.none;
	}

	public string ShowArrow
	{
		get
		{
			// At the maximum level there is no next level to point to, so no arrows are drawn.
			if (m_equipItemInfo.enchant_lv.Value == m_equipItemInfo.recordEquipItemInfo.EnchantLvMax.Value)
			{
				return string.Empty;
			}

			System.Text.StringBuilder str = new System.Text.StringBuilder();

			if (m_equipItemInfo.itemEffectValues != null)
			{
				foreach (EquipItemEffectInfo eItem in m_equipItemInfo.itemEffectValues)
				{
					float value = m_equipItemInfo.GetItemEffectValue(eItem.ValueName, eItem.value);
					// Estimates how many wrapped lines the stat text adds at 18 characters per
					// line, so the arrow sits on the stat's last line. Example: a 40-character
					// description gives 40 / 18 = 2 newlines before its arrow.
					int line = m_equipItemInfo.GetItemSkillEffectDesc(eItem.ValueName, value).Length / 18;
					if (line > 0)
					{
						for (int i = 0; i < line; i++)
						{
							str.Append("\n");
						}
					}

					str.Append("[00FF00]►[-]\n");
				}
			}

			// Pads short stat lists so the ability arrows start where the ability block does: one
			// effect adds two lines, two effects add one.
			if (m_equipItemInfo.itemEffectValues != null && m_equipItemInfo.itemEffectValues.Length == 1)
			{
				str.Append("\n\n");
			}
			else if (m_equipItemInfo.itemEffectValues != null && m_equipItemInfo.itemEffectValues.Length == 2)
			{
				str.Append("\n");
			}

			// Blank line between the item-effect arrows and the ability-effect arrows.
			str.Append("\n");

			if (m_equipItemInfo.abilityEffectValues != null)
			{
				foreach (EquipItemEffectInfo eItem in m_equipItemInfo.abilityEffectValues)
				{
					float value = m_equipItemInfo.GetAbilityEffectValue(eItem.ValueName, eItem.value);
					int line = m_equipItemInfo.GetAbilitySkillEffectDesc(eItem.ValueName, value).Length /18;	//한줄에 해당하는 글자수 18
					if (line > 0)
					{
						for (int i = 0; i < line; i++)
						{
							str.Append("\n");
						}	
					}

					str.Append("[00FF00]►[-]\n");
				}
			}

			return str.ToString();
		}
	}

    /// <summary>
    /// Writes the prices and then turns both buttons off when any listed material is short. It
    /// first turns the buttons on, hides the shortage label and restores the count colors, so
    /// each pass starts fresh.
    /// </summary>
    private void IsEnchantButtonActive()
    {
		label_nomoreMaterial.gameObject.SetActive(false);
		Button_Gold.GetComponent<UIButton>().isEnabled = true;
		Button_Gem.GetComponent<UIButton>().isEnabled = true;
		for( int c = 0; c < m_EquipItemMaterialList.Count && c < m_CountColors.Count; c++ )
		{
			m_EquipItemMaterialList[c].label_Count.color = m_CountColors[c];
		}

		// The "#,0" format adds group separators, so 12500 shows as 12,500 with the separator of
		// the current culture.
		enchant_label_gold_cost.text = enchantInfo.gold.Value.ToString("#,0");
		enchant_label_gem_cost.text = enchantInfo.gemstone.Value.ToString("#,0");

		int itemCount = 0;
		// Read even when pieceType is none; the value is used only when a piece slot exists.
		int needItemCount = Player_Info.instance.GetEquipitemPieceList((sbyte)pieceType);
		switch( stoneType )
		{
		case MaterialItemInfo.eType.weapon_stone: itemCount = Player_Info.instance.WeaponStone; break;
		case MaterialItemInfo.eType.armor_stone: itemCount = Player_Info.instance.ArmorStone; break;
		case MaterialItemInfo.eType.acc_stone: itemCount = Player_Info.instance.AccStone; break;
		}

		for(int i = 0; i < m_EquipItemMaterialList.Count; i++)
		{
			// Slots are filled from index 0, so the first slot without info ends the scan.
			if( m_EquipItemMaterialList[i].itemInfo == null )
			{
				break;
			}

			// Gold and gem enchants need the same materials, so a shortage of either one disables
			// both buttons and turns that slot's count red.
			if( m_EquipItemMaterialList[i].itemInfo.Type == MaterialItemInfo.eType.equipitem_piece )
			{
				if( needItemCount < m_EquipItemMaterialList[i].itemInfo.ItemCount )
				{
					label_nomoreMaterial.gameObject.SetActive(true);
					Button_Gold.GetComponent<UIButton>().isEnabled = false;
					Button_Gem.GetComponent<UIButton>().isEnabled = false;
					m_EquipItemMaterialList[i].label_Count.color = Color.red;
				}
			}else
			if( m_EquipItemMaterialList[i].itemInfo.Type == MaterialItemInfo.eType.weapon_stone ||
			    m_EquipItemMaterialList[i].itemInfo.Type == MaterialItemInfo.eType.armor_stone ||
			    m_EquipItemMaterialList[i].itemInfo.Type == MaterialItemInfo.eType.acc_stone ) 
			{
				if (itemCount < m_EquipItemMaterialList[i].itemInfo.ItemCount) 
				{
					label_nomoreMaterial.gameObject.SetActive(true);
					Button_Gold.GetComponent<UIButton>().isEnabled = false;
					Button_Gem.GetComponent<UIButton>().isEnabled = false;
					m_EquipItemMaterialList[i].label_Count.color = Color.red;
				}
			}
		}
    }

    /// <summary>
    /// Checks the level cap first and then the gem balance, and sends the request only if both
    /// pass. A gem shortage offers to open the gem shop.
    /// </summary>
    public void OnClick_GemEnchant()
    {
		// 연타 방지
		if (UITouchBlocker.TryLock(0.4f) == false)
			return;

		if (m_equipItemInfo.enchant_lv.Value == m_equipItemInfo.recordEquipItemInfo.EnchantLvMax.Value)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.NoMoreStrengthen", null);
			return;
		}

		if (Player_Info.instance.Gem < enchantInfo.gemstone.Value )
		{
			PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage( LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No") );
			return;
		}

		OnGemEnchant();
    }

	private void OnGemEnchant()
    {
		StartCoroutine(Coroutine_P_CHARACTER_ITEM_U(true));
    }

	private void OnOpenGemShop()
	{
		PanelRoot.Show<UIPanel_GemShop>();
	}

    public void OnClick_GoldEnchant()
    {
		// 연타 방지
		if (UITouchBlocker.TryLock(0.4f) == false)
			return;

		if (m_equipItemInfo.enchant_lv.Value == m_equipItemInfo.recordEquipItemInfo.EnchantLvMax.Value)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.NoMoreStrengthen", null);
			return;
		}

		// Unlike the gem path, a gold shortage only shows a message and offers no shop.
		if (Player_Info.instance.Gold < enchantInfo.gold.Value )
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage( LocaleString.Find("Shop.GoldShortageBuyGoldShop"), null );
			return;
		}

		OnGoldEnchant();
    }

	private void OnGoldEnchant()
    {
		StartCoroutine(Coroutine_P_CHARACTER_ITEM_U(false));
    }

	/// <summary>
	/// Sends one enchant request. Currency type 1 pays gold and 2 pays gems, and the request also
	/// carries the item's current level and enchant point.
	/// </summary>
	public IEnumerator Coroutine_P_CHARACTER_ITEM_U(bool i_useGem)
	{
		// Touch stays off until the reply is handled; both the failure path and the normal end
		// turn it back on.
		Player_Info.instance.useTouch(false);
		sbyte currencyType = 1;
		if (i_useGem)
			currencyType = 2;

		WebServiceFacade<Game> WSFacade = new WebServiceFacade<Game>();
		WSFacade.Service.EShdValue = CryptoFacade._header;
		CoroutineExention.Coroutine<o_character_equip_item_u> arEncrypt =
			CryptoFacade.EncryptCallServiceEx<o_character_equip_item_u, i_character_equip_item_u, Game>(WSFacade,
								 WSFacade.Service.P_CHARACTER_ITEM_U,
								 WSFacade.Service.BeginSP_CALL_RAW_GAME,
								 WSFacade.Service.EndSP_CALL_RAW_GAME,
								 new i_character_equip_item_u()
								 {
									 i_user_no = Player_Info.instance.User_no,
									 i_item_no = m_equipItemInfo.item_no,
									 i_cur_enchant_level = (sbyte)m_equipItemInfo.enchant_lv.Value,
									 i_enchant_point = m_equipItemInfo.enchant_point,
									 i_item_index = m_equipItemInfo.Index,
									 i_enchant_type = currencyType
								 });

		yield return arEncrypt.coroutine;
		o_character_equip_item_u output = arEncrypt.Value;

		// Any nonzero result is an error; the shared handler reports it and the panel is left
		// unchanged.
		if (output.o_result != 0)
		{
			// rpc 실패
			Player_Info.instance.useTouch(true);

			// 메시지 내용 // 갱신 처리
			yield return RootScript.HandleLogicErrorWebService<o_character_equip_item_u>(output);
			yield break;
		}

		// The reply is applied only when it names this item; otherwise the coroutine only turns
		// touch back on.
		if (m_equipItemInfo.item_no == output.o_item_no)
		{
			// Balances and material stocks are replaced with the server's values, not reduced
			// locally.
			Player_Info.instance.Gem = (uint)output.o_gemstone;
			Player_Info.instance.Gold = (uint)output.o_money;
			Player_Info.instance.WeaponStone = output.o_cur_weapon_stone;
			Player_Info.instance.ArmorStone = output.o_cur_armor_stone;
			Player_Info.instance.AccStone = output.o_cur_acc_stone;
			Player_Info.instance.SetEquipitemPieceList(output.o_use_shard_index, output.o_cur_shard_value);

			m_equipItemInfo.enchant_lv = output.o_new_enchant_level;
			m_equipItemInfo.enchant_point = output.o_enchant_point;

			// An o_enchant_result of 0 counts as success throughout this panel.
			sbyte success = output.o_enchant_result;

			// The hero avatar is refreshed only after a success, when the hero popup is open and
			// its hero has an item of this type equipped.
			if( success == 0 &&
			    PanelRoot.Contains<UIPanel_HeroInfo_Popup>() == true &&
			    IsHeroEquipItem() )
			{
				PanelRoot.Get<UIPanel_HeroInfo_Popup>().RefreshHeroAvatar();
			}
			
			// Waits until the result popup has finished, so the final useTouch(true) runs after
			// the redraw.
			yield return StartCoroutine(Coroutine_Enchant_Event(success));
		}
		Player_Info.instance.useTouch(true);
    }

	private IEnumerator Coroutine_Enchant_Event(sbyte i_Success)
	{
		// Turns touch off again, because this coroutine is also started by the request coroutine
		// and must keep input blocked until the popup ends.
		Player_Info.instance.useTouch(false);
		if( i_Success == 0 )
		{
			PanelRoot.Show<UIPanel_StrengthenEquipItem_Result_Popup>().ShowStrengthenEquipItem(m_equipItemInfo, true, label_Desc.text, label_AbilityDesc.text, enchant_label_Desc.text, enchant_label_AbilityDesc.text, arrowLabel.text );
		}
		else
		{
			PanelRoot.Show<UIPanel_StrengthenEquipItem_Result_Popup>().ShowStrengthenEquipItem(m_equipItemInfo, false, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
		}

		// Checks once per frame, at the end of the frame, until the popup sets eventEnd.
		while( PanelRoot.Get<UIPanel_StrengthenEquipItem_Result_Popup>().eventEnd == false )
		{
			yield return new WaitForEndOfFrame();
		}

		// A success changes the level, so the whole panel is rebuilt. A failure leaves the level
		// as it is, so only the prices, buttons and shortage marks are redrawn from the new
		// stocks.
		if( i_Success == 0 )
		{
			UpdateInfo();
		}
		else
		{
			IsEnchantButtonActive();
		}

		// Shows the inventory panel and reloads its list, so it reflects the item's new level and
		// the used materials.
		PanelRoot.Show<UIPanel_ItemInventory>().ReFreshItemList();

		Player_Info.instance.useTouch(true);
	}

	/// <summary>
	/// Returns true when the open hero popup's hero has any item equipped in this item's equipment
	/// type. Calls PanelRoot.Get for the popup, so callers first check that it is open.
	/// </summary>
	public bool IsHeroEquipItem()
	{
		HeroInfo m_HeroInfo = PanelRoot.Get<UIPanel_HeroInfo_Popup>().heroInfo;

		if( m_HeroInfo != null )
		{
			if( m_HeroInfo.FindEquipItemInfo((sbyte) m_equipItemInfo.recordEquipItemInfo.Type) == null )
			{
				return false;
			}

			return true;
		}

		return false;
	}
}
