/*
 * Shows the electro mode shop entries as reward items: on each show it hides the frame, clears the
 * grid, adds one prefab instance per shopInfo entry, then shows the frame again. With no entries
 * it stops early, so the frame stays hidden and the old rows are not cleared.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[UIPanelPrefab("Prefabs/UI/EventDungeon/Panel_EventDungeonReward", "Anchor_Center")]
public class UIPanel_EventDungeonReward : MonoBehaviour
{
	#region Variables
	public GameObject DragPanel;
	public GameObject Grid;
	public GameObject Panel_Frame;
	public GameObject EventItem_Prefab;
	#endregion

	void Awake()
	{
		PanelRoot.Register<UIPanel_EventDungeonReward>(this);
		this.GetComponent<ShowHidePanel>().onShowFinished = onStart;
		// Registers onExit with UndoRoot, so the back action just hides this panel.
		UndoRoot.StackCommand(this, onExit);
	}
	
	void OnDestroy()
	{
		DragPanel = null;
		Grid = null;
		Panel_Frame = null;
		EventItem_Prefab = null;
	}

	void onStart()
	{
		StartCoroutine(Coroutine_RefreshEventDungeonShopList());
	}
	
	void onExit()
	{
		PanelRoot.Hide(this);
	}

	IEnumerator Coroutine_RefreshEventDungeonShopList()
	{
		Panel_Frame.SetActive(false);

		if( Player_Info.instance.EventDungeonMap[Player_Info.eEventDungeonMode.eElectro].shopInfo.Length == 0)
		{
			yield break;
		}
			
		yield return StartCoroutine(Coroutine_DeleteAllEventDungeonShopList());	
		yield return StartCoroutine(Coroutine_AddEventDungeonShopList());
		Panel_Frame.SetActive(true);
	}

	IEnumerator Coroutine_AddEventDungeonShopList()
	{
		UIPanel panel = NGUITools.FindInParents<UIPanel>(DragPanel);
		bool widgetsAreStatic = panel.widgetsAreStatic;
		
		panel.widgetsAreStatic = false;

		GameObject itemInfo = null;

		foreach(MailBoxShopInfo pos in Player_Info.instance.EventDungeonMap[Player_Info.eEventDungeonMode.eElectro].shopInfo)
		{
			// Each entry gets a new child of Grid. Rows are not reused, which is why every refresh
			// deletes the old ones first.
			itemInfo = NGUITools.AddChild(Grid, EventItem_Prefab);
			itemInfo.GetComponent<UIItem_EventDoungeonReward>().EventDungeon_RewardInfo= pos;
			itemInfo.GetComponent<UIItem_EventDoungeonReward>().UpdateInfo();

		}
		Grid.GetComponent<UIGrid>().Reposition();
		panel.Refresh();
		panel.widgetsAreStatic = widgetsAreStatic;
		yield break;
	}
	
	IEnumerator Coroutine_DeleteAllEventDungeonShopList()
	{
		int childCount = Grid.transform.childCount;
		
		if (0 >= childCount)
			yield break;
		
		UIPanel panel = NGUITools.FindInParents<UIPanel>(Grid);
		bool widgetsAreStatic = panel.widgetsAreStatic;
		panel.widgetsAreStatic = false;
		
		// Children are destroyed from last to first, so removing one does not shift the indices of
		// those still to visit.
		for (int i = childCount - 1; 0 <= i; --i)
		{
			Transform childTransform = Grid.transform.GetChild(i);
			
			if (null == childTransform)
				continue;
			
			GameObject child = childTransform.gameObject;
			
			if (null == child)
				continue;
			
			NGUITools.DestroyImmediate(child);
		}
		
		// Detaches whatever the loop skipped, so childCount starts from zero on the next refresh.
		Grid.transform.DetachChildren();
		panel.widgetsAreStatic = widgetsAreStatic;
	}


	void OnClick_Button_Close()
	{	
		PanelRoot.Hide(this);
	}
}
