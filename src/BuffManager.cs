/*
 * Tracks four separate lists of BuffInfo objects (shop, event, per-hero event, guild shop) and
 * answers lookups across them. Inserts skip an object the list already Contains, index getters
 * return null rather than throwing past the end, and type lookups return the first match in list
 * order. GetActivateBuff and GetActiveBuffCount combine the active buffs of the shop, event and
 * guild-shop lists with the guild buffs held by GuildManager.instance, leaving the per-hero list
 * out. RefreshBuffList drops timed-out entries from all four lists and then asks GuildManager to
 * prune its own.
 */
using UnityEngine;
using System.Collections.Generic;

public class BuffManager
{
	/// <summary>
	/// Shop buffs; the only list whose pruning also starts a hero status update.
	/// </summary>
	List<BuffInfo> m_BuffShopList = new List<BuffInfo>();
	List<BuffInfo> m_BuffEventList = new List<BuffInfo>();
	/// <summary>
	/// Per-hero event buffs, matched in GetEventHeroBuffSKill by buff_value_1 and left out of the
	/// combined active views.
	/// </summary>
	List<BuffInfo> m_BuffEventHeroList = new List<BuffInfo>();

    List<BuffInfo> m_BuffGuildShopList = new List<BuffInfo>();

    /// <summary>
    /// These properties hand out the live lists, so anything a caller adds through them bypasses
    /// the Contains check in the Insert methods.
    /// </summary>
    public List<BuffInfo> BuffShopList { get { return m_BuffShopList; } }
    public List<BuffInfo> BuffEventList { get { return m_BuffEventList; } }
    public List<BuffInfo> BuffEventHeroList { get { return m_BuffEventHeroList; } }
    public List<BuffInfo> BuffGuildShopList { get { return m_BuffGuildShopList; } }

	public void ClearAll()
	{
		m_BuffShopList.Clear();
		m_BuffEventList.Clear ();
		m_BuffEventHeroList.Clear ();
		m_BuffGuildShopList.Clear ();
	}

	/// <summary>
	/// Builds a new list of active buffs in a fixed order (shop, event, own guild buffs, then guild
	/// shop) and returns the entry at i_index, or null past the end. For example, with 2 active
	/// shop buffs and 1 active event buff, index 2 yields the event buff and index 3 yields the
	/// first active guild buff, if there is one.
	/// </summary>
	public BuffInfo GetActivateBuff( int i_index )
	{
		List<BuffInfo> temp = new List<BuffInfo> ();
		temp.Clear ();

		foreach (BuffInfo info in m_BuffShopList) {
			if(info.IsActive()) temp.Add( info );
		}

		foreach (BuffInfo info in m_BuffEventList) {
			if(info.IsActive()) temp.Add( info );
		}

        //길드 버프 추가 
        if(GuildManager.instance.MyGuildInfo != null)
        {
            // Guild buffs are read only when the player has guild info; without it this source
            // adds nothing.
            foreach (BuffInfo info in GuildManager.instance.MyGuildInfo.guild_BuffList)
            {
                if (info.IsActive()) temp.Add(info);
            }
        }

        foreach (BuffInfo info in m_BuffGuildShopList)
        {
            if (info.IsActive()) temp.Add(info);
        }


        if (i_index < temp.Count) return temp[i_index];

		return null;
	}

	/// <summary>
	/// Returns buff_value_2 of the first per-hero buff whose buff_value_1 equals i_index, or 0 when
	/// that buff is inactive or no entry matches. The search stops at the first match, even if a
	/// later entry with the same key is active.
	/// </summary>
	public int GetEventHeroBuffSKill( int i_index )
	{
		foreach (BuffInfo info in m_BuffEventHeroList) {

			if( info.buff_value_1 == i_index )
			{
				if( info.IsActive () )
					return info.buff_value_2;
				else
					return 0;
			}
		}

		return 0;
	}
#region shop buff

	/// <summary>
	/// Duplicates are found with Contains, so whether two separate objects count as the same
	/// depends on BuffInfo's equality.
	/// </summary>
	public void InsertShopBuffInfo( BuffInfo i_buffinfo )
	{
		if (!m_BuffShopList.Contains (i_buffinfo)) {
			m_BuffShopList.Add (i_buffinfo);
		} 
	}

	public BuffInfo GetShopBuffInfo(int i_index)
	{
		if( i_index >= m_BuffShopList.Count ) return null;
		if (m_BuffShopList [i_index] == null) return null;

		return m_BuffShopList [i_index];
	}

    public BuffInfo FindShopBuffInfo( BuffInfo.FunctionType i_type )
    {
        foreach (BuffInfo info in m_BuffShopList)
        {
            if (i_type == info.buff_type)
                return info;
        }
        return null;
    }

    /// <summary>
    /// Reads buff_value_1 of the first shop buff of i_type whether or not it is active; gives 0
    /// when no shop buff has that type.
    /// </summary>
    public GameKernel.SecureInt FindShopBuffInfoValue(BuffInfo.FunctionType i_type)
	{
		foreach (BuffInfo info in m_BuffShopList) {
			if( i_type == info.buff_type)
				return info.buff_value_1;
		}
		return 0;
	}
	public void ClearShopBuffInfo()
	{
		m_BuffShopList.Clear ();
	}
#endregion

#region event buff
	public void InsertBuffEventInfo( BuffInfo i_buffinfo )
	{
		if (!m_BuffEventList.Contains (i_buffinfo)) {
			m_BuffEventList.Add(i_buffinfo);
		}
	}
	public BuffInfo GetBuffEventInfo(int i_index)
	{
		if( i_index >= m_BuffEventList.Count ) return null;
		if (m_BuffEventList [i_index] == null) return null;

		return m_BuffEventList [i_index];
	}
	
