/*
 * Wraps one equipment item as a table record plus instance state (instance number, enchant level,
 * UI flags, rolled effect arrays) and turns it into color-tagged description text. Desc, DescArray
 * and FutureEnchantDesc pair each itemEffectValues entry with the matching entry in the record's
 * EquipItemList, and each abilityEffectValues entry with the ability-group record fetched from
 * GameDatabase, then compute a value and format it through Formula. FutureEnchantDesc repeats this
 * at enchant level plus one, while ManufactureDesc shows table min–max ranges instead of instance
 * values. recordEquipItemInfo must be set before most members are read, and Clear resets every
 * field so a pooled instance can be reused.
 */
using System;
using System.Text;
using System.Collections.Generic;
using GameKernel;

/// <summary>
/// 아이템의 정보를 가지고 있는 정보형식
/// </summary>
public class EquipItemInfo
{
	/// <summary>
	/// Inventory tab an item belongs to; InvenType maps each record equipment type to one of these,
	/// and types it doesn't list fall to eNone.
	/// </summary>
	public enum E_InventoryType
	{
		eNone,
		eWeapon,
		eArmor,
		eAcc,
	}

	/// <summary>
	/// Selects the sections a description builds: eAll gives item effects then ability effects,
	/// eEffect stops after the item-effect section, and eAbilityEffect skips the item section and
	/// the newline that would separate the two.
	/// </summary>
	public enum E_DescType
	{
		eAll,
		eEffect,
		eAbilityEffect,
	}

	/// <summary>
	/// Numbering starts at 1, so default(E_InventoryMode) is 0 and matches no named mode; the field
	/// below is therefore initialised to eItem explicitly.
	/// </summary>
	public enum E_InventoryMode
	{
		eItem = 1,		// 아이템 인벤토리
		eEmpty,			// 인벤토리 비어있음
		eBuy,			// 구매
		eManufacture,	// 제조
	}

	/// <summary>
	/// Source of name, grade, type, enchant cap, effect tables and ability group; most members
	/// dereference it without a null check, so it must be assigned before they are used.
	/// </summary>
	public Record_EquipItem_Info recordEquipItemInfo;		// 기획서상 아이템 정보

	public long item_no;									// 고유등록 인덱스 넘버
	/// <summary>
	/// Assigned from a plain int here and in Clear, compared against EnchantLvMax, and read through
	/// .Value wherever the enchant formulas need a number.
	/// </summary>
	public SecureInt enchant_lv = 0;						// 인챈트 현재 레벨
	public short enchant_point;								// 인챈트 포인트
	public bool isNew;										// New 표시
	public bool isLocked;									// Lock 표시
	public bool isChoiced;									// 선택됨
	public E_InventoryMode invenMode = E_InventoryMode.eItem;// 장비 인벤토리 타입
	/// <summary>
	/// Each entry is looked up by ValueName in recordEquipItemInfo.EquipItemList; entries with no
	/// match there are logged and skipped by the description builders.
	/// </summary>
	public EquipItemEffectInfo[] itemEffectValues;			// 장비 효과
	/// <summary>
	/// Each entry is looked up by ValueName in the ability-group record named by
	/// recordEquipItemInfo.AbilityGroup, not in the item record itself.
	/// </summary>
	public EquipItemEffectInfo[] abilityEffectValues;		// 장비 효과

	/// <summary>
	/// 정보 리셋(Pool의 캐시 함수)
	/// </summary>
	public void Clear()
	{
		// Every field goes back to the same value as its initializer, so a reused instance cannot
		// carry flags or effect arrays over from the item it held before.
		recordEquipItemInfo = null;
		item_no = 0;
		enchant_lv = 0;
		enchant_point = 0;
		isNew = false;
		isLocked = false;
		isChoiced = false;
		invenMode = E_InventoryMode.eItem;
		itemEffectValues = null;
		abilityEffectValues = null;
	}

	/// <summary>
	/// 인덱스 넘버
	/// </summary>
	public int Index
	{
		// The record stores Index in a wider type, so it is cast down to int here.
		get { return (int)this.recordEquipItemInfo.Index; }
	}

	/// <summary>
	/// 이름
	/// </summary>
	public string Name
	{
		get { return this.recordEquipItemInfo.Name; }
	}

	/// <summary>
	/// 등급
	/// </summary>
	public string Grade
	{
		get { return this.recordEquipItemInfo.GradeName; }
	}

