/*
 * Sorts FriendInfo entries by hero level, highest level first, because the ascending CompareTo
 * result is multiplied by -1.
 */
using System;
using System.Collections.Generic;
using GameKernel;

// 영웅 레벨 순
public class NetPlayHeroLevelComparer : IComparer<FriendInfo>
{
	public int Compare( FriendInfo lhs, FriendInfo rhs )
	{
		return lhs.m_HeroInfo.lv.CompareTo( rhs.m_HeroInfo.lv ) * -1;
	}
}
