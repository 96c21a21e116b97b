/*
 * Turns hero table data plus per-hero progress into a Play_Hero_Info. The static Build looks up
 * the hero's Record_Hero_Info, normalizes the level and derives transcend limits from the
 * transcend table. It then picks a status rate from the hero class and copies the optional extras
 * across. The serializable instance form passes only its index, level, upgrade level and transcend
 * step into that static path, so every optional argument keeps its default. Builder_Formula_Value
 * pairs a Formula.eValue choice with an additive amount.
 */
using GameKernel;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Builder_Play_Hero_Info
{
    public int heroInfoRecordIndex = 0;
    public SecureInt level = 1;
    public SecureInt upgrageLevel = 0;
    public SecureInt transcendStep = 0;

    public SecureInt transcendAddLevel = 0;
    public SecureInt transcendAddLevelMax = 0;


    public Play_Hero_Info Build()
    {
        return Build(heroInfoRecordIndex, level, upgrageLevel, transcendStep);
    }

    /// <summary>
    /// Returns null, after logging an error, when the hero index has no Record_Hero_Info; an
    /// optional argument left null keeps the matching Play_Hero_Info default, except the buff list.
    /// </summary>
    public static Play_Hero_Info Build(int i_iAvatarIndex, SecureInt i_iLevel, SecureInt i_iUpgradeLevel, SecureInt i_iTranscendStep, int i_iexp = 0, long i_lChar_no = 0, Dictionary<int, SecureInt> i_dictionaryRune = null, SecureInt i_eventHero = null, List<SecureInt> i_teamDeckBuffList = null, Dictionary<string, SecureInt> i_extensionStatus = null, Dictionary<int, HeroEssenceStempInfoDesc> i_essenceStampList = null, SecureInt i_CharacterStatusUp = null,Dictionary<sbyte, EquipItemInfo> i_dictionaryEquipItem = null)
    {

        Record_Hero_Info recordHeroInfo = GameKernel.GameDatabase.FindRecord("Table_Hero_Info", i_iAvatarIndex) as Record_Hero_Info;

        if (null == recordHeroInfo)
        {
            Debug.LogError("Builder_Play_Hero_Info - Find failed!! Record_Hero_Info :" + i_iAvatarIndex);
            return null;
        }

        // A level of zero or below is raised to 1 before any derived value uses it.
        if (i_iLevel <= 0)
            i_iLevel = 1;

        Play_Hero_Info playHeroInfo = new Play_Hero_Info();
        playHeroInfo.recordHeroInfo = recordHeroInfo;
        playHeroInfo.char_no = i_lChar_no;
        playHeroInfo.level = i_iLevel;
        playHeroInfo.transcendStep = i_iTranscendStep;

        // The transcend table is keyed by the hero's ExpInfoIndex, not by the hero index; without
        // a record, transcendLevelMax stays 0 and the clamp below forces transcendAddLevel to 0.
        Record_Hero_Transcend_Info recordHeroTranscendInfo = (Record_Hero_Transcend_Info)GameKernel.GameDatabase.FindRecord("TranscendenceConfiguration", recordHeroInfo.HeroDescInfo.ExpInfoIndex);
        if (recordHeroTranscendInfo != null)
        {
            playHeroInfo.transcendLevelMax = recordHeroTranscendInfo.GetTranscend_AddLV_Max(i_iTranscendStep);
        }

        // Levels above the hero's LvMax count as transcend levels, capped by the step's maximum:
        // with LvMax 30 and a maximum of 10, level 35 gives 5, level 25 gives 0 and level 45 gives
        // 10.
        playHeroInfo.transcendAddLevel = Mathf.Clamp(playHeroInfo.level - recordHeroInfo.LvMax, 0, playHeroInfo.transcendLevelMax);


        // Classes not listed here keep Play_Hero_Info's default rate of 1.
        switch ((int)recordHeroInfo.HeroDescInfo.Class)
        {
            case (int)eHeroClass.ERC_LEGEND:
                playHeroInfo.transcendStatusRate = 1.2f;

                break;
            case (int)eHeroClass.ERC_UNIQUE:
                playHeroInfo.transcendStatusRate = 1.2f;
                break;
            case (int)eHeroClass.ERC_RARE:
                playHeroInfo.transcendStatusRate = 2.2f;
                break;
            case (int)eHeroClass.ERC_MYSTIC:
                playHeroInfo.transcendStatusRate = 2.5f;
                break;
            case (int)eHeroClass.ERC_HERO:
                playHeroInfo.transcendStatusRate = 2.8f;
                break;
            case (int)eHeroClass.ERC_SUPREMACY:
                playHeroInfo.transcendStatusRate = 3f;
                break;
            case (int)eHeroClass.ERC_CENTURION:
                playHeroInfo.transcendStatusRate = 5f;
                break;
        }

        // When IsNull reports the argument as missing, the default 0 stays; otherwise any value
        // below 1 is stored as 0.
        if (false == SecureNumberBase<int>.IsNull(i_eventHero))
        {
            if ((int)i_eventHero > 0)
            {
                playHeroInfo.eventHero = i_eventHero;
            }
            else
            {
                playHeroInfo.eventHero = 0;
            }
        }
        if (false == SecureNumberBase<int>.IsNull(i_CharacterStatusUp))
        {
            if ((int)i_CharacterStatusUp > 0)
            {
                playHeroInfo.CharacterStatusUp = i_CharacterStatusUp;
            }
            else
            {
                playHeroInfo.CharacterStatusUp = 0;
            }
        }

        // Unlike the dictionaries below, a null buff list replaces the default empty list with
        // null, so readers of teamDeckSkills must handle null.
        if (i_teamDeckBuffList != null)
        {
            playHeroInfo.teamDeckSkills = i_teamDeckBuffList;
        }

        else
        {
            playHeroInfo.teamDeckSkills = null;
        }

        playHeroInfo.upgradeLevel = i_iUpgradeLevel;
        playHeroInfo.exp = i_iexp;
        // The caller's dictionaries are stored by reference, not copied, so later changes to them
        // show up in this hero.
        if (i_dictionaryRune != null)
            playHeroInfo.runes = i_dictionaryRune;

        if (i_extensionStatus != null)
            playHeroInfo.extensionStatus = i_extensionStatus;

        if (i_essenceStampList != null)
            playHeroInfo.essenceStampList = i_essenceStampList;

		if (i_dictionaryEquipItem != null)
			playHeroInfo.equipItems = i_dictionaryEquipItem;

        return playHeroInfo;
    }
}


[System.Serializable]
public class Builder_Formula_Value
{
    public Formula.eValue formula_value = Formula.eValue.srcvalue;
    public float add_value = 0;
}
