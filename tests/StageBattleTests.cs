using System;
using UnityEngine;
using Xunit;

public class StageBattleTests
{
    [Fact]
    public void StageStartedFromTheLobbyLoadsTheLevelWhichSpawnsThePartyAndTheStageMonsters()
    {
        using (var world = new BootWorld("stagetest"))
        {
            // An account past the battle tutorial, with one hero leading its party.
            Patcher patcher = world.Login("{\"nick_name\":\"Local\",\"user_info\":[{\"nick_name\":\"Local\",\"user_level\":1,\"max_char_slot\":20,"
                + "\"max_item_slot\":50,\"history_flags\":\"Ag==\"}],\"character_info_list\":[{\"char_no\":501,\"char_index\":1001,\"char_level\":3}],"
                + "\"char_party\":[{\"char_no\":501,\"group_no\":0,\"slot_no\":0}]}");
            patcher.OnStartGame();
            BootWorld.Run(6000, () => Application.loadedLevelName == "Character_select");

            // Scene data of the first stage's scene: its level design holds a spawner of one priest.
            GameObject level = Resources.Load<GameObject>("Scenes/Forest_01/Level_Annihilation");
            LevelObject_AvatarSpawner spawner = level.transform.Find("LevelDesignManager/Level_Forest_01/Spawner_0")
                .GetComponent<LevelObject_AvatarSpawner>();
            spawner.heroIndex = 1002;

            // The first stage, picked on the world map and started from its info screen.
            Player_Info.instance.CurrentLevelInfo.StageID = 1;
            PanelRoot.Show<UIPanel_StageInfo>().OnStartGame(false);
            BootWorld.Run(3000, () => Application.loadedLevelName == "Level");
            // The unit prefabs of the level's bundles (a level load ends the objects of the lobby).
            RegisterUnitPrefab("Prefabs/Avatar/Units/Player");
            RegisterUnitPrefab("Priest");
            BootWorld.Run(3000, () => SceneState_Level.instance != null && SceneState_Level.instance.isLevelStart);
            BootWorld.Run(300, () => Level.instance.state == Level.eState.InLevel);

            // The party's leader is the player, standing at the level's start; the design's priest
            // is its enemy.
            Assert.Equal(Level.eType.Annihilation, Level.instance.type);
            Avatar player = AvatarManager.instance.avatarPlayer;
            Assert.Equal(501L, player.formula.currentStatus.playHeroInfo.char_no);
            Assert.Equal("Level_Forest_01", Level.instance.levelDesignManager.currentLevelDesign.name);
            Avatar enemy = null;
            var avatars = AvatarManager.instance.avatarEnumerator;
            while (avatars.MoveNext())
                if (avatars.Current.Value.Group == Avatar.eGroup.Enemy)
                {
                    Assert.Null(enemy);
                    enemy = avatars.Current.Value;
                }
            Assert.Equal(1002, (int)enemy.formula.currentStatus.playHeroInfo.recordHeroInfo.Index);

            // Frames run the fight: the level stays in play while the enemy lives, and its death
            // clears the design and ends the level as won.
            for (int frame = 0; frame < 30; frame++) EngineLoop.Step();
            Assert.Equal(Level.eState.InLevel, Level.instance.state);
            enemy.Kill();
            BootWorld.Run(300, () => Level.instance.state == Level.eState.EndLevel);
            Assert.Equal(Level.eResult.Success, Level.instance.result);
        }
    }

    // A unit prefab as the game ships it: the unit avatar with its idle and skill states.
    static void RegisterUnitPrefab(string prefabName)
    {
        GameObject prefab = new GameObject(prefabName);
        prefab.AddComponent<Avatar_Unit>();
        prefab.AddComponent(typeof(Avatar).Assembly.GetType("AvatarState_Unit_Idle", true));
        prefab.AddComponent<AvatarState_Unit_Skill>();
        ResourceManager.instance.RegisterStaticPrefab(prefabName, prefab);
    }
}
