/*
 * Guild giant boss and guild siege battle requests made from the lobby. Most coroutines build a
 * WebServiceFacade<Clan>, set its header from CryptoFacade._header, send one encrypted request
 * through CryptoFacade.EncryptCallServiceEx and wait for it to finish before reading o_result. A
 * non-zero result goes to a per-error branch or RootScript.HandleLogicErrorWebService and ends the
 * coroutine. A zero result updates shared GuildManager state, such as each member's
 * guildGiantBossClannerInfo, m_GuildGiantBossHelperRecords and the player's cached loyalty, or
 * StartLevel_Info for a siege start, and then refreshes any open panel. Siege start uses the
 * waiting flag to refuse overlapping runs and reports success through CLAN_SIEGE_START_OK.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using GameKernel;
using WebCommon;

public partial class GuildManager
{
	/// <summary>
	/// Set to true by AddGuildBoard; nothing in this code sets it back to false.
	/// </summary>
	public bool IsAddGuildBoardItem
	{
		get;
		set;
	}

	/// <summary>
	/// Appends to m_GuildBoardItem with no duplicate check and raises IsAddGuildBoardItem.
	/// </summary>
	public void AddGuildBoard(ChattingManager.chat_msg.clan_action_body guildBoardItem)
	{
		m_GuildBoardItem.Add (guildBoardItem);
		IsAddGuildBoardItem = true;
	}

	/// <summary>
	/// False from the moment Coroutine_GUILD_SIEGEBATTLE_START begins, including when it returns
	/// early because a start is already waiting, and true only after a successful start has filled
	/// StartLevel_Info.
	/// </summary>
	public bool CLAN_SIEGE_START_OK { get { return m_CLAN_SIEGE_START_OK; } }

	/// <summary>
	/// Used directly on manner and reward errors, and as the confirm callback of the
	/// SIEGE_OPEN_TIME message, so the siege info view closes only after the player dismisses it.
	/// </summary>
	void CloseSiegeBattleInfo()
	{

		PanelRoot.Get<UIEventReceiver_SelectCharState>().IsSiegeBattleOpen = false;
		PanelRoot.Get<UIEventReceiver_SelectCharState>().OnCloseSiegeBattleInfo();
	}


	/// <summary>
	/// 자이언트보스 참여 유저 정보 조회
	/// </summary>
	/// <returns>The clanner boss players r.</returns>
	public IEnumerator Coroutine_CLANNER_BOSS_PLAYERS_R()
	{
		WebServiceFacade<Clan> webFacade = new WebServiceFacade<Clan>();
		webFacade.Service.EShdValue = CryptoFacade._header;

		// The mission index comes from m_GuildGiantBossInfo, so boss info has to be loaded first;
		// Coroutine_CLANNER_BOSS_REGEN runs the info request before this one for that reason.
		CoroutineExention.Coroutine<o_clanner_boss_players_r> arEncrypt =
			CryptoFacade.EncryptCallServiceEx<o_clanner_boss_players_r, i_clanner_boss_players_r, Clan>(
				webFacade
				, new CryptoFacade.serviceMethod<o_clanner_boss_players_r, i_clanner_boss_players_r>(webFacade.Service.P_CLANNER_BOSS_PLAYERS_R)
				, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW
				, new i_clanner_boss_players_r()
					{
						i_user_no = Player_Info.instance.User_no
						, i_mission_index = m_GuildGiantBossInfo.MissionIndex
					}
			);
		// Suspends until the server call completes; arEncrypt.Value is read only after this
		// returns.
		yield return arEncrypt.coroutine;

		o_clanner_boss_players_r output = arEncrypt.Value;

		// No participants yet clears every member's participation; any other error goes to the
		// common handler and leaves the previous participation data unchanged.
		if (output.o_result != 0)
		{
			switch (output.o_result)
			{
				case (int)_ERROR.GUILD_CLANNERBOSS_YET: //004-3802 - 참여한 유저가 없다.
				{
					ClearGuildGiantBossClannerInfo();
				}
				break;

				default:
				{
					yield return RootScript.HandleLogicErrorWebService<o_clanner_boss_players_r>(output);
				}
				break;
			}

			// Ends after any error, so the success path below never runs on a failed response.
			yield break;
		}

		// Every member's participation is reset before the list is applied, so a member missing
		// from the response ends up marked as not participating.
		ClearGuildGiantBossClannerInfo();

		foreach (clanner_boss_player item in output.clanner_boss_players)
		{
			GuildUserinfo userInfo = FindGuildUser(item.user_no);
			// Players missing from the local roster, or whose boss info object is null, are
			// skipped without error.
			if (userInfo == null) { continue; }

			GuildGiantBossClannerInfo bossClannerInfo = userInfo.guildGiantBossClannerInfo;
			if (bossClannerInfo == null) { continue; }

			bossClannerInfo.Clear();
			bossClannerInfo.IsParticipate = true;
			bossClannerInfo.TryCnt = item.try_cnt;
			bossClannerInfo.DamageAmount = item.damage_amount;
			// Any non-zero flag counts as true; for example reward 2 gives IsReward true and 0
			// gives false.
			bossClannerInfo.IsReward = (item.reward == 0) ? false : true;
			bossClannerInfo.IsLastDamage = (item.last_damage == 0) ? false : true;
			bossClannerInfo.Ranking = item.ranking;
		}
	}

	public IEnumerator Coroutine_CLANNER_BOSS_REWARD_INFO_U(Action completed_callback)
	{
		// Ends immediately and never invokes completed_callback.
		yield break;
	}

	/// <summary>
	/// 강제 리젠 시전
	/// </summary>
	/// <returns>The guild giant boss force regen r.</returns>
	public IEnumerator Coroutine_CLANNER_BOSS_REGEN()
	{
		WebServiceFacade<Clan> webFacade = new WebServiceFacade<Clan>();
		webFacade.Service.EShdValue = CryptoFacade._header;

		CoroutineExention.Coroutine<o_clanner_boss_reset> arEncrypt =
			CryptoFacade.EncryptCallServiceEx<o_clanner_boss_reset, i_clanner_boss_reset, Clan>(
				webFacade
				, new CryptoFacade.serviceMethod<o_clanner_boss_reset, i_clanner_boss_reset>(webFacade.Service.P_CLANNER_BOSS_RESET)
				, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW
				, new i_clanner_boss_reset()
			{
				i_user_no = Player_Info.instance.User_no
			}
			);
		yield return arEncrypt.coroutine;

		o_clanner_boss_reset output = arEncrypt.Value;

		if (output.o_result != 0)
		{
			switch (output.o_result)
			{
				// For these two errors no error popup is shown; boss info is reloaded before
				// participants because the participant request reads the mission index from that
				// info, then the boss panel is rebuilt if it is open.
				case (int)_ERROR.GUILD_CLANNERBOSS_YET:
				case (int)_ERROR.GUILD_CLANNERBOSS_NOMISSION: // Auto - 250450005: 길드보스 리젠 종료 시간 후 
				{
					yield return RootScript.StartRootCoroutine(GuildManager.instance.Coroutine_CLANNER_BOSS_INFO_R());
					yield return RootScript.StartRootCoroutine(GuildManager.instance.Coroutine_CLANNER_BOSS_PLAYERS_R());

					if (PanelRoot.Contains<UIPanel_GuildGiantBoss>())
					{
						yield return RootScript.StartRootCoroutine(PanelRoot.Get<UIPanel_GuildGiantBoss>().Initialize());
					}
				}
				break;
				default:
				{
					yield return RootScript.HandleLogicErrorWebService<o_clanner_boss_reset>(output);
				}
				break;
			}

			yield break;
		}

		// Success path: refresh the open boss panel, show the completion message, then reset the
		// local boss pass and kill state.
		if (PanelRoot.Contains<UIPanel_GuildGiantBoss>())
		{
			yield return RootScript.StartRootCoroutine(PanelRoot.Get<UIPanel_GuildGiantBoss>().Coroutine_Refresh());
		}

		PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.Guild.ForceBossRegen.Msg2");

        //강제 리젠 완료했으니 보스 1,2객체 초기화
        GuildActionReceiver.instance.ResetBossPass();
        GuildActionReceiver.instance.ResetBossKill();
    }

	#region 혈원출전
	/// <summary>
	/// 길드보스 혈원출전 조회
	/// </summary>
	public IEnumerator Coroutine_BOSS_HELPER_RECORD_R()
	{
		WebServiceFacade<Clan> webFacade = new WebServiceFacade<Clan>();
		webFacade.Service.EShdValue = CryptoFacade._header;

		CoroutineExention.Coroutine<o_boss_helper_record_r> arEncrypt =
			CryptoFacade.EncryptCallServiceEx<o_boss_helper_record_r, i_boss_helper_record_r, Clan>(
				webFacade
				, new CryptoFacade.serviceMethod<o_boss_helper_record_r, i_boss_helper_record_r>(webFacade.Service.P_BOSS_HELPER_RECORD_R)
				, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW
				, new i_boss_helper_record_r()
					{
						i_user_no = Player_Info.instance.User_no
					}
			);
		yield return arEncrypt.coroutine;

		o_boss_helper_record_r output = arEncrypt.Value;

		if (output.o_result != 0)
		{
			yield return RootScript.HandleLogicErrorWebService<o_boss_helper_record_r>(output);

			yield break;
		}

		// The list is replaced as a whole; a null help_records leaves it empty rather than keeping
		// old entries.
		m_GuildGiantBossHelperRecords.Clear();
		if (output.help_records != null)
			m_GuildGiantBossHelperRecords.AddRange(output.help_records);
	}

	/// <summary>
	/// 길드보스 혈원출전 보상
	/// </summary>
	public IEnumerator Coroutine_BOSS_HELPER_RECORD_D( long seq_no )
	{
		WebServiceFacade<Clan> webFacade = new WebServiceFacade<Clan>();
		webFacade.Service.EShdValue = CryptoFacade._header;

		CoroutineExention.Coroutine<o_boss_helper_record_d> arEncrypt =
			CryptoFacade.EncryptCallServiceEx<o_boss_helper_record_d, i_boss_helper_record_d, Clan>(
				webFacade
				, new CryptoFacade.serviceMethod<o_boss_helper_record_d, i_boss_helper_record_d>(webFacade.Service.P_BOSS_HELPER_RECORD_D)
				, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW
				, new i_boss_helper_record_d()
			{
				i_user_no = Player_Info.instance.User_no,
				i_seq_no = seq_no,					
			}
			);
		yield return arEncrypt.coroutine;

		o_boss_helper_record_d output = arEncrypt.Value;

		if (output.o_result != 0)
		{
			// All three branches call the same handler; the coroutine then ends without touching
			// loyalty or the record list.
			switch (output.o_result)
			{
				case (int)_ERROR.USER_BUSY: //250400002: 처리 중 Busy상태
				{
					yield return RootScript.HandleLogicErrorWebService<o_boss_helper_record_d>(output);
				}
				break;
				case (int)_ERROR.USER_LOYALTY_MAX: // 250400003: 충성도 max
				{
                    yield return RootScript.HandleLogicErrorWebService<o_boss_helper_record_d>(output);
				}
				break;

				default:
				{
					yield return RootScript.HandleLogicErrorWebService<o_boss_helper_record_d>(output);
				}
				break;
			}


			yield break;
		}
        
		GuildUserinfo ownerInfo = instance.FindGuildUser(Player_Info.instance.User_no);
		// Without the player's own guild record there is nothing to update, so the message and the
		// local list removal are skipped too.
		if (ownerInfo == null) { yield break; }

		// Gain is the server's new total minus the cached value, taken before the cache is
		// overwritten; for example cached 100 and o_cur_loyalty 120 shows 20.
		uint gain_loyalty = (output.o_cur_loyalty - ownerInfo.loyalty);
		
		ownerInfo.loyalty = output.o_cur_loyalty;

		PanelRoot.Show<UIPanel_Message_Confirm>()
			.ShowMessage
			(
				string.Format(LocaleString.Find("Lobby.Guild.GuildGiantBoss.LoyaltyRewardMsg"), gain_loyalty)
				, null
				);

		// Removes the first record with this seq_no; the break is required because changing a List
		// during foreach makes the next MoveNext throw.
		foreach ( help_record record in m_GuildGiantBossHelperRecords)
		{			
			if( record.seq_no == seq_no )
			{				
				m_GuildGiantBossHelperRecords.Remove(record);
				break;
			}
		}

		// The list refresh is started without yielding, so this coroutine can finish before the
		// panel has redrawn.
		if (PanelRoot.Get<UIPanel_GuildGiantBossHelpers>() != null)
			RootScript.StartRootCoroutine(PanelRoot.Get<UIPanel_GuildGiantBossHelpers>().Coroutine_ReFreshList());
	}

	/// <summary>
	/// 길드보스 혈원출전 전체 보상
	/// </summary>
	public IEnumerator Coroutine_BOSS_HELPER_RECORD_D_ALL()
	{
		// One facade is reused for every claim, and records are claimed one request at a time in
		// list order.
		WebServiceFacade<Clan> webFacade = new WebServiceFacade<Clan>();
		webFacade.Service.EShdValue = CryptoFacade._header;

		for (int i = 0; i < m_GuildGiantBossHelperRecords.Count; i++)
		{
			CoroutineExention.Coroutine<o_boss_helper_record_d> arEncrypt =
				CryptoFacade.EncryptCallServiceEx<o_boss_helper_record_d, i_boss_helper_record_d, Clan>(
					webFacade
					, new CryptoFacade.serviceMethod<o_boss_helper_record_d, i_boss_helper_record_d>(webFacade.Service.P_BOSS_HELPER_RECORD_D)
					, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW
					, new i_boss_helper_record_d()
				{
					i_user_no = Player_Info.instance.User_no,
					i_seq_no = m_GuildGiantBossHelperRecords[i].seq_no,
				}
				);
			yield return arEncrypt.coroutine;

			o_boss_helper_record_d output = arEncrypt.Value;

			// The first failed claim ends the coroutine at once, before the loyalty update and
			// list clear that only the final iteration performs.
			if (output.o_result != 0)
			{
				switch (output.o_result)
				{
					case (int)_ERROR.USER_BUSY: //250400002: 처리 중 Busy상태
					{
						yield return RootScript.HandleLogicErrorWebService<o_boss_helper_record_d>(output);
					}
					break;
					case (int)_ERROR.USER_LOYALTY_MAX: // 250400003: 충성도 max
					{
                        yield return RootScript.HandleLogicErrorWebService<o_boss_helper_record_d>(output);
                    }
					break;

					default:
					{
						yield return RootScript.HandleLogicErrorWebService<o_boss_helper_record_d>(output);
					}
					break;
				}


				yield break;
			}

			// Only the last response is used: its o_cur_loyalty is the total after every claim, so
			// the gain covers the whole batch, e.g. cached 100 and three claims ending at 130
			// shows 30. With an empty list the loop never runs and nothing is shown.
			if (i == ( m_GuildGiantBossHelperRecords.Count - 1 ) )
			{
				GuildUserinfo ownerInfo = instance.FindGuildUser(Player_Info.instance.User_no);
				if (ownerInfo == null) { yield break; }

				uint gain_loyalty = (output.o_cur_loyalty - ownerInfo.loyalty);

				ownerInfo.loyalty = output.o_cur_loyalty;

				PanelRoot.Show<UIPanel_Message_Confirm>()
					.ShowMessage
					(
						string.Format(LocaleString.Find("Lobby.Guild.GuildGiantBoss.LoyaltyRewardMsg"), gain_loyalty)
						, null
						);

				m_GuildGiantBossHelperRecords.Clear();

				if (PanelRoot.Get<UIPanel_GuildGiantBossHelpers>() != null)
					RootScript.StartRootCoroutine(PanelRoot.Get<UIPanel_GuildGiantBossHelpers>().Coroutine_ReFreshList());
			}
		}
	}
	#endregion

	public IEnumerator Coroutine_GUILD_GIANTBOSS_PASS()
	{
		WebServiceFacade<Clan> webFacade = new WebServiceFacade<Clan>();
		webFacade.Service.EShdValue = CryptoFacade._header;

		// Sends the boss number and mission index from m_GuildGiantBossInfo; success changes no
		// local state and only shows a message.
		CoroutineExention.Coroutine<o_clan_boss_skip> arEncrypt =
			CryptoFacade.EncryptCallServiceEx<o_clan_boss_skip, i_clan_boss_skip, Clan>(
				webFacade
				, new CryptoFacade.serviceMethod<o_clan_boss_skip, i_clan_boss_skip>(webFacade.Service.P_CLAN_BOSS_SKIP)
				, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW
				, new i_clan_boss_skip()
			{
				i_user_no = Player_Info.instance.User_no,
				i_boss_no = m_GuildGiantBossInfo.BossNo,
				i_mission_index = m_GuildGiantBossInfo.MissionIndex,
			}
			);
		yield return arEncrypt.coroutine;

		o_clan_boss_skip output = arEncrypt.Value;

		if (output.o_result != 0)
		{
			yield return RootScript.HandleLogicErrorWebService<o_clan_boss_skip>(output);

			yield break;
		}

        PanelRoot.Show<UIPanel_Message_Confirm>()
            .ShowMessage(LocaleString.Find("Lobby.Guild.GuildGiantBoss.Pass.MsgBox2"), null);

        yield break;
	}

    //길드매칭 시작
    public IEnumerator Coroutine_GUILD_SIEGEBATTLE_START(int i_iMissionIndex, int i_iCastleNo)
	{
		// Reset before the waiting check, so even a call rejected as overlapping leaves the flag
		// false until some run succeeds.
		m_CLAN_SIEGE_START_OK = false;

		// waiting blocks a second start while a request is outstanding; it is cleared as soon as
		// the server replies, before the result is checked, so an error does not leave it set.
		if (waiting == true) yield break;
		waiting = true;

		List<int> listStartSkill = new List<int>();

		foreach (SecureInt item in StartLevel_Info.startSkillList)
		{
			int n = item;
			listStartSkill.Add(n);
		}

		// Awaited to completion before the siege request is built.
		yield return RootScript.StartRootCoroutine(PlatformService.instance.Coroutine_UpdateXignCode());

		WebServiceFacade<Clan> webFacade = new WebServiceFacade<Clan>();
		webFacade.Service.EShdValue = CryptoFacade._header;

		// Falls back to the current local time when the player's own guild record is not found.
		DateTime guildUserIptTime = DateTime.Now;
		GuildUserinfo guildUser = FindGuildUser_Owner();
		if (guildUser != null)
		{
			guildUserIptTime = guildUser.ipt_time;
		}

		CoroutineExention.Coroutine<o_clan_siege_start> arEncrypt =
			CryptoFacade.EncryptCallServiceEx<o_clan_siege_start, i_clan_siege_start, Clan>(
				webFacade
				, new CryptoFacade.serviceMethod<o_clan_siege_start, i_clan_siege_start>(webFacade.Service.P_CLAN_SIEGE_START)
				, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW
				, new i_clan_siege_start()
			{
				i_clan_no = MyGuildInfo.guild_no,
				i_user_no = Player_Info.instance.User_no,
				i_mission_index = i_iMissionIndex,
				i_group_no = (byte)WorldMapManager.instance.FindStageGroupIndex(i_iMissionIndex),
				i_castle_no = i_iCastleNo,
				i_used_char_list = Player_Info.instance.MakeUsedModeCharInfoList(true).ToArray(),
				i_clanner_ipt_time = guildUserIptTime,
			}
			);
		yield return arEncrypt.coroutine;

		o_clan_siege_start output = arEncrypt.Value;

		// Stored for every outcome, so a success leaves errorCode at 0.
		errorCode = output.o_result;
		waiting = false;

		if (output.o_result != 0)
		{
			// 오토 배틀 종료
			if (PanelRoot.Contains<UIPanel_Message_AutoBattle>())
			{
				// Auto play is switched off and its panel released before any error branch runs.
				GameOption.enableAutoGame = false;
				(PanelRoot.Get<UIPanel_Message_AutoBattle>() as UIPanel_Message_AutoBattle).autoRelese();
			}

			switch (output.o_result)
			{
				case (int)_ERROR.INVALID_MANNER:
				case (int)_ERROR.INVALID_MANNER_WARNING:
				case (int)_ERROR.INVALID_MANNER_PENALTY:
				{
					CloseSiegeBattleInfo();
				}
				break;
				case (int)_ERROR.NEED_SIEGE_BATTLE_REWARD:
				{
					// 길드 보상 받아야함
					CloseSiegeBattleInfo();
					break;
				}

				case (int)_ERROR.SIEGE_OPEN_TIME:
				{
					// The server's state and remaining seconds are kept even on this error so the
					// countdown stays current.
					GuildSiegeBattleInfo.stRemainTimeInfo.eTimeType = (RemainTimeInfo.eType)output.o_state;
					GuildSiegeBattleInfo.stRemainTimeInfo.RemainTime_Sec = output.o_state_remain_sec;

					PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("siege.SiegeBattleStart.Error.109250003"), CloseSiegeBattleInfo);
				}
				break;
				default:
				{
					yield return RootScript.HandleLogicErrorWebService<o_clan_siege_start>(output);
				}
				break;
			}

			yield break;
		}

		// Success path: the game number and start time are recorded for the battle that follows.
		StartLevel_Info.gameNo = output.o_game_no;
		StartLevel_Info.game_start_time = output.o_game_start_time;

		GuildSiegeBattleInfo.stRemainTimeInfo.eTimeType = (RemainTimeInfo.eType)output.o_state;
		GuildSiegeBattleInfo.stRemainTimeInfo.RemainTime_Sec = output.o_state_remain_sec;

		//길드 버프, 이벤트 버프 갱신
		Player_Info.instance.RefreshInGameBuffInfo(output.o_active_buffs, output.o_active_events, output.o_clan_buffs);

		// Each CharacterStatusUp shop buff adds its buff_value_2 to startSkillList.
		foreach (var item in Player_Info.instance.Buff_InGame_Mgr.BuffShopList)
		{
			if (item.buff_type == BuffInfo.FunctionType.CharacterStatusUp)
			{
				StartLevel_Info.startSkillList.Add(item.buff_value_2);
			}
		}


		// Heroes are split by their ModePartyList key: keys 0–2 become party slots at that index,
		// and keys above 2 become up to five deck heroes ordered by key; for example keys
		// 0,1,2,3,5 give a three-slot party and deck [3,5].
		Play_Hero_Info[] partyList = new Play_Hero_Info[3];
		List<Play_Hero_Info> deckHeroList = new List<Play_Hero_Info>();
		SortedDictionary<int, Play_Hero_Info> sortedDeckHeroList = new SortedDictionary<int, Play_Hero_Info>();

		List<SecureInt> teamDeckBuffList = Player_Info.instance.CurrentModeTeamDeckEffectList_SkillIndex;

		foreach (var item in Player_Info.instance.ModePartyList)
		{
			int heroSkill = Player_Info.instance.Buff_InGame_Mgr.GetEventHeroBuffSKill(item.Value.index);
			int StatusBuffSkill = (int)Player_Info.instance.Buff_InGame_Mgr.FindShopBuffInfoValue(BuffInfo.FunctionType.CharacterStatusUp);

			if ((int)item.Key < 3)
			{
				// Party heroes receive the team deck effect list; deck heroes below are built with
				// null in that place.
				Play_Hero_Info playHeroInfo = Builder_Play_Hero_Info.Build((int)item.Value.index, item.Value.lv, item.Value.enchant_lv, item.Value.transcend_Step, (int)item.Value.exp, item.Value.char_no, item.Value.Runes()
					, new SecureInt(heroSkill), teamDeckBuffList, Player_Info.instance.UserLvExtensionInfo.CurrentStatus, item.Value.EssenceStempList, new SecureInt(StatusBuffSkill), item.Value.EquipItemInfoList); //장비 추가
				playHeroInfo.recordHeroInfo = item.Value.recordHeroInfo; // 버프 계산에 필요한 영웅 정보 복사
				partyList[(int)item.Key] = playHeroInfo;
			}
		}

		foreach (var item in Player_Info.instance.ModePartyList)
		{
			// The five-hero cap counts entries as ModePartyList enumerates, so which deck heroes
			// are kept depends on that order, while SortedDictionary then orders the kept ones by
			// key.
			if ((int)item.Key > 2 && sortedDeckHeroList.Count < 5)
			{
				int heroSkill = Player_Info.instance.Buff_InGame_Mgr.GetEventHeroBuffSKill(item.Value.index);
				int StatusBuffSkill = (int)Player_Info.instance.Buff_InGame_Mgr.FindShopBuffInfoValue(BuffInfo.FunctionType.CharacterStatusUp);
				Play_Hero_Info playHeroInfo = Builder_Play_Hero_Info.Build((int)item.Value.index, item.Value.lv, item.Value.enchant_lv, item.Value.transcend_Step, (int)item.Value.exp, item.Value.char_no, item.Value.Runes(),
					new SecureInt(heroSkill), null, Player_Info.instance.UserLvExtensionInfo.CurrentStatus, item.Value.EssenceStempList, new SecureInt(StatusBuffSkill), item.Value.EquipItemInfoList); //장비 추가
				playHeroInfo.recordHeroInfo = item.Value.recordHeroInfo; // 버프 계산에 필요한 영웅 정보 복사
				// Add throws on a duplicate key, so each key above 2 must appear once.
				sortedDeckHeroList.Add((int)item.Key, playHeroInfo);
			}
		}

		// Without deck heroes the empty list is kept, so deckHeroList becomes an empty array
		// rather than null.
		if (0 < sortedDeckHeroList.Count)
			deckHeroList = new List<Play_Hero_Info>(sortedDeckHeroList.Values);

		StartLevel_Info.partyList = partyList;
		StartLevel_Info.deckHeroList = deckHeroList.ToArray();

		// Syncs the siege play coin with the server's remaining coins and elapsed seconds.
		Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.GuildSiegeBattle).SetServerSyncInfo(output.o_remain_p_coin, output.o_passed_sec);

		StartLevel_Info.guildSiegeBattleMode = true;
		StartLevel_Info.getSiegeAutoGameMode = true;
		StartLevel_Info.guildUnderDungeonOpen = false;

		// Set last, so CLAN_SIEGE_START_OK is true only after StartLevel_Info, buffs, heroes and
		// mode flags are all filled.
		m_CLAN_SIEGE_START_OK = true;

		yield break;
	}
}
