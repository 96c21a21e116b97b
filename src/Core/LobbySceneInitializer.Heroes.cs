using System.Reflection;
using UnityEngine;

/// <summary>
/// The parts the hero screens' prefabs hold (team setting, hero info, level-up, evolution,
/// transcend, sell, the hero book), the rune screens' and the equipment screens'.
/// </summary>
public partial class LobbySceneInitializer
{
	// The party's shown slots (leader and two members) and its supporters' slots.
	const int Supporters = (int)Player_Info.ePartySlot.eMax - (int)Player_Info.ePartySlot.eSupporters_1;
	// The skills the hero info previews.
	const int SkillPreviews = 4;
	// The runes a compose takes, the materials of a rune evolution, the runes one sale takes.
	const int ComposeRunes = 3;
	const int EvolutionRunes = 2;
	const int SoldRunes = 5;
	// The materials an equipment enchant needs (its stone, its pieces) and a manufacture (gold,
	// honour, pieces).
	const int EnchantMaterials = 2;
	const int ManufactureMaterials = 3;
	// The essences and the enchant stones a material item may show.
	const int Essences = 4;
	const int Stones = 3;

	static partial void WireHeroParts()
	{
		WireTeamSetting(ScreenPrefab<UIPanel_TeamSetting>());
		UIPanel_Inventory inventory = ScreenPrefab<UIPanel_Inventory>();
		ListRows(inventory.DragPanel, inventory.Grid.gameObject);
		WireSkillPreviews(ScreenPrefab<UIPanel_HeroInfo_Popup>().SkillPreviewList, ScreenPrefab<UIPanel_HeroInfo_Popup>().transform);
		WireLevelUp();
		WireEvolution();

		// The class stars of the result popups, of the sell popup and of the hero book's preview.
		WireStars(ScreenPrefab<UIPanel_Evolution_Result_Popup>().classIcon);
		WireStars(ScreenPrefab<UIPanel_Transcend_Result_Popup>().classIcon);
		WireStars(ScreenPrefab<UIPanel_Strengthen_Result_Popup>().classIcon);
		WireStars(ScreenPrefab<UIPanel_HeroSell_Popup>().classIcon);
		UIPanel_HeroBook_Preview preview = ScreenPrefab<UIPanel_HeroBook_Preview>();
		WireHeroIcon(preview.typeIcon.gameObject, preview.classIcon.gameObject);
		WireSkillPreviews(preview.SkillPreviewList, preview.transform);
		// Its element effect of each class step, as the hero info's.
		WireList(preview.IceFXPreabs, preview.transform, "IceFX_", ClassEffects);
		WireList(preview.FireFXPreabs, preview.transform, "FireFX_", ClassEffects);
		WireList(preview.ElectricFXPreabs, preview.transform, "ElectricFX_", ClassEffects);
		WireList(preview.EarthFXPreabs, preview.transform, "EarthFX_", ClassEffects);
		UIPanel_HeroBook heroBook = ScreenPrefab<UIPanel_HeroBook>();
		ListRows(heroBook.DragPanel, heroBook.Grid);
	}

	/// <summary>
	/// The skill icons a hero's info previews, each over its background.
	/// </summary>
	static void WireSkillPreviews(System.Collections.Generic.List<SkillPreview> previews, Transform holder)
	{
		previews.Clear();
		for (int skill = 0; skill < SkillPreviews; skill++)
		{
			Transform icon = holder.Find("Skill_" + skill);
			SkillPreview preview = new SkillPreview();
			preview.sprite_Skill = icon.GetComponent<UITextureFromAssetBundle>();
			preview.sprite_Skill_BG = icon.Find("BG").GetComponent<UITextureFromAssetBundle>();
			previews.Add(preview);
		}
	}

