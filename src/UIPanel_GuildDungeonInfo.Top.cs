/*
 * One floor node in the guild dungeon floor strip. SetFloorInfo looks up the floor's reward
 * record, then sets the label, background sprite and lock flag from the status string "try",
 * "cleared" or "lock". On click, a locked floor only shows a message. Otherwise, if
 * UIPanel_GuildDungeonFloors allows clicks, every node is cleared through AllClearSelectd,
 * UIPanel_GuildDungeonInfo receives the floor number, and this node marks itself selected.
 * ClearSelected hides the same two markers.
 */
using UnityEngine;
using GameKernel;


//길드던전 상단 -> 층 표시 노드
internal class UINode_GuildDungeonFloor : MonoBehaviour
{
	public int FloorNumber { get; private set; }
	public bool isLocked { get; private set; }

	[SerializeField] UILabel labelFloorName = null;


	[SerializeField] UISprite spriteBack = null;
	[SerializeField] string openSpriteName = string.Empty;
	[SerializeField] string closedSpriteName = string.Empty;
	[SerializeField] string activeSpriteName = string.Empty;

	[SerializeField] UISprite spriteSlected = null;
	[SerializeField] GameObject nodeTop = null;
	[SerializeField] GameObject nodeCurrent = null;


	private Record_GuildDungeonReward_Info recordReward;





	/// <summary>
	/// The top marker stays hidden unless SetTopFloor is called.
	/// </summary>
	private void Awake()
	{
		if (nodeTop != null)
			nodeTop.SetActive(false);
	}

	private void OnDestroy()
	{
		labelFloorName	= null;
		spriteBack		= null;
		spriteSlected	= null;
		nodeTop			= null;
		nodeCurrent		= null;
	}


	//가장 상위 층 표시용
	public void SetTopFloor()
	{
		if (nodeTop != null)
			nodeTop.SetActive(true);
	}

	//현재 진행중인 층 표시
	//아직 공격시도하지 못한 층은 회색으로 표시(floor_status :try, cleared, lock)
	public void SetFloorInfo(int floorNumber, string i_Type)
	{
		//층별로 미션단계번호 알아냄
		int missionNumber = Record_GuildDungeonReward_Info.MissionIndex(floorNumber);
		recordReward = GameDatabase.FindRecord("Table_GuildDungeonReward", missionNumber) as Record_GuildDungeonReward_Info;

		// A missing reward record deactivates the whole node and leaves FloorNumber and isLocked
		// unset.
		if (recordReward == null)
		{
			Debug.LogError("null record floor " + floorNumber + " " + missionNumber);
			NGUITools.SetActive(this.gameObject, false);
			return;
		}

		//층별 sprite 앞뒤 순서 맞추기.
		spriteBack.depth = 290 - floorNumber;

		// Starts locked, so a status string outside the three cases leaves the node locked with
		// its sprite and markers unchanged.
		isLocked = true;

		FloorNumber					= floorNumber;
		labelFloorName.text			= string.Format(LocaleString.Find("Tower.Floor.Format"), floorNumber);

		switch (i_Type)
		{
		case "try":
			// In the "try" state, floor 40 uses the open sprite instead of the active one.
			if(floorNumber.Equals(40))
				spriteBack.spriteName = openSpriteName;
			else
				spriteBack.spriteName = activeSpriteName;

			nodeCurrent.SetActive(true);
			spriteSlected.gameObject.SetActive(true);
			isLocked = false;
			break;

		case "cleared":
			spriteBack.spriteName = openSpriteName;
			nodeCurrent.SetActive(false);
			spriteSlected.gameObject.SetActive(false);
			isLocked = false;
			break;

		case "lock":
			spriteBack.spriteName = closedSpriteName;
			nodeCurrent.SetActive(false);
			spriteSlected.gameObject.SetActive(false);
			isLocked = true;
			break;
		}
	}

	//층별 버튼 클릭
	void OnButtonClick()
	{
		if (isLocked)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.Mission.ClearStep"));
			return;
		}

		if( !PanelRoot.Get<UIPanel_GuildDungeonFloors>().CanClickFloor)
			return;


		// Other nodes are cleared first so that only this node shows the selection markers
		// afterwards.
		PanelRoot.Get<UIPanel_GuildDungeonFloors>().AllClearSelectd();
		PanelRoot.Get<UIPanel_GuildDungeonInfo>().SetFloorInfo(FloorNumber);

		nodeCurrent.SetActive(true);
		spriteSlected.gameObject.SetActive(true);
	}

	public void ClearSelected()
	{
		nodeCurrent.SetActive(false);
		spriteSlected.gameObject.SetActive(false);
	}
}
