/*
 * Manages the player's heroes: builds hero objects from the hero table, keeps them in m_HeroList
 * keyed by char_no, refreshes their buff and extension values, and reads experience thresholds
 * from the exp tables. Party edits go to the game server as coroutines. Each one builds a request,
 * sends it through CryptoFacade.EncryptCallServiceEx, waits on the returned coroutine and passes
 * any nonzero o_result to RootScript.HandleLogicErrorWebService. Owned illustrations arrive as a
 * Base64 bit string in illustString, which SetHeroIllust expands into the two maps the ownership
 * queries read. The material checks and the MakeUsed...CharInfoList builders read the same hero
 * and party dictionaries.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class Player_Info
{
    /// <summary>
    /// Builds a standalone HeroInfo from the hero table record for i_iIndex. It is not added to
    /// m_HeroList and its char_no is not set. When no record exists it logs and returns null.
    /// Enchant and transcend default to 0 and are widened from byte, so they range from 0 to 255.
    /// </summary>
    public HeroInfo CreateHero_ByIndex(
        int i_iIndex,
        int i_iLv,
        int i_iAdd_strength,
        int i_iAdd_offensive,
        int i_iAdd_defensive,
        byte i_iEnchant = 0,
        byte i_iTranscend = 0)
    {
        HeroInfo heroInfo = (HeroInfo)null;
        // The pattern match both fetches the record and checks its type, so a missing record and a
        // record of another type both fall through to the else branch.
        if (GameKernel.GameDatabase.FindRecord("Table_Hero_Info", i_iIndex) is Record_Hero_Info record_Hero_Info)
        {
            heroInfo = new HeroInfo();
            // Clear is called before any field is assigned, so the values written below are the
            // last ones set on the new hero.
            heroInfo.Clear();
            heroInfo.recordHeroInfo = record_Hero_Info;
            heroInfo.index = (GameKernel.SecureInt)i_iIndex;
            heroInfo.lv = (GameKernel.SecureInt)i_iLv;
            heroInfo.enchant_lv = (GameKernel.SecureInt)(int)i_iEnchant;
            heroInfo.transcend_Step = (GameKernel.SecureInt)(int)i_iTranscend;
            heroInfo.add_strength = (GameKernel.SecureInt)i_iAdd_strength;
            heroInfo.add_offensive = (GameKernel.SecureInt)i_iAdd_offensive;
            heroInfo.add_defensive = (GameKernel.SecureInt)i_iAdd_defensive;
            // Called after transcend_Step and the stat bonuses are assigned, so it works on the
            // fully populated hero.
            heroInfo.UpdateTranscend(false);
        }
        else
            Debug.Log("CreateHeroActor fail " + i_iIndex.ToString());
        return heroInfo;
    }

    /// <summary>
    /// Fetches the exp table record by i_iExpTableIndex and scans its ExpList in order for the
    /// first entry whose Level equals i_iLv. The output stays 0 when the record is missing or no
    /// entry matches, so a missing level looks the same as a zero threshold. Example: with ExpList
    /// levels 1, 2, 3 and i_iLv = 2, the loop stops at index 1 and returns that entry's LevelUpExp.
    /// </summary>
    public void GetLevelUpExp(int i_iLv, int i_iExpTableIndex, out int o_iLevelUpExp)
    {
        o_iLevelUpExp = 0;
        // This is a direct cast, so a record of another type throws InvalidCastException. Only a
        // null lookup result reaches the log below.
        Record_Hero_Exp_Info record_Hero_Exp_Info = (Record_Hero_Exp_Info)GameKernel.GameDatabase.FindRecord("Table_Hero_Exp_Info", i_iExpTableIndex);
        if (record_Hero_Exp_Info != null)
        {
            for (int index = 0; index < record_Hero_Exp_Info.ExpList.Length; ++index)
            {
                if (i_iLv == (int)record_Hero_Exp_Info.ExpList[index].Level)
                {
                    o_iLevelUpExp = (int)record_Hero_Exp_Info.ExpList[index].LevelUpExp;
                    break;
                }
            }
        }
        else
            Debug.Log("not find recordHeroExpInfo");
    }

    /// <summary>
    /// User exp is keyed directly by level, one record per level, with no list to scan. A missing
    /// record leaves the output at 0.
    /// </summary>
    public void GetLevelUpUserExp(int i_iLevel, out int o_iLevelUpExp)
    {
        o_iLevelUpExp = 0;
        if (!(GameKernel.GameDatabase.FindRecord("Table_User_Exp_Info", i_iLevel) is Record_User_Exp_Info record_User_Exp_Info))
            return;
        o_iLevelUpExp = (int)record_User_Exp_Info.LevelUpExp;
    }

    /// <summary>
    /// Creates the hero through CreateHero and registers it under its char_no. If that char_no is
    /// already present, the existing entry is kept and the new object is returned without being
    /// stored. The caller's reference and the m_HeroList entry then differ.
    /// </summary>
    public HeroInfo CreateHeroInfo(CreateHeroDesc i_Desc)
    {
        HeroInfo heroInfo = this.CreateHero(i_Desc);
        if (heroInfo == null)
            return (HeroInfo)null;
        if (!this.m_HeroList.ContainsKey(heroInfo.char_no))
            this.m_HeroList.Add(heroInfo.char_no, heroInfo);
        return heroInfo;
    }

    /// <summary>
    /// Updates an already registered hero in place rather than replacing it, so references held
    /// elsewhere see the new values. Returns null and changes nothing when char_no is not in
    /// m_HeroList or char_index has no hero record. Both checks come before Refresh, so a failed
    /// update leaves the hero untouched.
    /// </summary>
    public HeroInfo CreateUpdateHeroInfo(CreateHeroDesc i_Desc)
    {
        if (!this.m_HeroList.ContainsKey(i_Desc.char_no))
            return (HeroInfo)null;
        Record_Hero_Info record_Hero_Info = GameKernel.GameDatabase.FindRecord("Table_Hero_Info", i_Desc.char_index) as Record_Hero_Info;
        if (record_Hero_Info == null)
            return (HeroInfo)null;
        // Refresh runs first, and every field below is written after it.
        this.m_HeroList[i_Desc.char_no].Refresh();
        this.m_HeroList[i_Desc.char_no].recordHeroInfo = record_Hero_Info;
        this.m_HeroList[i_Desc.char_no].char_no = i_Desc.char_no;
        this.m_HeroList[i_Desc.char_no].index = (GameKernel.SecureInt)i_Desc.char_index;
        this.m_HeroList[i_Desc.char_no].lv = (GameKernel.SecureInt)i_Desc.char_level;
        this.m_HeroList[i_Desc.char_no].transcend_Step = (GameKernel.SecureInt)(int)i_Desc.transcend_Step;
        this.m_HeroList[i_Desc.char_no].UpdateTranscend(false);
        this.m_HeroList[i_Desc.char_no].SetEssenceStempInfo(i_Desc.ultimate_dataField, false);
        // CreateFormula is the last step, called once level, index, transcend step and essence
        // data are all assigned.
        this.m_HeroList[i_Desc.char_no].CreateFormula();
        return this.m_HeroList[i_Desc.char_no];
    }

    /// <summary>
    /// Copies event buff skills from the buff UI manager onto every hero, and is skipped entirely
    /// when no event heroes are listed. Because the body ends in yield break, all the work happens
    /// on the first MoveNext, and only if the iterator is actually run.
    /// </summary>
    public IEnumerator Coroutine_Update_HerosEvent()
    {
        Player_Info playerInfo = this;
        if (playerInfo.m_Buff_UI_Manager.BuffEventHeroList.Count != 0)
        {
            int buff;
            using (Dictionary<long, HeroInfo>.Enumerator enumerator = playerInfo.m_HeroList.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    buff = playerInfo.m_Buff_UI_Manager.GetEventHeroBuffSKill((int)enumerator.Current.Value.index);
                    // A zero result leaves the hero's previous event_skill as it was, so this loop
                    // never resets a skill to zero.
                    if (buff != 0)
                        enumerator.Current.Value.event_skill = (GameKernel.SecureInt)buff;
                }
            }
        }
        yield break;
    }

    /// <summary>
    /// Applies the shop CharacterStatusUp buff value to every hero, the same value for all. When
    /// pass is true, formulas are not rebuilt here and stay as they were until CreateFormula is
    /// next called, for example by Coroutine_Create_HerosFormula.
    /// </summary>
    public IEnumerator Coroutine_Update_HerosStatusUpBuff(bool pass = false)
    {
        Player_Info playerInfo = this;
        int state_up_value = (int)playerInfo.m_Buff_UI_Manager.FindShopBuffInfoValue(BuffInfo.FunctionType.CharacterStatusUp);
        using (Dictionary<long, HeroInfo>.Enumerator enumerator = playerInfo.m_HeroList.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                enumerator.Current.Value.CharacterStatusUp = (GameKernel.SecureInt)state_up_value;
                if (!pass)
                    enumerator.Current.Value.CreateFormula();
            }
        }
        yield break;
    }

    /// <summary>
    /// Copies the user-level extension status onto every hero without rebuilding formulas. The
    /// value is read from the singleton Player_Info.instance rather than from this.
    /// </summary>
    public IEnumerator Coroutine_Update_HerosFormula_ExtensionStatus()
    {
        Player_Info playerInfo = this;
        using (Dictionary<long, HeroInfo>.Enumerator enumerator = playerInfo.m_HeroList.GetEnumerator())
        {
            while (enumerator.MoveNext())
                enumerator.Current.Value.ExtensionStatus = Player_Info.instance.UserLvExtensionInfo.CurrentStatus;
        }
        yield break;
    }

    /// <summary>
    /// Rebuilds formulas for every owned hero. Coroutine_Refresh_CurrentPartyFormula does the same
    /// only for heroes in CurrentPartyList.
    /// </summary>
    public IEnumerator Coroutine_Create_HerosFormula()
    {
        Player_Info playerInfo = this;
        using (Dictionary<long, HeroInfo>.Enumerator enumerator = playerInfo.m_HeroList.GetEnumerator())
        {
            while (enumerator.MoveNext())
                enumerator.Current.Value.CreateFormula();
        }
        yield break;
    }

    public IEnumerator Coroutine_Refresh_CurrentPartyFormula()
    {
        Player_Info playerInfo = this;
        using (Dictionary<Player_Info.ePartySlot, HeroInfo>.Enumerator enumerator = playerInfo.CurrentPartyList.GetEnumerator())
        {
            while (enumerator.MoveNext())
                enumerator.Current.Value.CreateFormula();
        }
        yield break;
    }

    /// <summary>
    /// Tells the server which party group is current and sends 1 or 0 to say whether the hero party
    /// and the monster party changed. The request is sent even when neither changed.
    /// </summary>
    public IEnumerator Coroutine_SaveCurrentPartyGroup()
    {
        Player_Info player_Info = this;
        byte main_group_update = 0;
        byte monster_group_update = 0;
        if (player_Info.IsHeroPartyChange)
            main_group_update = (byte)1;
        if (player_Info.IsMonsterPartyChange)
            monster_group_update = (byte)1;
        WebServiceFacade<Game> fac = new WebServiceFacade<Game>();
        fac.Service.EShdValue = CryptoFacade._header;
        // The request is encrypted and sent through the raw game call, and ar.Value holds the
        // response once ar.coroutine completes.
        CoroutineExention.Coroutine<o_character_party_group_u> ar = CryptoFacade.EncryptCallServiceEx<o_character_party_group_u, i_character_party_group_u, Game>(fac, (CryptoFacade.serviceMethod<o_character_party_group_u, i_character_party_group_u>)new CryptoFacade.serviceMethod<o_character_party_group_u, i_character_party_group_u>(fac.Service.P_CHARACTER_PARTY_GROUP_U), (CryptoFacade.encryptServiceMethod)new CryptoFacade.encryptServiceMethod(fac.Service.BeginSP_CALL_RAW_GAME), (CryptoFacade.encryptServiceMethodEnd)new CryptoFacade.encryptServiceMethodEnd(fac.Service.EndSP_CALL_RAW_GAME), new i_character_party_group_u()
        {
            i_user_no = player_Info.User_no,
            i_group_no = (byte)player_Info.m_CurrentPartyGroup,
            i_main_group_update = main_group_update,
            i_monster_group_update = monster_group_update
        });
        // Both change flags are cleared before the response arrives, so they stay false even when
        // the server reports an error.
        player_Info.IsHeroPartyChange = false;
        player_Info.IsMonsterPartyChange = false;
        yield return ar.coroutine;
        o_character_party_group_u o_character_party_group_u = ar.Value;
        // The cast to uint makes every nonzero code count as a failure, negatives included: -1
        // becomes 4294967295.
        if ((uint)o_character_party_group_u.o_result > 0U)
        {
            yield return RootScript.HandleLogicErrorWebService<o_character_party_group_u>(o_character_party_group_u);
        }
    }

    /// <summary>
    /// Swaps two occupied slots of one group, first on the server and then locally if the server
    /// accepts. It stops without a server call if either slot is empty or the group has no list. On
    /// success the local swap targets CurrentModePartyGroup when the team-setting panel reports a
    /// mode party, and CurrentPartyGroup otherwise. i_GropIndex is used only for the server
    /// request.
    /// </summary>
    public IEnumerator Coroutine_SwapPartyList(
        Player_Info.ePartyGroup i_GropIndex,
        Player_Info.ePartySlot i_eSlotA,
        Player_Info.ePartySlot i_eSlotB)
    {
        Player_Info player_Info = this;
        HeroInfo ObjA = player_Info.FindParty(i_GropIndex, i_eSlotA);
        if (ObjA == null)
            yield break;
        HeroInfo ObjB = player_Info.FindParty(i_GropIndex, i_eSlotB);
        if (ObjB == null)
        {
            yield break;
        }
        else
        {
            Dictionary<Player_Info.ePartySlot, HeroInfo> IPartyList = player_Info.GetPartyList(i_GropIndex);
            if (IPartyList == null)
            {
                yield break;
            }
            else
            {
                // IsPartyChange is set before the call and stays set whatever the server answers.
                player_Info.IsPartyChange = true;
                WebServiceFacade<Game> fac = new WebServiceFacade<Game>();
                CoroutineExention.Coroutine<o_character_party_swap_u> ar = CryptoFacade.EncryptCallServiceEx<o_character_party_swap_u, i_character_party_swap_u, Game>(fac, new CryptoFacade.serviceMethod<o_character_party_swap_u, i_character_party_swap_u>(fac.Service.P_CHARACTER_PARTY_SWAP_U), new CryptoFacade.encryptServiceMethod(fac.Service.BeginSP_CALL_RAW_GAME), new CryptoFacade.encryptServiceMethodEnd(fac.Service.EndSP_CALL_RAW_GAME), new i_character_party_swap_u()
                {
                    i_user_no = player_Info.User_no,
                    i_char_no_1 = ObjA.char_no,
                    i_slot_no_1 = (byte)i_eSlotA,
                    i_char_no_2 = ObjB.char_no,
                    i_slot_no_2 = (byte)i_eSlotB,
                    i_group_no = (byte)i_GropIndex
                });
                yield return ar.coroutine;
                o_character_party_swap_u o_character_party_swap_u = ar.Value;
                // The local SwapPartyList in the else branch runs only when the result is zero, so
                // a rejected swap leaves the local lists unchanged.
                if ((uint)o_character_party_swap_u.o_result > 0U)
                {
                    yield return RootScript.HandleLogicErrorWebService<o_character_party_swap_u>(o_character_party_swap_u);
                }
                else
                    Player_Info.instance.SwapPartyList(PanelRoot.Get<UIPanel_TeamSetting>().CheckModeParty() ? Player_Info.instance.CurrentModePartyGroup : Player_Info.instance.CurrentPartyGroup, i_eSlotA, i_eSlotB);
            }
        }
    }

    /// <summary>
    /// Saves the hero already placed locally in i_eSlot to the server. Nothing is sent unless
    /// FindParty finds that hero, so the local party must be updated before this runs. The request
    /// carries a snapshot of every slot in the group along with the changed slot.
    /// </summary>
    public IEnumerator Coroutine_SavePartyList(
        Player_Info.ePartyGroup i_GropIndex,
        Player_Info.ePartySlot i_eSlot)
    {
        Player_Info player_Info = this;
        HeroInfo hero = player_Info.FindParty(i_GropIndex, i_eSlot);
        if (hero == null)
            yield break;
        Dictionary<Player_Info.ePartySlot, HeroInfo> dictionary = player_Info.GetPartyList(i_GropIndex);
        if (dictionary == null)
            yield break;
        // Slot numbers run from 0 to maxSlot inclusive. The monster group gets 5 entries (0 to 4)
        // and every other group gets 3 (0 to 2).
        byte maxSlot = (byte)(i_GropIndex == Player_Info.ePartyGroup.eGroup_Monster ? 4 : 2);
        List<char_party_validation_info> validation_infos = new List<char_party_validation_info>();
        byte slot_no = 0;
        // Example: a normal group with heroes in slots 0 and 2 produces entries for slots 0, 1 and
        // 2, with slot 1 sent as an empty entry.
        while ((int)slot_no <= (int)maxSlot)
        {
            HeroInfo valid_hero = (HeroInfo)null;
            if (dictionary.TryGetValue((Player_Info.ePartySlot)slot_no, out valid_hero))
            {
                validation_infos.Add(new char_party_validation_info()
                {
                    slot_no = (int)slot_no,
                    char_no = valid_hero.char_no,
                    char_index = (int)valid_hero.index
                });
            }
            else
            {
                // Empty slots are still sent, as char_no 0 and char_index 0, so the list always
                // has exactly one entry per slot.
                validation_infos.Add(new char_party_validation_info()
                {
                    slot_no = (int)slot_no,
                    char_no = 0L,
                    char_index = 0
                });
            }
            ++slot_no;
        }
        WebServiceFacade<Game> fac = new WebServiceFacade<Game>();
        CoroutineExention.Coroutine<o_character_party_u> ar = CryptoFacade.EncryptCallServiceEx<o_character_party_u, i_character_party_u_v21, Game>(fac, new CryptoFacade.serviceMethod<o_character_party_u, i_character_party_u_v21>(fac.Service.P_CHARACTER_PARTY_U_V22), new CryptoFacade.encryptServiceMethod(fac.Service.BeginSP_CALL_RAW_GAME), new CryptoFacade.encryptServiceMethodEnd(fac.Service.EndSP_CALL_RAW_GAME), new i_character_party_u_v21()
        {
            i_user_no = player_Info.User_no,
            i_char_no = hero.char_no,
            i_slot_no = (byte)i_eSlot,
            i_group_no = (byte)i_GropIndex,
            i_char_index = (int)hero.index,
            party_info = validation_infos.ToArray()
        });
        yield return ar.coroutine;
        o_character_party_u o_character_party_u = ar.Value;
        if ((uint)o_character_party_u.o_result > 0U)
        {
            // On this specific result code, the local CurrentPartyList is emptied before the
            // shared error handler runs.
            if (o_character_party_u.o_result == 220060004)
                player_Info.CurrentPartyList.Clear();
            yield return RootScript.HandleLogicErrorWebService<o_character_party_u>(o_character_party_u);
        }
    }

    /// <summary>
    /// Deletes a slot on the server only when it is already empty locally, so the local removal
    /// must happen first. A slot that still holds a hero is logged as an error and nothing is sent.
    /// IsPartyChange is set before the call, whatever the outcome.
    /// </summary>
    public IEnumerator Coroutine_DeletePartyList(
        Player_Info.ePartyGroup i_GropIndex,
        Player_Info.ePartySlot i_eSlot)
    {
        Player_Info player_Info = this;
        HeroInfo hero = player_Info.FindParty(i_GropIndex, i_eSlot);
        if (hero != null)
        {
            Debug.LogError("slot not empty");
        }
        else
        {
            player_Info.IsPartyChange = true;
            WebServiceFacade<Game> fac = new WebServiceFacade<Game>();
            fac.Service.EShdValue = CryptoFacade._header;
            
            CoroutineExention.Coroutine<o_character_party_d> ar = CryptoFacade.EncryptCallServiceEx<o_character_party_d, i_character_party_d, Game>(fac, new CryptoFacade.serviceMethod<o_character_party_d, i_character_party_d>(fac.Service.P_CHARACTER_PARTY_D), new CryptoFacade.encryptServiceMethod(fac.Service.BeginSP_CALL_RAW_GAME), new CryptoFacade.encryptServiceMethodEnd(fac.Service.EndSP_CALL_RAW_GAME), new i_character_party_d()
            {
                i_user_no = player_Info.User_no,
                i_slot_no = (byte)i_eSlot,
                i_group_no = (byte)i_GropIndex
            });
            yield return ar.coroutine;
            o_character_party_d o_character_party_d = ar.Value;
            if ((uint)o_character_party_d.o_result > 0U)
            {
                yield return RootScript.HandleLogicErrorWebService<o_character_party_d>(o_character_party_d);
                // This log with the group and slot runs after the error handler coroutine has
                // finished.
                Debug.Log("err " + i_GropIndex + " " + i_eSlot);
            }
        }
    }

    /// <summary>
    /// Registers new hero indices as illustrations. An index is kept only if the player does not
    /// already own an illustration for that hero, it has not appeared earlier in the input, and it
    /// exists in the hero table. If none remain, no request is sent. The server receives the
    /// current illustString with the new indices and answers with the updated string.
    /// </summary>
    public IEnumerator Coroutine_UpdateIllust(int[] i_Index)
    {
        Player_Info player_Info = this;
        List<int> insertIndexList = new List<int>();
        int num;
        // Setting index = num + 1 after num = index amounts to a plain increment by one.
        for (int index = 0; index < i_Index.Length; index = num + 1)
        {
            if (!player_Info.OwnHeroIllustCheck(i_Index[index]) && !insertIndexList.Contains(i_Index[index]))
            {
                if (GameKernel.GameDatabase.FindRecord("Table_Hero_Info", (uint)i_Index[index]) is Record_Hero_Info)
                    insertIndexList.Add(i_Index[index]);
            }
            num = index;
        }
        if (insertIndexList.Count <= 0)
            yield break;
        WebServiceFacade<Game> fac = new WebServiceFacade<Game>();
        fac.Service.EShdValue = CryptoFacade._header;
        CoroutineExention.Coroutine<o_character_illust_check_u> ar = CryptoFacade.EncryptCallServiceEx<o_character_illust_check_u, i_character_illust_check_u, Game>(fac, new CryptoFacade.serviceMethod<o_character_illust_check_u, i_character_illust_check_u>(fac.Service.P_CHARACTER_ILLUST_CHECK_U), new CryptoFacade.encryptServiceMethod(fac.Service.BeginSP_CALL_RAW_GAME), new CryptoFacade.encryptServiceMethodEnd(fac.Service.EndSP_CALL_RAW_GAME), new i_character_illust_check_u()
        {
            i_user_no = player_Info.User_no,
            i_char_illust_old = player_Info.illustString,
            char_index_list = insertIndexList.ToArray()
        });
        yield return ar.coroutine;
        o_character_illust_check_u o_character_illust_check_u = ar.Value;
        if ((uint)o_character_illust_check_u.o_result > 0U)
        {
            // Touch input is re-enabled on any failure. Result 220230005 is then passed over
            // without the shared error handler.
            Player_Info.instance.useTouch(true);
            int result = o_character_illust_check_u.o_result;
            if (result != 220230005)
                yield return RootScript.HandleLogicErrorWebService<o_character_illust_check_u>(o_character_illust_check_u);
        }
        else
        {
            // On success, the new bit string replaces the old one and both maps are rebuilt from
            // it. Quest progress then receives the illustration count in args[0], with args[1]
            // left at 0. That count comes from m_IllustList, so it counts illustrations, not
            // heroes.
            player_Info.illustString = (string)o_character_illust_check_u.o_char_illust_new;
            player_Info.SetHeroIllust();
            int[] args = new int[2];
            args[0] = player_Info.m_IllustList.Count;
            QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.illust_hero_count, args);
        }
    }

    /// <summary>
    /// Rebuilds m_IllustList and m_IllustList_heroIndex from illustString. An empty string or a
    /// missing illust table returns before the maps are cleared, so their previous contents stay.
    /// Convert.FromBase64String throws FormatException on input that is not valid Base64.
    /// </summary>
    private void SetHeroIllust()
    {
        if (string.IsNullOrEmpty(this.illustString))
        {
            Debug.Log("i_illustList null or empty");
        }
        else
        {
            GameKernel.TableBase tableBase = GameKernel.GameDatabase.FindTable("Table_Hero_Illust");
            if (tableBase == null)
                return;
            this.m_IllustList.Clear();
            this.m_IllustList_heroIndex.Clear();
            // BitArray numbers bits from the lowest bit of the first byte. A decoded byte 0x05
            // therefore sets bits 0 and 2, selecting illust records 0 and 2. Each set bit is an
            // illust table index, not a hero index.
            BitArray bitArray = new BitArray(Convert.FromBase64String(this.illustString));
            for (int index = 0; index < bitArray.Length; ++index)
            {
                if (bitArray[index])
                {
                    // A set bit with no matching illust record is logged and skipped, and the rest
                    // of the bits are still read.
                    if (!(tableBase.Find((object)index) is Record_IllustInfo i_IllustInfo))
                        Debug.LogWarning("cannot find illust table index " + index);
                    else
                        this.InsertHeroIllust(i_IllustInfo);
                }
            }
        }
    }

    /// <summary>
    /// Adds the record to both maps, one keyed by illust index and one by hero index. Only the
    /// first illustration seen for a hero goes into the hero map, and later ones for the same hero
    /// are ignored there.
    /// </summary>
    private void InsertHeroIllust(Record_IllustInfo i_IllustInfo)
    {
        if (!this.m_IllustList.ContainsKey((int)i_IllustInfo.Index))
            this.m_IllustList.Add((int)i_IllustInfo.Index, i_IllustInfo);
        if (this.m_IllustList_heroIndex.ContainsKey((int)i_IllustInfo.HeroIndex))
            return;
        this.m_IllustList_heroIndex.Add((int)i_IllustInfo.HeroIndex, i_IllustInfo);
    }

    /// <summary>
    /// Looks up by illust index, not hero index, and returns null when that illustration is not
    /// owned.
    /// </summary>
    public Record_IllustInfo FindHeroIllust(int i_index)
    {
        Record_IllustInfo illust;
        if (this.m_IllustList.TryGetValue(i_index, out illust))
            return illust;
        return (Record_IllustInfo)null;
    }

    /// <summary>
    /// Ownership is checked per hero: this is true if any illustration for that hero index has been
    /// recorded.
    /// </summary>
    public bool OwnHeroIllustCheck(int i_HeroIndex)
    {
        if (this.m_IllustList_heroIndex == null)
            return false;
        return this.m_IllustList_heroIndex.ContainsKey(i_HeroIndex);
    }

    /// <summary>
    /// Counts distinct heroes that have an illustration. This can be lower than m_IllustList.Count
    /// when one hero has several.
    /// </summary>
    public int OwnHeroIllustCount()
    {
        if (this.m_IllustList_heroIndex == null)
            return 0;
        return this.m_IllustList_heroIndex.Count;
    }

    /// <summary>
    /// Gives each defined party group up to enum value 17 a leader when its leader slot is empty.
    /// Each insertion goes through Coroutine_InsertPartyList, and the loop waits for it to finish
    /// before moving on. Group 1 takes the first hero that the m_HeroList enumeration yields. Other
    /// groups reuse group 1's leader, or fall back to the first hero when group 1 has none. With no
    /// heroes, nothing is inserted.
    /// </summary>
    public IEnumerator SetDefaultPartyList()
    {
        // Values below 18 that are not members of the enum are skipped by Enum.IsDefined.
        for (Player_Info.ePartyGroup partyGroup = Player_Info.ePartyGroup.eGroup_1; (int)partyGroup < 18; ++partyGroup)
        {
            if (Enum.IsDefined(typeof(Player_Info.ePartyGroup), (object)partyGroup))
            {
                if (partyGroup == Player_Info.ePartyGroup.eGroup_1)
                {
                    HeroInfo heroInfo = this.FindParty(partyGroup, Player_Info.ePartySlot.eLeader);
                    if (heroInfo == null)
                    {
                        using (Dictionary<long, HeroInfo>.Enumerator enumerator = this.m_HeroList.GetEnumerator())
                        {
                            while (enumerator.MoveNext())
                            {
                                yield return RootScript.StartRootCoroutine(this.Coroutine_InsertPartyList(partyGroup, Player_Info.ePartySlot.eLeader, enumerator.Current.Value, true));
                                // The break limits each group to one insertion, so only the first
                                // enumerated hero is ever used.
                                break;
                            }
                        }
                    }
                }
                else
                {
                    HeroInfo heroInfo = this.FindParty(partyGroup, Player_Info.ePartySlot.eLeader);
                    if (heroInfo == null)
                    {
                        // Group 1's leader is looked up again for each group. It therefore
                        // reflects an insertion made earlier in this loop, provided that insertion
                        // updated the local party.
                        HeroInfo leaderInfo = this.FindParty(Player_Info.ePartyGroup.eGroup_1, Player_Info.ePartySlot.eLeader);
                        if (leaderInfo == null)
                        {
                            using (Dictionary<long, HeroInfo>.Enumerator enumerator = this.m_HeroList.GetEnumerator())
                            {
                                while (enumerator.MoveNext())
                                {
                                    yield return RootScript.StartRootCoroutine(this.Coroutine_InsertPartyList(partyGroup, Player_Info.ePartySlot.eLeader, enumerator.Current.Value, true));
                                    break;
                                }
                            }
                        }
                        else
                            yield return RootScript.StartRootCoroutine(this.Coroutine_InsertPartyList(partyGroup, Player_Info.ePartySlot.eLeader, leaderInfo, true));
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns true if some hero other than i_char_no is neither used nor targeted, stopping at the
    /// first match. Returns false for an empty list or when i_char_no is the only candidate. It
    /// reads the singleton's m_HeroList rather than this instance's.
    /// </summary>
    public bool HasStrengthenMaterialHero(long i_char_no)
    {
        bool flag = false;
        using (Dictionary<long, HeroInfo>.Enumerator enumerator = Player_Info.instance.m_HeroList.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                KeyValuePair<long, HeroInfo> current = enumerator.Current;
                if (current.Value.used)
                    continue;
                current = enumerator.Current;
                if (!current.Value.targeted)
                {
                    current = enumerator.Current;
                    if (i_char_no != current.Value.char_no)
                    {
                        flag = true;
                        break;
                    }
                    continue;
                }
            }
        }
        return flag;
    }

    /// <summary>
    /// Returns true if another hero that is neither used nor targeted has the same Class and the
    /// same enchant_lv as given. Every condition must hold, and the hero i_char_no itself never
    /// counts.
    /// </summary>
    public bool HasEvolutionMaterialHero(int i_class, int i_enchant_lv, long i_char_no)
    {
        bool flag = false;
        using (Dictionary<long, HeroInfo>.Enumerator enumerator = this.m_HeroList.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                KeyValuePair<long, HeroInfo> current = enumerator.Current;
                if (!current.Value.used)
                {
                    current = enumerator.Current;
                    if (!current.Value.targeted)
                    {
                        current = enumerator.Current;
                        if (current.Value.Class == i_class)
                        {
                            current = enumerator.Current;
                            if ((int)current.Value.enchant_lv == i_enchant_lv)
                            {
                                current = enumerator.Current;
                                if (i_char_no != current.Value.char_no)
                                {
                                    flag = true;
                                    break;
                                }
                                continue;
                            }
                            continue;
                        }
                        continue;
                    }
                    continue;
                }
            }
        }
        return flag;
    }

    /// <summary>
    /// Skips heroes that are used, targeted or delete-locked. A remaining hero qualifies in either
    /// of two ways. The first is the same Class and the same hero record index, excluding i_char_no
    /// itself. The second is the same Class, a Type equal to i_eType and IsTranscendPiKun set. The
    /// second test does not compare char_no, so i_char_no itself can satisfy it.
    /// </summary>
    public bool HasTranscendMaterialHero(
        int i_class,
        int i_index,
        long i_char_no,
        Hero_Formula_Info.eType i_eType)
    {
        bool flag = false;
        using (Dictionary<long, HeroInfo>.Enumerator enumerator = this.m_HeroList.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                KeyValuePair<long, HeroInfo> current = enumerator.Current;
                if (!current.Value.used)
                {
                    current = enumerator.Current;
                    if (!current.Value.targeted)
                    {
                        current = enumerator.Current;
                        if (!current.Value.IsCharDeleteLock)
                        {
                            current = enumerator.Current;
                            if (current.Value.Class == i_class)
                            {
                                current = enumerator.Current;
                                if ((int)current.Value.recordHeroInfo.Index == i_index)
                                {
                                    current = enumerator.Current;
                                    if (i_char_no != current.Value.char_no)
                                    {
                                        flag = true;
                                        break;
                                    }
                                }
                            }
                            // Reached whenever the first test fails, whether on class, on record
                            // index or on char_no.
                            current = enumerator.Current;
                            if (current.Value.Class == i_class)
                            {
                                current = enumerator.Current;
                                if (current.Value.Type == i_eType)
                                {
                                    current = enumerator.Current;
                                    if (current.Value.IsTranscendPiKun)
                                    {
                                        flag = true;
                                        break;
                                    }
                                    continue;
                                }
                                continue;
                            }
                            continue;
                        }
                        continue;
                    }
                    continue;
                }
            }
        }
        return flag;
    }

    /// <summary>
    /// Packages the current party for the server: one entry for each slot key from 0 to 2. The
    /// friend hero is added as slot 3 when PartyFriend is set and includeFriend is true. Both the
    /// party and the friend are read from the singleton instance, not from this.
    /// </summary>
    public List<used_char_info> MakeUsedCharInfoList(bool includeFriend = true)
    {
        List<used_char_info> usedCharInfoList = new List<used_char_info>();
        using (Dictionary<Player_Info.ePartySlot, HeroInfo>.Enumerator enumerator = instance.CurrentPartyList.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                KeyValuePair<Player_Info.ePartySlot, HeroInfo> current1 = enumerator.Current;
                if ((int)current1.Key <= 2)
                {
                    // Each rune's key is its position in rune_list, so keys must be below
                    // s_rune_max_count or the write throws IndexOutOfRangeException. Positions
                    // without a rune stay 0.
                    int[] numArray = new int[Record_Rune_Info.s_rune_max_count];
                    int key;
                    using (Dictionary<int, RuneInfo>.Enumerator enumerator1 = current1.Value.runeInfoList.GetEnumerator())
                    {
                        while (enumerator1.MoveNext())
                        {
                            KeyValuePair<int, RuneInfo> current2 = enumerator1.Current;
                            key = current2.Key;
                            current2 = enumerator1.Current;
                            numArray[key] = (int)current2.Value.recordRuneInfo.Index;
                        }
                    }
                    List<used_char_info> l = usedCharInfoList;
                    used_char_info usedCharInfo = new used_char_info();
                    key = (int)current1.Key;
                    int num = (int)(sbyte)key;
                    usedCharInfo.slot_idx = (sbyte)num;
                    usedCharInfo.char_no = current1.Value.char_no;
                    usedCharInfo.char_index = (int)current1.Value.index;
                    usedCharInfo.char_grade = (sbyte)current1.Value.Class;
                    usedCharInfo.char_level = (byte)(int)current1.Value.lv;
                    GameKernel.SecureInt enchantLv = current1.Value.enchant_lv;
                    usedCharInfo.enchant_level = (byte)(int)enchantLv;
                    // enchant_level2 carries the transcend step, narrowed to byte the same way as
                    // the enchant level.
                    enchantLv = current1.Value.transcend_Step;
                    usedCharInfo.enchant_level2 = (byte)(int)enchantLv;
                    usedCharInfo.char_exp = (int)current1.Value.exp;
                    usedCharInfo.rune_list = numArray;
                    l.Add(usedCharInfo);
                }
            }
        }
        if (instance.PartyFriend != null && includeFriend)
        {
            int[] numArray = new int[Record_Rune_Info.s_rune_max_count];
            using (Dictionary<int, RuneInfo>.Enumerator enumerator = instance.PartyFriend.runeInfoList.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    KeyValuePair<int, RuneInfo> current = enumerator.Current;
                    numArray[current.Key] = (int)current.Value.recordRuneInfo.Index;
                }
            }
            List<used_char_info> usedCharInfoList1 = usedCharInfoList;
            used_char_info usedCharInfo = new used_char_info();
            // The friend always takes slot 3, just past the party slots. Its char_exp is never
            // assigned, so it keeps its default value.
            usedCharInfo.slot_idx = (sbyte)3;
            usedCharInfo.char_no = instance.PartyFriend.char_no;
            usedCharInfo.char_index = (int)instance.PartyFriend.index;
            usedCharInfo.char_grade = (sbyte)instance.PartyFriend.Class;
            usedCharInfo.char_level = (byte)(int)instance.PartyFriend.lv;
            GameKernel.SecureInt enchantLv = instance.PartyFriend.enchant_lv;
            usedCharInfo.enchant_level = (byte)(int)enchantLv;
            enchantLv = instance.PartyFriend.transcend_Step;
            usedCharInfo.enchant_level2 = (byte)(int)enchantLv;
            usedCharInfo.rune_list = numArray;
            usedCharInfoList1.Add(usedCharInfo);
        }
        return usedCharInfoList;
    }

    /// <summary>
    /// Packages the monster party the same way, for slot keys 0 to 4, with no friend entry.
    /// </summary>
    public List<used_char_info> MakeUsedMonsterCharInfoList()
    {
        List<used_char_info> usedCharInfoList = new List<used_char_info>();
        using (Dictionary<Player_Info.ePartySlot, HeroInfo>.Enumerator enumerator = instance.MonsterPartyList.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                KeyValuePair<Player_Info.ePartySlot, HeroInfo> current1 = enumerator.Current;
                if ((int)current1.Key <= 4)
                {
                    int[] numArray = new int[Record_Rune_Info.s_rune_max_count];
                    using (Dictionary<int, RuneInfo>.Enumerator enumerator1 = current1.Value.runeInfoList.GetEnumerator())
                    {
                        while (enumerator1.MoveNext())
                        {
                            KeyValuePair<int, RuneInfo> current2 = enumerator1.Current;
                            numArray[current2.Key] = (int)current2.Value.recordRuneInfo.Index;
                        }
                    }
                    List<used_char_info> l = usedCharInfoList;
                    used_char_info usedCharInfo = new used_char_info();
                    int key = (int)current1.Key;
                    int num = (int)(sbyte)key;
                    usedCharInfo.slot_idx = (sbyte)num;
                    usedCharInfo.char_no = current1.Value.char_no;
                    usedCharInfo.char_index = (int)current1.Value.index;
                    usedCharInfo.char_grade = (sbyte)current1.Value.Class;
                    usedCharInfo.char_level = (byte)(int)current1.Value.lv;
                    GameKernel.SecureInt enchantLv = current1.Value.enchant_lv;
                    usedCharInfo.enchant_level = (byte)(int)enchantLv;
                    enchantLv = current1.Value.transcend_Step;
                    usedCharInfo.enchant_level2 = (byte)(int)enchantLv;
                    usedCharInfo.char_exp = (int)current1.Value.exp;
                    usedCharInfo.rune_list = numArray;
                    l.Add(usedCharInfo);
                }
            }
        }
        return usedCharInfoList;
    }
}
