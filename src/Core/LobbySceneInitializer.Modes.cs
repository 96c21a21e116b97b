using System.Reflection;
using UnityEngine;

/// <summary>
/// The lobby's mode screens: the world map's pages with their stage flags and the tower's floors,
/// as their prefabs hold them.
/// </summary>
public partial class LobbySceneInitializer
{
	static partial void WireModeScreens()
	{
		foreach (GameKernel.IRecord record in GameKernel.GameDatabase.FindTable("Table_WorldMap").Values)
		{
			WireWorldPart((Record_WorldPart)record);
		}
		WireTowerFloors(ScreenPrefab<UIPanel_TowerFloors>());
		// The daily mission's stages, each showing the hero it is played against.
		UIHero_Icon_Sub hero = ListItem<UIItem_PikunMountain>(ScreenPrefab<UIPanel_PikunMountainList>().DragPanel).heroIcon;
		WireHeroIcon(hero.TypeIcon, hero.ClassIcon);
		// The attribute dungeon's stages, each showing its type and the type it recommends.
		UIItem_AttributeDungeon attribute = ListItem<UIItem_AttributeDungeon>(ScreenPrefab<UIPanel_AttributeDungeonList>().DragPanel);
		WireTypeIcon(attribute.DungeonType);
		WireTypeIcon(attribute.recommendType);
		// The total battle's page shows a node for each of a page's stages.
		UIPanel_TotalBattle totalBattle = ScreenPrefab<UIPanel_TotalBattle>();
		WireIcons<UIItem_TotalBattleStage>(totalBattle, "m_StageList", TotalBattleStages);
		// Its page buttons (made from the button part it holds) tell it the page checked.
		GameObject pageButton = (GameObject)typeof(UIPanel_TotalBattle).GetField("m_PrefabPageButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(totalBattle);
		FieldInfo screenField = typeof(UIItem_TotalBattle_PageButton).GetField("m_Panel_TotalBattle", BindingFlags.Instance | BindingFlags.NonPublic);
		UIItem_TotalBattle_PageButton page = pageButton.GetComponent<UIItem_TotalBattle_PageButton>();
		UIPanel_TotalBattle blank = (UIPanel_TotalBattle)screenField.GetValue(page);
		if (blank != null && blank != totalBattle)
		{
			Object.DestroyImmediate(blank.gameObject, true);
		}
		screenField.SetValue(page, totalBattle);
		UICheckbox pageCheck = pageButton.GetComponent<UICheckbox>();
		pageCheck.eventReceiver = pageButton;
		pageCheck.functionName = "OnCheck";
		pageCheck.startsChecked = false;
		pageCheck.radioButtonRoot = pageButton.transform.parent;
		WireTotalBattleTeamSetting(ScreenPrefab<UIPanel_TotalBattleTeamSetting>());
		// The event dungeons' start: the start panel's auto layout (shown in place of its start
		// button) holds a start button of its own beside the auto button.
		UIPanel_BuffShopNFriends buffShop = ScreenPrefab<UIPanel_BuffShopNFriends>();
		WireButton(buffShop.Auto_ButtonStart, buffShop.gameObject, "OnClick_Button_Start");
	}

	/// <summary>
	/// The total battle's team setting: its party slots (leader, two members) and its supporters'
	/// slots, as the team setting's, and the items of its hero list.
	/// </summary>
	static void WireTotalBattleTeamSetting(UIPanel_TotalBattleTeamSetting teamSetting)
	{
		System.Type type = typeof(UIPanel_TotalBattleTeamSetting);
		PartySlotInfo[] party = new PartySlotInfo[ShownPartySlots];
		for (int slot = 0; slot < party.Length; slot++)
		{
			Transform holder = teamSetting.transform.Find("PartySlot_" + slot);
			party[slot] = new PartySlotInfo();
			party[slot].partySlot = holder.GetComponent<UIItem_PartySlot>();
			party[slot].partySlot.slotIndex = slot;
			WireHeroIcon(party[slot].partySlot.TypeIcon, party[slot].partySlot.ClassIcon);
			party[slot].allow = WireArrow(holder);
		}
		SupporterSlotInfo[] supporters = new SupporterSlotInfo[Supporters];
		for (int slot = 0; slot < supporters.Length; slot++)
		{
			Transform holder = teamSetting.transform.Find("SupporterSlot_" + slot);
			supporters[slot] = new SupporterSlotInfo();
			supporters[slot].supporterSlot = holder.GetComponent<UIHero_Icon_Sub>();
			supporters[slot].supporterSlot.slotIndex = (int)Player_Info.ePartySlot.eSupporters_1 + slot;
			WireHeroIcon(supporters[slot].supporterSlot.TypeIcon, supporters[slot].supporterSlot.ClassIcon);
			supporters[slot].allow = WireArrow(holder);
		}
		// Private serialized fields, which the scene's serializer fills.
		type.GetField("m_PartySlotInfoList", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(teamSetting, party);
		type.GetField("m_SupportersSlotInfoList", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(teamSetting, supporters);
		UIDraggablePanel2 heroList = (UIDraggablePanel2)type.GetField("m_DragPanel_HeroList", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(teamSetting);
		ListItem<UIItem_TotalBattleHeroSelect>(heroList.gameObject);
	}

	/// <summary>
	/// The stages of a total battle page (a page's last stage is five times the page count).
	/// </summary>
	const int TotalBattleStages = 5;

	/// <summary>
	/// A type icon's picture.
	/// </summary>
	static void WireTypeIcon(UITypeIcon type)
	{
		type.TypeIcon = type.transform.Find("TypeIcon").GetComponent<UISprite>();
	}

	/// <summary>
	/// The tower's floors: a floor is a prefab of its own (in place of the blank part the screen's
	/// prefab made for it), made in the floors' grid, whose reward icon (and the tower info's) is
	/// drawn from an atlas holding each reward icon the tower reward table names. The prefab is
	/// wired once.
	/// </summary>
	static void WireTowerFloors(UIPanel_TowerFloors floors)
	{
		FieldInfo prefabField = typeof(UIPanel_TowerFloors).GetField("prefabFloor", BindingFlags.Instance | BindingFlags.NonPublic);
		GameObject floor = (GameObject)prefabField.GetValue(floors);
		if (floor.transform.parent == null)
		{
			return;
		}
		Object.DestroyImmediate(floor, true);
		// The floors' grid holds only the floors made in it (the screen looks each floor up there
		// by its name before it makes it).
		FieldInfo gridField = typeof(UIPanel_TowerFloors).GetField("gridFloors", BindingFlags.Instance | BindingFlags.NonPublic);
		UIGrid blankGrid = (UIGrid)gridField.GetValue(floors);
		GameObject grid = new GameObject(blankGrid.name);
		grid.transform.parent = blankGrid.transform.parent;
		Object.DestroyImmediate(blankGrid.gameObject, true);
		gridField.SetValue(floors, grid.AddComponent<UIGrid>());
		floor = (GameObject)Resources.Load("Prefabs/UI/Item/" + typeof(UINode_TowerFloor).Name, typeof(GameObject));
		prefabField.SetValue(floors, floor);
		// Its show is a fade and scale, which ends after the floors are made at its start.
		floors.GetComponent<UIShowHidePanelAlphaScale>();
		UIAtlas atlas = ((GameObject)Resources.Load("Prefabs/UI/Atlas/TowerReward", typeof(GameObject))).GetComponent<UIAtlas>();
		foreach (GameKernel.IRecord record in GameKernel.GameDatabase.FindTable("Table_TowerReward").Values)
		{
			foreach (TowerReward_Group group in ((Record_TowerReward_Info)record).TowerRewardGroup)
			{
				if (atlas.GetSprite(group.RewardIcon) == null)
				{
					UIAtlas.Sprite sprite = new UIAtlas.Sprite();
					sprite.name = group.RewardIcon;
					atlas.spriteList.Add(sprite);
				}
			}
		}
		SpriteField<UINode_TowerFloor>(floor.GetComponent<UINode_TowerFloor>(), "spriteRewardIcon").atlas = atlas;
		// The tower info beside the floors shows the chosen floor's rewards from the same atlas.
		UIPanel_TowerInfo info = ScreenPrefab<UIPanel_TowerInfo>();
		SpriteField<UIPanel_TowerInfo>(info, "spriteRewardIcon").atlas = atlas;
		SpriteField<UIPanel_TowerInfo>(info, "spriteRepeatRewardIcon").atlas = atlas;
	}

	/// <summary>
	/// A screen's private sprite (a serialized field, which the scene's serializer fills).
	/// </summary>
	static UISprite SpriteField<T>(T screen, string field)
	{
		return (UISprite)typeof(T).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(screen);
	}

	/// <summary>
	/// A page of the world map (its prefab, which the map loads as any asset) holding a flag
	/// for each stage of its world (the stage group of its difficulty) within its stage range, named
	/// by the stage; a flag is its own button, whose tap selects its stage. The prefab is wired once.
	/// </summary>
	static void WireWorldPart(Record_WorldPart part)
	{
		GameObject page = (GameObject)Resources.Load(part.PrefabName, typeof(Object));
		Transform flags = page.GetComponent<UINode_WorldMapPart>().GetFlagObject().transform;
		Record_Level_Info world = GameKernel.GameDatabase.FindRecord("Table_Level_Info", (int)part.Difficulty) as Record_Level_Info;
		if (world == null || flags.childCount > 0)
		{
			return;
		}
		foreach (Stage_Info stage in world.StageList)
		{
			if ((int)stage.Index < (int)part.StartMapIndex || (int)stage.Index > (int)part.EndMapIndex)
			{
				continue;
			}
			UIWorldMap2D_Flag flag = flags.Find("Stage_" + stage.Index).GetComponent<UIWorldMap2D_Flag>();
			// A private serialized field, which the scene's serializer fills.
			typeof(UIWorldMap2D_Flag).GetField("index", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(flag, (int)stage.Index);
			Object.DestroyImmediate(flag.button_Flag, true);
			flag.button_Flag = flag.gameObject;
			UIButtonMessage button = flag.gameObject.AddComponent<UIButtonMessage>();
			button.target = flag.gameObject;
			button.functionName = "OnButtonClick";
		}
	}
}