	public BuffInfo FindBuffEventInfo( BuffInfo.FunctionType i_type )
	{
		foreach (BuffInfo info in m_BuffEventList) {
			if( i_type == info.buff_type)
				return info;
		}
		return null;
	}
	
	/// <summary>
	/// Unlike FindBuffEventInfo, collects every event buff of i_type into a new list, which is
	/// empty when none match.
	/// </summary>
	public List<BuffInfo> FindBuffEventInfoList( BuffInfo.FunctionType i_type ) {

		List<BuffInfo> returnValue = new List<BuffInfo> ();
		returnValue.Clear ();

		foreach (BuffInfo info in m_BuffEventList) {
			if(i_type == info.buff_type)
				returnValue.Add(info);
		}

		return returnValue;
	}

	public void ClearBuffEventInfo()
	{
		m_BuffEventList.Clear ();
	}
#endregion

#region event buff for hero
	public void InsertBuffEventHeroInfo( BuffInfo i_buffinfo )
	{
		if (!m_BuffEventHeroList.Contains (i_buffinfo)) {
			m_BuffEventHeroList.Add(i_buffinfo);
		}
	}
	
	public BuffInfo GetBuffEventHeroInfo(int i_index)
	{
		if( i_index >= m_BuffEventHeroList.Count ) return null;
		if (m_BuffEventHeroList [i_index] == null) return null;
		
		return m_BuffEventHeroList [i_index];
	}

	public void ClearBuffEventHeroInfo()
	{
		m_BuffEventHeroList.Clear ();
	}
#endregion

#region Guild Shop buff
    public void InsertGuildShopBuffInfo(BuffInfo i_buffinfo)
    {
        if (!m_BuffGuildShopList.Contains(i_buffinfo))
        {
            m_BuffGuildShopList.Add(i_buffinfo);
        }
    }
    public BuffInfo GetGuildShopBuffInfo(int i_index)
    {
        if (i_index >= m_BuffGuildShopList.Count) return null;
        if (m_BuffGuildShopList[i_index] == null) return null;

        return m_BuffGuildShopList[i_index];
    }

    public BuffInfo FindGuildShopbuffInfo(BuffInfo.FunctionType i_type)
    {
        foreach (BuffInfo info in m_BuffGuildShopList)
        {
            if (i_type == info.buff_type)
                return info;
        }
        return null;
    }
    public void ClearGuildShopBuffInfo()
    {
        m_BuffGuildShopList.Clear();
    }
#endregion

	/// <summary>
	/// Counts active buffs across the same sources as GetActivateBuff, except that the guild's own
	/// buffs are counted by GuildManager instead of here.
	/// </summary>
	public int GetActiveBuffCount()
	{
        int count = 0;

        foreach (BuffInfo info in m_BuffShopList)
        {
            if (info.IsActive()) count++;
        }

        foreach (BuffInfo info in m_BuffEventList)
        {
            if (info.IsActive()) count++;
        }

        foreach (BuffInfo info in m_BuffGuildShopList)
        {
            if (info.IsActive()) count++;
        }

        count += GuildManager.instance.GetActiveGuildBuffCount();

        return count;
	}

	public void RefreshBuffList()
	{
		// i advances only when nothing is removed, because RemoveAt shifts the next item into slot
		// i; incrementing after a removal would skip that item.
		for( int i= 0 ; i< m_BuffShopList.Count ; )
		{
			if( m_BuffShopList[i].IsTimeOut() )
            {
                if (m_BuffShopList[i].buff_type == BuffInfo.FunctionType.CharacterStatusUp)
                {
                    m_BuffShopList.RemoveAt(i);
                    // One coroutine starts, with false, for each timed-out CharacterStatusUp buff,
                    // after the buff has already left the list.
                    RootScript.StartRootCoroutine(Player_Info.instance.Coroutine_Update_HerosStatusUpBuff(false));
                }
                else
                    m_BuffShopList.RemoveAt(i);
            }
				
			else
				++i;
		}

		for( int i= 0 ; i< m_BuffEventList.Count ; )
		{
			if( m_BuffEventList[i].IsTimeOut() )
				m_BuffEventList.RemoveAt(i);
			else
				++i;
		}

		for( int i= 0 ; i< m_BuffEventHeroList.Count ; )
		{
			if( m_BuffEventHeroList[i].IsTimeOut() )
				m_BuffEventHeroList.RemoveAt(i);
			else
				++i;
		}

		for( int i= 0 ; i< m_BuffGuildShopList.Count ; )
		{
			if( m_BuffGuildShopList[i].IsTimeOut() )
				m_BuffGuildShopList.RemoveAt(i);
			else
				++i;
		}

        // Guild buffs are pruned by GuildManager, after the local lists.
        GuildManager.instance.RefreshGuildBuffList();
	}

	public BuffManager() { }
}
