/*
 * Coroutines that call encrypted game and clan web services for guild battles and then set up and
 * load a guild battle level. Each service coroutine clears serverReadOK, sends its input through
 * CryptoFacade.EncryptCallServiceEx, waits for the reply, and sets the flag only when o_result is
 * zero; otherwise it passes the output to RootScript's error handler. Coroutine_StartGuildBattle
 * chains the round-start call and the enemy party read, checking serverReadOK after each. It then
 * fills StartLevel_Info with the player's party and an enemy party rebuilt from the stored reply,
 * and loads the "Level" scene. Because every call rewrites serverReadOK, a caller must read the
 * flag as soon as the coroutine it started has finished.
 */
using System.Collections;
using System.Collections.Generic;
using GameKernel;
using LitJson;
using UnityEngine;

public partial class GuildManager
{
    /// <summary>
    /// Holds nineteen public string fields and no logic; the shown methods neither read nor write
    /// it.
    /// </summary>
    public class clanner_pub_data
    {
        public string a;

        public string b;

        public string c;

        public string d;

        public string e;

        public string f;

        public string g;

        public string h;

        public string i;

        public string j;

        public string k;

        public string l;

        public string m;

        public string n;

        public string o;

        public string p;

        public string q;

        public string r;

        public string s;
    }

    /// <summary>
    /// Reads the main party of the user enemy_user_no. On success it stores the reply in
    /// guildBattleInfo.EnemyUserInfo, which Coroutine_StartGuildBattle later turns into enemy
    /// heroes.
    /// </summary>
    public IEnumerator Coroutine_P_MAIN_PARTY_CHAR_INFOS_R(long enemy_user_no)
    {
        // Cleared first so a caller that checks the flag after a failed or error-handled call sees
        // false, not the result of an earlier success.
        serverReadOK = false;
        WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
        // The encryption header is copied onto the service before the call is built, so the
        // request goes out with the current CryptoFacade header.
        webFacade.Service.EShdValue = CryptoFacade._header;
        WebServiceFacade<Game> facade = webFacade;
        CryptoFacade.serviceMethod<o_main_party_char_infos_r, i_main_party_char_infos_r> serviceMethod = webFacade.Service.P_MAIN_PARTY_CHAR_INFOS_R;
        // This request goes through the game service's BeginSP_CALL_RAW_GAME/EndSP_CALL_RAW_GAME
        // pair, while the clan calls below use BeginSP_CALL_RAW/EndSP_CALL_RAW.
        CryptoFacade.encryptServiceMethod beginMethod = webFacade.Service.BeginSP_CALL_RAW_GAME;
        CryptoFacade.encryptServiceMethodEnd endMethod = webFacade.Service.EndSP_CALL_RAW_GAME;
        i_main_party_char_infos_r input = new i_main_party_char_infos_r();
        input.i_user_no = Player_Info.instance.User_no;
        input.i_target_user_no = enemy_user_no;
        CoroutineExention.Coroutine<o_main_party_char_infos_r> call = CryptoFacade.EncryptCallServiceEx(facade, serviceMethod, beginMethod, endMethod, input);
        // call.Value is read only after this yield, once the wrapped request has completed.
        yield return call.coroutine;
        o_main_party_char_infos_r output = call.Value;
        // Any nonzero o_result leaves serverReadOK false and EnemyUserInfo unchanged, so
        // Coroutine_StartGuildBattle stops before building a level.
        if (output.o_result != 0)
        {
            yield return RootScript.HandleLogicErrorWebService(output);
        }
        else
        {
            serverReadOK = true;
            guildBattleInfo.EnemyUserInfo = output;
        }
    }

