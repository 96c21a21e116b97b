/*
 * A panel for picking a difficulty level group. Start creates one UINode_LevelGroup per
 * Table_SelectLevelGroup record under nodeRoot and sends their button messages here. When the show
 * animation ends, each group's gate opens if its unlock check passes. OnButtonClick maps the
 * clicked node's name to a difficulty, and coroutine_ChangeLevelGroup checks the unlock, plays the
 * click effect, switches difficulty and hides the panel. Coroutine_OpenDifficultyUseGem sends the
 * gem skip request, applies the returned gems and the group clear, and updates quests. It then
 * reinitializes every node and opens and centres the next group.
 */
using UnityEngine;
using System.Collections;

[UIPanelPrefab("Prefabs/UI/Lobby/Panel_SelectLevelGroup", "Anchor_Center")]
class UIPanel_SelectLevelGroup : MonoBehaviour 
{
    [SerializeField] GameObject nodeRoot;
	
    /// <summary>
    /// Holds the nodes in table order; Start fills it, and the show callback and the gem unlock
    /// read it.
    /// </summary>
    System.Collections.Generic.List<UINode_LevelGroup> levelList = new System.Collections.Generic.List<UINode_LevelGroup>();
	/// <summary>
	/// This is set when a difficulty change starts and the panel never resets it, so any later
	/// change in the same instance stops early.
	/// </summary>
	bool working = false;
	

    void Awake()
    {
        // Registration lets nodes reach this instance through PanelRoot.Get to start the gem
        // unlock.
        PanelRoot.Register<UIPanel_SelectLevelGroup>(this, null);
        UndoRoot.StackPanel<UIPanel_SelectLevelGroup>(this, true);
		
		GetComponent<ShowHidePanel>().onShowFinished = onShowFinished;
		GetComponent<ShowHidePanel>().onHideFinished = onHideFinished;
    }
	
    void OnDestroy()
    {
        nodeRoot = null;
        levelList = null;
    }
	
	void onShowFinished()
	{
		foreach (UINode_LevelGroup comp in levelList)
		{
			// Group 1 always opens; groups 2 to 7 open when their matching canOpen check passes,
			// and any other index stays closed.
			switch(comp.Record.GroupIndex)
			{
			case 1:
				comp.OpenGate();
				break;
			case 2:
				if (canOpenNormal())
				{
					comp.OpenGate();
				}	
				break;
				
			case 3:
				if (canOpenHard())
				{
					comp.OpenGate();
				}					
				break;
				
			case 4:
				if (canOpenSnow())
				{
					comp.OpenGate();
				}					
				break;
			case 5:
				if (canOpenFire())
				{
					comp.OpenGate();
				}					
				break;			
			case 6:
				if (canOpenCity())
				{
					comp.OpenGate();					
				}					
				break;
			case 7:
				if (canOpenEast())
				{
					comp.OpenGate();					
				}					
				break;									
				
			}
		}
		
	}

	void onHideFinished()
	{
		// This hides an event blocker left by the gem unlock's centring, so it does not outlast
		// the panel.
		if(PanelRoot.Contains<UIPanel_UIEventBlocker>())
            PanelRoot.Hide<UIPanel_UIEventBlocker>();
	}
	
    // Use this for initialization
    void Start () 
    {
		recoverShader(gameObject);
		
        GameKernel.TableBase table_imageInfo = GameKernel.GameDatabase.FindTable("Table_SelectLevelGroup");
		foreach (GameKernel.IRecord i_record in table_imageInfo.Values)
		{
			Record_SelectLevelGroup recordLevelGroup = i_record as Record_SelectLevelGroup;

			GameObject objectNodeLevelGroup = ResourceManager.instance.CreateObject<GameObject>(recordLevelGroup.PrefabPath,
										nodeRoot.transform,
										new Vector3((int)recordLevelGroup.PosX, (int)recordLevelGroup.PosY, 0));
			
			// Scale is reset to one and the position applied again in whole units; for example,
			// PosX 12.7 becomes 12.
			objectNodeLevelGroup.transform.localScale = Vector3.one;
			objectNodeLevelGroup.transform.localPosition = new Vector3((int)recordLevelGroup.PosX, (int)recordLevelGroup.PosY, 0);
			
			recoverShader(objectNodeLevelGroup);

			UINode_LevelGroup comp = objectNodeLevelGroup.GetComponent<UINode_LevelGroup>();
			// SetRecord must come before anything that reads Record, such as Initialize and the
			// show callback.
			comp.SetRecord(recordLevelGroup);
			levelList.Add(comp);
			
			comp.SetText(LocaleString.Find(recordLevelGroup.NameKey));
			UIButtonMessage buttonMessage = objectNodeLevelGroup.GetComponent<UIButtonMessage>();
			
			if (buttonMessage != null)
				buttonMessage.target = gameObject;
		}
	}
	
