using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GameKernel;

/// <summary>
/// Singleton of the infinite wave mode: the wave map being played (the stage indices 10000 to
/// 10003, one per difficulty), the quick start chosen before it, and the game number of the round
/// the server opened.
/// </summary>
public class WaveManager
{
	/// <summary>
	/// How the round starts. stage0 is the normal start from the first stage, so it is also None
	/// (no quick start); stage35 and stage45 jump to the stage the console values Wave.StartStage35
	/// and Wave.StartStage45 name.
	/// </summary>
	public enum E_QuickStart
	{
		stage0 = 0,
		None = stage0,
		stage35,
		stage45,
	}

	private static WaveManager _instance = null;

	public static WaveManager instance {
		get {
			if (_instance == null) {
				_instance = new WaveManager ();
			}
			return _instance;
		}
	}

	public E_QuickStart QuickStart { get; set; }

	/// <summary>
	/// Stage the quick start counts as already cleared; the round begins after it.
	/// </summary>
	public int QuickStartStage { get; set; }

	/// <summary>
	/// Honor the player starts a quick-started round with.
	/// </summary>
	public int BeginHonorPoint { get; set; }

	/// <summary>
	/// Stage index of the wave map being played.
	/// </summary>
	public int CurMissionIndex { get; set; }

	/// <summary>
	/// Game number of the round, sent back with every report of it.
	/// </summary>
	public long Wave_game_no { get; set; }

	/// <summary>
	/// Whether the last round start was answered.
	/// </summary>
	public bool GAME_WAVE_ROUND_START_OK { get; private set; }

	/// <summary>
	/// Whether the last round end was answered.
	/// </summary>
	public bool GAME_WAVE_ROUND_END_OK { get; private set; }

	public WaveManager ()
	{
		Initialize ();
	}

	public void Initialize ()
	{
		QuickStart = E_QuickStart.None;
		QuickStartStage = 1;
		BeginHonorPoint = 0;
		CurMissionIndex = 0;
		Wave_game_no = 0;
		GAME_WAVE_ROUND_START_OK = false;
		GAME_WAVE_ROUND_END_OK = false;
	}

	public void Release ()
	{
		Initialize ();
	}

	public WaveStageInfo.eStageDifficulty GetCurMapDifficulty ()
	{
		return WaveStageInfo.GetWaveDifficulty (CurMissionIndex);
	}

	/// <summary>
	/// The stage a quick start of this kind counts as cleared; 0 for a normal start.
	/// </summary>
	public static int GetQuickStartStage (E_QuickStart i_quickStart)
	{
		switch (i_quickStart) {
		case E_QuickStart.stage35:
			return (int)ConsoleValue.Find ("Wave.StartStage35");
		case E_QuickStart.stage45:
			return (int)ConsoleValue.Find ("Wave.StartStage45");
		}
		return 0;
	}

