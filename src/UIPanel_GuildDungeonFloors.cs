/*
 * Builds the guild dungeon tower as a grid of floor nodes, one for each stage in stage group 92
 * that has a stage record, and scrolls to the floor to show. Start and RefreshInfo both read
 * GuildManager's clear records to find the highest cleared mission. They turn it into a current
 * floor capped at 40 and tag each floor try, cleared or lock; RefreshInfo first destroys the
 * existing nodes. Both also pass the current floor to UIPanel_GuildDungeonInfo when a reward
 * record exists for it. When the show animation ends, onShowFinished picks a floor from the same
 * clear records and Coroutine_ShowFloor scrolls it into view.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/GuildDungeon/Panel_GuildDungeonFloors", "Anchor_Center")]
class UIPanel_GuildDungeonFloors : MonoBehaviour
{
	[SerializeField]
	GameObject prefabFloor;
	[SerializeField]
	UIGrid gridFloors;
	[SerializeField]
	UIDraggablePanel draggablePanel;
	/// <summary>
	/// Indexed by floor number rather than by stage order, and its length is the stage count plus
	/// one.
	/// </summary>
	GameObject[] floors;

	public UIDraggablePanel ScrollPanel
	{
		get { return draggablePanel; }
	}

	public bool CanClickFloor
	{
		get;
		private set;
	}

	void Awake()
	{
		PanelRoot.Register(this);

		// Hooks the panel's show animation so that onShowFinished runs once the animation
		// completes.
		GetComponent<ShowHidePanel>().onShowFinished = this.onShowFinished;
	}

	void Start()
	{
		StageManager.StageGroup stageGroup = StageManager.instance.FindStageGroup(92);
		if (stageGroup == null)
		{
			Debug.LogError("null group " + 92);
			return;
		}
		// Starting at 40000 means that, with no clear records, the highest mission stays 40000
		// before it is converted to a floor.
		int maximumClearMission = 40000;

		foreach (var data in GuildManager.instance.GuildDunseonClearinfo)
		{
			if (maximumClearMission < data.Value.mission_index)
				maximumClearMission = data.Value.mission_index;
		}
		// The floor to try is one above the highest cleared floor, and the cap keeps it at 40 or
		// below.
		int playerMaximumClearFloor = Record_GuildDungeonReward_Info.FloorNumber(maximumClearMission) + 1;
		if (playerMaximumClearFloor > 40)
			playerMaximumClearFloor = 40;

        floors = new GameObject[stageGroup.stageList.Count+1];

		foreach (var stage in stageGroup.stageList)
		{
			int floorNumber = Record_GuildDungeonReward_Info.FloorNumber(stage.Index);
			int mission_index = Record_GuildDungeonReward_Info.MissionIndex(floorNumber);

			Stage_Info stageInfo = WorldMapManager.instance.FindRecordStageInfo(mission_index);
			if (stageInfo == null)
			{
				continue;
			}

			GameObject floorObject = NGUITools.AddChild(gridFloors.gameObject, prefabFloor);
            // For example, floor 7 is named TowerFloor_007.
            floorObject.name = string.Format("TowerFloor_{0:D3}", floorNumber);
		
			UINode_GuildDungeonFloor floorItem = floorObject.GetComponent<UINode_GuildDungeonFloor>();

			string floorState = string.Empty;

			// With a current floor of 5, floors 1 to 4 become cleared, floor 5 becomes try and
			// floor 6 onward become lock.
			if (playerMaximumClearFloor == floorNumber)
				floorState = "try";
			else if (playerMaximumClearFloor > floorNumber)
				floorState = "cleared";
			else if (playerMaximumClearFloor < floorNumber)
				floorState = "lock";
			else
				floorState = "lock";

			floorItem.SetFloorInfo(floorNumber, floorState);

			floors[floorNumber] = floorObject;
		}

		// The reward table key is 40000 plus the floor number. Without a record, the info panel is
		// left unchanged.
		if (GameKernel.GameDatabase.FindRecord("Table_GuildDungeonReward", 40000 + playerMaximumClearFloor) != null)
		{
			PanelRoot.Get<UIPanel_GuildDungeonInfo>().SetFloorInfo(playerMaximumClearFloor);
		}

        // The last slot, whose index equals the stage count, gets the top-floor treatment.
        floors[floors.Length - 1].GetComponent<UINode_GuildDungeonFloor>().SetTopFloor();

		gridFloors.repositionNow = true;
	}

	void OnDestroy()
	{
		prefabFloor = null;
		gridFloors = null;
		draggablePanel = null;
		floors = null;
	}
    /// <summary>
    /// 타워 층 모두 삭제
    /// </summary>
    void DeleteAllStageList()
    {
        // Nothing happens when the grid has no children. Otherwise the owning UIPanel's
        // static-widget flag is turned off during deletion and its previous value is restored
        // afterward.
        int transCount = gridFloors.transform.childCount;
        if (transCount <= 0)
            return;

        UIPanel thisPanel = NGUITools.FindInParents<UIPanel>(gridFloors.gameObject);
        bool mode = thisPanel.widgetsAreStatic;
        thisPanel.widgetsAreStatic = false;

        // The loop runs from the last child down because DestroyImmediate removes each child at
        // once, which keeps the remaining indices valid.
        for (int i = transCount - 1; i >= 0; i--)
        {
            Transform trans = gridFloors.transform.GetChild(i);
            if (trans == null)
                continue;

            GameObject child = trans.gameObject;
            if (child == null)
                continue;

            NGUITools.DestroyImmediate(child);
        }
        // Detaches anything still parented to the grid, so childCount is zero before new floors
        // are added.
        gridFloors.transform.DetachChildren();
        thisPanel.widgetsAreStatic = mode;
    }
    /// <summary>
    /// 서버에 받은 데이터로 갱신
    /// </summary>
    public void RefreshInfo()
    {
        //기존 스테이지 리스트 삭제
        DeleteAllStageList();

        StageManager.StageGroup stageGroup = StageManager.instance.FindStageGroup(92);
        if (stageGroup == null)
        {
            Debug.LogError("null group " + 92);
            return;
        }

        int maximumClearMission = 40000;

        foreach (var data in GuildManager.instance.GuildDunseonClearinfo)
        {
            if (maximumClearMission < data.Value.mission_index)
                maximumClearMission = data.Value.mission_index;
        }

        bool isMaxStage = false;
        // Unlike Start, this remembers when the cap is reached. If the highest cleared floor
        // converts to 40 or more, the sum exceeds 40, isMaxStage is set, and floor 40 is shown as
        // cleared instead of try.
        int playerMaximumClearFloor = Record_GuildDungeonReward_Info.FloorNumber(maximumClearMission) + 1;
        if (playerMaximumClearFloor > 40)
        {
            playerMaximumClearFloor = 40;
            isMaxStage = true;
        }

        floors = new GameObject[stageGroup.stageList.Count + 1];

        foreach (var stage in stageGroup.stageList)
        {
            int floorNumber = Record_GuildDungeonReward_Info.FloorNumber(stage.Index);
            int mission_index = Record_GuildDungeonReward_Info.MissionIndex(floorNumber);

            Stage_Info stageInfo = WorldMapManager.instance.FindRecordStageInfo(mission_index);
            if (stageInfo == null)
            {
                continue;
            }

            GameObject floorObject = NGUITools.AddChild(gridFloors.gameObject, prefabFloor);
            floorObject.name = string.Format("TowerFloor_{0:D3}", floorNumber);

            UINode_GuildDungeonFloor floorItem = floorObject.GetComponent<UINode_GuildDungeonFloor>();

            string floorState = string.Empty;

            if (playerMaximumClearFloor == floorNumber)
            {
                floorState = "try";
                if (isMaxStage)
                    floorState = "cleared";
            }
            else if (playerMaximumClearFloor > floorNumber)
                floorState = "cleared";
            else if (playerMaximumClearFloor < floorNumber)
                floorState = "lock";
            else
                floorState = "lock";

            floorItem.SetFloorInfo(floorNumber, floorState);

            floors[floorNumber] = floorObject;
        }

        if (GameKernel.GameDatabase.FindRecord("Table_GuildDungeonReward", 40000 + playerMaximumClearFloor) != null)
        {
            PanelRoot.Get<UIPanel_GuildDungeonInfo>().SetFloorInfo(playerMaximumClearFloor);
        }

        floors[floors.Length - 1].GetComponent<UINode_GuildDungeonFloor>().SetTopFloor();

        gridFloors.repositionNow = true;
    }
	void onShowFinished()
	{
		// clearFloor and the search both start at -1. With no clear records, maximumClearMission
		// stays -1, clearFloor stays -1, and floor 1 is shown.
		int clearFloor = -1;
		int maximumClearMission = clearFloor;

		foreach (var data in GuildManager.instance.GuildDunseonClearinfo)
		{
			if (maximumClearMission < data.Value.mission_index)	//	가장높은 미션인덱스
				maximumClearMission = data.Value.mission_index;
		}

		if (maximumClearMission > 0)
		{
			int floorNumber = Record_GuildDungeonReward_Info.FloorNumber(maximumClearMission);
			clearFloor = Mathf.Max(clearFloor, floorNumber);
		}

		if (clearFloor < 1)
		{
			StartCoroutine(Coroutine_ShowFloor(floors[1]));
			return;
		}
        else if (clearFloor + 1 < floors.Length)
        {
            StartCoroutine(Coroutine_ShowFloor(floors[clearFloor + 1]));
            return;
        }

        StartCoroutine(Coroutine_ShowFloor(floors[clearFloor]));
	}

	IEnumerator Coroutine_ShowFloor(GameObject floorObject)
	{
		// Measures the floor widget in the draggable panel's space. The bounds are then stretched
		// vertically to at least the clip height, so the constraint offset moves the panel just
		// far enough to fit the stretched region.
		Bounds bound = NGUIMath.CalculateRelativeWidgetBounds(draggablePanel.transform, floorObject.transform);

		UIPanel scrollPanel = draggablePanel.GetComponent<UIPanel>();

		float maxY = Mathf.Max(bound.max.y, bound.min.y + scrollPanel.clipRange.w);
		float minY = Mathf.Min(bound.min.y, bound.max.y - scrollPanel.clipRange.w);

		bound.min = new Vector3(bound.min.x, minY, bound.min.z);
		bound.max = new Vector3(bound.max.x, maxY, bound.max.z);

		Vector3 offset = scrollPanel.CalculateConstrainOffset(bound.min, bound.max, draggablePanel.allignFromBottom);
		// Only vertical scrolling is applied. The spring runs at strength 13 and calls
		// onFinishedScroll when it is done.
		offset.x = 0f;
		offset.z = 0f;

		if (Mathf.Abs(offset.y) > 0f)
		{
			SpringPanel.Begin(draggablePanel.gameObject, draggablePanel.transform.localPosition + offset, 13f, onFinishedScroll);
		}

		// Set right after the spring starts, or at once when no scroll was needed;
		// onFinishedScroll sets it again when the spring ends.
		CanClickFloor = true;
		yield break;
	}

	void onFinishedScroll()
	{
		CanClickFloor = true;
	}

	public void AllClearSelectd()
	{
		int childCount = gridFloors.transform.childCount;
		if (childCount <= 0)
			return;

		// Clears the selection on every active floor node; inactive children and children without
		// the node component are skipped.
		for (int i = 0; i < childCount; i++)
		{
			Transform trans = gridFloors.transform.GetChild(i);
			if (trans == null)
				continue;

			GameObject child = trans.gameObject;
			if (child == null)
				continue;
			if (child.activeSelf == false)
				continue;

			UINode_GuildDungeonFloor item = child.GetComponent<UINode_GuildDungeonFloor>();

			if (null != item)
			{
				item.ClearSelected();
			}
		}
	}
}