	/// <summary>
	/// The hero's level-up screens: the strengthen screen's material list (its item is the hero
	/// list's), and the growth pocket's buttons, each with its pocket's kind.
	/// </summary>
	static void WireLevelUp()
	{
		UIPanel_MaterialInventory materials = ScreenPrefab<UIPanel_MaterialInventory>();
		ListItem<UIItem>(materials.DragPanel);
		ListRows(materials.DragPanel, materials.Grid);

		UIPanel_GrowthPocket growthPocket = ScreenPrefab<UIPanel_GrowthPocket>();
		ListRows(growthPocket.DragPanel, growthPocket.Grid.gameObject);
		UIButton_GrowthPocket[] buttons = { growthPocket.button_Crystal, growthPocket.button_Normal, growthPocket.button_Rare, growthPocket.button_Unique, growthPocket.button_Highest, growthPocket.button_Big_Crystal };
		FieldInfo index = typeof(UIButton_GrowthPocket).GetField("index", BindingFlags.Instance | BindingFlags.NonPublic);
		for (int button = 0; button < buttons.Length; button++)
		{
			// A private serialized field, which the scene's serializer fills.
			index.SetValue(buttons[button], (int)Player_Info.eGrowthPocketIndex.eCrystal + button);
		}
	}

	/// <summary>
	/// The slots of the evolution and transcend screens (the target, its material, evolution's
	/// result), each with its hero's type icon and class stars, and transcend's picture of each
	/// essence it may take.
	/// </summary>
	static void WireEvolution()
	{
		UIPanel_Evolution evolution = ScreenPrefab<UIPanel_Evolution>();
		foreach (UIItem_PartySlot slot in new[] { evolution.targetHeroSlot, evolution.MateriaHeroSlot, evolution.ResultHeroSlot })
			WireHeroIcon(slot.TypeIcon, slot.ClassIcon);
		WireStars(evolution.ResultClass);

		UIPanel_Transcend transcend = ScreenPrefab<UIPanel_Transcend>();
		foreach (UIItem_PartySlot slot in new[] { transcend.targetHeroSlot, transcend.MateriaHeroSlot })
			WireHeroIcon(slot.TypeIcon, slot.ClassIcon);
		for (int essence = 0; essence < transcend.sprite_Essence.Length; essence++)
			transcend.sprite_Essence[essence] = transcend.transform.Find("sprite_Essence_" + essence).gameObject;
	}

	/// <summary>
	/// The rows of a screen's list, made under the grid the screen walks.
	/// </summary>
	static void ListRows(GameObject dragPanel, GameObject grid)
	{
		dragPanel.GetComponent<UIDraggablePanel2>().ItemRoot = grid.transform;
	}

	/// <summary>
	/// The team setting's party tabs, one checked at a time (the first party's at the start); its
	/// party slots (leader, two members) and its supporters' slots, each with its slot index (its
	/// party slot), its hero's type icon and class stars, and the arrow shown over it while a hero
	/// is being placed. A party slot's hero parts (level, enchant, icons) are inside the part it
	/// hides while empty.
	/// </summary>
	static void WireTeamSetting(UIPanel_TeamSetting teamSetting)
	{
		UICheckbox[] tabs = { teamSetting.Radio_Party1, teamSetting.Radio_Party2, teamSetting.Radio_Party3, teamSetting.Radio_Party4, teamSetting.Radio_PartyMonster };
		foreach (UICheckbox tab in tabs)
		{
			tab.startsChecked = tab == teamSetting.Radio_Party1;
			tab.radioButtonRoot = teamSetting.transform;
		}
		teamSetting.m_PartySlotInfoList.Clear();
		for (int slot = 0; slot < ShownPartySlots; slot++)
		{
			PartySlotInfo slotInfo = new PartySlotInfo();
			Transform holder = teamSetting.transform.Find("PartySlot_" + slot);
			slotInfo.partySlot = holder.GetComponent<UIItem_PartySlot>();
			slotInfo.partySlot.slotIndex = slot;
			UIItem_PartySlot partySlot = slotInfo.partySlot;
			foreach (Component part in new Component[] { partySlot.label_LV, partySlot.label_add, partySlot.TypeIcon.transform, partySlot.ClassIcon.transform, partySlot.sprite_event.transform })
				part.transform.parent = partySlot.Slot.transform;
			WireHeroIcon(slotInfo.partySlot.TypeIcon, slotInfo.partySlot.ClassIcon);
			slotInfo.allow = WireArrow(holder);
			teamSetting.m_PartySlotInfoList.Add(slotInfo);
		}
		teamSetting.m_SupportersSlotInfoList.Clear();
		for (int slot = 0; slot < Supporters; slot++)
		{
			SupporterSlotInfo slotInfo = new SupporterSlotInfo();
			Transform holder = teamSetting.transform.Find("SupporterSlot_" + slot);
			slotInfo.supporterSlot = holder.GetComponent<UIHero_Icon_Sub>();
			slotInfo.supporterSlot.slotIndex = (int)Player_Info.ePartySlot.eSupporters_1 + slot;
			WireHeroIcon(slotInfo.supporterSlot.TypeIcon, slotInfo.supporterSlot.ClassIcon);
			slotInfo.allow = WireArrow(holder);
			teamSetting.m_SupportersSlotInfoList.Add(slotInfo);
		}
	}

