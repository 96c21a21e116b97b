/*
 * Wraps a clan shop arrangement record and turns its remaining seconds into a countdown against
 * the app's real-time clock since startup. Assigning the record or calling Refresh restarts the
 * countdown, while expire_type and item_cnt read or write the record directly.
 */
using UnityEngine;
using LitJson;

public class ClanShopArrangeInfo
{
    private clan_shop_arrange m_clanShopArrange = null;
    private long m_expierd_time = 0L;

    public clan_shop_arrange ClanShopArrange
    {
        get { return m_clanShopArrange; }
        set
        {
            m_clanShopArrange = value;
            // The record must be non-null here, and fractional seconds are truncated: a record
            // with remain_sec 300, set at realtime 100.7, expires at 400.
            m_expierd_time = (long)Time.realtimeSinceStartup + m_clanShopArrange.remain_sec;
        }
    }
    public void Refresh()
    {
        // Reuses the remain_sec still held in the record, so the countdown restarts at its full
        // length.
        m_expierd_time = (long)Time.realtimeSinceStartup + m_clanShopArrange.remain_sec;
    }
    public long remain_sec
    {
        get
        {
            // Expiry 400 read at realtime 250.2 gives 150, and anything past 400 gives 0.
            long remain_time = m_expierd_time - (long)Time.realtimeSinceStartup;
            if (remain_time <= 0)
                return 0;
            else
                return remain_time;
        }
    }
    public string expire_type
    {
        get
        {
            return m_clanShopArrange.expire_type;
        }
    }
    public long item_cnt
    {
        get
        {
            return m_clanShopArrange.item_cnt;
        }
        set
        {
            m_clanShopArrange.item_cnt = value;
        }
    }
}