	/// <summary>
	/// 등급 Sprite Name
	/// </summary>
	public string GradeSpriteName
	{
		get { return this.recordEquipItemInfo.GradeSpriteName; }
	}

	/// <summary>
	/// 인챈트 레벨
	/// </summary>
	public string EnchantLevStr
	{
		get
		{
			StringBuilder sb = new StringBuilder();
			// At the enchant cap the text is wrapped in yellow color tags: with EnchantLvMax 10,
			// level 10 gives "[FFFF00]+10[-]", while level 5 gives plain "+5".
			if (enchant_lv == recordEquipItemInfo.EnchantLvMax)
			{
				sb.Append("[FFFF00]");
				sb.Append("+");
				sb.Append(enchant_lv.ToString());
				sb.Append("[-]");
				return sb.ToString();
			}
			else
			{
				sb.Append("+");
				sb.Append(enchant_lv.ToString());
				return sb.ToString();
			}
		}
	}

	/// <summary>
	/// 장비 인벤토리 타입
	/// </summary>
	public E_InventoryType InvenType()
	{
		// Six armor slots, two weapon slots and four accessory slots are grouped here; any other
		// record type gives eNone.
		switch (recordEquipItemInfo.Type)
		{
			case Record_EquipItem_Info.eType.Head:
			case Record_EquipItem_Info.eType.Body:
			case Record_EquipItem_Info.eType.Pants:
			case Record_EquipItem_Info.eType.Shoes:
			case Record_EquipItem_Info.eType.Gloves:
			case Record_EquipItem_Info.eType.Cape:
				return E_InventoryType.eArmor;

			case Record_EquipItem_Info.eType.Weapon:
			case Record_EquipItem_Info.eType.SubWeapon:
				return E_InventoryType.eWeapon;

			case Record_EquipItem_Info.eType.Ring:
			case Record_EquipItem_Info.eType.Bangle:
			case Record_EquipItem_Info.eType.Earring:
			case Record_EquipItem_Info.eType.Necklace:
				return E_InventoryType.eAcc;
			default:
				return E_InventoryType.eNone;
		}
	}

	/// <summary>
	/// 장비 정보
	/// </summary>
	public string Desc(E_DescType type = E_DescType.eAll)
	{
		// 스킬 효과
		StringBuilder sb = new StringBuilder();
		// index counts entries from 1 so a newline is appended only while index < Length, keeping
		// the line break off the last entry: with three entries, newlines follow the first and
		// second only.
		int index = 1;
		int arrIndex = 0;

		// The item-effect section is built for eAll and eEffect, and is left out entirely when the
		// instance has no effect array.
		if ((int)type != (int)E_DescType.eAbilityEffect && itemEffectValues != null)
		{
			// The opening orange color tag is written only for a non-empty array, matching the
			// closing "[-]" written after the loop under the same condition.
			if (itemEffectValues.Length > 0)
				sb.Append("[ff8c00]");

			for (arrIndex = 0; arrIndex < itemEffectValues.Length; ++arrIndex)
			{
				// A null description means the effect name isn't in this item's record list; the
				// entry is logged with its name and left out of the text.
				if (GetItemEffectValueName(itemEffectValues[arrIndex].ValueName) == null)
				{
					DebugEditor.Log("******************* itemEffectValues server data fail DB " + itemEffectValues[arrIndex].ValueName);
					continue;
				}
				// GetItemEffectValue adds the current-level enchant bonus only for non-probability
				// effects; probability effects get their bonus on the chance instead, inside
				// GetItemSkillEffectDesc.
				float value = GetItemEffectValue(itemEffectValues[arrIndex].ValueName, itemEffectValues[arrIndex].value);
				sb.Append(GetItemSkillEffectDesc(itemEffectValues[arrIndex].ValueName, value));

				if (index < itemEffectValues.Length)
				{
					sb.Append("\n");
				}
				++index;
			}

			if (itemEffectValues.Length > 0)
				sb.Append("[-]");
		}

		// eEffect returns here so ability effects are never looked up.
		if (type == E_DescType.eEffect)
			return sb.ToString();

		// The counter restarts so the ability section's newline rule counts only ability entries.
		index = 1;
		if (abilityEffectValues != null)
		{
			// A separating newline is written only when an item section may come before it, so
			// eAbilityEffect output starts directly with the first ability line.
			if ((int)type != (int)E_DescType.eAbilityEffect && abilityEffectValues.Length > 0)
				sb.Append("\n");

			for (arrIndex = 0; arrIndex < abilityEffectValues.Length; ++arrIndex)
			{
				if (GetAbilityEffectValueName(abilityEffectValues[arrIndex].ValueName) == null)
				{
					DebugEditor.Log("*******************  abilityEffectValues server data fail DB " + abilityEffectValues[arrIndex].ValueName);
					continue;
				}
				// The ability section mirrors the item section, but every lookup goes through the
				// ability-group table, so each entry triggers several GameDatabase.FindRecord
				// calls.
				float value = GetAbilityEffectValue(abilityEffectValues[arrIndex].ValueName, (float)abilityEffectValues[arrIndex].value);
				sb.Append(GetAbilitySkillEffectDesc(abilityEffectValues[arrIndex].ValueName, value));

				if (index < abilityEffectValues.Length)
				{
					sb.Append("\n");
				}
				++index;
			}
		}

		return sb.ToString();
	}