	/// <summary>
	/// The arrow over a slot, bobbing with its tween, hidden until a hero is being placed.
	/// </summary>
	static GameObject WireArrow(Transform slot)
	{
		GameObject arrow = slot.Find("Allow").gameObject;
		arrow.GetComponent<TweenPosition>();
		arrow.SetActive(false);
		return arrow;
	}

	/// <summary>
	/// The stars of each rune class icon given.
	/// </summary>
	static void WireRuneStars(params UIClassIcon_Rune[] classIcons)
	{
		foreach (UIClassIcon_Rune classIcon in classIcons)
			WireList(classIcon.StarList, classIcon.transform, "Star_", RuneStars);
	}

	/// <summary>
	/// The rune convert screen: its tabs (compose, evolution, convert, sell), one checked at a time,
	/// each sending its choice to the screen, which checks the first at its start; and each tab's slots on its part:
	/// compose's runes and result, evolution's target, materials and result, convert's target and
	/// result, sell's runes, each slot with its index and stars.
	/// </summary>
	static void WireRuneConvert(UIPanel_RuneConvert convert)
	{
		UICheckbox[] tabs = { convert.Radio_Compose, convert.Radio_Evolution, convert.Radio_Convert, convert.Radio_Sell };
		string[] choices = { "OnClick_Radio_Compose", "OnClick_Radio_Evolution", "OnClick_Radio_Convert", "OnClick_Radio_Sell" };
		for (int tab = 0; tab < tabs.Length; tab++)
		{
			tabs[tab].eventReceiver = convert.gameObject;
			tabs[tab].functionName = choices[tab];
			tabs[tab].startsChecked = false;
			tabs[tab].radioButtonRoot = convert.transform;
		}

		UIRune_Compose compose = convert.GetComponent<UIRune_Compose>();
		WireRuneSlots(compose.m_runeSlotList, convert.Compose.transform, ComposeRunes);
		compose.runeResult = WireRuneResult(convert.Compose.transform);

		UIRune_Evolution evolution = convert.GetComponent<UIRune_Evolution>();
		evolution.runeTarget = WireRuneTarget(convert.Evolution.transform);
		WireRuneSlots(evolution.m_runeSlotList, convert.Evolution.transform, EvolutionRunes);
		evolution.runeResult = WireRuneResult(convert.Evolution.transform);

		UIRune_Convert runeConvert = convert.GetComponent<UIRune_Convert>();
		runeConvert.runeTarget = WireRuneTarget(convert.Convert.transform);
		runeConvert.runeResult = WireRuneResult(convert.Convert.transform);

		WireRuneSlots(convert.GetComponent<UIRune_Sell>().m_runeSlotList, convert.Sell.transform, SoldRunes);
	}

