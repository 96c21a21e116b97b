using System.Collections.Generic;

/// <summary>
/// Orders mail by expiry time, the soonest first, as the mail tabs list it.
/// </summary>
public class ExpireTimeComparer : IComparer<mailinfo>
{
	public int Compare(mailinfo lhs, mailinfo rhs)
	{
		return lhs.expire_time.CompareTo(rhs.expire_time);
	}
}

/// <summary>
/// Orders friends by login time, the most recent first, as the friend lists show them and the
/// stamina gifts go out; the rule of FriendLoginTimeComparer.
/// </summary>
public class LoginTimeComparer : FriendLoginTimeComparer
{
}