    /// <summary>
    /// Reads the clan war history for guildBattleInfo.CurSeason and rebuilds GuildBattleHistoryList
    /// from it. Some error codes also close the guild battle UI.
    /// </summary>
    public IEnumerator Coroutine_P_CLAN_WAR_HISTORY_R()
    {
        serverReadOK = false;
        WebServiceFacade<Clan> webFacade = new WebServiceFacade<Clan>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        WebServiceFacade<Clan> facade = webFacade;
        CryptoFacade.serviceMethod<o_clan_war_history_r, i_clan_war_history_r> serviceMethod = webFacade.Service.P_CLAN_WAR_HISTORY_R;
        CryptoFacade.encryptServiceMethod beginMethod = webFacade.Service.BeginSP_CALL_RAW;
        CryptoFacade.encryptServiceMethodEnd endMethod = webFacade.Service.EndSP_CALL_RAW;
        i_clan_war_history_r input = new i_clan_war_history_r();
        input.i_user_no = Player_Info.instance.User_no;
        input.i_cur_season = guildBattleInfo.CurSeason;
        CoroutineExention.Coroutine<o_clan_war_history_r> call = CryptoFacade.EncryptCallServiceEx(facade, serviceMethod, beginMethod, endMethod, input);
        yield return call.coroutine;
        o_clan_war_history_r output = call.Value;
        if (output.o_result != 0)
        {
            int errorCode = output.o_result;
            // Only the error codes named in the cases get special handling; every other nonzero
            // code goes to the generic error handler alone.
            switch (errorCode)
            {
                // For this code the error handler runs to completion first. Only then is the
                // manager reset through instance.Initialize() and the guild battle closed, so the
                // reset happens after the error has been handled.
                case 250680002:
                    yield return RootScript.HandleLogicErrorWebService(output);
                    instance.Initialize();
                    RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseGuildBattle();
                    break;
                case 250680003:
                // These two codes share one path. A confirm message is shown with the localized
                // text, and the close-battle-and-show-guild-info actions run only in the confirm
                // callback.
                case 109320001:
                    // The message coroutine is started but not yielded on, so this method goes on
                    // and sets NeedGuildBattleRead before the user answers.
                    RootScript.StartRootCoroutine(PanelRoot.Show<UIPanel_Message_Confirm>().Coroutine_ShowMessage(LocaleString.Find("Lobby.Guild.Battle.EndBattle"), delegate
                    {
                        RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseGuildBattle();
                        PanelRoot.Show<UIPanel_Guild_Info>();
                    }));
                    NeedGuildBattleRead = true;
                    break;
                default:
                    yield return RootScript.HandleLogicErrorWebService(output);
                    break;
            }
        }
        else
        {
            serverReadOK = true;
            // Cleared before refilling, so repeated reads replace the list instead of appending
            // duplicates.
            guildBattleInfo.GuildBattleHistoryList.Clear();
            // Runs from the last entry to the first, so the list is the reverse of the server's
            // order. For three entries, o_infos[2], o_infos[1], o_infos[0] become items 0, 1, 2.
            // With an empty array the list stays empty.
            for (int i = output.o_infos.Length - 1; i >= 0; i--)
            {
                guildBattleInfo.GuildBattleHistoryList.Add(new GuildBattleHistory
                {
                    days_count = output.o_infos[i].clan_war_day,
                    win_count = output.o_infos[i].win,
                    lose_count = output.o_infos[i].lose,
                    member_count = output.o_infos[i].member_count,
                    enemy_guiild_no = output.o_infos[i].target_clan_no,
                    enemy_guild_name = output.o_infos[i].target_clan_name,
                    enemy_guild_mark = output.o_infos[i].target_mark_icon,
                    enemy_guild_mark_back = output.o_infos[i].target_mark_back,
                    enemy_win_count = output.o_infos[i].target_win,
                    enemy_lose_count = output.o_infos[i].target_lose,
                    enemy_member_count = output.o_infos[i].target_member_count
                });
            }
        }
    }

