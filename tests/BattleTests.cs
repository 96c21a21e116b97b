using System;
using System.Collections.Generic;
using System.Text;
using GameKernel;
using UnityEngine;
using Xunit;

// Every test that runs frames shares the one engine loop, so they run one after another.
[Collection("Engine")]
public class BattleTests
{
    // The game's loaders are internal to the game assembly; a table is loaded by name from the
    // shipped data, as TableLoading does, once for all tests.
    static void LoadTable(string tableName, string loaderName)
    {
        if (GameDatabase.FindTable(tableName) != null) return;
        TableBase table = new IntTable();
        Type type = typeof(GameDatabase).Assembly.GetType("GameKernel." + loaderName, true);
        GameDatabase.RegisterTable(tableName, table);
        GameDatabase.RegisterLoader(tableName, (ILoader)Activator.CreateInstance(type, table));
        Assert.True(GameDatabase.ExecuteLoader(tableName, Resources.Load<TextAsset>("GameDatabase/" + tableName).bytes));
    }

    // The level scene's state object, wired as the scene wires it but not loading a level (its
    // Start does not run while disabled): its comment manager hears of hits, the notice panel
    // shows no boss but the player's criticals, and the main camera (a prefab's, with its
    // serialized parts) takes the push of the player's hits.
    static void SetUpLevelScene()
    {
        GameObject panels = new GameObject("Panels");
        panels.SetActive(false);
        UIPanel_Level_Main mainPanel = panels.AddComponent<UIPanel_Level_Main>();
        mainPanel.levelNoticePanel = panels.AddComponent<UIPanel_Level_Notice>();
        mainPanel.levelNoticePanel.avatarStatus = panels.AddComponent<UIAvatarStatus>();
        GameObject criticalNotice = new GameObject("CriticalNotice");
        criticalNotice.SetActive(false);
        mainPanel.levelNoticePanel.criticalNoticeText = criticalNotice.AddComponent<UINoticeText>();
        mainPanel.levelNoticePanel.criticalNoticeText.label = criticalNotice.AddComponent<UILabel>();

        GameObject sceneObject = new GameObject("SceneState_Level");
        sceneObject.SetActive(false);
        SceneState_Level scene = sceneObject.AddComponent<SceneState_Level>();
        scene.enabled = false;
        scene.GUICamera = new GameObject("GUICamera").AddComponent<Camera>();
        GameObject mainCamera = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("MainCamera"));
        scene.mainCameraController = mainCamera.GetComponent<CameraController>();
        scene.mainCameraController.enabled = false;
        scene.commentManagerLevel = panels.AddComponent<CommentManager_Level>();
        scene.mainPanel = mainPanel;
        sceneObject.SetActive(true);
        Assert.Same(scene, SceneState_Level.instance);
    }

    static Avatar CreateUnit(int heroIndex, Avatar.eGroup group, Vector3 position, int level = 1)
    {
        Play_Hero_Info hero = new Play_Hero_Info();
        hero.recordHeroInfo = GameDatabase.FindRecord("Table_Hero_Info", heroIndex) as Record_Hero_Info;
        hero.level = level;
        Avatar avatar = AvatarManager.instance.CreateUnit(hero, group, new AvatarController_Unit(), null, true);
        avatar.transform.position = position;
        return avatar;
    }

    static void SetUpBattle()
    {
        EngineLoop.Reset();
        // A fresh process's resource manager, holding no unit prefab an earlier test loaded unwired.
        new ResourceManager();
        LoadTable("Table_Skill_Info", "TableLoader_SkillInfo");
        LoadTable("Table_Hero_Resist_Info", "TableLoader_HeroResistInfo");
        LoadTable("Table_Hero_Info", "TableLoader_HeroInfo");
        // The two tables every hero's Formula_Status reads, loaded before any fight as TableLoading
        // does.
        LoadTable("Table_Hero_Exp_Info", "TableLoader_HeroExpInfo");
        if (GameDatabase.FindTable("Table_UserLv_Extension_Info") == null)
            GameDatabase.LoadSimpleXml("Table_UserLv_Extension_Info", "ExtensionStatus", typeof(Record_UserLv_Extension_Info),
                Resources.Load<TextAsset>("GameDatabase/Table_UserLv_Extension_Info").bytes);
        SetUpLevelScene();
        // A fresh process's avatar manager: no earlier level left it paused.
        new AvatarManager().InitializeAvatarManager();
        // The heroes' units, as the level scene makes them.
        LevelSceneInitializer.WireUnits();
        // The mana a kill drops, from the Fx bundle that the patch would have brought.
        GameObject mana = new GameObject("Mana_Trace01");
        mana.AddComponent<MpSoul>();
        ResourceManager.instance.UnregisterStaticPrefab("Fx._Prefabs/Fx/Projectile/Mana_Trace01");
        ResourceManager.instance.RegisterStaticPrefab("Fx._Prefabs/Fx/Projectile/Mana_Trace01", mana);
    }

    // A skill the shipped table lacks, read from the given action row into the skill table by the
    // game's own skill loader, once for all tests.
    static Action_Info Skill(int index, string actionRow)
    {
        if (GameDatabase.FindRecord("Table_Skill_Info", index) == null)
        {
            Type type = typeof(GameDatabase).Assembly.GetType("GameKernel.TableLoader_SkillInfo", true);
            ILoader loader = (ILoader)Activator.CreateInstance(type, GameDatabase.FindTable("Table_Skill_Info"));
            Assert.True(loader.LoadBuffer(Encoding.UTF8.GetBytes("<T><SkillInfo Index=\"" + index + "\">" + actionRow + "</SkillInfo></T>")));
        }
        return ((Record_Skill_Info)GameDatabase.FindRecord("Table_Skill_Info", index)).ActionList[0];
    }

    [Fact]
    public void ComboHitsThroughFormulaUntilTheTargetDiesAndIsLockedInDeath()
    {
        SetUpBattle();
        Avatar knight = CreateUnit(1001, Avatar.eGroup.Party, Vector3.zero);
        Avatar priest = CreateUnit(1002, Avatar.eGroup.Enemy, new Vector3(1f, 0f, 0f));
        AvatarManager.instance.PlayerChange(knight); // a level's party leader is the player
        EngineLoop.Step();
        Assert.Equal("Idle", priest.stateCurrent.ToString());

        // The knight's combo attack (skill 1): the nearest enemy within 2 takes the knight's attack
        // (60 at level 1) +-10%, less the priest's defence (20) as v*v/(v+20), times 1.5 on a critical.
        Action_Info combo = ((Record_Skill_Info)GameDatabase.FindRecord("Table_Skill_Info", 1)).ActionList[0];
        int maxHp = priest.formula.currentStatus.maxHp;
        List<Avatar> hit = FormulaManager.Action_Activate(knight, combo);

        Assert.Equal(new[] { priest }, hit.ToArray());
        Assert.InRange(maxHp - priest.formula.currentStatus.hp, 39, 75);
        Assert.Equal(knight.formula.currentStatus.maxHp, knight.formula.currentStatus.hp);
        Assert.False(priest.formula.isDead);

        // A level-30 knight's attack (60 + 3.5 * 29 rounded to even: 162, +-10%, less defence, times
        // 1.5 on a critical: 128 to 240) hits the same priest for far more.
        EngineLoop.Step();
        Avatar veteran = CreateUnit(1001, Avatar.eGroup.Party, new Vector3(1f, 0f, 1f), 30);
        int hpBefore = priest.formula.currentStatus.hp;
        FormulaManager.Action_Activate(veteran, combo);
        Assert.InRange(hpBefore - priest.formula.currentStatus.hp, 128, 240);

        // A hit's effect ends with the frame: the next swing comes a frame later, as in play.
        for (int i = 0; i < 20 && !priest.formula.isDead; i++)
        {
            EngineLoop.Step();
            FormulaManager.Action_Activate(knight, combo);
        }

        // The killing hit runs the death: states locked, controller paused, no state current, and
        // no later order can put the unit back into a state.
        Assert.True(priest.formula.isDead);
        Assert.True(priest.stateLock);
        Assert.True(priest.avatarController.Pause);
        Assert.Null(priest.stateCurrent);
        priest.Cheer();
        EngineLoop.Step();
        Assert.Null(priest.stateCurrent);

        // Two seconds on, the dead unit (destroyed on death) leaves the field; the winner stays.
        for (int i = 0; i < 70; i++) EngineLoop.Step();
        Assert.Null(AvatarManager.instance.FindAvatar(priest.Index));
        Assert.Same(knight, AvatarManager.instance.FindAvatar(knight.Index));
    }

    [Fact]
    public void SpawnedMonsterPicksTheNearestOfThePartyAndAttacksItByItself()
    {
        SetUpBattle();
        Avatar knight = CreateUnit(1001, Avatar.eGroup.Party, new Vector3(1f, 0f, 0f));
        Avatar priest = CreateUnit(1002, Avatar.eGroup.Party, new Vector3(-1.5f, 0f, 0f));
        AvatarManager.instance.PlayerChange(knight);

        // A stage's spawner 5 away makes the goblin (9001), whose AI row has it search 8 around and
        // attack every 1.5 seconds; it walks up to the knight, the nearest, within its combo's
        // reach (2) and hits it, the priest none.
        GameObject design = new GameObject("Design_1");
        LevelObject_AvatarSpawner spawner = new GameObject("Spawner_0").AddComponent<LevelObject_AvatarSpawner>();
        spawner.transform.parent = design.transform;
        spawner.transform.position = new Vector3(6f, 0f, 0f);
        spawner.heroIndex = 9001;
        spawner.Activate();
        Avatar goblin = design.GetComponentInChildren<Avatar>();
        int knightHp = knight.formula.currentStatus.hp;
        Assert.True(GameWorld.RunFrames(200, () => knight.formula.currentStatus.hp < knightHp));
        Assert.InRange(Vector3.Distance(goblin.transform.position, knight.transform.position), 0.9f, 2.5f);
        Assert.Equal(priest.formula.currentStatus.maxHp, priest.formula.currentStatus.hp);
    }

    [Fact]
    public void StunnedMonsterStopsActingForTheStunsTimeThenHitsAgain()
    {
        SetUpBattle();
        Avatar knight = CreateUnit(1001, Avatar.eGroup.Party, Vector3.zero);
        AvatarManager.instance.PlayerChange(knight);

        // A stage's goblin spawned within its combo's reach of the knight, which it would hit at once.
        GameObject design = new GameObject("Design_1");
        LevelObject_AvatarSpawner spawner = new GameObject("Spawner_0").AddComponent<LevelObject_AvatarSpawner>();
        spawner.transform.parent = design.transform;
        spawner.transform.position = new Vector3(1.5f, 0f, 0f);
        spawner.heroIndex = 9001;
        spawner.Activate();
        Avatar goblin = design.GetComponentInChildren<Avatar>();

        // The knight's whirlwind (2001) stuns it as its stun effect does: the action's dead skill,
        // the effect's life time (1.5 s). For that time (frames of 1/30 s) the goblin stays stunned
        // and the knight takes no hit; then the goblin hits it.
        Action_Info whirlwind = ((Record_Skill_Info)GameDatabase.FindRecord("Table_Skill_Info", 2001)).ActionList[0];
        float stunTime = (float)whirlwind.EffectList[1].LifeTime;
        goblin.Stun((int)whirlwind.DeadSkillIndex, knight, stunTime);
        int knightHp = knight.formula.currentStatus.hp;
        for (int frame = 1; frame < (int)(stunTime / EngineLoop.FrameTime); frame++)
        {
            EngineLoop.Step();
            Assert.Equal("stun", goblin.stateCurrent.ToString());
        }
        Assert.Equal(knightHp, knight.formula.currentStatus.hp);
        Assert.True(GameWorld.RunFrames(100, () => knight.formula.currentStatus.hp < knightHp));
    }

    [Fact]
    public void SkillCastNeedsItsManaThenSpendsItAndStartsTheCoolTime()
    {
        SetUpBattle();
        Avatar knight = CreateUnit(1001, Avatar.eGroup.Party, Vector3.zero);
        EngineLoop.Step();

        // The knight's first skill (2001) needs 30 mana and cools down for 8 seconds.
        knight.formula.mp = 20f;
        Assert.Equal(Avatar.eSkillCastResult.NotEnoughMp, knight.CastSkill(Avatar.eSkillSlot.Skill01));
        Assert.Equal("Idle", knight.stateCurrent.ToString());
        Assert.Equal(20f, knight.formula.mp);

        knight.formula.mp = 50f;
        Assert.Equal(Avatar.eSkillCastResult.Success, knight.CastSkill(Avatar.eSkillSlot.Skill01));
        Assert.Equal("Skill", knight.stateCurrent.ToString());
        Assert.Equal(20f, knight.formula.mp);
        Assert.Equal(8f, knight.formula.currentStatus.GetSkill(Avatar.eSkillSlot.Skill01).coolTime);
        Assert.Equal(Avatar.eSkillCastResult.CoolTime, knight.Check_SkillCast(Avatar.eSkillSlot.Skill01));
    }

    [Fact]
    public void RandomTargetSortPicksItsCountFromACrowdAndHitsEveryBreakableInReachWithoutTheSortFailing()
    {
        SetUpBattle();
        // A whirl in random order: 3 enemies within 4, picked at random, and every breakable object
        // it reaches.
        Action_Info whirl = Skill(9101, "<Action AnimationName=\"skill01\" LookAt=\"caster\" TargetSelectGroup=\"enemy\" TargetSelectType=\"sphere\" TargetSelectSort=\"random\" TargetSelectRadius=\"4\" TargetSelectCount=\"3\" HitSkillType=\"skill\" IsHitLevelObject=\"true\">"
            + "<Effect Index=\"9101\" Type=\"active\" SrcFormula=\"caster\" SrcValueName=\"attackpower\" SrcValue=\"0\" SrcValue_Max_Rate=\"-1\" SrcValue_Min_Rate=\"-1\" DestFormula=\"target\" DestValueName=\"hp_attackdefensivepower\" /></Action>");
        Avatar knight = CreateUnit(1001, Avatar.eGroup.Party, Vector3.zero);
        Avatar priest = CreateUnit(1002, Avatar.eGroup.Party, new Vector3(100f, 0f, 0f));
        AvatarManager.instance.PlayerChange(knight);

        // A crowd of 32 goblins around the knight, and a stack of 32 barrels around the priest, far
        // from any goblin.
        List<Avatar> goblins = new List<Avatar>();
        List<LevelObject> barrels = new List<LevelObject>();
        for (int i = 0; i < 32; i++)
        {
            Vector3 ring = new Vector3(Mathf.Cos(i * 0.2f), 0f, Mathf.Sin(i * 0.2f)) * 2f;
            goblins.Add(CreateUnit(9001, Avatar.eGroup.Enemy, ring));
            GameObject barrel = new GameObject("Barrel_" + i);
            barrel.tag = "Object";
            barrel.transform.position = priest.transform.position + ring;
            barrels.Add(barrel.AddComponent<LevelObject>());
            barrels[i].activateOnHit = true;
        }
        EngineLoop.Step();

        // The draws are fixed, so every run sorts alike: with these seeds, a comparer that drew a new
        // answer on each comparison would break the sort of 32 off (List.Sort throws).
        UnityEngine.Random.seed = 174;
        List<Avatar> hit = FormulaManager.Action_Activate(knight, whirl);
        Assert.Equal(3, hit.Count);
        Assert.Equal(3, goblins.FindAll(g => g.formula.currentStatus.hp < g.formula.currentStatus.maxHp).Count);

        UnityEngine.Random.seed = 525;
        Assert.Empty(FormulaManager.Action_Activate(priest, whirl));
        Assert.True(barrels.TrueForAll(b => b.isActivate));
    }

    [Fact]
    public void AnObjectAttachedToAUnitAwayFromTheOriginKeepsItsOffsetFromTheUnit()
    {
        SetUpBattle();
        Avatar knight = CreateUnit(1001, Avatar.eGroup.Party, new Vector3(5f, 0f, 3f));
        GameObject halo = new GameObject("Halo");
        halo.transform.localPosition = new Vector3(0f, 0.5f, 0f);
        AvatarAttachObject attach = new AvatarAttachObject();
        attach.pivot = AvatarAttachObject.ePivot.position;
        attach.attachObject = halo;

        attach.AttachObject(knight);
        Assert.Equal(new Vector3(5f, 0.5f, 3f), knight.transform.Find("Halo(Clone)").position);
    }

    [Fact]
    public void ACooldownGivenToAHiddenHeroButtonRunsWhenTheShownButtonIsRefreshed()
    {
        SetUpBattle();
        Avatar knight = CreateUnit(1001, Avatar.eGroup.Party, Vector3.zero);
        AvatarManager.instance.PlayerChange(knight);
        GameObject buttonObject = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Prefabs/UI/Level/HeroButton"));
        UIButton_Level_Hero button = buttonObject.GetComponent<UIButton_Level_Hero>();
        button.formulaStatus = knight.formula.currentStatus;

        // Two seconds of cooldown given while hidden; one second after the shown button's refresh
        // half of it is left.
        buttonObject.SetActive(false);
        button.coolTime = 2f;
        buttonObject.SetActive(true);
        button.Refresh();
        for (int i = 0; i < 10; i++) EngineLoop.Step(0.1f);
        Assert.InRange(button.fillAmount, 0.4f, 0.6f);
    }

    [Fact]
    public void TwoRuneBuildersOfTheHpRecoveryPerDamageRateStackTheirRates()
    {
        Formula_Value rune = new Formula_Value(null, false);
        rune.AddValueByBuilder(new Builder_Formula_Value { formula_value = Formula.eValue.hprecoveryperdamage_rate, add_value = 0.1f });
        rune.AddValueByBuilder(new Builder_Formula_Value { formula_value = Formula.eValue.hprecoveryperdamage_rate, add_value = 0.2f });
        Assert.Equal(0.3f, rune.hpRecoveryPerDamageRate, 5);
    }

    [Fact]
    public void BossDamageBuffWithOnlyAFlatAmountGivesItWhileItLastsAndAgainWhenRecastAfterItEnds()
    {
        SetUpBattle();
        // A one-second buff of the caster: 50 more damage on a boss hit, and no chance of its own
        // (the rate sampled at 0), as an item's boss-damage chance would bring one.
        Action_Info rally = Skill(9102, "<Action AnimationName=\"skill01\" LookAt=\"caster\" TargetSelectGroup=\"self\">"
            + "<Effect Index=\"9102\" Type=\"passive\" SrcFormula=\"caster\" SrcValueName=\"srcvalue\" SrcValue=\"50\" SrcValue_Max_Rate=\"0\" SrcValue_Min_Rate=\"0\" DestFormula=\"target\" DestValueName=\"bossdamage_add\" LifeTime=\"1\" IsBuff=\"true\" /></Action>");
        // The priest of the knight's party casts it.
        Avatar knight = CreateUnit(1001, Avatar.eGroup.Party, Vector3.zero);
        Avatar priest = CreateUnit(1002, Avatar.eGroup.Party, new Vector3(-1.5f, 0f, 0f));
        AvatarManager.instance.PlayerChange(knight);
        EngineLoop.Step();

        FormulaManager.Action_Activate(priest, rally);
        Assert.Equal(50, priest.formula.currentStatus.bossDamageValue);

        // When it ends it takes back what it gave, no more: cast again, it gives the same 50.
        Assert.True(GameWorld.RunFrames(100, () => priest.formula.FindFormula_Effect(9102) == null));
        Assert.Equal(0, priest.formula.currentStatus.bossDamageValue);
        FormulaManager.Action_Activate(priest, rally);
        Assert.Equal(50, priest.formula.currentStatus.bossDamageValue);
    }
}
