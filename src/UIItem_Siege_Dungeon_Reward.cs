/*
 * Shows one siege-dungeon reward. UpdateItem hides every icon in m_Sprite_Item, then, if a reward
 * was assigned through RewardItemInfo, shows the icon whose slot index equals the reward's type
 * and writes its name and x-prefixed count; with no reward, both labels are emptied.
 */
using UnityEngine;

public class UIItem_Siege_Dungeon_Reward : MonoBehaviour
{

	public UILabel m_Label_RewardName;
	public UILabel m_Label_RewardCount;
	
	public GameObject[] m_Sprite_Item = new GameObject[6];
	
	private SiegeDungeonRewardItem m_Record_RewardInfo;
	public SiegeDungeonRewardItem RewardItemInfo { set { m_Record_RewardInfo = value; } }
	
	void OnDestroy()
	{
		this.m_Label_RewardName =null;
		this.m_Label_RewardCount =null;
		this.m_Sprite_Item = null;
		this.m_Record_RewardInfo = null;
	}
	
	public void UpdateItem()
	{
		//처음상태모두 false 
		for ( int iLoop = 0; iLoop < m_Sprite_Item.Length; iLoop++)
		{
			// Empty slots in the icon array are skipped.
			if ( null == this.m_Sprite_Item[iLoop]) continue;
			if ( true == m_Sprite_Item[iLoop].activeSelf)
			{
				m_Sprite_Item[iLoop].SetActive(false);
			}
		}

		if ( null != m_Record_RewardInfo)
		{
			m_Sprite_Item[(int)m_Record_RewardInfo.type].SetActive(true);				
			m_Label_RewardName.text = m_Record_RewardInfo.Name;
			m_Label_RewardCount.text = "x" + m_Record_RewardInfo.Count.ToString();
		}
		else
		{
			m_Label_RewardName.text = string.Empty;
			m_Label_RewardCount.text = string.Empty;
		}
	}
	
}
