/*
 * Sorts friend tag entries by remain_sec in ascending order, so the entry with the smallest
 * remaining seconds comes first.
 */
using System;
using System.Collections.Generic;

// 시간 순
public class NetPlayJoinTimeComparer : IComparer<friend_tag_info_v25>
{
	public int Compare( friend_tag_info_v25 lhs, friend_tag_info_v25 rhs )
	{
		return lhs.remain_sec.CompareTo( rhs.remain_sec );
	}
}
