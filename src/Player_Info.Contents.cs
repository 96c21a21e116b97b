/*
 * Gathers player-side routines that call the game, shop and auth web services and fold their
 * replies into the player's state and the UI. The encrypted calls share one pattern: build a
 * request carrying the current user number, run it through CryptoFacade.EncryptCallServiceEx as a
 * coroutine, pass any nonzero o_result to RootScript.HandleLogicErrorWebService and stop, and
 * otherwise copy the returned totals into fields such as soulStone, the essences, Karma or gold
 * before showing a panel. The account-overwrite flow chains a verify call, an optional yes/no
 * prompt, the overwrite call and a reload into the Patch level through callbacks. Other members
 * turn buff and event arrays into BuffInfo entries, decode hero essence-stamp data from Base64
 * bytes, and build equipment items from table records.
 */
using LitJson;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using System.Linq;
using GameKernel;

//=====================================================
// Player_Info
//
// 플레이어의 기본정보들
// 기본으로 보유한 Hero정보
// 보유한 아이템 정보
// 아이템 관련 기능
//
//=====================================================

public partial class Player_Info
{
    /// <summary>
    /// Calls SetHallOfHeroes(false) on the LobbyBGRoot, so each call switches that view off rather
    /// than flipping its current state.
    /// </summary>
    public void ChangeHallOfHeroes()
    {
        LobbyBGRoot lobbyBg = RootScript.Get<LobbyBGRoot>();
        lobbyBg.SetHallOfHeroes(false);
    }

    /// <summary>
    /// Runs the community refresh as a root coroutine and yields on it, so a caller that yields
    /// this coroutine resumes only after the refresh has finished.
    /// </summary>
    public IEnumerator Coroutine_ReadCommunityInfo()
    {
        yield return RootScript.StartRootCoroutine(CommunityManager.instance.Coroutine_CommunityRefresh());
    }

