/*
 * Holds guild giant boss state for the guild and for each member, plus the shape of a guild shop
 * purchase request. The regen timer stores an absolute local-clock expiry, so reads stay current
 * without updates.
 */
using System;
using UnityEngine;

public class GuildGiantBossInfo
{
    private DateTime m_ExpiredTime = DateTime.MinValue;

    public int RegenRemainSec
    {
        get
        {
            TimeSpan Diff = m_ExpiredTime - DateTime.Now;
            // Truncates toward zero and clamps negatives, so a passed expiry reads 0.
            return Mathf.Max(0, (int)Diff.TotalSeconds);
        }
        set
        {
            // Nonzero values get two extra seconds: setting 60 stores now plus 62, and an
            // immediate read gives 61 after truncation. Zero expires at once.
            if (value == 0)
            {
                m_ExpiredTime = DateTime.Now.AddSeconds(value);
            }
            else
            {
                m_ExpiredTime = DateTime.Now.AddSeconds(value+2);
            }
        }
    }

    public bool IsClear;
    public bool IsPass;
    public int BossDamage;
    public bool CanReward;
    public int MissionIndex;
    public int BossNo;
    public ulong RegenPrice;
    public int reward_count = 0;
    public int[] reward_shop_indices = new int[3] { 0, 0, 0 };
    public int[] reward_shop_counts = new int[3] { 0, 0, 0 };

    public void Clear()
    {
        IsClear = false;
        IsPass = false;
        BossDamage = 0;
        CanReward = false;
        MissionIndex = 0;
        BossNo = 0;
    }
}

public class GuildGiantBossClannerInfo
{
    public bool IsParticipate;
    public int TryCnt;
    public int DamageAmount;
    public bool IsReward;
    public bool IsLastDamage;
    public ushort Ranking;

    public void Clear()
    {
        IsParticipate = false;
        TryCnt = 0;
        DamageAmount = 0;
        IsReward = false;
        IsLastDamage = false;
        Ranking = 0;
    }
}
public class GuildShopPurchaseRequestInfo
{
    public string ShopType;
    public int ShopIndex;
    public int RequestCount;
}
