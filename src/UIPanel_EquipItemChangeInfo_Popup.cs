/*
 * Shows a popup comparing an equipped slot item with an inventory item, filling two parallel sets
 * of labels, sprites and lock icons from the two EquipItemInfo references.
 * SetEquipItemChangeInfo_Popup stores the pair and calls UpdateInfo, which fills both sides and
 * builds the comparison column with CompareAbility. The click handlers act on the stored pair by
 * handing work to the equip-setting, inventory and enchant panels reached through PanelRoot. The
 * lock handlers run a coroutine on the inventory panel and then redraw only that side's lock
 * icons.
 */
using System;
using System.Text;
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/EquipItemSetting/Panel_EquipItemChangeInfo_Popup", "Anchor_Center")]
public class UIPanel_EquipItemChangeInfo_Popup : MonoBehaviour
{
	/// <summary>
	/// Registering in Awake makes the panel reachable through PanelRoot before any caller asks for
	/// it.
	/// </summary>
	private void Awake()
	{
		PanelRoot.Register<UIPanel_EquipItemChangeInfo_Popup>(this, null);
	}

	/// <summary>
	/// Drops every item and widget reference so the destroyed panel no longer holds them.
	/// </summary>
	private void OnDestroy()
	{
		this.m_slotEquipItemInfo = null;
		this.slot_label_Name = null;
		this.slot_label_Desc = null;
		this.slot_label_AbilityDesc = null;
		this.slot_label_Enchant = null;
		this.slot_label_MaxEnchant = null;
		this.slot_label_Grade = null;
		this.slot_sprite_Lock = null;
		this.slot_Sprite_Lock_On = null;
		this.slot_Sprite_Lock_Off = null;
		this.slot_sprite_Item = null;
		this.slot_sprite_Grade = null;
		this.m_invenEquipItemInfo = null;
		this.inven_label_Name = null;
		this.inven_label_Desc = null;
		this.inven_label_AbilityDesc = null;
		this.inven_label_Enchant = null;
		this.inven_label_MaxEnchant = null;
		this.inven_label_Grade = null;
		this.inven_sprite_Lock = null;
		this.inven_Sprite_Lock_On = null;
		this.inven_Sprite_Lock_Off = null;
		this.inven_sprite_Item = null;
		this.inven_sprite_Grade = null;
		this.compareLabel = null;
	}

	/// <summary>
	/// The inventory panel's chosen-item list is cleared before hiding, so closing the popup also
	/// clears that selection.
	/// </summary>
	public void OnCloseEquipItemChangeInfo_Popup()
	{
		PanelRoot.Get<UIPanel_EquipItemInventory>().ClearAllChoicedEquipItemList();
		PanelRoot.Hide(this);
	}

	/// <summary>
	/// The check uses reference equality, so passing the same pair again skips the redraw. Call
	/// UpdateInfo directly to force a refresh after an item changes in place.
	/// </summary>
	public void SetEquipItemChangeInfo_Popup(EquipItemInfo slot, EquipItemInfo inven)
	{
		if (this.m_slotEquipItemInfo != slot || this.m_invenEquipItemInfo != inven)
		{
			this.m_slotEquipItemInfo = slot;
			this.m_invenEquipItemInfo = inven;
			this.UpdateInfo();
		}
	}

