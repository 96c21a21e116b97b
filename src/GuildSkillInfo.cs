/*
 * Plain data for a guild skill tree: each level entry holds its level, a lock flag and a list of
 * buff entries with their own state and counts.
 */
using System.Collections.Generic;
using UnityEngine;

public class GuildSkill_TreeInfo
{
    public int SkillLv;
    public bool IsLock;
    public List<GuildSkill_Tree_BuffInfo> SkillList = new List<GuildSkill_Tree_BuffInfo>();
};

public class GuildSkill_Tree_BuffInfo
{
    public int         SkillLv;
    public Clan_Buff   BuffSkill;
    public bool        IsLock;
    public bool        IsUsed;
    public bool        IsSelected;

    public byte purchaseCount; // 적용횟수
    public byte buyCount;      // 입력횟수
};
