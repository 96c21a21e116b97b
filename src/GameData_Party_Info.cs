/*
 * Holds the hero and monster line-ups for play. Each slot wraps an optional Play_Hero_Info, and
 * the party class keeps fixed arrays of these wrappers indexed by its slot enums. Play_Hero_Info
 * gathers one hero's table record with its level, transcend, rune, buff and equipment state, and
 * answers skill questions by scanning the record's skill list and then its tag skill. Clear, run
 * by the constructor, fills every slot with an empty wrapper, so the counting and enumeration code
 * calls isEmpty without null checks. Wave_Boss_Player_Info pairs a ranking entry with a
 * three-entry hero array.
 */
using GameKernel;
using System.Collections.Generic;

public class Wave_Boss_Player_Info
{
    public int rank;
    public double score;
    public long userNo;
    /// <summary>
    /// Defaults to the local time at construction.
    /// </summary>
    public System.DateTime rankTime = System.DateTime.Now;
    public string nickName = "";
    /// <summary>
    /// Starts as three null entries.
    /// </summary>
    public Play_Hero_Info[] HeroInfo = new Play_Hero_Info[3];
}

public class Play_Hero_Info
{
    public long char_no;
    public Record_Hero_Info recordHeroInfo;
    public SecureInt level = 1;
    public SecureInt upgradeLevel = 0;
    public SecureInt exp = 0;
    public SecureInt transcendStep = 0;
    public SecureInt transcendAddLevel = 0;
    public SecureInt transcendLevelMax = 0;
    public SecureFloat transcendStatusRate = 1f;
    public Dictionary<int, SecureInt> runes = new Dictionary<int, SecureInt>();
    public SecureInt eventHero = 0;
    public List<SecureInt> teamDeckSkills = new List<SecureInt>();
    public Dictionary<string, SecureInt> extensionStatus = new Dictionary<string, SecureInt>();
    public Dictionary<int, HeroEssenceStempInfoDesc> essenceStampList = new Dictionary<int, HeroEssenceStempInfoDesc>();
    public SecureInt CharacterStatusUp = 0;
    public Dictionary<sbyte, EquipItemInfo> equipItems = new Dictionary<sbyte, EquipItemInfo>();

    /// <summary>
    /// False without a record; true if any listed skill heals, otherwise the tag skill decides.
    /// </summary>
    public bool haveHealSkill
    {
        get
        {
            if (null == recordHeroInfo)
            {
                return false;
            }

            foreach (Hero_Skill_Info heroSkillInfo in recordHeroInfo.HeroSkillList)
            {
                if (heroSkillInfo.isHealSkill)
                {
                    return true;
                }
            }

            return recordHeroInfo.HeroTagSkill.isHealSkill;
        }
    }

    /// <summary>
    /// Requires recordHeroInfo to be set; it checks the listed skills first and then the tag skill
    /// for the given effect group.
    /// </summary>
    public bool haveRemoveEffectSkill(int i_iEffectGroupIndex)
    {
        foreach (Hero_Skill_Info heroSkillInfo in recordHeroInfo.HeroSkillList)
        {
            if (heroSkillInfo.IsRemoveEffectSKill(i_iEffectGroupIndex))
            {
                return true;
            }
        }

        return recordHeroInfo.HeroTagSkill.IsRemoveEffectSKill(i_iEffectGroupIndex);
    }
}

/// <summary>
/// The wrapped hero can't be changed after construction, so slots are replaced rather than edited;
/// a null hero marks the slot empty.
/// </summary>
public class Slot_Play_Hero_Info
{
    private Play_Hero_Info m_playHeroInfo = null;

    public Slot_Play_Hero_Info(Play_Hero_Info i_playHeroInfo)
    {
        m_playHeroInfo = i_playHeroInfo;
    }

    public Play_Hero_Info playHeroInfo
    {
        get
        {
            return m_playHeroInfo;
        }
    }

    public bool isEmpty
    {
        get
        {
            return null == m_playHeroInfo;
        }
    }
}

public class GameData_Party_Info : GameData
{
    /// <summary>
    /// Leader, Party_1 and Party_2 take indices 0 to 2, Friend_1 is 3 and Max_Slot is 4. Max_Party
    /// is 3, so party counts and enumeration stop before the friend slot.
    /// </summary>
    public enum eSlot
    {
        Leader = 0,
        Party_1,
        Party_2,
        Friend_1,
        Max_Slot,
        Max_Party = 3,
    }

    /// <summary>
    /// Party_1 to Party_5 are 0 to 4 and Max_Slot is 5, but Max_Party is 4, so monster counts and
    /// enumeration skip Party_5 at index 4.
    /// </summary>
    public enum eMonsterSlot
    {
        Party_1 = 0,
        Party_2,
        Party_3,
        Party_4,
        Party_5,
        Max_Slot,
        Max_Party = 4,
    }