    /// <summary>
    /// Rebuilds the in-game buff list from scratch: personal shop buffs first, then guild buffs,
    /// then period events, each wrapped in a BuffInfo with localized text and an icon name. All
    /// three arrays are read by Length, so none of them may be null; pass empty arrays when there
    /// is nothing active.
    /// </summary>
    public void RefreshInGameBuffInfo(member_buff[] i_active_buffs, period_event[] i_active_events, clan_buff[] i_active_clan_buff)
    {
        // Clearing first makes the call a full replacement, so buffs that the server no longer
        // reports disappear instead of piling up across refreshes.
        m_Buff_InGame_Manager.ClearAll();

        member_buff v_member_buff;
        BuffInfo ret;
        for (int i = 0; i < i_active_buffs.Length; i++)
        {
            v_member_buff = i_active_buffs[i];

            ret = new BuffInfo();
            ret.bEvent = false;
            ret.buff_type = (BuffInfo.FunctionType)v_member_buff.buff_type;
            ret.buff_value_1 = v_member_buff.buff_value;
            // Expiry is derived from the local clock plus the server's remaining seconds, so a
            // buff with remain_sec 3600 received at 10:00 local time expires at 11:00 local time
            // regardless of server clock drift.
            ret.expire_time = DateTime.Now.AddSeconds(v_member_buff.remain_sec);

            switch (ret.buff_type)
            {
                case BuffInfo.FunctionType.StaminaPotion:
                    ret.title = LocaleString.Find("Shop.Function.Buff.Stamina_Max");
                    ret.desc = LocaleString.Find("Shop.Function.Buff.Stamina_Max.Msg");
                    ret.sprite = "icon_buff_s";
                    break;

                case BuffInfo.FunctionType.ExpPotion:
                    ret.title = LocaleString.Find("Shop.Function.Buff.ExpPotion");
                    // The stored value is scaled down by 100 and offset by one for display; a
                    // buff_value_1 of 200 gives 200 / 100 + 1 = 3 in the message. Integer division
                    // drops remainders, so 250 also gives 3.
                    int value1 = ret.buff_value_1 / 100 + 1;
                    ret.desc = string.Format(LocaleString.Find("Shop.Function.Buff.ExpPotion.Msg"), value1);
                    ret.sprite = "icon_buff_exp";
                    ret.buff_value_2 = 6001;
                    break;

                case BuffInfo.FunctionType.GoldPotion:
                    ret.title = LocaleString.Find("Shop.Function.Buff.GoldPotion");
                    int value2 = ret.buff_value_1 / 100 + 1;
                    ret.desc = string.Format(LocaleString.Find("Shop.Function.Buff.GoldPotion.Msg"), value2);
                    ret.sprite = "icon_buff_gold";
                    ret.buff_value_2 = 6101;
                    break;

                case BuffInfo.FunctionType.DailyGem:
                    ret.title = LocaleString.Find("Shop.Function.Buff.DailyGem");
                    ret.desc = string.Format(LocaleString.Find("Shop.Function.Buff.DailyGem.Msg"), ret.buff_value_1);
                    ret.sprite = "icon_buff_gem";
                    // The icon depends only on whether the value equals 30; any other amount uses
                    // the alternate gem icon.
                    if (ret.buff_value_1 != 30)
                    {
                        ret.sprite = "icon_buff_100gem";
                    }
                    break;

                case BuffInfo.FunctionType.DailyHeroGachaGrade:
                    ret.title = LocaleString.Find("Shop.Function.Buff.DailyHeroGacha");
                    ret.desc = LocaleString.Find("Shop.Function.Buff.DailyHeroGacha.Msg");
                    ret.sprite = "icon_buff_dailyherogacha";
                    break;

                case BuffInfo.FunctionType.CharacterBuyDiscount1Peice:
                    ret.title = string.Format(LocaleString.Find("Shop.Function.Buff.Hero1"), ret.buff_value_1);
                    ret.desc = string.Format(LocaleString.Find("Shop.Function.Buff.Hero1.Msg"), ret.buff_value_1);
                    ret.sprite = "icon_buff_hero1";
                    break;

                case BuffInfo.FunctionType.EventCharacterBuyDiscount1Peice:
                    ret.title = string.Format(LocaleString.Find("Shop.Function.Buff.EventHero1"), ret.buff_value_1);
                    ret.desc = string.Format(LocaleString.Find("Shop.Function.Buff.EventHero1.Msg"), ret.buff_value_1);
                    ret.sprite = "icon_buff_hero1";
                    break;

                case BuffInfo.FunctionType.CharacterBuyDiscount11Peice:
                    ret.title = string.Format(LocaleString.Find("Shop.Function.Buff.Hero11"), ret.buff_value_1);
                    ret.desc = string.Format(LocaleString.Find("Shop.Function.Buff.Hero11.Msg"), ret.buff_value_1);
                    ret.sprite = "icon_buff_hero3";
                    break;

                case BuffInfo.FunctionType.CharacterStatusUp:
                    // Display rate is the stored value minus 5010, times ten; a buff_value_1 of
                    // 5013 traces to (5013 - 5010) * 10 = 30. The raw value is also copied into
                    // buff_value_2.
                    int rate = (ret.buff_value_1 - 5010) * 10;
                    ret.title = string.Format(LocaleString.Find("Shop.Function.Buff.CharacterStatusUp"));
                    ret.desc = string.Format(LocaleString.Find("Shop.Function.Buff.CharacterStatusUp.Msg"), rate);
                    ret.sprite = "icon_buff_statusup";
                    ret.buff_value_2 = ret.buff_value_1;
                    break;

                // These two types get no title, description or sprite, yet they are still inserted
                // below like every other member buff.
                case BuffInfo.FunctionType.GrowthCrystal:
                case BuffInfo.FunctionType.BigGrowthCrystal:
                    break;
            }

            // Types not matched by the switch still reach this insert with only bEvent, buff_type,
            // buff_value_1 and expire_time filled in.
            m_Buff_InGame_Manager.InsertShopBuffInfo(ret);
        }

#region GUILD
        // Guild buffs go through the same InsertShopBuffInfo as personal buffs and are told apart
        // only by bGuild being true.
        clan_buff v_clan_buff;
        for (int i = 0; i < i_active_clan_buff.Length; i++)
        {
            v_clan_buff = i_active_clan_buff[i];

            ret = new BuffInfo();
            ret.bEvent = false;
            ret.bGuild = true;
            ret.buff_type = (BuffInfo.FunctionType)v_clan_buff.buff_type;
            ret.buff_value_1 = v_clan_buff.buff_value;
            ret.expire_time = DateTime.Now.AddSeconds(v_clan_buff.remain_sec);

            switch (ret.buff_type)
            {
                case BuffInfo.FunctionType.ExpPotion:
                    // For guild buffs the index and the description key are both looked up from
                    // GuildManager by type and value, so the localized text comes from the guild
                    // table rather than from a fixed key as in the personal buffs above.
                    ret.buff_value_2 = GuildManager.instance.FindGuildBuffIndex(BuffInfo.FunctionType.ExpPotion, ret.buff_value_1);
                    string expBuffDescKey = GuildManager.instance.FindGuildBuffDescKey(BuffInfo.FunctionType.ExpPotion, ret.buff_value_1);
                    ret.title = LocaleString.Find("Lobby.Guild.Skill");
                    ret.desc = LocaleString.Find(expBuffDescKey);
                    ret.sprite = "icon_buff_exp_guild";
                    break;

                case BuffInfo.FunctionType.GoldPotion:
                    ret.buff_value_2 = GuildManager.instance.FindGuildBuffIndex(BuffInfo.FunctionType.GoldPotion, ret.buff_value_1);
                    string goldBuffDescKey = GuildManager.instance.FindGuildBuffDescKey(BuffInfo.FunctionType.GoldPotion, ret.buff_value_1);
                    ret.title = LocaleString.Find("Lobby.Guild.Skill");
                    ret.desc = LocaleString.Find(goldBuffDescKey);
                    ret.sprite = "icon_buff_gold_guild";
                    break;

                case BuffInfo.FunctionType.HonorPotion:
                    ret.buff_value_2 = GuildManager.instance.FindGuildBuffIndex(BuffInfo.FunctionType.HonorPotion, ret.buff_value_1);
                    string honorBuffDescKey = GuildManager.instance.FindGuildBuffDescKey(BuffInfo.FunctionType.HonorPotion, ret.buff_value_1);
                    ret.title = LocaleString.Find("Lobby.Guild.Skill");
                    ret.desc = LocaleString.Find(honorBuffDescKey);
                    ret.sprite = "icon_buff_honor_guild";
                    break;
            }

            m_Buff_InGame_Manager.InsertShopBuffInfo(ret);
        }
#endregion

        // Event entries take their title and body straight from the server text instead of locale
        // keys, and carry a start and end time rather than an expire time.
        period_event v_period_event;
        for (int i = 0; i < i_active_events.Length; i++)
        {
            v_period_event = i_active_events[i];

            ret = new BuffInfo();
            ret.bEvent = true;
            ret.buff_type = (BuffInfo.FunctionType)v_period_event.event_type;
            ret.buff_value_1 = v_period_event.event_value_1;
            ret.buff_value_2 = v_period_event.event_value_2;
            ret.buff_value_3 = v_period_event.event_value_3;
            ret.title = v_period_event.title;
            ret.desc = v_period_event.body;
            ret.use_period = v_period_event.use_period;
            ret.start_time = v_period_event.start_time;
            ret.end_time = v_period_event.end_time;

            switch (ret.buff_type)
            {
                case BuffInfo.FunctionType.StaminaPotion:
                    ret.sprite = "icon_buff_s_event";
                    break;

                case BuffInfo.FunctionType.ExpPotion:
                    ret.sprite = "icon_buff_exp_event";
                    break;

                case BuffInfo.FunctionType.GoldPotion:
                    ret.sprite = "icon_buff_gold_event";
                    break;
            }

            // EventHero events are kept in a separate collection; every other event type,
            // including ones without a sprite, goes to the general event list.
            if (ret.buff_type != BuffInfo.FunctionType.EventHero)
            {
                m_Buff_InGame_Manager.InsertBuffEventInfo(ret);
            }
            else
            {
                m_Buff_InGame_Manager.InsertBuffEventHeroInfo(ret);
            }
        }
    }

