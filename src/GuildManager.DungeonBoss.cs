/*
 * Runs the guild dungeon and giant-boss requests against the Clan web service. Each coroutine
 * builds an encrypted request, yields until the reply arrives, and sends any non-zero o_result to
 * RootScript.HandleLogicErrorWebService. On success it copies the reply into Player_Info,
 * StartLevel_Info and this manager's fields. The two start coroutines take a copy of
 * StartLevel_Info.startSkillList, refresh the platform hash, call the server, and then rebuild the
 * party, deck and helper hero arrays the level reads. Callers learn the outcome after yielding by
 * reading flags such as m_CLAN_TOWER_START_OK, serverReadOK, errorCode or clan_boss_end.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using GameKernel;
using System;

public partial class GuildManager
{
    /// <summary>
    /// Sets m_CLAN_TOWER_START_OK to true only when every step succeeds. Callers yield on this
    /// coroutine and then read that flag instead of a return value.
    /// </summary>
    public IEnumerator Coroutine_CLAN_TOWER_START( Stage_Info stageInfo, Record_GuildDungeonReward_Info recordReward )
    {
        // The flag is cleared first, so an early exit leaves it false. Early exits are the busy
        // guard, a server error and the already-started case.
        m_CLAN_TOWER_START_OK = false;
        
        // If a start request is already in flight, a second call exits at once. Its ok flag stays
        // false and no second request is sent.
        if( waiting )
        {
            yield break;
        }
        waiting = true;

        List<int> listStartSkill = new List<int>();
        // The request carries the start skills as they are now. Shop-buff skills are added to
        // StartLevel_Info.startSkillList only after the reply, so they are not in this array. For
        // example, a list [3, 7] is sent as [3, 7].
        foreach( SecureInt index in StartLevel_Info.startSkillList )
        {
            listStartSkill.Add( index );
        }

        int[] buff_listField = listStartSkill.ToArray();

        // This waits for the platform update coroutine to finish, so the hash read below is
        // computed from refreshed state.
        yield return RootScript.StartRootCoroutine(PlatformService.instance.Coroutine_UpdateXignCode());

        WebServiceFacade<Clan> webFacade = new WebServiceFacade<Clan>();
        // The shared crypto header is set on the service before EncryptCallServiceEx uses the
        // facade.
        webFacade.Service.EShdValue = CryptoFacade._header;

        string hash = PlatformService.instance.GetXignCodeHash(CryptoFacade.XcSeed);        

        // EncryptCallServiceEx returns a handle whose coroutine has to be yielded before its Value
        // holds the decoded reply.
        var arEncrypt = CryptoFacade.EncryptCallServiceEx<o_clan_tower_start, i_clan_tower_start, Clan>(webFacade,
                                                            webFacade.Service.P_CLAN_TOWER_START,
                                                            webFacade.Service.BeginSP_CALL_RAW,
                                                            webFacade.Service.EndSP_CALL_RAW,
                                                            new i_clan_tower_start()
                                                            {
                                                                i_user_no = Player_Info.instance.User_no,
                                                                i_mission_index = (int)stageInfo.Index,
                                                                i_used_buff_list = buff_listField,
                                                                i_group_no = 92, //i_group_no, 인게임 서버에서 하고 있으므로, 클란타워에 넣어주기
                                                                i_used_char_list = Player_Info.instance.MakeUsedModeCharInfoList( true ).ToArray(),
                                                                i_user_level = (int)Player_Info.instance.Lv, // 자신의 레벨업 보상때메 날름날름 해서 추가하였음
                                                                i_user_exp = (int)Player_Info.instance.Exp ,
                                                                xhash = hash,
                                                            } );
        yield return arEncrypt.coroutine;

        // Value is read only after the coroutine above has finished, because the reply is not
        // available until then.
        o_clan_tower_start output = arEncrypt.Value;

        // The busy guard is released before the result is checked, so both the error path and the
        // success path allow a later retry.
        waiting = false;

        // Any non-zero result ends the coroutine with m_CLAN_TOWER_START_OK still false.
        if( output.o_result != 0 )
        {
            // This result code skips the generic handler and gets a localized confirm message. The
            // dungeon info panel, if it is open, also refreshes all its floors.
            const int errorCode = 250290004;
            // 이미 시작 중인 게임이 있습니다.
            if ( errorCode == output.o_result )
            {

                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage( LocaleString.Find( "Error.Server.250290004" ), null );
                // 게임을 이미 시작중이므로, 0층부터 재설정해준다.
                if ( PanelRoot.Contains<UIPanel_GuildDungeonInfo>() )
                {
                	PanelRoot.Get<UIPanel_GuildDungeonInfo>().AllRefreshFloor();
                }
            }
            else
            {
                // Every other non-zero result goes to the shared error handler, which is awaited
                // before the coroutine exits.
                yield return RootScript.HandleLogicErrorWebService( output );
            }    
            yield break;
        }
          
        // 차후 동기화를 위해 Player_Info 내부 정보를 업데이트 하자.
        // 돈 업데이트.
        Player_Info.instance.Gold = output.o_cur_money;
        // The server returns the gem count as a signed value, and it is cast to uint here. Gold is
        // assigned as is.
        Player_Info.instance.Gem = (uint)output.o_cur_gemstone;

        // 게임번호 업데이트.
        StartLevel_Info.gameNo = output.o_game_no;
        // StartLevel_Info.gameNo set here is the game number that Coroutine_CLAN_BOSS_END-style
        // end requests send back to the server.
        StartLevel_Info.game_start_time = output.o_game_start_time;

        // 스킬/버프 정보 업데이트
        Player_Info.instance.RefreshInGameBuffInfo( output.o_active_buffs, output.o_active_events ,output.o_clan_buffs );

        //버프상점에서 시작스킬상승 한 정보를 넣어준다.
        foreach ( var item in Player_Info.instance.Buff_InGame_Mgr.BuffShopList )
        {
            // Each shop buff of type CharacterStatusUp appends its buff_value_2 to the start
            // skills after the request has been sent. Repeated starts without clearing the list
            // keep appending.
            if ( item.buff_type == BuffInfo.FunctionType.CharacterStatusUp )
                StartLevel_Info.startSkillList.Add((SecureInt)item.buff_value_2);
        }
        
        // 파티 업데이트
        // Play_Hero_Info instance 방식으로 Slot를 얻어오는 현상 수정.
        // List 로 가니 초기화시에 Quest 방식으로 하다 갈아 엎다 하다가 귀찮아서 둠.
        Play_Hero_Info[] partyList = new Play_Hero_Info[ 4 ];
        List<Play_Hero_Info> deckHeroList = new List<Play_Hero_Info>();
        // Keying deck heroes by slot number makes the resulting list follow slot order, whatever
        // order the party collection is enumerated in. For example, slots 5, 3 and 4 produce a
        // deck ordered 3, 4, 5.
        SortedDictionary<int, Play_Hero_Info> sortedDeckHeroList = new SortedDictionary<int, Play_Hero_Info>();

        // The team deck effect list goes only to party heroes built in the first loop. Deck heroes
        // get null in its place.
        List<SecureInt> teamDeckBuffList = Player_Info.instance.CurrentModeTeamDeckEffectList_SkillIndex;

        //파티 추가
        foreach ( KeyValuePair<Player_Info.ePartySlot, HeroInfo> item in Player_Info.instance.ModePartyList ) 
        {
            // The event hero skill is looked up per hero index. The status buff skill is the same
            // shop value for every hero, yet it is read again on each pass.
            int heroSkill = Player_Info.instance.Buff_InGame_Mgr.GetEventHeroBuffSKill( (int)item.Value.index );
            int StatusBuffSkill = (int)Player_Info.instance.Buff_InGame_Mgr.FindShopBuffInfoValue( BuffInfo.FunctionType.CharacterStatusUp );
            Play_Hero_Info playHeroInfo = Builder_Play_Hero_Info.Build( (int)item.Value.index, item.Value.lv, item.Value.enchant_lv, item.Value.transcend_Step, (int)item.Value.exp, item.Value.char_no, item.Value.Runes(), new SecureInt( heroSkill ),
                                                                        teamDeckBuffList, Player_Info.instance.UserLvExtensionInfo.CurrentStatus, item.Value.EssenceStempList, new SecureInt( StatusBuffSkill ), item.Value.EquipItemInfoList );

            playHeroInfo.recordHeroInfo = item.Value.recordHeroInfo;
            // Only slot keys 0, 1 and 2 land in partyList. Higher slots are built here too but are
            // dropped, and they are rebuilt as deck heroes in the next loop.
            if ( (int)item.Key < 3 )
                partyList[ (int)item.Key ] = playHeroInfo;
        }


        //덱 추가 - 캐릭터 타입(type-hero_type)이 0 이면서, 인덱스가 3~6 사이
        foreach ( KeyValuePair<Player_Info.ePartySlot, HeroInfo> item in Player_Info.instance.ModePartyList )
        {
            // A slot key above 2 is a deck slot, and at most five deck heroes are taken. A sixth
            // deck slot is ignored once the dictionary holds five entries.
            if ( (int)item.Key > 2 && sortedDeckHeroList.Count < 5 )
            {
                int heroSkill = Player_Info.instance.Buff_InGame_Mgr.GetEventHeroBuffSKill( (int)item.Value.index );
                int StatusBuffSkill = (int)Player_Info.instance.Buff_InGame_Mgr.FindShopBuffInfoValue( BuffInfo.FunctionType.CharacterStatusUp );
                Play_Hero_Info playHeroInfo = Builder_Play_Hero_Info.Build( (int)item.Value.index, item.Value.lv, item.Value.enchant_lv, item.Value.transcend_Step, (int)item.Value.exp, item.Value.char_no, item.Value.Runes(), new SecureInt( heroSkill ),
                                                                            (List<SecureInt>)null, Player_Info.instance.UserLvExtensionInfo.CurrentStatus, item.Value.EssenceStempList, new SecureInt( StatusBuffSkill ), item.Value.EquipItemInfoList );
                playHeroInfo.recordHeroInfo = item.Value.recordHeroInfo;
                sortedDeckHeroList.Add( (int)item.Key, playHeroInfo );
            }
        }

        // deckHeroList stays an empty list when no deck slots exist, so deckHeroList.ToArray()
        // below gives an empty array, not null.
        if ( 0 < sortedDeckHeroList.Count )
            deckHeroList = new List<Play_Hero_Info>( sortedDeckHeroList.Values );


        //친구 파티원 추가
        if(null != Player_Info.instance.PartyFriend )
        {
            // The friend hero gets the event skill but null for the team deck list, the player's
            // level-extension status and the shop status buff. Those bonuses apply only to the
            // player's own heroes.
            int heroSkill = Player_Info.instance.Buff_InGame_Mgr.GetEventHeroBuffSKill((int)Player_Info.instance.PartyFriend.index);

            // ConstPrisoner-2389 : 마을에서 찬장 구매한 경우 화면반영이 안되던 문제
            Play_Hero_Info playHeroInfo = Builder_Play_Hero_Info.Build((int)Player_Info.instance.PartyFriend.index, Player_Info.instance.PartyFriend.lv, Player_Info.instance.PartyFriend.enchant_lv, Player_Info.instance.PartyFriend.transcend_Step, (int)Player_Info.instance.PartyFriend.exp, Player_Info.instance.PartyFriend.char_no,	Player_Info.instance.PartyFriend.Runes(), new SecureInt(heroSkill), null, null,
                                                                  Player_Info.instance.PartyFriend.EssenceStempList, null, Player_Info.instance.PartyFriend.EquipItemInfoList);
            playHeroInfo.recordHeroInfo = Player_Info.instance.PartyFriend.recordHeroInfo;
            // When there is no friend, partyList[3] stays null.
            partyList[3] = playHeroInfo;
        }

        // Party and deck are published to StartLevel_Info only after the server accepted the
        // start, so a failed request leaves the previous arrays in place.
        StartLevel_Info.partyList = partyList;
        StartLevel_Info.deckHeroList = deckHeroList.ToArray();
        
        // The guild dungeon play coin is synced from the server's remaining count and elapsed
        // seconds.
        Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.GuildDungeon).SetServerSyncInfo(output.o_remain_play_coin, output.o_passed_sec );

		StartLevel_Info.guildDungeonMode = true;
        // The ok flag is raised last, after guildDungeonMode and all other state have been
        // written.
        m_CLAN_TOWER_START_OK = true;
    }

    /// <summary>
    /// The first record stored for a mission index wins. A later record with the same index is
    /// ignored and does not replace it.
    /// </summary>
    public void InsertGuildDunseonClearinfo(GuildDunseon_Clearinfo i_clearInfo)
    {
        if (!m_guildDunseonClearinfo.ContainsKey(i_clearInfo.mission_index))
        {
            m_guildDunseonClearinfo.Add(i_clearInfo.mission_index, i_clearInfo);
        }
    }

    /// <summary>
    /// Returns null when no clear record exists for the mission index.
    /// </summary>
    public GuildDunseon_Clearinfo FindGuildDunseonClearinfo( int i_mission_index )
    {
        if( m_guildDunseonClearinfo.ContainsKey( i_mission_index ) )
        {
            return m_guildDunseonClearinfo[ i_mission_index ];
        }

        return null;     
    }

    /// <summary>
    /// serverReadOK is false while the request runs. It becomes true only after a successful reply
    /// has rebuilt the clear records, and it stays false on error.
    /// </summary>
    public IEnumerator Coroutine_CLAN_MISSION_CLEAR_INFO_R()
    {
        serverReadOK = false;

        WebServiceFacade<Clan> webFacade = new WebServiceFacade<Clan>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        var arEncrypt = CryptoFacade.EncryptCallServiceEx<o_clan_mission_clear_info_r, i_clan_mission_clear_info_r, Clan>(webFacade,
                                                    webFacade.Service.P_CLAN_MISSION_CLEAR_INFO_R,
                                                    webFacade.Service.BeginSP_CALL_RAW,
                                                    webFacade.Service.EndSP_CALL_RAW,
                                                    new i_clan_mission_clear_info_r()
                                                    {
                                                        i_user_no = Player_Info.instance.User_no,
                                                        i_group_no = 92,
                                                    } );
        
        yield return arEncrypt.coroutine;
        
        o_clan_mission_clear_info_r output = arEncrypt.Value;

        if( output.o_result != 0 )
        {
            yield return RootScript.HandleLogicErrorWebService( output );
    		yield break;
        }

        // Existing records are cleared only after a successful reply, so a failed request keeps
        // the previous clear data.
        m_guildDunseonClearinfo.Clear();

        // A null record list from the server leaves the dictionary empty but still counts as a
        // successful read.
        if( output.clan_mission_clear_infos != null )
        {
            GuildDunseon_Clearinfo clearInfo = null;
            foreach( clan_mission_clear_info searchClearInfo in output.clan_mission_clear_infos )
            {
                clearInfo = new GuildDunseon_Clearinfo();
                clearInfo.mission_index = searchClearInfo.mission_index;
                clearInfo.update_date = searchClearInfo.udt_date;
                clearInfo.play_sec = searchClearInfo.play_sec;
                clearInfo.public_data = searchClearInfo.public_data;

                // Insertion goes through InsertGuildDunseonClearinfo, so if the server repeats a
                // mission index, only its first entry is kept.
                InsertGuildDunseonClearinfo( clearInfo );
            }
        }

        serverReadOK = true;
        yield break;
    }

	/// <summary>
	/// Builds a pipe-separated string with a leading format version. For example, version 1, user
	/// 1001, nickname abc, user level 30, hero 5 and hero level 12 give "1|1001|abc|30|5|12".
	/// ParsePublicData_Conqueror reads the fields back in this order.
	/// </summary>
	public string MakePublicData_Conqueror(long i_user_no, string i_nick_name, int i_user_Lv, int i_hero_Index, int i_hero_Lv)
    {
        const int currentVersion = 1;

        string public_data = string.Format("{0}|{1}|{2}|{3}|{4}|{5}", 
                                            currentVersion, i_user_no, i_nick_name, i_user_Lv, i_hero_Index, i_hero_Lv);
        return public_data;
    }

    /// <summary>
    /// Returns false only for a null or empty string. In that case the outputs keep their defaults:
    /// user 0, empty nickname, user level 1, hero index 0 and hero level 1.
    /// </summary>
    public bool ParsePublicData_Conqueror( string i_publicData, 
                                           out long o_user_no, out string o_nick_name, 
                                           out int o_user_Lv, out int o_hero_Index, out int o_hero_Lv )
    {
        // The out parameters have to be assigned before any return, so defaults are set first.
        o_user_no = 0;
        o_nick_name = string.Empty;
        o_user_Lv = 1;
        o_hero_Index = 0;
        o_hero_Lv = 1;

        if( string.IsNullOrEmpty( i_publicData ) )
        {
            return false;
        }

        // Field positions match MakePublicData_Conqueror: version, user number, nickname, user
        // level, hero index, hero level.
        string[] parsedUserInfo = i_publicData.Split( new char[] { '|' } );

        int formatVersion = int.Parse( parsedUserInfo[0] );

        o_user_no = long.Parse( parsedUserInfo[1] );
        o_nick_name = parsedUserInfo[2];
        o_user_Lv = int.Parse( parsedUserInfo[3] );
        o_hero_Index = int.Parse( parsedUserInfo[4] );
        o_hero_Lv = int.Parse( parsedUserInfo[5] );

        return true;
    }

    public List<help_record> GuildGiantBossHelperRecords { get { return m_GuildGiantBossHelperRecords; } }

    /// <summary>
    /// Refreshes m_GuildGiantBossInfo from the server. On error the stored boss info is left
    /// unchanged.
    /// </summary>
    public IEnumerator Coroutine_CLANNER_BOSS_INFO_R()
    {
        WebServiceFacade<Clan> webFacade = new WebServiceFacade<Clan>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        var arEncrypt = CryptoFacade.EncryptCallServiceEx<o_clanner_boss_info_r, i_clanner_boss_info_r, Clan>(webFacade,
                                                    webFacade.Service.P_CLANNER_BOSS_INFO_R,
                                                    webFacade.Service.BeginSP_CALL_RAW,
                                                    webFacade.Service.EndSP_CALL_RAW,
                                                    new i_clanner_boss_info_r()
                                                    {
                                                        i_user_no = Player_Info.instance.User_no,
                                                    } );
        
        yield return arEncrypt.coroutine;
        
        o_clanner_boss_info_r output = arEncrypt.Value;

        // Every non-zero result, including the one listed case, is passed to the shared error
        // handler before the coroutine ends.
        if (output.o_result != 0)
        {
            switch (output.o_result)
            {
                case 250370002:
                    {
                        yield return RootScript.HandleLogicErrorWebService(output);
                    }
                    break;
                default:
                    {
                        yield return RootScript.HandleLogicErrorWebService(output);
                    }
                    break;
            }
            yield break;
        }

        // Each flag is true only when the server sends exactly 1. Any other value, 0 or otherwise,
        // becomes false.
        m_GuildGiantBossInfo.IsClear		= (int.Equals(output.o_is_clear, 1)) ? true : false;
        m_GuildGiantBossInfo.IsPass			= (int.Equals(output.o_is_skip, 1)) ? true : false;
        m_GuildGiantBossInfo.RegenRemainSec = output.o_regen_remain_sec;
        m_GuildGiantBossInfo.CanReward		= (int.Equals(output.o_can_reward, 1)) ? true : false;

        m_GuildGiantBossInfo.BossDamage = output.o_boss_damage;
        m_GuildGiantBossInfo.BossNo = output.o_boss_no;
        m_GuildGiantBossInfo.MissionIndex = output.o_mission_index;

        m_GuildGiantBossInfo.reward_count = output.o_reward_cnt;
        // The reply carries up to three reward shop entries, copied into fixed slots 0 to 2 of the
        // index and count arrays.
        m_GuildGiantBossInfo.reward_shop_indices[ 0 ] = output.o_reward_shop_index_1;
        m_GuildGiantBossInfo.reward_shop_indices[ 1 ] = output.o_reward_shop_index_2;
        m_GuildGiantBossInfo.reward_shop_indices[ 2 ] = output.o_reward_shop_index_3;

        m_GuildGiantBossInfo.reward_shop_counts[ 0 ] = output.o_reward_shop_cnt_1;
        m_GuildGiantBossInfo.reward_shop_counts[ 1 ] = output.o_reward_shop_cnt_2;
        m_GuildGiantBossInfo.reward_shop_counts[ 2 ] = output.o_reward_shop_cnt_3;

        // The regen guild point cost is stored as ulong.
        m_GuildGiantBossInfo.RegenPrice = (ulong)output.o_boss_regen_guild_point;

        // The boss kill and pass state on GuildActionReceiver is reset after fresh boss info has
        // been stored. Coroutine_CLAN_BOSS_END also reaches this through its refresh call.
        GuildActionReceiver.instance.ResetBossKill();
        GuildActionReceiver.instance.ResetBossPass();

        // 2013.8.29 | 임시 출력
        if (0 >= output.o_mission_index)
        {
            // A mission index of zero or below only logs an error. The values already stored are
            // kept.
            Debug.LogError("GuildGiantBoss Mission Index is " + output.o_mission_index);
        }
    }

    /// <summary>
    /// Starts a giant-boss game with up to two guild helpers. errorCode holds the server result
    /// afterwards, so callers can tell failure apart from success.
    /// </summary>
    public IEnumerator Coroutine_CLAN_BOSS_START(GuildUserinfo[] guildUsers)
    {
        // errorCode is reset so that a stale value from an earlier call cannot be read if this one
        // exits early.
        errorCode = 0;

        List<int> listStartSkill = new List<int>();
        foreach (SecureInt index in StartLevel_Info.startSkillList)
        {
            listStartSkill.Add(index);
        }

        int[] buff_listField = listStartSkill.ToArray();

        // The platform hash is refreshed before it is read, as in the tower start.
        yield return RootScript.StartRootCoroutine(PlatformService.instance.Coroutine_UpdateXignCode());

        WebServiceFacade<Clan> webFacade = new WebServiceFacade<Clan>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        string hash = PlatformService.instance.GetXignCodeHash(CryptoFacade.XcSeed);

        // The request has two helper slots. Unused slots stay 0. For example, one helper gives
        // count 1 and user numbers [its user_no, 0], and no helpers gives count 0 and [0, 0].
        sbyte helperCount = (sbyte)guildUsers.Length;
        long[] helperUserNo = new long[2];
        for (sbyte i = 0; i < helperCount; ++i)
        {
            if (i >= helperCount)
            {
                break;
            }

            helperUserNo[i] = guildUsers[i].user_no;
        }
        
        var arEncrypt = CryptoFacade.EncryptCallServiceEx<o_clan_boss_start, i_clan_boss_start, Clan>(webFacade,
                                                    webFacade.Service.P_CLAN_BOSS_START,
                                                    webFacade.Service.BeginSP_CALL_RAW,
                                                    webFacade.Service.EndSP_CALL_RAW,
                                                    new i_clan_boss_start()
                                                    {
                                                        i_user_no = Player_Info.instance.User_no,
                                                        i_boss_no = m_GuildGiantBossInfo.BossNo,
                                                        i_mission_index = m_GuildGiantBossInfo.MissionIndex,
                                                        i_helper_cnt = helperCount,
                                                        i_helper_user_no_1 = helperUserNo[0],
                                                        i_helper_user_no_2 = helperUserNo[1],
                                                        i_used_buff_list = buff_listField,
                                                        i_group_no = GUILD_GIANTBOSS_GROUP_NO,
                                                        i_used_char_list = Player_Info.instance.MakeUsedModeCharInfoList(true).ToArray(),
                                                        i_user_level = (int)Player_Info.instance.Lv, // 자신의 레벨업 보상때메 날름날름 해서 추가하였음
                                                        i_user_exp = (int)Player_Info.instance.Exp,
                                                        xhash = hash,
                                                    } );
        
        yield return arEncrypt.coroutine;

        o_clan_boss_start output = arEncrypt.Value;

        // The raw result is kept in errorCode before branching, so callers see the exact server
        // code.
        errorCode = output.o_result;

        if (output.o_result != 0)
        {
            switch (output.o_result)
            {
                case 250330002:
                    yield return RootScript.HandleLogicErrorWebService(output);
                    break;
                case 250330003:
                    yield return RootScript.HandleLogicErrorWebService(output);
                    break;
                case 250330004:
                    yield return RootScript.HandleLogicErrorWebService(output);
                    break;
                case 250330005:
                    yield return RootScript.HandleLogicErrorWebService(output);
                    break;
                // For these three codes the buff shop multi-select panel is hidden after the error
                // handler runs. The giant boss panel, if it is found, is refreshed and awaited
                // before exit.
                case 250330006:
                case 250330008:
                case 250330009:
                    //위 에러를 UIPanel_GuildGiantBoss 에서 처리함.
                    yield return RootScript.HandleLogicErrorWebService(output);
                    PanelRoot.Hide<UIPanel_BuffShopNMultiSelect>();

                    UIPanel_GuildGiantBoss bossPanel = PanelRoot.Get<UIPanel_GuildGiantBoss>();
                    if (bossPanel != null)
                    {
                        yield return RootScript.StartRootCoroutine(bossPanel.Coroutine_Refresh());
                    }
                    break;
                default:
                    yield return RootScript.HandleLogicErrorWebService(output);
                    break;
            }
            yield break;
        }

        // Boss damage is updated only on success.
        m_GuildGiantBossInfo.BossDamage = output.o_boss_damage;

        // 2013.8.8 | 아래 허부분 코드 패치함.
        // 추후 동기화를 위해 Player_Info 내부 정보 업데이트
        // 돈 업데이트
        Player_Info.instance.Gold = output.o_cur_money;
        Player_Info.instance.Gem = (uint)output.o_cur_gemstone;

        // 게임번호 업데이트
        StartLevel_Info.gameNo = output.o_game_no;
        StartLevel_Info.game_start_time = output.o_game_start_time;

        // 스킬/버프 정보 업데이트
        Player_Info.instance.RefreshInGameBuffInfo(output.o_active_buffs, output.o_active_events, output.o_clan_buffs);

        //버프상점에서 시작스킬상승 한 정보를 넣어준다.
        foreach (var item in Player_Info.instance.Buff_InGame_Mgr.BuffShopList)
        {
            if (item.buff_type == BuffInfo.FunctionType.CharacterStatusUp)
                StartLevel_Info.startSkillList.Add((SecureInt)item.buff_value_2);
        }

        // 파티 업데이트
        // Play_Hero_Info instance 방식으로 Slot를 얻어오는 현상 수정.
        // List 로 가니 초기화시에 Quest 방식으로 하다 갈아 엎다 하다가 귀찮아서 둠.
        Play_Hero_Info[] partyList = new Play_Hero_Info[4];
        List<Play_Hero_Info> deckHeroList = new List<Play_Hero_Info>();
        // guildHeroList keeps guild helpers separate from the player's party and deck. They are
        // published as StartLevel_Info.guildMemberList.
        List<Play_Hero_Info> guildHeroList = new List<Play_Hero_Info>();
        SortedDictionary<int, Play_Hero_Info> sortedDeckHeroList = new SortedDictionary<int, Play_Hero_Info>();
        List<SecureInt> teamDeckBuffList = Player_Info.instance.CurrentModeTeamDeckEffectList_SkillIndex;

        // 파티 추가
        foreach (KeyValuePair<Player_Info.ePartySlot, HeroInfo> item in Player_Info.instance.ModePartyList)
        {
            int heroSkill = Player_Info.instance.Buff_InGame_Mgr.GetEventHeroBuffSKill((int)item.Value.index);
            int StatusBuffSkill = (int)Player_Info.instance.Buff_InGame_Mgr.FindShopBuffInfoValue(BuffInfo.FunctionType.CharacterStatusUp);
            Play_Hero_Info playHeroInfo = Builder_Play_Hero_Info.Build((int)item.Value.index, item.Value.lv, item.Value.enchant_lv, item.Value.transcend_Step, (int)item.Value.exp, item.Value.char_no, item.Value.Runes(), new SecureInt(heroSkill),
                                                                        teamDeckBuffList, Player_Info.instance.UserLvExtensionInfo.CurrentStatus, item.Value.EssenceStempList, new SecureInt(StatusBuffSkill), item.Value.EquipItemInfoList);
            playHeroInfo.recordHeroInfo = item.Value.recordHeroInfo;
            // Party slots 0 to 2 fill partyList. With no friend hero in this mode, partyList[3]
            // stays null.
            if ((int)item.Key < 3)
                partyList[(int)item.Key] = playHeroInfo;
        }

        // 덱 추가 - 캐릭터 타입(type-hero_type)이 0 이면서, 인덱스가 3~6 사이
        foreach (KeyValuePair<Player_Info.ePartySlot, HeroInfo> item in Player_Info.instance.ModePartyList)
        {
            // Deck selection follows the same rule as the tower start: slot keys above 2, at most
            // five, ordered by slot.
            if ((int)item.Key > 2 && sortedDeckHeroList.Count < 5)
            {
                int heroSkill = Player_Info.instance.Buff_InGame_Mgr.GetEventHeroBuffSKill((int)item.Value.index);
                int StatusBuffSkill = (int)Player_Info.instance.Buff_InGame_Mgr.FindShopBuffInfoValue(BuffInfo.FunctionType.CharacterStatusUp);
                Play_Hero_Info playHeroInfo = Builder_Play_Hero_Info.Build((int)item.Value.index, item.Value.lv, item.Value.enchant_lv, item.Value.transcend_Step, (int)item.Value.exp, item.Value.char_no, item.Value.Runes(), new SecureInt(heroSkill),
                                                                            (List<SecureInt>)null, Player_Info.instance.UserLvExtensionInfo.CurrentStatus, item.Value.EssenceStempList, new SecureInt(StatusBuffSkill), item.Value.EquipItemInfoList);
                playHeroInfo.recordHeroInfo = item.Value.recordHeroInfo;
                sortedDeckHeroList.Add((int)item.Key, playHeroInfo);
            }
        }

        if (0 < sortedDeckHeroList.Count)
            deckHeroList = new List<Play_Hero_Info>(sortedDeckHeroList.Values);

        // Each helper hero is built with the event skill but without team deck effects,
        // level-extension status or shop status buff. Helpers keep the order of the guildUsers
        // array.
        foreach (var item in guildUsers)
        {
            int heroSkill = Player_Info.instance.Buff_InGame_Mgr.GetEventHeroBuffSKill((int)item.Hero.index);

            // ConstPrisoner-2389 : 마을에서 찬장 구매한 경우 화면반영이 안되던 문제
            Play_Hero_Info playHeroInfo = Builder_Play_Hero_Info.Build((int)item.Hero.index, item.Hero.lv, item.Hero.enchant_lv, item.Hero.transcend_Step, (int)item.Hero.exp, item.Hero.char_no,
                                                                        item.Hero.Runes(), new SecureInt(heroSkill), null, null,
                                                                        item.Hero.EssenceStempList, null, item.Hero.EquipItemInfoList);
            playHeroInfo.recordHeroInfo = item.Hero.recordHeroInfo;
            guildHeroList.Add(playHeroInfo);
        }

        StartLevel_Info.partyList = partyList;
        StartLevel_Info.deckHeroList = deckHeroList.ToArray();
        // An empty guildUsers array yields an empty guildMemberList, not null.
        StartLevel_Info.guildMemberList = guildHeroList.ToArray();

        // The giant boss play coin is synced after a successful start.
        Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.GuildGiantBoss).SetServerSyncInfo(output.o_remain_play_coin, output.o_passed_sec);
    }

    // 거인토벌전 종료 이후 버프 상점 오픈 여부 리턴
    public bool IsShowGuildShopOpen
    {
        get
        {
            if (m_ShowGuildShopOpen)
            {
                m_ShowGuildShopOpen = false;
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Reports the end of a giant-boss game. clan_boss_end holds the reply only on success, so a
    /// null value after the coroutine means failure.
    /// </summary>
    public IEnumerator Coroutine_CLAN_BOSS_END(int beforeHP, int currentHP, int playSec)
    {
        // Both result holders are cleared first, so an early error exit cannot leave a previous
        // reply visible.
        clan_boss_end = null;
        errorCode = 0;

        yield return RootScript.StartRootCoroutine(PlatformService.instance.Coroutine_UpdateXignCode());

        WebServiceFacade<Clan> webFacade = new WebServiceFacade<Clan>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        string hash = PlatformService.instance.GetXignCodeHash(CryptoFacade.XcSeed);        

        var arEncrypt = CryptoFacade.EncryptCallServiceEx<o_clan_boss_end, i_clan_boss_end, Clan>(webFacade,
                                                    webFacade.Service.P_CLAN_BOSS_END,
                                                    webFacade.Service.BeginSP_CALL_RAW,
                                                    webFacade.Service.EndSP_CALL_RAW, 
                                                    new i_clan_boss_end() 
                                                    { 
                                                        i_game_no			= StartLevel_Info.gameNo,
                                                        i_add_damage		= Mathf.Max(0, beforeHP - currentHP),
                                                        i_boss_no 			= m_GuildGiantBossInfo.BossNo,
                                                        i_user_no 			= Player_Info.instance.User_no,
                                                        i_auto_battle_cnt	= (GameOption.autoBattle) ? (sbyte)1 : (sbyte)0, 
                                                        i_auto_skill_cnt	= (GameOption.autoSkill) ? (sbyte)1 : (sbyte)0 ,
                                                        i_play_sec			= playSec,
                                                        i_cur_play_coin     = Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.GuildGiantBoss).Current,
                                                        xhash				= hash,
                                                    } );
        
        yield return arEncrypt.coroutine;
        
        o_clan_boss_end output = arEncrypt.Value;

        errorCode = output.o_result;

        // Every non-zero result goes through the shared error handler, and the coroutine ends with
        // clan_boss_end still null.
        if (output.o_result != 0)
        {
            switch (output.o_result)
            {
                case 250340002:
                    yield return RootScript.HandleLogicErrorWebService(output);
                    break;
                case 250340003:
                    yield return RootScript.HandleLogicErrorWebService(output);
                    break;
                default:
                    yield return RootScript.HandleLogicErrorWebService(output);
                    break;
            }
            yield break;
        }

        clan_boss_end = output;

        // If the player is not found in the guild member list, loyalty, score and the last-damage
        // flag are not updated, and the shop-open flag keeps its previous value.
        GuildUserinfo guildMember = FindGuildUser(Player_Info.instance.User_no);
        if (guildMember != null)
        {
            guildMember.loyalty = output.o_cur_loyalty;
            guildMember.score = output.o_cur_score;
            guildMember.guildGiantBossClannerInfo.IsLastDamage = (int.Equals(output.o_is_last_damage, 1)) ? true : false;
            // The shop-open flag follows the last-damage result. It is true only when the server
            // reports o_is_last_damage as 1, and IsShowGuildShopOpen later consumes it once.
            m_ShowGuildShopOpen = guildMember.guildGiantBossClannerInfo.IsLastDamage;
        }

        m_GuildGiantBossInfo.BossDamage = output.o_boss_damage;

        // The guild's point total is replaced with the clan score the server reports after this
        // game.
        MyGuildInfo.guild_Point = output.o_after_clan_score;

        Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.GuildGiantBoss).SetServerSyncInfo(output.o_remain_play_coin, output.o_passed_sec);

        //거인토벌전에 다시 들어 올 때 인터넷이 끼여서 끊겨있는 상태가 되면, 
        //wait 후에 재접속 시에 re_battle 을 호출하게 되는 데, 그때 이미 보드 정보가 없으니, 거인토벌전 메인 페이지로 리턴되며 입장이 안되는 버그가 발생함.
        //이를 수정하기 위해서 clanner_boss_info_r 을 호출하여 최신화 된 board 정보로 갱신시켜줌.
        yield return RootScript.StartRootCoroutine(Coroutine_CLANNER_BOSS_INFO_R());

        // The player list refresh runs only after the boss info refresh has finished, since each
        // is awaited in turn.
        yield return RootScript.StartRootCoroutine(Coroutine_CLANNER_BOSS_PLAYERS_R());
        
    }
}
