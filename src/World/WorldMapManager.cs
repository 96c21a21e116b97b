using UnityEngine;
using System.Collections.Generic;
using GameKernel;

/// <summary>
/// Singleton over the stage tables and the stage progress that the lobby screens read: the stage
/// rows of Table_Level_Info, the clear state kept by StageManager, and the world map page shown
/// for the player's difficulty (a page is one Table_WorldMap row, PartSeq counting from 1, its
/// stages running from StartMapIndex to EndMapIndex).
/// </summary>
public class WorldMapManager
{
	private static WorldMapManager _instance = null;

	public static WorldMapManager instance {
		get {
			if (_instance == null) {
				_instance = new WorldMapManager ();
			}
			return _instance;
		}
	}

	private int curWorldMapPage = 1;

	/// <summary>
	/// Page of the world map on show, counted from 1 within the player's difficulty.
	/// </summary>
	public int CurWorldMapPage {
		get { return curWorldMapPage; }
		set { curWorldMapPage = value; }
	}

	/// <summary>
	/// True until the lobby has restored the player's difficulty and page once.
	/// </summary>
	public bool isFirstOpen { get; set; }

	/// <summary>
	/// Set when the tutorial points at the stage start button; the round start reads and clears it.
	/// </summary>
	public bool IsTutorialStage { get; set; }

	public WorldMapManager ()
	{
		Initialize ();
	}

	public void Initialize ()
	{
		curWorldMapPage = 1;
		isFirstOpen = true;
		IsTutorialStage = false;
	}

	public void Release ()
	{
		Initialize ();
	}

	#region [ Records ]
	/// <summary>
	/// The stage row with this index in any group of Table_Level_Info, or null.
	/// </summary>
	public Stage_Info FindRecordStageInfo (int i_iStageIndex)
	{
		TableBase table = GameDatabase.FindTable ("Table_Level_Info");
		if (table == null) {
			Debug.LogError ("Table_Level_Info is not loaded");
			return null;
		}

		foreach (IRecord eachRecord in table.Values) {
			Record_Level_Info levelInfo = eachRecord as Record_Level_Info;
			if (levelInfo == null || levelInfo.StageList == null)
				continue;

			Stage_Info stageInfo = levelInfo.FindStageInfo (i_iStageIndex);
			if (stageInfo != null)
				return stageInfo;
		}

		Debug.LogWarning ("FindRecordStageInfo : no stage " + i_iStageIndex);
		return null;
	}

	/// <summary>
	/// Index of the stage that follows this one in its group, or 0 when it is the group's last
	/// stage or unknown.
	/// </summary>
	public int FindRecordNextStageInfoIndex (int i_iStageIndex)
	{
		StageManager.StageGroup group = StageManager.instance.FindStageGroupInStageIndex (i_iStageIndex);
		if (group == null)
			return 0;

		for (int i = 0; i < group.stageList.Count - 1; ++i) {
			if (group.stageList [i].Index == i_iStageIndex)
				return group.stageList [i + 1].Index;
		}
		return 0;
	}

	/// <summary>
	/// Index of the group (Table_Level_Info row) holding the stage, or 0 when none does.
	/// </summary>
	public int FindStageGroupIndex (int i_iStageIndex)
	{
		StageManager.StageGroup group = StageManager.instance.FindStageGroupInStageIndex (i_iStageIndex);
		if (group == null)
			return 0;
		return group.Index;
	}
	#endregion

	#region [ Clear state ]
	public StageManager.Stage FindStageInfoClearInfo (int i_iStageIndex)
	{
		StageManager.Stage stage = StageManager.instance.FindStage (i_iStageIndex);
		if (stage == null)
			stage = StageManager.instance.FinedStageAllGroup (i_iStageIndex);
		return stage;
	}

	/// <summary>
	/// The stage of that group, for a stage index that several groups share.
	/// </summary>
	public StageManager.Stage FindStageInfoClearInfo (int i_iGroupIndex, int i_iStageIndex)
	{
		StageManager.StageGroup group = StageManager.instance.FindStageGroup (i_iGroupIndex);
		if (group == null)
			return null;
		return group.FindStage (i_iStageIndex);
	}

