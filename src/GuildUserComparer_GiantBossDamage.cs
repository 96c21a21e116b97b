/*
 * Orders guild users by giant boss damage with the highest damage first, because the ascending
 * comparison is negated.
 */
using System;
using System.Collections.Generic;

public class GuildUserComparer_GiantBossDamage : IComparer<GuildUserinfo>
{
	public int Compare(GuildUserinfo lhs, GuildUserinfo rhs)
	{
		return lhs.guildGiantBossClannerInfo.DamageAmount.CompareTo(rhs.guildGiantBossClannerInfo.DamageAmount) * -1;
	}
}
