using System.Reflection;
using UnityEngine;

/// <summary>
/// Brings up the level scene's objects: the battle screen (its notices, the skill slots and the
/// party's hero buttons), the scene state holding it with the main and GUI cameras and the comment
/// manager, and the stage's level (its start point, level object root and level designs). The
/// stage's own scene comes from the stage bundle, which the scene state loads additively; the
/// level waits for that load (SceneState_Level.isDone) before it starts. The screens the scene
/// opens by their prefabs (the loading screen, the won round's reward and clear result) are wired
/// as those prefabs hold their parts. The level's bundles hold the units (the player's, the
/// arena's, the real-time play's and each hero's, with their figures) and the mana a kill drops;
/// the stage's design holds a spawner of each monster its appear table lists (a wave level a
/// design a wave); the scene holds the battle tutorial's own party.
/// </summary>
[SceneInitializer(LevelSceneInitializer.SceneName)]
public class LevelSceneInitializer : RootScript.ISceneInitializer
{
	public const string SceneName = "Level";

	const int SkillSlots = 4;
	const int HeroButtons = 4;
	const int GuildHeroButtons = 2;
	const int RewardCards = 3;
	const int ClearResultHeroes = Player_Info.PartySlotInfo.PARTY_SLOT_COUNT;
	// A loading hero's grade stars, as many as a hero's class can reach (Record_Loading_Info.HeroGrade's most).
	const int LoadingHeroStars = 6;
	// A raid's users, each a row of its clear result with the clear's two rewards and the rank's.
	const int RaidUsers = 4;
	const int RaidRewardCards = 3;
	// The camera presets the levels name (GameOption.cameraMode, GameOptionData.View.CameraMode, ...).
	const int CameraPresetViews = 4;

	// The battle tutorial's own party, heroes of the shipped hero table: the knight leading, the priest.
	static readonly int[] TutorialHeroes = { 1001, 1002 };
	// The wave level's tables of waves, by difficulty.
	static readonly string[] WaveTables = { "Table_InfiniteWave_Info_Normal", "Table_InfiniteWave_Info_Hard", "Table_InfiniteWave_Info_VeryHard", "Table_InfiniteWave_Info_FinalityHard" };
	// The mana a kill drops, as the drop names it (the effect bundle's prefab).
	const string ManaPrefab = "Fx._Prefabs/Fx/Projectile/Mana_Trace01";
	// The other users of a raid room of four.
	const int RaidFriends = 3;
	// A figure's clip of an action that names no exit time.
	const float FigureClipLength = 0.5f;
	// The clips the units' states play once to their end (the cheer, the special idle), as long.
	static readonly string[] StateClips = { "CHEER001", "IDLE003" };
	// An appear entry that is a stage's reward, not a monster (UIPanel_StageInfo.SlotType.reward).
	const int AppearReward = 2;