	static void WireRuneSlots(System.Collections.Generic.List<UIItem_RuneConvertSlot> slots, Transform tab, int count)
	{
		WireList(slots, tab, "RuneSlot_", count);
		for (int slot = 0; slot < count; slot++)
		{
			slots[slot].index = slot;
			WireRuneStars(slots[slot].runeClass, slots[slot].runeClass_Big);
		}
	}

	static UIItem_RuneConvertSlot WireRuneTarget(Transform tab)
	{
		UIItem_RuneConvertSlot target = tab.Find("RuneTarget").GetComponent<UIItem_RuneConvertSlot>();
		target.IsTagertRune = true;
		WireRuneStars(target.runeClass, target.runeClass_Big);
		return target;
	}

	static UIItem_RuneConvertSlot_Resurt WireRuneResult(Transform tab)
	{
		UIItem_RuneConvertSlot_Resurt result = tab.Find("RuneResult").GetComponent<UIItem_RuneConvertSlot_Resurt>();
		WireRuneStars(result.runeClass, result.runeClass_Big);
		return result;
	}

	/// <summary>
	/// A button of a prefab's part sending its message to the part.
	/// </summary>
	static void WireButton(GameObject button, GameObject receiver, string message)
	{
		UIButtonMessage sender = button.GetComponent<UIButtonMessage>();
		sender.target = receiver;
		sender.functionName = message;
	}

	/// <summary>
	/// The equipment enchant screen's materials and the bag beside it, its result popup's items
	/// (which compare with nothing), and the manufacture screen's materials and the list of the
	/// items it may be made from.
	/// </summary>
	static void WireEquipItemEnchant()
	{
		UIPanel_EquipItemEnchant enchant = ScreenPrefab<UIPanel_EquipItemEnchant>();
		WireMaterials(enchant.m_EquipItemMaterialList, enchant.transform, EnchantMaterials);
		UIPanel_ItemInventory bag = ScreenPrefab<UIPanel_ItemInventory>();
		WireMaterial(ListItem<UIItem_Material>(bag.DragPanel));
		ListRows(bag.DragPanel, bag.Grid);
		UIPanel_StrengthenEquipItem_Result_Popup result = ScreenPrefab<UIPanel_StrengthenEquipItem_Result_Popup>();
		result.item_EquipItem.compareLabel = null;
		result.Item_EquipItem_after.compareLabel = null;

		UIPanel_EquipItemManufacture manufacture = ScreenPrefab<UIPanel_EquipItemManufacture>();
		WireMaterials(manufacture.m_EquipItemMaterialList, manufacture.transform, ManufactureMaterials);
		UIPanel_EquipItemManufactureInventory sources = ScreenPrefab<UIPanel_EquipItemManufactureInventory>();
		ListItem<UIItem_EquipItem>(sources.DragPanel);
		ListRows(sources.DragPanel, sources.Grid);
		UIPanel_Rooting_Item_Popup rooting = ScreenPrefab<UIPanel_Rooting_Item_Popup>();
		rooting.item_EquipItem.compareLabel = null;
		WireMaterial(rooting.item_Material);
	}

	static void WireMaterials(System.Collections.Generic.List<UIItem_Material> materials, Transform holder, int count)
	{
		WireList(materials, holder, "Material_", count);
		foreach (UIItem_Material material in materials)
			WireMaterial(material);
	}

	/// <summary>
	/// A material item's picture of each essence and of each enchant stone.
	/// </summary>
	static void WireMaterial(UIItem_Material material)
	{
		material.sprite_Essence = new GameObject[Essences];
		for (int essence = 0; essence < Essences; essence++)
			material.sprite_Essence[essence] = material.transform.Find("sprite_Essence_" + essence).gameObject;
		material.sprite_Stone = new GameObject[Stones];
		for (int stone = 0; stone < Stones; stone++)
			material.sprite_Stone[stone] = material.transform.Find("sprite_Stone_" + stone).gameObject;
	}
}
