/*
 * Fills one reward row from the guild battle reward table row at index, showing index plus one as
 * the rank (index 0 reads 1); a missing row changes nothing.
 */
using UnityEngine;

public class UIItem_GuildBattleReward : cUIScrollListBase
{
	[SerializeField]
	UILabel m_Label_Rank;
	[SerializeField]
	UILabel m_Label_Desc;
	[SerializeField]
	UILabel m_Label_Count;

	public void UpdateInfo(int index)
	{
		Record_GuildBattleReward record = GameKernel.GameDatabase.FindRecord("Table_GuildBattle_Reward", index) as Record_GuildBattleReward;


		if(record == null)
			return;
		
		m_Label_Rank.text = string.Format("{0}", index+1);
		m_Label_Desc.text = record.Desc;
		m_Label_Count.text = string.Format("{0}", record.Gem);
        
    }
}
