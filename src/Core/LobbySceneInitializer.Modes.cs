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
		WireAttributeDungeon(ScreenPrefab<UIPanel_AttributeDungeon>());
		WireAutoBattleStart(ScreenPrefab<UIPanel_BuffShopNFriends>());
		WireStageInfoStart(ScreenPrefab<UIPanel_StageInfo>());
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
		WireUnderDungeon();
		WireTimeAttackRanking(ScreenPrefab<UIPanel_TimeAttackRanking>());
	}

	// A page of the siege's castle map: its castles, ten to a page, numbered on from the page before.
	const int PageCastles = 10;
	const string CastleMapPrefab = "WorldMap/WorldPart2DPart._Prefabs/WorldMap2D/WorldMapParts/Guild_Castle_Map_";

	/// <summary>
	/// The guild's siege and under dungeon: each page of the castle map (its prefab, from the world
	/// map's bundle) holding its castles, each its own button whose tap chooses it, named by its
	/// number; the siege screen's tabs (stages, ranking, the siege's notices, members), one choice,
	/// each sending its tab's choice, and its stage list, made from its stage item. The prefabs are
	/// wired once.
	/// </summary>
	static void WireUnderDungeon()
	{
		for (int page = 1; page <= CastlePages; page++)
		{
			GameObject map = (GameObject)Resources.Load((CastleMapPrefab + page).Replace('.', '/'), typeof(GameObject));
			UINode_CastleMapPart part = map.GetComponent<UINode_CastleMapPart>();
			System.Collections.Generic.List<UIItem_GuildCastle> castles = PrivateField<System.Collections.Generic.List<UIItem_GuildCastle>>(part, "m_CastleList");
			for (int castle = castles.Count; castle < PageCastles; castle++)
			{
				UIItem_GuildCastle item = map.transform.Find("Castle_" + ((page - 1) * PageCastles + castle + 1)).GetComponent<UIItem_GuildCastle>();
				item.m_Page = page;
				item.m_Index = (page - 1) * PageCastles + castle + 1;
				castles.Add(item);
			}
			ResourceManager.instance.RegisterStaticPrefab(CastleMapPrefab + page, map);
		}
		UIPanel_Guild_SiegeBattle siege = ScreenPrefab<UIPanel_Guild_SiegeBattle>();
		UICheckbox[] tabs = { siege.Radio_StageList, siege.Radio_GuildRankingList, siege.Radio_Notice, siege.Radio_UserCondition };
		string[] choices = { "OnClick_Radio_StageList", "OnClick_Radio_RankingList", "OnClick_Radio_BattleCondition", "OnClick_Radio_UserCondition" };
		for (int tab = 0; tab < tabs.Length; tab++)
		{
			tabs[tab].eventReceiver = siege.gameObject;
			tabs[tab].functionName = choices[tab];
			tabs[tab].startsChecked = false;
			tabs[tab].radioButtonRoot = siege.transform;
		}
		ListItem<UIItem_SiegeBattle_Stage>(siege.StageListDragPanel);
	}

	/// <summary>
	/// The attribute dungeon's screen: a hero icon for each shown party slot (leader, two members)
	/// and for each supporter's slot, each with its type icon and class stars.
	/// </summary>
	static void WireAttributeDungeon(UIPanel_AttributeDungeon dungeon)
	{
		WireList(dungeon.m_PartySlotInfoList, dungeon.transform, "PartySlot_", ShownPartySlots);
		foreach (UIHero_Icon hero in dungeon.m_PartySlotInfoList)
		{
			WireHeroIcon(hero.TypeIcon, hero.ClassIcon);
		}
		WireList(dungeon.m_SupportersInfoList, dungeon.transform, "SupporterSlot_", Supporters);
		foreach (UIHero_Icon_Sub hero in dungeon.m_SupportersInfoList)
		{
			WireHeroIcon(hero.TypeIcon, hero.ClassIcon);
		}
	}

	/// <summary>
	/// The start screen of a dungeon with an auto battle (the attribute and event dungeons) shows the
	/// auto battle's part in place of its start button: the part holds a start button of its own,
	/// which starts the stage. The prefab is wired once.
	/// </summary>
	static void WireAutoBattleStart(UIPanel_BuffShopNFriends buffShop)
	{
		GameObject start = buffShop.Auto_ButtonStart;
		if (start.GetComponents<UIButtonMessage>().Length > 0)
		{
			return;
		}
		start.transform.parent = buffShop.autoBattle.transform;
		UIButtonMessage message = start.AddComponent<UIButtonMessage>();
		message.target = buffShop.gameObject;
		message.functionName = "OnClick_Button_Start";
	}

	/// <summary>
	/// The stage info holds its start button in its right part, where the lobby tutorial's pointer
	/// (Table_EventHandler's Right.Button_Start) looks it up.
	/// </summary>
	static void WireStageInfoStart(UIPanel_StageInfo info)
	{
		info.Button_Start.transform.parent = info.transform.Find("Right");
	}

	/// <summary>
	/// The time attack's ranking: its tabs (all users, checked at its show, friends, the week's
	/// rewards), one choice, each showing its list (the list's panel, grid and items, all users' with
	/// the user's own rank, the rewards' with their claim).
	/// </summary>
	static void WireTimeAttackRanking(UIPanel_TimeAttackRanking ranking)
	{
		string[] tabs = { "OnRadio_TotalRanking", "OnRadio_FriendList", "OnRadio_RewardList" };
		for (int tab = 0; tab < tabs.Length; tab++)
		{
			UICheckbox box = ranking.transform.Find(tabs[tab]).GetComponent<UICheckbox>();
			box.radioButtonRoot = ranking.transform;
			box.startsChecked = tab == 0;
		}
		Component[] totalList = { ranking.m_Panel_TotalRanking, ranking.m_DragPanel_TotalRanking, ranking.m_Grid_TotalRanking, ranking.MyRanking };
		Component[] friendList = { ranking.m_Panel_FriendRanking, ranking.m_DragPanel_FriendRanking, ranking.m_Grid_FriendRanking };
		Component[] rewardList = { ranking.m_Panel_RewardList, ranking.m_DragPanel_RewardList, ranking.m_Grid_RewardList, ranking.Button_GetReward };
		foreach (Component part in totalList) part.transform.parent = ranking.m_TotalRankingList.transform;
		foreach (Component part in friendList) part.transform.parent = ranking.m_FriendRankingList.transform;
		foreach (Component part in rewardList) part.transform.parent = ranking.m_RewardList.transform;
		GridItem<UIItem_TotalRanking>(ranking.m_DragPanel_TotalRanking.gameObject, ranking.m_Grid_TotalRanking.gameObject);
		GridItem<UIItem_TotalRanking>(ranking.m_DragPanel_FriendRanking.gameObject, ranking.m_Grid_FriendRanking.gameObject);
		GridItem<UIItem_TotalRanking_Reward>(ranking.m_DragPanel_RewardList.gameObject, ranking.m_Grid_RewardList.gameObject);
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
		UIItem_TotalBattleHeroSelect item = ListItem<UIItem_TotalBattleHeroSelect>(heroList.gameObject);
		UIHero_Icon_Sub icon = (UIHero_Icon_Sub)typeof(UIItem_TotalBattleHeroSelect).GetField("m_heroIcon", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(item);
		WireHeroIcon(icon.TypeIcon, icon.ClassIcon);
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
