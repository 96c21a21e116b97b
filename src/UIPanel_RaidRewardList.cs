/*
 * Shows the reward list for one boss raid difficulty. Setting RaidDifficultyIndex starts a
 * coroutine that scans the difficulty reward table for matching records, sets the title text and
 * colour, and collects their rewards. It then clears and rebuilds the scrolling list. The list
 * calls UpdateItem with each row's index, and UpdateItem reads that row's description from the
 * collected rewards.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[UIPanelPrefab("Prefabs/UI/Panel_RaidRewardList", "Anchor_Center")]
public class UIPanel_RaidRewardList : MonoBehaviour
{
	public UILabel Label_title;
	public UISprite Sprite_title;
	
	public GameObject	DragPanel;
	public GameObject	Grid;	
	
	int raidDifficultyIndex = 0;
	public List<Record_RewardInfo> m_BossRaidRewardList = new List<Record_RewardInfo>();

	void Awake()
	{
		PanelRoot.Register<UIPanel_RaidRewardList>(this);
		
		UndoRoot.StackPanel<UIPanel_RaidRewardList>(this, false);
	}
	
	public int RaidDifficultyIndex
	{
		set
		{
			raidDifficultyIndex = value;
			
			RefreshRewardList();
		}
	}

	void RefreshRewardList()
	{
		StartCoroutine(Coroutine_RefreshRewardList());
	}
	
	IEnumerator Coroutine_RefreshRewardList()
	{
		// Index zero stops the coroutine at once, so the previous title and list remain.
		if(0 == raidDifficultyIndex)
			yield break;
		
		m_BossRaidRewardList.Clear();
		
		Record_BossRaidDifficultyReward DifficultyReward = null;
		
		GameKernel.TableBase table = GameKernel.GameDatabase.FindTable("Table_BossRaid_DifficultyReward");
		// Every matching record adds its rewards, so the title and colour come from the last
		// match.
		foreach(GameKernel.IRecord record in table.Values)
		{
			DifficultyReward = record as Record_BossRaidDifficultyReward;
			if(null != DifficultyReward)
			{
				if(raidDifficultyIndex == DifficultyReward.Index)
				{
					Label_title.text = DifficultyReward.DifficultyDesc;
					Sprite_title.color = new Color(DifficultyReward.RedColor, DifficultyReward.GreenColor, DifficultyReward.BlueColor);
					
					for(int i=0; i<DifficultyReward.RewardInfo.Length; i++)
					{
						m_BossRaidRewardList.Add( DifficultyReward.RewardInfo[i] );
					}
				}							
			}			
		}
		
		yield return StartCoroutine(Coroutine_DeleteAllDetailList());
		yield return StartCoroutine(Coroutine_AddDetailList());
	}
	
	void OnClick_Confirm()
	{
		PanelRoot.Hide(this);
	}
	
	void UpdateItem(UIListItem item, int index)
	{
		UIItem_RaidReward detailItem = item.Target.GetComponent<UIItem_RaidReward>();
		if(null != detailItem)
		{
			// An index past the collected rewards leaves that item unchanged.
			if(index >= m_BossRaidRewardList.Count)
				return;
			
			detailItem.UpdateDetainInfo(m_BossRaidRewardList[index].Description);
		}
	}
	
	IEnumerator Coroutine_AddDetailList()
	{
		if(null == m_BossRaidRewardList)
			yield break;
	
		UIPanel panel = NGUITools.FindInParents<UIPanel>(DragPanel);		
		// Static widgets are switched off while the list is built, and the saved setting is
		// restored at the end.
		bool widgetsAreStatic = panel.widgetsAreStatic;
		panel.widgetsAreStatic = false;
		yield return StartCoroutine(DragPanel.GetComponent<UIDraggablePanel2>().Coroutine_Init(m_BossRaidRewardList.Count, UpdateItem, new WaitForEndOfFrame()));
        // Waits frame by frame until the draggable panel reports InitComplete, then lays out the
        // grid.
        while (false == DragPanel.GetComponent<UIDraggablePanel2>().InitComplete)
        {
            yield return new WaitForEndOfFrame();
        }
		Grid.GetComponent<UIGrid>().Reposition();
		DragPanel.GetComponent<UIDraggablePanel2>().ResetPosition();
		panel.Refresh();
		panel.widgetsAreStatic = widgetsAreStatic;
	}
	
	IEnumerator Coroutine_DeleteAllDetailList()
	{		
		DragPanel.GetComponent<UIDraggablePanel2>().RemoveAll();
		yield break;
	}
	
	public void ReFreshRuneList()
	{
		StartCoroutine(Coroutine_RefreshRewardList());
	}
}
