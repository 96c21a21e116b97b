/*
 * Builds the lucky box reward grid from m_LuckyBoxRewardItemList, which callers fill before
 * calling Refresh_RewardItemList. If the grid already has children, it only resets the scroll
 * position. Otherwise it sorts the list, creates one prefab child per reward and copies the reward
 * fields into it. It then lays out the grid and refreshes the panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using LitJson;
using BestHTTP;

public class UIGrid_LuckyBoxReward : MonoBehaviour
{
	public GameObject DragPanel;
	public GameObject Grid;
	
	public UICheckbox CheckBox;
	public UILabel label_Count;
	
	
	public Record_LuckyBoxType m_LuckyBoxRewardList = new Record_LuckyBoxType();
	public List<LuckyBoxRewardItem> m_LuckyBoxRewardItemList = new List<LuckyBoxRewardItem>();	
	
	public UIDraggablePanel Reward_DragPanel;
	public GameObject RewardItem_Prefab;

	
	void OnDestroy()
	{
		DragPanel = null;
		Grid = null;
		CheckBox = null;
		label_Count = null;
		
		m_LuckyBoxRewardList = null;
		m_LuckyBoxRewardItemList = null;
		
		Reward_DragPanel = null;
		RewardItem_Prefab = null;
	}
	
	IEnumerator Coroutine_Refresh_RewardItemList()
	{
		// Existing children mean the grid was already built, so later list changes are not shown
		// unless those children are removed.
		if (0 < Grid.transform.childCount) {
			Reward_DragPanel.ResetPosition();
			yield break;
		}
		
		m_LuckyBoxRewardItemList.Sort(new LuckyBoxRewardInfoComparer_Index());

		UIPanel panel = NGUITools.FindInParents<UIPanel>(Reward_DragPanel.gameObject);
		// Static widgets are switched off so the panel picks up the new children. The original
		// setting is restored after Refresh.
		bool widgetsAreStatic = panel.widgetsAreStatic;
		panel.widgetsAreStatic = false;
		
		GameObject itemInfo = null;
		for(int i=0;i<m_LuckyBoxRewardItemList.Count;i++)
		{
			itemInfo = NGUITools.AddChild(Grid, RewardItem_Prefab);
			itemInfo.GetComponent<UIItem_LuckyBoxReward>().rewardType = m_LuckyBoxRewardItemList[i].Type;
			itemInfo.GetComponent<UIItem_LuckyBoxReward>().rewardIndex = m_LuckyBoxRewardItemList[i].SubType;
			itemInfo.GetComponent<UIItem_LuckyBoxReward>().rewardAmount = m_LuckyBoxRewardItemList[i].Quantity;
			itemInfo.GetComponent<UIItem_LuckyBoxReward>().spriteName = m_LuckyBoxRewardItemList[i].SpriteName;
			itemInfo.GetComponent<UIItem_LuckyBoxReward>().UpdateInfo();
		}

		Reward_DragPanel.ResetPosition();
		Grid.GetComponent<UIGrid>().Reposition();

		panel.Refresh();
		panel.widgetsAreStatic = widgetsAreStatic;
	}

	public void Refresh_RewardItemList()
	{
		// The coroutine never yields past its early exit, so it runs to the end inside this
		// StartCoroutine call.
		StartCoroutine(Coroutine_Refresh_RewardItemList());
	}
}
