/*
 * Keeps recruit candidates and recruit results as two dictionaries of HeroInfo keyed by id, with a
 * buy-mode flag and reward counters. The most recently constructed object is exposed through
 * instance. Inserts replace an entry that has the same id, and removes ignore unknown ids.
 */
using System.Collections.Generic;

using GameKernel;

public class RecruitHero_Info
{
	private bool							isBuyMode = false;
    private int rewardRareCount = 0;

	/// <summary>
	/// Starts at 3, and Reset sets it back to 3.
	/// </summary>
	private	int								rewardCount = 3;

    private	static	RecruitHero_Info		_instance						= null;
	private	Dictionary<int, HeroInfo>		m_RecruitHeroList 				= new Dictionary<int, HeroInfo>();
	private	Dictionary<int, HeroInfo>		m_RewardHeroList 				= new Dictionary<int, HeroInfo>();
	
    public RecruitHero_Info()
    {
        _instance = this;
    }

	// Property
    #region Property
	// Instance
	static	public RecruitHero_Info	instance
	{
		get
		{
			return _instance;
		}
	}

    // 용병모집 후보 리스트
    public Dictionary<int, HeroInfo> RecruitHeroList
	{
		get
		{
			return m_RecruitHeroList;
		}
	}

    // 용병모집 결과 리스트
    public Dictionary<int, HeroInfo> RewardHeroList
    {
        get
        {
            return m_RewardHeroList;
        }
    }

	public bool IsBuyMode
	{
		get
		{
			return isBuyMode;
		}
		
		set
		{
			isBuyMode	= value;
		}
	}

	public int RewardCount
	{
		get
		{
			return rewardCount;
		}

		set
		{
			rewardCount = value;
		}
	}

	public int RewardRareCount
	{
		get
		{
			return rewardRareCount;
		}

		set
		{
			rewardRareCount = value;
		}	
	}
	#endregion
	
	// General Function
	#region General Function
	// Reset
	public void	Reset()
	{
		// Clears both lists and restores isBuyMode and rewardCount; rewardRareCount keeps its
		// value.
		m_RecruitHeroList.Clear();
        m_RewardHeroList.Clear();

		isBuyMode                   = false;
		rewardCount					= 3;
	}
	
	// Initialize
	public void	Initialize()
	{
		// Clears only the candidate list; results, the buy flag and the counters stay.
		m_RecruitHeroList.Clear();
	}
	
	// Insert
	public void InsertRecruitHeroList(int i_iID, HeroInfo i_heroInfo)
	{
		// An existing id is removed and re-added with the new HeroInfo, so the last insert for an
		// id wins.
		if (m_RecruitHeroList.ContainsKey(i_iID) == true)
		{
            m_RecruitHeroList.Remove(i_iID);
			m_RecruitHeroList.Add(i_iID, i_heroInfo);
		}
		else
		{
			m_RecruitHeroList.Add(i_iID, i_heroInfo);
		}
	}

	public void	RemoveRecruitHeroList(int i_iID)
	{
		if (m_RecruitHeroList.ContainsKey(i_iID) == true)
		{
			m_RecruitHeroList.Remove(i_iID);
		}
	}

    // Insert
    public void InsertRewardHeroList(int i_iID, HeroInfo i_heroInfo)
    {
        if (m_RewardHeroList.ContainsKey(i_iID) == true)
        {
            m_RewardHeroList.Remove(i_iID);
            m_RewardHeroList.Add(i_iID, i_heroInfo);
        }
        else
        {
            m_RewardHeroList.Add(i_iID, i_heroInfo);
        }
    }

    public void RemoveRewardHeroList(int i_iID)
    {
        if (m_RewardHeroList.ContainsKey(i_iID) == true)
        {
            m_RewardHeroList.Remove(i_iID);
        }
    }
	#endregion
}
