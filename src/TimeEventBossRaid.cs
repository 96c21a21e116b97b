/*
 * Keeps a list of boss raid period entries and answers queries over it in list order: the first
 * active entry, the first entry not timed out, the last entry, and the first inactive entry.
 * InsertEventInfo and GetRaidList both empty the held list before filling it, so it holds either a
 * single entry or the caller's own list object.
 */
using System.Collections.Generic;

public class TimeEventBossRaid
{
    public TimeEventBossRaid()
    {

    }
    /// <summary>
    /// The list every Find method scans; after GetRaidList it is the caller's list object, so later
    /// changes the caller makes show up here.
    /// </summary>
    private List<BossRaidPeriodinfo> m_BossRaidList = new List<BossRaidPeriodinfo>();

    public void ClearAll()
    {
        m_BossRaidList.Clear();
    }

    public void ClearEventInfo()
    {
        m_BossRaidList.Clear();
    }

    public BossRaidPeriodinfo FindBossRaidCurrentEventInfo()
    {
        List<BossRaidPeriodinfo> List = m_BossRaidList;
        for(int i = 0; i < List.Count; ++i)
        {
            if(true == List[i].IsActive())
            {
                return List[i];
            }
        }
        return null;
    }

    /// <summary>
    /// The first entry not yet timed out may be either the running one or an upcoming one.
    /// </summary>
    public BossRaidPeriodinfo FindBossRaidNextEventInfo()
    {
        List<BossRaidPeriodinfo> List = m_BossRaidList;
        for(int i = 0; i < List.Count; ++i)
        {
            if(false == List[i].IsTimeOut())
            {
                return List[i];
            }
        }
        return null;
    }


    /// <summary>
    /// With any entries, the first pass returns the last element if it is non-null; an empty list
    /// or a null last element yields null.
    /// </summary>
    public BossRaidPeriodinfo FindBossRaidLastEventInfo()
    {
        List<BossRaidPeriodinfo> List = m_BossRaidList;
        for (int i = 0; i < List.Count; ++i)
        {
            if (null != List[List.Count - 1])
            {
                return List[List.Count - 1];
            }
        }
        return null;
    }

    /// <summary>
    /// Replaces all entries with the one given; passing null leaves the list empty.
    /// </summary>
    public void InsertEventInfo(BossRaidPeriodinfo i_buffinfo)
    {
        m_BossRaidList.Clear();
        if(null != i_buffinfo)
        {
            m_BossRaidList.Add(i_buffinfo);
        }
    }

    /// <summary>
    /// Empties the list object held now, then keeps the caller's list by reference and returns it;
    /// a null argument leaves the old list emptied and returns null.
    /// </summary>
    public List<BossRaidPeriodinfo> GetRaidList(List<BossRaidPeriodinfo> i_bossraidlist)
    {
        m_BossRaidList.Clear();
        if(null != i_bossraidlist)
        {
            return m_BossRaidList = i_bossraidlist;
        }
        return null;
    }

    /// <summary>
    /// Uses the opposite test of FindBossRaidCurrentEventInfo and returns the first entry whose
    /// IsActive is false; null when every entry is active or the list is empty.
    /// </summary>
    public BossRaidPeriodinfo GetCurrentBossRaidinfo()
    {
        List<BossRaidPeriodinfo> List = m_BossRaidList;
        for (int i = 0; i < List.Count; ++i)
        {
            if (false == List[i].IsActive())
            {
                return List[i];
            }
        }
        return null;
    }
}