	/// <summary>
	/// Both items must be set for anything to be drawn. If either is null, both sides and the
	/// compare column are blanked and their sprites hidden.
	/// </summary>
	public void UpdateInfo()
	{
		if (this.m_slotEquipItemInfo == null || this.m_invenEquipItemInfo == null)
		{
			this.slot_label_Name.text = string.Empty;
			this.slot_label_Desc.text = string.Empty;
			this.slot_label_AbilityDesc.text = string.Empty;
			this.slot_label_Enchant.text = string.Empty;
			this.slot_label_MaxEnchant.text = string.Empty;
			this.slot_label_Grade.text = string.Empty;
			this.slot_sprite_Lock.SetActive(false);
			this.slot_Sprite_Lock_On.SetActive(false);
			this.slot_Sprite_Lock_Off.SetActive(false);
			this.slot_sprite_Item.gameObject.SetActive(false);
			this.slot_sprite_Grade.gameObject.SetActive(false);
			this.inven_label_Name.text = string.Empty;
			this.inven_label_Desc.text = string.Empty;
			this.inven_label_AbilityDesc.text = string.Empty;
			this.inven_label_Enchant.text = string.Empty;
			this.inven_label_MaxEnchant.text = string.Empty;
			this.inven_label_Grade.text = string.Empty;
			this.inven_sprite_Lock.SetActive(false);
			this.inven_Sprite_Lock_On.SetActive(false);
			this.inven_Sprite_Lock_Off.SetActive(false);
			this.inven_sprite_Item.gameObject.SetActive(false);
			this.inven_sprite_Grade.gameObject.SetActive(false);
			this.compareLabel.text = string.Empty;
		}
		else
		{
			this.slot_label_Name.text = this.m_slotEquipItemInfo.Name;
			this.slot_label_Desc.text = this.m_slotEquipItemInfo.Desc(EquipItemInfo.E_DescType.eEffect);
			this.slot_label_AbilityDesc.text = this.m_slotEquipItemInfo.Desc(EquipItemInfo.E_DescType.eAbilityEffect);
			// A level of zero or less leaves the enchant label blank rather than showing "+0".
			if (0 < this.m_slotEquipItemInfo.enchant_lv)
			{
				this.slot_label_Enchant.text = this.m_slotEquipItemInfo.EnchantLevStr;
			}
			else
			{
				this.slot_label_Enchant.text = string.Empty;
			}
			// Built as the localized prefix, then " +", then the record's maximum level. For a
			// maximum of 15 this gives the prefix followed by " +15".
			this.slot_label_MaxEnchant.text = LocaleString.Find("Lobby.HeroExpectationMax") + " +" + this.m_slotEquipItemInfo.recordEquipItemInfo.EnchantLvMax.ToString();
			this.slot_label_Grade.text = this.m_slotEquipItemInfo.Grade;
			// The lock helpers dereference the stored item, so they are only safe to call in this
			// non-null branch.
			this.SlotSettingLockImage();
			this.slot_sprite_Item.gameObject.SetActive(true);
			this.slot_sprite_Grade.gameObject.SetActive(true);
			this.slot_sprite_Item.spriteName = this.m_slotEquipItemInfo.recordEquipItemInfo.SpriteName;
			this.slot_sprite_Grade.spriteName = this.m_slotEquipItemInfo.GradeSpriteName;
			this.inven_label_Name.text = this.m_invenEquipItemInfo.Name;
			this.inven_label_Desc.text = this.m_invenEquipItemInfo.Desc(EquipItemInfo.E_DescType.eEffect);
			this.inven_label_AbilityDesc.text = this.m_invenEquipItemInfo.Desc(EquipItemInfo.E_DescType.eAbilityEffect);
			if (0 < this.m_invenEquipItemInfo.enchant_lv)
			{
				this.inven_label_Enchant.text = this.m_invenEquipItemInfo.EnchantLevStr;
			}
			else
			{
				this.inven_label_Enchant.text = string.Empty;
			}
			this.inven_label_MaxEnchant.text = LocaleString.Find("Lobby.HeroExpectationMax") + " +" + this.m_invenEquipItemInfo.recordEquipItemInfo.EnchantLvMax.ToString();
			this.inven_label_Grade.text = this.m_invenEquipItemInfo.Grade;
			this.InvenSettingLockImage();
			// The compare column is rebuilt on every refresh from the current pair of items.
			this.compareLabel.text = this.CompareAbility();
			this.inven_sprite_Item.gameObject.SetActive(true);
			this.inven_sprite_Grade.gameObject.SetActive(true);
			this.inven_sprite_Item.spriteName = this.m_invenEquipItemInfo.recordEquipItemInfo.SpriteName;
			this.inven_sprite_Grade.spriteName = this.m_invenEquipItemInfo.GradeSpriteName;
		}
	}