    /// <summary>
    /// Looks up the hero record, follows its HeroDescInfo.ExpInfoIndex into the transcendence
    /// table, and asks that record for the extra level cap at the given step. Returns 0 when either
    /// record is missing, so callers cannot tell a missing table row from a real cap of zero.
    /// </summary>
    public static int GetTranscend_AddLV_Max(int i_HeroIndex, int i_TranscendStep)
    {
        Record_Hero_Info HeroInfo = GameKernel.GameDatabase.FindRecord("Table_Hero_Info", i_HeroIndex) as Record_Hero_Info;
        if (HeroInfo == null)
        {
            return 0;
        }

        Record_Hero_Transcend_Info TranscendInfo = GameKernel.GameDatabase.FindRecord("TranscendenceConfiguration", HeroInfo.HeroDescInfo.ExpInfoIndex) as Record_Hero_Transcend_Info;
        if (TranscendInfo != null)
        {
            return TranscendInfo.GetTranscend_AddLV_Max(i_TranscendStep);
        }
        return 0;
    }

    public IEnumerator Coroutine_P_GET_GAME_ATTRIBUTE_DATA()
    {
        // AttributeDay is set to 7 before the request and is only replaced on success, so after a
        // failed call it still holds 7.
        AttributeDay = 7;
        WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
        var arEncrypt = CryptoFacade.EncryptCallServiceEx<o_get_game_attribute_data, i_get_game_attribute_data, Game>(
            webFacade,
            new CryptoFacade.serviceMethod<o_get_game_attribute_data, i_get_game_attribute_data>(webFacade.Service.P_GET_GAME_ATTRIBUTE_DATA),
            new CryptoFacade.encryptServiceMethod(webFacade.Service.BeginSP_CALL_RAW_GAME),
            new CryptoFacade.encryptServiceMethodEnd(webFacade.Service.EndSP_CALL_RAW_GAME),
            new i_get_game_attribute_data()
            {
                i_user_no = Player_Info.instance.User_no
            });
        yield return arEncrypt.coroutine;
        o_get_game_attribute_data output = arEncrypt.Value;
        // A nonzero o_result is treated as a server-side logic error; the shared handler is
        // yielded on so any error UI finishes before this coroutine ends.
        if (output.o_result != 0)
        {
            int ret = output.o_result;
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }


        AttributeDay = output.o_day_of_week;
    }

