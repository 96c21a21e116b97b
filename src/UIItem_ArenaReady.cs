/*
 * Shows one arena opponent as a list row and, when its fight button is clicked, builds both
 * parties and starts the arena battle. UpdateInfo reads the opponent's pipe-separated public_data
 * string: level, then nickname, then groups of five hero fields. It fills the party icon slots
 * from those groups and hides the empty-slot placeholders as slots fill. OnClick_Fight guards with
 * the start flag and runs Coroutine_BattleStart. That coroutine fetches the opponent's full data
 * through ArenaManager, writes the player's party, stage record 9000 and the enemy party into the
 * static StartLevel_Info, asks for the round to start, then loads the "Level" scene.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using GameDataDesc;
using GameKernel;

public class UIItem_ArenaReady : MonoBehaviour
{
	public UILabel label_Lv;
	public UILabel label_NickName;
	public UILabel label_Character;					//전투력
	public UILabel label_Ranking;
	public UILabel label_RemainCount;					//남은 방어횟수

	public GameObject EnemyPartySlotEmpty1;
	public GameObject EnemyPartySlotEmpty2;

	/// <summary>
	/// Indexed by hero count in UpdateInfo, so it must hold at least one entry per hero group in
	/// public_data; the placeholders stand for entries 1 and 2.
	/// </summary>
	public List<UIHero_Icon_Sub>	m_PartySlotInfoList	= new List<UIHero_Icon_Sub>();
	
	/// <summary>
	/// Set through EnemyInfo before UpdateInfo runs; its user_no is what Coroutine_BattleStart
	/// sends to ArenaManager.
	/// </summary>
	private opponent_info enemyInfo = new opponent_info();
	public opponent_info EnemyInfo { get { return enemyInfo; } set { enemyInfo = value;} }

	/// <summary>
	/// True while a battle start is in progress so repeated clicks are ignored; it is cleared when
	/// the stage record is missing or the round does not start.
	/// </summary>
	private bool start = false;

	// Use this for initialization
	void Awake ()
	{
	}

	void Start ()
	{
	}

	/// <summary>
	/// Drops the label references when the row is destroyed.
	/// </summary>
	void OnDestroy ()
	{
		label_Lv = null;
		label_NickName = null;
		label_Character = null;
		label_Ranking = null;
		label_RemainCount = null;
	}

	/// <summary>
	/// The whole row is hidden on any of these: enemyInfo or public_data missing, fewer than three
	/// fields, or a hero that cannot be created. Example: "35|Kim|101|40|2|3|1|-" gives "Lv.35",
	/// nickname "Kim", and one hero (index 101, level 40, transcend 2, enchant 3, essence stamp
	/// step 1); the loop then stops at "-".
	/// </summary>
	public void UpdateInfo ()
	{
		if (enemyInfo == null)
		{
			gameObject.SetActive(false);

			return;
		}
		if (enemyInfo.public_data == null)
		{
			gameObject.SetActive(false);

			return;
		}

		// Hides every slot and shows both placeholders first, so a reused row does not keep the
		// previous opponent's heroes.
		for (int i = 0; i < m_PartySlotInfoList.Count; ++i)
			m_PartySlotInfoList[i].gameObject.SetActive(false);

		EnemyPartySlotEmpty1.SetActive(true);
		EnemyPartySlotEmpty2.SetActive(true);

		string[] public_data = enemyInfo.public_data.Split('|');
		
		label_Ranking.text		= enemyInfo.rank + LocaleString.Find("Arena.rank");
		label_Lv.text			= "Lv." + public_data[0];
		label_NickName.text		= public_data[1];
		// Remaining defences are the maximum minus defences used. With a maximum of 5 and
		// defence_cnt 2 this shows "3 / 5".
		label_RemainCount.text  = (ConsoleValue.Find("ReNewArenaMaxDefence") - enemyInfo.defence_cnt).ToString() + " / " + ConsoleValue.Find("ReNewArenaMaxDefence");
		
		CreateHeroDesc desc = new CreateHeroDesc();
		// Checked after the labels are already filled; at least one field must follow level and
		// nickname.
		if (public_data.Length < 3)
		{
			gameObject.SetActive(false);

			return;
		}
		int j = 2;
		int d = 0;
		// Each hero takes five consecutive fields starting at index 2; the loop ends at the end of
		// the array or at a field whose first character is "-".
		while (public_data.Length > j && public_data[j].ToString().Substring(0, 1).Equals("-") == false)
		{
			desc.Clear();
			desc.char_no = 0;
			desc.char_index		= int.Parse(public_data[j++].ToString());
			desc.char_level		= int.Parse(public_data[j++].ToString());
			desc.transcend_Step = byte.Parse(public_data[j++].ToString());
			desc.enchant_lv		= byte.Parse(public_data[j++].ToString());
				
			// A failed creation hides the whole row, even if earlier slots were already filled.
			HeroInfo enemey_info = Player_Info.instance.CreateHero(desc);
			if (enemey_info == null)
			{
				gameObject.SetActive(false);
				
				return;
			}

			// The fifth field goes onto the created HeroInfo rather than into desc.
			enemey_info.EssenceStemp_Step = int.Parse(public_data[j++].ToString());
			
			m_PartySlotInfoList[d].gameObject.SetActive(true);
			m_PartySlotInfoList[d].heroInfo = enemey_info;	
	
			// Slot 0 has no placeholder; filling slot 1 or slot 2 hides the matching placeholder.
			if (d == 1)
				EnemyPartySlotEmpty1.SetActive(false);
			else if (d == 2)
				EnemyPartySlotEmpty2.SetActive(false);

			d++;
		}
	}

	private void OnClick_Fight()
	{
		if (start == true)
			return;
		start = true;
		// The flag is set before the coroutine starts, so clicks during the server round trips are
		// dropped.
		StartCoroutine(Coroutine_BattleStart());
	}

	private IEnumerator Coroutine_BattleStart()
	{
		// Waits for the opponent request to finish; its result is read further down through
		// ArenaManager.instance.EnemyUserInfo_ReNew.
		yield return StartCoroutine(ArenaManager.instance.Coroutine_P_ARENA_OPPONENT_INFO_R(enemyInfo.user_no));

		//스테이지 정보 등록
		Stage_Info getStageInfo = WorldMapManager.instance.FindRecordStageInfo(9000);
		// Without stage record 9000 the flag is reset and nothing is sent to the battle scene.
		if (getStageInfo == null)
		{
			start = false;
			yield break;
		}
		//유저 파티 생성 
		Play_Hero_Info[] partyList = new Play_Hero_Info[3];
		// The player's current team deck buff list is passed to every player hero.
		List<SecureInt> teamDeckBuffList = Player_Info.instance.CurrentModeTeamDeckEffectList_SkillIndex;

		// Supporter slots are skipped. The remaining slot keys are used directly as indexes into
		// the three-element array, so they must cast to 0, 1 or 2.
		foreach (KeyValuePair<Player_Info.ePartySlot, HeroInfo> item in Player_Info.instance.ModePartyList)
		{
			if (item.Key >= Player_Info.ePartySlot.eSupporters_1)
				continue;

			Play_Hero_Info playHeroInfo = Builder_Play_Hero_Info.Build((int)item.Value.index, item.Value.lv,
				item.Value.enchant_lv, item.Value.transcend_Step, (int)item.Value.exp, item.Value.char_no, item.Value.Runes(), 0, teamDeckBuffList,
				Player_Info.instance.UserLvExtensionInfo.CurrentStatus, item.Value.EssenceStempList, null, item.Value.EquipItemInfoList);
			playHeroInfo.recordHeroInfo = item.Value.recordHeroInfo;
			partyList[(int)item.Key] = playHeroInfo;
		}

		// These static fields carry the battle setup into the "Level" scene loaded at the end.
		StartLevel_Info.partyList		= partyList;
		StartLevel_Info.recordStageInfo = getStageInfo;
		StartLevel_Info.arenaWinCount	= Player_Info.instance.Arena_win_cnt_acc;
		StartLevel_Info.playerNickName  = Player_Info.instance.NicName;

		// When no opponent data is present, the coroutine ends here and no level is loaded.
		if (ArenaManager.instance.EnemyUserInfo_ReNew != null)
		{			
			List<SecureInt> enemyTeamDeckBuffList = new List<SecureInt>();
			// A team deck effect needs at least three enemy heroes. It is looked up by hero deck
			// type from the first three char indexes, and by type if that lookup returns 0; a
			// final 0 means no enemy buff.
			if (3 <= ArenaManager.instance.EnemyUserInfo_ReNew.character_info_list.Length)
			{
				int enemyTeamTeckIndex = Player_Info.instance.FindTeamDeckEffect_SkillIndex(Record_TeamDeckEffect_Info.eDeckType.hero,
					(int)ArenaManager.instance.EnemyUserInfo_ReNew.character_info_list[0].char_index,
					(int)ArenaManager.instance.EnemyUserInfo_ReNew.character_info_list[1].char_index,
					(int)ArenaManager.instance.EnemyUserInfo_ReNew.character_info_list[2].char_index
				);
				if (enemyTeamTeckIndex == 0)
					enemyTeamTeckIndex = Player_Info.instance.FindTeamDeckEffect_SkillIndex(Record_TeamDeckEffect_Info.eDeckType.type,
					(int)ArenaManager.instance.EnemyUserInfo_ReNew.character_info_list[0].char_index,
					(int)ArenaManager.instance.EnemyUserInfo_ReNew.character_info_list[1].char_index,
					(int)ArenaManager.instance.EnemyUserInfo_ReNew.character_info_list[2].char_index
				);

				if (enemyTeamTeckIndex != 0)
					enemyTeamDeckBuffList.Add(enemyTeamTeckIndex);
			}

			// Keyed by slot_no so enemies come out in slot order; SortedList.Add throws on a
			// duplicate slot_no.
			SortedList<int, Play_Hero_Info> enemyPartyList = new SortedList<int, Play_Hero_Info>();
			foreach (arena_character_info item in ArenaManager.instance.EnemyUserInfo_ReNew.character_info_list)
			{
				// The twelve rune fields become a position-to-rune map, and zero runes are left
				// out.
				Dictionary<int, SecureInt> RuneList = new Dictionary<int, SecureInt>();
				if(item.rune_0 != 0)
					RuneList.Add(0, (int)item.rune_0);
				if (item.rune_1 != 0) 
					RuneList.Add(1, (int)item.rune_1);
				if (item.rune_2 != 0) 
					RuneList.Add(2, (int)item.rune_2);
				if (item.rune_3 != 0) 
					RuneList.Add(3, (int)item.rune_3);
				if (item.rune_4 != 0) 
					RuneList.Add(4, (int)item.rune_4);
				if (item.rune_5 != 0) 
					RuneList.Add(5, (int)item.rune_5);
				if (item.rune_6 != 0) 
					RuneList.Add(6, (int)item.rune_6);
				if (item.rune_7 != 0) 
					RuneList.Add(7, (int)item.rune_7);
				if (item.rune_8 != 0) 
					RuneList.Add(8, (int)item.rune_8);
				if (item.rune_9 != 0) 
					RuneList.Add(9, (int)item.rune_9);
				if (item.rune_10 != 0) 
					RuneList.Add(10, (int)item.rune_10);
				if (item.rune_11 != 0) 
					RuneList.Add(11, (int)item.rune_11);

				// Built from opponent-wide fields, so every enemy hero gets the same extension
				// status; zero values are omitted.
				Dictionary<string, SecureInt> enemyExtensionStatus = new Dictionary<string, SecureInt>();
				if (ArenaManager.instance.EnemyUserInfo_ReNew.o_R1 != 0)
					enemyExtensionStatus.Add("R1", (int)ArenaManager.instance.EnemyUserInfo_ReNew.o_R1);
				if (ArenaManager.instance.EnemyUserInfo_ReNew.o_R2 != 0)
					enemyExtensionStatus.Add("R2", (int)ArenaManager.instance.EnemyUserInfo_ReNew.o_R2);
				if (ArenaManager.instance.EnemyUserInfo_ReNew.o_R3 != 0)
					enemyExtensionStatus.Add("R3", (int)ArenaManager.instance.EnemyUserInfo_ReNew.o_R3);
				if (ArenaManager.instance.EnemyUserInfo_ReNew.o_R4 != 0)
					enemyExtensionStatus.Add("R4", (int)ArenaManager.instance.EnemyUserInfo_ReNew.o_R4);
				if (ArenaManager.instance.EnemyUserInfo_ReNew.o_B1 != 0)
					enemyExtensionStatus.Add("B1", (int)ArenaManager.instance.EnemyUserInfo_ReNew.o_B1);
				if (ArenaManager.instance.EnemyUserInfo_ReNew.o_B2 != 0)
					enemyExtensionStatus.Add("B2", (int)ArenaManager.instance.EnemyUserInfo_ReNew.o_B2);
				if (ArenaManager.instance.EnemyUserInfo_ReNew.o_B3 != 0)
					enemyExtensionStatus.Add("B3", (int)ArenaManager.instance.EnemyUserInfo_ReNew.o_B3);
				if (ArenaManager.instance.EnemyUserInfo_ReNew.o_B4 != 0)
					enemyExtensionStatus.Add("B4", (int)ArenaManager.instance.EnemyUserInfo_ReNew.o_B4);
				if (ArenaManager.instance.EnemyUserInfo_ReNew.o_G1 != 0)
					enemyExtensionStatus.Add("G1", (int)ArenaManager.instance.EnemyUserInfo_ReNew.o_G1);
				if (ArenaManager.instance.EnemyUserInfo_ReNew.o_G2 != 0)
					enemyExtensionStatus.Add("G2", (int)ArenaManager.instance.EnemyUserInfo_ReNew.o_G2);
				if (ArenaManager.instance.EnemyUserInfo_ReNew.o_G3 != 0)
					enemyExtensionStatus.Add("G3", (int)ArenaManager.instance.EnemyUserInfo_ReNew.o_G3);
				if (ArenaManager.instance.EnemyUserInfo_ReNew.o_G4 != 0)
					enemyExtensionStatus.Add("G4", (int)ArenaManager.instance.EnemyUserInfo_ReNew.o_G4);

				// Essence stamps are rebuilt from the hero's ultimate_data by Player_Info.
				Dictionary<int, HeroEssenceStempInfoDesc> essenceStampList = Player_Info.instance.GetUltimateDataInfo(item.ultimate_data);

				Dictionary<sbyte, EquipItemInfo> equipItemInfoList = new Dictionary<sbyte, EquipItemInfo>();
				CreateEquipItemDesc equipItemDesc = new CreateEquipItemDesc();
				// Only equipment with this hero's char_no is used. Failed creations are skipped,
				// and the first item for a slot wins.
				foreach (arena_item_info equip in ArenaManager.instance.EnemyUserInfo_ReNew.equipItem_info_list)
				{
					if (item.char_no == equip.char_no)
					{
						equipItemDesc.Clear();
						equipItemDesc.item_index = equip.item_index;
						equipItemDesc.item_enchant_lv = equip.enchant_level;

						EquipItemEffectInfo	equipItemEffectInfo = null;
						// Each ability's t becomes a Formula.eValue and its v becomes a float
						// effect value.
						foreach (ability_info itemEffectInfo in equip.ability_list)
						{
							equipItemEffectInfo = new EquipItemEffectInfo();
							equipItemEffectInfo.ValueName = (Formula.eValue)itemEffectInfo.t;
							equipItemEffectInfo.value = (float)itemEffectInfo.v;
							equipItemDesc.itemEffectValues.Add(equipItemEffectInfo);
						}

						EquipItemInfo outEquipItem = Player_Info.instance.CreateEquipItem(equipItemDesc);
						
						if(outEquipItem != null && equipItemInfoList.ContainsKey(equip.slot) == false)
							equipItemInfoList.Add(equip.slot, outEquipItem);
					}
				}

				// Compared with the player call, enchant_level2 takes the transcend position, and
				// exp and char_no are passed as 0.
				Play_Hero_Info playHeroInfo = Builder_Play_Hero_Info.Build((int)item.char_index, item.char_level,
					item.enchant_level, item.enchant_level2, 0, 0, RuneList, 0, enemyTeamDeckBuffList, enemyExtensionStatus,
					essenceStampList, null, equipItemInfoList);

				// A hero index not in the table gives a null record, because of the as cast.
				playHeroInfo.recordHeroInfo = GameDatabase.FindRecord("Table_Hero_Info", item.char_index) as Record_Hero_Info;
				enemyPartyList.Add((int)item.slot_no, playHeroInfo);
			}
			// SortedList values come out in ascending slot_no order.
			List<Play_Hero_Info> enemyList = new List<Play_Hero_Info>(enemyPartyList.Values);
			StartLevel_Info.enemyList = enemyList.ToArray();
			StartLevel_Info.enemyNickName = ArenaManager.instance.EnemyUserInfo_ReNew.o_target_nick_name;

			StartLevel_Info.preQuestCompleteCount = QuestManager.instance.QuestCompleteCount;
			// The opponent's buff index is converted to a client skill index before it is stored.
			Player_Info.instance.enemy_buff = ArenaManager.instance.get_SkillClientIdx((byte)ArenaManager.instance.EnemyUserInfo_ReNew.o_target_buff_idx);

			/////아레나 시작!!!
			yield return StartCoroutine(ArenaManager.instance.Coroutine_P_ARENA_ROUND_START_RENEW());

			// If the round did not start, the flag is cleared so the fight button works again.
			if (ArenaManager.instance.CheckBattleStart == false)
			{
				start = false;
				yield break;
			}

			// Arena mode is set just before the scene load, after all other StartLevel_Info fields
			// are filled.
			StartLevel_Info.arenaMode = true;
			SceneState_SelectChar.instance.FadeOutLoadLevel("Level");
		}
	}
}
