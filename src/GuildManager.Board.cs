/*
 * Starts a guild castle-dungeon run, loads the guild action log, turns that log into localized
 * board text, and grants or removes a guild sub-master role. The two server-call coroutines follow
 * the same pattern: build an input object, send it through CryptoFacade.EncryptCallServiceEx, wait
 * on its coroutine, then branch on o_result, where 0 means success and anything else goes to error
 * handling. Coroutine_ReadGuildBoard fills m_GuildBoardItem, and the Parse_GuildBoardItem methods
 * read that list later, so the read must finish before parsing gives current text. Each parse
 * method resets IsAddGuildBoardItem after building its string.
 */
using GameKernel;
using LitJson;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public partial class GuildManager
{
    /// <summary>
    /// Coroutine that asks the server to start a castle dungeon. It sets m_CLAN_SIEGE_START_OK to
    /// true only on full success, so a caller can check the flag after the coroutine finishes. On
    /// success it copies the returned currency, buffs, timers and party data into Player_Info and
    /// StartLevel_Info. The shared waiting flag stops a second start from overlapping one that is
    /// still in progress.
    /// </summary>
    public IEnumerator Coroutine_P_CASTLE_DUNGEON_START(int i_iMissionIndex, int i_iCastleNo, bool i_bUseGem)
    {
        // The flag is cleared before the waiting check, so a call that is rejected because one is
        // already running still reports false.
        this.m_CLAN_SIEGE_START_OK = false;
        if (this.waiting)
            yield break;
        this.waiting = true;
        // Snapshot of the current start skills as plain ints for the request; entries added to
        // startSkillList later in this method are not in the sent list.
        List<int> intList = new List<int>();
        using (List<GameKernel.SecureInt>.Enumerator enumerator = StartLevel_Info.startSkillList.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                int current = (int) enumerator.Current;
                intList.Add(current);
            }
        }
        int[] buff_listField = intList.ToArray();
        // The server takes the gem choice as a byte: 1 when gems are used, 0 otherwise.
        byte num = !i_bUseGem ? (byte) 0 : (byte) 1;
        // The platform service update is awaited before the request is built or sent.
        yield return RootScript.StartRootCoroutine(PlatformService.instance.Coroutine_UpdateXignCode());
        WebServiceFacade<Game> facade = new WebServiceFacade<Game>();
        // The crypto header has to be on the service before EncryptCallServiceEx uses it, so it is
        // set right after the facade is created.
        facade.Service.EShdValue = CryptoFacade._header;
        WebServiceFacade<Game> webFacade = facade;
        i_castle_dungeon_start input = new i_castle_dungeon_start();
        input.i_clan_no = this.MyGuildInfo.guild_no;
        input.i_user_no = Player_Info.instance.User_no;
        input.i_castle_no = i_iCastleNo;
        input.i_mission_index = i_iMissionIndex;
        // The stage group index comes from the world map for this mission and is cut down to a
        // byte for the request.
        input.i_group_no = (byte) WorldMapManager.instance.FindStageGroupIndex(i_iMissionIndex);
        input.i_use_gemstone = num;
        input.i_used_buff_list = buff_listField;
        // MakeUsedModeCharInfoList(true) supplies the characters used in this mode; the request
        // carries it as an array.
        input.i_used_char_list = Player_Info.instance.MakeUsedModeCharInfoList(true).ToArray();
        // Continuation mode mirrors the auto-game option: 1 when auto play is on, 0 when it is
        // off.
        input.i_continuation_mode = !GameOption.enableAutoGame ? (byte) 0 : (byte) 1;
        // The Game service sends this call through the BeginSP_CALL_RAW_GAME/EndSP_CALL_RAW_GAME
        // pair; the Clan calls in this class use BeginSP_CALL_RAW/EndSP_CALL_RAW.
        CoroutineExention.Coroutine<o_castle_dungeon_start> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_castle_dungeon_start, i_castle_dungeon_start, Game>(facade, new CryptoFacade.serviceMethod<o_castle_dungeon_start, i_castle_dungeon_start>(webFacade.Service.P_CASTLE_DUNGEON_START), new CryptoFacade.encryptServiceMethod(webFacade.Service.BeginSP_CALL_RAW_GAME), new CryptoFacade.encryptServiceMethodEnd(webFacade.Service.EndSP_CALL_RAW_GAME), input);
        yield return arEncrypt.coroutine;
        o_castle_dungeon_start output = arEncrypt.Value;
        // errorCode keeps the raw result for callers, and waiting is released before any error UI,
        // so a new start can be tried while a message is showing.
        this.errorCode = output.o_result;
        this.waiting = false;
        if (output.o_result != 0)
        {
            // On any failure during auto play, auto play is switched off, the stage move index is
            // reset to 0, the auto-battle panel is hidden if it is open, and a top notice is
            // shown. This runs before the code-specific handling below.
            if (GameOption.enableAutoGame)
            {
                GameOption.enableAutoGame = false;
                StartLevel_Info.moveStageIndex = 0;
                if (PanelRoot.Contains<UIPanel_Message_AutoBattle>())
                    PanelRoot.Hide<UIPanel_Message_AutoBattle>();
                PanelRoot.Show<UIPanel_Message_Notice_Top>().ShowLocaleString("Common.AutoBattleEnd.Msg");
            }
            // One result code gets its own handling and every other non-zero code goes to the
            // shared web-service error handler.
            if (output.o_result != 109250005)
            {
                yield return RootScript.HandleLogicErrorWebService<o_castle_dungeon_start>(output);
            }
            else
            {
                // For that code the server still sends the siege state and its remaining seconds.
                // They are stored so the timer display stays in step, and then a confirm message
                // is shown whose callback is CloseSiegeBattleInfo.
                this.GuildSiegeBattleInfo.stRemainTimeInfo.eTimeType = (RemainTimeInfo.eType) output.o_state;
                this.GuildSiegeBattleInfo.stRemainTimeInfo.RemainTime_Sec = output.o_state_remain_sec;
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("siege.SiegeBattleStart.Error.109250005"), new UIPanel_Message_Confirm.on_Callback(this.CloseSiegeBattleInfo));
            }
        }
        else
        {
            // Success path. Balances are overwritten with the server's current values instead of
            // being adjusted locally; the gemstone count is cast to uint to fit Player_Info.Gem.
            Player_Info.instance.Gold = output.o_cur_money;
            Player_Info.instance.Gem = (uint) output.o_cur_gemstone;
            Player_Info.instance.Honor_point = output.o_cur_honor_point;
            StartLevel_Info.gameNo = output.o_game_no;
            StartLevel_Info.game_start_time = output.o_game_start_time;
            // Buff data is refreshed before the loop below, because that loop reads BuffShopList,
            // which this refresh fills.
            Player_Info.instance.RefreshInGameBuffInfo(output.o_active_buffs, output.o_active_events, output.o_clan_buffs);
            using (List<BuffInfo>.Enumerator enumerator = Player_Info.instance.Buff_InGame_Mgr.BuffShopList.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    BuffInfo current = enumerator.Current;
                    // For each shop buff of type CharacterStatusUp, its buff_value_2 is appended
                    // to startSkillList.
                    if (current.buff_type == BuffInfo.FunctionType.CharacterStatusUp)
                        StartLevel_Info.startSkillList.Add((GameKernel.SecureInt) current.buff_value_2);
                }
            }
            this.GuildSiegeBattleInfo.stRemainTimeInfo.eTimeType = (RemainTimeInfo.eType) output.o_state;
            this.GuildSiegeBattleInfo.stRemainTimeInfo.RemainTime_Sec = output.o_state_remain_sec;
            // partyList has three slots, indexed directly by party slots 0 to 2. A slot with no
            // hero stays null: with slots 0, 2, 3 and 5 present, partyList is [hero0, null,
            // hero2].
            Play_Hero_Info[] partyList = new Play_Hero_Info[3];
            List<Play_Hero_Info> playHeroInfoList = new List<Play_Hero_Info>();
            // Holds heroes from slots above 2, keyed by slot number, so deckHeroList comes out in
            // slot order whatever order the dictionary enumerates in.
            SortedDictionary<int, Play_Hero_Info> sortedDictionary = new SortedDictionary<int, Play_Hero_Info>();
            List<GameKernel.SecureInt> teamDeckBuffList = Player_Info.instance.CurrentModeTeamDeckEffectList_SkillIndex;
            using (Dictionary<Player_Info.ePartySlot, HeroInfo>.Enumerator enumerator = Player_Info.instance.ModePartyList.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    KeyValuePair<Player_Info.ePartySlot, HeroInfo> current = enumerator.Current;
                    int eventHeroBuffSkill = Player_Info.instance.Buff_InGame_Mgr.GetEventHeroBuffSKill((int) current.Value.index);
                    int statusBuffSkill = (int) Player_Info.instance.Buff_InGame_Mgr.FindShopBuffInfoValue(BuffInfo.FunctionType.CharacterStatusUp);
                    // First pass: only slots 0, 1 and 2 are built here. Higher slots are handled
                    // in the second pass.
                    if ((int) current.Key < 3)
                    {
                        KeyValuePair<Player_Info.ePartySlot, HeroInfo> keyValuePair = current;
                        // Each hero is built from its stats, runes, essence stamps and equipment,
                        // plus the event hero buff for its index and the shop CharacterStatusUp
                        // value.
                        Play_Hero_Info playHeroInfo = Builder_Play_Hero_Info.Build((int) current.Value.index, current.Value.lv, current.Value.enchant_lv, current.Value.transcend_Step, (int) current.Value.exp, current.Value.char_no, current.Value.Runes(), new GameKernel.SecureInt(eventHeroBuffSkill), teamDeckBuffList, Player_Info.instance.UserLvExtensionInfo.CurrentStatus, current.Value.EssenceStempList, new GameKernel.SecureInt(statusBuffSkill), current.Value.EquipItemInfoList);
                        playHeroInfo.recordHeroInfo = current.Value.recordHeroInfo;
                        partyList[(int) keyValuePair.Key] = playHeroInfo;
                    }
                }
            }
            using (Dictionary<Player_Info.ePartySlot, HeroInfo>.Enumerator enumerator = Player_Info.instance.ModePartyList.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    KeyValuePair<Player_Info.ePartySlot, HeroInfo> current = enumerator.Current;
                    // Second pass: slots above 2, stopping once five are stored. The five are the
                    // first five met in enumeration order and are only then sorted by slot. With
                    // slots 3 to 9 present, only five of them get in.
                    if ((int) current.Key > 2 && sortedDictionary.Count < 5)
                    {
                        int eventHeroBuffSkill = Player_Info.instance.Buff_InGame_Mgr.GetEventHeroBuffSKill((int) current.Value.index);
                        int statusBuffSkill = (int) Player_Info.instance.Buff_InGame_Mgr.FindShopBuffInfoValue(BuffInfo.FunctionType.CharacterStatusUp);
                        KeyValuePair<Player_Info.ePartySlot, HeroInfo> keyValuePair = current;
                        Play_Hero_Info playHeroInfo = Builder_Play_Hero_Info.Build((int) current.Value.index, current.Value.lv, current.Value.enchant_lv, current.Value.transcend_Step, (int) current.Value.exp, current.Value.char_no, current.Value.Runes(), new GameKernel.SecureInt(eventHeroBuffSkill), (List<GameKernel.SecureInt>) null, Player_Info.instance.UserLvExtensionInfo.CurrentStatus, current.Value.EssenceStempList, new GameKernel.SecureInt(statusBuffSkill), current.Value.EquipItemInfoList);
                        playHeroInfo.recordHeroInfo = current.Value.recordHeroInfo;
                        sortedDictionary.Add((int) keyValuePair.Key, playHeroInfo);
                    }
                }
            }
            // With no deck heroes the list stays empty, and deckHeroList becomes an empty array,
            // not null.
            if (0 < sortedDictionary.Count)
                playHeroInfoList = new List<Play_Hero_Info>((IEnumerable<Play_Hero_Info>) sortedDictionary.Values);
            StartLevel_Info.partyList = partyList;
            StartLevel_Info.deckHeroList = playHeroInfoList.ToArray();
            // The mission coin is synced with the server's remaining count and elapsed seconds;
            // the dungeon coin is synced with 0 elapsed seconds.
            Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission).SetServerSyncInfo(output.o_remain_play_coin, output.o_passed_sec);
            Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.GuildSiegeDungeon).SetServerSyncInfo(output.o_reamin_dungeon_coin, 0L);
            // Mode flags for the coming stage: siege battle and underground dungeon are on and
            // siege auto-game is off. The success flag is set last, after all state is written.
            StartLevel_Info.guildSiegeBattleMode = true;
            StartLevel_Info.guildUnderDungeonOpen = true;
            StartLevel_Info.getSiegeAutoGameMode = false;
            this.m_CLAN_SIEGE_START_OK = true;
        }
    }

    /// <summary>
    /// Coroutine that reads the guild action log and fills m_GuildBoardItem with one parsed action
    /// body per log entry.
    /// </summary>
    public IEnumerator Coroutine_ReadGuildBoard()
    {
      WebServiceFacade<Clan> webFacade = new WebServiceFacade<Clan>();
      webFacade.Service.EShdValue = CryptoFacade._header;
      // The request carries the guild number and a fixed 0.0 second argument, with no callback or
      // state; completion is awaited through RootScript.WaitWebService.
      IAsyncResult ar = webFacade.Service.BeginREAD_CLAN_ACTION_LOG(instance.MyGuildInfo.guild_no, 0.0, (AsyncCallback) null, (object) null);
      yield return RootScript.WaitWebService(ar);
      string[] result = webFacade.Service.EndREAD_CLAN_ACTION_LOG(ar);
      // The list is cleared only when the result is non-null, so a null reply leaves the board
      // contents from the last read.
      if (result != null)
      {
        this.m_GuildBoardItem.Clear();
        foreach (string s in result)
        {
          // Each entry is parsed twice: first as a chat message, then its body string as a clan
          // action body, so the body field holds JSON text itself.
          ChattingManager.chat_msg chatMsg = JsonMapper.ToObject<ChattingManager.chat_msg>(s);
          ChattingManager.chat_msg.clan_action_body clanActionBody = JsonMapper.ToObject<ChattingManager.chat_msg.clan_action_body>(chatMsg.body);
          this.m_GuildBoardItem.Add(clanActionBody);
        }
      }
    }

    /// <summary>
    /// Builds the siege notices from the stored log. Only the five siege action types add text and
    /// every other type is skipped. The list is walked from the last stored entry to the first, so
    /// the last entry received comes first in the output.
    /// </summary>
    public string Parse_GuildBoardItem_Siege()
    {
      StringBuilder stringBuilder = new StringBuilder();
      for (int index = this.m_GuildBoardItem.Count - 1; index >= 0; --index)
      {
        ChattingManager.chat_msg.clan_action_body clanActionBody = this.m_GuildBoardItem[index];
        switch ((ChattingManager.chat_msg.clan_action_body.E_Type) clanActionBody.a)
        {
          case ChattingManager.chat_msg.clan_action_body.E_Type.SiegeDecl:
            // Siege declaration: fields b and c go into the notice format in that order.
            stringBuilder.Append(string.Format(LocaleString.Find("siege.Notice.SiegeDecl"), clanActionBody.b, clanActionBody.c));
            break;
          case ChattingManager.chat_msg.clan_action_body.E_Type.SiegeSU:
            // The castle-level label key is built from field c: c = "3" gives the key
            // "siege.CastleLevel.3". Field d is the third format argument.
            stringBuilder.Append(string.Format(LocaleString.Find("siege.Notice.SiegeSU"), clanActionBody.b, LocaleString.Find("siege.CastleLevel." + clanActionBody.c), clanActionBody.d));
            break;
          case ChattingManager.chat_msg.clan_action_body.E_Type.SiegeS:
            stringBuilder.Append(string.Format(LocaleString.Find("siege.Notice.SiegeS"), clanActionBody.b));
            break;
          case ChattingManager.chat_msg.clan_action_body.E_Type.SiegeF:
            stringBuilder.Append(string.Format(LocaleString.Find("siege.Notice.SiegeF"), clanActionBody.b));
            break;
          case ChattingManager.chat_msg.clan_action_body.E_Type.SiegeFS:
            stringBuilder.Append(string.Format(LocaleString.Find("siege.Notice.SiegeFS"), clanActionBody.b));
            break;
        }
      }
      // IsAddGuildBoardItem is cleared every time this method runs, even when no text was added.
      this.IsAddGuildBoardItem = false;
      return stringBuilder.ToString();
    }

        /// <summary>
        /// Builds the text for one guild board tab from the stored log, walking from the last
        /// stored entry to the first. The UserBoard tab shows talk entries plus the three
        /// unfiltered boss and shop types (BossSkip, ShopPester, BossRespawn). GuildActivity shows
        /// every type except talk. Any other board index shows both. Entries whose lookups or
        /// parses fail add nothing.
        /// </summary>
        public string Parse_GuildBoardItem(UIGuild_MyGuild_Renewal.eBOARD_INDEX boardIndex)
        {
            StringBuilder stringBuilder = new StringBuilder();
            for (int index = this.m_GuildBoardItem.Count - 1; index >= 0; --index)
            {
                ChattingManager.chat_msg.clan_action_body clanActionBody = this.m_GuildBoardItem[index];
                // Field a holds the action type. The switch is the last statement in the loop
                // body, so break and continue both move on to the next entry.
                switch ((ChattingManager.chat_msg.clan_action_body.E_Type)clanActionBody.a)
                {
                    case ChattingManager.chat_msg.clan_action_body.E_Type.CharBuy:
                        if (boardIndex != UIGuild_MyGuild_Renewal.eBOARD_INDEX.UserBoard)
                        {
                            // Field c is used as the hero table key. An entry whose hero record is
                            // missing is skipped, not shown without a name.
                            Record_Hero_Info record = GameKernel.GameDatabase.FindRecord("Table_Hero_Info", (object)clanActionBody.c) as Record_Hero_Info;
                            if (record == null)
                                continue;
                            stringBuilder.Append(string.Format(LocaleString.Find("Lobby.Guild.Comment.CharBuy"), clanActionBody.b, record.Name));
                        }

                        continue;
                    case ChattingManager.chat_msg.clan_action_body.E_Type.CharRnd:
                        if (boardIndex != UIGuild_MyGuild_Renewal.eBOARD_INDEX.UserBoard)
                        {
                            Record_Hero_Info record = GameKernel.GameDatabase.FindRecord("Table_Hero_Info", (object)clanActionBody.c) as Record_Hero_Info;
                            if (record == null)
                                continue;
                            stringBuilder.Append(string.Format(LocaleString.Find("Lobby.Guild.Comment.CharRnd"), clanActionBody.b, record.Name));
                        }
                        continue;
                    // Guild shop purchase: field c is the shop category and field d the item
                    // index. Nothing is added when d is not an integer or the category is not one
                    // of the three handled below.
                    case ChattingManager.chat_msg.clan_action_body.E_Type.GdShop:
                        if (boardIndex != UIGuild_MyGuild_Renewal.eBOARD_INDEX.UserBoard)
                        {
                            string clanActionBodyC = clanActionBody.c;
                            int result1 = 0;
                            int mailItemIndex = 0;
                            GuildShopItem guildShopItem = (GuildShopItem)null;
                            if (int.TryParse(clanActionBody.d, out result1))
                            {
                                switch (clanActionBodyC)
                                {
                                    // ExpireTime and Special items produce the same message: field
                                    // b plus the localized item title.
                                    case "ExpireTime":
                                        guildShopItem = instance.FindGuildShopItem(clanActionBodyC, result1);
                                        if (guildShopItem != null)
                                        {
                                            string str = string.Format(LocaleString.Find("Lobby.Guild.Comment.GdShop"), clanActionBody.b, LocaleString.Find(guildShopItem.TitleKey));
                                            stringBuilder.Append(str);
                                            break;
                                        }
                                        break;
                                    // ExpireCount items also need field e as a mail-item index.
                                    // The first MailItem whose Index matches is described and the
                                    // search stops there.
                                    case "ExpireCount":
                                        if (int.TryParse(clanActionBody.e, out mailItemIndex))
                                        {
                                            guildShopItem = instance.FindGuildShopItem(clanActionBodyC, result1);
                                            if (guildShopItem != null && guildShopItem.MailItem != null)
                                            {
                                                for (int index1 = 0; index1 < guildShopItem.MailItem.Length; ++index1)
                                                {
                                                    GuildShopMailBoxItem guildShopMailBoxItem = guildShopItem.MailItem[index1];
                                                    if ((int)guildShopMailBoxItem.Index == mailItemIndex)
                                                    {
                                                        AttachedItemJson.E_Type enumState = (AttachedItemJson.E_Type)guildShopMailBoxItem.Type.Value;
                                                        string pLabelTitle = LocaleString.Find(guildShopItem.TitleKey);
                                                        string str1 = string.Empty;
                                                        // The item label depends on the mail item type.
                                                        // Gacha and package types build a key from
                                                        // ItemIndex: a rune gacha with ItemIndex 4 uses
                                                        // "Mail.Gacha.Rune.4". Lucky boxes map their
                                                        // ItemIndex to a fixed currency or essence key.
                                                        // Other types, and lucky-box values not listed,
                                                        // leave the label empty, but the line is still
                                                        // added.
                                                        switch (enumState)
                                                        {
                                                            case AttachedItemJson.E_Type.HeroGachaGrade:
                                                                str1 = LocaleString.Find("Mail.Gacha.Hero." + guildShopMailBoxItem.ItemIndex.ToString());
                                                                break;
                                                            case AttachedItemJson.E_Type.RuneGacha:
                                                                str1 = LocaleString.Find("Mail.Gacha.Rune." + guildShopMailBoxItem.ItemIndex.ToString());
                                                                break;
                                                            case AttachedItemJson.E_Type.HeroPackage:
                                                                str1 = LocaleString.Find("Mail.Package.Hero." + guildShopMailBoxItem.ItemIndex.ToString());
                                                                break;
                                                            case AttachedItemJson.E_Type.RunePackage:
                                                                str1 = LocaleString.Find("Mail.Package.Rune." + guildShopMailBoxItem.ItemIndex.ToString());
                                                                break;
                                                            case AttachedItemJson.E_Type.LuckyBox:
                                                                switch ((AttachedItemJson.E_LuckyBox)guildShopMailBoxItem.ItemIndex.Value)
                                                                {
                                                                    case AttachedItemJson.E_LuckyBox.Gold:
                                                                        str1 = LocaleString.Find("Shop.Gold");
                                                                        break;
                                                                    case AttachedItemJson.E_LuckyBox.HonorPoint:
                                                                        str1 = LocaleString.Find("Shop.HonorPT");
                                                                        break;
                                                                    case AttachedItemJson.E_LuckyBox.Karma:
                                                                        str1 = LocaleString.Find("Common.Karma");
                                                                        break;
                                                                    case AttachedItemJson.E_LuckyBox.IceEssence:
                                                                        str1 = LocaleString.Find("Common.IceEssence");
                                                                        break;
                                                                    case AttachedItemJson.E_LuckyBox.ElectricEssence:
                                                                        str1 = LocaleString.Find("Common.ElectricEssence");
                                                                        break;
                                                                    case AttachedItemJson.E_LuckyBox.EarthEssence:
                                                                        str1 = LocaleString.Find("Common.EarthEssence");
                                                                        break;
                                                                    case AttachedItemJson.E_LuckyBox.FireEssence:
                                                                        str1 = LocaleString.Find("Common.FireEssence");
                                                                        break;
                                                                }
                                                                break;
                                                        }
                                                        stringBuilder.Append(string.Format(LocaleString.Find("Lobby.Guild.Comment.GdShop2"), clanActionBody.b, pLabelTitle, str1));
                                                        break;
                                                    }
                                                }
                                                break;
                                            }
                                            break;
                                        }
                                        break;
                                    case "Special":
                                        guildShopItem = instance.FindGuildShopItem(clanActionBodyC, result1);
                                        if (guildShopItem != null)
                                        {
                                            string str = string.Format(LocaleString.Find("Lobby.Guild.Comment.GdShop"), clanActionBody.b, LocaleString.Find(guildShopItem.TitleKey));
                                            stringBuilder.Append(str);
                                            break;
                                        }
                                        break;
                                }
                            }
                        }

                        break;
                    case ChattingManager.chat_msg.clan_action_body.E_Type.BossKill:
                        if (boardIndex != UIGuild_MyGuild_Renewal.eBOARD_INDEX.UserBoard)
                        {
                            // Boss kill: field c is the stage index inside the giant-boss level
                            // record. A non-integer c, a missing record or a missing stage skips
                            // the entry. On success two strings are added: the kill line and a
                            // shop reward line.
                            string userName = clanActionBody.b;
                            int result = 0;
                            if (!int.TryParse(clanActionBody.c, out result) || !(GameKernel.GameDatabase.FindRecord("Table_Level_Info", (object)GUILD_GIANTBOSS_GROUP_NO) is Record_Level_Info record))
                                continue;
                            Stage_Info stageInfo = record.FindStageInfo(result);
                            if (stageInfo == null)
                                continue;
                            stringBuilder.Append(string.Format(LocaleString.Find("Lobby.Guild.Comment.BossKill"), userName, LocaleString.Find(stageInfo.BossName)));
                            stringBuilder.Append(LocaleString.Find("Lobby.Guild.Comment.BossKill.ShopReward"));
                        }

                        continue;
                    case ChattingManager.chat_msg.clan_action_body.E_Type.BossDamage:
                        // Boss damage entries never add text on any board.
                        continue;
                    case ChattingManager.chat_msg.clan_action_body.E_Type.GdAttend:
                        // Attendance: field c must parse as a date, and only its month and day go
                        // into the message.
                        if (boardIndex != UIGuild_MyGuild_Renewal.eBOARD_INDEX.UserBoard && DateTime.TryParse(clanActionBody.c, out DateTime result2))
                        {
                            stringBuilder.Append(string.Format(LocaleString.Find("Lobby.Guild.Comment.GdAttend"), clanActionBody.b, result2.Month, result2.Day));
                        }

                        continue;
                    case ChattingManager.chat_msg.clan_action_body.E_Type.GdTalk:
                        // Guild talk is the only type shown on UserBoard and hidden on
                        // GuildActivity.
                        if (boardIndex != UIGuild_MyGuild_Renewal.eBOARD_INDEX.GuildActivity)
                        {
                            // Filtered words in the message are replaced with '*' before display.
                            // Field b is passed as both {0} and {1}.
                            string str = SlangFilter.instance.ReplaceFiltered(clanActionBody.c, '*');
                            stringBuilder.Append(string.Format(LocaleString.Find("Lobby.Guild.Comment.GdTalk"), clanActionBody.b, clanActionBody.b, str));
                        }

                        continue;
                    case ChattingManager.chat_msg.clan_action_body.E_Type.GdJoin:
                        if (boardIndex != UIGuild_MyGuild_Renewal.eBOARD_INDEX.UserBoard)
                            stringBuilder.Append(string.Format(LocaleString.Find("Lobby.Guild.Comment.GdJoin"), clanActionBody.b));
                        continue;
                    case ChattingManager.chat_msg.clan_action_body.E_Type.GdLeave:
                        if (boardIndex != UIGuild_MyGuild_Renewal.eBOARD_INDEX.UserBoard)
                            stringBuilder.Append(string.Format(LocaleString.Find("Lobby.Guild.Comment.GdLeave"), clanActionBody.b));
                        continue;
                    case ChattingManager.chat_msg.clan_action_body.E_Type.GdKick:
                        if (boardIndex != UIGuild_MyGuild_Renewal.eBOARD_INDEX.UserBoard)
                            stringBuilder.Append(string.Format(LocaleString.Find("Lobby.Guild.Comment.GdKick"), clanActionBody.b, clanActionBody.c));
                        continue;
                    case ChattingManager.chat_msg.clan_action_body.E_Type.GdChgM:
                        if (boardIndex != UIGuild_MyGuild_Renewal.eBOARD_INDEX.UserBoard)
                            stringBuilder.Append(string.Format(LocaleString.Find("Lobby.Guild.Comment.GdChgM"), clanActionBody.b));
                        continue;
                    case ChattingManager.chat_msg.clan_action_body.E_Type.GdChgS:
                        if (boardIndex != UIGuild_MyGuild_Renewal.eBOARD_INDEX.UserBoard)
                        {
                            // Only c values "0" and "1" have a message; any other value adds
                            // nothing.
                            if (clanActionBody.c == "0")
                                stringBuilder.Append(string.Format(LocaleString.Find("Lobby.Guild.Comment.GdChgS.0"), clanActionBody.b));
                            else if (clanActionBody.c == "1")
                                stringBuilder.Append(string.Format(LocaleString.Find("Lobby.Guild.Comment.GdChgS.1"), clanActionBody.b));
                        }

                        continue;
                    case ChattingManager.chat_msg.clan_action_body.E_Type.GdLvUp:
                        if (boardIndex != UIGuild_MyGuild_Renewal.eBOARD_INDEX.UserBoard)
                            stringBuilder.Append(string.Format(LocaleString.Find("Lobby.Guild.Comment.LvUP"), clanActionBody.b));
                        continue;
                    case ChattingManager.chat_msg.clan_action_body.E_Type.GdBuffC:
                        if (boardIndex != UIGuild_MyGuild_Renewal.eBOARD_INDEX.UserBoard)
                        {
                            string userName = clanActionBody.b;
                            int result = 0;
                            // Guild buff change: field c is a skill index, turned into a
                            // description key and then localized. A non-integer c skips the entry.
                            if (int.TryParse(clanActionBody.c, out result))
                            {
                                string buffDescKeyBySkillIndex = instance.FindGuildBuffDescKeyBySkillIndex(result);
                                string str = LocaleString.Find(buffDescKeyBySkillIndex);
                                stringBuilder.Append(string.Format(LocaleString.Find("Lobby.Guild.Comment.Buff"), userName, str));
                            }
                        }

                        continue;
                    case ChattingManager.chat_msg.clan_action_body.E_Type.GdShopC:
                        if (boardIndex != UIGuild_MyGuild_Renewal.eBOARD_INDEX.UserBoard)
                        {
                            string category = clanActionBody.c;
                            int result = 0;
                            if (int.TryParse(clanActionBody.d, out result))
                            {
                                // Guild shop change: the message carries only the localized item
                                // name, not the user in field b.
                                GuildShopItem guildShopItem = instance.FindGuildShopItem(category, result);
                                if (guildShopItem != null)
                                    stringBuilder.Append(string.Format(LocaleString.Find("Lobby.Guild.Comment.Shop"), LocaleString.Find(guildShopItem.NameKey)));
                            }
                        }

                        continue;
                    case ChattingManager.chat_msg.clan_action_body.E_Type.GdInfoU:
                    // Guild and clan info updates never add text.
                    case ChattingManager.chat_msg.clan_action_body.E_Type.GdCInfoU:
                        continue;
                    case ChattingManager.chat_msg.clan_action_body.E_Type.GDChgN:
                        if (boardIndex != UIGuild_MyGuild_Renewal.eBOARD_INDEX.UserBoard)
                        {
                            stringBuilder.Append(string.Format(LocaleString.Find("Lobby.Guild.Comment.GuildNameChange"), clanActionBody.b));
                        }

                        continue;
                    // BossSkip, ShopPester and BossRespawn have no board check, so they show on
                    // every tab.
                    case ChattingManager.chat_msg.clan_action_body.E_Type.BossSkip:
                        string userName1 = clanActionBody.b;
                        int result3 = 0;
                        // The skip needs field c as a stage index in the giant-boss level record.
                        // A non-integer c, a missing record or a missing stage adds nothing.
                        if (int.TryParse(clanActionBody.c, out result3))
                        {
                            if (!(GameKernel.GameDatabase.FindRecord("Table_Level_Info", (object)GUILD_GIANTBOSS_GROUP_NO) is Record_Level_Info record))
                                continue;
                            Stage_Info stageInfo = record.FindStageInfo(result3);
                            if (stageInfo == null)
                                continue;
                            stringBuilder.Append(string.Format(LocaleString.Find("Lobby.Guild.Comment.Pass"), userName1, LocaleString.Find(stageInfo.BossName)));
                        }

                        continue;
                    case ChattingManager.chat_msg.clan_action_body.E_Type.ShopPester:
                        string targetName = clanActionBody.b;
                        string pCategory = clanActionBody.c;
                        int pIndex = 0;
                        // The shop lookup uses category c with index 0, and the request line is
                        // added only if that item exists.
                        GuildShopItem guildShopItem2 = this.FindGuildShopItem(pCategory, pIndex);
                        if (guildShopItem2 != null)
                        {
                            string label = LocaleString.Find(guildShopItem2.NameKey);
                            string message = string.Format(LocaleString.Find("Lobby.Guild.Comment.PurchaseRequest"), targetName, label);
                            stringBuilder.Append(message);
                        }

                        continue;
                    case ChattingManager.chat_msg.clan_action_body.E_Type.BossRespawn:
                        string userName2 = clanActionBody.b;
                        int result4 = 0;
                        int result5 = 0;
                        // Both d and c must parse as integers; c is the stage index used for the
                        // boss name lookup.
                        if (int.TryParse(clanActionBody.d, out result5) && int.TryParse(clanActionBody.c, out result4))
                        {
                          if (!(GameKernel.GameDatabase.FindRecord("Table_Level_Info", (object)GUILD_GIANTBOSS_GROUP_NO) is Record_Level_Info record))
                            continue;
                          Stage_Info stageInfo = record.FindStageInfo(result4);
                          if (stageInfo == null)
                            continue;
                          stringBuilder.Append(string.Format(LocaleString.Find("Lobby.Guild.Comment.PorceBossRegen"), userName2, LocaleString.Find(stageInfo.BossName)));
                        }
                        continue;
                    case ChattingManager.chat_msg.clan_action_body.E_Type.SiegeDecl:
                        if (boardIndex != UIGuild_MyGuild_Renewal.eBOARD_INDEX.UserBoard)
                        {
                            stringBuilder.Append(string.Format(LocaleString.Find("siege.Notice.SiegeDecl"), clanActionBody.b, clanActionBody.c));
                        }

                        continue;
                    case ChattingManager.chat_msg.clan_action_body.E_Type.SiegeSU:
                        if (boardIndex != UIGuild_MyGuild_Renewal.eBOARD_INDEX.UserBoard)
                        {
                            // Same castle-level key building as in the siege-only method: c = "2"
                            // gives "siege.CastleLevel.2".
                            string str2 = LocaleString.Find("siege.CastleLevel." + clanActionBody.c);
                            stringBuilder.Append(string.Format(LocaleString.Find("siege.Notice.SiegeSU"), clanActionBody.b, str2, clanActionBody.d));
                        }

                        continue;
                    case ChattingManager.chat_msg.clan_action_body.E_Type.SiegeS:
                        if (boardIndex != UIGuild_MyGuild_Renewal.eBOARD_INDEX.UserBoard)
                        {
                            string str = string.Format(LocaleString.Find("siege.Notice.SiegeS"), clanActionBody.b);
                            stringBuilder.Append(str);
                        }

                        continue;
                    case ChattingManager.chat_msg.clan_action_body.E_Type.SiegeF:
                        if (boardIndex != UIGuild_MyGuild_Renewal.eBOARD_INDEX.UserBoard)
                        {
                            string str = string.Format(LocaleString.Find("siege.Notice.SiegeF"), clanActionBody.b);
                            stringBuilder.Append(str);
                        }

                        continue;
                    case ChattingManager.chat_msg.clan_action_body.E_Type.SiegeFS:
                        if (boardIndex != UIGuild_MyGuild_Renewal.eBOARD_INDEX.UserBoard)
                        {
                            string str = string.Format(LocaleString.Find("siege.Notice.SiegeFS"), clanActionBody.b);
                            stringBuilder.Append(str);
                        }

                        continue;
                    case ChattingManager.chat_msg.clan_action_body.E_Type.GdManitto:
                        if (boardIndex != UIGuild_MyGuild_Renewal.eBOARD_INDEX.UserBoard)
                        {
                            // The secret-gift entry adds one fixed localized line with no fields
                            // from the entry.
                            string str = LocaleString.Find("Lobby.Guild.Comment.GdManitto");
                            stringBuilder.Append(str);
                        }

                        continue;
                    default:
                        continue;
                }
            }
            // As in the siege method, the new-item flag is cleared after every build.
            this.IsAddGuildBoardItem = false;
            return stringBuilder.ToString();
        }

        public string Parse_GuildBoardItem_GuildBattle()
    {
      StringBuilder stringBuilder = new StringBuilder();
      for (int index = this.m_GuildBoardItem.Count - 1; index >= 0; --index)
      {
        stringBuilder.Append("나의 길드드드드드드드");
      }
      this.IsAddGuildBoardItem = false;
      return stringBuilder.ToString();
    }

        /// <summary>
        /// Coroutine that grants or removes sub-master status for the guild member user_no. onoff
        /// is sent as given, and any non-zero value counts as granting. A sync loading panel is
        /// shown for the whole call and hidden on both the error and success paths.
        /// </summary>
        public IEnumerator Coroutine_SubMaster_Appointment(long user_no, sbyte onoff, System.Action callback)
        {
            PanelRoot.Show<UIPanel_SyncLoading>();
            WebServiceFacade<Clan> webFacade = new WebServiceFacade<Clan>();
            webFacade.Service.EShdValue = CryptoFacade._header;
            i_clanner_submaster_u input = new i_clanner_submaster_u();
            input.i_user_no = Player_Info.instance.User_no;
            input.i_target_user_no = user_no;
            input.i_on_off = onoff;
            // The request carries the acting player's user number as well as the target, so the
            // server can check the caller's rights.
            CoroutineExention.Coroutine<o_clanner_submaster_u> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_clanner_submaster_u, i_clanner_submaster_u, Clan>(webFacade, new CryptoFacade.serviceMethod<o_clanner_submaster_u, i_clanner_submaster_u>(webFacade.Service.P_CLANNER_SUBMASTER_U), new CryptoFacade.encryptServiceMethod(webFacade.Service.BeginSP_CALL_RAW), new CryptoFacade.encryptServiceMethodEnd(webFacade.Service.EndSP_CALL_RAW), input);
            yield return arEncrypt.coroutine;
            o_clanner_submaster_u output = arEncrypt.Value;
            if (output.o_result != 0)
            {
                // On error the loading panel is hidden only after the error handler finishes, and
                // the callback is not run.
                yield return RootScript.HandleLogicErrorWebService<o_clanner_submaster_u>(output);
                PanelRoot.Hide<UIPanel_SyncLoading>();
                yield break;
            }
            GuildUserinfo user = instance.FindGuildUser(user_no);
            // On success the local member entry is updated right away with no reload: grade 2 for
            // a non-zero onoff, 0 otherwise.
            user.clanner_grade = onoff != 0 ? 2 : 0;
            // The callback runs before the loading panel is hidden, so UI it refreshes is ready
            // when the panel closes.
            if (callback != null)
                callback();
            PanelRoot.Hide<UIPanel_SyncLoading>();
        }
}
