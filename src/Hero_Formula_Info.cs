/*
 * Holds one hero's base combat numbers, per-level growth and its element, job and attribute kinds.
 * It turns those kinds into UI data: sprite names, a display color and localized labels. The
 * resist pattern record is fetched from Table_Hero_Resist_Info through ResistInfoIndex on first
 * use and then cached. The two Fighter properties read their rates from ConsoleValue on each
 * access, so they follow the console tables rather than this object.
 */
using GameKernel;
using UnityEngine;

public class Hero_Formula_Info
{
    /// <summary>
    /// Fire is 0, Ice 1, Electric 2 and Earth 3; Max is 4 and counts the elements rather than
    /// naming one.
    /// </summary>
    public enum eType 
    {
        Fire = 0,    Ice,    Electric,    Earth,    Max
    }

    public enum eJob
    {
        None,
        Attack,        //물리    
        Skill,        //마법    
        Support,        //서포트
    }

    public enum eHeroAttribute
    {        
        None,
        Fighter,
        Marksman,
    }
    /// <summary>
    /// Cache for recordHeroResistInfo; it stays null until the first successful lookup.
    /// </summary>
    private  Record_Hero_Resist_Info m_recordHeroResistInfo = null;

    public readonly eType Type = eType.Ice;                                // 속성
    public readonly eJob Job;
    public readonly eHeroAttribute HeroAttribute;
    public readonly SecureInt Level            = 1;                    // 영웅 기본 레벨
    public readonly SecureInt LevelMax            = 30;                    // 영웅 최대 레벨
    public readonly SecureInt Hp                = 100;                    // 체력    
    public readonly SecureFloat HpPerLevel        = 0.0f;                // 체력 렙당 증가량
    public readonly SecureInt AttackPower        = 1;                    // 공격력    
    public readonly SecureFloat AttackPowerPerLevel = 0.0f;                // 공격력 렙당 증가량
    public readonly SecureInt MagicPower        = 1;                    // 마력    
    public readonly SecureFloat MagicPowerPerLevel = 0.0f;                // 마력 렙당 증가량
    public readonly SecureInt AttackDefensivePower = 1;                    // 물리 공방    
    public readonly SecureFloat AttackDefensivePowerPerLevel = 0f;        // 물리 공방 렙당 증가량
    public readonly SecureInt MagicDefensivePower = 1;                    // 마법 공방
    public readonly SecureFloat MagicDefensivePowerPerLevel = 0f;        // 마법 공방 렙당 증가량
    public readonly SecureFloat AttackSpeed    = 1.0f;                // 공격속도    
    public readonly SecureFloat MoveSpeed        = 3.0f;                // 이동속도    
    public readonly SecureFloat Critical        = 10f;                // 크리티컬
    public readonly SecureFloat CriticalAmpRate    = 1.2f;                // 크리티컬 데미지 증가                
    public readonly SecureFloat HpRecoveryRatePerDamage = 0;            // 입힌 데미지당 체력 회복율(%)    
    public readonly SecureFloat DamageReflectionRate = 0;                // 반사 데미지 비율
    public readonly SecureFloat ReflectionDamageDecreaseRate = 0;        // 반사 데미지 감소율

    public readonly SecureFloat MpRecoveryRateFromDamage = 0.01f;        // 이게 생긴 이유는 공격을 아예 하지 못하는 기본 공격 0 캐릭을 위해서.

    public readonly SecureFloat MpRecoveryRatePerDamage = 0.005f;        // 입힌 데미지당 MP 회복률    
    public readonly SecureFloat MaxMpRecoveryPerOnce = 5f;                // 한 번에 최대 받을 수 있는 마력체 회복 수치
    public readonly SecureFloat TypeSkillCast = 10f;                    // 필살기 시전을 위해서 필요한 TypeSkillGauge

    public readonly SecureFloat TypeSkillCastPerLevel = 0f;                // 레벨별 필살레벨 증가량
    public readonly SecureInt ResistInfoIndex = 1;                        // 속성 저항 패턴 인덱스
    public readonly SecureFloat UpgradeRatePerUpgradeLevel = 0.1f;        // 각성에 의한 스테이터스 보정치    
    public Record_Hero_Resist_Info recordHeroResistInfo
    {
        get
        {
            // An index of 0 skips the lookup and returns null. A failed lookup leaves the cache
            // null, so each later read searches and warns again.
            if (null == this.m_recordHeroResistInfo && 0 != this.ResistInfoIndex)
            {
                m_recordHeroResistInfo = GameKernel.GameDatabase.FindRecord("Table_Hero_Resist_Info", this.ResistInfoIndex) as Record_Hero_Resist_Info;
                if (null == m_recordHeroResistInfo)
                {
                    Debug.LogWarning("Find fail resist info index : " + this.ResistInfoIndex);
                }
            }

            return m_recordHeroResistInfo;
        }
    }

    public string SpriteTypeIconName
    {
        get
        {
            // Any value not listed, such as Max, falls back to the Ice icon.
            switch (Type)
            {
                case eType.Ice:
                    return "character_frame_icon_c";
                case eType.Fire:
                    return "character_frame_icon_f";
                case eType.Earth:
                    return "character_frame_icon_e";
                case eType.Electric:
                    return "character_frame_icon_n";
            }
            return "character_frame_icon_c"; ;
        }
    }

    public string SpriteJobIconName
    {
        get
        {
            // None, or any other unlisted value, falls back to the Attack icon.
            switch (Job)
            {
                case eJob.Attack:
                    return "character_frame_jicon_a";
                case eJob.Skill:
                    return "character_frame_jicon_m";
                case eJob.Support:
                    return "character_frame_jicon_s";
            }

            return "character_frame_jicon_a"; ;
        }
    }

    public string TYPE_ToString
    {
        get
        {
            // The enum name itself is the locale key, so Type Ice looks up "Ice"; a missing entry
            // returns "(MISSING)" followed by that key.
            return LocaleString.Find(Type.ToString());
        }
    }
    public string JOB_ToString
    {
        get
        {
            return LocaleString.Find(Job.ToString());
        }
    }

    public Color TYPE_COLOR
    {
        get
        {
            // Channels are written as 0–255 values divided by 255 to fit Unity's 0–1 range, so Ice
            // gives about (0.10, 0.59, 1.0).
            switch (Type)
            {
                case eType.Ice:
                    return new Color(26.0f / 255.0f, 151f / 255.0f, 255f / 255.0f); // 밝은파     

                case eType.Fire:
                    return new Color(255f / 255f, 91.5f / 255f, 26f / 255f); // 주황     

                case eType.Earth:
                    return new Color(133f / 255f, 96f / 255f, 50f / 255f); // 갈색     

                case eType.Electric:
                    return new Color(250f / 255f, 232f / 255f, 118f / 255f); // 노랑     
            }

            // White for Max or any unlisted value.
            return new Color(1, 1, 1);
        }
    }

	public float FighterHeroAttribute_ActionBlockRate
	{
		get
		{
			// Only Fighter heroes get a rate. A key absent from both console tables also yields 0.
			switch (HeroAttribute)
			{
			case eHeroAttribute.Fighter:
				return ConsoleValue.Find("FighterHeroAttribute_ActionBlockRate");
			default:
				break;
			}
			return 0.0f;
		}
	}

	public float FighterHeroAttribute_DamageDownRate
	{
		get
		{
			// Same rule as the block rate, using its own console key.
			switch (HeroAttribute)
			{
			case eHeroAttribute.Fighter:
				return ConsoleValue.Find("FighterHeroAttribute_DamageDownRate");
			default:
				break;
			}
			return 0.0f;
		}
	}
}
