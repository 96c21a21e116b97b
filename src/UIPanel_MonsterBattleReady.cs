/*
 * Shows the player's monster-arena party and the current opponent's party side by side, and lets
 * the player either start the battle or pay to search for a new opponent. Each time the panel
 * begins showing, both sides are filled in: the player's side from Player_Info, the opponent's
 * from ArenaManager.instance.MonsterEnemyUserInfo. Update keeps the gem and gold labels current
 * every frame. The start flag keeps the two server-driven actions from overlapping, and every
 * click handler except the gem-shop opener returns while it is set. Starting a battle asks the
 * server to begin a round, fills the static StartLevel_Info with both parties, then loads the
 * level. Searching pays gold or gems, fetches a new opponent and redraws the enemy side.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CoroutineExention;

[UIPanelPrefab("Prefabs/UI/MonsterBattle/Panel_MonsterBattleReady", "Anchor_Center")]
public class UIPanel_MonsterBattleReady : MonoBehaviour {
	/// <summary>
	/// Parallel to m_PartySlotEmptyList: entry i of each list belongs to party slot i, and the
	/// placeholder is shown when that slot has no hero.
	/// </summary>
	public List<UIHero_Icon> m_PartySlotInfoList = new List<UIHero_Icon>();
	public List<GameObject> m_PartySlotEmptyList = new List<GameObject>();
	public UILabel Label_Name;
	public UILabel Label_RankPoint_Value;
	public UILabel Label_Strikerate_Value;
	
	/// <summary>
	/// Parallel to m_EnemyPartySlotEmptyList by index; icons are filled in ascending enemy slot_no
	/// order.
	/// </summary>
	public List<UIHero_Icon> m_EnemyPartySlotInfoList = new List<UIHero_Icon>();
	public List<GameObject> m_EnemyPartySlotEmptyList = new List<GameObject>();
	public UILabel Label_EnemyName;
	public UILabel Label_EnemyRankPoint_Value;
	public UILabel Label_EnemyStrikerate_Value;
	
	public UILabel Label_ReserchEnemyGem;
	/// <summary>
	/// Gold price of an opponent search. When gold is short, it is converted to a gem price through
	/// ShopManager.ClacGoldToGemCost. Label_ReserchEnemyGem is set from a literal in
	/// UpdateMyMonsterBattleReady, not from this field.
	/// </summary>
	private int cost = 1000;

	public UILabel Label_gemValue;
	public UILabel Label_goldValue;

	[SerializeField]
	private UITextureFromAssetBundle m_Bg;

	/// <summary>
	/// Set when a battle start or an opponent search begins. It is cleared when a search ends or a
	/// battle start fails, so repeated taps cannot launch a second request.
	/// </summary>
	private bool start = false;

	private void Awake()
	{
		PanelRoot.Register(this);
		m_Bg.spriteName = "pvp_bg";
		// Hooking the show-begin callback makes both sides refresh each time the panel is shown,
		// not only once at creation.
		GetComponent<ShowHidePanel>().onShowBegin = OnCallback_ShowBegin;
		start = false;
	}
	
	// Update is called once per frame
	void Update () 
	{	
		// "#,0" inserts group separators with no decimals, e.g. 1234567 becomes "1,234,567".
		// Because it runs every frame, gold spent on a search or gems bought in the gem shop
		// appear without re-showing the panel.
		Label_gemValue.text = string.Format("{0:#,0}", Player_Info.instance.Gem);
		Label_goldValue.text = string.Format("{0:#,0}", Player_Info.instance.Gold);
	}

	void OnDestroy()
	{
		m_PartySlotInfoList = null;
		m_PartySlotEmptyList = null;
		Label_Name = null;
		Label_RankPoint_Value = null;
		Label_Strikerate_Value = null;

		m_EnemyPartySlotInfoList = null;
		m_EnemyPartySlotEmptyList = null;
		Label_EnemyName = null;
		Label_EnemyRankPoint_Value = null;
		Label_EnemyStrikerate_Value = null;

		Label_ReserchEnemyGem = null;

		Label_gemValue = null;
		Label_goldValue = null;

		m_Bg = null;
	}

	void OnCallback_ShowBegin()
	{
		// 나의 상태를 갱신
		UpdateMyMonsterBattleReady();
		// 상대 상태를 갱신
		UpdateEnemyMonsterBattleReady();		
	}

	void UpdateMyMonsterBattleReady()
	{
		Label_ReserchEnemyGem.text = "1,000";
		Label_Name.text = Player_Info.instance.NicName;
		Label_gemValue.text = string.Format("{0:#,0}",Player_Info.instance.Gem);

		// The total number of rounds played is wins plus defeats, and it is the divisor for the
		// win rate below.
		int allRoundCount = (int)Player_Info.instance.Monster_win_count + (int)Player_Info.instance.Monster_defeat_count;

		float stirkerate = 0;
		// With no rounds played, the division is skipped and "0%" is shown instead of a NaN
		// result.
		if(allRoundCount == 0)
		{
			Label_Strikerate_Value.text = "0%";
		}
		else
		{
			// Casting the divisor to float makes this a floating division, e.g. 3 wins out of 4
			// rounds gives 75 and shows "75.00%". Integer division would give 0.
			stirkerate = ((int)Player_Info.instance.Monster_win_count / (float)allRoundCount * 100);
			Label_Strikerate_Value.text = stirkerate.ToString("0.00") + "%";
		}

		Label_RankPoint_Value.text = Player_Info.instance.Monster_rank_point.ToString() + LocaleString.Find("Monster.point");

		// The loop index is cast to Player_Info.ePartySlot, so m_PartySlotEmptyList must be at
		// least as long as m_PartySlotInfoList.
		for(int i=0; i<m_PartySlotInfoList.Count; ++i)
		{
			if(Player_Info.instance.FindParty(Player_Info.ePartyGroup.eGroup_Monster, (Player_Info.ePartySlot)i) != null)
			{
				m_PartySlotInfoList[i].heroInfo = Player_Info.instance.FindParty(Player_Info.ePartyGroup.eGroup_Monster, (Player_Info.ePartySlot)i);
				m_PartySlotEmptyList[i].SetActive(false);
			}
			else
			{
				m_PartySlotInfoList[i].gameObject.SetActive(false);
				m_PartySlotEmptyList[i].SetActive(true);
			}
		}
	}


	void UpdateEnemyMonsterBattleReady()
	{
		// Without a selected opponent, the enemy side keeps whatever it showed before.
		if(ArenaManager.instance.MonsterEnemyUserInfo == null)
			return;

		Label_EnemyName.text = ArenaManager.instance.MonsterEnemyUserInfo.o_target_nick_name;
		Label_gemValue.text = string.Format("{0:#,0}",Player_Info.instance.Gem);

		int allRoundCount = ArenaManager.instance.MonsterEnemyUserInfo.o_target_win_cnt + ArenaManager.instance.MonsterEnemyUserInfo.o_target_defeat_cnt;		

		float stirkerate = 0;
		if(allRoundCount == 0)
		{
			Label_EnemyStrikerate_Value.text = "0%";
		}
		else
		{
			stirkerate = ((float)ArenaManager.instance.MonsterEnemyUserInfo.o_target_win_cnt / (float)allRoundCount * 100);
			Label_EnemyStrikerate_Value.text = stirkerate.ToString("0.00") + "%";
		}

		Label_EnemyRankPoint_Value.text = ArenaManager.instance.MonsterEnemyUserInfo.o_target_rank_point.ToString() + LocaleString.Find("Monster.point");

		// Keying by slot_no puts heroes in slot order whatever the order of char_info_list. A
		// repeated slot_no makes Add throw ArgumentException.
		SortedList<int, HeroInfo> sortedList = new SortedList<int, HeroInfo>();

		// A single description is reused for every character and cleared before each fill.
		CreateHeroDesc desc = new CreateHeroDesc();
		foreach(minor_arena_character_info charInfo in ArenaManager.instance.MonsterEnemyUserInfo.char_info_list)
		{
			desc.Clear();
			desc.char_no = charInfo.char_no;
			desc.char_index = charInfo.char_index;
			desc.char_level = charInfo.char_level;
			desc.enchant_lv = (byte)charInfo.enchant_level;
			desc.transcend_Step = charInfo.enchant_level2;
			desc.ultimate_dataField = charInfo.ultimate_data;

			HeroInfo HeroInfo = Player_Info.instance.CreateHero(desc);
			if(HeroInfo != null)
			{
				// The array index is the rune slot (0–11). A value of 0 means the slot is empty
				// and is skipped.
				long[] runeArr = new long[]{
					charInfo.rune_0, charInfo.rune_1, charInfo.rune_2, charInfo.rune_3, charInfo.rune_4, charInfo.rune_5, charInfo.rune_6, charInfo.rune_7, charInfo.rune_8, 
					charInfo.rune_9, charInfo.rune_10, charInfo.rune_11
				};
				for(int idx = 0; idx < runeArr.Length; ++idx)
				{
					if(runeArr[idx] == 0)
						continue;

					RuneInfo runeInfo = Player_Info.instance.CreateRune((int)runeArr[idx],1);
					if(runeInfo != null)
					{
						HeroInfo.InsertRuneInfo(idx,runeInfo);
					}
				}

				// Called after all runes are inserted, so the formula sees the hero's full rune
				// set.
				HeroInfo.CreateFormula();
				// Characters rejected by CreateHero are not added, so later heroes move up and
				// leave no empty icon between them.
				sortedList.Add(charInfo.slot_no, HeroInfo);
			}
		}
		
		// i counts every sorted hero. Heroes beyond the icon count are counted but not shown. For
		// example, 3 heroes and 5 icons fill icons 0–2, and the next loop empties icons 3–4.
		int i =0;
		foreach( KeyValuePair<int, HeroInfo> kv in sortedList)
		{
			if(i< m_EnemyPartySlotInfoList.Count)
			{
				m_EnemyPartySlotInfoList[i].gameObject.SetActive(true);
				m_EnemyPartySlotInfoList[i].heroInfo = kv.Value;
				m_EnemyPartySlotEmptyList[i].SetActive(false);
			}
			i++;
		}

		// Continues from where the fill loop stopped and shows the placeholder for every icon that
		// got no hero.
		for(; i<m_EnemyPartySlotInfoList.Count; ++i)
		{
			m_EnemyPartySlotInfoList[i].gameObject.SetActive(false);
			m_EnemyPartySlotEmptyList[i].SetActive(true);
		}
	}
	
	void OnButtonClick_BattleStart()
	{
		if( start )
			return;

		start = true;
		StartCoroutine(Coroutine_BattleStart());
	}

	void OnClick_ReserchEnemy()
	{
		// TryLock throttles taps for 0.4 seconds and returns false while a lock is active.
		if( !UITouchBlocker.TryLock(0.4f) )
			return;

		if( start )
			return ;

		// The search only proceeds when o_arena_start_flag is 2 or more.
		if( ArenaManager.instance.MonsterEnemyUserInfo.o_arena_start_flag < 2)
		{
			return;
		}

		if( Player_Info.instance.Gold < cost )
		{
			int gemCost = (int)ShopManager.instance.ClacGoldToGemCost( cost );
			// Instead of searching, this offers the gem price. Confirming the offer calls
			// OnClick_ResearchEnemyGem, which re-checks start and the gem balance.
			PanelRoot.Show<UIPanel_Store_GoldShortageUseGem>().UpdateInfo(gemCost, OnClick_ResearchEnemyGem, null);
			return;
		}
		else
		{
			start = true;
			StartCoroutine(Coroutine_BATTLE_USER_R(false));
		}
	}

	void OnClick_ResearchEnemyGem()
	{
		if(start)
			return;
		
		int gemCost = (int)ShopManager.instance.ClacGoldToGemCost( cost );
		if( Player_Info.instance.Gem < gemCost )
		{
			// If gems are also short, the Yes button opens the gem shop and no search is made.
			PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage( LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop,null, LocaleString.Find("Common.Yes"),LocaleString.Find("Common.No"));
			return;
		}
		else
		{
			start = true;
			StartCoroutine(Coroutine_BATTLE_USER_R(true));
		}
	}

	void OnOpenGemShop()
	{
		PanelRoot.Show<UIPanel_GemShop>();
	}

	/// <summary>
	/// Adds exactly twelve entries keyed 0–11, including zero values, so runeIndex needs at least
	/// twelve elements. Add throws if any of those keys is already in dic.
	/// </summary>
	void AddRuneToDictionary(ref Dictionary<int, GameKernel.SecureInt> dic, params long[] runeIndex)
	{
		for( int i = 0; i < 12; ++i )
		{
			dic.Add(i, (GameKernel.SecureInt)(int)runeIndex[i]);
		}
	}

	IEnumerator Coroutine_BattleStart()
	{
		// The int result of the server round-start request is read from coroutine.Value; 0 means
		// success. Any other value clears start so the button works again.
		var coroutine = this.StartCoroutine<int>( ArenaManager.instance.Coroutine_P_MINOR_ARENA_ROUND_START_U() );
		yield return coroutine.coroutine;

		int coroutineResult = coroutine.Value;
		if( coroutineResult != 0 )
		{
			start = false;
			yield break;
		}

		// Looks up the stage record by a fixed id; if it is missing, the battle is abandoned and
		// start is cleared.
		Stage_Info stageInfo = WorldMapManager.instance.FindRecordStageInfo(9003);
		if( stageInfo == null )
		{
			start = false;
			yield break;
		}	

		// The array index is the party slot key, so slots without a hero stay null in the
		// handed-over party.
		Play_Hero_Info[] partyList = new Play_Hero_Info[5];
		foreach(var kv in Player_Info.instance.MonsterPartyList)
		{
			// 복구 및 보상 파티정보가 아니면 Add
			if( (int)kv.Key < 5)
			{
				var playHeroInfo = Builder_Play_Hero_Info.Build((int)kv.Value.index,
					kv.Value.lv,
					kv.Value.enchant_lv,
					kv.Value.transcend_Step,
					(int)kv.Value.exp,
					kv.Value.char_no,
					kv.Value.Runes(),
					0,
					null,
					Player_Info.instance.UserLvExtensionInfo.CurrentStatus,
					kv.Value.EssenceStempList,
					null,
					kv.Value.EquipItemInfoList);
				playHeroInfo.recordHeroInfo = kv.Value.recordHeroInfo;
				partyList[(int)kv.Key] = playHeroInfo;
			}
		}

		// StartLevel_Info is static and carries both parties, the stage and the names into the
		// "Level" scene loaded below.
		StartLevel_Info.partyList = partyList;
		StartLevel_Info.recordStageInfo = stageInfo;
		StartLevel_Info.playerNickName = Player_Info.instance.NicName;

		// Enemy data is built, and the level loaded, only when an opponent is selected.
		if(ArenaManager.instance.MonsterEnemyUserInfo != null)
		{
			var enemyList = new System.Collections.Generic.SortedList<int, Play_Hero_Info>();

			minor_arena_character_info[] char_info_list = ArenaManager.instance.MonsterEnemyUserInfo.char_info_list;
			for(int idx = 0; idx < char_info_list.Length; ++idx)
			{
				var charInfo = char_info_list[idx];
				// runeIndex
				Dictionary<int, GameKernel.SecureInt> runeDic = new Dictionary<int, GameKernel.SecureInt>();
				// Only non-zero runes are added, keyed by their slot index, so empty slots are
				// absent from runeDic.
				if(charInfo.rune_0 != 0)
				{
					runeDic.Add(0, (GameKernel.SecureInt)(int)charInfo.rune_0);		
				}

				if(charInfo.rune_1 != 0)
				{
					runeDic.Add(1, (GameKernel.SecureInt)(int)charInfo.rune_1);		
				}

				if(charInfo.rune_2 != 0)
				{
					runeDic.Add(2, (GameKernel.SecureInt)(int)charInfo.rune_2);		
				}

				if(charInfo.rune_3 != 0)
				{
					runeDic.Add(3, (GameKernel.SecureInt)(int)charInfo.rune_3);		
				}

				if(charInfo.rune_4 != 0)
				{
					runeDic.Add(4, (GameKernel.SecureInt)(int)charInfo.rune_4);		
				}

				if(charInfo.rune_5 != 0)
				{
					runeDic.Add(5, (GameKernel.SecureInt)(int)charInfo.rune_5);		
				}

				if(charInfo.rune_6 != 0)
				{
					runeDic.Add(6, (GameKernel.SecureInt)(int)charInfo.rune_6);		
				}

				if(charInfo.rune_7 != 0)
				{
					runeDic.Add(7, (GameKernel.SecureInt)(int)charInfo.rune_7);		
				}

				if(charInfo.rune_8 != 0)
				{
					runeDic.Add(8, (GameKernel.SecureInt)(int)charInfo.rune_8);		
				}

				if(charInfo.rune_9 != 0)
				{
					runeDic.Add(9, (GameKernel.SecureInt)(int)charInfo.rune_9);		
				}

				if(charInfo.rune_10 != 0)
				{
					runeDic.Add(10, (GameKernel.SecureInt)(int)charInfo.rune_10);		
				}

				if(charInfo.rune_11 != 0)
				{
					runeDic.Add(11, (GameKernel.SecureInt)(int)charInfo.rune_11);		
				}

				// Built from the opponent's account-level values rather than from charInfo, so
				// every enemy hero gets the same entries. Values of 0 are left out.
				Dictionary<string, GameKernel.SecureInt> statusDic = new Dictionary<string, GameKernel.SecureInt>();
				{
					if(ArenaManager.instance.MonsterEnemyUserInfo.o_R1 != 0)
					{
						statusDic.Add("R1", (GameKernel.SecureInt)ArenaManager.instance.MonsterEnemyUserInfo.o_R1);
					}	

					if(ArenaManager.instance.MonsterEnemyUserInfo.o_R2 != 0)
					{
						statusDic.Add("R2", (GameKernel.SecureInt)ArenaManager.instance.MonsterEnemyUserInfo.o_R2);
					}	

					if(ArenaManager.instance.MonsterEnemyUserInfo.o_R3 != 0)
					{
						statusDic.Add("R3", (GameKernel.SecureInt)ArenaManager.instance.MonsterEnemyUserInfo.o_R3);
					}		

					if(ArenaManager.instance.MonsterEnemyUserInfo.o_R4 != 0)
					{
						statusDic.Add("R4", (GameKernel.SecureInt)ArenaManager.instance.MonsterEnemyUserInfo.o_R4);
					}

					if(ArenaManager.instance.MonsterEnemyUserInfo.o_B1 != 0)
					{
						statusDic.Add("B1", (GameKernel.SecureInt)ArenaManager.instance.MonsterEnemyUserInfo.o_B1);
					}	

					if(ArenaManager.instance.MonsterEnemyUserInfo.o_B2 != 0)
					{
						statusDic.Add("B2", (GameKernel.SecureInt)ArenaManager.instance.MonsterEnemyUserInfo.o_B2);
					}	

					if(ArenaManager.instance.MonsterEnemyUserInfo.o_B3 != 0)
					{
						statusDic.Add("B3", (GameKernel.SecureInt)ArenaManager.instance.MonsterEnemyUserInfo.o_B3);
					}		

					if(ArenaManager.instance.MonsterEnemyUserInfo.o_B4 != 0)
					{
						statusDic.Add("B4", (GameKernel.SecureInt)ArenaManager.instance.MonsterEnemyUserInfo.o_B4);
					}

					if(ArenaManager.instance.MonsterEnemyUserInfo.o_G1 != 0)
					{
						statusDic.Add("G1", (GameKernel.SecureInt)ArenaManager.instance.MonsterEnemyUserInfo.o_G1);
					}	

					if(ArenaManager.instance.MonsterEnemyUserInfo.o_G2 != 0)
					{
						statusDic.Add("G2", (GameKernel.SecureInt)ArenaManager.instance.MonsterEnemyUserInfo.o_G2);
					}	

					if(ArenaManager.instance.MonsterEnemyUserInfo.o_G3 != 0)
					{
						statusDic.Add("G3", (GameKernel.SecureInt)ArenaManager.instance.MonsterEnemyUserInfo.o_G3);
					}		

					if(ArenaManager.instance.MonsterEnemyUserInfo.o_G4 != 0)
					{
						statusDic.Add("G4", (GameKernel.SecureInt)ArenaManager.instance.MonsterEnemyUserInfo.o_G4);
					}
				}

				var ultimateDic = Player_Info.instance.GetUltimateDataInfo(charInfo.ultimate_data);

				// Enemy heroes are built with exp and char_no both 0, and with the shared status
				// entries and their own ultimate data.
				var playHeroInfo = Builder_Play_Hero_Info.Build(charInfo.char_index,
				                                                charInfo.char_level,
				                                                charInfo.enchant_level,
				                                                charInfo.enchant_level2,
				                                                0,
				                                                0,
				                                                runeDic,
				                                                0,
				                                                null,
				                                                statusDic,
				                                                ultimateDic);
				playHeroInfo.recordHeroInfo = GameKernel.GameDatabase.FindRecord("Table_Hero_Info", charInfo.char_index) as Record_Hero_Info;
				// A repeated slot_no makes Add throw, which ends the coroutine before the level
				// loads.
				enemyList.Add(charInfo.slot_no, playHeroInfo);
			}

			// SortedList.Values enumerates in ascending slot_no, so enemyList keeps that order in
			// the array.
			List<Play_Hero_Info> enemyHeroList = new List<Play_Hero_Info>(enemyList.Values);

			StartLevel_Info.enemyList = enemyHeroList.ToArray();
			StartLevel_Info.enemyNickName = ArenaManager.instance.MonsterEnemyUserInfo.o_target_nick_name;
			StartLevel_Info.enemyWinMessage = ArenaManager.instance.MonsterEnemyUserInfo.o_target_victory_message;
			StartLevel_Info.preQuestCompleteCount = QuestManager.instance.QuestCompleteCount;
			// An empty or null victory message is replaced by the localized default.
			if(string.IsNullOrEmpty(ArenaManager.instance.MonsterEnemyUserInfo.o_target_victory_message))
			{
				StartLevel_Info.enemyWinMessage = LocaleString.Find("Monster.DefaultWinMessage");
			}
			StartLevel_Info.monsterArenaMode = true;
			SceneState_SelectChar.instance.FadeOutLoadLevel("Level");
		}		
	}

	IEnumerator Coroutine_BATTLE_USER_R(bool i_useGem)
	{
		// 0 requests a gold-paid search and 1 a gem-paid one. The gold path passes false and the
		// gem-confirmation path passes true.
		byte currency_type = 0;
		if(i_useGem)
		{
			currency_type = 1;
		}
		// The screen fades out for 0.2 seconds before the request and fades back in afterwards,
		// covering the redraw of the enemy side.
		yield return StartCoroutine( SceneState_SelectChar.instance.Coroutine_FadeOut(0.2f) );
		var readBattleUser = this.StartCoroutine<int>( ArenaManager.instance.Coroutine_P_MINOR_ARENA_BATTLE_USER_R(currency_type) );
		yield return readBattleUser.coroutine;

		int readBattleUserResult = readBattleUser.Value;
		// Only a successful request (0) redraws the opponent; start is cleared on success and
		// failure alike.
		if( readBattleUserResult == 0 )
		{
			//updateInfo 갱신.
			UpdateEnemyMonsterBattleReady();
		}

		start = false;
		yield return StartCoroutine( SceneState_SelectChar.instance.Coroutine_Fadein(0.2f) );
	}
}