	/// <summary>
	/// Builds a newline-padded column of markers that lines up with the two description labels. For
	/// each inventory effect, the padding comes first, then a marker if the slot item has an effect
	/// with the same ValueName, then a closing newline. compareLabel being null returns an empty
	/// string. The inventory item must be non-null, which UpdateInfo guarantees.
	/// </summary>
	public string CompareAbility()
	{
		StringBuilder stringBuilder = new StringBuilder();
		if (this.compareLabel != null)
		{
			if (this.m_invenEquipItemInfo.itemEffectValues != null)
			{
				EquipItemEffectInfo[] itemEffectValues = this.m_invenEquipItemInfo.itemEffectValues;
				int i = 0;
				while (i < itemEffectValues.Length)
				{
					EquipItemEffectInfo invenEffect = itemEffectValues[i];
					// The adjusted value is used both to size the padding and, later, for the
					// comparison.
					float itemEffectValue = this.m_invenEquipItemInfo.GetItemEffectValue(invenEffect.ValueName, invenEffect.value);
					// Integer division by 18 turns the description length into extra line breaks.
					// For example, a 40-character text gives 40 / 18 = 2 newlines before the
					// marker, and a text under 18 characters adds none.
					int lineCount = this.m_invenEquipItemInfo.GetItemSkillEffectDesc(invenEffect.ValueName, itemEffectValue).Length / 18;
					if (0 < lineCount)
					{
						for (int j = 0; j < lineCount; j++)
						{
							stringBuilder.Append("\n");
						}
					}
					if (this.m_slotEquipItemInfo.itemEffectValues != null)
					{
						EquipItemEffectInfo[] slotItemEffectValues = this.m_slotEquipItemInfo.itemEffectValues;
						for (int k = 0; k < slotItemEffectValues.Length; k++)
						{
							EquipItemEffectInfo slotEffect = slotItemEffectValues[k];
							// Only the first slot effect with a matching ValueName is compared,
							// because of the break. An inventory effect with no match gets a blank
							// line and no marker.
							if (slotEffect.ValueName == invenEffect.ValueName)
							{
								// The comparison uses magnitudes, so signs are ignored. With a
								// slot value of -5 and an inventory value of 3, 5 > 3 appends the
								// red down arrow. Values of 3 and -3 give the grey bar.
								float slotValue = Math.Abs(this.m_slotEquipItemInfo.GetItemEffectValue(slotEffect.ValueName, slotEffect.value));
								itemEffectValue = Math.Abs(itemEffectValue);
								if (slotValue < itemEffectValue)
								{
									stringBuilder.Append("[00FF00]▲[-]");
								}
								else if (slotValue > itemEffectValue)
								{
									stringBuilder.Append("[FF0000]▼[-]");
								}
								else
								{
									stringBuilder.Append("[8C8C8C]▬[-]");
								}
								break;
							}
						}
					}
					stringBuilder.Append("\n");
					i++;
				}
			}
			// This pads the gap before the ability section. One item effect adds two more lines,
			// two effects add one, and any other count (including null) adds only the newline that
			// follows.
			if (this.m_invenEquipItemInfo.itemEffectValues != null && this.m_invenEquipItemInfo.itemEffectValues.Length == 1)
			{
				stringBuilder.Append("\n\n");
			}
			else if (this.m_invenEquipItemInfo.itemEffectValues != null && this.m_invenEquipItemInfo.itemEffectValues.Length == 2)
			{
				stringBuilder.Append("\n");
			}
			stringBuilder.Append("\n");
			// The ability section repeats the item-effect logic, using the ability value and
			// description lookups.
			if (this.m_invenEquipItemInfo.abilityEffectValues != null)
			{
				EquipItemEffectInfo[] abilityEffectValues = this.m_invenEquipItemInfo.abilityEffectValues;
				int l = 0;
				while (l < abilityEffectValues.Length)
				{
					EquipItemEffectInfo invenAbility = abilityEffectValues[l];
					float abilityEffectValue = this.m_invenEquipItemInfo.GetAbilityEffectValue(invenAbility.ValueName, invenAbility.value);
					// Uses the same divide-by-18 padding as the item effects, here applied to the
					// ability description length.
					int abilityLineCount = this.m_invenEquipItemInfo.GetAbilitySkillEffectDesc(invenAbility.ValueName, abilityEffectValue).Length / 18;
					if (0 < abilityLineCount)
					{
						for (int m = 0; m < abilityLineCount; m++)
						{
							stringBuilder.Append("\n");
						}
					}
					if (this.m_slotEquipItemInfo.abilityEffectValues != null)
					{
						EquipItemEffectInfo[] slotAbilityEffectValues = this.m_slotEquipItemInfo.abilityEffectValues;
						for (int n = 0; n < slotAbilityEffectValues.Length; n++)
						{
							EquipItemEffectInfo slotAbility = slotAbilityEffectValues[n];
							if (slotAbility.ValueName == invenAbility.ValueName)
							{
								float slotAbilityValue = Math.Abs(this.m_slotEquipItemInfo.GetAbilityEffectValue(slotAbility.ValueName, slotAbility.value));
								abilityEffectValue = Math.Abs(abilityEffectValue);
								if (slotAbilityValue < abilityEffectValue)
								{
									stringBuilder.Append("[00FF00]▲[-]");
								}
								else if (slotAbilityValue > abilityEffectValue)
								{
									stringBuilder.Append("[FF0000]▼[-]");
								}
								else
								{
									stringBuilder.Append("[8C8C8C]▬[-]");
								}
								break;
							}
						}
					}
					stringBuilder.Append("\n");
					l++;
				}
			}
		}
		return stringBuilder.ToString();
	}

