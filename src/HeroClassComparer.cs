/*
 * Sorts friend and tag lists. The three FriendInfo comparers negate CompareTo, so higher hero
 * class, higher level or later login comes first. JoinTimeComparer is ascending, so the tag with
 * the fewest remaining seconds comes first.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class HeroClassComparer : IComparer<FriendInfo>
{
    public int Compare(FriendInfo lhs, FriendInfo rhs)
    {
        return lhs.m_HeroInfo.recordHeroInfo.HeroDescInfo.Class.CompareTo(rhs.m_HeroInfo.recordHeroInfo.HeroDescInfo.Class) * -1;
    }
}

public class HeroLevelComparer : IComparer<FriendInfo>
{
    public int Compare(FriendInfo lhs, FriendInfo rhs)
    {
        return lhs.m_HeroInfo.lv.CompareTo(rhs.m_HeroInfo.lv) * -1;
    }
}

public class JoinTimeComparer : IComparer<friend_tag_info_v25>
{
    public int Compare(friend_tag_info_v25 lhs, friend_tag_info_v25 rhs)
    {
        return lhs.remain_sec.CompareTo(rhs.remain_sec);
    }
}

public class FriendLoginTimeComparer : IComparer<FriendInfo>
{
    public int Compare(FriendInfo lhs, FriendInfo rhs)
    {
        return lhs.LoginTime.CompareTo(rhs.LoginTime) * -1;
    }
}