	public void InitializeScene()
	{
		WireUnits();
		// The mana a kill drops, from the level's effect bundle.
		GameObject mana = (GameObject)Resources.Load(ManaPrefab.Replace('.', '/'), typeof(GameObject));
		mana.GetComponent<MpSoul>();
		ResourceManager.instance.RegisterStaticPrefab(ManaPrefab, mana);
		WireLoadingHero(PanelPrefab<UIPanel_Loading>().m_loadingHero);
		WireRewardPanel(PanelPrefab<UIPanel_Level_Reward>());
		WireClearResultPanel(PanelPrefab<UIPanel_Level_ClearResult>());
		WireWinPanel(PanelPrefab<UIPanel_Level_Win>());
		WireRaidClearResultPanel(PanelPrefab<UIPanel_RaidClearResult>());
		WireWaveResultPanel(PanelPrefab<UIPanel_Level_WaveClear>().Panel_Buttons, PanelPrefab<UIPanel_Level_WaveClear>());
		WireWaveResultPanel(PanelPrefab<UIPanel_Level_WaveFail>().Panel_Buttons, PanelPrefab<UIPanel_Level_WaveFail>());
		// The total battle's clear screen holds its exit the same way.
		WireWaveResultPanel(PanelPrefab<UIPanel_Level_TotalBattle_Clear>().Panel_Buttons, PanelPrefab<UIPanel_Level_TotalBattle_Clear>());
		// The head-up display of a real-time play's avatars is the net kind.
		((GameObject)Resources.Load("Prefabs/UI/UI_NetAvatarHUD", typeof(GameObject))).GetComponent<UI_NetAvatarHUD>();
		UIPanel_Level_Main mainPanel = (UIPanel_Level_Main)PatchSceneInitializer.ScenePrefab(SceneName, typeof(UIPanel_Level_Main));
		WireSkillSlots(mainPanel.skillPanel);
		WireHeroButtons(mainPanel.playerPanel);
		WireCheckBoxes(mainPanel.battlePanel);
		WireRaidFriendDeck(mainPanel.heroRaidFriendPanel);
		mainPanel = (UIPanel_Level_Main)PatchSceneInitializer.MakeSceneObject(SceneName, typeof(UIPanel_Level_Main));

		SceneState_Level state = (SceneState_Level)PatchSceneInitializer.ScenePrefab(SceneName, typeof(SceneState_Level));
		// The camera controller sits on the main camera, which the level's code takes as Camera.main.
		state.mainCameraController.tag = "MainCamera";
		state.mainCameraController.GetComponent<Camera>();
		// The HUD root is the 2D toolkit camera drawing the HUD layer, which the cut scenes hide.
		state.uiHudRoot.GetComponent<tk2dCamera>().GetComponent<Camera>();
		// The cameras' preset views, which the levels take by number; the prefab is wired once.
		for (int view = state.mainCameraController.presetViewList.Count; view < CameraPresetViews; view++)
		{
			state.mainCameraController.presetViewList.Add(new CameraController.View());
			state.subCameraController.presetViewList.Add(new CameraController.View());
		}
		// The state holds the scene's battle screen, not a copy of its own.
		DropBlank(state.mainPanel, state);
		state.mainPanel = mainPanel;
		if (state.tutorialHeroList.Count == 0)
		{
			foreach (int hero in TutorialHeroes)
			{
				state.tutorialHeroList.Add(new Builder_Play_Hero_Info { heroInfoRecordIndex = hero });
			}
		}
		PatchSceneInitializer.MakeSceneObject(SceneName, typeof(SceneState_Level));

		Stage_Info stageInfo = StartLevel_Info.recordStageInfo;
		string[] names = stageInfo.PrefabName.Split('.');
		string stageScene = names[names.Length - 1];
		System.Type levelType = LevelType(stageInfo);
		Level level = (Level)PatchSceneInitializer.ScenePrefab(stageScene, levelType);
		WireLevel(level, stageInfo);
		if (level is Level_InfiniteWave)
		{
			WireWaves(level);
		}
		PatchSceneInitializer.MakeSceneObject(stageScene, levelType);
	}

	/// <summary>
	/// The level a stage's scene holds: the battle tutorial's stage, a mode's stage (as the screen
	/// that started it marked the mode; the siege's under dungeon is the siege mode opened on its
	/// dungeon), a net raid's stage (100000 plus the raid's index), else a
	/// world map stage.
	/// </summary>
	static System.Type LevelType(Stage_Info stageInfo)
	{
		if ((int)stageInfo.Index == 100000) return typeof(Level_Tutorial);
		if (StartLevel_Info.arenaNetMode) return typeof(Level_ArenaNet);
		if (StartLevel_Info.arenaMode) return typeof(Level_Arena);
		if (StartLevel_Info.monsterArenaMode) return typeof(Level_MonsterArena);
		if (StartLevel_Info.friendMatchMode) return typeof(Level_FriendMatch);
		if (StartLevel_Info.guildBattleMode) return typeof(Level_GuildBattle);
		if (StartLevel_Info.guildSiegeBattleMode && StartLevel_Info.guildUnderDungeonOpen) return typeof(Level_UnderDungeon);
		if (StartLevel_Info.guildSiegeBattleMode) return typeof(Level_SiegeBattle);
		if (StartLevel_Info.totalBattleMode) return typeof(Level_TotalBattle);
		if (StartLevel_Info.towerMode) return typeof(Level_Tower);
		if (StartLevel_Info.waveMode) return typeof(Level_InfiniteWave);
		if (StartLevel_Info.attributeDungeonMode) return typeof(Level_AttributeDungeon);
		if (StartLevel_Info.eventDungeonMode) return typeof(Level_EventMission);
		if (StartLevel_Info.guildGiantBossMode) return typeof(Level_GiantBoss);
		if (StartLevel_Info.pigMode) return typeof(Level_DailyMission);
		if ((int)stageInfo.Index > 100000) return typeof(Level_NetworkPlay_Raid);
		return typeof(Level_Annihilation);
	}

