using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Brings up the lobby scene's objects: its scene state (holding the main camera) with the
/// lobby's event receiver on the same object (the menus find the one through the other), the
/// lobby's 3D stage (a background per world and the hall of heroes, each with a node per shown
/// party slot), the screens the scene holds and its code fetches (the hero name tags, the top and
/// bottom menus, the hidden story panel), the hero preview camera and the chat; and the parts of the
/// screens its menus open (PanelRoot.Show from their UIPanelPrefab paths) that their prefabs
/// hold, wired on those prefabs before they are shown.
/// </summary>
[SceneInitializer(LobbySceneInitializer.SceneName)]
public partial class LobbySceneInitializer : RootScript.ISceneInitializer
{
	public const string SceneName = "Character_select";

	const int ShownPartySlots = (int)Player_Info.ePartySlot.eParty_2 + 1;
	// The hero info's element effects: classes up to 3, 4, 5, and 6 or more.
	const int ClassEffects = 4;
	// The most stars a rune's class icon lays out.
	const int RuneStars = 7;
	const int ArenaBuffs = 3;
	const int CompetitionModes = 10;
	// The guild's contents its own tab shows: tower, giant boss, fortress, guild battle.
	const int GuildContents = 4;
	// The visit's bottom menu's places: the hero, the friend request and the guild.
	const int VisitButtons = 3;

	public void InitializeScene()
	{
		SceneState_SelectChar state = (SceneState_SelectChar)PatchSceneInitializer.ScenePrefab(SceneName, typeof(SceneState_SelectChar));
		state.mainCamera.tag = "MainCamera";
		WireEventReceiver(state.GetComponent<UIEventReceiver_SelectCharState>());
		WireBackgrounds((LobbyBGRoot)PatchSceneInitializer.ScenePrefab(SceneName, typeof(LobbyBGRoot)));
		WireHeroNames((UIPanel_ShowWindowMain)PatchSceneInitializer.ScenePrefab(SceneName, typeof(UIPanel_ShowWindowMain)));
		// The party shown in the lobby stands on the heroes' own units, with their states (a tap on
		// one plays its special idle).
		LevelSceneInitializer.WireUnits();
		WireScreens();

		PatchSceneInitializer.MakeSceneObject(SceneName, typeof(SceneState_SelectChar));
		PatchSceneInitializer.MakeSceneObject(SceneName, typeof(LobbyBGRoot));
		PatchSceneInitializer.MakeSceneObject(SceneName, typeof(UIPanel_ShowWindowMain));
		PatchSceneInitializer.MakeSceneObject(SceneName, typeof(UIPanel_TopMenu));
		PatchSceneInitializer.MakeSceneObject(SceneName, typeof(UIPanel_BottomMenu));
		PatchSceneInitializer.MakeSceneObject(SceneName, typeof(UIPanel_Story));
		// The visit's top and bottom menus, hidden until a visit shows them.
		UIPanel_BottomMenu_Visit visitMenu = (UIPanel_BottomMenu_Visit)PatchSceneInitializer.ScenePrefab(SceneName, typeof(UIPanel_BottomMenu_Visit));
		visitMenu.button_positions = new Transform[VisitButtons];
		for (int position = 0; position < VisitButtons; position++)
		{
			visitMenu.button_positions[position] = visitMenu.transform.Find("Position_" + position);
		}
		PatchSceneInitializer.MakeSceneObject(SceneName, typeof(UIPanel_TopMenu_Visit)).gameObject.SetActive(false);
		PatchSceneInitializer.MakeSceneObject(SceneName, typeof(UIPanel_BottomMenu_Visit)).gameObject.SetActive(false);
		PatchSceneInitializer.MakeSceneObject(SceneName, typeof(HeroPreviewCameraControl));
		// The chat: the listener of its socket and the chat notice line, on one object.
		PatchSceneInitializer.ScenePrefab(SceneName, typeof(BestHttpChattingListener)).GetComponent<UIChatting>();
		PatchSceneInitializer.MakeSceneObject(SceneName, typeof(BestHttpChattingListener));
	}

