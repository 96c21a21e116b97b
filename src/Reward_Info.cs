/*
 * Keeps three dictionaries of Candidate_RewardItem keyed by index: current reward items, every
 * reward item inserted, and candidates. It also holds a soul stone count, and the most recently
 * constructed object is exposed through instance. InsertRewardItemList fills the reward and
 * all-items lists together. Removal touches only the reward list, so the all-items list keeps
 * items after they leave it.
 */
using System.Collections.Generic;

using GameKernel;

public class Reward_Info
{
    private int soulStoneCount = 0;

    private static Reward_Info _instance = null;
    private Dictionary<int, Candidate_RewardItem> m_AllRewardItemList = new Dictionary<int, Candidate_RewardItem>();
    private Dictionary<int, Candidate_RewardItem> m_RewardItemList = new Dictionary<int, Candidate_RewardItem>();
    private Dictionary<int, Candidate_RewardItem> m_CandidateRewardItemList = new Dictionary<int, Candidate_RewardItem>();

    public Reward_Info()
    {
        _instance = this;
    }

	// Property
    #region Property
	// Instance
	static	public Reward_Info	instance
	{
		get
		{
			return _instance;
		}
	}

    public Dictionary<int, Candidate_RewardItem> AllRewardItemList
    {
        get
        {
            return m_AllRewardItemList;
        }
    }

    public Dictionary<int, Candidate_RewardItem> RewardItemList 
    {
		get
		{
			return m_RewardItemList;
		}
	}

    public Dictionary<int, Candidate_RewardItem> CandidateRewardItemList
    {
        get
        {
            return m_CandidateRewardItemList;
        }
    }

    public int SoulStoneCount
    {
        get
        {
            return soulStoneCount;
        }

        set
        {
            soulStoneCount = value;
        }
    }
	#endregion
	
	// General Function
	#region General Function
	// Reset
	public void	Reset()
	{
		// Also zeroes soulStoneCount, which Initialize leaves alone.
		m_CandidateRewardItemList.Clear();
        m_RewardItemList.Clear();
        m_AllRewardItemList.Clear();

        soulStoneCount = 0;
	}
	
	// Initialize
	public void	Initialize()
	{
        m_CandidateRewardItemList.Clear();
        m_RewardItemList.Clear();
        m_AllRewardItemList.Clear();
	}

    // Find
    public Candidate_RewardItem Find_RewardItem(int i_iIndex)
    {
        // Returns null for an unknown index rather than throwing.
        if (m_RewardItemList.ContainsKey(i_iIndex) == false)
            return null;

        return m_RewardItemList[i_iIndex];
    }
	
	// Insert
	public void InsertRewardItemList(int i_iIndex, Candidate_RewardItem i_rewardItem)
	{
		// An index already in the reward list is replaced there. It is replaced in the all-items
		// list only if that list also has it.
		if (m_RewardItemList.ContainsKey(i_iIndex) == true)
		{
            m_RewardItemList.Remove(i_iIndex);
			m_RewardItemList.Add(i_iIndex, i_rewardItem);

            if (m_AllRewardItemList.ContainsKey(i_iIndex) == true)
            {
                m_AllRewardItemList.Remove(i_iIndex);
                m_AllRewardItemList.Add(i_iIndex, i_rewardItem);
            }
		}
		else
		{
			m_RewardItemList.Add(i_iIndex, i_rewardItem);
            // The index may already be in the all-items list, for example after
            // RemoveRewardItemList removed it only from the reward list.
            m_AllRewardItemList[i_iIndex] = i_rewardItem;
		}
	}

	public void	RemoveRewardItemList(int i_iIndex)
	{
		// Unknown indexes are ignored.
		if (m_RewardItemList.ContainsKey(i_iIndex) == true)
		{
			m_RewardItemList.Remove(i_iIndex);
		}
	}

   // Find
    public Candidate_RewardItem Find_Candidate_RewardItem(int i_iIndex)
    {
        if (m_CandidateRewardItemList.ContainsKey(i_iIndex) == false)
            return null;

        return m_CandidateRewardItemList[i_iIndex];
    }

    // Insert
    public void InsertCandidateRewardItemList(int i_iIndex, Candidate_RewardItem i_rewardItem)
    {
        // A repeated index replaces the earlier candidate. Candidates are never copied into the
        // other two lists.
        if (m_CandidateRewardItemList.ContainsKey(i_iIndex) == true)
        {
            m_CandidateRewardItemList.Remove(i_iIndex);
            m_CandidateRewardItemList.Add(i_iIndex, i_rewardItem);
        }
        else
        {
            m_CandidateRewardItemList.Add(i_iIndex, i_rewardItem);
        }
    }

    public void RemoveCandidateRewardItemList(int i_iIndex)
    {
        if (m_CandidateRewardItemList.ContainsKey(i_iIndex) == true)
        {
            m_CandidateRewardItemList.Remove(i_iIndex);
        }
    }
	#endregion
}
