/*
 * Builds the hero records that the client sends to the game server and reloads hero, party, rune
 * and event-buff state from it. Each server call follows one pattern: a new WebServiceFacade gets
 * EShdValue from CryptoFacade._header, CryptoFacade.EncryptCallServiceEx sends the request object,
 * the coroutine yields until the reply arrives, and a nonzero o_result is passed to
 * RootScript.HandleLogicErrorWebService. Coroutine_ReadHeroInfo runs the reads in a fixed order
 * because the party and character-rune reads find heroes by char_no, and those heroes are created
 * only by the character-list read. The logging coroutines and MakeUsedModeCharInfoList only take
 * party slots up to eParty_2. Coroutine_HeroOptionValue keeps a running order_no across its calls
 * for one game.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

using GameKernel;

public partial class Player_Info
{
    /// <summary>
    /// Returns one used_char_info for each ModePartyList slot whose key is at most eParty_2, then a
    /// friend entry when PartyFriend is set and includeFriend is true. The method reads
    /// Player_Info.instance rather than this object. The friend entry never sets char_exp, so it
    /// keeps the field's default.
    /// </summary>
    public List<used_char_info> MakeUsedModeCharInfoList(bool includeFriend = true)
    {
        List<used_char_info> result = new List<used_char_info>();

        foreach(var pair in Player_Info.instance.ModePartyList)
        {
            // The slot enum is compared as an int, so every slot declared after eParty_2 is
            // skipped, and the result depends on the enum's declared order.
            if ((int)pair.Key > (int)Player_Info.ePartySlot.eParty_2)
            {
                continue;
            }

            // Each rune key is used directly as an array index, so it must be below
            // s_rune_max_count. Empty slots stay 0; for example, runes at keys 0 and 2 give
            // [index0, 0, index2, 0, ...].
            int[] runeList = new int[Record_Rune_Info.s_rune_max_count];
            foreach(var rune in pair.Value.runeInfoList)
            {
                runeList[rune.Key] = rune.Value.recordRuneInfo.Index.Value;
            }

            // The grade, level and enchant values are narrowed to sbyte or byte, so they are
            // expected to fit those ranges (for example, 0 to 255 for the byte fields).
            result.Add(new used_char_info
            {
                slot_idx = (sbyte)pair.Key,
                char_no = pair.Value.char_no,
                char_index = (int)(pair.Value.index),
                char_grade = (sbyte)pair.Value.Class,
                char_level = (byte)(pair.Value.lv),
                enchant_level = (byte)pair.Value.enchant_lv.Value,
                enchant_level2 = (byte)pair.Value.transcend_Step.Value,
                char_exp = (int)pair.Value.exp,
                rune_list = runeList,
            });
        }

        // A null friend adds nothing, whatever includeFriend is.
        if (Player_Info.instance.PartyFriend != null)
        {
            if (includeFriend)
            {
                int[] runeList = new int[Record_Rune_Info.s_rune_max_count];
                foreach (var rune in Player_Info.instance.PartyFriend.runeInfoList)
                {
                    runeList[rune.Key] = rune.Value.recordRuneInfo.Index.Value;
                }

                // The friend always takes slot_idx 3, which sits after the party slots copied
                // above.
                result.Add(new used_char_info
                {
                    slot_idx = 3,
                    char_no = Player_Info.instance.PartyFriend.char_no,
                    char_index = (int)(Player_Info.instance.PartyFriend.index),
                    char_grade = (sbyte)Player_Info.instance.PartyFriend.Class,
                    char_level = (byte)(Player_Info.instance.PartyFriend.lv),
                    enchant_level = (byte)Player_Info.instance.PartyFriend.enchant_lv.Value,
                    enchant_level2 = (byte)Player_Info.instance.PartyFriend.transcend_Step.Value,
                    rune_list = runeList,
                });
            }
        }

        return result;
    }


    /// <summary>
    /// Fetches the active events and rebuilds both event-buff lists in m_Buff_UI_Manager. A null
    /// response ends the coroutine before anything is cleared, so the current lists stay as they
    /// are.
    /// </summary>
    public IEnumerator Coroutine_GAME_EVENT_R()
    {
        WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        CoroutineExention.Coroutine<o_game_event_r> async = CryptoFacade.EncryptCallServiceEx(webFacade, webFacade.Service.GAME_EVENT_R, webFacade.Service.BeginSP_CALL_RAW_GAME, webFacade.Service.EndSP_CALL_RAW_GAME, new i_game_event_r());
        yield return async.coroutine;
        var output = async.Value;
        if (output == null)
        {
            yield break;
        }

        // Both lists are emptied before they are refilled, so an event that is missing from the
        // response disappears from the UI, and an event listed again is not inserted twice.
        m_Buff_UI_Manager.ClearBuffEventInfo();
        m_Buff_UI_Manager.ClearBuffEventHeroInfo();

        foreach (var item in output.events)
        {
            BuffInfo buffinfo = new BuffInfo();

            buffinfo.bEvent = true;
            // The server's event_type is cast straight to FunctionType, so the server codes must
            // match the enum's numeric values.
            buffinfo.buff_type = (BuffInfo.FunctionType)item.event_type;
            buffinfo.buff_value_1 = item.event_value_1;
            buffinfo.buff_value_2 = item.event_value_2;
            buffinfo.buff_value_3 = item.event_value_3;

            buffinfo.ex_option = item.ex_option;
            buffinfo.title = item.title;
            buffinfo.desc = item.body;
            buffinfo.use_period = item.use_period;
            buffinfo.start_time = item.start_time;
            buffinfo.end_time = item.end_time;


            // Only the types listed here get an icon name. Any other type, including EventHero, is
            // inserted without a sprite being set here.
            switch (buffinfo.buff_type)
            {
                case BuffInfo.FunctionType.StaminaPotion:
                    buffinfo.sprite = "icon_buff_s_event";
                    break;

                case BuffInfo.FunctionType.ExpPotion:
                    buffinfo.sprite = "icon_buff_exp_event";
                    break;

                case BuffInfo.FunctionType.GoldPotion:
                    buffinfo.sprite = "icon_buff_gold_event";
                    break;

                case BuffInfo.FunctionType.DailyGem:
                    buffinfo.sprite = "icon_buff_gem";
                    // A buff_value_1 of exactly 30 keeps "icon_buff_gem". Any other value, such as
                    // 100, switches the icon to "icon_buff_100gem".
                    if (buffinfo.buff_value_1 != 30)
                    {
                        buffinfo.sprite = "icon_buff_100gem";
                    }
                    break;

                case BuffInfo.FunctionType.DailyHeroGachaGrade:
                    buffinfo.sprite = "icon_buff_dailyherogacha";
                    break;

                // Both single-purchase discount types, regular and event, share one icon.
                case BuffInfo.FunctionType.CharacterBuyDiscount1Peice:
                case BuffInfo.FunctionType.EventCharacterBuyDiscount1Peice:
                    buffinfo.sprite = "icon_buff_hero1";
                    break;

                case BuffInfo.FunctionType.CharacterBuyDiscount11Peice:
                    buffinfo.sprite = "icon_buff_hero3";
                    break;
            }

            // EventHero events go to the separate hero list, and every other type goes to the
            // general event list.
            if (buffinfo.buff_type != BuffInfo.FunctionType.EventHero)
            {
                m_Buff_UI_Manager.InsertBuffEventInfo(buffinfo);
            }
            else
            {
                m_Buff_UI_Manager.InsertBuffEventHeroInfo(buffinfo);
            }
        }
    }

    /// <summary>
    /// Sends a stat snapshot of each party hero in slots up to eParty_2 for one game. When no hero
    /// qualifies, no request is made. A call with isStart restarts the order count, so each game's
    /// sequence must begin with such a call; otherwise the numbering continues from the previous
    /// game.
    /// </summary>
    public IEnumerator Coroutine_HeroOptionValue(Int64 game_no, string use_type, System.DateTime game_start_time, bool isStart, bool isEnd)
    {
        // isStart wins over isEnd. (true, true) gives "1", (false, true) gives "2", and (false,
        // false) gives "3".
        string log_type = isStart ? "1" : (isEnd ? "2" : "3");

        // order_no is a member that lives between calls. A start call sets it to 1, and the
        // following calls give 2, 3 and so on, which numbers the snapshots within a game.
        if (isStart)
        {
            order_no = 1;
        }
        else
        {
            ++order_no;
        }

        Dictionary<Player_Info.ePartySlot, HeroInfo> PartyList;
        // Only the exact string "O" reads the TotalBattleManager party. Any other use_type,
        // including a differently cased "o", reads CurrentPartyList.
        if (use_type.Equals("O"))
        {
            PartyList = TotalBattleManager.instance.CurrentParty;
        }
        else
        {
            PartyList = Player_Info.instance.CurrentPartyList;
        }

        List<hero_option_value> hero_option_values = new List<hero_option_value>();
        foreach (var character in PartyList)
        {
            if ((int)character.Key > (int)Player_Info.ePartySlot.eParty_2)
            {
                continue;
            }

            // Float stats are multiplied by 100 and truncated toward zero: an attackSpeed of 1.25
            // is sent as 125, and 0.337 as 33. The "all" resist and block fields are always sent
            // as 0.
            var option_value = new hero_option_value
            {
                i_char_no = character.Value.char_no,
                i_order_no = order_no,
                i_log_type = log_type,
                i_char_index = (int)character.Value.index,
                i_char_level = (sbyte)character.Value.lv.Value,
                i_char_enchant_level = (sbyte)character.Value.enchant_lv,

                i_hp = character.Value.HpMax,
                i_attackpower = character.Value.AttackPower,
                i_attackdefensivepower = character.Value.DefensivePower,
                i_magicpower = character.Value.MagicPower,
                i_magicdefensivepower = character.Value.MagicDefensivePower,

                i_movespeed = (int)(character.Value.formula.currentStatus.moveSpeed * 100.0f),
                i_attackspeed = (int)(character.Value.formula.currentStatus.attackSpeed * 100.0f),

                i_hp_recoveryPerDamage = (int)(character.Value.formula.currentStatus.hpRecoveryPerDamage * 100.0f),
                i_hp_damagereflection = (int)(character.Value.formula.currentStatus.damageReflection * 100.0f),

                i_critical = (int)(character.Value.formula.currentStatus.critical * 100.0f),
                i_criticalamprate = (int)(character.Value.formula.currentStatus.criticalAmpRate * 100.0f),
                i_skillcooltime = (int)(character.Value.formula.currentStatus.skillCoolTimeRate * 100.0f),
                i_typeskillcast = (int)(character.Value.formula.currentStatus.typeSkillCast * 100.0f),

                i_fireresistrate = (int)(character.Value.formula.currentStatus.GetResistRate(Hero_Formula_Info.eType.Fire) * 100.0f),
                i_iceresistrate = (int)(character.Value.formula.currentStatus.GetResistRate(Hero_Formula_Info.eType.Ice) * 100.0f),
                i_electricresistrate = (int)(character.Value.formula.currentStatus.GetResistRate(Hero_Formula_Info.eType.Electric) * 100.0f),
                i_earthresistrate = (int)(character.Value.formula.currentStatus.GetResistRate(Hero_Formula_Info.eType.Earth) * 100.0f),
                i_allresistrate = 0,

                i_firetypeskillblock = (int)(character.Value.formula.currentStatus.GetTypeSkillBlock(Hero_Formula_Info.eType.Fire) * 100.0f),
                i_icetypeskillblock = (int)(character.Value.formula.currentStatus.GetTypeSkillBlock(Hero_Formula_Info.eType.Ice) * 100.0f),
                i_electrictypeskillblock = (int)(character.Value.formula.currentStatus.GetTypeSkillBlock(Hero_Formula_Info.eType.Electric) * 100.0f),
                i_earthtypeskillblock = (int)(character.Value.formula.currentStatus.GetTypeSkillBlock(Hero_Formula_Info.eType.Earth) * 100.0f),
                i_alltypeskillblock = 0,
            };

            // Extra combat totals are filled in only for heroes that have an entry in
            // EndLevel_Info.addtionalHeroOptionValue. For the others, these fields keep their
            // defaults.
            if (EndLevel_Info.addtionalHeroOptionValue.ContainsKey(character.Value.char_no))
            {
                option_value.i_critical_real         = EndLevel_Info.addtionalHeroOptionValue[character.Value.char_no].CriticalRealRate;
                option_value.i_real_damage_acc       = (int)EndLevel_Info.addtionalHeroOptionValue[character.Value.char_no].accDamage;
                option_value.i_real_hp_min           = EndLevel_Info.addtionalHeroOptionValue[character.Value.char_no].RecordedMinHP;
                option_value.i_real_heal_acc         = (int)EndLevel_Info.addtionalHeroOptionValue[character.Value.char_no].accHeal;
                option_value.i_immu_cnt              = (int)EndLevel_Info.addtionalHeroOptionValue[character.Value.char_no].accImmuneCount;
            }

            hero_option_values.Add(option_value);
        }

        // An empty party, or one with only slots past eParty_2, sends nothing.
        if (hero_option_values.Count == 0)
        {
            yield break;
        }

        WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        var common_param = new i_hero_option_value_log_c
        {
            i_game_no = game_no,
            i_user_no = Player_Info.instance.User_no,
            i_start_time = game_start_time,
            i_use_type = use_type,
            values = hero_option_values.ToArray()
        };
        CoroutineExention.Coroutine<o_hero_option_value_log_c> async = CryptoFacade.EncryptCallServiceEx(webFacade, webFacade.Service.P_HERO_OPTION_VALUE_LOG, webFacade.Service.BeginSP_CALL_RAW_GAME, webFacade.Service.EndSP_CALL_RAW_GAME, common_param);
        yield return async.coroutine;
        var output = async.Value;
        // The reply is read without a null check. A nonzero result goes to the shared error
        // handler before the coroutine ends.
        if (output.o_result != 0)
        {
            yield return RootScript.HandleLogicErrorWebService<o_hero_option_value_log_c>(output);
            yield break;
        }
    }

    /// <summary>
    /// Logs one record for each current party hero in slots up to eParty_2 that has a matching
    /// formula status on the avatar player. Skill index, grade and max damage are always sent as 0,
    /// so each record only identifies the hero with its index, enchant and level.
    /// </summary>
    public IEnumerator Coroutine_SkillMaxDamageLogC(Int64 game_no, System.DateTime game_start_time)
    {
        List<skill_max_damage> skill_max_damages = new List<skill_max_damage>();
        foreach (var character in Player_Info.instance.CurrentPartyList)
        {
            if ((int)character.Key > (int)Player_Info.ePartySlot.eParty_2)
            {
                continue;
            }

            Formula_Status target_formular_status = null;
            // This is a linear search that stops at the first status whose hero has the same
            // char_no. A hero with no such status is left out of the log.
            foreach (var formularStatus in AvatarManager.instance.avatarPlayer.formula.statuses)
            {
                if (formularStatus.playHeroInfo.char_no == character.Value.char_no)
                {
                    target_formular_status = formularStatus;
                    break;
                }
            }
            if (target_formular_status == null)
            {
                continue;
            }

            var skill_max_damage = new skill_max_damage
            {
                i_char_no = target_formular_status.playHeroInfo.char_no,
                i_skill_index = 0,
                i_char_grade = 0,
                i_char_index = (int)character.Value.index,
                i_enchant_level = (sbyte)character.Value.enchant_lv,
                i_char_level = (sbyte)character.Value.lv,
                i_max_damage = 0
            };
            skill_max_damages.Add(skill_max_damage);
        }

        // When no hero matched, no request is sent.
        if (skill_max_damages.Count == 0)
        {
            yield break;
        }

        WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        var common_param = new i_game_skill_max_damage_log_c
        {
            i_game_no = game_no,
            i_user_no = Player_Info.instance.User_no,
            i_game_start_time = game_start_time,
            values = skill_max_damages.ToArray()
        };
        CoroutineExention.Coroutine<o_game_skill_max_damage_log_c> async = CryptoFacade.EncryptCallServiceEx(webFacade, webFacade.Service.P_GAME_SKILL_MAX_DAMAGE_LOG_C, webFacade.Service.BeginSP_CALL_RAW_GAME, webFacade.Service.EndSP_CALL_RAW_GAME, common_param);
        yield return async.coroutine;
        var output = async.Value;
        if (output.o_result != 0)
        {
            yield return RootScript.HandleLogicErrorWebService<o_game_skill_max_damage_log_c>(output);
            yield break;
        }
    }

    /// <summary>
    /// Each step is started as a root coroutine and awaited before the next one starts. The
    /// character list must come first, because the party and character-rune reads call FindHero and
    /// silently skip any hero that is not yet created. The buff, event, formula and deck-effect
    /// updates then run on the loaded heroes, and the total-battle refresh runs last.
    /// </summary>
    public IEnumerator Coroutine_ReadHeroInfo()
    {
        yield return RootScript.StartRootCoroutine(Coroutine_ReadCharacterList());
        yield return RootScript.StartRootCoroutine(Coroutine_ReadCharacterParty());
        yield return RootScript.StartRootCoroutine(Coroutine_P_CHARACTER_RUNE_R());
        yield return RootScript.StartRootCoroutine(Coroutine_P_MEMBER_RUNE_R());

        yield return RootScript.StartRootCoroutine(Coroutine_Update_HerosStatusUpBuff(true));
        yield return RootScript.StartRootCoroutine(Coroutine_Update_HerosEvent());
        yield return RootScript.StartRootCoroutine(Coroutine_Update_HerosFormula_ExtensionStatus());
        yield return RootScript.StartRootCoroutine(Coroutine_Load_TeamDeckEffect());

        yield return RootScript.StartRootCoroutine(TotalBattleManager.instance.Coroutine_RefreshInfo());
    }

    /// <summary>
    /// Clears the hero, equipment and training lists before the request, so a server error leaves
    /// them empty rather than stale. The reply is then applied in four passes: heroes, bag items,
    /// items equipped on heroes, and training groups.
    /// </summary>
    IEnumerator Coroutine_ReadCharacterList()
    {
        m_HeroList.Clear();
        m_EquipItemList.Clear();
        m_PractiseInfoList.Clear();

        WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        var common_param = new i_character_read
        {
            i_user_no = user_no,
        };
        CoroutineExention.Coroutine<o_character_read_v19> arEncrypt = CryptoFacade.EncryptCallServiceEx(webFacade, webFacade.Service.P_CHARACTER_READ, webFacade.Service.BeginSP_CALL_RAW_GAME, webFacade.Service.EndSP_CALL_RAW_GAME, common_param);
        yield return arEncrypt.coroutine;
        o_character_read_v19 output = arEncrypt.Value;
        if (output.o_result != 0)
        {
            yield return RootScript.HandleLogicErrorWebService<o_character_read_v19>(output);
            yield break;
        }

        // One descriptor is reused for every hero, and Clear at the start of each pass stops
        // fields from one hero carrying over to the next.
        CreateHeroDesc createHeroDesc = new CreateHeroDesc();
        foreach (character_info_v18 item in output.character_info_list)
        {
            createHeroDesc.Clear();
            createHeroDesc.char_no  = (item.char_no);
            createHeroDesc.char_index  = (item.char_index);
            createHeroDesc.char_level  = (item.char_level);
            createHeroDesc.char_exp  = (item.char_exp);
            createHeroDesc.enchant_lv = item.enchant_level;
            createHeroDesc.enchant_exp = item.enchant_exp;
            createHeroDesc.transcend_Step = item.enchant_level2;
            // ultimate_dataField defaults to an empty string and is replaced only by a non-empty
            // server value, so null is never stored.
            createHeroDesc.ultimate_dataField = string.Empty;
            createHeroDesc.used_totalbattle_week_no = item.used_all_out_war_week_no;
            createHeroDesc.used_totalbattle_useCount = item.used_all_out_war_count;
            createHeroDesc.is_used_totalbattle = item.is_used_all_out_war;

            if (!string.IsNullOrEmpty(item.ultimate_data))
            {
                createHeroDesc.ultimate_dataField  =(item.ultimate_data);
            }

            // Only a value of 1 marks the hero as locked against selling. Every other value means
            // unlocked.
            createHeroDesc.prohibitSelling = (item.prohibitSelling == 1) ? true : false;
            CreateHeroInfo(createHeroDesc);
        }

        CreateEquipItemDesc equipItemDesc = new CreateEquipItemDesc();
        // Bag items are created through CreateEquipItemInfo. The same descriptor is reused below
        // for equipped items.
        foreach (item_bag item in output.item_info_list)
        {
            equipItemDesc.Clear();

            equipItemDesc.item_no = item.item_no;
            equipItemDesc.item_index = item.item_index;
            equipItemDesc.item_enchant_lv = item.enchant_level;
            equipItemDesc.enchant_point = item.enchant_point;

            equipItemDesc.item_isLock = (item.prohibitSelling == 1) ? true : false;

            foreach (ability_info effect in item.ability_list)
            {
                EquipItemEffectInfo effectInfo = new EquipItemEffectInfo();
                effectInfo.ValueName = (Formula.eValue)effect.t;
                // The server value is converted to float before it is wrapped in SecureFloat.
                effectInfo.value = (SecureFloat)(float)effect.v;

                equipItemDesc.itemEffectValues.Add(effectInfo);
            }
            CreateEquipItemInfo(equipItemDesc);
        }

        // Equipped items are built through CreateEquipItem and attached to the hero's slot. This
        // pass runs after the hero loop so that FindHero can find the heroes. An unknown char_no,
        // a null item, or a null item result is skipped.
        foreach (character_item_slot heroEquipItem in output.item_slot_list)
        {
            HeroInfo heroInfo = FindHero(heroEquipItem.char_no);
            if (heroInfo != null)
            {
                item_bag equipItem = heroEquipItem.item_info;
                if (equipItem != null)
                {
                    equipItemDesc.Clear();

                    equipItemDesc.item_no = equipItem.item_no;
                    equipItemDesc.item_index = equipItem.item_index;
                    equipItemDesc.item_enchant_lv = equipItem.enchant_level;
                    equipItemDesc.enchant_point = equipItem.enchant_point;

                    equipItemDesc.item_isLock = (equipItem.prohibitSelling == 1) ? true : false;

                    foreach (ability_info effect in equipItem.ability_list)
                    {
                        EquipItemEffectInfo effectInfo = new EquipItemEffectInfo();
                        effectInfo.ValueName = (Formula.eValue)effect.t;
                        effectInfo.value = (SecureFloat)(float)effect.v;

                        equipItemDesc.itemEffectValues.Add(effectInfo);
                    }

                    var equipItemInfo = CreateEquipItem(equipItemDesc);
                    if (equipItemInfo != null)
                    {
                        heroInfo.InsertEquipItemInfo(heroEquipItem.slot, equipItemInfo);
                    }
                }
            }
        }

        // Each training group keeps its server group number and time along with its list of
        // slot-to-hero pairs.
        CreatePractiseInfoDesc practiseInfoDesc = new CreatePractiseInfoDesc();
        foreach (traning_info practiseInfo in output.traning_list)
        {
            practiseInfoDesc.Clear();
            practiseInfoDesc.practise_stageNum = practiseInfo.group_no;
            practiseInfoDesc.practise_expireTime = practiseInfo.upt_time;

            foreach (traing_slot_info partyInfo in practiseInfo.slot_list)
            {
                PractisePartyInfo practisePartyInfo = new PractisePartyInfo();
                practisePartyInfo.slotkey = partyInfo.slot_no;
                practisePartyInfo.char_no = partyInfo.char_no;

                practiseInfoDesc.party.Add(practisePartyInfo);
            }
            CreatePractiseInfo(practiseInfoDesc);
        }

        // This runs only after every training group from the reply has been created.
        CheckPractiseInfoEmptyList();
    }

    /// <summary>
    /// Clears all parties before the request, then inserts each server entry whose hero exists. The
    /// false argument is passed on every insert. Each insert is awaited before the next one starts,
    /// so the entries are applied in reply order.
    /// </summary>
    IEnumerator Coroutine_ReadCharacterParty()
    {
        AllClearPartyList();

        WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        var common_param = new i_character_party_r
        {
            i_user_no = user_no,
        };
        CoroutineExention.Coroutine<o_character_party_r> arEncrypt = CryptoFacade.EncryptCallServiceEx(webFacade, webFacade.Service.P_CHARACTER_PARTY_R, webFacade.Service.BeginSP_CALL_RAW_GAME, webFacade.Service.EndSP_CALL_RAW_GAME, common_param);
        yield return arEncrypt.coroutine;
        o_character_party_r output = arEncrypt.Value;
        if (output.o_result != 0)
        {
            yield return RootScript.HandleLogicErrorWebService<o_character_party_r>(output);
            yield break;
        }

        HeroInfo heroInfo = null;
        foreach (char_party_info item in output.char_party)
        {
            heroInfo = Player_Info.instance.FindHero(item.char_no);
            if (heroInfo != null)
            {
                // group_no and slot_no are cast straight to the enums, so the server numbers must
                // match their declared values.
                yield return RootScript.StartRootCoroutine(Coroutine_InsertPartyList((ePartyGroup)(item.group_no), (ePartySlot)(item.slot_no), heroInfo, false));
            }
        }
    }

    /// <summary>
    /// Uses the Shop service with the non-GAME raw call pair, unlike the character reads. The
    /// owned-rune list is emptied first, and entries with a count of 0 are skipped.
    /// </summary>
    IEnumerator Coroutine_P_MEMBER_RUNE_R()
    {
        m_RuneList.Clear();

        WebServiceFacade<Shop> webFacade = new WebServiceFacade<Shop>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        var common_param = new i_member_rune_r
        {
            i_user_no = user_no,
        };
        CoroutineExention.Coroutine<o_member_rune_r> arEncrypt = CryptoFacade.EncryptCallServiceEx(webFacade, webFacade.Service.P_MEMBER_RUNE_R, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW, common_param);
        yield return arEncrypt.coroutine;
        o_member_rune_r output = arEncrypt.Value;
        if (output.o_result != 0)
        {
            yield return RootScript.HandleLogicErrorWebService<o_member_rune_r>(output);
            yield break;
        }

        foreach (member_rune_info item in output.member_rune_list)
        {
            if (item.rune_count != 0)
            {
                InsertRuneList(item.rune_index, item.rune_count);
            }
        }
    }

    /// <summary>
    /// This list is not cleared here. Each entry creates a rune with a count of 1 and places it in
    /// the named slot of its hero. An unknown hero, or a null rune from CreateRune, is skipped. It
    /// needs the heroes from the character-list read.
    /// </summary>
    IEnumerator Coroutine_P_CHARACTER_RUNE_R()
    {
        WebServiceFacade<Shop> webFacade = new WebServiceFacade<Shop>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        var common_param = new i_character_rune_r
        {
            i_user_no = user_no,
        };
        CoroutineExention.Coroutine<o_character_rune_r> arEncrypt = CryptoFacade.EncryptCallServiceEx(webFacade, webFacade.Service.P_CHARACTER_RUNE_R, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW, common_param);
        yield return arEncrypt.coroutine;
        o_character_rune_r output = arEncrypt.Value;
        if (output.o_result != 0)
        {
            yield return RootScript.HandleLogicErrorWebService<o_character_rune_r>(output);
            yield break;
        }

        char_rune_info item;
        for (int i = 0; i < output.char_rune_list.Length; ++i)
        {
            item = output.char_rune_list[i];
            var heroInfo = FindHero(item.char_no);
            if (heroInfo != null)
            {
                var runeInfo = CreateRune(item.rune_index, 1);
                if (runeInfo != null)
                {
                    heroInfo.InsertRuneInfo(item.rune_slot, runeInfo);
                }
            }
        }
    }

    /// <summary>
    /// Sets the difficulty, then updates the lobby background, the saved preference, the difficulty
    /// panel and the world-map page.
    /// </summary>
    public void ChangeDifficulty(Player_Info.eDificulty difficulty)
    {
        Player_Info.instance.difficulty = difficulty;
        RootScript.Get<LobbyBGRoot>().SetBG(difficulty, false);
        // The preference key is the user number followed by ".Difficulty"; for example, user 1234
        // gets "1234.Difficulty". The enum is stored as its int value.
        PlayerPrefs.SetInt(Player_Info.instance.User_no + ".Difficulty", (int)difficulty);
        PanelRoot.Get<UIPanel_LevelDifficulty>().SetDifficulty(difficulty);
        WorldMapManager.instance.SetCurrentPageMove();
    }
}
