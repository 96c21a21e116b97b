/*
 * Holds castle records keyed by castle index, plus a current-castle record, behind a MonoBehaviour
 * singleton that finds an existing component or else creates a new GameObject for it. Lookups
 * return the stored objects themselves, so a change made through UpdateCastleStatus shows in every
 * reference obtained from FindCastleInfo.
 */
using UnityEngine;
using System.Collections.Generic;

public class GuildSiegeBattleManager : MonoBehaviour
{
	private static GuildSiegeBattleManager _instance;
	private Guild_CastleInfo m_CurCastleInfo;
	
	private Dictionary<int, Guild_CastleInfo> m_CastleInfoList = new Dictionary<int, Guild_CastleInfo>();
	
	public Guild_CastleInfo CurCastleInfo
	{
		get {
			return m_CurCastleInfo;
		}
	}
	
	/// <summary>
	/// Clearing _instance lets the next access find or create a fresh manager.
	/// </summary>
	void OnDestroy() {
		_instance = null;			
		m_CurCastleInfo = null;		
		m_CastleInfoList = null;	
	}	
	
	// Singleton property;
	public static GuildSiegeBattleManager instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType<GuildSiegeBattleManager>();
				if(_instance == null)
					_instance = new GameObject("GuildSiegeBattleManager").AddComponent<GuildSiegeBattleManager>();
			}
			return _instance;
		}
	}
	
	/// <summary>
	/// Copies the fields into the existing current-castle object rather than replacing it, so
	/// references already taken from CurCastleInfo see the new values.
	/// </summary>
	public void SetCurCastleInfo(Guild_CastleInfo i_CurCastleInfo) {
		m_CurCastleInfo.iIndex = i_CurCastleInfo.iIndex;
		m_CurCastleInfo.eStatus = i_CurCastleInfo.eStatus;
		m_CurCastleInfo.iCastleLevel = i_CurCastleInfo.iCastleLevel;
		m_CurCastleInfo.guild_no = i_CurCastleInfo.guild_no;
		m_CurCastleInfo.iScore = i_CurCastleInfo.iScore;
		m_CurCastleInfo.guild_name = i_CurCastleInfo.guild_name;
		m_CurCastleInfo.mark_icon_index = i_CurCastleInfo.mark_icon_index;
		m_CurCastleInfo.markBack_icon_index = i_CurCastleInfo.markBack_icon_index;
	}
	
	public void InsertCastleInfo(Guild_CastleInfo i_CastleInfo)
	{
		// Dictionary.Add throws on an index that is already present; UpdateCastleStatus changes
		// the status of a stored castle instead.
		m_CastleInfoList.Add(i_CastleInfo.iIndex, i_CastleInfo);	
	}
	
	public bool UpdateCastleStatus(int i_iIndex, Guild_CastleInfo.eCastleState i_Status)
	{
		if( m_CastleInfoList.ContainsKey(i_iIndex))
		{
			m_CastleInfoList[i_iIndex].eStatus = i_Status;
			return true;
		}
		return false;
	}
	
	public Guild_CastleInfo FindCastleInfo( int i_iIndex )
	{
		if( m_CastleInfoList.ContainsKey( i_iIndex ))
		{
			return m_CastleInfoList[ i_iIndex ];
		}
		
		return null;
	}
}
