/*
 * Comparers for sorting shop items, lucky box rewards, runes and guild users. Each returns the
 * negated ascending comparison where a descending order is needed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GameKernel;

public class GuildShopItemComparer_Lower : IComparer<GuildShopItem>
{
	/// <summary>
	/// Since false compares below true, negating the result puts new items first.
	/// </summary>
	public int Compare(GuildShopItem lhs, GuildShopItem rhs)
	{
		return lhs.IsNew.CompareTo(rhs.IsNew) * -1;
	}
}

public class LuckyBoxRewardInfoComparer_Index : IComparer<LuckyBoxRewardItem>
{
	#region << IComparer<T> 멤버 >>

	public int Compare(LuckyBoxRewardItem lhs, LuckyBoxRewardItem rhs)
	{
		return lhs.Index.CompareTo(rhs.Index);
	}

	#endregion
}

public class GuildUserComparer_GuildBattle : IComparer<GuildUserinfo>
{
	public int Compare(GuildUserinfo lhs, GuildUserinfo rhs)
	{
		return lhs.user_no.CompareTo(rhs.user_no);
	}
}

public class RuneComparer_LuckyRune : IComparer<Record_Rune_Info>
{
	/// <summary>
	/// Not negated, so runes that are not lucky sort before lucky ones.
	/// </summary>
	public int Compare(Record_Rune_Info lhs, Record_Rune_Info rhs)
	{
		return lhs.IsLucky.CompareTo(rhs.IsLucky);
	}
}

public class GuildUserInfoComparer_CountBattle : IComparer<GuildUserinfo>
{
	public int Compare(GuildUserinfo lhs, GuildUserinfo rhs)
	{
		// Sorts by total battle count, highest first, and breaks ties by score, highest first.
		if ( lhs.guildBattleTotalCount.CompareTo(rhs.guildBattleTotalCount) == 0 )
		{
			return lhs.score.CompareTo(rhs.score) * -1;
		}
		else
		{
			return lhs.guildBattleTotalCount.CompareTo(rhs.guildBattleTotalCount) * -1;
		}
	}
}

public class GuildUserInfoComparer_CountSiege : IComparer<GuildUserinfo>
{
	public int Compare(GuildUserinfo lhs, GuildUserinfo rhs)
	{
		// Sorts by private score, highest first, and breaks ties by siege battle count, highest
		// first.
		if(lhs.privateScore.CompareTo(rhs.privateScore) == 0)
		{
			return lhs.siegeBattleTotalCount.CompareTo(rhs.siegeBattleTotalCount) * -1;
		}
		else
		{
			return lhs.privateScore.CompareTo(rhs.privateScore) * -1;
		}
	}
}