	void recoverShader(GameObject target)
	{
	}	
	
	void OnButtonClick()
	{
		if(null == UICamera.currentTouch)
			return;
		if(null == UICamera.currentTouch.current)
			return;
		
		GameObject finded = UICamera.currentTouch.current;
		string name = finded.name;
		
		// Created objects carry a "(Clone)" suffix. Stripping it makes
		// "UINode_DifficultyHard(Clone)" match its case below.
		if(7 < name.Length)
		{
			if(name.Substring(name.Length - 7) == "(Clone)")
				name = name.Substring(0, name.Length - 7);
		}
		
		switch(name)
		{
		case "UINode_DifficultyEasy":
			StartCoroutine(coroutine_ChangeLevelGroup(Player_Info.eDificulty.eEasy, finded));
			break;
		case "UINode_DifficultyNormal":
			StartCoroutine(coroutine_ChangeLevelGroup(Player_Info.eDificulty.eNormal, finded));
			break;
		case "UINode_DifficultyHard":
			StartCoroutine(coroutine_ChangeLevelGroup(Player_Info.eDificulty.eHard, finded));
			break;
		case "UINode_DifficultyWinter":
			StartCoroutine(coroutine_ChangeLevelGroup(Player_Info.eDificulty.eSnow, finded));
			break;
		case "UINode_DifficultyFire":
			StartCoroutine(coroutine_ChangeLevelGroup(Player_Info.eDificulty.eFire, finded));
			break;
		case "UINode_DifficultyCity":
			StartCoroutine(coroutine_ChangeLevelGroup(Player_Info.eDificulty.eCity, finded));
			break;
		case "UINode_DifficultyEast":
			StartCoroutine(coroutine_ChangeLevelGroup(Player_Info.eDificulty.eEast, finded));
			break;			
		// Any name that is not a difficulty node just hides the panel.
		default:
			PanelRoot.Hide(this);
			break;
		}
	}
	
	IEnumerator coroutine_ChangeLevelGroup(Player_Info.eDificulty difficulty, GameObject clickObject)
	{
		// Choosing the current difficulty only closes the panel.
		if (Player_Info.instance.difficulty == difficulty)
		{
			PanelRoot.Hide(this);
			yield break;
		}

		if (difficulty == Player_Info.eDificulty.eNormal && false == canOpenNormal())
		{
			PanelRoot.Show<UIPanel_Message_Notice>().ShowLocaleString("Lobby.TeamSetting.CannotOpenNormal");
			yield break;			
		}

		if (difficulty == Player_Info.eDificulty.eHard && false == canOpenHard())
		{
			PanelRoot.Show<UIPanel_Message_Notice>().ShowLocaleString("Lobby.TeamSetting.CannotOpenHard");
			yield break;			
		}	

		if (difficulty == Player_Info.eDificulty.eSnow && false == canOpenSnow())
		{
			PanelRoot.Show<UIPanel_Message_Notice>().ShowLocaleString("Lobby.TeamSetting.CannotOpenSnow");
			yield break;			
		}
		
		if (difficulty == Player_Info.eDificulty.eFire && false == canOpenFire())
		{
			PanelRoot.Show<UIPanel_Message_Notice>().ShowLocaleString("Lobby.TeamSetting.CannotOpenFire");
			yield break;			
		}	

		if (difficulty == Player_Info.eDificulty.eCity && false == canOpenCity())
		{
			PanelRoot.Show<UIPanel_Message_Notice>().ShowLocaleString("Lobby.TeamSetting.CannotOpenCity");
			yield break;			
		}	

		if (difficulty == Player_Info.eDificulty.eEast && false == canOpenEast())
		{
			PanelRoot.Show<UIPanel_Message_Notice>().ShowLocaleString("Lobby.TeamSetting.CannotOpenEast");
			yield break;			
		}

		// This check comes after the unlock checks, so a locked choice still shows its notice
		// while a change is running.
		if (working)
			yield break;
		working = true;		

		UINode_LevelGroup levelGroup = clickObject.GetComponent<UINode_LevelGroup>();
		// The change waits out the click effect before it happens.
		yield return StartCoroutine(levelGroup.ShowClick());

		
		Player_Info.instance.ChangeDifficulty(difficulty);
		
		PanelRoot.Get<UIPanel_LevelDifficulty>().SetDifficulty(difficulty);
        PanelRoot.Hide(this);
	}	