	/// <summary>
	/// Walks the same two sections as Desc and returns one formatted string per effect, without the
	/// color tags or newlines, which only go into the StringBuilder.
	/// </summary>
	public string[] DescArray(E_DescType type = E_DescType.eAll)
	{
		List<string> list = new List<string>();
		list.Clear();

		// 스킬 효과
		StringBuilder sb = new StringBuilder();
		int index = 1;
		int arrIndex = 0;

		if ((int)type != (int)E_DescType.eAbilityEffect && itemEffectValues != null)
		{
			if (itemEffectValues.Length > 0)
				sb.Append("[ff8c00]");

			for (arrIndex = 0; arrIndex < itemEffectValues.Length; ++arrIndex)
			{
				if (GetItemEffectValueName(itemEffectValues[arrIndex].ValueName) == null)
				{
					DebugEditor.Log("******************* itemEffectValues server data fail DB " + itemEffectValues[arrIndex].ValueName);
					continue;
				}
				float value = GetItemEffectValue(itemEffectValues[arrIndex].ValueName, itemEffectValues[arrIndex].value);
				sb.Append(GetItemSkillEffectDesc(itemEffectValues[arrIndex].ValueName, value));

				if (index < itemEffectValues.Length)
				{
					sb.Append("\n");
				}
				++index;
				// The description is formatted a second time for the list, with the same name and
				// value as the line above.
				list.Add(GetItemSkillEffectDesc(itemEffectValues[arrIndex].ValueName, value));
			}

			if (itemEffectValues.Length > 0)
				sb.Append("[-]");
		}

		index = 1;
		if (abilityEffectValues != null)
		{
			if ((int)type != (int)E_DescType.eAbilityEffect && abilityEffectValues.Length > 0)
				sb.Append("\n");

			for (arrIndex = 0; arrIndex < abilityEffectValues.Length; ++arrIndex)
			{
				if (GetAbilityEffectValueName(abilityEffectValues[arrIndex].ValueName) == null)
				{
					DebugEditor.Log("*******************  abilityEffectValues server data fail DB " + abilityEffectValues[arrIndex].ValueName);
					continue;
				}
				float value = GetAbilityEffectValue(abilityEffectValues[arrIndex].ValueName, (float)abilityEffectValues[arrIndex].value);
				sb.Append(GetAbilitySkillEffectDesc(abilityEffectValues[arrIndex].ValueName, value));

				if (index < abilityEffectValues.Length)
				{
					sb.Append("\n");
				}
				++index;
				list.Add(GetAbilitySkillEffectDesc(abilityEffectValues[arrIndex].ValueName, value));
			}
		}

		return list.ToArray();
	}