	/// <summary>
	/// TryLock returning false drops the tap. Equipping is delegated with the inventory item and a
	/// true flag.
	/// </summary>
	private void OnClick_Equip()
	{
		if (this.m_invenEquipItemInfo == null)
		{
			return;
		}
		if (!UITouchBlocker.TryLock(0.4f))
		{
			return;
		}
		PanelRoot.Get<UIPanel_EquipItemSetting>().EquipItem_SlotEquip(this.m_invenEquipItemInfo, true);
	}

	/// <summary>
	/// Releasing the slot item needs one free inventory space. The full-inventory check comes
	/// before the shortage check.
	/// </summary>
	private void OnClick_Release()
	{
		if (this.m_slotEquipItemInfo == null)
		{
			return;
		}
		if (!UITouchBlocker.TryLock(0.4f))
		{
			return;
		}
		// Example: with 30 items owned, 30 slots unlocked and a cap of 50, requiredCount is 31,
		// which exceeds 30. The shortage prompt then offers the shop's extend action as its
		// callback.
		int requiredCount = Player_Info.instance.EquipItemList.Count + 1;
		// Uses exact equality with the cap. In that case the message reports the cap and no
		// extension is offered.
		if (Player_Info.instance.EquipItemList.Count == Player_Info.instance.EquipItemSlotCount_Max)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(string.Format(LocaleString.Find("Shop.Equip.FullInven"), Player_Info.instance.EquipItemSlotCount_Max), null);
			return;
		}
		if (Player_Info.instance.EquipItemSlotCount < requiredCount)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Shop.Equip.InvenShortage"), new UIPanel_Message_Confirm.on_Callback(ShopManager.instance.OnOpenExtendEquipItemInven));
			return;
		}
		// The inventory item is passed along too, and may be null here since only the slot item
		// was checked.
		PanelRoot.Get<UIPanel_EquipItemSetting>().EquipItem_SlotRelease(this.m_slotEquipItemInfo, this.m_invenEquipItemInfo);
	}

	/// <summary>
	/// Opening enchant closes the equip-setting view through the inventory panel. It then shows the
	/// enchant panel bound to this item, and the item inventory.
	/// </summary>
	private void OnClick_SlotEnchant()
	{
		if (this.m_slotEquipItemInfo == null)
		{
			return;
		}
		if (!UITouchBlocker.TryLock(0.4f))
		{
			return;
		}
		// Compares raw values. An item at its maximum enchant level gets a message instead of the
		// enchant screen.
		if (this.m_slotEquipItemInfo.enchant_lv.Value == this.m_slotEquipItemInfo.recordEquipItemInfo.EnchantLvMax.Value)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.TeamSetting.NoMoreStrengthen", null);
			return;
		}
		PanelRoot.Get<UIPanel_EquipItemInventory>().OnCloseEquipItemSetting();
		PanelRoot.Show<UIPanel_EquipItemEnchant>().equipItemInfo = this.m_slotEquipItemInfo;
		PanelRoot.Show<UIPanel_ItemInventory>();
	}

	/// <summary>
	/// Same flow as OnClick_SlotEnchant, applied to the inventory item.
	/// </summary>
	private void OnClick_InvenEnchant()
	{
		if (this.m_invenEquipItemInfo == null)
		{
			return;
		}
		if (!UITouchBlocker.TryLock(0.4f))
		{
			return;
		}
		if (this.m_invenEquipItemInfo.enchant_lv.Value == this.m_invenEquipItemInfo.recordEquipItemInfo.EnchantLvMax.Value)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.TeamSetting.NoMoreStrengthen", null);
			return;
		}
		PanelRoot.Get<UIPanel_EquipItemInventory>().OnCloseEquipItemSetting();
		PanelRoot.Show<UIPanel_EquipItemEnchant>().equipItemInfo = this.m_invenEquipItemInfo;
		PanelRoot.Show<UIPanel_ItemInventory>();
	}

	/// <summary>
	/// The lock coroutine fetches the inventory panel through PanelRoot.Get, so it is not started
	/// when PanelRoot doesn't contain that panel.
	/// </summary>
	private void OnClick_Button_InvenEquipItemLock()
	{
		if (this.m_invenEquipItemInfo == null)
		{
			return;
		}
		if (!UITouchBlocker.TryLock(0.4f))
		{
			return;
		}
		if (!PanelRoot.Contains<UIPanel_EquipItemInventory>())
		{
			return;
		}
		base.StartCoroutine(this.coroutine_InvenEquipItemUserLock());
	}

	/// <summary>
	/// Waits for the inventory panel's coroutine to finish, so the lock icons redraw only after it
	/// has run. The true flag marks the inventory side.
	/// </summary>
	private System.Collections.IEnumerator coroutine_InvenEquipItemUserLock()
	{
		yield return base.StartCoroutine(PanelRoot.Get<UIPanel_EquipItemInventory>().Coroutine_P_MEMBER_ITEM_PROHIBIT_SELLING(this.m_invenEquipItemInfo, true));
		this.InvenSettingLockImage();
		yield break;
	}

	/// <summary>
	/// isLocked shows the lock and lock-on objects. Otherwise only lock-off is shown, so exactly
	/// one state icon is active.
	/// </summary>
	private void InvenSettingLockImage()
	{
		if (this.m_invenEquipItemInfo.isLocked)
		{
			this.inven_sprite_Lock.SetActive(true);
			this.inven_Sprite_Lock_On.SetActive(true);
			this.inven_Sprite_Lock_Off.SetActive(false);
		}
		else
		{
			this.inven_sprite_Lock.SetActive(false);
			this.inven_Sprite_Lock_On.SetActive(false);
			this.inven_Sprite_Lock_Off.SetActive(true);
		}
	}

	/// <summary>
	/// Mirrors OnClick_Button_InvenEquipItemLock for the slot item.
	/// </summary>
	private void OnClick_Button_SlotEquipItemLock()
	{
		if (this.m_slotEquipItemInfo == null)
		{
			return;
		}
		if (!UITouchBlocker.TryLock(0.4f))
		{
			return;
		}
		if (!PanelRoot.Contains<UIPanel_EquipItemInventory>())
		{
			return;
		}
		base.StartCoroutine(this.coroutine_SlotEquipItemUserLock());
	}

	/// <summary>
	/// Same as the inventory coroutine, but passes false and redraws only the slot side.
	/// </summary>
	private System.Collections.IEnumerator coroutine_SlotEquipItemUserLock()
	{
		yield return base.StartCoroutine(PanelRoot.Get<UIPanel_EquipItemInventory>().Coroutine_P_MEMBER_ITEM_PROHIBIT_SELLING(this.m_slotEquipItemInfo, false));
		this.SlotSettingLockImage();
		yield break;
	}

	/// <summary>
	/// Same icon rules as InvenSettingLockImage, applied to the slot widgets.
	/// </summary>
	private void SlotSettingLockImage()
	{
		if (this.m_slotEquipItemInfo.isLocked)
		{
			this.slot_sprite_Lock.SetActive(true);
			this.slot_Sprite_Lock_On.SetActive(true);
			this.slot_Sprite_Lock_Off.SetActive(false);
		}
		else
		{
			this.slot_sprite_Lock.SetActive(false);
			this.slot_Sprite_Lock_On.SetActive(false);
			this.slot_Sprite_Lock_Off.SetActive(true);
		}
	}

	/// <summary>
	/// The slot-side item. When it is null, UpdateInfo blanks the whole panel.
	/// </summary>
	private EquipItemInfo m_slotEquipItemInfo;

	public UILabel slot_label_Name;

	public UILabel slot_label_Desc;

	public UILabel slot_label_AbilityDesc;

	public UILabel slot_label_Enchant;

	public UILabel slot_label_MaxEnchant;

	public UILabel slot_label_Grade;

	public GameObject slot_sprite_Lock;

	public GameObject slot_Sprite_Lock_On;

	public GameObject slot_Sprite_Lock_Off;

	public UITextureFromAssetBundle slot_sprite_Item;

	public UITextureFromAssetBundle slot_sprite_Grade;

	/// <summary>
	/// The inventory-side item. It drives the iteration in CompareAbility.
	/// </summary>
	private EquipItemInfo m_invenEquipItemInfo;

	public UILabel inven_label_Name;

	public UILabel inven_label_Desc;

	public UILabel inven_label_AbilityDesc;

	public UILabel inven_label_Enchant;

	public UILabel inven_label_MaxEnchant;

	public UILabel inven_label_Grade;

	public GameObject inven_sprite_Lock;

	public GameObject inven_Sprite_Lock_On;

	public GameObject inven_Sprite_Lock_Off;

	public UITextureFromAssetBundle inven_sprite_Item;

	public UITextureFromAssetBundle inven_sprite_Grade;

	/// <summary>
	/// Receives the marker column from CompareAbility. When it is null, CompareAbility returns an
	/// empty string.
	/// </summary>
	public UILabel compareLabel;
}