	public IEnumerator Coroutine_OpenDifficultyUseGem(int groupIndex)
	{
		// The loading locker covers the request and the quest flush, and it is released before the
		// nodes refresh.
		using (new UISyncLoadingLocker())
		{
			var webFacade = new WebServiceFacade<Game>();
			webFacade.Service.EShdValue = CryptoFacade._header;

			var task = CryptoFacade.EncryptCallServiceEx(webFacade,
		                          webFacade.Service.P_GAME_MISSION_SKIP,
		                          webFacade.Service.BeginSP_CALL_RAW_GAME,
		                          webFacade.Service.EndSP_CALL_RAW_GAME,
		                          new i_game_mission_skip()
			{
				i_user_no = Player_Info.instance.User_no,
				
				i_group_no = (byte)groupIndex,
	    	});
			yield return task.coroutine;
			o_game_mission_skip output = task.Value;

			// A non-zero result goes to the shared error handler, and nothing is updated locally.
			if (output.o_result != 0)
			{
				yield return RootScript.HandleLogicErrorWebService(output);
				yield break;
			}
			
			// The gem balance becomes the response's free gems plus paid gems.
			Player_Info.instance.Gem = (uint)(output.o_free_gemstone + output.o_real_gemstone);
			
			// The group index is also cast to a difficulty for the first-clear flag, so the code
			// relies on group numbers matching difficulty values.
			StageManager.instance.StageClearGroup((int)groupIndex, int.MaxValue);
			StageManager.instance.SetFirstClear((Player_Info.eDificulty)groupIndex, false);
			
			// Progress is reported for the last stage found across all groups and flushed before
			// the locker ends.
			StageManager.Stage lastStage = WorldMapManager.instance.FindLastStageInfoFromAllGroup();
			
			if (lastStage != null)
			{
				QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.level_clear,
			                                          (int)lastStage.stageInfo.Index, 0);
			
				yield return StartCoroutine(
					QuestManager.instance.Coroutine_FlushQuestCreateAndUpdate( ));
				
			}
			

		}

		// Lock & Unlock을 한번에 수행한다.
		// 이미 non clear group을 잠궜으니까 nextgroup을 끝밤주면 된다
		int nextGroupIndex = groupIndex + 1;
		// Every node is reinitialized so that the bought group loses its gem button. Only the next
		// group's gate opens; for example, buying group 3 opens group 4. If that node can centre,
		// an event blocker stays up until Callback_CenterOnChild hides it.
		foreach (UINode_LevelGroup comp in levelList)
		{
			comp.Initialize();
			
			if (comp.Record.GroupIndex == nextGroupIndex)
			{
				comp.OpenGate();
				
				UICenterOnChild centerOnchild = comp.GetComponent<UICenterOnChild>();
				
				if (centerOnchild != null)
				{
					PanelRoot.Show<UIPanel_UIEventBlocker>();
					
					centerOnchild.enabled = true;
				}
				
			}
		}

		
		yield break;

	}
	
	public bool canOpenNormal()
	{
		// Each check looks up one fixed stage and passes only when that stage exists and is
		// cleared; a missing stage counts as locked.
		var stage = StageManager.instance.FindStage(60);
		if(null == stage)
			return false;
		
		return stage.isClear;
	}
	public bool canOpenHard()
	{
		var stage = StageManager.instance.FindStage(1060);
		if(null == stage)
			return false;
		
		return stage.isClear;
	}
	public bool canOpenSnow()
	{
		var stage = StageManager.instance.FindStage(2060);
		if(null == stage)
			return false;
		
		return stage.isClear;
	}

	public bool canOpenFire()
	{
		var stage = StageManager.instance.FindStage(3040);
		if(null == stage)
			return false;
		
		return stage.isClear;
	}	

	public bool canOpenCity()
	{
		var stage = StageManager.instance.FindStage(4040);
		if(null == stage)
			return false;
		
		return stage.isClear;
	}

	public bool canOpenEast()
	{
		var stage = StageManager.instance.FindStage(5060);
		if(null == stage)
			return false;
		
		return stage.isClear;
	}	
}
