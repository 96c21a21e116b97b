/*
 * Builds and refreshes the scrolling list of tower floors from stage group 91, reusing floor
 * objects already under the grid or creating them from the prefab. Refresh marks cleared floors
 * and the current one, then points UIPanel_TowerInfo at the floor to show; in auto-game mode the
 * current floor follows StartLevel_Info.getTowerAutoIndex instead of clear progress. When the
 * panel's show animation ends, onShowFinished scrolls to the next floor to climb through
 * Coroutine_ShowFloor, which also sets CanClickFloor and may start auto play. The reset path
 * checks gems, the first stage's clear and a monthly limit, asks for confirmation, calls the
 * server and refreshes.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

[UIPanelPrefab("Prefabs/UI/Tower/Panel_TowerFloors", "Anchor_Center")]
class UIPanel_TowerFloors : MonoBehaviour
{
	[SerializeField] GameObject prefabFloor;
	[SerializeField] UIGrid gridFloors;
	[SerializeField] UIDraggablePanel draggablePanel;

	/// <summary>
	/// Floor objects indexed by floor number; the array is rebuilt on every Refresh.
	/// </summary>
	GameObject[] floors;

	public UIDraggablePanel ScrollPanel { get { return draggablePanel; } }

    /// <summary>
    /// Set true by Coroutine_ShowFloor and by the scroll finish callback.
    /// </summary>
    public bool CanClickFloor { get; private set; }


	/*********************************
		Unity Method
	*********************************/

	void Awake()
	{
		PanelRoot.Register<UIPanel_TowerFloors>( this);
		
		// Hooks the panel's show-finished callback so the list scrolls once the panel has
		// appeared.
		GetComponent<ShowHidePanel>().onShowFinished = onShowFinished;
	}

	void Start()
	{
		Refresh();
	}

	void OnDestroy()
	{
		prefabFloor = null;
		gridFloors = null;
		draggablePanel = null;
		floors = null;
	}

	/*********************************
		Event Handler
	*********************************/

	public void Refresh(bool reposition = false)
    {
		var group = StageManager.instance.FindStageGroup(91);
		if (group == null) {
			Debug.LogError("null group " + 91);
			return;
		}

		// Starts at 20000 and only rises: the loop takes the largest index among the leading run
		// of cleared stages and stops at the first uncleared one, so cleared stages after a gap
		// are not counted.
		int lastClearIndex = 20000;

		foreach (var stage in group.stageList) {
			if (stage.isClear) lastClearIndex = Mathf.Max(lastClearIndex, stage.Index);
			else break;
		}

		int lastFloor = Record_TowerReward_Info.FloorNumber(lastClearIndex);
		
		// One slot past the stage count so floor numbers up to Count index it directly; the last
		// slot is treated as the top floor further down.
		floors = new GameObject[group.stageList.Count + 1];

		foreach (var stage in group.stageList) {
			int floorNumber = Record_TowerReward_Info.FloorNumber(stage.Index);
			int missionIndex = Record_TowerReward_Info.MissionIndex(floorNumber);

			var record = GameKernel.GameDatabase.FindRecord("Table_TowerReward", missionIndex) as Record_TowerReward_Info;
			if (record == null)
				continue;

			var stageInfo = WorldMapManager.instance.FindRecordStageInfo(missionIndex);
			if (stageInfo == null)
				continue;

			GameObject floorObject = null;

			// Floors are found by name with a three-digit floor number, e.g. floor 7 is
			// TowerFloor_007, so repeated Refresh calls reuse the same objects.
			var floorTransform = gridFloors.transform.FindChild( string.Format( "TowerFloor_{0:D3}", floorNumber ));

			// 이미 층이 있으면 갱신, 없으면 생성
			if( floorTransform == null )
			{
				floorObject = NGUITools.AddChild( gridFloors.gameObject, prefabFloor );
				floorObject.transform.name = string.Format( "TowerFloor_{0:D3}", floorNumber );
			}
			else
			{
				floorObject = floorTransform.gameObject;
			}

			var floor = floorObject.GetComponent<UINode_TowerFloor>();

			bool isCurrent = false;
			bool reSet = false;

			if (!GameOption.enableAutoGame)
			{
				// Manual play: when lastFloor equals the stage count that floor is current,
				// otherwise the floor after it, e.g. with 30 stages and lastFloor 4, floor 5 is
				// current.
				if (lastFloor == group.stageList.Count)
				{
					if (floorNumber == lastFloor)
					{
						isCurrent = true;
					}
				}
				else
				{
					if (floorNumber == lastFloor + 1)
					{
						isCurrent = true;
					}
				}

			}
			else if (GameOption.enableAutoGame)
			{
				// Auto play: the current floor is the one after the auto index's floor, and the
				// floor after lastFloor is flagged with reSet.
				if (floorNumber == Record_TowerReward_Info.FloorNumber(StartLevel_Info.getTowerAutoIndex) + 1)
				{
					isCurrent = true;
				}

				if (floorNumber == lastFloor + 1)
				{
					reSet = true;
				}
			}
			
			// The second argument tells the node whether its floor is at or below lastFloor.
			floor.SetFloorInfo(floorNumber,floorNumber <= lastFloor, isCurrent, reSet);

			floors[floorNumber] = floorObject;
		}

		// 현재보상 갱신 
		PanelRoot.Get<UIPanel_TowerMenu>().SetLastReward(0);

		// Chooses the floor for UIPanel_TowerInfo: the next index's floor if a reward record
		// exists for it, else the index's own floor, else no floor and only the last reward is
		// reset.
		if (GameOption.enableAutoGame)
		{
			if (GameKernel.GameDatabase.FindRecord("Table_TowerReward", StartLevel_Info.getTowerAutoIndex + 1) != null)
			{

				int floor = Record_TowerReward_Info.FloorNumber(StartLevel_Info.getTowerAutoIndex + 1);

				PanelRoot.Get<UIPanel_TowerInfo>().SetFloorInfo(floor);
			}
			
			else if (GameKernel.GameDatabase.FindRecord("Table_TowerReward", StartLevel_Info.getTowerAutoIndex) != null)
			{

				int floor = Record_TowerReward_Info.FloorNumber(StartLevel_Info.getTowerAutoIndex);

				PanelRoot.Get<UIPanel_TowerInfo>().SetFloorInfo(floor);

			}
			else
			{
				PanelRoot.Get<UIPanel_TowerMenu>().SetLastReward(0);
			}

		}
		else
		{
			// Same choice as above but driven by lastClearIndex; enableAutoGame is false in this
			// branch, so the ternaries below take lastClearIndex.
			if (GameKernel.GameDatabase.FindRecord("Table_TowerReward", (int)lastClearIndex + 1) != null)
			{

				int floor = Record_TowerReward_Info.FloorNumber(GameOption.enableAutoGame ? StartLevel_Info.getTowerAutoIndex + 1 : (int)lastClearIndex + 1);

				PanelRoot.Get<UIPanel_TowerInfo>().SetFloorInfo(floor);
			}
			else if (GameKernel.GameDatabase.FindRecord("Table_TowerReward", (int)lastClearIndex) != null)
			{

				int floor = Record_TowerReward_Info.FloorNumber(GameOption.enableAutoGame ? StartLevel_Info.getTowerAutoIndex + 1 : (int)lastClearIndex);

				PanelRoot.Get<UIPanel_TowerInfo>().SetFloorInfo(floor);

			}
			else
			{
				PanelRoot.Get<UIPanel_TowerMenu>().SetLastReward(0);
			}
		}

		// 최상층 뒷배경 보이게 처리
		floors[floors.Length - 1].GetComponent<UINode_TowerFloor>().SetTopFloor();

		gridFloors.repositionNow = true;

		// With reposition, the list scrolls to floor lastFloor, using floor 1 when lastFloor is
		// below 1.
		if (reposition) {
			// 현재 도전층 층이 보이도록 리스트를 보정
			StartCoroutine(Coroutine_ShowFloor(floors[Mathf.Max(1, lastFloor)]));
		}
	}

	void onShowFinished()
	{
		// Starts at -1 so that, with no cleared stage, it stays below 1.
		int lastFloor = -1;

		var group = StageManager.instance.FindStageGroup(91);
		
		foreach ( var stage in group.stageList) 
		{
			if (!stage.isClear)
				break;
			
			int floorNumber = Record_TowerReward_Info.FloorNumber(stage.Index);
			lastFloor = Mathf.Max(lastFloor, floorNumber);
		}

		// With nothing cleared the list scrolls to floor 1; otherwise the menu gets lastFloor as
		// the last reward and the list scrolls to the floor above it, or to lastFloor itself when
		// that is the last slot.
		if (lastFloor < 1) {
			StartCoroutine(Coroutine_ShowFloor(floors[1]));
		} else {
			PanelRoot.Get<UIPanel_TowerMenu>().SetLastReward(lastFloor);
			
			if (lastFloor + 1 < floors.Length)
				StartCoroutine(Coroutine_ShowFloor(floors[lastFloor + 1]));
			else
				StartCoroutine(Coroutine_ShowFloor(floors[lastFloor]));
		}
	}

	IEnumerator Coroutine_ShowFloor(GameObject floorObject)
	{
		Bounds bound = NGUIMath.CalculateRelativeWidgetBounds( draggablePanel.transform, floorObject.transform );
		UIPanel scrollPanel = draggablePanel.GetComponent<UIPanel>();

		// Stretches the floor's bounds to at least the clip height in both directions before
		// asking how far the panel must move to contain them, e.g. bounds -50..50 with clip height
		// 400 become -350..350.
		float maxY = Mathf.Max(bound.max.y, bound.min.y + scrollPanel.clipRange.w);
		float minY = Mathf.Min(bound.min.y, bound.max.y - scrollPanel.clipRange.w);

		bound.min = new Vector3(bound.min.x, minY, bound.min.z);
		bound.max = new Vector3(bound.max.x, maxY, bound.max.z);

		Vector3 offset = scrollPanel.CalculateConstrainOffset( bound.min, bound.max ,draggablePanel.allignFromBottom );
		// Only vertical scrolling is applied.
		offset.x = 0.0f;
		offset.z = 0.0f;

		if( Mathf.Abs( offset.y ) > 0.0f )
		{
			// Springs to the new position only when an offset is needed; onFinishedScroll runs
			// when the spring settles.
			SpringPanel.Begin( draggablePanel.gameObject, draggablePanel.transform.localPosition + offset, 13.0f, onFinishedScroll );
		}
		
		if (GameOption.enableAutoGame)
		{
			PanelRoot.Get<UIPanel_TowerMenu>().autoStartTower();
		}

		// Set at once, without waiting for the spring to finish.
		CanClickFloor = true;

		// There is no yield before this point, so the whole body runs inside the StartCoroutine
		// call.
		yield break;
	}

	void onFinishedScroll()
	{
		CanClickFloor = true;
	}

	public void AllClearSelectd()
	{
        int npcCount = gridFloors.transform.childCount;
        if (npcCount <= 0)
        {
            return;
        }

        // Inactive children are skipped; each active child with a UINode_TowerFloor has its
        // selection cleared.
        for (int i = 0; i < npcCount; ++i)
        {
            Transform Child_transform = gridFloors.transform.GetChild(i);
            if (Child_transform == null)
            {
                continue;
            }
            GameObject Child_gameObject = Child_transform.gameObject;
            if (Child_gameObject == null)
            {
                continue;
            }
            if (!Child_gameObject.activeSelf)
            {
                continue;
            }
            UINode_TowerFloor towerFloor = Child_gameObject.GetComponent<UINode_TowerFloor>();
            if (null != towerFloor)
            {
                towerFloor.ClearSelected();
            }
        }
	}

	public void OnClick_ResetStage()
	{
		// Checks run in order: enough gems, first tower stage cleared, monthly reset limit; each
		// failure shows a message and stops.
		if (Player_Info.instance.Gem < (uint)ConsoleValue.Find("TowerResetPrice"))
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Tower.ResetButton.NoGem"), null);
			return;
		}

		var group = StageManager.instance.FindStageGroup(91);
		if (!group.stageList[0].isClear)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Tower.ResetButton.NoClear"), null);
			return;
		}

		DateTime resetMonth = new DateTime(Player_Info.instance.TowerResetTime.Year, Player_Info.instance.TowerResetTime.Month, 1, 0, 0, 0);
		// The window runs from the first of the month of the last reset to the first of the next
		// month; inside it, with at least one reset recorded, the count is compared to
		// TowerResetCountMax, where a max of 0 counts as a limit of 1.
		if(resetMonth.AddMonths(1) > Player_Info.instance._serverDateTime.GetServerDateTime() && Player_Info.instance.TowerResetCount != 0)
        {
            if (Player_Info.instance.TowerResetCount >= ((Player_Info.instance.TowerResetCountMax != 0) ? Player_Info.instance.TowerResetCountMax : 1))
			{
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Tower.ResetButton.CountOver"), null);
				return;
			}
		}

		// The price is formatted into the prompt and passed to the gem dialog; OnResetStage runs
		// if the player agrees.
		PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage(
			string.Format(LocaleString.Find("Tower.ResetButton.YesNo"), (int)ConsoleValue.Find("TowerResetPrice")), (int)ConsoleValue.Find("TowerResetPrice"),
			OnResetStage, null
			);
	}

	public void OnResetStage()
	{
		StartCoroutine(Coroutine_ResetStage());
	}

	IEnumerator Coroutine_ResetStage()
	{
		// Sends the reset request with the user number through the encrypted web service and waits
		// for its reply.
		var ret = new WebServiceFacade<Game>();
		ret.Service.EShdValue = CryptoFacade._header;
		var function = CryptoFacade.EncryptCallServiceEx<o_game_tower_reset, i_game_tower_reset, Game>(
			ret,
			ret.Service.P_GAME_TOWER_RESET,
			ret.Service.BeginSP_CALL_RAW_GAME,
			ret.Service.EndSP_CALL_RAW_GAME,
			new i_game_tower_reset {
				i_user_no = Player_Info.instance.User_no,
			}
		);
		yield return function.coroutine;

		o_game_tower_reset output = function.Value;


		// A nonzero result goes to the shared error handler, and no local state is changed.
		if (output.o_result != 0)
		{
			yield return RootScript.HandleLogicErrorWebService(output);
			yield break;
		}

		// Gems are overwritten only when the server returns a non-negative balance.
		if (output.o_cur_gemstone >= 0)
			Player_Info.instance.Gem = (uint)output.o_cur_gemstone;

		// If the last reset falls before the current month's window, the count restarts before
		// being incremented, so the first reset of a new month leaves it at 1.
		DateTime lastResetMonth = new DateTime(Player_Info.instance.TowerResetTime.Year, Player_Info.instance.TowerResetTime.Month, 1, 0, 0, 0);
		if (lastResetMonth.AddMonths(1) <= Player_Info.instance._serverDateTime.GetServerDateTime())
			Player_Info.instance.TowerResetCount = 0;

		Player_Info.instance.TowerResetCount+=1;
		Player_Info.instance.TowerResetTime = Player_Info.instance._serverDateTime.GetServerDateTime();
		
		// Updates group 91 locally, then disables the reset button and rebuilds the floor list.
		StageManager.instance.StageClearGroup(91, 0);

		var panel = PanelRoot.Get<UIPanel_TowerInfo>();
		panel.SetResetButtonEnable(false);

		Refresh();
	}
}
