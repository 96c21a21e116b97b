/*
 * Lists the attribute dungeon stages once the panel finishes showing. It reads level record 115,
 * keeps each stage whose weekday list contains the player's AttributeDay, or every stage with a
 * weekday entry when the console value AttributeDungeonAllOpen is 1. It then clears and rebuilds a
 * virtual list in UIDraggablePanel2 that fills rows through UpdateItemAttributeDungeonList. When
 * auto game, auto start or a pending move stage index is set, it opens the buff shop for that
 * stage if the stage is in the list. Otherwise it ends auto battle and shows a message.
 */
using UnityEngine;
using System.Collections;
using GameKernel;
using System.Collections.Generic;

[UIPanelPrefab("Prefabs/UI/AttributeDungeon/Panel_AttributeDungeonList", "Anchor_Center")]
public class UIPanel_AttributeDungeonList : MonoBehaviour
{
	public GameObject DragPanel;
	public GameObject Grid;
	public UILabel Label_Notice;
	
	/// <summary>
	/// Stages kept for today, in StageList order; row index n shows element n.
	/// </summary>
	private List<Stage_Info> m_EventDungeonList = new List<Stage_Info>();
	
	private void Awake()
	{
		PanelRoot.Register(this);
		GetComponent<ShowHidePanel>().onShowFinished = startAttributeDungeonList;
		

	}
	
	private void OnDestroy()
	{
		DragPanel = null;
		Grid = null;
		Label_Notice = null;
		m_EventDungeonList = null;
	}
		
	
	private void startAttributeDungeonList()
	{
		StartCoroutine(Coroutine_ReFreshAttributeDungeonList());
	}
	
	private IEnumerator Coroutine_ReFreshAttributeDungeonList()
	{
		m_EventDungeonList.Clear();
		
		Record_Level_Info recordLevelInfo = GameDatabase.FindRecord("Table_Level_Info", 115) as Record_Level_Info;
		
		// Without the record the coroutine stops before touching the list UI, so the old rows
		// remain.
		if(recordLevelInfo == null)
			yield break;
		
		foreach(Stage_Info item in recordLevelInfo.StageList)
		{
			foreach(Level_WeekDay day in item.WeekDay)
			{
				//  콘솔  변수 AttributeDungeonAllOpen 가 1 인 경우 모든 요일 던전을 볼수 있게 적용
				if(ConsoleValue.Find("AttributeDungeonAllOpen") == 1)
				{				
					m_EventDungeonList.Add(item);
					// Breaking after the first match adds each stage at most once, even when
					// several weekdays match.
					break;
				}				
				
				if (day.Day.Value == Player_Info.instance.AttributeDay )
				{
					
					m_EventDungeonList.Add(item);
					break;
				}
			}				
		}
		
		// Removal is awaited before rebuilding, so old and new rows never coexist.
		yield return StartCoroutine(Coroutine_DeleteAllAttributeDungeonList());
		yield return StartCoroutine(Coroutine_AddAttributeDungeonList());
		
		if(GameOption.enableAutoGame || StartLevel_Info.autoStart || StartLevel_Info.moveStageIndex != 0) 
		{
			// Auto start waits half a second before choosing the stage.
			if( StartLevel_Info.autoStart )
				yield return new WaitForSeconds(0.5f);
			
			bool isNowDay = false;
			// 현재 날짜에 클리어문 보물섬이 있으면 바로 실행.
			for(int i=0; i< m_EventDungeonList.Count;i++)
			{
				// Only a stage in today's list counts; with moveStageIndex 0, only a stage whose
				// Index is 0 would match.
				if(StartLevel_Info.moveStageIndex == (int)m_EventDungeonList[i].Index)
				{
					isNowDay = true;
					break;
				}
			}
			// 현재 보물섬이 있으면  레벨 바로 접속.
			if(isNowDay )
			{
				// Show returns the panel, so the battle state is set first and the stage index is
				// then set through Get.
				PanelRoot.Show<UIPanel_BuffShopNFriends>().CurrentBattleState = UIPanel_BuffShopNFriends.eBattleState.eBattleState_AttributeDungeon;
				PanelRoot.Get<UIPanel_BuffShopNFriends>().stageIndex = StartLevel_Info.moveStageIndex;
				yield break;
			}
	
		
			// Nothing matched: the auto battle message is hidden, auto game is switched off and
			// the player is told the stage cannot be entered.
			PanelRoot.Hide<UIPanel_Message_AutoBattle>();
			PanelRoot.Show<UIPanel_Message_Notice_Top>().ShowLocaleString("Common.AutoBattleEnd.Msg");
		    StopCoroutine("Coroutine_AutoStart");
		    GameOption.enableAutoGame = false;
		    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Attribute.NotEnterMessage"));
		}


		yield break;
	}

	private void UpdateItemAttributeDungeonList(UIListItem item, int index)
	{
		// Rows past the list length are left unchanged.
		if(index >= m_EventDungeonList.Count)
			return;
		
		UIItem_AttributeDungeon itemInfo = item.Target.GetComponent<UIItem_AttributeDungeon>();
		if( null != itemInfo )
		{
			itemInfo.StageInfo = m_EventDungeonList[index];
			itemInfo.UpdateInfo();
		}
	}
	
	private IEnumerator Coroutine_AddAttributeDungeonList()
	{
		UIPanel panel = NGUITools.FindInParents<UIPanel>(DragPanel);
		// widgetsAreStatic is turned off during the rebuild and restored to its saved value at the
		// end.
		bool widgetsAreStatic = panel.widgetsAreStatic;
        panel.widgetsAreStatic = false;
		
		yield return StartCoroutine(DragPanel.GetComponent<UIDraggablePanel2>().Coroutine_Init(m_EventDungeonList.Count,
			UpdateItemAttributeDungeonList, new WaitForEndOfFrame()));
		
		// Coroutine_Init may return before the list is ready, so this waits frame by frame for
		// InitComplete.
		while (DragPanel.GetComponent<UIDraggablePanel2>().InitComplete == false)
			yield return new WaitForEndOfFrame();
		
		Grid.GetComponent<UIGrid>().Reposition();
		
		DragPanel.GetComponent<UIDraggablePanel2>().ResetPosition();
		
		panel.Refresh();
		panel.widgetsAreStatic = widgetsAreStatic;
		
		yield break;
	}
	
	private IEnumerator Coroutine_DeleteAllAttributeDungeonList()
	{
		DragPanel.GetComponent<UIDraggablePanel2>().RemoveAll();
		
		yield break;
	}
	 /// <summary>
	 /// On auto start, goes straight to the buff shop with the move stage and presses its start
	 /// button.
	 /// </summary>
	 void RestartLevel()
    {

        if (StartLevel_Info.autoStart)
        {
       
			PanelRoot.Show<UIPanel_BuffShopNFriends>().CurrentBattleState = UIPanel_BuffShopNFriends.eBattleState.eBattleState_AttributeDungeon;
			PanelRoot.Get<UIPanel_BuffShopNFriends>().stageIndex = StartLevel_Info.moveStageIndex;
			PanelRoot.Get<UIPanel_BuffShopNFriends>().OnClick_Button_Start();
        }
    }
	
}
