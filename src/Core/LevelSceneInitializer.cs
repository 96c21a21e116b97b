using System.Reflection;
using UnityEngine;

/// <summary>
/// Brings up the level scene's objects: the battle screen (its notices, the skill slots and the
/// party's hero buttons), the scene state holding it with the main and GUI cameras and the comment
/// manager, and the stage's level (its start point, level object root and level designs). The
/// stage's own scene comes from the stage bundle, which the scene state loads additively; the
/// level waits for that load (SceneState_Level.isDone) before it starts.
/// </summary>
[SceneInitializer(LevelSceneInitializer.SceneName)]
public class LevelSceneInitializer : RootScript.ISceneInitializer
{
	public const string SceneName = "Level";

	const int SkillSlots = 4;
	const int HeroButtons = 4;
	const int GuildHeroButtons = 2;

	public void InitializeScene()
	{
		UIPanel_Level_Main mainPanel = (UIPanel_Level_Main)PatchSceneInitializer.ScenePrefab(SceneName, typeof(UIPanel_Level_Main));
		WireSkillSlots(mainPanel.skillPanel);
		WireHeroButtons(mainPanel.playerPanel);
		WireCheckBoxes(mainPanel.battlePanel);
		mainPanel = (UIPanel_Level_Main)PatchSceneInitializer.MakeSceneObject(SceneName, typeof(UIPanel_Level_Main));

		SceneState_Level state = (SceneState_Level)PatchSceneInitializer.ScenePrefab(SceneName, typeof(SceneState_Level));
		// The camera controller sits on the main camera, which the level's code takes as Camera.main.
		state.mainCameraController.tag = "MainCamera";
		state.mainCameraController.GetComponent<Camera>();
		// The state holds the scene's battle screen, not a copy of its own.
		DropBlank(state.mainPanel, state);
		state.mainPanel = mainPanel;
		PatchSceneInitializer.MakeSceneObject(SceneName, typeof(SceneState_Level));

		Stage_Info stageInfo = StartLevel_Info.recordStageInfo;
		string[] names = stageInfo.PrefabName.Split('.');
		string stageScene = names[names.Length - 1];
		System.Type levelType = LevelType(stageInfo);
		Level level = (Level)PatchSceneInitializer.ScenePrefab(stageScene, levelType);
		WireLevel(level, stageInfo.LevelDesignName);
		PatchSceneInitializer.MakeSceneObject(stageScene, levelType);
	}

	/// <summary>
	/// The level a stage's scene holds: the battle tutorial's stage, a mode's stage (as the screen
	/// that started it marked the mode), a net raid's stage (100000 plus the raid's index), else a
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
	/// The level's designs stand under its level design manager, each named as its stage names it.
	/// </summary>
	static void WireLevel(Level level, string levelDesignName)
	{
		Transform designs = level.transform.Find("LevelDesignManager");
		designs.GetComponent<LevelDesignManager>();
		designs.Find(levelDesignName).GetComponent<LevelDesign>();
	}
}