    /// <summary>
    /// Sends a clan war day reward update for the current user. The only request field is the user
    /// number.
    /// </summary>
    public IEnumerator Coroutine_P_CLAN_WAR_DAY_REWARD_U()
    {
        serverReadOK = false;
        WebServiceFacade<Clan> webFacade = new WebServiceFacade<Clan>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        WebServiceFacade<Clan> facade = webFacade;
        CryptoFacade.serviceMethod<o_clan_war_day_reward_u, i_clan_war_day_reward_u> serviceMethod = webFacade.Service.P_CLAN_WAR_DAY_REWARD_U;
        CryptoFacade.encryptServiceMethod beginMethod = webFacade.Service.BeginSP_CALL_RAW;
        CryptoFacade.encryptServiceMethodEnd endMethod = webFacade.Service.EndSP_CALL_RAW;
        i_clan_war_day_reward_u input = new i_clan_war_day_reward_u();
        input.i_user_no = Player_Info.instance.User_no;
        CoroutineExention.Coroutine<o_clan_war_day_reward_u> call = CryptoFacade.EncryptCallServiceEx(facade, serviceMethod, beginMethod, endMethod, input);
        yield return call.coroutine;
        o_clan_war_day_reward_u output = call.Value;
        if (output.o_result != 0)
        {
            yield return RootScript.HandleLogicErrorWebService(output);
        }
        else
        {
            serverReadOK = true;
            // On success it waits on MailManager's mail check coroutine, so the caller resumes
            // only after that check has finished.
            yield return RootScript.StartRootCoroutine(MailManager.instance.Coroutine_MailCheck(true, false, false));
        }
    }

