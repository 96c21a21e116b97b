/*
 * Scroll-list row for one season ranking reward: the caller sets Rank, RankDescKey and
 * RewardCount, then UpdateInfo writes them into the three labels.
 */
using System;
using UnityEngine;

public class UIItem_Siege_SeasonRanking_Reward : cUIScrollListBase
{
    public UILabel label_Rank;
    public UILabel label_RankDesc;
    public UILabel label_Gem;

    private int iIndex = 0;
    public int Index{ get{ return iIndex; } set{ iIndex = value;} }

	private int rewardCount = 0;
	public int RewardCount{ get { return rewardCount; } set { rewardCount = value; } }

    private string rank = string.Empty;
    public string Rank { get { return rank; } set { rank = value; } }

	private string rankDescKey = string.Empty;
	public string RankDescKey { get { return rankDescKey; } set { rankDescKey = value; } }

	
	public override void OnDestroy()
	{
		base.OnDestroy();
		
        label_Rank = null;
        label_RankDesc = null;
        label_Gem = null;
	}
	
	public void UpdateInfo()
	{
        // Rank and RankDescKey are both used as lookup keys for LocaleString.Find rather than
        // shown directly; the count is shown as, for example, x500.
        label_Rank.text = LocaleString.Find(rank);
        label_RankDesc.text = LocaleString.Find(rankDescKey);
        label_Gem.text = "x" + rewardCount.ToString();
	}
}