	static void WireSkillSlots(UIPanel_Level_Skill skillPanel)
	{
		for (int slot = 0; slot < SkillSlots; slot++)
		{
			UIButton_Level_Skill button = skillPanel.transform.Find("SkillSlot_" + slot).GetComponent<UIButton_Level_Skill>();
			DropBlank(button.skillPanel, button);
			button.skillPanel = skillPanel;
			skillPanel.skillSlotButtons[slot] = button;
		}
	}

	static void WireHeroButtons(UIPanel_Level_Player playerPanel)
	{
		playerPanel.heroButtons = new UIButton_Level_Hero[HeroButtons];
		for (int slot = 0; slot < HeroButtons; slot++)
		{
			UIButton_Level_Hero button = playerPanel.transform.Find("HeroButton_" + slot).GetComponent<UIButton_Level_Hero>();
			DropBlank(button.playerPanel, button);
			button.playerPanel = playerPanel;
			playerPanel.heroButtons[slot] = button;
		}
		playerPanel.GuildheroButtons = new UIButton_Level_GuildHero[GuildHeroButtons];
		for (int slot = 0; slot < GuildHeroButtons; slot++)
		{
			UIButton_Level_GuildHero button = playerPanel.transform.Find("GuildHeroButton_" + slot).GetComponent<UIButton_Level_GuildHero>();
			DropBlank(button.playerPanel, button);
			button.playerPanel = playerPanel;
			playerPanel.GuildheroButtons[slot] = button;
		}
		DropBlank(playerPanel.friendButton.playerPanel, playerPanel.friendButton);
		playerPanel.friendButton.playerPanel = playerPanel;
		// The comment and skill notices of the status and the buttons, each with its label.
		foreach (UINoticeText notice in playerPanel.GetComponentsInChildren<UINoticeText>(true))
		{
			if (notice.label == null)
			{
				notice.label = notice.transform.Find("Label").GetComponent<UILabel>();
			}
		}
		UIProgressDefault mpBar = playerPanel.playHeroStatus.mpProgressBar;
		mpBar.foreground = mpBar.transform.Find("Foreground");
	}

	/// <summary>
	/// The auto battle button's check boxes, each showing its state with four sprites (private
	/// serialized fields, which the scene's serializer fills).
	/// </summary>
	static void WireCheckBoxes(UIPanel_Level_Battle battlePanel)
	{
		string[] sprites = { "checkMarkImage", "uncheckMarkImage", "checkImage", "uncheckImage" };
		foreach (MonoBehaviour box in battlePanel.GetComponentsInChildren<UICheckBox_Level_AutoTag>(true))
		{
			WireSprites(box, sprites);
		}
		foreach (MonoBehaviour box in battlePanel.GetComponentsInChildren<UICheckBox_Level_AutoSupportersSpawn>(true))
		{
			WireSprites(box, sprites);
		}
	}

