/*
 * Shows the attendance reward panel. On Start it fills two explanation labels from
 * AttendRewardManager's attend count, then rebuilds the grid with one reward item per
 * attend-reward record that falls inside the current month. Awake registers the panel, stacks it
 * for undo and lets ShowHidePanel raise showFinished. Open only records the mode, and the mode
 * decides what the OK button does.
 */
using UnityEngine;
using GameKernel;


[UIPanelPrefab("Prefabs/UI/AttendReward/Panel_AttendRewardLoginEvent", "Anchor_Center")]
public class UIPanel_AttendRewardLoginEvent : MonoBehaviour
{
	public GameObject Grid;
	public GameObject AttendRewardPrefab;
	public UILabel LabelExplain;
	public UILabel LabelExplain2;
	/// <summary>
	/// Set true by the ShowHidePanel callback once the show animation ends; Start resets it to
	/// false.
	/// </summary>
	public bool showFinished = false;
	
#region member var
	// open state
	public enum E_OPEN_TYPE
	{
		Receive,  // 수령창으로 열림
		Confirm	// 확인창으로 열림
	}

	/// <summary>
	/// Stays Confirm until Open is called, so by default OK just hides the panel.
	/// </summary>
	E_OPEN_TYPE eOpenType = E_OPEN_TYPE.Confirm;
#endregion member var
	
	private void Awake()
	{
		PanelRoot.Register(this);
		GetComponent<ShowHidePanel>().onShowFinished = onShowFinished;
		UndoRoot.StackPanel(this, false);
	}
	
	private void onShowFinished()
	{
		showFinished = true;
	}
	
	void Start ()
	{
		showFinished = false;
		RefreshAttendRewardList();
	}

	void OnDestroy()
	{
		Grid = null;
		AttendRewardPrefab = null;
		LabelExplain = null;
		LabelExplain2 = null;
	}

#region public main Function
	public void Open( E_OPEN_TYPE openType )
	{
		eOpenType = openType;
	}

	public void RefreshAttendRewardList()
	{
		LabelExplain.text = string.Format(LocaleString.Find("Lobby.AttendReward.DailyBonus"), AttendRewardManager.instance.IndexToDay(AttendRewardManager.instance.attendCount));

		// 안내 레이블 변경
		int result = 28 - AttendRewardManager.instance.IndexToDay(AttendRewardManager.instance.attendCount);
		LabelExplain2.text = string.Format(LocaleString.Find("Lobby.AttendReward.DailyBonus2"), result);

		// Clearing first keeps a repeated refresh from stacking duplicate items in the grid.
		DeleteAllAttendRewardList();
		AddAttendRewardList();
	}

	public void AddAttendRewardList()
	{
		TableBase table = GameDatabase.FindTable("Table_Attend_Reward");
		Record_AttendInfo record_Info = null;
		foreach(Record record in table.Values)
		{
			record_Info = record as Record_AttendInfo;

			// Records whose Index fails InnerMonth are skipped and get no grid item.
			if( !AttendRewardManager.instance.InnerMonth((int)record_Info.Index) )
			{
				continue;
			}

			GameObject go = NGUITools.AddChild(Grid, AttendRewardPrefab );
			UIAttendRewardInfo attendReward = go.GetComponent<UIAttendRewardInfo>();
			attendReward.ItemInfo.index = (int)record_Info.ItemIndex;
			attendReward.ItemInfo.type = (int)record_Info.Type;
			attendReward.ItemInfo.amount = (int)record_Info.Amount;
			attendReward.iDay = (int)record_Info.Index;
			go.name = record_Info.Index.ToString();
			// Every ItemInfo field and iDay are set before UpdateInfo, which reads them.
			attendReward.UpdateInfo();
		}

		Grid.GetComponent<UIGrid>().Reposition();
	}

	public void DeleteAllAttendRewardList()
	{
		int numList = Grid.transform.childCount;
		
		if( numList <= 0)
		{
			return;
		}
		
		// Walks from the last child down, so destroying a child never shifts the indices still to
		// visit.
		for( int i = numList-1 ; i >= 0 ; --i)
		{
			Transform transform = Grid.transform.GetChild(i);

			if( transform == null )
				continue;
			
			GameObject go = transform.gameObject;
			
			if(go == null )
				continue;
			
			NGUITools.DestroyImmediate(go);
		}

		// Detaches whatever children are left, so the grid is empty before AddAttendRewardList
		// runs.
		Grid.transform.DetachChildren();
	}

#endregion : public main Function

	public void OnClick_Button_OK()
	{
		// While the touch lock is held, TryLock fails and the click is ignored.
		if (UITouchBlocker.TryLock(0.4f) == false)
			return;

		// In Receive mode, OK moves on to the confirm panel; in Confirm mode it closes this one.
		if( eOpenType == E_OPEN_TYPE.Receive )
		{
			PanelRoot.Show<UIPanel_AttendRewardConfirm>();
		}
		else
		{
			PanelRoot.Hide(this);
		}
	}
}
