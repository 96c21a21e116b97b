using System.Collections.Generic;

/// <summary>
/// Orders a friends ranking by points, highest first; the rank numbers follow this order.
/// </summary>
public class RankingComparer : IComparer<UserRankingInfo_Total>
{
	public int Compare(UserRankingInfo_Total lhs, UserRankingInfo_Total rhs)
	{
		return rhs.user_RankingPoint.CompareTo(lhs.user_RankingPoint);
	}
}