	/// <summary>
	/// The notice popup beside each menu button, and the UI camera the screens are drawn with.
	/// </summary>
	static void WireEventReceiver(UIEventReceiver_SelectCharState receiver)
	{
		for (int popup = 0; popup < receiver.MenuPopup.Length; popup++)
		{
			receiver.MenuPopup[popup] = receiver.transform.Find("MenuPopup_" + popup).GetComponent<UIItem_LobbyPopup>();
		}
		receiver.UIcamera.GetComponent<UICamera>();
	}

	static void WireBackgrounds(LobbyBGRoot root)
	{
		List<LobbyBG> backgrounds = new List<LobbyBG>();
		for (Player_Info.eDificulty world = Player_Info.eDificulty.eEasy; world < Player_Info.eDificulty.eMax; world++)
		{
			LobbyBG background = WireBackground(root, world.ToString());
			background.difficulties = new Player_Info.eDificulty[] { world };
			backgrounds.Add(background);
		}
		LobbyBG hallOfHeroes = WireBackground(root, "HallOfHeroes");
		hallOfHeroes.isHallOfHeroes = true;
		backgrounds.Add(hallOfHeroes);
		root.bgList = backgrounds.ToArray();
	}

	static LobbyBG WireBackground(LobbyBGRoot root, string name)
	{
		LobbyBG background = root.transform.Find(name).GetComponent<LobbyBG>();
		background.heroNodes = new LobbyBGHeroNode[ShownPartySlots];
		for (int slot = 0; slot < ShownPartySlots; slot++)
		{
			background.heroNodes[slot] = background.transform.Find(((Player_Info.ePartySlot)slot).ToString()).GetComponent<LobbyBGHeroNode>();
		}
		return background;
	}