	/// <summary>
	/// 장비 인챈트 정보
	/// </summary>
	public string FutureEnchantDesc(E_DescType type = E_DescType.eAll)
	{
		// At the cap there is no next level to preview, so the text is empty for every description
		// type.
		if (enchant_lv == recordEquipItemInfo.EnchantLvMax)
		{
			return string.Empty;
		}

		// 스킬 효과
		StringBuilder sb = new StringBuilder();
		int index = 1;
		int arrIndex = 0;

		if ((int)type != (int)E_DescType.eAbilityEffect && itemEffectValues != null)
		{
			if (itemEffectValues.Length > 0)
				sb.Append("[ff8c00]");

			for (arrIndex = 0; arrIndex < itemEffectValues.Length; ++arrIndex)
			{
				if (GetItemEffectValueName(itemEffectValues[arrIndex].ValueName) == null)
				{
					DebugEditor.Log("******************* itemEffectValues server data fail DB " + itemEffectValues[arrIndex].ValueName);
					continue;
				}
				// The Enchant variants evaluate the bonus at enchant_lv + 1, so this shows what
				// each effect would be after one more enchant.
				float value = GetItemEffectEnchantValue(itemEffectValues[arrIndex].ValueName, itemEffectValues[arrIndex].value);
				sb.Append(GetItemSkillEffectEnchantDesc(itemEffectValues[arrIndex].ValueName, value));

				if (index < itemEffectValues.Length)
				{
					sb.Append("\n");
				}
				++index;
			}

			if (itemEffectValues.Length > 0)
				sb.Append("[-]");
		}

		if (type == E_DescType.eEffect)
			return sb.ToString();

		index = 1;
		if (abilityEffectValues != null)
		{
			if ((int)type != (int)E_DescType.eAbilityEffect && abilityEffectValues.Length > 0)
				sb.Append("\n");

			for (arrIndex = 0; arrIndex < abilityEffectValues.Length; ++arrIndex)
			{
				if (GetAbilityEffectValueName(abilityEffectValues[arrIndex].ValueName) == null)
				{
					DebugEditor.Log("*******************  abilityEffectValues server data fail DB " + abilityEffectValues[arrIndex].ValueName);
					continue;
				}
				float value = GetAbilityEffectEnchantValue(abilityEffectValues[arrIndex].ValueName, (float)abilityEffectValues[arrIndex].value);
				sb.Append(GetAbilitySkillEffectEnchantDesc(abilityEffectValues[arrIndex].ValueName, value));

				if (index < abilityEffectValues.Length)
				{
					sb.Append("\n");
				}
				++index;
			}
		}

		return sb.ToString();
	}