    /// <summary>
    /// Starts a guild battle against enemy_user_no. rand is forwarded to the round-start call and
    /// kept as randomGuildBattleMode. restart picks a direct fade-and-load instead of the
    /// select-character scene's own fade-out load.
    /// </summary>
    public IEnumerator Coroutine_StartGuildBattle(long enemy_user_no, bool restart = false, bool rand = false)
    {
        // Earlier level data and rewards are cleared before any server call, so even an aborted
        // start leaves them empty.
        StartLevel_Info.Clear();
        EndLevel_Info.Clear();
        Reward_Info.instance.RewardItemList.Clear();
        StartLevel_Info.startSkillList.Clear();
        // The enemy party is read only after the round start succeeds. Each step ends the
        // coroutine quietly when serverReadOK is false.
        yield return RootScript.StartRootCoroutine(instance.Coroutine_P_CLAN_WAR_ROUND_START(enemy_user_no, rand));
        if (!serverReadOK)
        {
            yield break;
        }
        yield return RootScript.StartRootCoroutine(instance.Coroutine_P_MAIN_PARTY_CHAR_INFOS_R(enemy_user_no));
        if (!serverReadOK)
        {
            yield break;
        }
        // Stage record 9200 backs the battle. If it is not found, the method ends without loading
        // a level, and StartLevel_Info stays cleared.
        Stage_Info recordStageInfo = WorldMapManager.instance.FindRecordStageInfo(9200);
        if (recordStageInfo != null)
        {
            StartLevel_Info.guildBattleMode = true;
            StartLevel_Info.randomGuildBattleMode = rand;
            StartLevel_Info.recordStageInfo = recordStageInfo;
            StartLevel_Info.enableAutoSkill = true;
            // A three-entry array indexed by the slot's integer value. Only slots ordered before
            // eSupporters_1 are placed, and any slot without a hero leaves its entry null.
            Play_Hero_Info[] partyList = new Play_Hero_Info[3];
            // This one team-deck skill list is passed to every player hero built below.
            List<SecureInt> teamDeckBuffList = Player_Info.instance.CurrentModeTeamDeckEffectList_SkillIndex;
            foreach (KeyValuePair<Player_Info.ePartySlot, HeroInfo> modeParty in Player_Info.instance.ModePartyList)
            {
                if (modeParty.Key < Player_Info.ePartySlot.eSupporters_1)
                {
                    // Player heroes take their stats from HeroInfo and use the player's
                    // UserLvExtensionInfo status as the extension status.
                    Play_Hero_Info playHeroInfo = Builder_Play_Hero_Info.Build((int)modeParty.Value.index, modeParty.Value.lv, modeParty.Value.enchant_lv, modeParty.Value.transcend_Step, (int)modeParty.Value.exp, modeParty.Value.char_no, modeParty.Value.Runes(), 0, teamDeckBuffList, Player_Info.instance.UserLvExtensionInfo.CurrentStatus, modeParty.Value.EssenceStempList, null, modeParty.Value.EquipItemInfoList);
                    playHeroInfo.recordHeroInfo = modeParty.Value.recordHeroInfo;
                    partyList[(int)modeParty.Key] = playHeroInfo;
                }
            }
            StartLevel_Info.partyList = partyList;
            StartLevel_Info.recordStageInfo = recordStageInfo;
            StartLevel_Info.playerNickName = Player_Info.instance.NicName;
            // With no stored enemy reply, the enemy setup and the level load are both skipped.
            if (guildBattleInfo.EnemyUserInfo != null)
            {
                List<SecureInt> enemyTeamDeckBuffList = new List<SecureInt>();
                // A team-deck bonus is looked up only when there are at least three enemy
                // characters, using the first three in array order. The hero-deck lookup runs
                // first and the type-deck lookup only if it returns 0. A result of 0 adds nothing,
                // so the enemy buff list stays empty.
                if (3 <= guildBattleInfo.EnemyUserInfo.char_infos.Length)
                {
                    int enemyTeamDeckIndex = Player_Info.instance.FindTeamDeckEffect_SkillIndex(Record_TeamDeckEffect_Info.eDeckType.hero, guildBattleInfo.EnemyUserInfo.char_infos[0].char_index, guildBattleInfo.EnemyUserInfo.char_infos[1].char_index, guildBattleInfo.EnemyUserInfo.char_infos[2].char_index);
                    if (enemyTeamDeckIndex == 0)
                    {
                        enemyTeamDeckIndex = Player_Info.instance.FindTeamDeckEffect_SkillIndex(Record_TeamDeckEffect_Info.eDeckType.type, guildBattleInfo.EnemyUserInfo.char_infos[0].char_index, guildBattleInfo.EnemyUserInfo.char_infos[1].char_index, guildBattleInfo.EnemyUserInfo.char_infos[2].char_index);
                    }
                    if (enemyTeamDeckIndex != 0)
                    {
                        enemyTeamDeckBuffList.Add(enemyTeamDeckIndex);
                    }
                }
                // Keyed by slot_no, so the enemy array comes out in ascending slot order whatever
                // order the server used. SortedList.Add throws if two characters share a slot_no.
                SortedList<int, Play_Hero_Info> enemyPartyList = new SortedList<int, Play_Hero_Info>();
                arena_character_info[] enemyCharInfos = guildBattleInfo.EnemyUserInfo.char_infos;
                foreach (arena_character_info enemyChar in enemyCharInfos)
                {
                    // Only nonzero rune fields are added, keyed by rune position 0 to 11. For
                    // example, rune_0 = 0 and rune_3 = 512 give a map of {3: 512}.
                    Dictionary<int, SecureInt> runeList = new Dictionary<int, SecureInt>();
                    if (enemyChar.rune_0 != 0)
                    {
                        runeList.Add(0, (int)enemyChar.rune_0);
                    }
                    if (enemyChar.rune_1 != 0)
                    {
                        runeList.Add(1, (int)enemyChar.rune_1);
                    }
                    if (enemyChar.rune_2 != 0)
                    {
                        runeList.Add(2, (int)enemyChar.rune_2);
                    }
                    if (enemyChar.rune_3 != 0)
                    {
                        runeList.Add(3, (int)enemyChar.rune_3);
                    }
                    if (enemyChar.rune_4 != 0)
                    {
                        runeList.Add(4, (int)enemyChar.rune_4);
                    }
                    if (enemyChar.rune_5 != 0)
                    {
                        runeList.Add(5, (int)enemyChar.rune_5);
                    }
                    if (enemyChar.rune_6 != 0)
                    {
                        runeList.Add(6, (int)enemyChar.rune_6);
                    }
                    if (enemyChar.rune_7 != 0)
                    {
                        runeList.Add(7, (int)enemyChar.rune_7);
                    }
                    if (enemyChar.rune_8 != 0)
                    {
                        runeList.Add(8, (int)enemyChar.rune_8);
                    }
                    if (enemyChar.rune_9 != 0)
                    {
                        runeList.Add(9, (int)enemyChar.rune_9);
                    }
                    if (enemyChar.rune_10 != 0)
                    {
                        runeList.Add(10, (int)enemyChar.rune_10);
                    }
                    if (enemyChar.rune_11 != 0)
                    {
                        runeList.Add(11, (int)enemyChar.rune_11);
                    }
                    // Built from fields on EnemyUserInfo rather than on enemyChar, so every enemy
                    // hero gets the same map. Zero values are left out, leaving at most twelve
                    // keys, R1 to G4.
                    Dictionary<string, SecureInt> enemyExtensionStatus = new Dictionary<string, SecureInt>();
                    if (guildBattleInfo.EnemyUserInfo.o_R1 != 0)
                    {
                        enemyExtensionStatus.Add("R1", guildBattleInfo.EnemyUserInfo.o_R1);
                    }
                    if (guildBattleInfo.EnemyUserInfo.o_R2 != 0)
                    {
                        enemyExtensionStatus.Add("R2", guildBattleInfo.EnemyUserInfo.o_R2);
                    }
                    if (guildBattleInfo.EnemyUserInfo.o_R3 != 0)
                    {
                        enemyExtensionStatus.Add("R3", guildBattleInfo.EnemyUserInfo.o_R3);
                    }
                    if (guildBattleInfo.EnemyUserInfo.o_R4 != 0)
                    {
                        enemyExtensionStatus.Add("R4", guildBattleInfo.EnemyUserInfo.o_R4);
                    }
                    if (guildBattleInfo.EnemyUserInfo.o_B1 != 0)
                    {
                        enemyExtensionStatus.Add("B1", guildBattleInfo.EnemyUserInfo.o_B1);
                    }
                    if (guildBattleInfo.EnemyUserInfo.o_B2 != 0)
                    {
                        enemyExtensionStatus.Add("B2", guildBattleInfo.EnemyUserInfo.o_B2);
                    }
                    if (guildBattleInfo.EnemyUserInfo.o_B3 != 0)
                    {
                        enemyExtensionStatus.Add("B3", guildBattleInfo.EnemyUserInfo.o_B3);
                    }
                    if (guildBattleInfo.EnemyUserInfo.o_B4 != 0)
                    {
                        enemyExtensionStatus.Add("B4", guildBattleInfo.EnemyUserInfo.o_B4);
                    }
                    if (guildBattleInfo.EnemyUserInfo.o_G1 != 0)
                    {
                        enemyExtensionStatus.Add("G1", guildBattleInfo.EnemyUserInfo.o_G1);
                    }
                    if (guildBattleInfo.EnemyUserInfo.o_G2 != 0)
                    {
                        enemyExtensionStatus.Add("G2", guildBattleInfo.EnemyUserInfo.o_G2);
                    }
                    if (guildBattleInfo.EnemyUserInfo.o_G3 != 0)
                    {
                        enemyExtensionStatus.Add("G3", guildBattleInfo.EnemyUserInfo.o_G3);
                    }
                    if (guildBattleInfo.EnemyUserInfo.o_G4 != 0)
                    {
                        enemyExtensionStatus.Add("G4", guildBattleInfo.EnemyUserInfo.o_G4);
                    }
                    // Essence stamp data is rebuilt per character from its ultimate_data through
                    // Player_Info.
                    Dictionary<int, HeroEssenceStempInfoDesc> essenceStampList = Player_Info.instance.GetUltimateDataInfo(enemyChar.ultimate_data);
                    Dictionary<sbyte, EquipItemInfo> equipItemInfoList = new Dictionary<sbyte, EquipItemInfo>();
                    CreateEquipItemDesc equipItemDesc = new CreateEquipItemDesc();
                    // Scans the whole equipment list and keeps only items whose char_no matches
                    // this character. The single equipItemDesc is cleared and reused for each
                    // item.
                    foreach (battle_item_info equip_item_info in guildBattleInfo.EnemyUserInfo.equipItem_info_list)
                    {
                        if (enemyChar.char_no != equip_item_info.char_no)
                        {
                            continue;
                        }
                        equipItemDesc.Clear();
                        equipItemDesc.item_index = equip_item_info.item_index;
                        equipItemDesc.item_enchant_lv = equip_item_info.enchant_level;
                        EquipItemEffectInfo equipItemEffectInfo = null;
                        foreach (ability_info ability in equip_item_info.ability_list)
                        {
                            // Each ability becomes one effect, with its t cast to Formula.eValue
                            // and its v cast to float.
                            equipItemEffectInfo = new EquipItemEffectInfo();
                            equipItemEffectInfo.ValueName = (Formula.eValue)ability.t;
                            equipItemEffectInfo.value = (float)ability.v;
                            equipItemDesc.itemEffectValues.Add(equipItemEffectInfo);
                        }
                        EquipItemInfo equipItemInfo = Player_Info.instance.CreateEquipItem(equipItemDesc);
                        // An item is skipped if creation returned null. Only the first item found
                        // for each slot is kept.
                        if (equipItemInfo != null && !equipItemInfoList.ContainsKey(equip_item_info.slot))
                        {
                            equipItemInfoList.Add(equip_item_info.slot, equipItemInfo);
                        }
                    }
                    // Unlike the player build, enchant_level2 is passed in the transcend-step
                    // position, and exp and char_no are passed as 0.
                    Play_Hero_Info enemyHeroInfo = Builder_Play_Hero_Info.Build(enemyChar.char_index, enemyChar.char_level, enemyChar.enchant_level, (int)enemyChar.enchant_level2, 0, 0L, runeList, 0, enemyTeamDeckBuffList, enemyExtensionStatus, essenceStampList, null, equipItemInfoList);
                    // The record comes from Table_Hero_Info by char_index. The `as` cast gives
                    // null if the record is missing or of another type.
                    enemyHeroInfo.recordHeroInfo = GameDatabase.FindRecord("Table_Hero_Info", enemyChar.char_index) as Record_Hero_Info;
                    enemyPartyList.Add(enemyChar.slot_no, enemyHeroInfo);
                }
                // SortedList.Values are in ascending key order, so enemyList follows slot_no
                // order.
                List<Play_Hero_Info> enemyList = new List<Play_Hero_Info>(enemyPartyList.Values);
                StartLevel_Info.enemyList = enemyList.ToArray();
                StartLevel_Info.enemyNickName = guildBattleInfo.EnemyUserInfo.o_nick_name;
                // A restart fades out over 0.2 seconds and loads directly. Otherwise
                // SceneState_SelectChar does the fade-out and load.
                if (restart)
                {
                    yield return RootScript.StartRootCoroutine(PanelRoot.Show<UIPanel_Fade>().Coroutine_FadeOut(0.2f));
                    LevelFacade.LoadLevel("Level");
                }
                else
                {
                    SceneState_SelectChar.instance.FadeOutLoadLevel("Level");
                }
            }
        }
    }
}
