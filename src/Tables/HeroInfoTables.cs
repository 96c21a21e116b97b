using GameKernel;

/// <summary>
/// One hero (or monster): its models, texts, stat formula, skills, AI and the assets to preload.
/// </summary>
public class Record_Hero_Info : Record
{
    /// <summary>
    /// Hero classes by their number (HeroInfo.Class), for the level quests of each class.
    /// </summary>
    public static class eClass
    {
        public const int Warrior = 1;
        public const int Fighter = 2;
        public const int Archer = 3;
        public const int Wizard = 4;
        public const int Priest = 5;
        public const int Shaman = 6;
        public const int Blader = 7;
    }

    public readonly SecureInt Index = 0;

    public readonly string NameKey = string.Empty;

    public readonly string DescKey = string.Empty;

    /// <summary>
    /// Folder of the hero's voice sounds under Sound/.
    /// </summary>
    public readonly string Sex = string.Empty;

    public readonly SecureInt LvMax = 0;

    public readonly SecureInt ClassMax = 0;

    /// <summary>
    /// Hero this one evolves into; 0 when it does not evolve.
    /// </summary>
    public readonly SecureInt EvolutionIndex = 0;

    public readonly bool IsNpc = false;

    public readonly string AnimationPrefabName = string.Empty;

    public readonly string BasePrefabName = string.Empty;

    public readonly string FigurePrefabName = string.Empty;

    public Hero_Skill_Info[] ComboAttackList;

    public Hero_Skill_Info[] HeroSkillList;

    public Hero_Skill_Info HeroLeaderSkill;

    public Hero_Skill_Info HeroSpecialSkill;

    public Hero_Skill_Info HeroTagSkill;

    public Hero_Skill_Info HeroSpawnSkill;

    public Hero_Skill_Info HeroTypeSKill;

    public Hero_Formula_Info HeroFormulaInfo;

    public Hero_Desc_Info HeroDescInfo;

    public Transcend_PiKun TranscendPiKun;

    public AI_Info AIInfo;

    public AI_Phase_Info[] AIPhaseList;

    public Preload_Fx_Info[] PreloadFxInfoList;

    public Preload_Audio_Info[] PreloadAudioInfoList;

    public string Name
    {
        get { return LocaleString.Find(this.NameKey); }
    }

    public string Desc
    {
        get { return LocaleString.Find(this.DescKey); }
    }
}

/// <summary>
/// What a hero card shows and which growth tables it follows.
/// </summary>
public class Hero_Desc_Info
{
    /// <summary>
    /// Named hero classes (grades) the screens single out.
    /// </summary>
    public static class eClass
    {
        public const int Evolution = 4;
        public const int Passion = 5;
        public const int SpAttackUp = 6;
        public const int SpDefenceUp = 7;
        public const int ReflesRecover = 8;
    }

    public readonly SecureInt Class = 1;

    public readonly string SpriteName = string.Empty;

    public readonly string SpriteFarmeName = string.Empty;

    /// <summary>
    /// Row of Table_Hero_Exp_Info (and of TranscendenceConfiguration) the hero follows.
    /// </summary>
    public readonly SecureInt ExpInfoIndex = 0;

    public readonly SecureInt EnchantExpInfoIndex = 0;

    public readonly SecureInt SellPriceIndex = 0;
}