	static void WireSprites(MonoBehaviour box, string[] sprites)
	{
		foreach (string sprite in sprites)
		{
			box.GetType().GetField(sprite, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(box, box.transform.Find(sprite).GetComponent<UISprite>());
		}
	}

	/// <summary>
	/// The screen prefab PanelRoot.Show opens (its UIPanelPrefab path), wired before it is first shown.
	/// </summary>
	static T PanelPrefab<T>() where T : MonoBehaviour
	{
		UIPanelPrefabAttribute prefabInfo = (UIPanelPrefabAttribute)System.Attribute.GetCustomAttribute(typeof(T), typeof(UIPanelPrefabAttribute));
		return ((GameObject)Resources.Load(prefabInfo.resPath, typeof(GameObject))).GetComponent<T>();
	}

	/// <summary>
	/// The loading screen's hero view (the level's loading panel shows it under its own) with its
	/// grade stars. The prefab is wired once.
	/// </summary>
	static void WireLoadingHero(UILoading_Hero loadingHero)
	{
		if (loadingHero.starTextureList.Count > 0)
		{
			return;
		}
		for (int star = 0; star < LoadingHeroStars; star++)
		{
			loadingHero.starTextureList.Add(loadingHero.transform.Find("Star_" + star).GetComponent<UITexture>());
		}
	}

	/// <summary>
	/// The won round's reward screen: its cards, face down until one is drawn, and its buttons (the
	/// exit and the redraw, then OK after a redraw), hidden until a card is open. The prefab is wired
	/// once.
	/// </summary>
	static void WireRewardPanel(UIPanel_Level_Reward panel)
	{
		if (panel.m_RewardCardList.Count > 0)
		{
			return;
		}
		for (int card = 0; card < RewardCards; card++)
		{
			UIRewardCardItem item = panel.transform.Find("Card_" + card).GetComponent<UIRewardCardItem>();
			item.Index = card;
			panel.m_RewardCardList.Add(item);
		}
		WireButton(panel.buttons.transform.Find("Button_Exit").gameObject, panel, "OnClick_OK");
		WireButton(panel.buttons.transform.Find("Button_ReDice").gameObject, panel, "OnClick_ReDice");
		WireButton(panel.Button_OK, panel, "OnClick_OK");
		foreach (GameObject shownLater in new[] { panel.buttons, panel.Button_OK, panel.celebrate, panel.label_Title.gameObject })
		{
			shownLater.SetActive(false);
		}
	}

	/// <summary>
	/// The clear result screen shown after the reward: its reward cards, the party's heroes and the
	/// buttons leaving the level (to the lobby, the next stage, again, or again at once). The prefab
	/// is wired once.
	/// </summary>
	static void WireClearResultPanel(UIPanel_Level_ClearResult panel)
	{
		if (panel.m_RewardCardResultList.Count > 0)
		{
			return;
		}
		for (int card = 0; card < RewardCards; card++)
		{
			panel.m_RewardCardResultList.Add(panel.transform.Find("ResultCard_" + card).GetComponent<UIRewardCardItem_Result>());
		}
		for (int hero = 0; hero < ClearResultHeroes; hero++)
		{
			panel.m_ClearResultHeroList.Add(panel.transform.Find("Hero_" + hero).GetComponent<UIClearResult_Hero>());
		}
		WireButton(panel.buttons.transform.Find("Button_Exit").gameObject, panel, "OnClick_Button_Exit");
		string[] buttons = { "buttonNextMission", "buttonRetry", "buttonDirectStart" };
		string[] functions = { "OnClick_Button_Next", "OnClick_Button_ReStart", "OnClick_Button_DirectStart" };
		for (int button = 0; button < buttons.Length; button++)
		{
			GameObject go = (GameObject)typeof(UIPanel_Level_ClearResult).GetField(buttons[button], BindingFlags.Instance | BindingFlags.NonPublic).GetValue(panel);
			WireButton(go, panel, functions[button]);
		}
	}

	/// <summary>
	/// The won duel's screen (the arenas, the friend match, the guild battle): its exit, restart
	/// and visit buttons. The prefab is wired once.
	/// </summary>
	static void WireWinPanel(UIPanel_Level_Win panel)
	{
		if (panel.Button_Exit.GetComponents<UIButtonMessage>().Length > 0)
		{
			return;
		}
		WireButton(panel.Button_Exit, panel, "OnClick_Button_Exit");
		WireButton(panel.Button_Restart, panel, "OnClick_Button_Restart");
		WireButton(panel.Button_Visit, panel, "OnClick_Button_Visit");
	}

	/// <summary>
	/// The won raid's result screen: a row of each user with its reward cards, and the buttons
	/// leaving the level (to the lobby, or again alone or with the same party). The prefab is wired
	/// once.
	/// </summary>
	/// <summary>
	/// The raid's hero button of each of the room's other users (a room holds four, as the wait
	/// room's party slots), each pointing at the deck it is shown in.
	/// </summary>
	static void WireRaidFriendDeck(UIPanel_Level_Raid_FriendHeroDeck deck)
	{
		deck.deckHeroButtonPool = new UIButton_Level_Raid_FriendHeroDeck[RaidFriends];
		for (int friend = 0; friend < RaidFriends; friend++)
		{
			UIButton_Level_Raid_FriendHeroDeck button = deck.transform.Find("DeckHeroButton_" + friend).GetComponent<UIButton_Level_Raid_FriendHeroDeck>();
			DropBlank(button.heroDeckPanel, button);
			button.heroDeckPanel = deck;
			deck.deckHeroButtonPool[friend] = button;
		}
	}

	static void WireRaidClearResultPanel(UIPanel_RaidClearResult panel)
	{
		if (panel.m_Item_RaidResultInfo.Length > 0)
		{
			return;
		}
		panel.m_Item_RaidResultInfo = new UIItem_RaidResultInfo[RaidUsers];
		for (int row = 0; row < RaidUsers; row++)
		{
			UIItem_RaidResultInfo item = panel.transform.Find("ResultInfo_" + row).GetComponent<UIItem_RaidResultInfo>();
			item.Item_Reward = new UIItem_RaidRewardItem[RaidRewardCards];
			for (int card = 0; card < RaidRewardCards; card++)
			{
				item.Item_Reward[card] = item.transform.Find("Reward_" + card).GetComponent<UIItem_RaidRewardItem>();
			}
			panel.m_Item_RaidResultInfo[row] = item;
		}
		string[] functions = { "OnClick_Button_Exit", "OnClick_Button_ReTry", "OnClick_Button_ReTry_WithFriend", "OnClick_Button_ReTry_WithFriend_NoMaster" };
		foreach (string function in functions)
		{
			WireButton(panel.transform.Find(function.Replace("OnClick_", "")).gameObject, panel, function);
		}
	}

	/// <summary>
	/// The wave level's clear or fail screen: its exit, leaving the level, among the buttons hidden
	/// until the result has come up. The prefab is wired once.
	/// </summary>
	static void WireWaveResultPanel(UIPanel buttons, MonoBehaviour panel)
	{
		GameObject exit = buttons.transform.Find("Button_Exit").gameObject;
		if (exit.GetComponents<UIButtonMessage>().Length == 0)
		{
			WireButton(exit, panel, "OnClick_Button_Exit");
			buttons.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// A button sending its tap to the screen's handler.
	/// </summary>
	static void WireButton(GameObject button, MonoBehaviour panel, string functionName)
	{
		UIButtonMessage message = button.AddComponent<UIButtonMessage>();
		message.target = panel.gameObject;
		message.functionName = functionName;
	}

	/// <summary>
	/// A blank part the prefab made for a reference that the scene points elsewhere.
	/// </summary>
	static void DropBlank(Component blank, Component holder)
	{
		if (blank != null && blank.transform.parent == holder.transform)
		{
			Object.DestroyImmediate(blank.gameObject, true);
		}
	}

	/// <summary>
	/// The level's designs stand under its level design manager, each named as its stage names it,
	/// with a spawner for each monster the stage's appear table lists.
	/// </summary>
	static void WireLevel(Level level, Stage_Info stageInfo)
	{
		Transform designs = level.transform.Find("LevelDesignManager");
		designs.GetComponent<LevelDesignManager>();
		Transform design = designs.Find(stageInfo.LevelDesignName);
		design.GetComponent<LevelDesign>();
		StageAppearInfo appearInfo = GameKernel.GameDatabase.FindRecord("Table_Stage_Appear_Info", stageInfo.StageAppearInfoIndex) as StageAppearInfo;
		if (appearInfo == null)
		{
			return;
		}
		int spawner = 0;
		foreach (AppearInfo appear in appearInfo.AppearList)
		{
			if ((int)appear.AppearType != AppearReward)
			{
				design.Find("Spawner_" + spawner++).GetComponent<LevelObject_AvatarSpawner>().heroIndex = (int)appear.Index;
			}
		}
	}

	/// <summary>
	/// The wave level's designs, one a wave (Design_1, Design_2, ...) for each wave the wave tables
	/// list, with a spawner of each hero the wave loads.
	/// </summary>
	static void WireWaves(Level level)
	{
		Transform designs = level.transform.Find("LevelDesignManager");
		foreach (string table in WaveTables)
		{
			foreach (GameKernel.IRecord record in GameKernel.GameDatabase.FindTable(table).Values)
			{
				Record_InfiniteWave_info wave = (Record_InfiniteWave_info)record;
				Transform design = designs.Find("Design_" + wave.Index);
				design.GetComponent<LevelDesign>();
				if (design.GetComponentsInChildren<LevelObject_AvatarSpawner>(true).Length > 0 || wave.loadHeros == null)
				{
					continue;
				}
				for (int spawner = 0; spawner < wave.loadHeros.Length; spawner++)
				{
					design.Find("Spawner_" + spawner).GetComponent<LevelObject_AvatarSpawner>().heroIndex = wave.loadHeros[spawner].Index;
				}
			}
		}
	}

	/// <summary>
	/// The units the level's bundles hold, each its avatar with the states it asks for by name (the
	/// raid's its own _Raid ones; a local unit's move walking by its seeker) and its figure's place (a child the hero's figure
	/// replaces): the player's, the arena's, the real-time play's (the user's, the other side's and
	/// the raid's) and each hero's own unit of the hero table. The prefabs are wired once.
	/// </summary>
	public static void WireUnits()
	{
		WireUnit("Prefabs/Avatar/Units/Player", typeof(Avatar_Unit));
		WireUnit("Prefabs/Avatar/Units/ArenaUnit", typeof(Avatar_Unit));
		WireUnit("Prefabs/Avatar/Units/NetPlayer", typeof(Avatar_NetPlayer));
		WireUnit("Prefabs/Avatar/Units/NetUnit", typeof(Avatar_NetUnit));
		WireUnit("Prefabs/Avatar/Units/NetUnitRaid", typeof(Avatar_NetRaid));
		foreach (GameKernel.IRecord record in GameKernel.GameDatabase.FindTable("Table_Hero_Info").Values)
		{
			WireUnit(((Record_Hero_Info)record).BasePrefabName, typeof(Avatar_Unit));
			WireFigure((Record_Hero_Info)record);
		}
	}

	/// <summary>
	/// A hero's figure with a clip for each animation its skills' actions play, as long as the
	/// action runs (its exit time), whose event half way hands the figure the action's hit
	/// ("activate"), and the clips its unit's states play to their end. The prefab is wired once.
	/// </summary>
	static void WireFigure(Record_Hero_Info hero)
	{
		if (string.IsNullOrEmpty(hero.FigurePrefabName))
		{
			return;
		}
		// The figure as the level's loads take it: as a game object, and as any asset (the
		// supporters' static prefabs).
		WireFigure(hero, (GameObject)Resources.Load(hero.FigurePrefabName, typeof(GameObject)));
		WireFigure(hero, (GameObject)Resources.Load(hero.FigurePrefabName, typeof(Object)));
	}

	static void WireFigure(Record_Hero_Info hero, GameObject prefab)
	{
		if (prefab.GetComponents<Figure>().Length > 0)
		{
			return;
		}
		prefab.GetComponent<Figure>();
		Animation animation = prefab.GetComponent<Animation>();
		System.Collections.Generic.List<Hero_Skill_Info> skills = new System.Collections.Generic.List<Hero_Skill_Info>(hero.ComboAttackList ?? new Hero_Skill_Info[0]);
		skills.AddRange(hero.HeroSkillList ?? new Hero_Skill_Info[0]);
		skills.Add(hero.HeroLeaderSkill);
		skills.Add(hero.HeroTagSkill);
		foreach (Hero_Skill_Info skill in skills)
		{
			if (skill == null || skill.recordSkillInfo == null)
			{
				continue;
			}
			foreach (Action_Info action in skill.recordSkillInfo.ActionList)
			{
				if (string.IsNullOrEmpty(action.AnimationName))
				{
					continue;
				}
				AnimationClip clip = new AnimationClip();
				clip.name = action.AnimationName;
				clip.length = (float)action.ExitTime > 0f ? (float)action.ExitTime : FigureClipLength;
				AnimationEvent hit = new AnimationEvent();
				hit.time = clip.length / 2f;
				hit.functionName = "OnFigureEvent_Animation";
				hit.stringParameter = "activate";
				clip.AddEvent(hit);
				animation.AddClip(clip, action.AnimationName);
			}
		}
		foreach (string name in StateClips)
		{
			AnimationClip clip = new AnimationClip();
			clip.length = FigureClipLength;
			animation.AddClip(clip, name);
		}
	}

	static void WireUnit(string prefabName, System.Type avatar)
	{
		GameObject prefab = (GameObject)Resources.Load(prefabName, typeof(GameObject));
		if (prefab.GetComponent(avatar).GetComponents<AvatarState>().Length > 0)
		{
			return;
		}
		if (avatar == typeof(Avatar_NetRaid))
		{
			// The raid's units act through their own states, which send this client's units'
			// actions to the room and play the other clients' units' as their copies.
			foreach (System.Type state in new System.Type[] { typeof(AvatarState_NetUnit_Idle_Raid), typeof(AvatarState_NetUnit_ComboAttack_Raid),
				typeof(AvatarState_NetUnit_Skill_Raid), typeof(AvatarState_NetUnit_MoveToPosition_Raid), typeof(AvatarState_NetUnit_Damage_Raid),
				typeof(AvatarState_NetUnit_DamageLow_Raid), typeof(AvatarState_NetUnit_DamageHigh_Raid), typeof(AvatarState_NetUnit_DamageDead_Raid),
				typeof(AvatarState_NetUnit_Knockback_Raid), typeof(AvatarState_NetUnit_Stun_Raid), typeof(AvatarState_NetUnit_NoCancel_Raid),
				typeof(AvatarState_NetUnit_SpecialIdle_Raid), typeof(AvatarState_NetUnit_Cheer_Raid), typeof(AvatarState_NetUnit_Animation_Raid) })
			{
				prefab.AddComponent(state);
			}
			prefab.transform.Find("Figure").GetComponent<Figure>();
			return;
		}
		if (avatar == typeof(Avatar_NetPlayer) || avatar == typeof(Avatar_NetUnit))
		{
			// The arena's net units: their own skill, no-cancel, special idle and move states, a
			// unit's for the other states their avatar asks for.
			prefab.AddComponent<AvatarState_Unit_Idle>();
			prefab.AddComponent<AvatarState_Unit_ComboAttack>();
			prefab.AddComponent<AvatarState_NetUnit_Skill>();
			prefab.AddComponent<AvatarState_NetUnit_NoCancel>();
			prefab.AddComponent<AvatarState_NetUnit_SpecialIdle>();
			prefab.AddComponent<AvatarState_NetUnit_MoveToPosition>();
			prefab.AddComponent<AvatarState_Unit_Stun>();
			prefab.AddComponent<AvatarState_Unit_Damage>();
			prefab.AddComponent<AvatarState_Unit_DamageLow>();
			prefab.AddComponent<AvatarState_Unit_DamageHigh>();
			prefab.AddComponent<AvatarState_Unit_Knockback>();
			prefab.AddComponent<AvatarState_Unit_Cheer>();
			prefab.AddComponent<AvatarState_Unit_Animation>();
			prefab.transform.Find("Figure").GetComponent<Figure>();
			return;
		}
		prefab.AddComponent<AvatarState_Unit_Idle>();
		prefab.AddComponent<AvatarState_Unit_Skill>();
		prefab.AddComponent<AvatarState_Unit_ComboAttack>();
		if (avatar == typeof(Avatar_Unit))
		{
			// A unit told to move walks there (the net units move by their own components).
			prefab.AddComponent<AvatarState_NetUnit_MoveToPosition>();
			prefab.AddComponent<Seeker>();
			// The states its avatar asks for by name: a stun, the hits' reactions, a won level's
			// cheer, the special idle, a named animation and the deaths.
			prefab.AddComponent<AvatarState_Unit_Stun>();
			prefab.AddComponent<AvatarState_Unit_Damage>();
			prefab.AddComponent<AvatarState_Unit_DamageLow>();
			prefab.AddComponent<AvatarState_Unit_DamageHigh>();
			prefab.AddComponent<AvatarState_Unit_Knockback>();
			prefab.AddComponent<AvatarState_Unit_NoCancel>();
			prefab.AddComponent<AvatarState_Unit_Cheer>();
			prefab.AddComponent<AvatarState_Unit_SpecialIdle>();
			prefab.AddComponent<AvatarState_Unit_Animation>();
			prefab.AddComponent<AvatarState_Unit_Dead>();
			prefab.AddComponent<AvatarState_Unit_DemageDead>();
		}
		prefab.transform.Find("Figure").GetComponent<Figure>();
	}
}
