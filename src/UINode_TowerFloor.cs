/*
 * Shows one tower floor: its reward icon, name, clear mark, background state and selection
 * highlight. SetFloorInfo fills it from the tower reward table, stage records and server date, and
 * SetTopFloor marks the top floor. A click, when the floor panel allows it, clears floor
 * selection, sends the floor to the info panel and marks this one selected.
 */
using System;
using UnityEngine;


class UINode_TowerFloor : MonoBehaviour
{
	[SerializeField]
	UISprite spriteRewardIcon = null;

	[SerializeField]
	UILabel labelFloorName = null;

	[SerializeField]
	UISprite spriteBack = null;

	[SerializeField]
	GameObject nodeCleared = null;

	[SerializeField]
	UISprite spriteSlected = null;

	[SerializeField]
	GameObject nodeTop = null;

	[SerializeField]
	GameObject nodeCurrent = null;

	Record_TowerReward_Info recordReward;

	#region Guild Dungeon Sprite Name
	[SerializeField]
	private string openSpriteName = string.Empty;
	[SerializeField]
	private string closedSpriteName = string.Empty;
	[SerializeField]
	private string activeSpriteName = string.Empty;
	#endregion

	public int FloorNumber{get; private set;}
	public bool isCurrent{get; private set;}
	public bool isOpened{get; private set;}
	public bool isCleared{get; private set;}
	public bool isSelected{get; private set;}

	/// <summary>
	/// The top marker starts hidden; only SetTopFloor shows it.
	/// </summary>
	void Awake()
	{
		if (nodeTop != null) 
		{
			nodeTop.SetActive(false);
		}
	}

	void OnDestroy()
	{
		spriteRewardIcon = null;
		labelFloorName = null;
		spriteBack = null;
		nodeCleared = null;
		spriteSlected = null;
		nodeTop = null;
		nodeCurrent = null;
		recordReward = null;
	}

	public void SetTopFloor()
	{
		if (nodeTop != null)
		{
			nodeTop.SetActive(true);
		}
	}
	
	public void SetFloorInfo(int floorNumber, bool opened, bool current, bool nextFloor = false)
	{
		int missionIndex = Record_TowerReward_Info.MissionIndex(floorNumber);
		recordReward = GameKernel.GameDatabase.FindRecord("Table_TowerReward", missionIndex) as Record_TowerReward_Info;
		// With no reward record the error is logged and the node hidden, and none of the floor's
		// fields are set.
		if (recordReward == null)
		{
			Debug.LogError(string.Format("null record floor {0} {1}", floorNumber, missionIndex));
			NGUITools.SetActive(gameObject, false);
			return;
		}

		int index = 0;
		DateTime currentTime = Player_Info.instance._serverDateTime.GetServerDateTime();
		// Even server months use reward group entry 2 and odd months entry 0; e.g. April gives 2,
		// March gives 0.
		if(currentTime.Month % 2 == 0)
		{
			index = 2;
		}
		else
		{
			index = 0;
		}

		// Lower floors get higher depth, e.g. floor 1 is 289 and floor 10 is 280, so lower floors
		// draw over higher ones.
		spriteBack.depth = 290 - floorNumber;
		isOpened = opened;
		isCurrent = current;
		this.FloorNumber = floorNumber;
		
		StageManager.Stage stage = StageManager.instance.FindStage(missionIndex);
		isCleared = stage != null ? stage.isClear : false;
		
		spriteRewardIcon.enabled = !isCleared;
		nodeCleared.SetActive(isCleared);

		spriteRewardIcon.spriteName = recordReward.TowerRewardGroup[index].RewardIcon;
		Rect originalRect = spriteRewardIcon.atlas.GetSprite(recordReward.TowerRewardGroup[index].RewardIcon).outer;
		var localScale = spriteRewardIcon.transform.localScale;
		// Keeps the atlas sprite's aspect ratio at the current width; e.g. x scale 40 with an 80
		// by 60 sprite gives y 30.
		localScale.y = localScale.x / originalRect.width * originalRect.height;
		spriteRewardIcon.transform.localScale = localScale;

		labelFloorName.text = string.Format(LocaleString.Find("Tower.Floor.Format"), floorNumber);
		
		// The first matching case wins: current or next unopened floors use the active sprite,
		// opened ones the open sprite, the rest the closed sprite; an empty name leaves the sprite
		// unchanged.
		if(current && !isOpened)
		{
			if (!string.IsNullOrEmpty(activeSpriteName)) 
			{
				spriteBack.spriteName = activeSpriteName;
			}
		}
		else if(nextFloor && !isOpened)
		{
			if (!string.IsNullOrEmpty(activeSpriteName)) 
			{
				spriteBack.spriteName = activeSpriteName;
			}
		}
		else if(isOpened)
		{
			if (!string.IsNullOrEmpty(openSpriteName)) 
			{
				spriteBack.spriteName = openSpriteName;
			}
		}
		else
		{
			if (!string.IsNullOrEmpty(closedSpriteName)) 
			{
				spriteBack.spriteName = closedSpriteName;
			}
		}
		
		if (nodeCurrent != null) 
		{
			nodeCurrent.SetActive(isCurrent);
		}
		
		// A freshly set floor starts selected only if it is the current one.
		isSelected = isCurrent;
		
		UpdateState();
	}

	public void SetFriends()
	{	
	}
	
	void OnButtonClick()
	{
		if(!PanelRoot.Get<UIPanel_TowerFloors>().CanClickFloor)
		{
			return;
		}

		// The floor panel's AllClearSelectd runs before this floor marks itself selected.
		PanelRoot.Get<UIPanel_TowerFloors>().AllClearSelectd();
		
		PanelRoot.Get<UIPanel_TowerInfo>().SetFloorInfo(FloorNumber);
		
		isSelected = true;

		UpdateState();
	}
	
	public void ClearSelected()
	{
		isSelected = false;

		UpdateState();
	}

	void UpdateState()
	{
		if(isSelected)
		{
			spriteSlected.gameObject.SetActive(true);
		}
		else
		{
			spriteSlected.gameObject.SetActive(false);
		}
	}
}
