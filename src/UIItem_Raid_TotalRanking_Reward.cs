/*
 * Shows one row of the weekly raid ranking rewards; assigning RewardRecord stores the record and
 * redraws the row at once.
 */
using UnityEngine;

public class UIItem_Raid_TotalRanking_Reward : cUIScrollListBase
{
	public UILabel m_Label_Rank;
	public UILabel m_Label_RankDesc;
	public UISprite m_Sprite_Gem;
	public UILabel m_Label_Gem;
	public UISprite m_Sprite_DimensionStone;
	public UILabel m_Label_DimensionStone;
	public UISprite m_Sprite_GemBig;
	public UILabel m_Label_GemBig;

	Record_RaidWeeklyReward m_RewardRecord;
	public Record_RaidWeeklyReward RewardRecord
	{
		set
		{
			m_RewardRecord = value;
			UpdateInfo();
		}
	}

	/// <summary>
	/// All six reward widgets are hidden first, so a reused row never keeps the previous record's
	/// layout.
	/// </summary>
	public void UpdateInfo()
	{
        m_Sprite_Gem.gameObject.SetActive(false);
        m_Label_Gem.gameObject.SetActive(false);
        m_Sprite_DimensionStone.gameObject.SetActive(false);
        m_Label_DimensionStone.gameObject.SetActive(false);
        m_Sprite_GemBig.gameObject.SetActive(false);
        m_Label_GemBig.gameObject.SetActive(false);

		m_Label_Rank.text = m_RewardRecord.Index.Value.ToString();
		m_Label_RankDesc.text = LocaleString.Find(m_RewardRecord.DescKey);

		// The gem and stone pair shows only when both counts are positive; otherwise only the big
		// gem shows, e.g. gems 100 and stones 0 gives "x100".
		if (m_RewardRecord.GemStoneCount > 0 && m_RewardRecord.DimensionStoneCount > 0)
		{
			m_Sprite_Gem.gameObject.SetActive(true);
			m_Label_Gem.gameObject.SetActive(true);
			m_Label_Gem.text = string.Format("x{0}", m_RewardRecord.GemStoneCount);
			m_Sprite_DimensionStone.gameObject.SetActive(true);
			m_Label_DimensionStone.gameObject.SetActive(true);
			m_Label_DimensionStone.text = string.Format("x{0}", m_RewardRecord.DimensionStoneCount);
		}
		else 
		{
			m_Sprite_GemBig.gameObject.SetActive(true);
			m_Label_GemBig.gameObject.SetActive(true);
			m_Label_GemBig.text =  string.Format("x{0}", m_RewardRecord.GemStoneCount);
		}
	}
}