	public StageManager.StageGroup FindLevelClearInfo (int i_iLevelIndex)
	{
		return StageManager.instance.FindStageGroup (i_iLevelIndex);
	}

	public bool IsStageClear (int i_iStageIndex)
	{
		StageManager.Stage stage = FindStageInfoClearInfo (i_iStageIndex);
		return stage != null && stage.isClear;
	}

	/// <summary>
	/// The stage marked current in the group of the player's difficulty; null when that world is
	/// all cleared.
	/// </summary>
	public StageManager.Stage FindCurrentStageInfo ()
	{
		StageManager.StageGroup group = StageManager.instance.FindStageGroup ((int)Player_Info.instance.difficulty);
		if (group == null)
			return null;

		foreach (StageManager.Stage eachStage in group.stageList) {
			if (eachStage.isCurrent)
				return eachStage;
		}
		return null;
	}

	/// <summary>
	/// The furthest cleared stage of the player's difficulty, or null when none is cleared.
	/// </summary>
	public StageManager.Stage FindLastStageInfo ()
	{
		return FindLastClearStage (StageManager.instance.FindStageGroup ((int)Player_Info.instance.difficulty));
	}

	/// <summary>
	/// The furthest cleared stage over every difficulty's world, or null when none is cleared.
	/// </summary>
	public StageManager.Stage FindLastStageInfoFromAllGroup ()
	{
		StageManager.Stage lastStage = null;
		for (int difficulty = (int)Player_Info.eDificulty.eEasy; difficulty < (int)Player_Info.eDificulty.eMax; ++difficulty) {
			StageManager.Stage stage = FindLastClearStage (StageManager.instance.FindStageGroup (difficulty));
			if (stage != null && (lastStage == null || stage.Index > lastStage.Index))
				lastStage = stage;
		}
		return lastStage;
	}

	private static StageManager.Stage FindLastClearStage (StageManager.StageGroup i_group)
	{
		if (i_group == null)
			return null;

		StageManager.Stage lastStage = null;
		foreach (StageManager.Stage eachStage in i_group.stageList) {
			if (eachStage.isClear && (lastStage == null || eachStage.Index > lastStage.Index))
				lastStage = eachStage;
		}
		return lastStage;
	}
	#endregion

	#region [ World map pages ]
	private static IEnumerable<Record_WorldPart> WorldParts ()
	{
		TableBase table = GameDatabase.FindTable ("Table_WorldMap");
		if (table == null)
			yield break;

		foreach (IRecord eachRecord in table.Values) {
			Record_WorldPart part = eachRecord as Record_WorldPart;
			if (part != null)
				yield return part;
		}
	}

	/// <summary>
	/// Number of pages of the player's difficulty (its highest PartSeq).
	/// </summary>
	public int WorldMapMaxCount ()
	{
		int count = 0;
		foreach (Record_WorldPart part in WorldParts ()) {
			if ((int)part.Difficulty == (int)Player_Info.instance.difficulty && (int)part.PartSeq > count)
				count = part.PartSeq;
		}
		return count;
	}

	/// <summary>
	/// Table_WorldMap key of the page on show, or 0 when the difficulty has no such page.
	/// </summary>
	public int FindWorldIndex ()
	{
		foreach (Record_WorldPart part in WorldParts ()) {
			if ((int)part.Difficulty == (int)Player_Info.instance.difficulty && (int)part.PartSeq == curWorldMapPage)
				return part.Index;
		}
		return 0;
	}

	/// <summary>
	/// Page (PartSeq) whose stage range holds the stage; the first page when none does.
	/// </summary>
	public int FindWroldPartSeq (int i_iStageIndex)
	{
		foreach (Record_WorldPart part in WorldParts ()) {
			if ((int)part.StartMapIndex <= i_iStageIndex && i_iStageIndex <= (int)part.EndMapIndex)
				return part.PartSeq;
		}
		return 1;
	}

	/// <summary>
	/// Turns the map to the page of the player's current stage, or of the last stage when the
	/// world is all cleared.
	/// </summary>
	public void SetCurrentPageMove ()
	{
		StageManager.Stage stage = FindCurrentStageInfo ();
		if (stage == null)
			stage = FindLastStageInfo ();

		curWorldMapPage = (stage != null) ? FindWroldPartSeq (stage.Index) : 1;
	}
	#endregion
}