	/// <summary>
	/// 제작된 장비 효과
	/// </summary>
	public string ManufactureDesc(E_DescType type = E_DescType.eAll)
	{
		// 스킬 효과
		StringBuilder sb = new StringBuilder();
		int index = 1;
		int arrIndex = 0;

		// This method checks the record first, because it reads only table data and is used for
		// items that may have no record yet.
		if (recordEquipItemInfo == null)
			return string.Empty;

		if ((int)type != (int)E_DescType.eAbilityEffect && recordEquipItemInfo.EquipItemList != null)
		{
			if (recordEquipItemInfo.EquipItemList.Length > 0)
				sb.Append("[ff8c00]");

			for (arrIndex = 0; arrIndex < recordEquipItemInfo.EquipItemList.Length; ++arrIndex)
			{
				// An effect named srcvalue is treated as a bad table row: it is logged and
				// produces no text.
				if (recordEquipItemInfo.EquipItemList[arrIndex].ValueName == Formula.eValue.srcvalue)
				{
					DebugEditor.Log("******************* recordEquipItemInfo ValueName data fail DB " + recordEquipItemInfo.EquipItemList[arrIndex].ValueName);
					continue;
				}

				// 제작일때는 중복되는 옵션을 없앤다
				if (RedundancyItemEffectValueName(recordEquipItemInfo.EquipItemList[arrIndex].ValueName))
					continue;

				// Both ends of the table range go through the same CalcurateValue, so the text
				// shows the span a newly made item can roll.
				float value = recordEquipItemInfo.EquipItemList[arrIndex].CalcurateValue(recordEquipItemInfo.EquipItemList[arrIndex].MinValue);
				float valueMax = recordEquipItemInfo.EquipItemList[arrIndex].CalcurateValue(recordEquipItemInfo.EquipItemList[arrIndex].MaxValue);
				// An ActivateValue below 1 marks a probability effect: the chance is passed twice
				// as the range ends and the value range is truncated to int.
				if (recordEquipItemInfo.EquipItemList[arrIndex].ActivateValue.Value < 1)
				{
					float activateValue = recordEquipItemInfo.EquipItemList[arrIndex].ActivateValue.Value;
					sb.Append(Formula.EquipItemRandomGetSkillEffectDesc(recordEquipItemInfo.EquipItemList[arrIndex].ValueName, activateValue, activateValue, (int)value, (int)valueMax));
				}
				else
				{
					sb.Append(Formula.EquipItemRandomGetSkillEffectDesc(recordEquipItemInfo.EquipItemList[arrIndex].ValueName, value, valueMax));
				}


				if (index < recordEquipItemInfo.EquipItemList.Length)
				{
					sb.Append("\n");
				}
				++index;
			}

			if (recordEquipItemInfo.EquipItemList.Length > 0)
				sb.Append("[-]");
		}

		if (type == E_DescType.eEffect)
			return sb.ToString();

		index = 1;
		// Without an ability-group record the item-effect text built so far is returned on its
		// own.
		Record_EquipItemAbilityGroup_Info recordEquipItemAbilityGroupInfo = GameDatabase.FindRecord("Table_EquipItem_AbilityGroup_Info", recordEquipItemInfo.AbilityGroup) as Record_EquipItemAbilityGroup_Info;
		if (recordEquipItemAbilityGroupInfo == null)
			return sb.ToString();

		if (recordEquipItemAbilityGroupInfo.EquipItemList != null)
		{
			if ((int)type != (int)E_DescType.eAbilityEffect && recordEquipItemAbilityGroupInfo.EquipItemList.Length > 0)
				sb.Append("\n");

			// The localized header is written before the ability lines whenever the group has an
			// EquipItemList, even an empty one.
			sb.Append(LocaleString.Find("Common.EquipItemManufacture.KeepOption"));
			for (arrIndex = 0; arrIndex < recordEquipItemAbilityGroupInfo.EquipItemList.Length; ++arrIndex)
			{
				if (recordEquipItemAbilityGroupInfo.EquipItemList[arrIndex].ValueName == Formula.eValue.srcvalue)
				{
					DebugEditor.Log("*******************  recordEquipItemAbilityGroupInfo ValueName data fail DB " + recordEquipItemAbilityGroupInfo.EquipItemList[arrIndex].ValueName);
					continue;
				}

				float value = recordEquipItemAbilityGroupInfo.EquipItemList[arrIndex].CalcurateValue(recordEquipItemAbilityGroupInfo.EquipItemList[arrIndex].MinValue);
				float valueMax = recordEquipItemAbilityGroupInfo.EquipItemList[arrIndex].CalcurateValue(recordEquipItemAbilityGroupInfo.EquipItemList[arrIndex].MaxValue);
				if (recordEquipItemAbilityGroupInfo.EquipItemList[arrIndex].ActivateValue.Value < 1)
				{
					float activateValue = recordEquipItemAbilityGroupInfo.EquipItemList[arrIndex].ActivateValue.Value;
					sb.Append(Formula.EquipItemRandomGetSkillEffectDesc(recordEquipItemAbilityGroupInfo.EquipItemList[arrIndex].ValueName, activateValue, activateValue, (int)value, (int)valueMax));
				}
				else
				{
					sb.Append(Formula.EquipItemRandomGetSkillEffectDesc(recordEquipItemAbilityGroupInfo.EquipItemList[arrIndex].ValueName, value, valueMax));
				}

				if (index < recordEquipItemAbilityGroupInfo.EquipItemList.Length)
				{
					sb.Append("\n");
				}
				++index;
			}
		}
		return sb.ToString();
	}

