using GameKernel;

/// <summary>
/// One stage group (a world map part, the tower, a guild dungeon ...) with its stages in order.
/// </summary>
public class Record_Level_Info : Record
{
    public readonly SecureInt Index = 0;

    public readonly string NameKey = string.Empty;

    public Stage_Info[] StageList;

    public string Name
    {
        get { return LocaleString.Find(this.NameKey); }
    }

    /// <summary>
    /// The stage of this group with the given index, or null.
    /// </summary>
    public Stage_Info FindStageInfo(int i_iStageIndex)
    {
        for (int i = 0; i < StageList.Length; ++i)
        {
            if (i_iStageIndex == (int)StageList[i].Index)
                return StageList[i];
        }
        return null;
    }
}

/// <summary>
/// One stage: the level scene it plays, its costs and rewards, and its boss.
/// </summary>
public class Stage_Info
{
    public enum E_LEVEL_DIFFICULTY
    {
        Normal,
        Hard,
        VeryHard
    }

    public readonly SecureInt Index = 0;

    public readonly string NameKey = string.Empty;

    public readonly string DescKey = string.Empty;

    public readonly string BossNameKey = string.Empty;

    public readonly string BossSpriteName = string.Empty;

    public readonly SecureInt BossRaidIndex = 0;

    public readonly SecureInt MapIndex = 0;

    public readonly string LevelDesignName = string.Empty;

    public readonly string PrefabName = string.Empty;

    public readonly Stage_Info.E_LEVEL_DIFFICULTY LevelDifficulty = Stage_Info.E_LEVEL_DIFFICULTY.Normal;

    public readonly SecureInt PreClearStageIndex = 0;

    public readonly SecureInt StageAppearInfoIndex = 0;

    public readonly SecureInt DropBagIndex = 0;

    public readonly SecureInt UseStamina = 0;

    public readonly SecureInt UseGemstone = 0;

    public readonly SecureInt AutoCost = 0;

    public readonly SecureInt Exp = 0;

    public readonly SecureInt ProperLevel = 0;

    public readonly SecureInt EnableMemberCnt = 3;

    public readonly SecureInt RankStage = 0;

    public readonly SecureFloat MaxHp = 0f;

    /// <summary>
    /// Days of the week the stage is open; empty when it is always open.
    /// </summary>
    public Level_WeekDay[] WeekDay;

    public string Name
    {
        get { return LocaleString.Find(this.NameKey); }
    }

    public string Desc
    {
        get { return LocaleString.Find(this.DescKey); }
    }

    public string BossName
    {
        get { return LocaleString.Find(this.BossNameKey); }
    }
}

/// <summary>
/// A day the stage is open, numbered as Player_Info.AttributeDay counts days.
/// </summary>
public class Level_WeekDay
{
    public readonly SecureInt Day = 0;
}
