/*
 * Shows the manufacture screen for one chosen result item. Setting equipItemInfo loads a material
 * record, finds the matching cost entry and piece type, and fills the name, description, grade and
 * cost widgets; if any of these lookups fails, the panel is cleared instead. An item placed
 * through InsertEquipItemSlot becomes targetMaterialEquipItemInfo. Its setter and the shortage
 * check together decide whether the manufacture button is enabled. Pressing the button sends the
 * target to the game service. On success the code updates the player's gold, honor and pieces,
 * removes the target, builds the returned item, plays an effect and shows a popup whose callback
 * resets the slot and refreshes the inventory panel.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/EquipItemSetting/Panel_EquipItemManufacture", "Anchor_Center")]
public class UIPanel_EquipItemManufacture : MonoBehaviour
{
	public UILabel label_Name;
	public UILabel label_Desc;
	public UILabel label_AbilityDesc;
	public UILabel label_Grade;
	public UITextureFromAssetBundle sprite_Item;
	public UITextureFromAssetBundle sprite_Grade;
	public UIItem_EquipItemSlot m_EquipItemSlotInfo;
	public TweenScale tw;
	public UITextureFromAssetBundle textureBG;
	public UITextureFromAssetBundle textureMagicBG;
	public UITextureFromAssetBundle texturetTargetItem;
	public UITextureFromAssetBundle texturetSelectItem;
	public GameObject fxObject;
	public List< UIItem_Material> m_EquipItemMaterialList = new List< UIItem_Material>();
	
	/// <summary>
	/// Cost entry picked by GetManufactureInfo for the current result item.
	/// GetManufactureMaterialList reads its gold, honor and piece values.
	/// </summary>
	Manufacture_Material manufactureInfo;
	/// <summary>
	/// Record found by the result item's index minus 1000000. Its type, grade, effect list and
	/// ability count drive the cost lookup, the piece type and the kept-option lines in SetStat.
	/// </summary>
	Record_EquipItem_Info materialEquipItemRecordEquipItemInfo;
	/// <summary>
	/// Piece kind the result needs. The value none makes UpdateEquipItemManufactureInfo clear the
	/// panel.
	/// </summary>
	Record_EquipItem_Manufacture_Material.eMaterialType pieceType = Record_EquipItem_Manufacture_Material.eMaterialType.none;
	
	EquipItemInfo m_equipItemInfo;
	/// <summary>
	/// Every assignment rebuilds the whole panel at once; assigning null clears it.
	/// </summary>
	public EquipItemInfo equipItemInfo
	{
		get { return m_equipItemInfo; }
		set
		{
			m_equipItemInfo = value;
			UpdateEquipItemManufactureInfo();
		}
	}
	
	EquipItemInfo m_targetMaterialEquipItemInfo;
	/// <summary>
	/// Every assignment re-evaluates the manufacture button, so SlotClear setting this to null also
	/// disables the button.
	/// </summary>
	public EquipItemInfo targetMaterialEquipItemInfo
	{
		get{ return m_targetMaterialEquipItemInfo; }
		set
		{
			m_targetMaterialEquipItemInfo = value;
			SetManufactureButtonActive();
		}
	}
	
	/// <summary>
	/// Costs are built in the order gold, honor, piece, and entry i is bound to
	/// m_EquipItemMaterialList[i].
	/// </summary>
	List<MaterialItemInfo> m_NeedMaterialList = new List<MaterialItemInfo>();
	/// <summary>
	/// Count label colors captured in Awake, one per material widget by index.
	/// SetManufactureMaterialButtonActive uses them to restore a label after painting it red for a
	/// shortage.
	/// </summary>
	List<Color> m_DefaultCountColors = new List<Color>();
	
	public GameObject label_nomoreMaterial;
	public GameObject Btn_Manufacture;
	public UILabel Btn_label;
	
	/// <summary>
	/// Registers the panel and pushes ExitEquipItemManufacture as its undo action. It also hooks
	/// show and hide so the effect object is active only while the panel is shown. The label colors
	/// must be captured here, before any shortage check has recolored them.
	/// </summary>
	void Awake()
	{                                                                                         
        PanelRoot.Register< UIPanel_EquipItemManufacture>(this);
		UndoRoot.StackCommand(this, ExitEquipItemManufacture);
		
		textureBG.spriteName = "manufacture";
		textureMagicBG.spriteName = "magic";
		texturetTargetItem.spriteName = "magic_item";
		texturetSelectItem.spriteName = "magic_item";
		
		GetComponent< ShowHidePanel>().onShowFinished = onShowFinished;
		GetComponent< ShowHidePanel>().onHideBegin = onHideBegin;
		
		foreach( UIItem_Material item in m_EquipItemMaterialList)
			m_DefaultCountColors.Add(item.label_Count.color);
	}
	
	void ExitEquipItemManufacture()
	{
		RootScript.Get< UIEventReceiver_SelectCharState>().OnCloseEquipItemManufacture();
	}
	
	void OnDestroy()
	{
		label_Name = null;
		label_Desc = null;
		label_AbilityDesc = null;
		label_Grade = null;
		sprite_Item = null;
		sprite_Grade = null;
		m_EquipItemSlotInfo = null;
		tw = null;
		textureBG = null;
		textureMagicBG = null;
		texturetTargetItem = null;
		texturetSelectItem = null;
		fxObject = null;
		m_EquipItemMaterialList = null;
		manufactureInfo = null;
		materialEquipItemRecordEquipItemInfo = null;
		pieceType = Record_EquipItem_Manufacture_Material.eMaterialType.none;
		m_NeedMaterialList = null;
		label_nomoreMaterial = null;
		Btn_Manufacture = null;
		Btn_label = null;
	}
	
	void onShowFinished()
	{
		fxObject.SetActive(true);
	}
	
	void onHideBegin()
	{
		fxObject.SetActive(false);
	}

	/// <summary>
	/// Used when no valid result item is set. It blanks the texts, hides both sprites, empties each
	/// material widget and clears the slot, and clearing the slot also disables the manufacture
	/// button.
	/// </summary>
	void Clear()
	{
		label_Name.text = string.Empty;
		label_Desc.text = string.Empty;
		label_AbilityDesc.text = string.Empty;
		label_Grade.text = string.Empty;
		sprite_Item.gameObject.SetActive(false);
		sprite_Grade.gameObject.SetActive(false);
		
		foreach( UIItem_Material item in m_EquipItemMaterialList)
		{
			item.itemInfo = null;
			item.UpdateInfo();
		}
		
		SlotClear();
	}
	
	void SlotClear()
	{
		targetMaterialEquipItemInfo = null;
		m_EquipItemSlotInfo.equipItemSlotMode = UIItem_EquipItemSlot.E_EquipItemSlotMode.eEmpty;
		m_EquipItemSlotInfo.equipItemInfo = null;
	}
	void SlotEquip(EquipItemInfo mMaterialSlotEquipItem)
	{
		// Assigning the property also runs SetManufactureButtonActive, so the button follows the
		// new target.
		targetMaterialEquipItemInfo = mMaterialSlotEquipItem;
		// The slot widget is refilled whenever a different item is inserted, so it always shows
		// the current target.
		if(m_EquipItemSlotInfo.equipItemInfo != mMaterialSlotEquipItem)
		{
			m_EquipItemSlotInfo.equipItemSlotMode = UIItem_EquipItemSlot.E_EquipItemSlotMode.eEquipItem;
			m_EquipItemSlotInfo.equipItemInfo = mMaterialSlotEquipItem;
		}
	}
	
	/// <summary>
	/// Always returns true. Passing empty strings makes SetStat show the material record's
	/// kept-option placeholders in place of a slotted item's effects.
	/// </summary>
	public bool RemoveEquipItemSlot()
	{
		SlotClear();
		SetStat(string.Empty, string.Empty);
		return true;
	}
	
	/// <summary>
	/// Returns false for null. Otherwise it plays the scale tween forward, makes the item the
	/// target, and shows the item's effect and ability descriptions in place of the placeholders.
	/// </summary>
	public bool InsertEquipItemSlot(EquipItemInfo mMaterialSlotEquipItem)
	{
		if(mMaterialSlotEquipItem == null)
			return false;
		
		tw.Play(true);
		SlotEquip(mMaterialSlotEquipItem);
		SetStat(mMaterialSlotEquipItem.Desc(EquipItemInfo.E_DescType.eEffect), mMaterialSlotEquipItem.Desc(EquipItemInfo.E_DescType.eAbilityEffect));
		return true;
	}
	
	/// <summary>
	/// Plays the scale tween backward, undoing the forward play started in InsertEquipItemSlot.
	/// </summary>
	public void TweenScale_Reverse()
	{
		tw.Play(false);
	}

	/// <summary>
	/// The order matters. The material record must be loaded before GetManufactureInfo and
	/// GetManufacturePiece read it. The cost list must be built before the shortage check reads the
	/// widgets' itemInfo, and that check sets the label that the button check reads.
	/// </summary>
	public void UpdateEquipItemManufactureInfo()
	{
		if(m_equipItemInfo == null)
		{
			Clear();
			return ;
		}
		
		// Any earlier target is dropped whenever the result item changes.
		SlotClear();

		// Example: an Index of 1000123 gives record key 123.
		int equipitem_index = (int)(m_equipItemInfo.Index - 1000000);
		materialEquipItemRecordEquipItemInfo = GameKernel.GameDatabase.FindRecord("Table_EquipItem_Info", equipitem_index) as Record_EquipItem_Info;
		
		manufactureInfo = GetManufactureInfo();
		if(manufactureInfo == null)
		{
			Clear();
			return ;
		}
		
		pieceType = GetManufacturePiece();
		if(pieceType == Record_EquipItem_Manufacture_Material.eMaterialType.none)
		{
			Clear();
			return ;
		}
		
		label_Name.text = m_equipItemInfo.Name;
		SetStat(string.Empty, string.Empty);
		label_Grade.text = m_equipItemInfo.Grade;
		sprite_Item.spriteName = m_equipItemInfo.recordEquipItemInfo.SpriteName;
		sprite_Grade.spriteName = m_equipItemInfo.GradeSpriteName;
		sprite_Item.gameObject.SetActive(true);
		sprite_Grade.gameObject.SetActive(true);
		
		GetManufactureMaterialList();
		SetManufactureMaterialButtonActive();
		SetManufactureButtonActive();
	}

	/// <summary>
	/// The button is disabled when no target is slotted or the shortage label is showing. The two
	/// text colors are a darker tone for disabled and a brighter one for enabled.
	/// </summary>
	void SetManufactureButtonActive()
	{
		if(m_targetMaterialEquipItemInfo == null || NGUITools.GetActive(label_nomoreMaterial))
		{
			Btn_Manufacture.GetComponent<UIButton>().isEnabled = false;
			Btn_label.color = new Color(98f/255f, 91f/255f, 75f/255f);
		}
		else
		{
			Btn_Manufacture.GetComponent<UIButton>().isEnabled = true;
			Btn_label.color = new Color(238f/255f, 220f/255f, 142f/255f);
		}
	}
	
	/// <summary>
	/// Compares each filled material widget's required count with what the player owns of that
	/// kind. When the player is short, it paints that count red and shows the shortage label. The
	/// loop stops at the first widget without itemInfo, so widgets must be filled from index 0 in
	/// order. Example: a gold need of 5000 with 4200 owned turns the gold count red, and the button
	/// is then disabled.
	/// </summary>
	void SetManufactureMaterialButtonActive()
	{
		long _player_own_gold = Player_Info.instance.Gold;
		int _player_own_honor = Player_Info.instance.Honor_point;
		// The owned piece count is looked up for the piece type derived from the result item, cast
		// to sbyte.
		int _player_own_equipitem_piece = Player_Info.instance.GetEquipitemPieceList((sbyte)pieceType);
		label_nomoreMaterial.SetActive(false);
		
		for(int i = 0;i < m_EquipItemMaterialList.Count; ++i)
		{
			if(m_EquipItemMaterialList[i].itemInfo == null)
				break;
			
			// Restored first so that a material which is no longer short loses its red color.
			m_EquipItemMaterialList[i].label_Count.color = m_DefaultCountColors[i];
			
			if(m_EquipItemMaterialList[i].itemInfo.Type == MaterialItemInfo.eType.equipitem_piece)
			{
				// Every short material marks the panel as lacking materials; the flag is cleared
				// above and raised here.
				if(_player_own_equipitem_piece < m_EquipItemMaterialList[i].itemInfo.ItemCount)
				{
					label_nomoreMaterial.SetActive(true);
					m_EquipItemMaterialList[i].label_Count.color = Color.red;
				}
			}
			else if(m_EquipItemMaterialList[i].itemInfo.Type == MaterialItemInfo.eType.honor)
			{
				if(_player_own_honor < m_EquipItemMaterialList[i].itemInfo.ItemCount)
				{
					label_nomoreMaterial.SetActive(true);
					m_EquipItemMaterialList[i].label_Count.color = Color.red;
				}
			}
			else if(m_EquipItemMaterialList[i].itemInfo.Type == MaterialItemInfo.eType.gold)
			{
				if(_player_own_gold < m_EquipItemMaterialList[i].itemInfo.ItemCount)
				{
					label_nomoreMaterial.SetActive(true);
					m_EquipItemMaterialList[i].label_Count.color = Color.red;
				}
			}
		}
	}

	/// <summary>
	/// Builds two texts. The effect text is either one kept-option line per effect of the material
	/// record, wrapped in an NGUI color tag, or the given description; the result's random effect
	/// text is appended only when the result has more effects than the material. The ability text
	/// is kept-option lines or the given description, followed by one random-option line per extra
	/// ability. Example: material AbilityCount 1 and result 3 with no description give one keep
	/// line and two random lines.
	/// </summary>
	void SetStat(string effect_desc = "", string abilityEffect_desc = "")
	{
		StringBuilder keepDescBuilder = new StringBuilder();
		int i,n;
		// An empty string means no material item is slotted.
		if(effect_desc.Equals(string.Empty))
		{
			keepDescBuilder.Append("[ff8c00]");
			n = materialEquipItemRecordEquipItemInfo.EquipItemList.Length;
			for(i=0; i<n; ++i)
				keepDescBuilder.Append(LocaleString.Find("Common.EquipItemManufacture.KeepOption"));
			keepDescBuilder.Append("[-]");
		}
		else
		{
			keepDescBuilder.Append(effect_desc);
			keepDescBuilder.Append("\n");
		}
		
		// n is how many more effects the result has than the material; zero or less adds no random
		// text.
		n = m_equipItemInfo.recordEquipItemInfo.EquipItemList.Length - materialEquipItemRecordEquipItemInfo.EquipItemList.Length;
		string randomDesc = string.Empty;
		if(n > 0)
			randomDesc = m_equipItemInfo.ManufactureDesc(EquipItemInfo.E_DescType.eEffect);
		label_Desc.text = keepDescBuilder.ToString() + randomDesc;
		
		keepDescBuilder = new StringBuilder();
		if(abilityEffect_desc.Equals(string.Empty))
		{
			n = materialEquipItemRecordEquipItemInfo.AbilityCount;
			for(i=0; i<n; ++i)
				keepDescBuilder.Append(LocaleString.Find("Common.EquipItemManufacture.KeepOption"));
		}
		else
		{
			keepDescBuilder.Append(abilityEffect_desc);
			keepDescBuilder.Append("\n");
		}

		// When the result has no more abilities than the material, n is zero or negative and the
		// loop adds nothing.
		n = m_equipItemInfo.recordEquipItemInfo.AbilityCount - materialEquipItemRecordEquipItemInfo.AbilityCount;
		for(i=0; i<n; ++i)
			keepDescBuilder.Append(LocaleString.Find("Common.EquipItemManufacture.AddRandomOption"));
		label_AbilityDesc.text = keepDescBuilder.ToString();
	}

	/// <summary>
	/// Fills the cost list in the fixed order gold, honor, piece, casting each value from
	/// manufactureInfo to int. It then binds entry i to widget i and clears and hides every widget
	/// past the third. SetManufactureMaterialButtonActive depends on this order because it stops at
	/// the first empty widget.
	/// </summary>
	void GetManufactureMaterialList()
	{
		m_NeedMaterialList.Clear();
		
		//-- 기본 설정
		MaterialItemInfo ManufactureGold = new MaterialItemInfo();
		ManufactureGold.Index = 0;
		ManufactureGold.Type = MaterialItemInfo.eType.gold;
		ManufactureGold.ItemCount = (int)manufactureInfo.ManufactureGold.Value;
		m_NeedMaterialList.Add(ManufactureGold);
		
		MaterialItemInfo ManufactureHonor = new MaterialItemInfo();
		ManufactureHonor.Index = 0;
		ManufactureHonor.Type = MaterialItemInfo.eType.honor;
		ManufactureHonor.ItemCount = (int)manufactureInfo.ManufactureHonor.Value;
		m_NeedMaterialList.Add(ManufactureHonor);
		
		//-- DB 에서 Read
		MaterialItemInfo ManufacturePiece = new MaterialItemInfo();
		ManufacturePiece.Index = 0;
		ManufacturePiece.Type = MaterialItemInfo.eType.equipitem_piece;
		ManufacturePiece.PieceType = pieceType;
		ManufacturePiece.ItemCount = (int)manufactureInfo.ManufacturePiece.Value;
		
		m_NeedMaterialList.Add(ManufacturePiece);
		
		for(int i = 0; i < m_EquipItemMaterialList.Count; ++i)
		{
			if(i < m_NeedMaterialList.Count)
			{
				m_EquipItemMaterialList[i].gameObject.SetActive(true);
				m_EquipItemMaterialList[i].itemInfo = m_NeedMaterialList[i];
				m_EquipItemMaterialList[i].UpdateInfo();
			}
			else 
			{
				m_EquipItemMaterialList[i].Clear();
				m_EquipItemMaterialList[i].gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Maps the material record's item type to a piece type. For weapons, the first effect that is
	/// attack power add or magic power add decides. A weapon with neither, the five types listed
	/// last, and any unlisted type all return none, which makes the panel clear itself.
	/// </summary>
	Record_EquipItem_Manufacture_Material.eMaterialType GetManufacturePiece()
	{
		switch(materialEquipItemRecordEquipItemInfo.Type)
		{
		case Record_EquipItem_Info.eType.Weapon :
			for(int i= 0; i < materialEquipItemRecordEquipItemInfo.EquipItemList.Length; ++i)
			{
				if(materialEquipItemRecordEquipItemInfo.EquipItemList[i].ValueName == Formula.eValue.attackpower_add)
				{
					return Record_EquipItem_Manufacture_Material.eMaterialType.weapon_piece_attack;
				}
				else if(materialEquipItemRecordEquipItemInfo.EquipItemList[i].ValueName == Formula.eValue.magicpower_add)
				{
					return Record_EquipItem_Manufacture_Material.eMaterialType.weapon_piece_magic;
				}
			}
			return Record_EquipItem_Manufacture_Material.eMaterialType.none;
		case Record_EquipItem_Info.eType.Head :
			return Record_EquipItem_Manufacture_Material.eMaterialType.head_piece;
		case Record_EquipItem_Info.eType.Body :
			return Record_EquipItem_Manufacture_Material.eMaterialType.body_piece;
		case Record_EquipItem_Info.eType.Shoes :
			return Record_EquipItem_Manufacture_Material.eMaterialType.shoes_piece;
		case Record_EquipItem_Info.eType.Gloves :
			return Record_EquipItem_Manufacture_Material.eMaterialType.gloves_piece;
		case Record_EquipItem_Info.eType.Pants :
			return Record_EquipItem_Manufacture_Material.eMaterialType.pants_piece;
		case Record_EquipItem_Info.eType.Cape :
			return Record_EquipItem_Manufacture_Material.eMaterialType.cape_piece;
		case Record_EquipItem_Info.eType.SubWeapon :
		case Record_EquipItem_Info.eType.Ring :
		case Record_EquipItem_Info.eType.Bangle :
		case Record_EquipItem_Info.eType.Earring :
		case Record_EquipItem_Info.eType.Necklace :
			return Record_EquipItem_Manufacture_Material.eMaterialType.none;
		}
		return Record_EquipItem_Manufacture_Material.eMaterialType.none;
	}
	
	/// <summary>
	/// Looks up costs in two steps. It first finds the manufacture-material row whose Type equals
	/// the material record's type, then the grade entry in that row with the same Grade. A grade
	/// entry with one cost returns that cost. With several costs, the first cost whose ValueName
	/// matches any effect of the material record is returned. No matching row, no matching grade,
	/// an empty list or no matching effect all give null.
	/// </summary>
	Manufacture_Material GetManufactureInfo()
	{
		GameKernel.TableBase tableBase = GameKernel.GameDatabase.FindTable( "Table_EquipItem_Manufacture_Material");
		int Count = tableBase.Values.Count;
		
		Record_EquipItem_Manufacture_Material mRecordBase = null;
		Manufacture_Grade[] mManufactureGradeList = null;
		Manufacture_Material[] mManufactureMaterialList = null;
		
		for(int i=0; i<Count; ++i)
		{
			// The loop stops at the first row of a matching type, so later rows of the same type
			// are never read.
			mRecordBase = tableBase.Values[i] as Record_EquipItem_Manufacture_Material;
			
			if(mRecordBase.Type == materialEquipItemRecordEquipItemInfo.Type)
			{
				mManufactureGradeList = (Manufacture_Grade[])mRecordBase.ManufactureGradeList.Clone();
				break;
			}
			else continue;
		}
		
		if(mManufactureGradeList != null)
		{
			for(int j=0; j<mManufactureGradeList.Length; ++j)
			{
				if(mManufactureGradeList[j].Grade == materialEquipItemRecordEquipItemInfo.Grade)
				{
					mManufactureMaterialList = (Manufacture_Material[])mManufactureGradeList[j].ManufactureMaterialList.Clone();
					break;
				}
			}
		}

		if(mManufactureMaterialList == null || mManufactureMaterialList.Length == 0)
			return null;

		// With several costs, they are scanned in table order, and for each cost every material
		// effect is checked.
		if(mManufactureMaterialList.Length > 1)
		{
			for(int i=0; i<mManufactureMaterialList.Length; ++i)
			{
				for(int j=0; j<materialEquipItemRecordEquipItemInfo.EquipItemList.Length; ++j)
				{
					if(mManufactureMaterialList[i].ValueName == materialEquipItemRecordEquipItemInfo.EquipItemList[j].ValueName)
					{
						return mManufactureMaterialList[i];
					}
				}				
			}
		}
		else return mManufactureMaterialList[0];
		
		return null;
	}
	
	/// <summary>
	/// Ignored when UITouchBlocker.TryLock(0.4f) fails or no target is slotted, so a request is
	/// sent only with a target.
	/// </summary>
	void OnClick_Manufacture_OK()
	{
		if( !UITouchBlocker.TryLock(0.4f) )
			return;

		if(m_targetMaterialEquipItemInfo == null)
			return;

		OnManufacture();
	}
	
	void OnManufacture()
	{
		StartCoroutine ( Coroutine_P_MEMBER_ITEM_EVOLUTION_U() );
	}
	
	/// <summary>
	/// Touch is disabled for the whole request and is turned back on in both the error and the
	/// success path. The request carries the user number, the target's item number and index, and
	/// its ability value names cast to sbyte.
	/// </summary>
	public IEnumerator Coroutine_P_MEMBER_ITEM_EVOLUTION_U()
	{
		Player_Info.instance.useTouch(false);

		List<sbyte> list_AbilityEffect_equipItem = new List<sbyte>();
		for(int i = 0;i < m_targetMaterialEquipItemInfo.abilityEffectValues.Length; ++i)
		{
			list_AbilityEffect_equipItem.Add( (sbyte)m_targetMaterialEquipItemInfo.abilityEffectValues[i].ValueName);
		}

		var d = new WebServiceFacade<Game>();
		d.Service.EShdValue = CryptoFacade._header;

		var mwInfo = CryptoFacade.EncryptCallServiceEx(d,
			d.Service.P_MEMBER_ITEM_EVOLUTION_U,
			d.Service.BeginSP_CALL_RAW_GAME,
			d.Service.EndSP_CALL_RAW_GAME,
			new i_member_item_evolution_u()
			{
				i_user_no = Player_Info.instance.User_no,
				i_item_no = m_targetMaterialEquipItemInfo.item_no,
				i_item_index = m_targetMaterialEquipItemInfo.Index,
				i_item_ability_types = list_AbilityEffect_equipItem.ToArray(),
			});
		// Waits on the encrypted service call's coroutine before its Value is read.
		yield return mwInfo.coroutine;
		o_member_item_evolution_u wi = mwInfo.Value;

		// A non-zero result is an error. Touch is re-enabled, the shared error handler runs, and
		// no player state is changed.
		if(wi.o_result != 0)
		{
			Player_Info.instance.useTouch(true);
			yield return RootScript.HandleLogicErrorWebService(wi);			
			yield break;
		}
		
		// On success, the player's gold, honor and used piece count take the server's values
		// rather than values computed here.
		Player_Info.instance.Gold = wi.o_money;
		Player_Info.instance.Honor_point = wi.o_honor_point;
		Player_Info.instance.SetEquipitemPieceList(wi.o_use_shard_index, wi.o_shard_value);
		// The consumed target is removed. The new item below reuses its item number with the
		// returned index and abilities.
		Player_Info.instance.RemoveEquipItemList(m_targetMaterialEquipItemInfo.item_no);
		
		CreateEquipItemDesc tDescEquipItem = new CreateEquipItemDesc();
		
		item_info equipItem = null;
		ability_info itemEffectInfo = null;
		EquipItemEffectInfo equipItemEffectInfo = null;

		equipItem = wi.o_item_info;
		tDescEquipItem.Clear();

		tDescEquipItem.item_no = m_targetMaterialEquipItemInfo.item_no;
		tDescEquipItem.item_index = equipItem.item_index;
		
		for(int ie = 0;ie < equipItem.ability_list.Length;ie++)
		{
			itemEffectInfo = equipItem.ability_list[ie];
			equipItemEffectInfo = new EquipItemEffectInfo();

			// Each returned ability's t and v become one effect's value name and value.
			equipItemEffectInfo.ValueName = (Formula.eValue)itemEffectInfo.t;
			equipItemEffectInfo.value = (float)itemEffectInfo.v;
			tDescEquipItem.itemEffectValues.Add(equipItemEffectInfo);
		}
		

		EquipItemInfo newEquipItem = Player_Info.instance.CreateEquipItemInfo(tDescEquipItem);
		
		if(newEquipItem != null)
			newEquipItem.isNew = true;
		
		// The popup appears only after the three-second effect coroutine has finished.
		yield return StartCoroutine(Coroutine_ShowManufactureFX());
		
		if(newEquipItem != null)
		{
			// The popup is given AfterManufactureResetInven as its callback.
			PanelRoot.Show< UIPanel_Rooting_Item_Popup>().EquipItemInfo = newEquipItem;
			PanelRoot.Get< UIPanel_Rooting_Item_Popup>().SetCallBackMethod(AfterManufactureResetInven);
		}
		
		Player_Info.instance.useTouch(true);
	}
	
	/// <summary>
	/// Plays a sound, spawns FxPrefab under FxTrans with its local position, rotation and scale
	/// reset, then waits three seconds.
	/// </summary>
	IEnumerator Coroutine_ShowManufactureFX()
	{
		AudioManager.instance.PlayOneShot(2, "buff_12", true);
		GameObject fx = Instantiate(FxPrefab, FxTrans.transform.position, Quaternion.identity) as GameObject;
        fx.transform.parent = FxTrans.transform;
        fx.transform.localPosition = Vector3.zero;
        fx.transform.localRotation = Quaternion.identity;
        fx.transform.localScale = Vector3.one;
		yield return new WaitForSeconds(3f);
	}
	
	/// <summary>
	/// Empties the slot, rechecks shortages against the updated totals, recomputes the button and
	/// rebuilds the inventory panel's list. The shortage check must run before the button check
	/// because the button reads the shortage label.
	/// </summary>
	void AfterManufactureResetInven()
	{
		RemoveEquipItemSlot();
		SetManufactureMaterialButtonActive();
		SetManufactureButtonActive();
		
		PanelRoot.Get< UIPanel_EquipItemManufactureInventory>().ReFreshEquipItemList_Sort();
	}
	
	/// <summary>
	/// Parent object and prefab used by Coroutine_ShowManufactureFX.
	/// </summary>
	public GameObject FxTrans;
	public GameObject FxPrefab;
}
