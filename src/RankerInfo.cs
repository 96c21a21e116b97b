/*
 * A plain data holder for one ranking entry: user number, level, hero index, name, rank, profile
 * image, vote points and five boolean flags, with strings defaulting to empty.
 */
using GameKernel;
using UnityEngine;

public class RankerInfo
{
    public long user_no;

    public int user_lv;

    public int user_HeroIndex;

    public string user_name = string.Empty;

    public long user_Ranking;

    public string profileImageUrl = string.Empty;

    public bool bVisibleKaKao = true;

    public double user_VoteRankingPoint;

    public bool IsWave;

    public bool IsArena;

    public bool IsPvpLeague;

    public bool IsTotalBattle;

    public bool IsTimeAttack;
}
