/*
 * Sorts FriendInfo entries by hero class, highest class first, because the ascending CompareTo
 * result is multiplied by -1.
 */
using System;
using System.Collections.Generic;

// 영웅 등급 순
public class NetPlayHeroClassComparer : IComparer<FriendInfo>
{
	public int Compare( FriendInfo lhs, FriendInfo rhs )
	{
		return lhs.m_HeroInfo.recordHeroInfo.HeroDescInfo.Class.CompareTo( rhs.m_HeroInfo.recordHeroInfo.HeroDescInfo.Class ) * -1;
	}
}
