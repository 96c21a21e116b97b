/*
 * Builds the scrolling list of event dungeon stages each time the panel finishes showing. It keeps
 * the stages of one level record whose index appears in the current mode's missionIndex, clears
 * the draggable list, then rebuilds it, filling each recycled row through a callback. With auto
 * game on and a pending moveStageIndex, it then opens the buff shop panel set for the matching
 * battle state and stage.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[UIPanelPrefab("Prefabs/UI/EventDungeon/Panel_EventDungeonList", "Anchor_Center")]
public class UIPanel_EventDungeonList : MonoBehaviour
{
#region Variables
	public GameObject DragPanel;
	public GameObject Grid;
	public UILabel Label_Notice;
	/// <summary>
	/// Filled only by the refresh coroutine and read by the row callback, which indexes into it.
	/// </summary>
	List<Stage_Info> m_EventDungeonList = new List<Stage_Info>();
#endregion

	void Awake()
	{
		PanelRoot.Register<UIPanel_EventDungeonList>(this);
		this.GetComponent<ShowHidePanel>().onShowFinished = startEventDungeonList;
	}

	void OnDestroy()
	{
		DragPanel = null;
		Grid = null;
		Label_Notice = null;
		m_EventDungeonList = null;
	}

	void startEventDungeonList()
	{
		StartCoroutine(Coroutine_ReFreshEventDungeonList());
	}

	IEnumerator Coroutine_ReFreshEventDungeonList()
	{
		m_EventDungeonList.Clear();

		Record_Level_Info recordLevelInfo = GameKernel.GameDatabase.FindRecord("Table_Level_Info", 116) as Record_Level_Info;

		if( recordLevelInfo == null )
			yield break;

		// Keeps StageList order. A stage index listed twice in missionIndex is added twice.
		foreach(Stage_Info stageInfo in recordLevelInfo.StageList)
		{
			for(int i=0;i<Player_Info.instance.EventDungeonMap[Player_Info.instance.CurrentEventDungeonMode].missionIndex.Length;i++)
			{
				if(stageInfo.Index == Player_Info.instance.EventDungeonMap[Player_Info.instance.CurrentEventDungeonMode].missionIndex[i])
				{
					m_EventDungeonList.Add(stageInfo);
				}
			}
		}
		// Removal must finish before Coroutine_Init rebuilds rows for the new count.
		yield return StartCoroutine(Coroutine_DeleteAllEventDungeonList());
		yield return StartCoroutine(Coroutine_AddEventDungeonList());

		if(GameOption.enableAutoGame)
		{
			if(StartLevel_Info.moveStageIndex != 0)
			{
				// Short wait after the list is built, before the buff shop panel is opened.
				yield return new WaitForSeconds(0.5f);
				
				switch(Player_Info.instance.CurrentEventDungeonMode)
				{
				case Player_Info.eEventDungeonMode.eWeapon:
					PanelRoot.Show<UIPanel_BuffShopNFriends>().CurrentBattleState = UIPanel_BuffShopNFriends.eBattleState.eBattleState_EventWeaponDungeon;
					break;
				case Player_Info.eEventDungeonMode.eArmor:
					PanelRoot.Show<UIPanel_BuffShopNFriends>().CurrentBattleState = UIPanel_BuffShopNFriends.eBattleState.eBattleState_EventArmorDungeon;
					break;
				case Player_Info.eEventDungeonMode.eAcc:
					PanelRoot.Show<UIPanel_BuffShopNFriends>().CurrentBattleState = UIPanel_BuffShopNFriends.eBattleState.eBattleState_EventAccDungeon;
					break;
				case Player_Info.eEventDungeonMode.eHero:
					PanelRoot.Show<UIPanel_BuffShopNFriends>().CurrentBattleState = UIPanel_BuffShopNFriends.eBattleState.eBattleState_EventHeroDungeon;
					break;
				case Player_Info.eEventDungeonMode.eElectro:
					PanelRoot.Show<UIPanel_BuffShopNFriends>().CurrentBattleState = UIPanel_BuffShopNFriends.eBattleState.eBattleState_EventElectroDungeon;
					break;
				}
				// Set after Show has returned the panel for the mode. An eNone mode matches no
				// case, so this line fetches the panel without that Show.
				PanelRoot.Get<UIPanel_BuffShopNFriends>().stageIndex = StartLevel_Info.moveStageIndex;
			}
		}
		else
		{
			// With auto game off, a pending stage move is dropped here.
			StartLevel_Info.moveStageIndex = 0;
		}
	}

	/// <summary>
	/// Returns true, after showing a message, when entry is blocked. That is fewer than two free
	/// equip slots (max 100 with 99 items: 101 &gt; 100) or fewer than two free hero slots.
	/// </summary>
	bool Check_Inventory()
	{
		if(Player_Info.instance.EquipItemList.Count == Player_Info.instance.EquipItemSlotCount_Max
			|| Player_Info.instance.EquipItemList.Count+2 > Player_Info.instance.EquipItemSlotCount_Max)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(string.Format(LocaleString.Find("Shop.Equip.FullInven"), Player_Info.instance.EquipItemSlotCount_Max));
			return true;
		}
		int nTemp = (int)Player_Info.instance.HeroSlotCount - Player_Info.instance.HeroList.Count;
		if(nTemp < 2)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.NotStartShortageInven2"));
			return true;
		}
		return false;
	}

	/// <summary>
	/// Row callback from UIDraggablePanel2. Indices past the list are ignored, so extra recycled
	/// rows keep old content.
	/// </summary>
	void UpdateItemEventDungeonList(UIListItem item, int index)
	{
		if(index >= m_EventDungeonList.Count)	return;

		UIItem_EventDungeon itemInfo = item.Target.GetComponent<UIItem_EventDungeon>();  

		if (null != itemInfo)
		{
			itemInfo.StageInfo =m_EventDungeonList[index];
			itemInfo.UpdateInfo();
		}
	}
	
	IEnumerator Coroutine_AddEventDungeonList()
	{
		UIPanel panel = NGUITools.FindInParents<UIPanel>(DragPanel);
		bool widgetsAreStatic = panel.widgetsAreStatic;
		
		// Static widgets are switched off while rows are built and repositioned. The saved value
		// is put back once the list is laid out.
		panel.widgetsAreStatic = false;

		yield return StartCoroutine(DragPanel.GetComponent<UIDraggablePanel2>().Coroutine_Init(m_EventDungeonList.Count, 
		                                                                                       new UIDraggablePanel2.ChangeIndexDelegate(UpdateItemEventDungeonList), 
		                                                                                       new WaitForEndOfFrame()));
		
		// Coroutine_Init may return before InitComplete, so this waits frame by frame before
		// positioning the grid.
		while (false == DragPanel.GetComponent<UIDraggablePanel2>().InitComplete)
		{
			yield return new WaitForEndOfFrame();
		}
		Grid.GetComponent<UIGrid>().Reposition(); 
		DragPanel.GetComponent<UIDraggablePanel2>().ResetPosition();
		
		panel.Refresh();
		panel.widgetsAreStatic = widgetsAreStatic;
		
		yield break;
	}
	
	IEnumerator Coroutine_DeleteAllEventDungeonList()
	{
		DragPanel.GetComponent<UIDraggablePanel2>().RemoveAll();
		yield break;
	}
}
