/*
 * Registers one TowerManager in the kernel document at app start and, through its coroutine, asks
 * the game server to start a tower round and turns the reply into level start state. The coroutine
 * builds the request from the start skill list, the player and the chosen stage, then waits for
 * the encrypted service call. On an error result it runs error handling. On success it stores the
 * stage and reward records, game number, currency, buffs, party, supporter and friend heroes and
 * Tower play coin timing in Player_Info and StartLevel_Info. A waiting flag turns away a second
 * call while one is in flight.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GameKernel;


[AppInitializer]
class TowerAppInitializer : RootScript.IAppInitializer
{
    public void InitializeApplication()
    {
		// Creates a TowerManager at startup and stores it in the kernel document under its type.
		GameKernel.Document.SetClass<TowerManager>(new TowerManager());
    }
}


class TowerManager
{
	/// <summary>
	/// True from the moment a request is sent until its reply arrives; a call made in that window
	/// ends at once.
	/// </summary>
	bool waiting = false;

	/// <summary>
	/// Numbering: gold is 1 and heroIndex 2, and the following members count on from there up to
	/// guildPoint at 10; Essence_I restarts at 14, so Essence_E is 15 and Spirit_Stone 20, and no
	/// member has 11, 12 or 13.
	/// </summary>
	public enum TowerRewardTableType
	{
		gold = 1,
		heroIndex = 2,
		heroRank,
		runeIndex,
		runeClass,
		gem,
		honorPoint,
		heroPackage,
		runePackage,
		guildPoint,
		Essence_I = 14,
		Essence_E,
		Essence_N,
		Essence_F,
		Karma,
		Stamp_Faith,
		Spirit_Stone,
	};

    /// <summary>
    /// Cleared at the start of every call, including one turned away by the waiting flag, and set
    /// true only as the last step of a successful reply, so it is false during a call and after any
    /// error.
    /// </summary>
    bool m_GAME_TOWER_ROUND_START_OK = false;

    public bool GAME_TOWER_ROUND_START_OK
    {
        get { return m_GAME_TOWER_ROUND_START_OK; }
    }

    /// <summary>
    /// StageInfo and RecordReward are set only on a successful start, from the arguments passed in;
    /// after a failed call they keep the values of the last successful round.
    /// </summary>
    public Stage_Info StageInfo{get; private set;}

    public Record_TowerReward_Info RecordReward{get; private set;}   

    public IEnumerator Coroutine_P_GAME_TOWER_ROUND_START(Stage_Info stageInfo, 
                                                          Record_TowerReward_Info recordReward, 
                                                          bool i_useGem)
    {
		// The request carries the gem choice as a byte: 1 when i_useGem is true, else 0.
		byte useGem = 0;
		if(i_useGem)
            useGem = 1;

        m_GAME_TOWER_ROUND_START_OK = false;

        if(waiting)
		{
			yield break;
		}
 
		waiting = true;

		List<int> listStartSkill = new List<int>();
		// Copies the secure start skill values into plain ints for the request; this copy is taken
		// before the shop buffs below are appended, so those are not in the buff list sent.
		foreach(GameKernel.SecureInt index in StartLevel_Info.startSkillList)
		{
			listStartSkill.Add(index);	
		}
 
		int[] buff_listField = listStartSkill.ToArray();

		WebServiceFacade<Game> webFacade 
		= new WebServiceFacade<Game>();
		// The crypto header goes on the service before the call is made.
		webFacade.Service.EShdValue = CryptoFacade._header;

		CoroutineExention.Coroutine<o_game_tower_round_start> 
		async = CryptoFacade.EncryptCallServiceEx<o_game_tower_round_start, i_game_tower_round_start, Game>(webFacade, 
            webFacade.Service.P_GAME_TOWER_ROUND_START, 
			webFacade.Service.BeginSP_CALL_RAW_GAME,
			webFacade.Service.EndSP_CALL_RAW_GAME,
			new i_game_tower_round_start() 
			{
				i_user_no = Player_Info.instance.User_no,
				i_mission_index = stageInfo.Index,
				i_used_buff_list = buff_listField,
				i_group_no = 91,
				use_gemstone = useGem,
				i_used_char_list = Player_Info.instance.MakeUsedModeCharInfoList(true).ToArray(),
				use_continuation_mode =
				 (byte)(GameOption.enableAutoGame ? 1 : 0),
			});

		// Waits for the server reply; waiting is cleared right after, whatever the result.
		yield return async.coroutine;
		waiting = false;

		o_game_tower_round_start output = async.Value;
		// A result of 0 means success; any other result leaves the stage, currency and party state
		// unchanged.
		if (output.o_result != 0)
		{
			switch(output.o_result)
			{
			case 220270008: // 다음달 오픈 예정입니다!
				// For this result the client resyncs its server clock from the reply's start time,
				// calls StageClearGroup for the same group number sent in the request, refreshes
				// or opens the tower floor panel and shows the localized notice.
				Player_Info.instance._serverDateTime.ServerDateTimeSync(output.o_game_start_time);
				StageManager.instance.StageClearGroup(91, 0);
				if (PanelRoot.Contains<UIPanel_TowerFloors>())
				{
					PanelRoot.Get<UIPanel_TowerFloors>().Refresh(true);
				}
				else
				{
					PanelRoot.Show<UIPanel_TowerFloors>();
				}
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.TowerNextMonth"));
				break;
			default:
				// Other error codes go to the shared web service error handler, and this coroutine
				// waits for it to finish.
				yield return RootScript.HandleLogicErrorWebService<o_game_tower_round_start>(output);
				break;
			}
		}
		else
		{
			Player_Info.instance.RefreshInGameBuffInfo(output.o_active_buffs, output.o_active_events, output.o_clan_buffs);

			this.StageInfo = stageInfo;
			this.RecordReward = recordReward;

			StartLevel_Info.gameNo = output.o_game_no;
			StartLevel_Info.game_start_time = output.o_game_start_time;
			Player_Info.instance.Gold = output.o_cur_money;
			Player_Info.instance.Gem = (uint)output.o_cur_gemstone;

			// Each CharacterStatusUp shop buff adds its buff_value_2 to the level's start skill
			// list.
			foreach (BuffInfo i_buffInfo in Player_Info.instance.Buff_InGame_Mgr.BuffShopList)
			{
				if (i_buffInfo.buff_type == BuffInfo.FunctionType.CharacterStatusUp)
				{
					StartLevel_Info.startSkillList.Add(i_buffInfo.buff_value_2);
					
				}
			}

			// Indexes 0 to 2 hold main party heroes by slot value and index 3 the friend hero; any
			// slot with no hero stays null.
			Play_Hero_Info[] partyList = new Play_Hero_Info[4];
			
			
			List<Play_Hero_Info> deckHeroList = new List<Play_Hero_Info>();
			
			SortedDictionary<int, Play_Hero_Info> sortedDeckHeroList = new SortedDictionary<int, Play_Hero_Info>();
			
			
			
			
			// Only main party heroes get the team deck buff list; supporters and the friend get
			// null in that place, and the friend also gets null for the user level status and the
			// status buff.
			List<GameKernel.SecureInt> teamDeckBuffList = Player_Info.instance.CurrentModeTeamDeckEffectList_SkillIndex;
			foreach (KeyValuePair<Player_Info.ePartySlot, HeroInfo> kvp in Player_Info.instance.ModePartyList)
			{
				int heroSkill = Player_Info.instance.Buff_InGame_Mgr.GetEventHeroBuffSKill(kvp.Value.index);
				int StatusBuffSkill = Player_Info.instance.Buff_InGame_Mgr.FindShopBuffInfoValue(BuffInfo.FunctionType.CharacterStatusUp);
				Play_Hero_Info playHeroInfo = Builder_Play_Hero_Info.Build(kvp.Value.index,
				                                                           kvp.Value.lv,
				                                                           kvp.Value.enchant_lv,
				                                                           kvp.Value.transcend_Step,
				                                                           kvp.Value.exp,
				                                                           kvp.Value.char_no,
																		   kvp.Value.Runes(),
				                                                           new GameKernel.SecureInt(heroSkill),
				                                                           teamDeckBuffList,
				                                                           Player_Info.instance.UserLvExtensionInfo.CurrentStatus,
				                                                           kvp.Value.EssenceStempList,
				                                                           new GameKernel.SecureInt(StatusBuffSkill),
				                                                           kvp.Value.EquipItemInfoList);
				playHeroInfo.recordHeroInfo = kvp.Value.recordHeroInfo;
				// Slot values 0 to 2 go straight to the same index, e.g. value 1 to partyList[1];
				// higher values are supporters, built in the next loop.
				if ((int)kvp.Key < 3)
				{
					partyList[(int)kvp.Key] = playHeroInfo;
				}
				
			}
			foreach (KeyValuePair<Player_Info.ePartySlot, HeroInfo> kvp in Player_Info.instance.ModePartyList)
			{
				// Supporters are slots with values above 2, at most five of them, keyed by slot
				// value so the sorted dictionary orders them; e.g. slots 5, 3 and 4 come out in
				// the order 3, 4, 5.
				if ((int)kvp.Key > 2 && sortedDeckHeroList.Count < 5)
				{
					int heroSkill = Player_Info.instance.Buff_InGame_Mgr.GetEventHeroBuffSKill(kvp.Value.index);
					int StatusBuffSkill = Player_Info.instance.Buff_InGame_Mgr.FindShopBuffInfoValue(BuffInfo.FunctionType.CharacterStatusUp);
					Play_Hero_Info playHeroInfo = Builder_Play_Hero_Info.Build(kvp.Value.index,
					                                                           kvp.Value.lv,
					                                                           kvp.Value.enchant_lv,
					                                                           kvp.Value.transcend_Step,
					                                                           kvp.Value.exp,
					                                                           kvp.Value.char_no,
																			   kvp.Value.Runes(),
					                                                           new GameKernel.SecureInt(heroSkill),
					                                                           null,
					                                                           Player_Info.instance.UserLvExtensionInfo.CurrentStatus,
					                                                           kvp.Value.EssenceStempList,
					                                                           new GameKernel.SecureInt(StatusBuffSkill),
					                                                           kvp.Value.EquipItemInfoList);
					playHeroInfo.recordHeroInfo = kvp.Value.recordHeroInfo;
					sortedDeckHeroList.Add((int)kvp.Key, playHeroInfo);
				}
			}
			
			// With no supporters deckHeroList stays the empty list made above, so
			// StartLevel_Info.deckHeroList becomes an empty array rather than null.
			if (0 < sortedDeckHeroList.Count)
			{
				deckHeroList = new List<Play_Hero_Info>(sortedDeckHeroList.Values);
			}
			
			if (Player_Info.instance.PartyFriend != null)
			{
				int heroSkill = Player_Info.instance.Buff_InGame_Mgr.GetEventHeroBuffSKill(Player_Info.instance.PartyFriend.index);
				Play_Hero_Info playHeroInfo = Builder_Play_Hero_Info.Build(Player_Info.instance.PartyFriend.index,
				                                                           Player_Info.instance.PartyFriend.lv,
				                                                           Player_Info.instance.PartyFriend.enchant_lv,
				                                                           Player_Info.instance.PartyFriend.transcend_Step,
				                                                           Player_Info.instance.PartyFriend.exp,
				                                                           Player_Info.instance.PartyFriend.char_no,
																		   Player_Info.instance.PartyFriend.Runes(),
				                                                           new GameKernel.SecureInt(heroSkill),
				                                                           null,
				                                                           null,
				                                                           Player_Info.instance.PartyFriend.EssenceStempList,
				                                                           null,
				                                                           Player_Info.instance.PartyFriend.EquipItemInfoList);
				playHeroInfo.recordHeroInfo = Player_Info.instance.PartyFriend.recordHeroInfo;
				partyList[3] = playHeroInfo;
			}
			
			StartLevel_Info.partyList = partyList;
			StartLevel_Info.deckHeroList = deckHeroList.ToArray();

            var playInfo = 
            Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Tower);

            // The Tower play coin takes the server's remaining count and passed seconds so its
            // state matches the reply.
            playInfo.SetServerSyncInfo(output.o_remain_play_coin, 
                                       output.o_passed_sec);

            // Flags the level start as a tower run and not world map mode; the OK flag is set
            // last, after all this state is stored.
            StartLevel_Info.towerMode = true;
			StartLevel_Info.worldmapOpenMode = false;

            m_GAME_TOWER_ROUND_START_OK = true;
		}
    }
}
