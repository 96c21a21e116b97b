/*
 * Keeps stage progress in memory as groups of stages built from level records, indexed both by
 * group index and by stage index. CreateStageGroup fills two dictionaries. Coroutine_SetStageClear
 * reads each group's last cleared stage from the web service, marks stages cleared up to it and
 * makes the next one current, then sets one flag per difficulty. FristClearDifficulty uses those
 * flags to show a one-time advice panel whose button switches to the next difficulty. Callers
 * share one lazily created instance, so all of them see the same state.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class StageManager
{
	#region [ InterFace ]
	private static StageManager _instance = null;
	/// <summary>
	/// One flag per difficulty. Coroutine_SetStageClear sets it when that difficulty's fixed stage
	/// exists and is still uncleared. FristClearDifficulty resets it to false once its panel has
	/// been shown. IsFirstClear reads the flags and SetFirstClear writes them.
	/// </summary>
	private bool isNotFristEasyClear = false;
	private bool isNotFirstNomalClear = false;
	private bool isNotFirstHardClear = false;
	private bool isNotFirstSnowClear = false;
	private bool isNotFirstFireClear = false;
	private bool isNotFirstCityClear = false;
	private bool isNotFirstEastClear = false;
	private bool isNotFirstEgyptClear = false;
	
	/// <summary>
	/// Created on first access and then reused; Clear empties this object rather than replacing it.
	/// </summary>
	public static StageManager instance {
		get {
			if (_instance == null) {
				_instance = new StageManager ();	
			}
			
			return _instance;
		}	
	}
	
	public StageManager ()
	{
	} 
	
	/// <summary>
	/// Only the dictionaries are emptied; the flags keep their values. Lookups return null until
	/// CreateStageGroup runs again.
	/// </summary>
	public void Clear ()
	{
		m_dictionaryStageGroup.Clear ();
		m_dictionaryStage.Clear ();
	}
	
	/// <summary>
	/// Returns the player's difficulty flag only when the recorded stage index equals that
	/// difficulty's fixed index, the same indices probed in Coroutine_SetStageClear. For example,
	/// on eNormal with recorded index 1060 it returns isNotFirstNomalClear; with any other index it
	/// returns false.
	/// </summary>
	public bool IsFirstClear ()
	{
		switch (Player_Info.instance.difficulty) {
		case Player_Info.eDificulty.eEasy:
			if ((int)StartLevel_Info.recordStageInfo.Index == 60)
				return isNotFristEasyClear;
			break;
			
		case Player_Info.eDificulty.eNormal:
			if ((int)StartLevel_Info.recordStageInfo.Index == 1060)
				return isNotFirstNomalClear;
			break;
			
		case Player_Info.eDificulty.eHard:
			if ((int)StartLevel_Info.recordStageInfo.Index == 2060)
				return isNotFirstHardClear;
			break;
			
		case Player_Info.eDificulty.eSnow:
			if ((int)StartLevel_Info.recordStageInfo.Index == 3040)
				return isNotFirstSnowClear;
			break;
			
		case Player_Info.eDificulty.eFire:
			if ((int)StartLevel_Info.recordStageInfo.Index == 4040)
				return isNotFirstFireClear;
			break;
			
		case Player_Info.eDificulty.eCity:
			if ((int)StartLevel_Info.recordStageInfo.Index == 5060)
				return isNotFirstCityClear;
			break;
			
		case Player_Info.eDificulty.eEast:
			if ((int)StartLevel_Info.recordStageInfo.Index == 6100)
				return isNotFirstEastClear;
			break;
			
		case Player_Info.eDificulty.eEgypt:
			if ((int)StartLevel_Info.recordStageInfo.Index == 7100)
				return isNotFirstEgyptClear;
			break;
		}
		
		return false;
	}
	
	/// <summary>
	/// Resets the clear and current state of every stage in every group, without saving any event
	/// key.
	/// </summary>
	public void Refresh ()
	{
		foreach (StageGroup each in m_dictionaryStageGroup.Values) {
			each.Refresh ();	
		}
	}
	
	#endregion
	
	#region [ StageManager-Only ]
	/// <summary>
	/// Keeps its stages in the order of recordLevelInfo.StageList. StageClearGroup stops at the
	/// first stage whose index exceeds its target, so that order must ascend by index for the
	/// marking to be right.
	/// </summary>
	public class StageGroup
	{
		public StageGroup (Record_Level_Info i_recordLevelInfo)
		{
			recordLevelInfo = i_recordLevelInfo;
			
			stageList = new List<Stage> ();
			
			foreach (Stage_Info eachStageInfo in recordLevelInfo.StageList) {
				stageList.Add (new Stage (eachStageInfo));
			}
		}
		
		public int Index { get { return (int)recordLevelInfo.Index; } }
		public Record_Level_Info recordLevelInfo { get; protected set; }
		public List<Stage> stageList{ get; protected set; }
		
		public void Refresh ()
		{
			foreach (Stage eachStage in stageList) {
				eachStage.Refresh ();	
			}
		}
		
		/// <summary>
		/// Linear scan that returns the first stage with a matching index, or null.
		/// </summary>
		public Stage FindStage (int i_index)
		{
			foreach (Stage eachStage in stageList) {
				if (eachStage.Index == i_index) {
					return eachStage;
				}
			}
			
			return null;
		}
		
		/// <summary>
		/// First clears isCurrent on every stage, so at most one is current. Then it marks and
		/// returns the first uncleared stage in list order. It returns null when every stage is
		/// cleared or the list is empty, which is the case FristClearDifficulty acts on.
		/// </summary>
		public Stage FindCurrentStage ()
		{
			foreach (Stage eachStage in stageList) 
				eachStage.isCurrent = false;
			
			foreach (Stage eachStage in stageList) {
				if (eachStage.isClear == false) {
					eachStage.isCurrent = true;
					return eachStage;
				}
			}
			
			return null;
		}
	}
	
	public class Stage
	{
		public Stage (Stage_Info i_stageInfo)
		{
			is_clear = false;
			stageInfo = i_stageInfo;
		}
		
		public int Index { get { return (int)this.stageInfo.Index; } }
		
		private bool is_clear;
		/// <summary>
		/// Assigning marks the stage cleared and saves the event key "StageClear_" plus the stage
		/// index through EventManager; stage 1060 saves "StageClear_1060". Refresh and
		/// SetStageClearWithoutEvent change the state without that save.
		/// </summary>
		public bool isClear { 
			get { 
				return is_clear; 
			}
			set {
				is_clear = true;
                
				if (is_clear == false)
					return;
                
				GameKernel.Document.GetClass<EventManager>().SaveEventKey(string.Format("StageClear_{0}", this.stageInfo.Index));
			} 
		}
		
		/// <summary>
		/// Set by FindCurrentStage and StageClearGroup, and reset by Refresh.
		/// </summary>
		public bool isCurrent { get; set; }
		
		public Stage_Info stageInfo { get; protected set; }
		
		public void Refresh ()
		{
			is_clear = false;
			isCurrent = false;
		}
		
		/// <summary>
		/// Used when restoring progress from the server, so that no event key is saved.
		/// </summary>
		public void SetStageClearWithoutEvent ()
		{
			is_clear = true;
		}
	}
	
	/// <summary>
	/// Holds groups keyed by group index. The stage dictionary below holds the same Stage objects
	/// as the groups, so a change made through either lookup is seen by both. AddStage keeps the
	/// first stage for a duplicate stage index.
	/// </summary>
	private Dictionary<int, StageGroup> m_dictionaryStageGroup = new Dictionary<int, StageGroup> ();
	private Dictionary<int, Stage> m_dictionaryStage = new Dictionary<int, Stage> ();
	
	public StageGroup FindStageGroup (int i_iIndex)
	{
		StageGroup group = null;
		
		m_dictionaryStageGroup.TryGetValue (i_iIndex, out group);
		
		return group;
	}
	
	/// <summary>
	/// Scans groups in dictionary enumeration order and returns the first group that contains the
	/// stage index, or null.
	/// </summary>
	public StageGroup FindStageGroupInStageIndex (int i_iIndex)
	{
		foreach (StageGroup eachStageGroup in m_dictionaryStageGroup.Values) {
			foreach (Stage eachStageInfo in eachStageGroup.stageList) {
				if (i_iIndex == eachStageInfo.Index) {
					return eachStageGroup;
				}
			}
		}
		
		return null;
	}
	
	/// <summary>
	/// Constant-time lookup. With duplicate stage indices it can differ from FinedStageAllGroup,
	/// which returns the first match in dictionary enumeration order.
	/// </summary>
	public StageManager.Stage FindStage (int i_iIndex)
	{
		StageManager.Stage stage = null;
		
		m_dictionaryStage.TryGetValue (i_iIndex, out stage);
		
		return stage;
	}
	
	public StageManager.Stage FinedStageAllGroup (int i_iIndex)
	{
		foreach (StageGroup eachStageGroup in m_dictionaryStageGroup.Values) {
			foreach (Stage eachStageInfo in eachStageGroup.stageList) {
				if (i_iIndex == eachStageInfo.Index) {
					return eachStageInfo;
				}
			}
		}
		
		return null;
	}
	
	private void AddStage (StageManager.Stage i_stage)
	{
		if (m_dictionaryStage.ContainsKey (i_stage.Index)) {
			return;
		}

		m_dictionaryStage.Add (i_stage.Index, i_stage);
	}
	
	/// <summary>
	/// Does nothing for a group index that already exists, so calling it again with a changed
	/// record does not rebuild that group's stages.
	/// </summary>
	public void CreateStageGroup (Record_Level_Info i_recordLevelInfo)
	{
		if (m_dictionaryStageGroup.ContainsKey ((int)i_recordLevelInfo.Index)) {
			return;
		}
		
		StageGroup stageGroup = new StageGroup (i_recordLevelInfo);
		
		m_dictionaryStageGroup.Add (stageGroup.Index, stageGroup);
		
		foreach (StageManager.Stage eachStage in stageGroup.stageList) {
			AddStage (eachStage);
		}
	}
	
	/// <summary>
	/// Resets the group, then marks stages cleared in list order while their index is at most the
	/// target, stopping at the first larger index. For example, with stages 1, 2, 3 and target 2,
	/// stages 1 and 2 are cleared, count is 2 and stage 3 becomes current. With target 0, nothing
	/// is cleared and the first stage becomes current. An unknown group index returns silently.
	/// </summary>
	public void StageClearGroup (int i_iGroupIndex, int i_iStageIndex)
	{
		StageGroup group = FindStageGroup (i_iGroupIndex);
		if (group == null) {
			return;
		}
		
		int count = 0;
		group.Refresh ();
		
		foreach (Stage eachStage in group.stageList) {
			if (eachStage.Index <= i_iStageIndex) {
				eachStage.SetStageClearWithoutEvent ();
			} else {
				break;
			}
			
			count++;
		}

		// When every stage is cleared, count equals the list size; this check then prevents
		// indexing past the end, and no stage is marked current.
		if (group.stageList.Count > count) {
			group.stageList [count].isCurrent = true;
		}
	}

	/// <summary>
	/// Must be driven as a coroutine. It sends the user number through the encrypted web call and
	/// waits for the mission clear info.
	/// </summary>
	public IEnumerator Coroutine_SetStageClear ()
	{
		WebServiceFacade<Game> webFacade = new WebServiceFacade<Game> ();
		webFacade.Service.EShdValue = CryptoFacade._header;
		
		CoroutineExention.Coroutine<o_game_mission_clear_info_read_v18> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_game_mission_clear_info_read_v18, i_game_mission_clear_info_read, Game>(webFacade, webFacade.Service.P_GAME_MISSION_CLEAR_INFO_READ, webFacade.Service.BeginSP_CALL_RAW_GAME, webFacade.Service.EndSP_CALL_RAW_GAME, new i_game_mission_clear_info_read {
            i_user_no = Player_Info.instance.User_no
        });

		yield return arEncrypt.coroutine;

		o_game_mission_clear_info_read_v18 output = arEncrypt.Value as o_game_mission_clear_info_read_v18;
		
		// A non-success result goes to the RootScript error handler. A null response or a null
		// list is only logged, and stage state is left unchanged.
		if (output != null && output.o_result != (int)WebServiceFacade<Game>.eLogicalError.eSuccess) {
			yield return RootScript.HandleLogicErrorWebService<o_game_mission_clear_info_read_v18>(output);
		}
		else if (output == null) {
			Debug.LogError ("P_GAME_MISSION_CLEAR_INFO_READ null");
		} else if (output.o_result == (int)WebServiceFacade<Game>.eLogicalError.eSuccess) {
			if (output.o_mission_clear_info == null) {
				Debug.LogError ("P_GAME_MISSION_CLEAR_INFO_READ null");
				yield break;
			}
			
			// Every group is first reset to its first stage being current, so groups missing from
			// the response end up with no clears. Server entries then apply each group's last
			// cleared mission; entries for unknown groups are ignored.
			Refresh ();
			
			foreach (StageGroup eachStageGroup in m_dictionaryStageGroup.Values) {
				StageClearGroup (eachStageGroup.Index, 0);
				
			}
			
			foreach (mission_clear_info_v18 stageInfo in output.o_mission_clear_info) {
				StageClearGroup (stageInfo.group_no, (int)stageInfo.last_clear_mission);
			}

			// The flags are reset first, so each one ends up true only if its fixed stage exists
			// and is still uncleared after this sync.
			isNotFristEasyClear = false;
			isNotFirstNomalClear = false;
			isNotFirstHardClear = false;
			isNotFirstSnowClear = false;
			isNotFirstFireClear = false;
			isNotFirstCityClear = false;
			isNotFirstEastClear = false;
			isNotFirstEgyptClear = false;
           
            StageManager.Stage stage = StageManager.instance.FinedStageAllGroup(60);
            if (stage != null && stage.isClear == false)   isNotFristEasyClear = true;
           
			stage = StageManager.instance.FinedStageAllGroup(1060);
			if (stage != null && stage.isClear == false)   isNotFirstNomalClear = true;
            
			stage = StageManager.instance.FinedStageAllGroup(2060);
			if (stage != null && stage.isClear == false) isNotFirstHardClear = true;
           
			stage = StageManager.instance.FinedStageAllGroup(3040);
			if (stage != null && stage.isClear == false) isNotFirstSnowClear = true;
            
			stage = StageManager.instance.FinedStageAllGroup(4040);
			if (stage != null && stage.isClear == false) isNotFirstFireClear = true;
            
			stage = StageManager.instance.FinedStageAllGroup(5060);
			if (stage != null && stage.isClear == false) isNotFirstCityClear = true;
           
			stage = StageManager.instance.FinedStageAllGroup(6100);
			if (stage != null && stage.isClear == false) isNotFirstEastClear = true;
            
			stage = StageManager.instance.FinedStageAllGroup(7100);
			if (stage != null && stage.isClear == false) isNotFirstEgyptClear = true;
			
			// After the sync it reinitializes the story state and reports the last stage from
			// WorldMapManager as level_clear progress; args[1] stays 0.
			StoryManager.instance.Initialize ();
			int[] args = new int[2];
			
			StageManager.Stage lastStage = WorldMapManager.instance.FindLastStageInfo ();
			if (lastStage != null) {
				args[0] = (int)lastStage.stageInfo.Index;
				QuestManager.instance.UpdateQuestProgress (Quest_Task.eType.level_clear, args);
			} 
		}
	}
	
	/// <summary>
	/// Depends on isCurrent having been set by FindCurrentStage or StageClearGroup. Returns the
	/// first group, in dictionary order, that has a current stage.
	/// </summary>
	public StageManager.StageGroup FindCurrentStageGroup ()
	{
		foreach (StageGroup eachStageGroup in m_dictionaryStageGroup.Values) {
			foreach (Stage eachStage in eachStageGroup.stageList) {
				if (eachStage.isCurrent == true) {
					return eachStageGroup;
				}
			}
		}
		
		return null;
	}

	/// <summary>
	/// Finds the group whose index equals the difficulty enum value and calls FindCurrentStage,
	/// which also updates isCurrent. Only when no uncleared stage remains and this difficulty's
	/// flag is true does it clear the flag, so the panel shows once. It then sets
	/// LobbyBGRoot.isShowed (true for the first three difficulties, false for the rest) and shows
	/// the localized panel. Returns true only when the panel was shown.
	/// </summary>
	public bool FristClearDifficulty ()
	{
		StageGroup group = StageManager.instance.FindStageGroup ((int)Player_Info.instance.difficulty);
		
		StageManager.Stage currentStage = group.FindCurrentStage ();
		
		if (currentStage == null) {
			switch (Player_Info.instance.difficulty) {
			case Player_Info.eDificulty.eEasy:
				if (isNotFristEasyClear == true) {
					isNotFristEasyClear = false;
					RootScript.Get<LobbyBGRoot> ().isShowed = true;
					PanelRoot.Show<UIPanel_Advice_NextStage> ().ShowLocaleString ("Lobby.WorldMap.OpenNextNomal", OnClickNomal);
					return true;
				}
				break;
				
			case Player_Info.eDificulty.eNormal:
				if (isNotFirstNomalClear == true) {
					isNotFirstNomalClear = false;
					RootScript.Get<LobbyBGRoot> ().isShowed = true;
					PanelRoot.Show<UIPanel_Advice_NextStage> ().ShowLocaleString ("Lobby.WorldMap.OpenNextHard", OnClickHard);
					return true;
				}
				break;
				
			case Player_Info.eDificulty.eHard:
				if (isNotFirstHardClear == true) {
					isNotFirstHardClear = false;
					RootScript.Get<LobbyBGRoot> ().isShowed = true;
					PanelRoot.Show<UIPanel_Advice_NextStage> ().ShowLocaleString ("Lobby.WorldMap.ClearHard", OnClickSnow);
					return true;
				}
				break;
				
			case Player_Info.eDificulty.eSnow:
				if (isNotFirstSnowClear == true) {
					isNotFirstSnowClear = false;
					RootScript.Get<LobbyBGRoot> ().isShowed = false;
					PanelRoot.Show<UIPanel_Advice_NextStage> ().ShowLocaleString ("Lobby.WorldMap.ClearWinter", OnClickFire);
					return true;
				}
				break;
				
			case Player_Info.eDificulty.eFire:
				if (isNotFirstFireClear == true) {
					isNotFirstFireClear = false;
					RootScript.Get<LobbyBGRoot> ().isShowed = false;
					PanelRoot.Show<UIPanel_Advice_NextStage> ().ShowLocaleString ("Lobby.WorldMap.ClearFire", OnClickCity);
					return true;
				}
				break;
				
			case Player_Info.eDificulty.eCity:
				if (isNotFirstCityClear == true) {
					isNotFirstCityClear = false;
					RootScript.Get<LobbyBGRoot> ().isShowed = false;
					PanelRoot.Show<UIPanel_Advice_NextStage> ().ShowLocaleString ("Lobby.WorldMap.ClearCity", OnClickEast);
					return true;
				}
				break;
				
			case Player_Info.eDificulty.eEast:
				if (isNotFirstEastClear == true) {
					isNotFirstEastClear = false;
					RootScript.Get<LobbyBGRoot> ().isShowed = false;
					PanelRoot.Show<UIPanel_Advice_NextStage> ().ShowLocaleString ("Lobby.WorldMap.ClearEast", OnClickEgypt);
					return true;
				}
				break;
				
			case Player_Info.eDificulty.eEgypt:
				if (isNotFirstEgyptClear == true) {
					isNotFirstEgyptClear = false;
					RootScript.Get<LobbyBGRoot> ().isShowed = false;
					PanelRoot.Show<UIPanel_Advice_NextStage> ().ShowLocaleString ("Lobby.WorldMap.ClearEgypt", null);
					return true;
				}
				break;
			}
		} 
		
		return false;
	}

	/// <summary>
	/// True only if the group exists and every stage in it is cleared; an existing group with no
	/// stages returns true.
	/// </summary>
	public bool IsClearStageGroup (int groupIndex)
	{
		StageManager.StageGroup group = StageManager.instance.FindStageGroup (groupIndex);
		
		if (group == null)
			return false;
		
		foreach (Stage eachStage in group.stageList) {
			if (eachStage.isClear == false) {
				return false;
			}
		}
		
		return true;
	}

	/// <summary>
	/// Writes the flag for the difficulty that Player_Info currently reports.
	/// </summary>
	public void SetFirstClear (Player_Info.eDificulty dificulty, bool isFirstClear)
	{
		switch (Player_Info.instance.difficulty) {
		case Player_Info.eDificulty.eEasy:
			isNotFristEasyClear = isFirstClear;
			break;
		case Player_Info.eDificulty.eNormal:
			isNotFirstNomalClear = isFirstClear;
			break;
		case Player_Info.eDificulty.eHard:
			isNotFirstHardClear = isFirstClear;
			break;
		case Player_Info.eDificulty.eSnow:
			isNotFirstSnowClear = isFirstClear;
			break;
		case Player_Info.eDificulty.eFire:
			isNotFirstFireClear = isFirstClear;
			break;
		case Player_Info.eDificulty.eCity:
			isNotFirstCityClear = isFirstClear;
			break;
		case Player_Info.eDificulty.eEast:
			isNotFirstEastClear = isFirstClear;
			break;
		case Player_Info.eDificulty.eEgypt:
			isNotFirstEgyptClear = isFirstClear;
			break;

		}
	}
	
	/// <summary>
	/// Panel callbacks. Each one switches Player_Info to the difficulty that follows the finished
	/// one; eEgypt's panel passes no callback.
	/// </summary>
	private void OnClickNomal() {
		Player_Info.instance.ChangeDifficulty(Player_Info.eDificulty.eNormal);
	}
	
	private void OnClickHard() {
		Player_Info.instance.ChangeDifficulty(Player_Info.eDificulty.eHard);
	}
	
	private void OnClickSnow() {
		Player_Info.instance.ChangeDifficulty(Player_Info.eDificulty.eSnow);
	}
	
	private void OnClickFire() {
		Player_Info.instance.ChangeDifficulty(Player_Info.eDificulty.eFire);
	}
	
	private void OnClickCity() {
		Player_Info.instance.ChangeDifficulty(Player_Info.eDificulty.eCity);
	}
	
	private void OnClickEast() {
		Player_Info.instance.ChangeDifficulty(Player_Info.eDificulty.eEast);
	}
	
	private void OnClickEgypt() {
		Player_Info.instance.ChangeDifficulty(Player_Info.eDificulty.eEgypt);
	}
	
	#endregion
}
