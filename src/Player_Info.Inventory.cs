/*
 * Works out team deck effects for the player's parties and keeps the hero, rune, equipment and
 * equipment-piece collections of Player_Info. For each party, the three heroes in the eLeader,
 * eParty_1 and eParty_2 slots give three hero indices. These are looked up first as a hero deck
 * effect, and then as a type deck effect if that finds nothing; the result is stored per party
 * group. Auto-equip takes a hero deck effect and, for each hero index the effect needs, picks the
 * strongest owned matching hero. It builds slot delete and set lists and sends them to the server
 * in one encrypted request. Only if that request succeeds does it apply the removals and
 * insertions locally and work out the effect again. The remaining methods are lookups and count
 * updates on dictionaries keyed by character number, rune index, item number or piece number, plus
 * builders that turn Table_Hero_Info records into HeroInfo objects.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using GameKernel;


public partial class Player_Info
{
    /// <summary>
    /// Visits every party group from eGroup_1 up to eGroup_Max, except eGroup_Monster, and records
    /// one effect index per group through InsertTeamDeckList. A group whose party list is null gets
    /// no entry. A group with fewer than three entries gets index 0. The coroutine never yields a
    /// value, so it runs to completion in its first step.
    /// </summary>
    public IEnumerator Coroutine_Load_TeamDeckEffect()
    {
        Dictionary<ePartySlot, HeroInfo>    partyList				= null;
        // Holds the effect index found for the current group; 0 is what the lookups return when
        // nothing matches.
        int									teamTeckIndex			= 0;
        int									value_1					= 0;
        int									value_2					= 0; 
        int									value_3				    = 0;

        for(ePartyGroup i = ePartyGroup.eGroup_1;(int)i < (int)ePartyGroup.eGroup_Max;i++)
        {
            if(i == ePartyGroup.eGroup_Monster)
            {
                continue;
            }
            partyList = GetPartyList(i);
            if(partyList == null)
            {
                continue;
            }
            // Count covers every entry in the dictionary, supporter slots included, not only the
            // three main slots.
            if(partyList.Count < 3)
            {
                teamTeckIndex  = 0;
                InsertTeamDeckList(i, teamTeckIndex);
                continue;
            }

			// These are reset for each group so that an empty main slot reads as 0 rather than as
			// the index left over from the previous group.
			value_1  = 0;
			value_2  = 0;
			value_3  = 0;
            foreach(KeyValuePair<ePartySlot,HeroInfo> keyValue in partyList)
            {
				// Only slot keys below 3 can feed the lookup; of those, eLeader, eParty_1 and
				// eParty_2 fill the first, second and third value.
				if((int)keyValue.Key >= 3)
				{
					continue;
				}

				if(keyValue.Key == ePartySlot.eLeader)
				{
					value_1 = keyValue.Value.index;
				}
				else if(keyValue.Key == ePartySlot.eParty_1)
				{
					value_2 = keyValue.Value.index;
				}
				else if(keyValue.Key == ePartySlot.eParty_2)
				{
					value_3 = keyValue.Value.index;
				}
            }

            // The hero deck table is tried first, and the type deck table only when that returns
            // 0. For example, with leader 1001, party_1 1002 and party_2 1003 and no hero deck
            // record for that trio, the type lookup receives the same three indices.
            teamTeckIndex = FindTeamDeckEffectIndex(Record_TeamDeckEffect_Info.eDeckType.hero, value_1, value_2, value_3);
            if(teamTeckIndex == 0)
            {
                teamTeckIndex   = FindTeamDeckEffectIndex(Record_TeamDeckEffect_Info.eDeckType.type, value_1, value_2, value_3);
            }
            InsertTeamDeckList(i, teamTeckIndex);
        }
        yield break;
    }

    /// <summary>
    /// Same calculation as the load coroutine, but for the single party in ModePartyList. The
    /// result is stored for m_ModePartyGroup through UpdateTeamDeckList rather than
    /// InsertTeamDeckList.
    /// </summary>
    public IEnumerator Coroutine_Update_Current_ModeTeamDeckEffect()
    {
        int teamTeckIndex   = 0;

        int value_1         = 0;
        int value_2         = 0; 
        int value_3         = 0;

        // A party with fewer than three entries gets index 0 and the method stops here.
        if (ModePartyList.Count < 3)
        {
            teamTeckIndex  = 0;
            UpdateTeamDeckList(m_ModePartyGroup, teamTeckIndex);
            yield break;
        }

        foreach (KeyValuePair<ePartySlot,HeroInfo> keyValue in ModePartyList)
        {
			if((int)keyValue.Key >= 3)
			{
				continue;
			}

			if(keyValue.Key == ePartySlot.eLeader)
			{
				value_1 = keyValue.Value.index;
			}
			else if(keyValue.Key == ePartySlot.eParty_1)
			{
				value_2 = keyValue.Value.index;
			}
			else if(keyValue.Key == ePartySlot.eParty_2)
			{
				value_3 = keyValue.Value.index;
			}
        }

        teamTeckIndex = FindTeamDeckEffectIndex(Record_TeamDeckEffect_Info.eDeckType.hero, value_1, value_2, value_3);
        if(teamTeckIndex == 0)
        {
            teamTeckIndex   = FindTeamDeckEffectIndex(Record_TeamDeckEffect_Info.eDeckType.type, value_1, value_2, value_3);
        }
        UpdateTeamDeckList(m_ModePartyGroup, teamTeckIndex);
    }

    /// <summary>
    /// Same calculation applied to CurrentPartyList, with the result stored for
    /// m_CurrentPartyGroup.
    /// </summary>
    public IEnumerator Coroutine_Update_Current_TeamDeckEffect()
    {
        int teamTeckIndex   = 0;

        int value_1         = 0;
        int value_2         = 0; 
        int value_3         = 0;

        if (CurrentPartyList.Count < 3)
        {
            teamTeckIndex  = 0;
            UpdateTeamDeckList(m_CurrentPartyGroup, teamTeckIndex);
            yield break;
        }

        foreach(KeyValuePair<ePartySlot,HeroInfo> keyValue in CurrentPartyList)
        {
			if((int)keyValue.Key >= 3)
			{
				continue;
			}

			if(keyValue.Key == ePartySlot.eLeader)
			{
				value_1 = keyValue.Value.index;
			}
			else if(keyValue.Key == ePartySlot.eParty_1)
			{
				value_2 = keyValue.Value.index;
			}
			else if(keyValue.Key == ePartySlot.eParty_2)
			{
				value_3 = keyValue.Value.index;
			}
        }

        teamTeckIndex = FindTeamDeckEffectIndex(Record_TeamDeckEffect_Info.eDeckType.hero, value_1, value_2, value_3);
        if(teamTeckIndex == 0)
        {
            teamTeckIndex   = FindTeamDeckEffectIndex(Record_TeamDeckEffect_Info.eDeckType.type, value_1, value_2, value_3);
        }
        UpdateTeamDeckList(m_CurrentPartyGroup, teamTeckIndex);
    }

    
    /// <summary>
    /// Rebuilds a party group around a hero deck effect. autoEquip_OK is cleared first and set to
    /// true only on the last line, so any early exit leaves it false. The early exits are: index 0,
    /// a missing record, a deck type other than hero, a practise hero in the pick, or a failed
    /// server call.
    /// </summary>
    public IEnumerator Coroutine_AutoEquip_TeamDeckEffect(ePartyGroup i_GropIndex, int i_TeamDeckEffectIndex)
    {
		autoEquip_OK						= false;
        if(i_TeamDeckEffectIndex == 0)
        {
            yield break;
        }

        Record_TeamDeckEffect_Info  recordTeamDeckEffectInfo = (Record_TeamDeckEffect_Info)GameKernel.GameDatabase.FindRecord("Table_TeamDeckEffect_Info", i_TeamDeckEffectIndex);
        if(recordTeamDeckEffectInfo == null)
        {
            yield break;
        }
        if(recordTeamDeckEffectInfo.DeckType != Record_TeamDeckEffect_Info.eDeckType.hero)
        {
            yield break;
        }

        //우선순위에 의한 파티덱 구성
        List<HeroInfo>   teamDeckList        = new List<HeroInfo>();
        // The three hero indices the effect record asks for, in the order they are tried.
        int[]               arrIndex            = new int[]
        {
            recordTeamDeckEffectInfo.Party_Value_1,
            recordTeamDeckEffectInfo.Party_Value_2,
            recordTeamDeckEffectInfo.Party_Value_3,
        };
        HeroInfo heroInfo               = null;
        for(int i = 0; i < arrIndex.Length; ++i)
        {
            // The strongest owned hero matching this index by IsSameHero. A pick that IsSameHero
            // matches against an already chosen hero is dropped, so the list holds at most one
            // hero per match.
            heroInfo = Find_FirstStrongSameHero(arrIndex[i]);
            if(heroInfo == null)
            {
                continue;
            }

            bool hasSameHero    = false;
            for(int idx = 0; idx < teamDeckList.Count; idx++)
            {
                if(teamDeckList[idx].IsSameHero(heroInfo))
                {
                    hasSameHero = true;
                    break;
                }
            }
            if(!hasSameHero)
            {
                teamDeckList.Add(heroInfo);
            }
        }

        // The effect needs all three heroes, so with fewer than three distinct picks the list is
        // emptied. The loops below then add nothing to either list, but the server request is
        // still sent with both lists empty.
        if(teamDeckList.Count < 3)
        {
            teamDeckList.Clear();
        }
        // Strongest first, because the slot loop below always takes element 0 for the next slot
        // that needs a hero.
        teamDeckList.Sort(new HeroInfoComparer_Strong());


        //==========================================================================
        // 공식대로 파티 영웅을 변경해준다.
        Dictionary<byte, long>   deleteList = new Dictionary<byte, long>();
        // Scans the supporter slots, from eSupporters_1 up to eMax, for heroes that are about to
        // fill a main slot, and marks those supporter slots for removal.
        for(ePartySlot slot = ePartySlot.eSupporters_1; slot < ePartySlot.eMax; slot++)
        {
            heroInfo   = FindParty(i_GropIndex, slot);
            if(heroInfo == null)
            {
                continue;
            }

            for(int i = 0; i < teamDeckList.Count; i++)
            {
                if(teamDeckList[i].char_no == heroInfo.char_no)
                {
                    // The break keeps each slot to a single Add, which matters because
                    // Dictionary.Add throws on a duplicate key.
                    deleteList.Add((byte)slot, heroInfo.char_no);
                    break;
                }

				// Outside the monster group, a supporter also counts as a match when its index has
				// the same value modulo 10000 and the same quotient by 1000000 as a chosen hero.
				// For example, 1020301 and 1050301 both give 301 and 1. The check reads
				// instance.CurrentPartyGroup, not i_GropIndex.
				if(instance.CurrentPartyGroup != ePartyGroup.eGroup_Monster )
				{
					if((Int32)teamDeckList[i].index%10000 == (Int32)heroInfo.index%10000
						&& (Int32)teamDeckList[i].index/1000000 == (Int32)heroInfo.index/1000000)
					{
						deleteList.Add((byte)slot, heroInfo.char_no);
						break;
					}
				}
            }
        }

        bool                    isParty     = false;
        Dictionary<byte, long>   setList     = new Dictionary<byte, long>();
        // Walks the main slots from eLeader up to, but not including, eSupporters_1. An occupant
        // that is one of the chosen heroes keeps its slot and is taken off the pending list. Any
        // other slot receives the strongest remaining pick in setList.
        for(ePartySlot slot = ePartySlot.eLeader; slot < ePartySlot.eSupporters_1; slot++)
        {
            heroInfo   = FindParty(i_GropIndex, slot);
            if(heroInfo != null)
            {
                for(int i = 0; i < teamDeckList.Count; i++)
                {
                    isParty = false;
                    if(teamDeckList[i].char_no == heroInfo.char_no)
                    {
                        teamDeckList.Remove(teamDeckList[i]);
                        isParty = true;
                        break;
                    }
                }
                // An occupied slot whose hero is not one of the picks is given the next pick in
                // setList, without a matching entry in deleteList.
                if(!isParty && 0 < teamDeckList.Count)
                {
                    // A practise hero cannot be placed. Both lists are discarded, a notice is
                    // shown and the coroutine ends before any server request, with autoEquip_OK
                    // still false.
                    if(teamDeckList[0].IsPractiseHero == true)
                    {
                        deleteList.Clear();
                        setList.Clear();
                        teamDeckList.Clear();
                        PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage(LocaleString.Find("Party.PractiseHeroFail_msg"), null, true);
                        yield break;
                    }
                    else
                    {
                        // setList is keyed by slot number and holds the character number to place
                        // there.
                        setList.Add((byte)slot, teamDeckList[0].char_no);
                        teamDeckList.Remove(teamDeckList[0]);
                    }
                }
            }
            else if(0 < teamDeckList.Count)
            {
                if(teamDeckList[0].IsPractiseHero == true)
                {
                    deleteList.Clear();
                    setList.Clear();
                    teamDeckList.Clear();
                    PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage(LocaleString.Find("Party.PractiseHeroFail_msg"), null, true);
                    yield break;
                }
                else
                {
                    setList.Add((byte)slot, teamDeckList[0].char_no);
                    teamDeckList.Remove(teamDeckList[0]);
                }
            }
        }

        
        //==========================================================================
        // 파티 공식 update ( 서버 처리 성공 )
        yield return RootScript.StartRootCoroutine(Coroutine_P_CHARACTER_PARTY_AUTODECK_U(i_GropIndex, deleteList, setList));
        // The outcome of the server request. If it failed, nothing is changed locally.
        if(b_P_CHARACTER_PARTY_AUTODECK_U == false)
        {
            deleteList.Clear();
            setList.Clear();
            yield break;
        }
        // Removals run before insertions, and each one is awaited before the next starts.
        foreach(KeyValuePair<byte, long>   keyValue in deleteList)
        {
            yield return RootScript.StartRootCoroutine(Coroutine_RemovePartyList(i_GropIndex, (ePartySlot)keyValue.Key, false));
        }
        foreach(KeyValuePair<byte, long>   keyValue in setList)
        {
            // A character number that is no longer in m_HeroList is skipped, not inserted.
            heroInfo               = FindHero(keyValue.Value);
            if(heroInfo != null)
            {
                yield return RootScript.StartRootCoroutine(Coroutine_InsertPartyList(i_GropIndex, (ePartySlot)keyValue.Key, heroInfo, false));
            }
        }

		// 마지막 파티쿼리 실행 후 효과 반영을 해준다
		Player_Info.ePartyGroup 			partyGroup 					= (Player_Info.ePartyGroup)i_GropIndex;
		// The group's party is read again after the local changes, and the effect is worked out
		// from what is actually seated. The result replaces i_TeamDeckEffectIndex, so it can
		// differ from the index that was requested.
		Dictionary<Player_Info.ePartySlot, HeroInfo> partyList 	= GetPartyList(partyGroup);

        
        //==========================================================================
        int                         value_1                     = 0;
        int                         value_2                     = 0; 
        int                         value_3                     = 0;

		{
	        foreach(KeyValuePair<ePartySlot,HeroInfo> keyValue in partyList)
	        {
				if((int)keyValue.Key >= 3)
				{
					continue;
				}

				if(keyValue.Key == ePartySlot.eLeader)
				{
					value_1 = keyValue.Value.index;
				}
				else if(keyValue.Key == ePartySlot.eParty_1)
				{
					value_2 = keyValue.Value.index;
				}
				else if(keyValue.Key == ePartySlot.eParty_2)
				{
					value_3 = keyValue.Value.index;
				}
	        }
		}	
        i_TeamDeckEffectIndex = FindTeamDeckEffectIndex(Record_TeamDeckEffect_Info.eDeckType.hero, value_1, value_2, value_3);
        if(i_TeamDeckEffectIndex == 0)
        {
            i_TeamDeckEffectIndex   = FindTeamDeckEffectIndex(Record_TeamDeckEffect_Info.eDeckType.type, value_1, value_2, value_3);
        }
        UpdateTeamDeckList(i_GropIndex, i_TeamDeckEffectIndex);
		autoEquip_OK						= true;
    }
    /// <summary>
    /// Packs the delete and set lists into one request and records success in
    /// b_P_CHARACTER_PARTY_AUTODECK_U. The flag is set to false first, so an invalid group or an
    /// error reply leaves it false for the caller to check after awaiting.
    /// </summary>
    public IEnumerator Coroutine_P_CHARACTER_PARTY_AUTODECK_U(ePartyGroup i_GropIndex, Dictionary<byte, long> i_DeleteList, Dictionary<byte, long> i_SetList)
    {
        b_P_CHARACTER_PARTY_AUTODECK_U = false;

        // Group values at or beyond eGroup_Max, and values that are not defined members of
        // ePartyGroup, are refused before anything is sent.
        if(i_GropIndex >= Player_Info.ePartyGroup.eGroup_Max || !Enum.IsDefined(typeof(ePartyGroup), i_GropIndex))
        {
            yield break;
        }

        //경고! 순서 변경 금지
        i_character_party_autodeck_u info	= new i_character_party_autodeck_u();
        info.i_user_no                      = user_no;
        info.i_group_no                     = (byte)i_GropIndex;

        // 인벤의 위치 설정 값(send)
        info.i_del_slot_no_1                = 255;
        // Fields that no list entry fills keep slot 255 and character 0.
        info.i_del_char_no_1                = 0L;
        info.i_del_slot_no_2                = 255;
        info.i_del_char_no_2                = 0L;
        info.i_del_slot_no_3                = 255;
        info.i_del_char_no_3                = 0L;

        info.i_set_slot_no_1                = 255;
        info.i_set_char_no_1                = 0L;
        info.i_set_slot_no_2                = 255;
        info.i_set_char_no_2                = 0L;
        info.i_set_slot_no_3                = 255;
        info.i_set_char_no_3                = 0L;

        if(i_DeleteList == null)
        {
            info.i_del_char_cnt             = 0;
        }
        else
        {
            // The count field carries the full dictionary count, while only the first three
            // entries in enumeration order have fields to be copied into.
            info.i_del_char_cnt             = (SByte)i_DeleteList.Count;
            byte   update   =   0;
            foreach(KeyValuePair<byte, long> item in i_DeleteList)
            {
                if(update == 0)
                {
                    info.i_del_slot_no_1    = item.Key;
                    info.i_del_char_no_1    = item.Value;
                }
                else if(update == 1)
                {
                    info.i_del_slot_no_2    = item.Key;
                    info.i_del_char_no_2    = item.Value;
                }
                else if(update == 2)
                {
                    info.i_del_slot_no_3    = item.Key;
                    info.i_del_char_no_3    = item.Value;
                }
                update++;
            }
        }

        if(i_SetList == null)
        {
            info.i_set_char_cnt             = 0;
        }
        else
        {
            // The set list is packed the same way as the delete list, into three slot and
            // character pairs.
            info.i_set_char_cnt             = (SByte)i_SetList.Count;
            byte   update   =   0;
            foreach(KeyValuePair<byte, long> item in i_SetList)
            {
                if(update == 0)
                {
                    info.i_set_slot_no_1    = item.Key;
                    info.i_set_char_no_1    = item.Value;
                }
                else if(update == 1)
                {
                    info.i_set_slot_no_2    = item.Key;
                    info.i_set_char_no_2    = item.Value;
                }
                else if(update == 2)
                {
                    info.i_set_slot_no_3    = item.Key;
                    info.i_set_char_no_3    = item.Value;
                }
                update++;
            }
        }

		//===============================================  서버 요청
		WebServiceFacade<Game> webFacade	= new WebServiceFacade<Game>();
		// The request goes through CryptoFacade over the raw game service call. The returned
		// coroutine is awaited, and its Value holds the decoded reply.
		CoroutineExention.Coroutine<o_character_party_autodeck_u>	arEncrypt	= 
			CryptoFacade.EncryptCallServiceEx<o_character_party_autodeck_u, 
			i_character_party_autodeck_u, Game>
			(
			webFacade,
			webFacade.Service.P_CHARACTER_PARTY_AUTODECK_U,
			webFacade.Service.BeginSP_CALL_RAW_GAME,
			webFacade.Service.EndSP_CALL_RAW_GAME,
			info
			);
		yield return arEncrypt.coroutine;
		o_character_party_autodeck_u   output  = arEncrypt.Value;
        // Any nonzero o_result counts as failure and is passed to the shared web-service error
        // handler.
        if(output.o_result != 0)
        {
            b_P_CHARACTER_PARTY_AUTODECK_U      = false;
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }
        b_P_CHARACTER_PARTY_AUTODECK_U      = true;
    }

    /// <summary>
    /// Collects owned heroes whose index equals i_index exactly and returns the strongest by
    /// HeroInfoComparer_Strong. A single match is returned without sorting, and no match returns
    /// null.
    /// </summary>
    HeroInfo Find_firstStrongHero(int i_index)
    {
        List<HeroInfo>  pList    = new List<HeroInfo>();
        foreach(KeyValuePair<long, HeroInfo>   pair in m_HeroList)
        {
            if(i_index == pair.Value.index)
            {
                pList.Add(pair.Value);
            }
        }
        if(pList.Count == 1)
        {
            return pList[0];
        }
        else if(1 < pList.Count)
        {
            pList.Sort(new HeroInfoComparer_Strong());
            return pList[0];
        }
        return null;
    }
    /// <summary>
    /// Same as Find_firstStrongHero, except that matching uses HeroInfo.IsSameHero with the index
    /// instead of exact equality.
    /// </summary>
    HeroInfo Find_FirstStrongSameHero(int i_index)
    {
        List<HeroInfo>  pList    = new List<HeroInfo>();
        foreach(KeyValuePair<long, HeroInfo>   pair in m_HeroList)
        {
            if(pair.Value.IsSameHero(i_index))
            {
                pList.Add(pair.Value);
            }
        }
        if(pList.Count == 1)
        {
            return pList[0];
        }
        else if(1 < pList.Count)
        {
            pList.Sort(new HeroInfoComparer_Strong());
            return pList[0];
        }
        return null;
    }

    // 새로운 영웅 리스트 만들어 넣기
    public void InitHeroBookNewList()
    {
        // Rebuilds m_NewHeroList from Table_Hero_NewList, keeping only values that are
        // Record_NewHeroInfo. InitHeroBookList reads this list, so this should run before it.
        m_NewHeroList.Clear();
        TableBase tableData = GameDatabase.FindTable("Table_Hero_NewList");

        Record_NewHeroInfo recordData = null;
        for (int i = 0; i < tableData.Values.Count; ++i)
        {
            recordData = tableData.Values[i] as Record_NewHeroInfo;

            if (recordData != null)
            {
                m_NewHeroList.Add(recordData);
            }
        }
    }

    // 영웅 도감 리스트 만들어 넣기
    public void InitHeroBookList()
    {
        // Rebuilds the hero book with one HeroInfo per hero record that is not an NPC and has an
        // Index above 1000. Each entry is created at maximum level, because CreateHero_ByIndex is
        // called without a level. Entries whose index appears in m_NewHeroList are flagged as new,
        // and each entry gets its event skill and formula.
        m_HeroBookList.Clear();

        TableBase tableData = GameDatabase.FindTable("Table_Hero_Info");

        Record_Hero_Info recordData = null;
        HeroInfo         heroInfo   = null;
        for (int i = 0; i < tableData.Values.Count; ++i)
        {
            recordData = tableData.Values[i] as Record_Hero_Info;

            if (recordData != null && !recordData.IsNpc && recordData.Index>1000)
            {
                heroInfo = CreateHero_ByIndex((int)recordData.Index);
                if (heroInfo != null)
                {
                    for (int j = 0; j < m_NewHeroList.Count; ++j)
                    {
                        if (heroInfo.index == m_NewHeroList[j].HeroIndex)
                        {
                            heroInfo.NewUpdateHero = true;
                            break;
                        }
                    }
                    heroInfo.event_skill = (SecureInt)m_Buff_UI_Manager.GetEventHeroBuffSKill((int)recordData.Index);
                    heroInfo.CreateFormula();
                    m_HeroBookList.Add(heroInfo);

                    // m_bNewHeroBook becomes true once any entry is added while the new-hero list
                    // is non-empty. Nothing here sets it back to false.
                    if (m_NewHeroList.Count > 0)
                    {
                        m_bNewHeroBook = true;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Looks up an owned hero by character number and returns null when it is absent.
    /// </summary>
    public HeroInfo FindHero(long i_char_no)
    {
        if (m_HeroList.ContainsKey(i_char_no) == true)
        {
            return m_HeroList[i_char_no];
        }
        return null;
    }
    /// <summary>
    /// Returns the first owned hero whose index equals i_index in dictionary enumeration order,
    /// with no preference for strength.
    /// </summary>
    public HeroInfo FindHero_Index(int i_index)
    {
        foreach(KeyValuePair<long, HeroInfo>   pair in m_HeroList)
        {
            if(i_index == pair.Value.index)
            {
                return pair.Value;
            }
        }
        return null;
    }
    /// <summary>
    /// Returns the first owned hero matched by IsSameHero in enumeration order; it is not
    /// necessarily the strongest, unlike Find_FirstStrongSameHero.
    /// </summary>
    public HeroInfo HasFirstSameHeroFromIndex(int i_index)
    {
        foreach(KeyValuePair<long, HeroInfo>   pair in m_HeroList)
        {
            if(pair.Value.IsSameHero(i_index))
            {
                return pair.Value;
            }
        }
        return null;
    }
    // 일반 정렬 할 때는 호출하지 말것(used를 false로 바꾸어주기 때문에 정렬을 초기화 합니다.)
    public void AllClearUsed_HeroList()
    {
        foreach(KeyValuePair<long, HeroInfo>   pair in m_HeroList)
        {
            pair.Value.used     = false;
        }
    }

    /// <summary>
    /// Sets selected to false on every owned hero.
    /// </summary>
    public void AllClearSelected_HeroList()
    {
        foreach(KeyValuePair<long, HeroInfo>   pair in m_HeroList)
        {
            pair.Value.selected     = false;
        }
    }


    
    void InitRuneList()
    {
    }
    // 룬 생성
    public RuneInfo CreateRune(int i_Index, int i_Count)
    {
        // Returns null and logs the index when Table_Rune_Info has no record for it; otherwise
        // returns a fresh RuneInfo holding the given count.
        RuneInfo runeInfo   = null;
        Record_Rune_Info recordRuneInfo = (Record_Rune_Info)GameKernel.GameDatabase.FindRecord("Table_Rune_Info", i_Index);
        if(recordRuneInfo != null)
        {
            runeInfo    = new RuneInfo();
            runeInfo.Clear();
            runeInfo.recordRuneInfo    = recordRuneInfo;
            runeInfo.count      = i_Count;
        }
        else
        {
            Debug.Log("CreateRune fail " + i_Index.ToString());
        }

        return runeInfo;
    }

    /// <summary>
    /// Sets the absolute count of a rune that is already held, or creates the entry when it is
    /// absent. When the record is missing, nothing is stored and null is returned.
    /// </summary>
    public RuneInfo InsertRuneList(int i_Index, int i_curCount)
    {
        RuneInfo   runeInfo    = null;
        if(m_RuneList.ContainsKey(i_Index) == true)
        {
            m_RuneList[i_Index].count    = i_curCount;
            runeInfo    = m_RuneList[i_Index];
        }
        else
        {
            runeInfo    = CreateRune(i_Index, i_curCount);
            if(runeInfo != null)
            {
                m_RuneList.Add(i_Index, runeInfo);
            }
        }
        return runeInfo;
    }

    /// <summary>
    /// Adds to the count of a rune that is already held. For example, 5 held plus 3 added gives 8.
    /// A rune not yet held is created with the added amount as its count.
    /// </summary>
    public RuneInfo AddRuneList(int i_Index, int i_AddCount)
    {
        RuneInfo   runeInfo    = null;
        if(m_RuneList.ContainsKey(i_Index) == true)
        {
            RuneInfo    findInfo    = m_RuneList[i_Index];
            findInfo.count          += i_AddCount;
            runeInfo    = m_RuneList[i_Index];
        }
        else
        {
            runeInfo    = CreateRune(i_Index, i_AddCount);
            if(runeInfo != null)
            {
                m_RuneList.Add(i_Index, runeInfo);
            }
        }
        return runeInfo;
    }

    /// <summary>
    /// Subtracts from a held rune. The entry is removed only when the count lands exactly on 0: 5
    /// minus 5 removes it, while 3 minus 5 leaves an entry with count -2. An index that is not held
    /// is ignored.
    /// </summary>
    public void RemoveRuneList(int i_Index, int i_Count)
    {
        if(m_RuneList.ContainsKey(i_Index) == true)
        {
            RuneInfo    findInfo    = m_RuneList[i_Index];
            findInfo.count          -= i_Count;
            if(m_RuneList[i_Index].count == 0)
            {
                m_RuneList.Remove(i_Index);
            }
        }
    }

    public RuneInfo FindRune(int i_Index)
    {
        if(m_RuneList.ContainsKey(i_Index) == true)
        {
            return m_RuneList[i_Index];
        }
        return null;
    }
    /// <summary>
    /// Removing an item number that is not in the list does nothing.
    /// </summary>
    public void RemoveEquipItemList(long i_item_no)
    {
        if(m_EquipItemList.ContainsKey(i_item_no) == true)
        {
            m_EquipItemList.Remove(i_item_no);
        }
    }

    public EquipItemInfo FindEquipItem(long i_item_no)
    {
        if(m_EquipItemList.ContainsKey(i_item_no) == true)
        {
            return m_EquipItemList[i_item_no];
        }
        return null;
    }

    /// <summary>
    /// An item number already in the list is left as it is; the new object does not replace it.
    /// </summary>
    public void InsertEquipItemList(EquipItemInfo equipItemInfo)
    {
        if(m_EquipItemList.ContainsKey(equipItemInfo.item_no) == false)
        {
            m_EquipItemList.Add(equipItemInfo.item_no, equipItemInfo);
        }
    }

    // 수련던전
    public PractiseInfo FindPractiseInfoList(int i_stage_no)
    {
        if(m_PractiseInfoList.ContainsKey(i_stage_no) == true)
        {
            return m_PractiseInfoList[i_stage_no];
        }
        return null;
    }

    /// <summary>
    /// Adds to the stored count, creating the entry when the piece number is new. For example, 2
    /// stored plus 3 gives 5.
    /// </summary>
    public void InsertEquipitemPieceList(sbyte i_itemPiece_no, int i_count)
    {
        if(m_EquipitemPieceList.ContainsKey(i_itemPiece_no) == false)
        {
			m_EquipitemPieceList.Add(i_itemPiece_no, i_count);
        }
        else
        {
			m_EquipitemPieceList[i_itemPiece_no] += i_count;
        }
    }
    /// <summary>
    /// A piece number with no entry reads as 0.
    /// </summary>
    public int GetEquipitemPieceList(sbyte i_itemPiece_no)
    {
        if(m_EquipitemPieceList.ContainsKey(i_itemPiece_no) == true)
        {
            return m_EquipitemPieceList[i_itemPiece_no];
        }
        return 0;
    }
    /// <summary>
    /// Overwrites the count only for a piece number already present, and removes the entry when the
    /// new count is 0. An absent piece number is not added.
    /// </summary>
    public void SetEquipitemPieceList(sbyte i_itemPiece_no, int i_count)
    {
        if(m_EquipitemPieceList.ContainsKey(i_itemPiece_no) == true)
        {
            m_EquipitemPieceList[i_itemPiece_no]   = i_count;
            if(m_EquipitemPieceList[i_itemPiece_no] == 0)
            {
                m_EquipitemPieceList.Remove(i_itemPiece_no);
            }
        }
    }

    /// <summary>
    /// Counts entries of CurrentPartyList whose slot value is at or above eSupporters_1; a null
    /// list gives 0.
    /// </summary>
    public int GetSupportersCount()
    {
        Dictionary<ePartySlot, HeroInfo>  currentList = this.CurrentPartyList;
        if(currentList == null)
        {
            return 0;
        }
        int count   = 0;
        foreach(KeyValuePair<ePartySlot, HeroInfo> pair in currentList)
        {
            if((int)pair.Key >= (int)ePartySlot.eSupporters_1)
            {
                count++;
            }
        }

        return count;
    }

    /// <summary>
    /// Same count as GetSupportersCount, taken over ModePartyList.
    /// </summary>
    public int GetModeSupportersCount()
    {
        Dictionary<ePartySlot, HeroInfo>  currentList = this.ModePartyList;
        if(currentList == null)
        {
            return 0;
        }
        int count   = 0;
        foreach(KeyValuePair<ePartySlot, HeroInfo> pair in currentList)
        {
            if((int)pair.Key >= (int)ePartySlot.eSupporters_1)
            {
                count++;
            }
        }

        return count;
    }

    /// <summary>
    /// Builds a HeroInfo from a creation descriptor and its Table_Hero_Info record. Returns null
    /// when the descriptor is null or the record is missing; a missing record is also logged.
    /// </summary>
    public HeroInfo CreateHero(CreateHeroDesc i_Desc)
    {
        if(i_Desc == null)
        {
            return null;
        }
        HeroInfo   heroInfo    = null;
        Record_Hero_Info recordHeroInfo = (Record_Hero_Info)GameKernel.GameDatabase.FindRecord("Table_Hero_Info", i_Desc.char_index);
        if(recordHeroInfo != null)
        {
            heroInfo    = new HeroInfo();
            heroInfo.Clear();
            heroInfo.recordHeroInfo    = recordHeroInfo;

            heroInfo.char_no            = i_Desc.char_no;
            heroInfo.index              = i_Desc.char_index;
            heroInfo.lv                 = i_Desc.char_level;
            heroInfo.exp                = i_Desc.char_exp;

            heroInfo.enchant_lv         = i_Desc.enchant_lv;
            heroInfo.enchant_exp        = i_Desc.enchant_exp;
            heroInfo.add_strength       = i_Desc.add_strength;    
            heroInfo.add_offensive      = i_Desc.add_offensive;   
            heroInfo.add_defensive      = i_Desc.add_defensive;   
            heroInfo.transcend_Step         = i_Desc.transcend_Step;

            heroInfo.used_totalbattle_week_no   = i_Desc.used_totalbattle_week_no;
            heroInfo.used_totalbattle_useCount  = i_Desc.used_totalbattle_useCount;
            heroInfo.is_used_totalbattle        = i_Desc.is_used_totalbattle;

            // Applies the sell lock and the essence stamp data from the descriptor.
            heroInfo.SetCharDeleteLock(i_Desc.prohibitSelling);
            heroInfo.SetEssenceStempInfo(i_Desc.ultimate_dataField,true);

            // Runs after transcend_Step and the other fields have been copied, so the transcend
            // update works from the descriptor's values.
            heroInfo.UpdateTranscend(false);
        }
        else
        {
            Debug.Log("CreateHero fail " + i_Desc.char_index.ToString());
        }
        return heroInfo;
    }

    /// <summary>
    /// Builds an unowned HeroInfo from a hero index. A level of 0, the default, means the record's
    /// LvMax; any other value is used as given. The fields not set here keep whatever
    /// HeroInfo.Clear gave them, and a missing record returns null.
    /// </summary>
    public HeroInfo CreateHero_ByIndex(int i_Index, int i_iLv = 0)
    {
        HeroInfo     heroInfo    = null;
        Record_Hero_Info recordHeroInfo = (Record_Hero_Info)GameKernel.GameDatabase.FindRecord("Table_Hero_Info", i_Index);
        if(recordHeroInfo != null)
        {
            heroInfo    = new HeroInfo();
            heroInfo.Clear();
            heroInfo.recordHeroInfo     = recordHeroInfo;

            if (i_iLv == 0)
            {
                heroInfo.lv = recordHeroInfo.LvMax;
            }
            else
            {
                heroInfo.lv = i_iLv;
            }
            heroInfo.index             = recordHeroInfo.Index;
        }
        else
        {
            Debug.Log("CreateHero fail " + i_Index.ToString());
        }

        return heroInfo;
    }

}