    /// <summary>
    /// Sized by Max_Slot: 4 hero slots and 5 monster slots.
    /// </summary>
    private Slot_Play_Hero_Info[] m_arraySlotPlayHeroInfo = new Slot_Play_Hero_Info[(int)eSlot.Max_Slot];
    private Slot_Play_Hero_Info[] m_arraySlotMonsterInfo = new Slot_Play_Hero_Info[(int)eMonsterSlot.Max_Slot];

    public GameData_Party_Info()
    {
        Clear();
    }

    /// <summary>
    /// Counts filled slots among Leader, Party_1 and Party_2 only; a filled friend slot doesn't add
    /// to it.
    /// </summary>
    public int partyCount
    {
        get
        {
            int count = 0;
            for (int i = 0; i < (int)eSlot.Max_Party; ++i)
            {
                if (m_arraySlotPlayHeroInfo[i].isEmpty)
                {
                    continue;
                }
                ++count;
            }
            return count;
        }
    }

    public int monsterPartyCount
    {
        get
        {
            int count = 0;
            for (int i = 0; i < (int)eMonsterSlot.Max_Party; ++i)
            {
                if (m_arraySlotMonsterInfo[i].isEmpty)
                {
                    continue;
                }
                ++count;
            }
            return count;
        }
    }

    /// <summary>
    /// Iterator: slots are read when the caller enumerates, not when the property is read, so
    /// SetSlot calls made before enumeration show up.
    /// </summary>
    public IEnumerable<Play_Hero_Info> playHeroInfos
    {
        get
        {
            for (int i = 0; i < (int)eSlot.Max_Party; ++i)
            {
                if (m_arraySlotPlayHeroInfo[i].isEmpty)
                {
                    continue;
                }
                yield return m_arraySlotPlayHeroInfo[i].playHeroInfo;
            }
        }
    }

    public IEnumerable<Play_Hero_Info> monsterPartyInfos
    {
        get
        {
            for (int i = 0; i < (int)eMonsterSlot.Max_Party; ++i)
            {
                if (m_arraySlotMonsterInfo[i].isEmpty)
                {
                    continue;
                }
                yield return m_arraySlotMonsterInfo[i].playHeroInfo;
            }
        }
    }

    public Play_Hero_Info friendHeroInfo
    {
        get
        {
            if (m_arraySlotPlayHeroInfo[(int)eSlot.Friend_1].isEmpty)
            {
                return null;
            }
            return m_arraySlotPlayHeroInfo[(int)eSlot.Friend_1].playHeroInfo;
        }
    }

    /// <summary>
    /// Replaces every wrapper in both arrays with an empty one, which drops all heroes.
    /// </summary>
    public void Clear()
    {
        for (int i = 0; i < (int)eSlot.Max_Slot; ++i)
        {
            m_arraySlotPlayHeroInfo[i] = new Slot_Play_Hero_Info(null);
        }

        for (int i = 0; i < (int)eMonsterSlot.Max_Slot; ++i)
        {
            m_arraySlotMonsterInfo[i] = new Slot_Play_Hero_Info(null);
        }
    }

    /// <summary>
    /// Indices at or past Max_Slot are ignored; passing null empties the slot.
    /// </summary>
    public void SetSlot(eSlot i_eSlot, Play_Hero_Info i_playHeroInfo)
    {
        if ((int)i_eSlot >= (int)eSlot.Max_Slot)
        {
            return;
        }
        m_arraySlotPlayHeroInfo[(int)i_eSlot] = new Slot_Play_Hero_Info(i_playHeroInfo);
    }

    public void SetMonsterSlot(eMonsterSlot i_eSlot, Play_Hero_Info i_playHeroInfo)
    {
        if ((int)i_eSlot >= (int)eMonsterSlot.Max_Slot)
        {
            return;
        }
        m_arraySlotMonsterInfo[(int)i_eSlot] = new Slot_Play_Hero_Info(i_playHeroInfo);
    }

    /// <summary>
    /// Returns null for indices at or past Max_Slot, but returns an empty wrapper, never null, for
    /// an in-range slot with no hero.
    /// </summary>
    public Slot_Play_Hero_Info GetSlot(eSlot i_eSlot)
    {
        if ((int)i_eSlot >= (int)eSlot.Max_Slot)
        {
            return null;
        }
        return m_arraySlotPlayHeroInfo[(int)i_eSlot];
    }

    public Slot_Play_Hero_Info GetMonsterSlot(eMonsterSlot i_eSlot)
    {
        if ((int)i_eSlot >= (int)eMonsterSlot.Max_Slot)
        {
            return null;
        }
        return m_arraySlotMonsterInfo[(int)i_eSlot];
    }

    /// <summary>
    /// Scans monster indices 0 to 2 only and returns the first filled slot, or null when all three
    /// are empty.
    /// </summary>
    public Slot_Play_Hero_Info GetMonsterFirstSlot()
    {
        Slot_Play_Hero_Info slotPlayHeroInfo = null;
        for (int i = 0; i < 3; ++i)
        {
            if (false == m_arraySlotMonsterInfo[i].isEmpty)
            {
                slotPlayHeroInfo = m_arraySlotMonsterInfo[i];
                break;
            }
        }
        return slotPlayHeroInfo;
    }
}