	/// <summary>
	/// 제작용 효과중 현재 착용장비랑 보여지는게 다를때 true
	/// </summary>
	public bool RedundancyItemEffectValueName(Formula.eValue skillName)
	{
		// Looks up the record whose index is this item's Index minus 1000000, for example 1000123
		// gives 123, and returns true when that record lists the same effect name; ManufactureDesc
		// then drops the effect.
		int itemIndex = Index - 1000000;
		// This local shadows the field, so the loop below reads the other record rather than this
		// item's own.
		Record_EquipItem_Info recordEquipItemInfo = GameDatabase.FindRecord("Table_EquipItem_Info", itemIndex) as Record_EquipItem_Info;
		if (recordEquipItemInfo != null)
		{
			for (int i = 0; i < recordEquipItemInfo.EquipItemList.Length; ++i)
			{
				if (skillName == recordEquipItemInfo.EquipItemList[i].ValueName)
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// 스킬 설명
	/// </summary>
	public string GetItemEffectValueName(Formula.eValue skillName)
	{
		// Returns the desc of the first list entry with this effect name, or null when there is no
		// record or no match; the description builders treat null as an unknown effect.
		if (recordEquipItemInfo != null)
		{
			for (int i = 0; i < recordEquipItemInfo.EquipItemList.Length; ++i)
			{
				if (skillName == recordEquipItemInfo.EquipItemList[i].ValueName)
				{
					return recordEquipItemInfo.EquipItemList[i].desc;
				}
			}
		}
		return null;
	}

	public string GetAbilityEffectValueName(Formula.eValue skillName)
	{
		// The ability group is fetched again on every call, and recordEquipItemInfo is
		// dereferenced here without a null check.
		Record_EquipItemAbilityGroup_Info recordEquipItemAbilityGroupInfo = GameDatabase.FindRecord("Table_EquipItem_AbilityGroup_Info", recordEquipItemInfo.AbilityGroup) as Record_EquipItemAbilityGroup_Info;
		if (recordEquipItemAbilityGroupInfo != null)
		{
			for (int i = 0; i < recordEquipItemAbilityGroupInfo.EquipItemList.Length; ++i)
			{
				if (skillName == recordEquipItemAbilityGroupInfo.EquipItemList[i].ValueName)
				{
					return recordEquipItemAbilityGroupInfo.EquipItemList[i].desc;
				}
			}
		}
		return null;
	}

	/// <summary>
	/// 스킬 설명
	/// </summary>
	public string GetItemSkillEffectDesc(Formula.eValue skillName, float value)
	{
		// For a probability effect the chance is base ActivateValue plus the enchant bonus at the
		// current level, with the value truncated to int: base 0.2 with a 0.05 bonus and value
		// 37.8 gives chance 0.25 and 37.
		if (recordEquipItemInfo != null)
		{
			for (int i = 0; i < recordEquipItemInfo.EquipItemList.Length; ++i)
			{
				if (skillName == recordEquipItemInfo.EquipItemList[i].ValueName)
				{
					// 활성화 수치가 1 이상이면, 표시하고 있는 효과가 확률형이 아니다. = 확률값을 0으로 보내서 리턴되면 이상하다
					if (recordEquipItemInfo.EquipItemList[i].ActivateValue.Value < 1)
					{
						float activateValue = recordEquipItemInfo.EquipItemList[i].ActivateValue.Value + recordEquipItemInfo.EquipItemList[i].EnchantCalcurateActivateValue(enchant_lv.Value);
						return Formula.GetSkillEffectDesc(skillName, activateValue, (int)value);
					}
				}
			}
		}
		// Reached for non-probability effects and for names not found, and formats the value with
		// a zero second argument.
		return Formula.GetSkillEffectDesc(skillName, value, 0);
	}

	public string GetAbilitySkillEffectDesc(Formula.eValue skillName, float value)
	{
		Record_EquipItemAbilityGroup_Info recordEquipItemAbilityGroupInfo = GameDatabase.FindRecord("Table_EquipItem_AbilityGroup_Info", recordEquipItemInfo.AbilityGroup) as Record_EquipItemAbilityGroup_Info;
		if (recordEquipItemAbilityGroupInfo != null)
		{
			for (int i = 0; i < recordEquipItemAbilityGroupInfo.EquipItemList.Length; ++i)
			{
				if (skillName == recordEquipItemAbilityGroupInfo.EquipItemList[i].ValueName)
				{
					// 활성화 수치가 1 이상이면, 표시하고 있는 효과가 확률형이 아니다. = 확률값을 0으로 보내서 리턴되면 이상하다
					if (recordEquipItemAbilityGroupInfo.EquipItemList[i].ActivateValue.Value < 1)
					{
						float activateValue = recordEquipItemAbilityGroupInfo.EquipItemList[i].ActivateValue.Value + recordEquipItemAbilityGroupInfo.EquipItemList[i].EnchantCalcurateActivateValue(enchant_lv.Value);
						return Formula.GetSkillEffectDesc(skillName, activateValue, (int)value);
					}
				}
			}
		}

		return Formula.GetSkillEffectDesc(skillName, value, 0);
	}

	/// <summary>
	/// Returns 0 both for effects that are not probability-based and for names not in the list, so
	/// callers cannot tell those two cases apart.
	/// </summary>
	public float GetItemEffectActivateValue(Formula.eValue skillName)
	{
		if (recordEquipItemInfo != null)
		{
			for (int i = 0; i < recordEquipItemInfo.EquipItemList.Length; ++i)
			{
				if (skillName == recordEquipItemInfo.EquipItemList[i].ValueName)
				{
					// 활성화 수치가 1 이상이면, 표시하고 있는 효과가 확률형이 아니다. = 확률값을 0으로 보내서 리턴되면 이상하다
					if (recordEquipItemInfo.EquipItemList[i].ActivateValue.Value < 1)
					{
						return recordEquipItemInfo.EquipItemList[i].ActivateValue.Value + recordEquipItemInfo.EquipItemList[i].EnchantCalcurateActivateValue(enchant_lv.Value);
					}
				}
			}
		}

		return 0.0f;
	}

	public float GetAbilityEffectActivateValue(Formula.eValue skillName)
	{
		Record_EquipItemAbilityGroup_Info recordEquipItemAbilityGroupInfo = GameDatabase.FindRecord("Table_EquipItem_AbilityGroup_Info", recordEquipItemInfo.AbilityGroup) as Record_EquipItemAbilityGroup_Info;
		if (recordEquipItemAbilityGroupInfo != null)
		{
			for (int i = 0; i < recordEquipItemAbilityGroupInfo.EquipItemList.Length; ++i)
			{
				if (skillName == recordEquipItemAbilityGroupInfo.EquipItemList[i].ValueName)
				{
					// 활성화 수치가 1 이상이면, 표시하고 있는 효과가 확률형이 아니다. = 확률값을 0으로 보내서 리턴되면 이상하다
					if (recordEquipItemAbilityGroupInfo.EquipItemList[i].ActivateValue.Value < 1)
					{
						return recordEquipItemAbilityGroupInfo.EquipItemList[i].ActivateValue.Value + recordEquipItemAbilityGroupInfo.EquipItemList[i].EnchantCalcurateActivateValue(enchant_lv.Value);
					}
				}
			}
		}

		return 0.0f;
	}

	/// <summary>
	/// A probability effect returns only CalcurateValue(value); any other effect also adds
	/// EnchantCalcurateValue at the current enchant level, and an unknown name returns 0.
	/// </summary>
	public float GetItemEffectValue(Formula.eValue skillName, float value)
	{
		if (recordEquipItemInfo != null)
		{
			for (int i = 0; i < recordEquipItemInfo.EquipItemList.Length; ++i)
			{
				if (skillName == recordEquipItemInfo.EquipItemList[i].ValueName)
				{
					if (recordEquipItemInfo.EquipItemList[i].ActivateValue.Value < 1)
					{
						return recordEquipItemInfo.EquipItemList[i].CalcurateValue(value);
					}
					return recordEquipItemInfo.EquipItemList[i].CalcurateValue(value) + recordEquipItemInfo.EquipItemList[i].EnchantCalcurateValue(value, enchant_lv.Value);
				}
			}
		}

		return 0.0f;
	}

	public float GetAbilityEffectValue(Formula.eValue skillName, float value)
	{
		Record_EquipItemAbilityGroup_Info recordEquipItemAbilityGroupInfo = GameDatabase.FindRecord("Table_EquipItem_AbilityGroup_Info", recordEquipItemInfo.AbilityGroup) as Record_EquipItemAbilityGroup_Info;
		if (recordEquipItemAbilityGroupInfo != null)
		{
			for (int i = 0; i < recordEquipItemAbilityGroupInfo.EquipItemList.Length; ++i)
			{
				if (skillName == recordEquipItemAbilityGroupInfo.EquipItemList[i].ValueName)
				{
					if (recordEquipItemAbilityGroupInfo.EquipItemList[i].ActivateValue.Value < 1)
					{
						return recordEquipItemAbilityGroupInfo.EquipItemList[i].CalcurateValue(value);
					}
					return recordEquipItemAbilityGroupInfo.EquipItemList[i].CalcurateValue(value) + recordEquipItemAbilityGroupInfo.EquipItemList[i].EnchantCalcurateValue(value, enchant_lv.Value);
				}
			}
		}

		return 0.0f;
	}

	/// <summary>
	/// 다음 인챈트 강화 스킬 설명
	/// </summary>
	public string GetItemSkillEffectEnchantDesc(Formula.eValue skillName, float value)
	{
		if (recordEquipItemInfo != null)
		{
			for (int i = 0; i < recordEquipItemInfo.EquipItemList.Length; ++i)
			{
				if (skillName == recordEquipItemInfo.EquipItemList[i].ValueName)
				{
					// 활성화 수치가 1 이상이면, 표시하고 있는 효과가 확률형이 아니다. = 확률값을 0으로 보내서 리턴되면 이상하다
					if (recordEquipItemInfo.EquipItemList[i].ActivateValue.Value < 1)
					{
						// One level ahead of GetItemSkillEffectDesc: the chance includes the
						// enchant bonus for enchant_lv + 1.
						float activateValue = recordEquipItemInfo.EquipItemList[i].ActivateValue.Value + recordEquipItemInfo.EquipItemList[i].EnchantCalcurateActivateValue(enchant_lv.Value + 1);
						return Formula.GetSkillEffectDesc(skillName, activateValue, (int)value);
					}
				}
			}
		}
		return Formula.GetSkillEffectDesc(skillName, value, 0);
	}

	public string GetAbilitySkillEffectEnchantDesc(Formula.eValue skillName, float value)
	{
		Record_EquipItemAbilityGroup_Info recordEquipItemAbilityGroupInfo = GameDatabase.FindRecord("Table_EquipItem_AbilityGroup_Info", recordEquipItemInfo.AbilityGroup) as Record_EquipItemAbilityGroup_Info;
		if (recordEquipItemAbilityGroupInfo != null)
		{
			for (int i = 0; i < recordEquipItemAbilityGroupInfo.EquipItemList.Length; ++i)
			{
				if (skillName == recordEquipItemAbilityGroupInfo.EquipItemList[i].ValueName)
				{
					// 활성화 수치가 1 이상이면, 표시하고 있는 효과가 확률형이 아니다. = 확률값을 0으로 보내서 리턴되면 이상하다
					if (recordEquipItemAbilityGroupInfo.EquipItemList[i].ActivateValue.Value < 1)
					{
						float activateValue = recordEquipItemAbilityGroupInfo.EquipItemList[i].ActivateValue.Value + recordEquipItemAbilityGroupInfo.EquipItemList[i].EnchantCalcurateActivateValue(enchant_lv.Value + 1);
						return Formula.GetSkillEffectDesc(skillName, activateValue, (int)value);
					}
				}
			}
		}

		return Formula.GetSkillEffectDesc(skillName, value, 0);
	}

	/// <summary>
	/// Same rule as GetItemEffectValue, but the enchant bonus is taken at the next level; only
	/// FutureEnchantDesc uses it.
	/// </summary>
	private float GetItemEffectEnchantValue(Formula.eValue skillName, float value)
	{
		if (recordEquipItemInfo != null)
		{
			for (int i = 0; i < recordEquipItemInfo.EquipItemList.Length; ++i)
			{
				if (skillName == recordEquipItemInfo.EquipItemList[i].ValueName)
				{
					if (recordEquipItemInfo.EquipItemList[i].ActivateValue.Value < 1)
					{
						return recordEquipItemInfo.EquipItemList[i].CalcurateValue(value);
					}
					// The probability branch above has no level term, so only non-probability
					// values change in the preview.
					return recordEquipItemInfo.EquipItemList[i].CalcurateValue(value) + recordEquipItemInfo.EquipItemList[i].EnchantCalcurateValue(value, enchant_lv.Value + 1);
				}
			}
		}

		return 0.0f;
	}

	private float GetAbilityEffectEnchantValue(Formula.eValue skillName, float value)
	{
		Record_EquipItemAbilityGroup_Info recordEquipItemAbilityGroupInfo = GameDatabase.FindRecord("Table_EquipItem_AbilityGroup_Info", recordEquipItemInfo.AbilityGroup) as Record_EquipItemAbilityGroup_Info;
		if (recordEquipItemAbilityGroupInfo != null)
		{
			for (int i = 0; i < recordEquipItemAbilityGroupInfo.EquipItemList.Length; ++i)
			{
				if (skillName == recordEquipItemAbilityGroupInfo.EquipItemList[i].ValueName)
				{
					if (recordEquipItemAbilityGroupInfo.EquipItemList[i].ActivateValue.Value < 1)
					{
						return recordEquipItemAbilityGroupInfo.EquipItemList[i].CalcurateValue(value);
					}
					return recordEquipItemAbilityGroupInfo.EquipItemList[i].CalcurateValue(value) + recordEquipItemAbilityGroupInfo.EquipItemList[i].EnchantCalcurateValue(value, enchant_lv.Value + 1);
				}
			}
		}

		return 0.0f;
	}
}