	/// <summary>
	/// Opens a round of CurMissionIndex on the server with the start's buffs (gems paying for a
	/// play coin when i_useGem); its answer names the round (Wave_game_no) and its start time, and
	/// the wave party (the mode's party, the friend hero in slot 3, the supporters its deck) goes
	/// to the level. GAME_WAVE_ROUND_START_OK tells whether it was answered.
	/// </summary>
	public IEnumerator Coroutine_P_GAME_WAVE_ROUND_START (bool i_useGem)
	{
		GAME_WAVE_ROUND_START_OK = false;

		if (QuickStart != E_QuickStart.None)
			QuickStartStage = GetQuickStartStage (QuickStart);

		List<int> buffList = new List<int> ();
		foreach (SecureInt buff in StartLevel_Info.startSkillList)
			buffList.Add (buff);

		WebServiceFacade<Game> webFacade = new WebServiceFacade<Game> ();
		webFacade.Service.EShdValue = CryptoFacade._header;

		CoroutineExention.Coroutine<o_game_wave_round_start_v25> ar = CryptoFacade.EncryptCallServiceEx<o_game_wave_round_start_v25, i_game_wave_round_start_v25, Game> (webFacade, webFacade.Service.P_GAME_WAVE_ROUND_START, webFacade.Service.BeginSP_CALL_RAW_GAME, webFacade.Service.EndSP_CALL_RAW_GAME, new i_game_wave_round_start_v25 {
			i_user_no = Player_Info.instance.User_no,
			i_mission_index = CurMissionIndex,
			i_used_buff_list = buffList.ToArray (),
			use_gemstone = (byte)(i_useGem ? 1 : 0),
		});
		yield return ar.coroutine;

		if (ar.Value == null) {
			Debug.LogError ("P_GAME_WAVE_ROUND_START null");
			yield break;
		}
		if (ar.Value.o_result != 0) {
			yield return RootScript.HandleLogicErrorWebService (ar.Value);
			yield break;
		}

		Wave_game_no = ar.Value.o_game_no;
		StartLevel_Info.gameNo = ar.Value.o_game_no;
		StartLevel_Info.game_start_time = ar.Value.o_game_start_time;

		Play_Hero_Info[] partyList = new Play_Hero_Info[4];
		SortedDictionary<int, Play_Hero_Info> deckHeroList = new SortedDictionary<int, Play_Hero_Info> ();
		foreach (KeyValuePair<Player_Info.ePartySlot, HeroInfo> kvp in Player_Info.instance.ModePartyList) {
			bool isParty = (int)kvp.Key < 3;
			if (!isParty && deckHeroList.Count >= 5)
				continue;
			Play_Hero_Info playHeroInfo = buildHero (kvp.Value, isParty ? Player_Info.instance.CurrentModeTeamDeckEffectList_SkillIndex : null, true);
			if (isParty)
				partyList[(int)kvp.Key] = playHeroInfo;
			else
				deckHeroList.Add ((int)kvp.Key, playHeroInfo);
		}
		if (Player_Info.instance.PartyFriend != null)
			partyList[3] = buildHero (Player_Info.instance.PartyFriend, null, false);

		StartLevel_Info.partyList = partyList;
		StartLevel_Info.deckHeroList = new List<Play_Hero_Info> (deckHeroList.Values).ToArray ();

		GAME_WAVE_ROUND_START_OK = true;
	}

	/// <summary>
	/// A hero as the level plays it, with the event's hero buff; the user's own heroes also with
	/// the level's extension status and the shop's status buff, the friend's with neither.
	/// </summary>
	static Play_Hero_Info buildHero (HeroInfo hero, List<SecureInt> teamDeckBuffList, bool isOwn)
	{
		int heroSkill = Player_Info.instance.Buff_InGame_Mgr.GetEventHeroBuffSKill (hero.index);
		int statusBuffSkill = Player_Info.instance.Buff_InGame_Mgr.FindShopBuffInfoValue (BuffInfo.FunctionType.CharacterStatusUp);
		Play_Hero_Info playHeroInfo = Builder_Play_Hero_Info.Build (hero.index, hero.lv, hero.enchant_lv, hero.transcend_Step, hero.exp, hero.char_no, hero.Runes (),
			new SecureInt (heroSkill), teamDeckBuffList, isOwn ? Player_Info.instance.UserLvExtensionInfo.CurrentStatus : null, hero.EssenceStempList,
			isOwn ? new SecureInt (statusBuffSkill) : null, hero.EquipItemInfoList);
		playHeroInfo.recordHeroInfo = hero.recordHeroInfo;
		return playHeroInfo;
	}

	/// <summary>
	/// Ends the round: keeps the rank points and honor it earned for the result screens; the
	/// round's end report to the server (P_GAME_WAVE_ROUND_END_v20) follows once the proxy
	/// carries that operation.
	/// </summary>
	public IEnumerator Coroutine_P_GAME_WAVE_ROUND_END (int i_clearWave, int i_takeRankPoint, int i_honor, int i_currentWave, int i_clearTime, int i_playTime)
	{
		GAME_WAVE_ROUND_END_OK = false;

		StartLevel_Info.getRankPoint = i_takeRankPoint;
		StartLevel_Info.getHonorPoint = i_honor;
		Debug.Log (string.Format ("WaveManager : round {0} ended, wave {1}/{2}, {3}s of {4}s", Wave_game_no, i_clearWave, i_currentWave, i_clearTime, i_playTime));

		GAME_WAVE_ROUND_END_OK = true;
		yield break;
	}
}