	static void WireHeroNames(UIPanel_ShowWindowMain panel)
	{
		UINode_LobbyHeroName[] heroNames = new UINode_LobbyHeroName[ShownPartySlots];
		for (int slot = 0; slot < ShownPartySlots; slot++)
		{
			heroNames[slot] = panel.transform.Find("HeroName_" + slot).GetComponent<UINode_LobbyHeroName>();
			WireStars(heroNames[slot].GetComponentInChildren<UIClassIcon>());
		}
		// A private serialized field, which the scene's serializer fills.
		typeof(UIPanel_ShowWindowMain).GetField("heroNames", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(panel, heroNames);
	}

	/// <summary>
	/// A star for each class up to the icon's most.
	/// </summary>
	static void WireStars(UIClassIcon classIcon)
	{
		WireList(classIcon.StarList, classIcon.transform, "Star_", classIcon.HeroClassMax);
	}

	/// <summary>
	/// The prefab a screen is opened from (its UIPanelPrefab path), which the lobby's menus show.
	/// </summary>
	static T ScreenPrefab<T>() where T : MonoBehaviour
	{
		UIPanelPrefabAttribute prefabInfo = (UIPanelPrefabAttribute)System.Attribute.GetCustomAttribute(typeof(T), typeof(UIPanelPrefabAttribute));
		return ((GameObject)Resources.Load(prefabInfo.resPath, typeof(GameObject))).GetComponent<T>();
	}

	/// <summary>
	/// The item a screen's scroll list is made from: a prefab of its own, which the list's template
	/// points to (in place of the blank part the screen's prefab made for it).
	/// </summary>
	static T ListItem<T>(GameObject dragPanel) where T : Component
	{
		UIDraggablePanel2 list = dragPanel.GetComponent<UIDraggablePanel2>();
		if (list.TemplatePrefab.transform.parent != null)
		{
			Object.DestroyImmediate(list.TemplatePrefab, true);
			list.TemplatePrefab = (GameObject)Resources.Load("Prefabs/UI/Item/" + typeof(T).Name, typeof(GameObject));
		}
		return list.TemplatePrefab.GetComponent<T>();
	}

	/// <summary>
	/// The parts of the screens the lobby's menus open that their prefabs hold deeper than a blank
	/// placeholder wires: the items of their lists, the stars of their class icons, their slots and
	/// the buttons and tabs of their choices.
	/// </summary>
	static void WireScreens()
	{
		WireHeroScreens();
		WireRuneScreens();
		// The mails of each of the mailbox's tabs, listed on the panel their grid stands in.
		UIPanel_Mail mailbox = ScreenPrefab<UIPanel_Mail>();
		foreach (GameObject grid in new[] { mailbox.Grid_HeroRune.Grid, mailbox.Grid_GoldGem.Grid, mailbox.Grid_Stamina.Grid, mailbox.Grid_FriendShip.Grid })
		{
			ListItem<UIMailInfo>(NGUITools.FindInParents<UIPanel>(grid).gameObject);
		}
		// The guild screen's tabs (join, foundation), each sending its choice to the screen, which
		// checks the join tab at its start; the join tab's recommended guilds, each an item of its
		// own, and its tabs sorting them: by level, then free to join.
		UIPanel_Guild guildScreen = ScreenPrefab<UIPanel_Guild>();
		guildScreen.Radio_Guild_Join.eventReceiver = guildScreen.gameObject;
		guildScreen.Radio_Guild_Join.functionName = "OnClick_Radio_Guild_Join";
		guildScreen.Radio_Guild_Join.startsChecked = false;
		guildScreen.Radio_Guild_Join.radioButtonRoot = guildScreen.transform;
		guildScreen.Radio_Guild_Foundation.eventReceiver = guildScreen.gameObject;
		guildScreen.Radio_Guild_Foundation.functionName = "OnClick_Radio_Guild_Foundation";
		guildScreen.Radio_Guild_Foundation.startsChecked = false;
		guildScreen.Radio_Guild_Foundation.radioButtonRoot = guildScreen.transform;
		UIGuild_Join guildJoin = guildScreen.GetComponent<UIGuild_Join>();
		ListItem<UIItem_GuildInfo_Recommend>(guildJoin.m_DraggablePanel_Recommend.gameObject);
		guildJoin.m_DraggablePanel_Recommend.ItemRoot = guildJoin.m_Grid_Recommend.transform;
		string[] sorts = { "OnCheck_RecommendGuild_LevelSort", "OnCheck_RecommendGuild_FreeJoinSort" };
		guildJoin.m_Tab_Recommend = new UICheckbox[sorts.Length];
		for (int tab = 0; tab < sorts.Length; tab++)
		{
			UICheckbox sortTab = guildJoin.transform.Find("Tab_Recommend_" + tab).GetComponent<UICheckbox>();
			sortTab.eventReceiver = guildJoin.gameObject;
			sortTab.functionName = sorts[tab];
			guildJoin.m_Tab_Recommend[tab] = sortTab;
		}
		WireGuildInfo(ScreenPrefab<UIPanel_Guild_Info>());
		// A button for each arena buff: attack, defence, attribute resistance.
		UIPanel_BattleArena arena = ScreenPrefab<UIPanel_BattleArena>();
		arena.Button_Buff = new GameObject[ArenaBuffs];
		for (int buff = 0; buff < ArenaBuffs; buff++)
		{
			arena.Button_Buff[buff] = arena.transform.Find("Button_Buff_" + buff).gameObject;
		}
		// The picture of each mode the competition popup offers, in the order the popup names them.
		UIPanel_CompetitionMode_Popup competition = ScreenPrefab<UIPanel_CompetitionMode_Popup>();
		WireList(competition.m_textureList, competition.transform, "Texture_", CompetitionModes);
		WireArenaNetReady(ScreenPrefab<UIPanel_BattleArenaNetReady>());
		WireStore(ScreenPrefab<UIPanel_Store>());
		WireModeScreens();
		WireHeroParts();
		WireArenaAndStoreScreens();
		WireSocialScreens();
		WireOptionScreens();
		WireMailAndQuestScreens();
	}

	// The parts of each group of screens, wired in a file of their own.
	static partial void WireModeScreens();
	static partial void WireHeroParts();
	static partial void WireArenaAndStoreScreens();
	static partial void WireSocialScreens();
	static partial void WireOptionScreens();
	static partial void WireMailAndQuestScreens();

	/// <summary>
	/// A member's guild screen: its tabs (its own guild, the guild shop, the search, the members and
	/// the management), one choice, each sending its choice to the screen, which checks the first once shown,
	/// and each tab's part, hidden until its tab shows it; the own guild's tab with its content
	/// buttons' pictures (tower, giant boss, fortress, guild battle) and its board's tabs (all, the
	/// users' board, the guild's activity).
	/// </summary>
	static void WireGuildInfo(UIPanel_Guild_Info guild)
	{
		string[] choices = { "OnCheck_MyGuild", "OnCheck_Store", "OnCheck_Search", "OnCheck_Member", "OnCheck_Manager" };
		System.Type[] parts = { typeof(UIGuild_MyGuild_Renewal), typeof(UIGuild_Shop_Renewal), typeof(UIGuild_Search_Renewal), typeof(UIGuild_Member_Renewal), typeof(UIGuild_Manager_Renewal) };
		UICheckbox[] tabs = new UICheckbox[choices.Length];
		UIPanel_Guild_Info.GuildTabFunction[] tabParts = new UIPanel_Guild_Info.GuildTabFunction[parts.Length];
		for (int tab = 0; tab < choices.Length; tab++)
		{
			tabs[tab] = guild.transform.Find("Tab_" + tab).GetComponent<UICheckbox>();
			tabs[tab].eventReceiver = guild.gameObject;
			tabs[tab].functionName = choices[tab];
			tabs[tab].startsChecked = false;
			tabs[tab].radioButtonRoot = guild.transform;
			tabParts[tab] = (UIPanel_Guild_Info.GuildTabFunction)guild.transform.Find(parts[tab].Name).GetComponent(parts[tab]);
			tabParts[tab].gameObject.SetActive(false);
		}
		// Private serialized fields, which the scene's serializer fills.
		typeof(UIPanel_Guild_Info).GetField("m_tabs", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(guild, tabs);
		typeof(UIPanel_Guild_Info).GetField("m_tab_funcs", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(guild, tabParts);

		UIGuild_MyGuild_Renewal myGuild = (UIGuild_MyGuild_Renewal)tabParts[(int)UIPanel_Guild_Info.eTAB_INDEX.MyGuild];
		WireList(myGuild.m_textureList, myGuild.transform, "Texture_", GuildContents);
		string[] boards = { "OnRadio_All", "OnRadio_UserBoard", "OnRadio_GuildActivity" };
		UICheckbox[] boardTabs = new UICheckbox[boards.Length];
		for (int board = 0; board < boards.Length; board++)
		{
			boardTabs[board] = myGuild.transform.Find("Radio_GuildBoard_" + board).GetComponent<UICheckbox>();
			boardTabs[board].eventReceiver = myGuild.gameObject;
			boardTabs[board].functionName = boards[board];
			boardTabs[board].startsChecked = false;
		}
		typeof(UIGuild_MyGuild_Renewal).GetField("m_Radio_GuildBoards", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(myGuild, boardTabs);
	}

	/// <summary>
	/// The store's tabs, one group each sending its choice to the store (which checks the tab it
	/// opens on at its start), each tab's part holding its list (a grid on its draggable panel),
	/// shown while the tab is chosen, and the item the hero tab's list is made from.
	/// </summary>
	static void WireStore(UIPanel_Store store)
	{
		GameObject[] parts = { store.Shop_Premium, store.Shop_Hero, store.Shop_Function, store.Shop_Gold, store.Shop_Gem, store.Shop_Rune, store.Shop_SoulStone, store.Shop_Dimension };
		UIDraggablePanel[] lists = { store.Shop_Premium_DragPanel, store.Shop_Hero_DragPanel, store.Shop_Function_DragPanel, store.Shop_Gold_DragPanel, store.Shop_Gem_DragPanel, store.Shop_Rune_DragPanel, store.Shop_SoulStone_DragPanel, store.Shop_Dimension_DragPanel };
		GameObject[] grids = { store.Shop_Premium_Grid, store.Shop_Hero_Grid, store.Shop_Function_Grid, store.Shop_Gold_Grid, store.Shop_Gem_Grid, store.Shop_Rune_Grid, store.Shop_SoulStone_Grid, store.Shop_Dimension_Grid };
		for (int part = 0; part < parts.Length; part++)
		{
			lists[part].transform.parent = parts[part].transform;
			grids[part].transform.parent = lists[part].transform;
		}
		UICheckbox[] tabs = { store.Radio_Premium, store.Radio_Hero, store.Radio_Function, store.Radio_Gold, store.Radio_Gem, store.Radio_Rune, store.Radio_SoulStone, store.Radio_Dimension };
		string[] choices = { "OnClick_Radio_Premium", "OnClick_Radio_Hero", "OnClick_Radio_Function", "OnClick_Radio_Gold", "OnClick_Radio_Gem", "OnClick_Radio_Rune", "OnClick_Radio_SoulStone", "OnClick_Radio_Dimension" };
		for (int tab = 0; tab < tabs.Length; tab++)
		{
			tabs[tab].eventReceiver = store.gameObject;
			tabs[tab].functionName = choices[tab];
			tabs[tab].startsChecked = false;
			tabs[tab].radioButtonRoot = store.transform;
		}
		store.Shop_Hero_Prefab = (GameObject)Resources.Load("Prefabs/UI/Item/" + typeof(UIGachaHero_ShopItem).Name, typeof(GameObject));
	}

	/// <summary>
	/// The net arena's ready screen: each side's party groups, a hero icon for each shown party
	/// slot, and the heroes each side picked, every icon with its type icon and class stars.
	/// </summary>
	static void WireArenaNetReady(UIPanel_BattleArenaNetReady ready)
	{
		string[] groups = { "m_PartyAll1", "m_PartyAll2", "m_PartyAll3", "m_PartyAll4", "m_EnemyPartyAll1", "m_EnemyPartyAll2", "m_EnemyPartyAll3", "m_EnemyPartyAll4" };
		foreach (string group in groups)
		{
			foreach (UIHeroIcon_ArenaNet icon in WireIcons<UIHeroIcon_ArenaNet>(ready, group, ShownPartySlots))
			{
				UIHero_Icon_Sub hero = icon.GetComponentInChildren<UIHero_Icon_Sub>();
				WireHeroIcon(hero.TypeIcon, hero.ClassIcon);
			}
		}
		foreach (string side in new[] { "m_MyParty", "m_EnemyParty" })
		{
			foreach (UIHeroIconSelected_ArenaNet icon in WireIcons<UIHeroIconSelected_ArenaNet>(ready, side, ArenaNetManager.MAX_SELECTED_HERO_COUNT))
			{
				UIHero_Icon hero = icon.GetComponentInChildren<UIHero_Icon>();
				WireHeroIcon(hero.TypeIcon, hero.ClassIcon);
			}
		}
	}

	/// <summary>
	/// A screen's private array of icons (which the scene's serializer fills), each a child named
	/// by the array and its place.
	/// </summary>
	static T[] WireIcons<T>(MonoBehaviour screen, string field, int count) where T : Component
	{
		T[] icons = new T[count];
		for (int icon = 0; icon < count; icon++)
		{
			icons[icon] = screen.transform.Find(field + "_" + icon).GetComponent<T>();
		}
		screen.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(screen, icons);
		return icons;
	}

	/// <summary>
	/// A hero icon's type icon picture and class stars.
	/// </summary>
	static void WireHeroIcon(GameObject typeIcon, GameObject classIcon)
	{
		UITypeIcon type = typeIcon.GetComponent<UITypeIcon>();
		type.TypeIcon = type.transform.Find("TypeIcon").GetComponent<UISprite>();
		WireStars(classIcon.GetComponent<UIClassIcon>());
	}

	/// <summary>
	/// The hero lists of the team setting, the hero book and the growth pocket, and the hero info,
	/// which plays its show before it draws the hero's element effect (one per class step).
	/// </summary>
	static void WireHeroScreens()
	{
		WireStars(ListItem<UIItem>(ScreenPrefab<UIPanel_Inventory>().DragPanel).classIcon);
		WireStars(ListItem<UIItem_Book>(ScreenPrefab<UIPanel_HeroBook>().DragPanel).ClassIcon.GetComponent<UIClassIcon>());
		UIPanel_GrowthPocket growthPocket = ScreenPrefab<UIPanel_GrowthPocket>();
		WireStars(ListItem<UIItemGrowthPocket>(growthPocket.DragPanel).classIcon);
		// A class filter label for all classes, then one for each class.
		UIPanel_GrowthPocketSort sort = growthPocket.panel_GrowthPocketSort;
		WireList(sort.Label_ClassList, sort.transform, "Label_Class_", (int)UIPanel_GrowthPocketSort.eSortClass.eClassSeventh + 1);

		UIPanel_HeroInfo_Popup heroInfo = ScreenPrefab<UIPanel_HeroInfo_Popup>();
		// Its show is a fade and scale, which ends after the hero is set on the shown popup.
		heroInfo.GetComponent<UIShowHidePanelAlphaScale>();
		WireStars(heroInfo.classIcon);
		WireList(heroInfo.IceFXPreabs, heroInfo.transform, "IceFX_", ClassEffects);
		WireList(heroInfo.FireFXPreabs, heroInfo.transform, "FireFX_", ClassEffects);
		WireList(heroInfo.ElectricFXPreabs, heroInfo.transform, "ElectricFX_", ClassEffects);
		WireList(heroInfo.EarthFXPreabs, heroInfo.transform, "EarthFX_", ClassEffects);
		WireEquipItemScreens();
	}

	/// <summary>
	/// A hero's equipment setting, a slot for each kind of item (its button sending the slot's tap),
	/// with the list of the hero's details beside them; and the equipment inventory's list, whose
	/// sort tabs (weapons, armour, accessories, manufacture) fill it from the first, checked at the
	/// start; then the enchant and manufacture screens.
	/// </summary>
	static void WireEquipItemScreens()
	{
		UIPanel_EquipItemSetting setting = ScreenPrefab<UIPanel_EquipItemSetting>();
		WireList(setting.m_EquipItemSlotInfoList, setting.transform, "EquipItemSlot_", (int)Record_EquipItem_Info.eType.Necklace);
		for (int slot = 0; slot < setting.m_EquipItemSlotInfoList.Count; slot++)
		{
			setting.m_EquipItemSlotInfoList[slot].eEquipItemType = (Record_EquipItem_Info.eType)(slot + 1);
		}
		ListItem<UIItem_Detail>(setting.Panel_Detail_Left.DragPanel);

		foreach (UIItem_EquipItemSlot slot in setting.m_EquipItemSlotInfoList)
			WireButton(slot.Button_EquipItem, slot.gameObject, "OnClick_EquipItemSlot");

		UIPanel_EquipItemInventory inventory = ScreenPrefab<UIPanel_EquipItemInventory>();
		ListItem<UIItem_EquipItem>(inventory.DragPanel);
		ListRows(inventory.DragPanel, inventory.Grid);
		UIPanel_EquipItemInvenSort sort = inventory.panel_EquipItemInvenSort;
		string[] tabs = { "OnClick_Radio_Weapon", "OnClick_Radio_Defensive", "OnClick_Radio_Accessory", "OnClick_Radio_Manufacture" };
		for (int tab = 0; tab < tabs.Length; tab++)
		{
			UICheckbox sortTab = sort.transform.Find("Radio_" + tab).GetComponent<UICheckbox>();
			sortTab.eventReceiver = sort.gameObject;
			sortTab.functionName = tabs[tab];
			sortTab.startsChecked = tab == 0;
		}
		WireEquipItemEnchant();
	}

	/// <summary>
	/// The rune book's list of each colour's runes, and a hero's rune setting.
	/// </summary>
	static void WireRuneScreens()
	{
		UIPanel_RuneBook runeBook = ScreenPrefab<UIPanel_RuneBook>();
		foreach (GameObject tab in new[] { runeBook.RuneBook_Red, runeBook.RuneBook_Blue, runeBook.RuneBook_Green, runeBook.RuneBook_Gold, runeBook.RuneBook_Duel })
		{
			UIitem_RuneInfo rune = ListItem<UIitem_RuneInfo>(tab.GetComponent<UIGrid_RuneList>().DragPanel);
			WireList(rune.runeClass.StarList, rune.runeClass.transform, "Star_", RuneStars);
			WireList(rune.runeClass_big.StarList, rune.runeClass_big.transform, "Star_", RuneStars);
		}
		WireRuneSetting(ScreenPrefab<UIPanel_RuneSetting>());
		WireRuneConvert(ScreenPrefab<UIPanel_RuneConvert>());

		// The rune lists beside the rune setting and the rune convert screen, and the popups that
		// show a rune with its stars.
		UIPanel_RuneInventory inventory = ScreenPrefab<UIPanel_RuneInventory>();
		UIItem_Rune item = ListItem<UIItem_Rune>(inventory.DragPanel);
		WireRuneStars(item.runeClass, item.runeClass_big);
		ListRows(inventory.DragPanel, inventory.Grid);
		UIPanel_RuneConvertInventory convertInventory = ScreenPrefab<UIPanel_RuneConvertInventory>();
		UIItem_RuneConvert convertItem = ListItem<UIItem_RuneConvert>(convertInventory.DragPanel);
		WireRuneStars(convertItem.runeClass, convertItem.runeClass_big);
		// Its select button picks one more of the rune for the open tab.
		WireButton(convertItem.button_Select, convertItem.gameObject, "OnClick_Select");
		ListRows(convertInventory.DragPanel, convertInventory.Grid);
		UIPanel_RuneInfo_Popup info = ScreenPrefab<UIPanel_RuneInfo_Popup>();
		WireRuneStars(info.runeClass, info.runeClass_big);
		UIPanel_Rooting_Item_Popup rooting = ScreenPrefab<UIPanel_Rooting_Item_Popup>();
		WireRuneStars(rooting.runeClass, rooting.runeClass_big);
		UIPanel_RuneConvertInfo_Popup convertInfo = ScreenPrefab<UIPanel_RuneConvertInfo_Popup>();
		WireRuneStars(convertInfo.runeClass, convertInfo.runeClass_big);
	}

	/// <summary>
	/// A hero's rune slots, three of each colour, each of the colour the game's own formula gives
	/// its number (Formula_Status keys slots 0-11 red, green, blue, red, gold, green, blue, red, gold,
	/// green, blue, gold: read from a formula status of a blank hero, so that a rune goes where the
	/// formula takes it), each with its lock's picture and its buttons, and the list of the hero's
	/// details beside them.
	/// </summary>
	static void WireRuneSetting(UIPanel_RuneSetting runeSetting)
	{
		Play_Hero_Info blank = new Play_Hero_Info();
		blank.recordHeroInfo = (Record_Hero_Info)GameKernel.GameDatabase.FindTable("Table_Hero_Info").Values[0];
		Dictionary<int, Rune_Slot> slots = (Dictionary<int, Rune_Slot>)typeof(Formula_Status)
			.GetField("m_dictionaryRuneSlot", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(new Formula_Status(null, blank));
		WireList(runeSetting.m_RuneSlotInfoList, runeSetting.transform, "RuneSlot_", slots.Count);
		runeSetting.m_textureList.Clear();
		for (int slot = 0; slot < runeSetting.m_RuneSlotInfoList.Count; slot++)
		{
			UIItem_RuneSlot runeSlot = runeSetting.m_RuneSlotInfoList[slot];
			runeSlot.index = slot;
			runeSlot.eType = slots[slot].slotType;
			WireList(runeSlot.runeClass.StarList, runeSlot.runeClass.transform, "Star_", RuneStars);
			runeSetting.m_textureList.Add(runeSlot.RuneLock.GetComponent<UITextureFromAssetBundle>());
			// The slot's rune button, and its empty button shown while a rune of its colour is
			// being placed.
			WireButton(runeSlot.Button_Rune, runeSlot.gameObject, "OnClick_RuneSlot");
			WireButton(runeSlot.Button_RuneEmpty, runeSlot.gameObject, "OnClick_RuneSlotEmpty");
		}
		ListItem<UIItem_Detail>(runeSetting.Panel_Detail_Left.DragPanel);
	}

	/// <summary>
	/// A list of count parts, each a child of the holder named by its place.
	/// </summary>
	static void WireList<T>(List<T> list, Transform holder, string name, int count) where T : Object
	{
		list.Clear();
		for (int part = 0; part < count; part++)
		{
			Transform child = holder.Find(name + part);
			list.Add(typeof(T) == typeof(GameObject) ? (T)(Object)child.gameObject : child.GetComponent<T>());
		}
	}
}
