/*
 * Rank tier record, plus a lookup that maps a rank point total to a tier in the
 * Table_Arena_Net_League_Rank_Info table.
 */
using GameKernel;

public class Record_ArenaNetLeagueRankInfo : Record
{
	public readonly SecureInt Index = 0;
	public readonly SecureInt RankPoint = 0;
	public readonly string RankType = string.Empty;
	public readonly string SubRank = string.Empty;
	public readonly string SpriteName = string.Empty;

    /// <summary>
    /// Returns the first record in stored order whose RankPoint is strictly above rank_point; with
    /// thresholds 100 and 200, a total of 150 gives the 200 tier and a total of 200 gives null.
    /// </summary>
    public static Record_ArenaNetLeagueRankInfo FindRankInfo(int rank_point)
    {
        TableBase table = GameDatabase.FindTable("Table_Arena_Net_League_Rank_Info");
        for (int i = 0, count = table.Values.Count; i < count; ++i)
        {
            Record_ArenaNetLeagueRankInfo record_rank_info = table.Values[i] as Record_ArenaNetLeagueRankInfo;
            if (rank_point < record_rank_info.RankPoint)
            {
                return record_rank_info;
            }
        }

        return null;
    }
}