    /// <summary>
    /// Reads the event dungeon schedule with a plain Begin/End call rather than the encrypted
    /// wrapper and rebuilds EventDungeonMap keyed by dungeon mode.
    /// </summary>
    public IEnumerator Coroutine_ReadEventDungeonInfo()
    {
        WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        IAsyncResult arAsyncResult = webFacade.Service.BeginReadEventDungeonInfo(Player_Info.instance.user_no, null, null);
        yield return RootScript.WaitWebService(arAsyncResult);
        o_ReadEventDungeonInfo output = webFacade.Service.EndReadEventDungeonInfo(arAsyncResult);
        // A null reply or an empty list both return before anything is cleared, so the previous
        // map and EventDungeonTime stay in place.
        if (output == null)
        {
            yield break;
        }
        if (output.eventDungeonInfo == null || output.eventDungeonInfo.Length <= 0)
        {
            yield break;
        }

        // Stamps the local copy with the current server time, which marks when the remain_sec
        // values below were valid.
        Player_Info.instance.EventDungeonTime = _serverDateTime.GetServerDateTime();

        Player_Info.instance.EventDungeonMap.Clear();

        for (int i = 0; i < output.eventDungeonInfo.Length; i++)
        {
            EventDungeonModeInfo eventMode = new EventDungeonModeInfo();
            eventMode.Clear();
            eventMode.eventKey = output.eventDungeonInfo[i].event_key;
            // The server's int.MaxValue is treated as "no limit" and mapped to float.MaxValue; any
            // other value is stored as the remaining seconds.
            eventMode.remainSec = output.eventDungeonInfo[i].remain_sec != 2147483647L ? 
                output.eventDungeonInfo[i].remain_sec : 
                float.MaxValue;
            eventMode.maxCount = output.eventDungeonInfo[i].max_play_count;
            eventMode.missionIndex = output.eventDungeonInfo[i].mission_Index;
            eventMode.startTime = output.eventDungeonInfo[i].startTime;
            eventMode.CurrentCount = output.eventDungeonInfo[i].play_count;
            // week_days is read by Length, so the server must send an empty array rather than null
            // for dungeons open on no listed day.
            for (int j = 0; j < output.eventDungeonInfo[i].week_days.Length; j++)
            {
                eventMode.dayOfWeek.Add(output.eventDungeonInfo[i].week_days[j]);
            }

            // Only the five known modes are stored; unknown event types are skipped.
            // Dictionary.Add throws if the reply lists the same mode twice.
            switch ((eEventDungeonMode)output.eventDungeonInfo[i].evnet_type)
            {
                case eEventDungeonMode.eWeapon:
                    EventDungeonMap.Add(eEventDungeonMode.eWeapon, eventMode);
                    break;
                case eEventDungeonMode.eArmor:
                    EventDungeonMap.Add(eEventDungeonMode.eArmor, eventMode);
                    break;
                case eEventDungeonMode.eAcc:
                    EventDungeonMap.Add(eEventDungeonMode.eAcc, eventMode);
                    break;
                case eEventDungeonMode.eHero:
                    EventDungeonMap.Add(eEventDungeonMode.eHero, eventMode);
                    break;
                case eEventDungeonMode.eElectro:
                    EventDungeonMap.Add(eEventDungeonMode.eElectro, eventMode);
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Fetches the "EventCoin" mail shop table and attaches it to the eElectro event dungeon entry.
    /// </summary>
    public IEnumerator Coroutine_ReadMailShopTable()
    {
        WebServiceFacade<Shop> webFacade = new WebServiceFacade<Shop>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        IAsyncResult arAsyncResult = webFacade.Service.BeginReadMailShopTable("EventCoin", null, null);
        yield return RootScript.WaitWebService(arAsyncResult);
        MailBoxShopInfo[] output = webFacade.Service.EndReadMailShopTable(arAsyncResult);
        if (output == null)
        {
            yield break;
        }

        // The table is kept only if the eElectro entry already exists, so this must run after
        // Coroutine_ReadEventDungeonInfo has filled the map or the reply is dropped.
        if (EventDungeonMap.ContainsKey(eEventDungeonMode.eElectro))
        {
            EventDungeonMap[eEventDungeonMode.eElectro].shopInfo = output;
        }
        
    }

    /// <summary>
    /// Sends the extraction list to the server, then updates soulStone from the returned total and
    /// shows the crush result popup with the amount gained.
    /// </summary>
    public IEnumerator Coroutine_P_CHARACTER_SOUL_STONE_E(List<extraction_elem> i_extractionList = null)
    {
        // errorCode is reset before the call and set from o_result after it, so a caller can read
        // it once the coroutine ends to see whether the extraction succeeded.
        errorCode = 0;
        WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        var arEncrypt = CryptoFacade.EncryptCallServiceEx<o_soul_stone_extraction, i_soul_stone_extraction, Game>(
        webFacade,
        new CryptoFacade.serviceMethod<o_soul_stone_extraction, i_soul_stone_extraction>(webFacade.Service.P_CHARACTER_SOUL_STONE_E),
        new CryptoFacade.encryptServiceMethod(webFacade.Service.BeginSP_CALL_RAW_GAME),
        new CryptoFacade.encryptServiceMethodEnd(webFacade.Service.EndSP_CALL_RAW_GAME),
        new i_soul_stone_extraction()
        {
            i_user_no = Player_Info.instance.User_no,
            extractionList = i_extractionList.ToArray()
        });
        yield return arEncrypt.coroutine;
        o_soul_stone_extraction output = arEncrypt.Value;

        errorCode = output.o_result;

        if (output.o_result != 0)
        {
            int ret = output.o_result;
            // Touch input is re-enabled before the error handler runs so the player can dismiss
            // the error.
            Player_Info.instance.useTouch(true);
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        // The gain is the server's new total minus the local old total; holding 120 and receiving
        // 150 gives takeSoulStone = 30. It must be computed before soulStone is overwritten on the
        // next line.
        int takeSoulStone = output.o_current_soul_stone - (int)soulStone;
        soulStone = (uint)output.o_current_soul_stone;

        QuestManager.instance.Get_Soul_Stone();
        UIPanel_Crush_Result_Popup panelResult = PanelRoot.Show<UIPanel_Crush_Result_Popup>();
        panelResult.ShowSoulStoneExtractionResult(output.o_success_grade, takeSoulStone);
    }


    /// <summary>
    /// Sends the crush list, then replaces the four element essences, Karma and CrushStamp with the
    /// server totals and shows the gain for each in the crush result popup.
    /// </summary>
    public IEnumerator Coroutine_P_CHARACTER_ULTIMATE_C(List<ultimate_crush_elem> i_crushList = null)
    {
        errorCode = 0;
        WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        var arEncrypt = CryptoFacade.EncryptCallServiceEx<o_ultimate_crush, i_ultimate_crush, Game>(
        webFacade,
        new CryptoFacade.serviceMethod<o_ultimate_crush, i_ultimate_crush>(webFacade.Service.P_CHARACTER_ULTIMATE_C),
        new CryptoFacade.encryptServiceMethod(webFacade.Service.BeginSP_CALL_RAW_GAME),
        new CryptoFacade.encryptServiceMethodEnd(webFacade.Service.EndSP_CALL_RAW_GAME),
        new i_ultimate_crush()
        {
            i_user_no = Player_Info.instance.User_no,
            crushList = i_crushList.ToArray()
        });
        yield return arEncrypt.coroutine;
        o_ultimate_crush output = arEncrypt.Value;

        errorCode = output.o_result;

        if (output.o_result != 0)
        {
            int ret = output.o_result;
            Player_Info.instance.useTouch(true);
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        // Each gain is taken as new total minus current field before the fields are overwritten
        // below; for example FireEssence 40 and o_current_elem_fire_point 55 yields
        // takeFireEssence = 15.
        int takeFireEssence = output.o_current_elem_fire_point - FireEssence;
        int takeIceEssence = output.o_current_elem_ice_point - IceEssence;
        int takeElectricEssence = output.o_current_elem_electric_point - ElectricEssence;
        int takeEarthEssence = output.o_current_elem_earth_point - EarthEssence;
        int takeKarma = output.o_current_karma - Karma;

        FireEssence = output.o_current_elem_fire_point;
        IceEssence = output.o_current_elem_ice_point;
        ElectricEssence = output.o_current_elem_electric_point;
        EarthEssence = output.o_current_elem_earth_point;
        Karma = output.o_current_karma;
        // CrushStamp is updated from the reply but is not part of the amounts shown in the popup.
        CrushStamp = output.o_current_soul_stamp;

        UIPanel_Crush_Result_Popup panelResult = PanelRoot.Show<UIPanel_Crush_Result_Popup>();
        panelResult.ShowHeroCrushResult(takeFireEssence, takeIceEssence, takeElectricEssence, takeEarthEssence, takeKarma);
    }

    /// <summary>
    /// Requests an essence-stamp enchant on one hero, sending its current ultimate data, then
    /// stores the server's currency totals and new stamp data, shows the strengthen event panel,
    /// records quest progress and hides the panel after one second.
    /// </summary>
    public IEnumerator Coroutine_P_CHARACTER_ULTIMATE_U(HeroInfo i_targetHero, byte i_isNew, byte i_CurStepLevel, byte i_SelectOption)
    {
        errorCode = 0;
        WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        var arEncrypt = CryptoFacade.EncryptCallServiceEx<o_ultimate_enchant, i_ultimate_enchant, Game>(
        webFacade,
        new CryptoFacade.serviceMethod<o_ultimate_enchant, i_ultimate_enchant>(webFacade.Service.P_CHARACTER_ULTIMATE_U),
        new CryptoFacade.encryptServiceMethod(webFacade.Service.BeginSP_CALL_RAW_GAME),
        new CryptoFacade.encryptServiceMethodEnd(webFacade.Service.EndSP_CALL_RAW_GAME),
        new i_ultimate_enchant()
        {
            i_user_no = Player_Info.instance.User_no,
            i_char_no = i_targetHero.char_no,
            i_char_index = (int)i_targetHero.index,
            i_is_enchant = i_isNew,
            i_enchant_level = i_CurStepLevel,
            i_enchant_type = i_SelectOption,
            i_ultimate_data = i_targetHero.ultimate_dataField
        });
        yield return arEncrypt.coroutine;
        o_ultimate_enchant output = arEncrypt.Value;

        errorCode = output.o_result;

        if (output.o_result != 0)
        {
            Player_Info.instance.useTouch(true);
            int ret = output.o_result;
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        // Totals are overwritten directly; unlike the crush call, no gains are computed, since the
        // popup here shows only a result.
        FireEssence = output.o_current_elem_fire_point;
        IceEssence = output.o_current_elem_ice_point;
        ElectricEssence = output.o_current_elem_electric_point;
        EarthEssence = output.o_current_elem_earth_point;
        Karma = output.o_current_karma;
        gold = output.o_current_money;

        // The hero's stamp state is replaced with the server's encoded data, which is the same
        // Base64 form that GetUltimateDataInfo decodes.
        i_targetHero.SetEssenceStempInfo(output.o_ultimate_data, true);

        // Reaching this point means o_result was zero, so the panel is always shown with eSuccess.
        UIPanel_Strengthen.eResult result = UIPanel_Strengthen.eResult.eSuccess;
        UIPanel_StrengthenEvent panelEvent = PanelRoot.Show<UIPanel_StrengthenEvent>();
        panelEvent.Result = result;

        // The quest update is queued locally and then flushed to the server, and the flush is
        // yielded on before the panel timer starts.
        QuestManager.instance.UpdateAphroditeQuestProgress(Quest_Task.eType.essenceStamp_try, new int[] { 1, 0 });
        yield return RootScript.StartRootCoroutine(QuestManager.instance.Coroutine_FlushQuestCreateAndUpdate());

        // The panel stays visible for one second of game time before being hidden.
        yield return new WaitForSeconds(1.0f);
        PanelRoot.Hide<UIPanel_StrengthenEvent>();
    }

    /// <summary>
    /// Decodes Base64 essence-stamp data into a map from step number to option description. The
    /// byte layout is one count byte N followed by N pairs of (stamp type, raw value). Null or
    /// empty input returns an empty map.
    /// </summary>
    public Dictionary<int, HeroEssenceStempInfoDesc> GetUltimateDataInfo(string i_ultimate_data)
    {
        Dictionary<int, HeroEssenceStempInfoDesc> _stempInfo = new Dictionary<int, HeroEssenceStempInfoDesc>();
        _stempInfo.Clear();

        if (string.IsNullOrEmpty(i_ultimate_data))
        {
            return _stempInfo;
        }

        // Convert.FromBase64String throws FormatException on text that is not valid Base64, and
        // the reader below throws EndOfStreamException if the data holds fewer pairs than its
        // count byte claims.
        byte[] _EssenceStempInfo = Convert.FromBase64String(i_ultimate_data);
        if (_EssenceStempInfo.Length == 0)
        {
            return _stempInfo;
        }

        MemoryStream _info_stream = new MemoryStream(_EssenceStempInfo);
        _info_stream.Seek(0, SeekOrigin.Begin);
        BinaryReader _info_Reader = new BinaryReader(_info_stream);

        // Because the count is a single byte, at most 255 pairs can be described.
        byte iterationCount = _info_Reader.ReadByte();
        for (byte i = 0; i < iterationCount; i++)
        {
            byte _hero_essense_type = _info_Reader.ReadByte();
            byte _hero_essense_value = _info_Reader.ReadByte();

            Record_HeroEssenceStempInfo _record = GameKernel.GameDatabase.FindRecord("Table_Hero_EssenceStamp_Info", _hero_essense_type) as Record_HeroEssenceStempInfo;
            if (_record != null)
            {
                HeroEssenceStempInfoDesc desc = new HeroEssenceStempInfoDesc();
                // Step comes from the loop position, not from the number of records found, so a
                // pair whose type has no table record leaves a gap; if pair 2 is missing the map
                // holds keys 1 and 3.
                desc.Step = (SecureInt)(i + 1);
                desc.OptionType = _record.Type;
                // The option value is the record's minimum rate times the raw byte, made positive
                // and rounded to two places; a ValueRate_Min of 0.35 with a raw value of 7 gives
                // 2.45.
                float t_value = _record.ValueRate_Min * _hero_essense_value;
                desc.OptionValue = (SecureFloat)(float)Math.Round(Math.Abs(t_value), 2);
                desc.recodeInfo = _record;

                // Keys are i + 1 and i only grows, so Add cannot hit a duplicate key here.
                _stempInfo.Add(desc.Step, desc);
            }
        }

        return _stempInfo;
    }

    /// <summary>
    /// Asks the server to change the sell-protection flag of one hero, then applies the flag the
    /// server returns and refreshes that hero's inventory slot.
    /// </summary>
    public IEnumerator Coroutine_P_CHARACTER_PROHIBIT_SELLING(long char_no)
    {
        WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
        var arEncrypt = CryptoFacade.EncryptCallServiceEx<o_character_prohibit_selling, i_character_prohibit_selling, Game>(
        webFacade,
        new CryptoFacade.serviceMethod<o_character_prohibit_selling, i_character_prohibit_selling>(webFacade.Service.P_CHARACTER_PROHIBIT_SELLING),
        new CryptoFacade.encryptServiceMethod(webFacade.Service.BeginSP_CALL_RAW_GAME),
        new CryptoFacade.encryptServiceMethodEnd(webFacade.Service.EndSP_CALL_RAW_GAME),
        new i_character_prohibit_selling()
        {
            i_user_no = Player_Info.instance.User_no,
            i_char_no = char_no
        });
        yield return arEncrypt.coroutine;
        o_character_prohibit_selling output = arEncrypt.Value;

        if (output.o_result != 0)
        {
            int ret = output.o_result;
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        HeroInfo t_heroinfo = Player_Info.instance.FindHero(char_no);
        if (t_heroinfo != null)
        {
            // Any nonzero o_prohibit means locked; the state comes from the reply rather than
            // being flipped locally, so the client matches the server even if the two had drifted.
            bool bLock = Convert.ToBoolean(output.o_prohibit);
            t_heroinfo.SetCharDeleteLock(bLock);

            // The inventory panel is fetched with Get, not Show, so only an already existing panel
            // is refreshed.
            UIPanel_Inventory panel = PanelRoot.Get<UIPanel_Inventory>();
            panel.UpdateHeroItem(char_no);
        }
    }

    /// <summary>
    /// First step of moving a guest account onto a platform login: verifies the platform user id
    /// with the auth service and decides whether to ask before overwriting.
    /// </summary>
    public IEnumerator Coroutine_P_USER_OVERWRITE_VERIFY(string user_id, int platformType)
    {
        WebServiceFacade<Auth> webFacade = new WebServiceFacade<Auth>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        var arEncrypt = CryptoFacade.EncryptCallServiceEx<o_user_overwrite_verify, i_user_overwrite_verify, Auth>(
        webFacade,
        new CryptoFacade.serviceMethod<o_user_overwrite_verify, i_user_overwrite_verify>(webFacade.Service.P_USER_OVERWRITE_VERIFY),
        new CryptoFacade.encryptServiceMethod(webFacade.Service.BeginSP_CALL_RAW),
        new CryptoFacade.encryptServiceMethodEnd(webFacade.Service.EndSP_CALL_RAW),
        new i_user_overwrite_verify()
        {
            i_platform_user_id = user_id,
            i_platform_type = platformType
        });
        yield return arEncrypt.coroutine;
        o_user_overwrite_verify result_user_overwrite_verify = arEncrypt.Value;

        // On failure the error is shown and the platform session is logged out, so the player is
        // not left signed in to an account that cannot be linked.
        if (result_user_overwrite_verify.o_result != 0)
        {
            int ret = result_user_overwrite_verify.o_result;
            yield return RootScript.HandleLogicErrorWebService(result_user_overwrite_verify);
            KakaoNativeExtension.Instance.Logout(null, null);
            yield break;
        }
        
        // A returned nickname means the platform id already belongs to an account, so the player
        // must confirm with Yes before OnOverWriteYes proceeds; No only logs out.
        if (!string.IsNullOrEmpty(result_user_overwrite_verify.o_nick_name))
        {
            string msg = string.Format(LocaleString.Find("Lobby.GuestLogin.Overwrite"), result_user_overwrite_verify.o_nick_name);

            PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(msg, OnOverWriteYes, OnOverWriteNo, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
        }
        else
        {
            // With no existing nickname there is nothing to lose, so the overwrite starts without
            // a prompt.
            OnOverWriteYes();
        }
    }

    /// <summary>
    /// Shows the sync loading panel first; Coroutine_P_USER_OVERWRITE hides it once the server
    /// replies.
    /// </summary>
    void OnOverWriteYes()
    {
        PanelRoot.Show<UIPanel_SyncLoading>();
        RootScript.StartRootCoroutine(Coroutine_P_USER_OVERWRITE());

    }

    void OnOverWriteNo()
    {
        KakaoNativeExtension.Instance.Logout(null, null);
    }

    /// <summary>
    /// Links the current user number to the platform id, passing the local user id of the native
    /// login extension as the source id, and on success clears the guest flag and asks the player
    /// to confirm a restart.
    /// </summary>
    public IEnumerator Coroutine_P_USER_OVERWRITE()
    {
        WebServiceFacade<Auth> webFacade = new WebServiceFacade<Auth>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        var arEncrypt = CryptoFacade.EncryptCallServiceEx<o_user_overwrite, i_user_overwrite, Auth>(
        webFacade,
        new CryptoFacade.serviceMethod<o_user_overwrite, i_user_overwrite>(webFacade.Service.P_USER_OVERWRITE),
        new CryptoFacade.encryptServiceMethod(webFacade.Service.BeginSP_CALL_RAW),
        new CryptoFacade.encryptServiceMethodEnd(webFacade.Service.EndSP_CALL_RAW),
        new i_user_overwrite()
        {
            i_user_no = user_no,
            i_platform_type = PlatformType,
            i_platform_user_id = PlatformUserID,
            i_src_platform_type = 10,
            i_src_platform_user_id = KakaoLocalUser.Instance.userId
        });
        yield return arEncrypt.coroutine;

        // The loading panel is hidden before the result is checked, so it closes on both success
        // and failure.
        if (PanelRoot.Contains<UIPanel_SyncLoading>())
        {
            PanelRoot.Hide<UIPanel_SyncLoading>();
        }

        o_user_overwrite result_user_overwrite = arEncrypt.Value;

        // Failure logs the platform session out, matching the verify step, so a later attempt
        // starts from a signed-out state.
        if (result_user_overwrite.o_result != 0)
        {
            int ret = result_user_overwrite.o_result;
            yield return RootScript.HandleLogicErrorWebService(result_user_overwrite);
            KakaoNativeExtension.Instance.Logout(null, null);
            yield break;
        }

        // Clearing isGuestLogin before the restart makes the reloaded game treat the player as a
        // platform login.
        GameOption.isGuestLogin = false;

        UIPanel_Message_Confirm ui_panel =  PanelRoot.Show<UIPanel_Message_Confirm>();
        ui_panel.ShowMessage(LocaleString.Find("Lobby.GuestLogin.OverwriteOK"), OnOverWriteOK);
    }

    /// <summary>
    /// Restarts the session after a successful overwrite: the socket client is readied for
    /// teardown, the player singleton is reinitialized, and the Patch level is loaded so the game
    /// starts again under the new login.
    /// </summary>
    void OnOverWriteOK()
    {
        WebSocketClient.ReadyToDestroy();

        instance.Initialize();

        LevelFacade.LoadLevel("Patch");
    }

    /// <summary>
    /// Builds the locale key from the zero-based party enum value plus one; a partyGroup of 0 looks
    /// up "Common.Party1".
    /// </summary>
    public string GetCurrentPartyName(ePartyGroup partyGroup)
    {
        return LocaleString.Find(string.Format("Common.Party{0}", ((int)partyGroup + 1)));
    }

    #region Common_Function
        /// <summary>
        /// Builds an item with CreateEquipItem and registers it in m_EquipItemList by item_no.
        /// Returns null when the description is null or its table record is missing.
        /// </summary>
        public EquipItemInfo CreateEquipItemInfo(CreateEquipItemDesc i_Desc)
        {
            EquipItemInfo retItem = CreateEquipItem(i_Desc);
            if (retItem == null)
            {
                return null;
            }

            // If the item number is already registered, the stored entry is kept and the freshly
            // built object is still returned, so the caller and the list then hold different
            // objects for the same item_no.
            if (!m_EquipItemList.ContainsKey(retItem.item_no))
            {
                m_EquipItemList.Add(retItem.item_no, retItem);
            }
            return retItem;
        }

    /// <summary>
    /// Builds an EquipItemInfo from a description and its Table_EquipItem_Info record without
    /// registering it. The description's itemEffectValues list is consumed in order: first the
    /// fixed item effects, then the ability effects.
    /// </summary>
    public EquipItemInfo CreateEquipItem(CreateEquipItemDesc i_Desc)
    {
        if (i_Desc == null)
        {
            return null;
        }

        EquipItemInfo retItem = null;

        Record_EquipItem_Info recordEquipItem = GameKernel.GameDatabase.FindRecord("Table_EquipItem_Info", i_Desc.item_index) as Record_EquipItem_Info;
        if (recordEquipItem != null)
        {
            retItem = new EquipItemInfo();
            retItem.Clear();
            retItem.recordEquipItemInfo = recordEquipItem;

            retItem.item_no = i_Desc.item_no;
            retItem.enchant_lv = i_Desc.item_enchant_lv;
            retItem.enchant_point = i_Desc.enchant_point;
            retItem.isLocked = i_Desc.item_isLock;

            // The first EquipItemList.Length entries of itemEffectValues are copied into new
            // effect objects; the list must hold at least that many entries or indexing throws.
            if (recordEquipItem.EquipItemList != null)
            {
                //EquipItemOption
                int effectCount = recordEquipItem.EquipItemList.Length;

                retItem.itemEffectValues = new EquipItemEffectInfo[effectCount];
                for (int i = 0; i < effectCount; i++)
                {
                    retItem.itemEffectValues[i] = new EquipItemEffectInfo();
                    retItem.itemEffectValues[i].ValueName = i_Desc.itemEffectValues[i].ValueName;
                    retItem.itemEffectValues[i].value = i_Desc.itemEffectValues[i].value;
                }
                // Removing the consumed entries mutates the caller's description, so the same
                // description cannot be passed twice and produce the same item.
                i_Desc.itemEffectValues.RemoveRange(0, effectCount);
            }

            // Ability effects are taken only when the remaining count equals AbilityCount exactly;
            // with 3 base effects, an AbilityCount of 2 and 5 entries sent, 2 remain and are used,
            // while 6 entries would leave abilityEffectValues unset and only log a message.
            if (recordEquipItem.AbilityCount == i_Desc.itemEffectValues.Count)
            {
                retItem.abilityEffectValues = i_Desc.itemEffectValues.ToArray();
            }
            else
            {
                Debug.Log("Create abilityEffectValues server data different to client data");
            }
        }
        else
        {
            Debug.Log("CreateEquipItem fail " + i_Desc.item_index.ToString());
        }
        return retItem;
    }
    #endregion

}
