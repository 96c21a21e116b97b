/*
 * Keeps the client state of the total battle season in one lazily created object that the lobby,
 * team setting screen and battle share. Coroutine_RefreshInfo reads the season from the server and
 * then chains the ranking read, filling the stage scores, rankings, end time and week number. The
 * team setting screen builds m_CurrentParty by slot and marks each party hero as choiced.
 * StartBattle needs SelectedStageInfo set and uses the week number from an earlier refresh; it
 * sends the party, fills StartLevel_Info, marks the party as used and loads the level. The
 * used-hero list both filters later party picks and is shortened again by the paid reuse.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using GameKernel;

/// <summary>
/// Singleton of the total battle (all-out war): the weekly season read from the server (end time,
/// my ranking and stage scores, the top rankers), the stage picked on the map, the party built
/// for it from heroes not used yet this season, and the paid reuse of used heroes.
/// </summary>
public class TotalBattleManager
{
	/// <summary>
	/// Gem cost of reusing a hero reused more often than Table_TotalBattle_HeroReuse lists.
	/// </summary>
	public const int MAX_HERO_REUSE_GEM_COST = 100;

	/// <summary>
	/// Table_Level_Info group holding the total battle stages.
	/// </summary>
	public const int TOTAL_BATTLE_LEVEL_GROUP = 93;

	/// <summary>
	/// Rank points of one stage: the stage's number times this, less the play time in tenths of a
	/// second (a level lasts at most 1800 seconds, so a later stage always scores higher).
	/// </summary>
	public const int RANK_POINT_PER_STAGE = 100000;

	/// <summary>
	/// Cap on the reuse selection, enforced in AddReuseSelectHero; adds past it are ignored without
	/// notice.
	/// </summary>
	public const int MAX_REUSE_SELECT_COUNT = 10;

	/// <summary>
	/// Created on the first read of instance, whose constructor runs Initialize, so every
	/// collection starts empty.
	/// </summary>
	private static TotalBattleManager _instance = null;

	public static TotalBattleManager instance {
		get {
			if (_instance == null) {
				_instance = new TotalBattleManager ();
			}
			return _instance;
		}
	}

	/// <summary>
	/// Filled by FillParty only from eLeader through eParty_2. Every hero put in has choiced set
	/// true, and DeletePartyHero and OnTeamSettingClear set it false again.
	/// </summary>
	private Dictionary<Player_Info.ePartySlot, HeroInfo> m_CurrentParty = new Dictionary<Player_Info.ePartySlot, HeroInfo> ();
	/// <summary>
	/// Character numbers of heroes spent this season, in the order they were added. AddUsedHero
	/// keeps out duplicates, and GetUsedHeroFromArrayIndex indexes this order.
	/// </summary>
	private List<long> m_UsedHeroList = new List<long> ();
	/// <summary>
	/// Heroes picked for the paid reuse; lookups and removals match on char_no, not on the object.
	/// </summary>
	private List<HeroInfo> m_ReuseSelectHeroList = new List<HeroInfo> ();
	/// <summary>
	/// Stage index to my best score. It is replaced by the season read and raised by a battle end
	/// that set a new record; a stage without an entry reads as 0.
	/// </summary>
	private Dictionary<int, int> m_MyStageScore = new Dictionary<int, int> ();
	/// <summary>
	/// Stage number to that stage's top ranking record, replaced on each successful ranking read.
	/// </summary>
	private Dictionary<int, stage_ranking_info> m_StageTopRanking = new Dictionary<int, stage_ranking_info> ();
	/// <summary>
	/// Week number from the season read, sent as i_week_no when a battle starts; it stays 0 until a
	/// read succeeds.
	/// </summary>
	private int m_CurWeekNo = 0;

	public Dictionary<Player_Info.ePartySlot, HeroInfo> CurrentParty { get { return m_CurrentParty; } }

	public HeroInfo SelectedHeroInfo { get; set; }

	public TotalBattle_StageInfo SelectedStageInfo { get; set; }

	public List<HeroInfo> HeroInfoList { get; set; }

	public UserRankingInfo_Total SeasonMyRankingInfo { get; private set; }

	public UserRankingInfo_Total SeasonTopUserRankingInfo { get; private set; }

	public UserRankingInfo_Total PrevSeasonTopUserRankingInfo { get; private set; }

	/// <summary>
	/// End of the season, in server time.
	/// </summary>
	public DateTime EndTime { get; private set; }

	/// <summary>
	/// The week of last season whose reward can still be taken; 0 when there is none.
	/// </summary>
	public int CanPrevSeasonReward { get; set; }

	/// <summary>
	/// False when the last season read failed.
	/// </summary>
	public bool ServerReadOK { get; private set; }

	/// <summary>
	/// True until the rankings are read after the season read or a battle's end.
	/// </summary>
	public bool IsNeedRefresh { get; private set; }

	/// <summary>
	/// Whether the last battle's end beat the stage's best score.
	/// </summary>
	public bool IsNewRecord { get; private set; }

	/// <summary>
	/// Shown in server time; before any season read it formats DateTime.MinValue.
	/// </summary>
	public string EndTimeStr {
		get { return EndTime.ToString ("yyyy-MM-dd HH:mm"); }
	}

	public string RemainTimeStr {
		get {
			// A season already over shows zero rather than a negative span.
			TimeSpan remain = EndTime - Player_Info.instance._serverDateTime.GetServerDateTime ();
			if (remain.Ticks < 0)
				remain = TimeSpan.Zero;
			// Hours come from TotalHours, so they go past 24: one day, 2 hours, 5 minutes and 9
			// seconds shows "26:05:09".
			return string.Format ("{0:D2}:{1:D2}:{2:D2}", (int)remain.TotalHours, remain.Minutes, remain.Seconds);
		}
	}

	public TotalBattleManager ()
	{
		Initialize ();
	}

	/// <summary>
	/// Drops season data as well as the team setting state; Reset clears only the team setting
	/// part.
	/// </summary>
	public void Initialize ()
	{
		Reset ();
		SelectedStageInfo = null;
		m_UsedHeroList.Clear ();
		m_MyStageScore.Clear ();
		m_StageTopRanking.Clear ();
		m_CurWeekNo = 0;
		SeasonMyRankingInfo = new UserRankingInfo_Total ();
		SeasonTopUserRankingInfo = new UserRankingInfo_Total ();
		PrevSeasonTopUserRankingInfo = new UserRankingInfo_Total ();
		EndTime = DateTime.MinValue;
		CanPrevSeasonReward = 0;
		ServerReadOK = false;
		IsNeedRefresh = true;
		IsNewRecord = false;
	}

	/// <summary>
	/// Forgets the party and selections of the team setting screen.
	/// </summary>
	public void Reset ()
	{
		m_CurrentParty.Clear ();
		m_ReuseSelectHeroList.Clear ();
		SelectedHeroInfo = null;
		HeroInfoList = new List<HeroInfo> ();
	}

	#region [ Stages and scores ]
	/// <summary>
	/// TryGetValue leaves score at 0 for a stage with no entry.
	/// </summary>
	public int GetMyStageRankPoint (int i_stageIndex)
	{
		int score;
		m_MyStageScore.TryGetValue (i_stageIndex, out score);
		return score;
	}

	public stage_ranking_info FindStageTopRankUser (int i_stageIndex)
	{
		stage_ranking_info info;
		m_StageTopRanking.TryGetValue (i_stageIndex, out info);
		return info;
	}

	/// <summary>
	/// The first stage, in table order, that has no score of mine yet; the last stage when all
	/// have one, 0 when the table is empty.
	/// </summary>
	public int GetNextStageIndex ()
	{
		// Walks the records in the order table.Values gives and each record's stages in list
		// order. With stages 1, 2 and 3 where 1 and 2 have scores it returns 3, and with all three
		// scored it also returns 3.
		TableBase table = GameDatabase.FindTable ("Table_TotalBattle");
		if (table == null)
			return 0;

		int lastIndex = 0;
		foreach (IRecord each in table.Values) {
			Record_TotalBattle record = each as Record_TotalBattle;
			if (record == null || record.stageInfo == null)
				continue;

			foreach (TotalBattle_StageInfo stage in record.stageInfo) {
				// A zero score counts as not played yet, the same as a missing one.
				if (GetMyStageRankPoint (stage.Index) <= 0)
					return stage.Index;
				lastIndex = stage.Index;
			}
		}
		return lastIndex;
	}

	/// <summary>
	/// Rank points the selected stage gives for a clear in i_realPlayTime seconds.
	/// </summary>
	public int GetTakeRankPoint (float i_realPlayTime)
	{
		if (SelectedStageInfo == null)
			return 0;

		// Stage 3 cleared in 95.5 seconds gives 3 * 100000 - 955 = 299045. Mathf.Max turns a
		// negative result into 0.
		int point = (int)SelectedStageInfo.Index * RANK_POINT_PER_STAGE - (int)(i_realPlayTime * 10f);
		return Mathf.Max (point, 0);
	}
	#endregion

	#region [ Heroes used this season ]
	public void ClearUsedHero ()
	{
		m_UsedHeroList.Clear ();
	}

	public void AddUsedHero (long i_charNo)
	{
		// The Contains check keeps each character number in the list once, however often a battle
		// with it starts.
		if (!m_UsedHeroList.Contains (i_charNo))
			m_UsedHeroList.Add (i_charNo);
	}

	public bool IsUsedHero (long i_charNo)
	{
		return m_UsedHeroList.Contains (i_charNo);
	}

	public int GetUsedHeroCount ()
	{
		return m_UsedHeroList.Count;
	}

	/// <summary>
	/// The owned hero of the i-th used character, or null when it is no longer owned.
	/// </summary>
	public HeroInfo GetUsedHeroFromArrayIndex (int i_index)
	{
		if (i_index < 0 || i_index >= m_UsedHeroList.Count)
			return null;
		// The list holds only character numbers, so the hero is looked up again in the player's
		// owned heroes.
		return Player_Info.instance.FindHero (m_UsedHeroList [i_index]);
	}

	/// <summary>
	/// The first owned hero of that kind not used this season, or else the first one of that kind.
	/// </summary>
	public HeroInfo FindFirstUnusedSameHeroFromInventory (int i_heroIndex)
	{
		// Which hero counts as first depends on the order HeroList.Values gives. The method
		// returns null when no hero of that kind is owned.
		HeroInfo firstSame = null;
		foreach (HeroInfo hero in Player_Info.instance.HeroList.Values) {
			if (!hero.IsSameHero (i_heroIndex))
				continue;
			if (!IsUsedHero (hero.char_no))
				return hero;
			if (firstSame == null)
				firstSame = hero;
		}
		return firstSame;
	}
	#endregion

	#region [ Hero reuse ]
	public void ClearReuseSelectHero ()
	{
		m_ReuseSelectHeroList.Clear ();
	}

	public void AddReuseSelectHero (HeroInfo i_heroInfo)
	{
		// Null heroes, heroes whose char_no is already selected and adds past the cap change
		// nothing.
		if (i_heroInfo == null || IsReuseSelectedHero (i_heroInfo) || m_ReuseSelectHeroList.Count >= MAX_REUSE_SELECT_COUNT)
			return;
		m_ReuseSelectHeroList.Add (i_heroInfo);
	}

	public void DeleteReuseSelectHero (HeroInfo i_heroInfo)
	{
		// Matching on char_no removes the entry even when the caller passes a different HeroInfo
		// object for the same character.
		m_ReuseSelectHeroList.RemoveAll (delegate(HeroInfo each) { return each.char_no == i_heroInfo.char_no; });
	}

	public bool IsReuseSelectedHero (HeroInfo i_heroInfo)
	{
		return i_heroInfo != null && m_ReuseSelectHeroList.Exists (delegate(HeroInfo each) { return each.char_no == i_heroInfo.char_no; });
	}

	public int GetReuseSelectHeroCount ()
	{
		return m_ReuseSelectHeroList.Count;
	}

	/// <summary>
	/// Sum of each selected hero's price, looked up by how often it was reused already.
	/// </summary>
	public int GetReuseGemCost ()
	{
		// Each hero is priced by its own reuse count: counts 0 and 1 cost the table's GemCount for
		// 0 plus that for 1. A count with no record costs MAX_HERO_REUSE_GEM_COST.
		int cost = 0;
		foreach (HeroInfo hero in m_ReuseSelectHeroList) {
			Record_TotalBattle_HeroReuse record = GameDatabase.FindRecord ("Table_TotalBattle_HeroReuse", (int)hero.used_totalbattle_useCount) as Record_TotalBattle_HeroReuse;
			cost += (record != null) ? (int)record.GemCount : MAX_HERO_REUSE_GEM_COST;
		}
		return cost;
	}
	#endregion

	#region [ Party ]
	public HeroInfo GetCurrentPartyHero (Player_Info.ePartySlot i_slot)
	{
		HeroInfo hero;
		m_CurrentParty.TryGetValue (i_slot, out hero);
		return hero;
	}

	public bool IsPartyHero (HeroInfo i_heroInfo)
	{
		// FindPartySlot answers eNone for null and for heroes not in the party.
		return FindPartySlot (i_heroInfo) != Player_Info.ePartySlot.eNone;
	}

	public void DeletePartyHero (HeroInfo i_heroInfo)
	{
		Player_Info.ePartySlot slot = FindPartySlot (i_heroInfo);
		if (slot == Player_Info.ePartySlot.eNone)
			return;
		// The flag is cleared before the entry is dropped, because the dictionary is the only link
		// from the slot to the hero.
		m_CurrentParty [slot].choiced = false;
		m_CurrentParty.Remove (slot);
	}

	private Player_Info.ePartySlot FindPartySlot (HeroInfo i_heroInfo)
	{
		if (i_heroInfo == null)
			return Player_Info.ePartySlot.eNone;
		// Linear scan comparing char_no, so any HeroInfo object for a party character is found.
		foreach (KeyValuePair<Player_Info.ePartySlot, HeroInfo> pair in m_CurrentParty) {
			if (pair.Value.char_no == i_heroInfo.char_no)
				return pair.Key;
		}
		return Player_Info.ePartySlot.eNone;
	}

	public void OnTeamSettingClear ()
	{
		foreach (HeroInfo hero in m_CurrentParty.Values)
			hero.choiced = false;
		m_CurrentParty.Clear ();
	}

	/// <summary>
	/// Fills the party with the strongest heroes not used this season, leader first.
	/// </summary>
	public void OnAutoTeamSetting ()
	{
		// Clearing first drops the old party's choiced flags, so FillParty starts from an empty
		// party.
		OnTeamSettingClear ();

		List<HeroInfo> candidates = new List<HeroInfo> ();
		foreach (HeroInfo hero in Player_Info.instance.HeroList.Values) {
			if (IsSelectable (hero))
				candidates.Add (hero);
		}
		// The hero the comparer orders first gets the leader slot, and later heroes fill the
		// following slots.
		candidates.Sort (new HeroInfoComparer_Strong ());
		FillParty (candidates);
	}

	/// <summary>
	/// Builds the party of the team deck effect's three heroes (the strongest unused one of each),
	/// when all three can be had.
	/// </summary>
	public void AutoEquip_TeamDeckEffect (int i_teamDeckEffectIndex)
	{
		// A missing record or a deck that is not a hero deck leaves the current party unchanged.
		Record_TeamDeckEffect_Info record = GameDatabase.FindRecord ("Table_TeamDeckEffect_Info", i_teamDeckEffectIndex) as Record_TeamDeckEffect_Info;
		if (record == null || record.DeckType != Record_TeamDeckEffect_Info.eDeckType.hero)
			return;

		List<HeroInfo> deck = new List<HeroInfo> ();
		// For each of the three hero indexes, the selectable hero of that kind that the comparer
		// orders first is kept.
		foreach (int heroIndex in new int[] { record.Party_Value_1, record.Party_Value_2, record.Party_Value_3 }) {
			HeroInfo best = null;
			foreach (HeroInfo hero in Player_Info.instance.HeroList.Values) {
				if (!hero.IsSameHero (heroIndex) || !IsSelectable (hero))
					continue;
				if (best == null || new HeroInfoComparer_Strong ().Compare (hero, best) < 0)
					best = hero;
			}
			// The method gives up without touching the party when a kind has no selectable hero,
			// or when a pick is of the same kind as an earlier one, as with a deck listing one
			// hero index twice.
			if (best == null || deck.Exists (delegate(HeroInfo each) { return each.IsSameHero (best); }))
				return;
			deck.Add (best);
		}

		// The party is cleared only after all three heroes were found, so a failed attempt keeps
		// the old party.
		OnTeamSettingClear ();
		deck.Sort (new HeroInfoComparer_Strong ());
		FillParty (deck);
	}

	private bool IsSelectable (HeroInfo i_hero)
	{
		// Practise heroes, IsTranscendPiKun heroes and heroes used this season can't be picked.
		return !i_hero.IsPractiseHero && !i_hero.IsTranscendPiKun && !IsUsedHero (i_hero.char_no);
	}

	private void FillParty (List<HeroInfo> i_heroes)
	{
		// Slots are taken in enum order starting at eLeader, one per accepted hero, and the loop
		// stops after eParty_2.
		Player_Info.ePartySlot slot = Player_Info.ePartySlot.eLeader;
		foreach (HeroInfo hero in i_heroes) {
			if (slot > Player_Info.ePartySlot.eParty_2)
				break;
			// Heroes already in the party and heroes of a kind already there are skipped without
			// using a slot. For candidates A, A2 (same kind as A), B and C this gives leader A,
			// eParty_1 B and eParty_2 C.
			if (IsPartyHero (hero) || new List<HeroInfo> (m_CurrentParty.Values).Exists (delegate(HeroInfo each) { return each.IsSameHero (hero); }))
				continue;
			m_CurrentParty [slot] = hero;
			hero.choiced = true;
			slot++;
		}
	}

	/// <summary>
	/// The team deck effect the leader and the two party heroes make (a hero deck before a type
	/// deck); 0 without a full party.
	/// </summary>
	public int GetTeamDeckEffectList ()
	{
		// All three slots must be filled; any empty one gives 0.
		HeroInfo leader = GetCurrentPartyHero (Player_Info.ePartySlot.eLeader);
		HeroInfo party1 = GetCurrentPartyHero (Player_Info.ePartySlot.eParty_1);
		HeroInfo party2 = GetCurrentPartyHero (Player_Info.ePartySlot.eParty_2);
		if (leader == null || party1 == null || party2 == null)
			return 0;

		int index = Player_Info.instance.FindTeamDeckEffectIndex (Record_TeamDeckEffect_Info.eDeckType.hero, leader.index, party1.index, party2.index);
		// A type deck is tried only when no hero deck matched, so a hero deck wins when both
		// apply.
		if (index == 0)
			index = Player_Info.instance.FindTeamDeckEffectIndex (Record_TeamDeckEffect_Info.eDeckType.type, leader.index, party1.index, party2.index);
		return index;
	}
	#endregion

	#region [ Server ]
	/// <summary>
	/// A null rank gives an info with only IsTotalBattle set, so callers never get null.
	/// </summary>
	private static UserRankingInfo_Total ToRankingInfo (RankInfo i_rankInfo)
	{
		UserRankingInfo_Total info = new UserRankingInfo_Total ();
		info.IsTotalBattle = true;
		if (i_rankInfo == null)
			return info;

		info.user_no = i_rankInfo.userIdx;
		// The user number stands in as the name unless opt carries a fourth field.
		info.user_name = i_rankInfo.userIdx.ToString ();
		info.user_Ranking = (int)i_rankInfo.rank;
		info.user_RankingPoint = (int)i_rankInfo.score;
		// opt is "version|hero index|level|name|...", as the ranking lists carry it.
		if (!string.IsNullOrEmpty (i_rankInfo.opt)) {
			string[] data = i_rankInfo.opt.Split ('|');
			// Fewer than four fields leaves the number-based name in place.
			if (data.Length > 3)
				info.user_name = data [3];
		}
		return info;
	}

	/// <summary>
	/// Reads the season (end, my ranking and stage scores, last season's reward), then the
	/// rankings.
	/// </summary>
	public IEnumerator Coroutine_RefreshInfo ()
	{
		// Cleared first so that every early exit below leaves it false; it is set true only once
		// the reply is stored.
		ServerReadOK = false;

		WebServiceFacade<Game> webFacade = new WebServiceFacade<Game> ();
		webFacade.Service.EShdValue = CryptoFacade._header;

		CoroutineExention.Coroutine<o_game_all_out_war_info_r> ar = CryptoFacade.EncryptCallServiceEx<o_game_all_out_war_info_r, i_game_all_out_war_info_r, Game> (webFacade, webFacade.Service.P_GAME_ALL_OUT_WAR_INFO_R, webFacade.Service.BeginSP_CALL_RAW_GAME, webFacade.Service.EndSP_CALL_RAW_GAME, new i_game_all_out_war_info_r {
			i_user_no = Player_Info.instance.User_no
		});
		yield return ar.coroutine;

		o_game_all_out_war_info_r output = ar.Value;
		if (output == null) {
			Debug.LogError ("P_GAME_ALL_OUT_WAR_INFO_R null");
			yield break;
		}
		if (output.o_result != (int)WebServiceFacade<Game>.eLogicalError.eSuccess) {
			// On a logic error RootScript handles the reply, and all season fields keep their old
			// values.
			yield return RootScript.HandleLogicErrorWebService<o_game_all_out_war_info_r> (output);
			yield break;
		}

		m_CurWeekNo = output.o_cur_week_no;
		// The end is the current server time plus the remaining seconds the reply gives, taken
		// when the reply arrives.
		EndTime = Player_Info.instance._serverDateTime.GetServerDateTime ().AddSeconds (output.o_remain_sec);
		CanPrevSeasonReward = output.o_prev_all_out_war_week;
		SeasonMyRankingInfo = ToRankingInfo (output.o_my_total_ranking);

		// Scores are replaced rather than merged, so a stage missing from the reply reads 0
		// afterwards.
		m_MyStageScore.Clear ();
		if (output.o_my_stage_score != null) {
			foreach (my_stage_score each in output.o_my_stage_score)
				m_MyStageScore [each.stage_no] = each.score;
		}

		IsNeedRefresh = true;
		ServerReadOK = true;

		// If the ranking read fails, IsNeedRefresh stays true, while ServerReadOK is already true.
		yield return RootScript.StartRootCoroutine (Coroutine_P_GAME_ALL_OUT_WAR_RANKING_INFO_R ());
	}

	public IEnumerator Coroutine_P_GAME_ALL_OUT_WAR_RANKING_INFO_R ()
	{
		WebServiceFacade<Game> webFacade = new WebServiceFacade<Game> ();
		webFacade.Service.EShdValue = CryptoFacade._header;

		CoroutineExention.Coroutine<o_game_all_out_war_ranking_info_r> ar = CryptoFacade.EncryptCallServiceEx<o_game_all_out_war_ranking_info_r, i_game_all_out_war_ranking_info_r, Game> (webFacade, webFacade.Service.P_GAME_ALL_OUT_WAR_RANKING_INFO_R, webFacade.Service.BeginSP_CALL_RAW_GAME, webFacade.Service.EndSP_CALL_RAW_GAME, new i_game_all_out_war_ranking_info_r {
			i_user_no = Player_Info.instance.User_no
		});
		yield return ar.coroutine;

		o_game_all_out_war_ranking_info_r output = ar.Value;
		if (output == null) {
			Debug.LogError ("P_GAME_ALL_OUT_WAR_RANKING_INFO_R null");
			yield break;
		}
		if (output.o_result != (int)WebServiceFacade<Game>.eLogicalError.eSuccess) {
			yield return RootScript.HandleLogicErrorWebService<o_game_all_out_war_ranking_info_r> (output);
			yield break;
		}

		// A null o_prev_best_ranking gives the blank info of ToRankingInfo.
		PrevSeasonTopUserRankingInfo = ToRankingInfo (output.o_prev_best_ranking);

		// A null ranking array is treated as empty. The season's top user is its first entry, or a
		// blank info when there is none.
		RankInfo[] totalRanking = output.o_total_ranking ?? new RankInfo[0];
		SeasonTopUserRankingInfo = ToRankingInfo (totalRanking.Length > 0 ? totalRanking [0] : null);
		RankingManager.instance.GetTopRankTotalBattle (totalRanking);

		m_StageTopRanking.Clear ();
		if (output.o_stage_ranking != null) {
			foreach (stage_ranking_info each in output.o_stage_ranking)
				m_StageTopRanking [each.stage_no] = each;
		}

		// Cleared only after a fully successful ranking read.
		IsNeedRefresh = false;
	}

	/// <summary>
	/// Gives the used state back to the selected heroes for gems.
	/// </summary>
	public IEnumerator Coroutine_P_ALL_OUT_WAR_REFRESH_CHAR_D ()
	{
		// Each selected hero is sent with its reuse count before this purchase.
		List<used_char_all_out_war_info> charList = new List<used_char_all_out_war_info> ();
		foreach (HeroInfo hero in m_ReuseSelectHeroList) {
			charList.Add (new used_char_all_out_war_info { char_no = hero.char_no, used_count = (short)(int)hero.used_totalbattle_useCount });
		}

		WebServiceFacade<Game> webFacade = new WebServiceFacade<Game> ();
		webFacade.Service.EShdValue = CryptoFacade._header;

		CoroutineExention.Coroutine<o_game_all_out_war_refresh_char_d> ar = CryptoFacade.EncryptCallServiceEx<o_game_all_out_war_refresh_char_d, i_game_all_out_war_refresh_char_d, Game> (webFacade, webFacade.Service.P_GAME_ALL_OUT_WAR_REFRESH_CHAR_D, webFacade.Service.BeginSP_CALL_RAW_GAME, webFacade.Service.EndSP_CALL_RAW_GAME, new i_game_all_out_war_refresh_char_d {
			i_user_no = Player_Info.instance.User_no,
			i_char_list = charList.ToArray ()
		});
		yield return ar.coroutine;

		o_game_all_out_war_refresh_char_d output = ar.Value;
		if (output == null) {
			Debug.LogError ("P_GAME_ALL_OUT_WAR_REFRESH_CHAR_D null");
			yield break;
		}
		// On failure the selection and the used states stay as they were, so the player can try
		// again.
		if (output.o_result != (int)WebServiceFacade<Game>.eLogicalError.eSuccess) {
			yield return RootScript.HandleLogicErrorWebService<o_game_all_out_war_refresh_char_d> (output);
			yield break;
		}

		// The gem count comes from the server's reply rather than from subtracting
		// GetReuseGemCost.
		Player_Info.instance.Gem = (uint)output.o_cur_gemstone;
		foreach (HeroInfo hero in m_ReuseSelectHeroList) {
			hero.is_used_totalbattle = 0;
			// Raising the count makes the next reuse of this hero look up the next row of the
			// price table.
			hero.used_totalbattle_useCount = hero.used_totalbattle_useCount + 1;
			// Removing the number lets IsSelectable and the auto party builders choose the hero
			// again.
			m_UsedHeroList.Remove (hero.char_no);
		}
		m_ReuseSelectHeroList.Clear ();
	}

	/// <summary>
	/// Starts the selected stage with the party set up; needs a leader.
	/// </summary>
	public void StartBattle ()
	{
		// Without a selected stage the call does nothing; without a leader it shows a message and
		// does nothing.
		if (SelectedStageInfo == null)
			return;

		if (GetCurrentPartyHero (Player_Info.ePartySlot.eLeader) == null) {
			PanelRoot.Show<UIPanel_Message_Confirm> ().ShowMessage (LocaleString.Find ("Lobby.TeamSetting.ModePartyNoCeo"));
			return;
		}

		RootScript.StartRootCoroutine (Coroutine_StartBattle ());
	}

	private IEnumerator Coroutine_StartBattle ()
	{
		// Every total battle stage lives in the Table_Level_Info record of group
		// TOTAL_BATTLE_LEVEL_GROUP and is found by the selected stage's StageIndex.
		Record_Level_Info levelInfo = GameDatabase.FindRecord ("Table_Level_Info", TOTAL_BATTLE_LEVEL_GROUP) as Record_Level_Info;
		Stage_Info stageInfo = (levelInfo != null) ? levelInfo.FindStageInfo (SelectedStageInfo.StageIndex) : null;
		if (stageInfo == null) {
			Debug.LogError ("TotalBattle : no stage " + SelectedStageInfo.StageIndex);
			yield break;
		}

		List<used_char_info> usedCharList = new List<used_char_info> ();
		// Every party entry is sent, with its slot number as slot_idx.
		foreach (KeyValuePair<Player_Info.ePartySlot, HeroInfo> pair in m_CurrentParty) {
			usedCharList.Add (new used_char_info {
				slot_idx = (sbyte)pair.Key,
				char_no = pair.Value.char_no,
				char_index = pair.Value.index,
				char_level = (byte)(int)pair.Value.lv,
				enchant_level = (byte)(int)pair.Value.enchant_lv,
				char_exp = (int)pair.Value.exp
			});
		}

		WebServiceFacade<Game> webFacade = new WebServiceFacade<Game> ();
		webFacade.Service.EShdValue = CryptoFacade._header;

		CoroutineExention.Coroutine<o_game_all_out_war_start> ar = CryptoFacade.EncryptCallServiceEx<o_game_all_out_war_start, i_game_all_out_war_start, Game> (webFacade, webFacade.Service.P_GAME_ALL_OUT_WAR_START, webFacade.Service.BeginSP_CALL_RAW_GAME, webFacade.Service.EndSP_CALL_RAW_GAME, new i_game_all_out_war_start {
			i_user_no = Player_Info.instance.User_no,
			i_mission_index = (int)stageInfo.Index,
			i_group_no = (byte)(int)SelectedStageInfo.GroupIndex,
			i_week_no = m_CurWeekNo,
			i_use_gemstone = 0,
			i_used_char_list = usedCharList.ToArray ()
		});
		yield return ar.coroutine;

		o_game_all_out_war_start output = ar.Value;
		if (output == null) {
			Debug.LogError ("P_GAME_ALL_OUT_WAR_START null");
			yield break;
		}
		if (output.o_result != (int)WebServiceFacade<Game>.eLogicalError.eSuccess) {
			yield return RootScript.HandleLogicErrorWebService<o_game_all_out_war_start> (output);
			yield break;
		}

		// Buffs, play coins and gems are taken from the start reply before the level is set up.
		Player_Info.instance.RefreshInGameBuffInfo (output.o_active_buffs, output.o_active_events, output.o_clan_buffs);
		Player_Info.instance.GetPlayCoin (PlayCoin.PlayCoinType.Mission).SetServerSyncInfo (output.o_remain_play_coin, output.o_passed_sec);
		Player_Info.instance.Gem = (uint)output.o_cur_gemstone;

		// Holds at most one skill, that of the current party's team deck effect, and is passed to
		// every hero's build.
		List<SecureInt> teamDeckSkills = new List<SecureInt> ();
		Record_TeamDeckEffect_Info deck = GameDatabase.FindRecord ("Table_TeamDeckEffect_Info", GetTeamDeckEffectList ()) as Record_TeamDeckEffect_Info;
		if (deck != null)
			teamDeckSkills.Add (deck.SkillIndex);

		// Indexed by slot number; slots above eParty_2 are skipped, and slots without a hero stay
		// null.
		Play_Hero_Info[] partyList = new Play_Hero_Info[4];
		foreach (KeyValuePair<Player_Info.ePartySlot, HeroInfo> pair in m_CurrentParty) {
			if (pair.Key > Player_Info.ePartySlot.eParty_2)
				continue;
			HeroInfo hero = pair.Value;
			Play_Hero_Info playHeroInfo = Builder_Play_Hero_Info.Build ((int)hero.index, hero.lv, hero.enchant_lv, hero.transcend_Step, (int)hero.exp, hero.char_no, hero.Runes (), null, teamDeckSkills, Player_Info.instance.UserLvExtensionInfo.CurrentStatus, hero.EssenceStempList, null, hero.EquipItemInfoList);
			playHeroInfo.recordHeroInfo = hero.recordHeroInfo;
			partyList [(int)pair.Key] = playHeroInfo;
		}

		// Clearing first keeps nothing from an earlier level start in StartLevel_Info.
		StartLevel_Info.Clear ();
		StartLevel_Info.recordStageInfo = stageInfo;
		StartLevel_Info.totalBattleMode = true;
		StartLevel_Info.partyList = partyList;
		StartLevel_Info.deckHeroList = new Play_Hero_Info[0];
		StartLevel_Info.gameNo = output.o_game_no;
		StartLevel_Info.game_start_time = output.o_game_start_time;

		// Heroes are marked used only after the server accepted the start, so a failed start
		// leaves them free to pick.
		foreach (HeroInfo hero in m_CurrentParty.Values) {
			hero.is_used_totalbattle = 1;
			AddUsedHero (hero.char_no);
		}

		// The level loads last, after StartLevel_Info and the used states are set.
		SceneState_SelectChar.instance.FadeOutLoadLevel ("Level");
	}

	/// <summary>
	/// Reports the battle's end (i_clear 1 for a clear, 0 for a defeat) with its score.
	/// </summary>
	public IEnumerator Coroutine_P_ALL_OUT_WAR_END (float i_realPlayTime, int i_clear)
	{
		// Reset first, so a failed report leaves it false.
		IsNewRecord = false;
		// A defeat reports 0 points; a clear is scored with the selected stage and the play time.
		int score = (i_clear == 1) ? GetTakeRankPoint (i_realPlayTime) : 0;

		// The XignCode update finishes before the hash is taken for the request.
		yield return RootScript.StartRootCoroutine (PlatformService.instance.Coroutine_UpdateXignCode ());

		WebServiceFacade<Game> webFacade = new WebServiceFacade<Game> ();
		webFacade.Service.EShdValue = CryptoFacade._header;

		CoroutineExention.Coroutine<o_game_all_out_war_end> ar = CryptoFacade.EncryptCallServiceEx<o_game_all_out_war_end, i_game_all_out_war_end, Game> (webFacade, webFacade.Service.P_GAME_ALL_OUT_WAR_END, webFacade.Service.BeginSP_CALL_RAW_GAME, webFacade.Service.EndSP_CALL_RAW_GAME, new i_game_all_out_war_end {
			i_user_no = Player_Info.instance.User_no,
			i_game_no = StartLevel_Info.gameNo,
			i_stage_clear = (byte)i_clear,
			i_score = score,
			i_play_real_sec = (int)i_realPlayTime,
			xhash = PlatformService.instance.GetXignCodeHash (CryptoFacade.XcSeed)
		});
		yield return ar.coroutine;

		o_game_all_out_war_end output = ar.Value;
		if (output == null) {
			Debug.LogError ("P_GAME_ALL_OUT_WAR_END null");
			yield break;
		}
		if (output.o_result != (int)WebServiceFacade<Game>.eLogicalError.eSuccess) {
			yield return RootScript.HandleLogicErrorWebService<o_game_all_out_war_end> (output);
			yield break;
		}

		// Only a reported new record updates the local score, and it stores the score computed
		// here.
		IsNewRecord = (output.o_is_high_score == 1);
		if (SelectedStageInfo != null && IsNewRecord)
			m_MyStageScore [(int)SelectedStageInfo.Index] = score;
		if (output.o_my_total_ranking != null)
			SeasonMyRankingInfo = ToRankingInfo (output.o_my_total_ranking);

		// Set so that the lobby reads the rankings again after this battle.
		IsNeedRefresh = true;
	}
	#endregion
}
