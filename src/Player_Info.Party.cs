/*
 * Runs the post-login setup for the player and keeps the player's hero parties and team deck
 * effect lookups. Initialize_AfterLogin clears per-login lists, then yields a long chain of server
 * reads and manager initializations one at a time, in the order shown. It ends by building local
 * tables, including the team deck lookups that FindTeamDeckEffectIndex later reads. The party
 * methods work on per-group dictionaries from GetPartyList, keyed by ePartySlot. When heroes are
 * inserted or removed, they set each hero's used flag from GetPartyEnterState, which scans every
 * group. Play coins are synced from the server in Coroutine_ReadGamePlayBoard and re-estimated
 * each call of UpdatePlayCoins while logged in.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GameKernel;

public partial class Player_Info
{
    /// <summary>
    ///    로그인 한 이후에 한꺼번에 정보를 보내주기때문에
    ///    로그인 하고 초기화해야할 정보를 여기서 한다
    /// </summary>    
    public IEnumerator Initialize_AfterLogin()
    {
        // Empties the per-login start, reward and end lists before the server reads below fill
        // state again, so a repeated call starts from empty lists instead of appending.
        StartLevel_Info.Clear();
        Reward_Info.instance.RewardItemList.Clear();
        EndLevel_Info.Clear();

        // Each step is yielded before the next one starts, so these reads run one after another in
        // the order written.
        yield return RootScript.StartRootCoroutine(Coroutine_ReadEventDungeonInfo());
        yield return RootScript.StartRootCoroutine(Coroutine_ReadMailShopTable());
        yield return RootScript.StartRootCoroutine(Coroutine_ReadGamePlayBoard());

        // Only QuestManager's Initialize is a coroutine that is waited on here; the manager
        // Initialize calls after it are plain calls that return before the shop coroutines start.
        yield return RootScript.StartRootCoroutine(QuestManager.instance.Initialize());
        ShopManager.instance.Initialize();
        WorldMapManager.instance.Initialize();
        CommunityManager.instance.Initialize();
        ArenaManager.instance.Initialize();
        WaveManager.instance.Initialize();
        RankingManager.instance.Initialize();
        ChattingManager.instance.Initialize();
        ThumNailManager.instance.Initialize();
        MailManager.instance.Initialize();
        VisitFriendManager.instance.Initialize();
        SlangFilter.instance.Initialize();
        GuildManager.instance.Initialize();
        NoticeManager.instance.Initialize();
        TotalBattleManager.instance.Initialize();
        HallOfHeroesManager.instance.Initialize();

        
        // The shop list builders run only after ShopManager.Initialize above has returned.
        yield return RootScript.StartRootCoroutine(ShopManager.instance.Coroutine_CreatePremiumInfoList());
        yield return RootScript.StartRootCoroutine(ShopManager.instance.Coroutine_CreateMileageList());
        yield return RootScript.StartRootCoroutine(ShopManager.instance.Coroutine_CreateEventShopInfoList());
        yield return RootScript.StartRootCoroutine(ShopManager.instance.Coroutine_EventStore_Period());
        CRMManager.instance.Initialize();
        yield return RootScript.StartRootCoroutine(CRMManager.instance.Coroutine_CreatePopupShopInfoList());
        //CRM데이터 member 셋팅후 진행
        
        yield return RootScript.StartRootCoroutine(RankingManager.instance.Coroutine_P_GAME_RECORD_RANK_RESET_U());
        yield return RootScript.StartRootCoroutine(StageManager.instance.Coroutine_SetStageClear());
        
        yield return RootScript.StartRootCoroutine(RankingManager.instance.Coroutine_P_GAME_ROUND_MY_SCORE_R());
        yield return RootScript.StartRootCoroutine(RankingManager.instance.Coroutine_P_GAME_ROUND_TOP_SCORE_R());
        
        // 길드 개인 컨텐츠 시각 정보 확인
        yield return RootScript.StartRootCoroutine(ShopManager.instance.Coroutine_ReadFuntion_Period());
        
        yield return RootScript.StartRootCoroutine(instance.Coroutine_GAME_EVENT_R());
        
        yield return RootScript.StartRootCoroutine(ShopManager.instance.Coroutine_ITEM_BILLING_PURCHASE_SUMMARY_R());
        
        yield return RootScript.StartRootCoroutine(MailManager.instance.Coroutine_P_MAILBOX_USER_INVITE_INACTIVITY_C());
        
        yield return RootScript.StartRootCoroutine(MailManager.instance.Coroutine_MailCheck(true, true, true));
        
        yield return RootScript.StartRootCoroutine(NoticeManager.instance.Coroutine_CreateNoticeMessage());
        
        yield return RootScript.StartRootCoroutine(Coroutine_ReadEventMileageShop());
        
        yield return RootScript.StartRootCoroutine(HallOfHeroesManager.instance.Coroutine_P_HALL_OF_HERO_INFO_R());

        // The boss raid game can be null; the raid period request is made only when one exists,
        // and login setup continues without it otherwise.
        NetPlay_BossRaidGame netplaybossraid = NetGameMode.GetGameModet<NetBossRaidGameMode>().GetGame();
        if (null != netplaybossraid)
        {
            yield return RootScript.StartRootCoroutine(netplaybossraid.WebBossRaidPeriod());
        }

        
        // Local tables are built after every server read has finished. InitTeamDeckEffectInfo
        // fills the lookups that FindTeamDeckEffectIndex depends on, so it must run before any
        // team deck query.
        InitHeroBookNewList();
        InitHeroBookList();
        InitRuneList();

        SetHeroIllust();
        InitTeamDeckEffectInfo();       
        // The difficulty is stored per user under the key "<User_no>.Difficulty", for example
        // "1234.Difficulty". GetInt returns 0 when the key is absent, so 0 is treated as a first
        // run: it stores 1 and picks eEasy. Any other stored int is cast straight to eDificulty.
        if (PlayerPrefs.GetInt(instance.User_no + ".Difficulty") == 0)        
        {
            PlayerPrefs.SetInt(instance.User_no + ".Difficulty", 1);
            difficulty = eDificulty.eEasy;            
        }
        else
            difficulty = (eDificulty)PlayerPrefs.GetInt(instance.User_no + ".Difficulty");
        
        WorldMapManager.instance.isFirstOpen = false;
        
        // Party count setup runs last, after difficulty and all party-related data are in place.
        GameOption.SetPartyNum();
    }

    /// <summary>
    /// Resets only the managers listed here, plus the rank points, free gacha times and bless shop
    /// fields. The other managers initialized at login are not released by this method.
    /// </summary>
    public void Release()
    {
        VisitFriendManager.instance.Release();
        ShopManager.instance.Release();
        WorldMapManager.instance.Release();
        ArenaManager.instance.Release();
        WaveManager.instance.Release();
        RankingManager.instance.Release();

        arena_pre_rank_point = 0;
        wave_pre_rank_point = 0;
        monster_pre_rank_point = 0;
        
        // 무료 찬스 시간 초기화
        heroGacha_GemFreeChanceTime = 0;
        heroGacha_GoldFreeChanceTime = 0;

        BlessShopRemainTime = 0L;
        // Zeroes every element in place; the array itself is kept, so its length is unchanged.
        for (int i = 0; i < BlessShopRemainTimeExample.Length; ++i)
        {
            BlessShopRemainTimeExample[i] = 0L;
        }
        BlessShopBuyExam = false;
    }

    public void Update()
    {
        // Nothing is updated before login succeeds, so quest timers and tag info are not touched
        // while loginOK is false.
        if (!loginOK)
            return;

        QuestManager.instance.UpdateQuestTime();
        CommunityManager.instance.UpdateTagsInfo();
    }

    public void UpdatePlayCoin()
    {
        if (!loginOK)
            return;

        UpdatePlayCoins();
    }

    public IEnumerator Coroutine_ReadGamePlayBoard()
    {
        // A fresh facade is created per call, and the encryption header is set on it before the
        // request is built.
        WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        // The request carries only the user number. The begin/end pair is handed to
        // EncryptCallServiceEx, which exposes a coroutine to wait on and the decoded output as
        // Value.
        var asyncCall = CryptoFacade.EncryptCallServiceEx<o_game_play_board_r, i_game_play_board_r, Game>(
            webFacade,
            webFacade.Service.P_GAME_PLAY_BOARD_R_V21,
            webFacade.Service.BeginSP_CALL_RAW_GAME,
            webFacade.Service.EndSP_CALL_RAW_GAME,
            new i_game_play_board_r()
            {
                i_user_no = instance.User_no,
            });
        // Value is read only after this wait, once the call has completed.
        yield return asyncCall.coroutine;

        o_game_play_board_r endResultPlayBoardRead = asyncCall.Value;

        // A non-zero o_result is a logic error. It is passed to the shared handler and the
        // coroutine stops, so no coin is changed on failure.
        if (endResultPlayBoardRead.o_result != 0)
        {
            yield return RootScript.HandleLogicErrorWebService(endResultPlayBoardRead);
            yield break;
        }

        // Each board is matched to a coin by game_type through playCoinsByChargeType. Boards whose
        // type has no coin are skipped silently, and coins with no board keep their previous sync
        // info.
        foreach (play_board pBoardInfo in endResultPlayBoardRead.p_boards)
        {
            PlayCoin coin = null;
            if (playCoinsByChargeType.TryGetValue(pBoardInfo.game_type, out coin))
            {
                coin.SetServerSyncInfo(pBoardInfo.p_coin, pBoardInfo.passed_sec);
            }            
        }
    }

    /// <summary>
    /// Takes one DateTime.Now before the loop, so every coin is estimated against the same moment.
    /// </summary>
    public void UpdatePlayCoins()
    {
        System.DateTime now = System.DateTime.Now;

        foreach (PlayCoin coin in playCoins.Values)
        {
            // The flag is true for exactly the five coin types listed and false for every other
            // type. It is passed to UpdateEstimate unchanged.
            bool bFull = false;
            switch (coin.CoinType)
            {
                case PlayCoin.PlayCoinType.Pig:
                case PlayCoin.PlayCoinType.GuildDungeon:
                case PlayCoin.PlayCoinType.GuildGiantBoss:
                case PlayCoin.PlayCoinType.NetPlay:
                case PlayCoin.PlayCoinType.AphroditeQuest:
                    {
                        bFull = true;
                        break;
                    }
                default:
                        bFull = false;
                        break;                    
            }
            // Iterates playCoins, a separate dictionary from the playCoinsByChargeType one used
            // for server sync.
            coin.UpdateEstimate(now, bFull);    
        }        
    }

    /// <summary>
    ///    파티리스트 정보
    /// </summary>
    /// <param name="i_GropIndex"></param>
    /// <param name="i_ePartySlot1"></param>
    /// <param name="i_ePartySlot2"></param>
    public void SwapPartyList(ePartyGroup i_GropIndex, ePartySlot i_ePartySlot1, ePartySlot i_ePartySlot2)
    {
        // Two checks guard the group. The first rejects values at or above eGroup_Max and logs.
        // IsDefined then rejects values below the max that are not named members, for example a
        // negative cast.
        if ((int)ePartyGroup.eGroup_Max <= (int)i_GropIndex)
        {
            Debug.Log("GropIndex error : " + i_GropIndex.ToString());
            return;
        }

        if (!Enum.IsDefined(typeof(ePartyGroup), i_GropIndex))
            return;

        Dictionary<ePartySlot, HeroInfo> partyList = GetPartyList(i_GropIndex);
        if (null == partyList)
            return;

        // Both slots must already be filled. Swapping a hero into an empty slot is not done here;
        // the method just returns.
        if (!partyList.ContainsKey(i_ePartySlot1) || !partyList.ContainsKey(i_ePartySlot2))
            return;

        HeroInfo heroInfo1 = FindParty(i_GropIndex, i_ePartySlot1);
        HeroInfo heroInfo2 = FindParty(i_GropIndex, i_ePartySlot2);
        if (null == heroInfo1 || null == heroInfo2)
            return;

        // Both keys are removed before re-adding, because Dictionary.Add throws on an existing
        // key. Used flags are left alone since both heroes stay in the same group, and nothing is
        // saved or marked changed.
        partyList.Remove(i_ePartySlot1);
        partyList.Remove(i_ePartySlot2);

        partyList.Add(i_ePartySlot2, heroInfo1);
        partyList.Add(i_ePartySlot1, heroInfo2);
    }

    /// <summary>
    /// Places a hero into a slot. If the slot is occupied, the previous hero is removed first, and
    /// its used flag is recomputed from the groups it still belongs to. The new hero is always
    /// marked used. The server save runs only when i_save is set.
    /// </summary>
    public IEnumerator Coroutine_InsertPartyList(ePartyGroup i_GropIndex, ePartySlot i_ePartySlot, HeroInfo i_heroInfo, bool i_save)
    {
        if (null == i_heroInfo)
        {
            Debug.Log("i_heroInfo is null");
            yield break;
        }

        if ((int)ePartyGroup.eGroup_Max <= (int)i_GropIndex)
        {
            Debug.Log("GropIndex error : " + i_GropIndex.ToString());
            yield break;
        }

        if (!Enum.IsDefined(typeof(ePartyGroup), i_GropIndex))
            yield break;

        Dictionary<ePartySlot, HeroInfo> partyList = GetPartyList(i_GropIndex);
        if (null == partyList)
            yield break;

        if (partyList.ContainsKey(i_ePartySlot))
        {
            HeroInfo heroInfo = FindParty(i_GropIndex, i_ePartySlot);
            if (null == heroInfo)
            {
                Debug.Log("FindParty is null : " + i_ePartySlot.ToString());
                yield break;
            }
            // The flag is cleared and the hero removed before GetPartyEnterState runs, so the
            // check sees only other slots and groups. Example: a hero also in group 3 gets eOther
            // and keeps used = true.
            heroInfo.used = false;
            partyList.Remove(i_ePartySlot);
            ePartyEnterState state = GetPartyEnterState(heroInfo);
            if (ePartyEnterState.eEmpty != state)
            {
                heroInfo.used = true;
            }

            i_heroInfo.used = true;
            partyList.Add(i_ePartySlot, i_heroInfo);
        }
        else
        {
            i_heroInfo.used = true;
            partyList.Add(i_ePartySlot, i_heroInfo);
        }

        if (i_save)
        {
            // The save covers only this group and slot, and it is waited on before the coroutine
            // ends.
            yield return RootScript.StartRootCoroutine(Coroutine_SavePartyList(i_GropIndex, i_ePartySlot));
        }        
        
        yield break;
    }

    /// <summary>
    ///    파티리스트 삭제
    /// </summary>
    /// <param name="i_GropIndex"></param>
    /// <param name="i_ePartySlot"></param>
    public void RemovePartyList(ePartyGroup i_GropIndex, ePartySlot i_ePartySlot)
    {
        // Starts the removal without waiting and always asks for the server delete. A caller of
        // this method cannot know when the delete has finished.
        RootScript.StartRootCoroutine(Coroutine_RemovePartyList(i_GropIndex, i_ePartySlot, true));
    }

    public IEnumerator Coroutine_RemovePartyList(ePartyGroup i_GropIndex, ePartySlot i_ePartySlot, bool i_save = true)
    {
        if ((int)ePartyGroup.eGroup_Max <= (int)i_GropIndex)
        {
            Debug.Log("GropIndex error : " + i_GropIndex.ToString());
            yield break;
        }

        if (!Enum.IsDefined(typeof(ePartyGroup), i_GropIndex))
            yield break;

        Dictionary<ePartySlot, HeroInfo> partyList = GetPartyList(i_GropIndex);
        if (null == partyList)
            yield break;

        // Set as soon as the group is valid, even when the slot turns out to be empty and nothing
        // is removed.
        IsPartyChange = true;
        if (partyList.ContainsKey(i_ePartySlot))
        {
            HeroInfo heroInfo = FindParty(i_GropIndex, i_ePartySlot);
            if (null == heroInfo)
                yield break;

            // Same used-flag rule as in insert: clear the flag, remove the hero, then set it again
            // if the hero is still found in any group.
            heroInfo.used = false;
            partyList.Remove(i_ePartySlot);
            ePartyEnterState state = GetPartyEnterState(heroInfo);
            if (ePartyEnterState.eEmpty != state)
            {
                heroInfo.used = true;
            }
            
            // The delete request is sent only when a hero was actually removed from the slot.
            if (i_save)
            {
                yield return RootScript.StartRootCoroutine(Coroutine_DeletePartyList(i_GropIndex, i_ePartySlot));
            }
        }        
        yield break;
    }

    /// <summary>
    ///    파티리스트 체크
    /// </summary>
    /// <param name="i_heroInfo"></param>
    /// <returns></returns>
    public ePartyEnterState GetPartyEnterState(HeroInfo i_heroInfo)
    {
        // Walks every group value from eGroup_1 up to eGroup_Max, skipping unnamed values and null
        // lists. ContainsValue uses the default equality of HeroInfo. Only m_CurrentPartyGroup
        // counts as current; every other group, including the mode group, counts as other.
        bool bCurrent = false;
        bool bOther = false;

        for (ePartyGroup ePartyGroup = ePartyGroup.eGroup_1; ePartyGroup < ePartyGroup.eGroup_Max; ++ePartyGroup)
        {
            if (!Enum.IsDefined(typeof(ePartyGroup), ePartyGroup))
                continue;

            Dictionary<ePartySlot, HeroInfo> partyList = GetPartyList(ePartyGroup);
            if (null == partyList)
                continue;

            if (!partyList.ContainsValue(i_heroInfo))
                continue;

            if (m_CurrentPartyGroup == ePartyGroup)
                bCurrent = true;
            else
                bOther = true;
        }

        // Example: a hero found in the current group and in one other group returns eBoth. A hero
        // found in no group returns eEmpty.
        if (bCurrent && bOther)
            return ePartyEnterState.eBoth;
        else if (bCurrent)
            return ePartyEnterState.eCurrent;
        else if (bOther)
            return ePartyEnterState.eOther;

        return ePartyEnterState.eEmpty;
    }

    /// <summary>
    ///    새로운 용병이 있는지 체크
    /// </summary>
    /// <returns></returns>
    public bool IsNewHero()
    {
        // Returns at the first hero flagged new. An empty hero list gives false.
        foreach (KeyValuePair<long, HeroInfo> hero in m_HeroList)
        {
            if (hero.Value.new_hero)
                return true;
        }

        return false;
    }

    /// <summary>
    ///    새로운 룬이 있는지 체크
    /// </summary>
    /// <returns></returns>
    public bool IsNewRune()
    {
        foreach (KeyValuePair<int, RuneInfo> rune in m_RuneList)
        {
            if (rune.Value.newRune)
                return true;
        }
        return false;
    }

    /// <summary>
    ///    새로운 도감이 있는지 체크
    /// </summary>
    /// <returns></returns>
    public bool IsNewHeroBook()
    {
        // Returns a stored flag only; the flag is not recomputed here.
        return m_bNewHeroBook;
    }

    /// <summary>
    ///    현재 파티에 헤로 있나?
    /// </summary>
    /// <param name="i_heroInfo"></param>
    /// <returns></returns>
    public bool IsCurrentParty(HeroInfo i_heroInfo)
    {
        if (null == i_heroInfo)
            return false;

        // Uses CurrentPartyList, while the Mode variants below use ModePartyList. A null list
        // reads as the hero not being present.
        Dictionary<ePartySlot, HeroInfo> partyList = CurrentPartyList;
        if(null == partyList)
            return false;

        return partyList.ContainsValue(i_heroInfo);
    }

    public bool IsCurrentModeParty(HeroInfo i_heroInfo)
    {
        if (null == i_heroInfo)
            return false;

        Dictionary<ePartySlot, HeroInfo> partyList = ModePartyList;
        if (null == partyList)
            return false;

        return partyList.ContainsValue(i_heroInfo);
    }

    public bool HasCurrentPartyLeader()
    {
        Dictionary<ePartySlot, HeroInfo> partyList = CurrentPartyList;
        if (null == partyList)
            return false;

        // Only checks that the leader slot key exists; the value stored there is not examined.
        if (!partyList.ContainsKey(ePartySlot.eLeader))
            return false;

        return true;
    }

    public bool HasCurrentModePartyLeader()
    {
        Dictionary<ePartySlot, HeroInfo> partyList = ModePartyList;
        if (null == partyList)
            return false;

        if (!partyList.ContainsKey(ePartySlot.eLeader))
            return false;

        return true;
    }

    public bool HasPartyLeader(ePartyGroup i_GropIndex)
    {
        if ((int)ePartyGroup.eGroup_Max <= (int)i_GropIndex)
        {
            Debug.Log("GropIndex error : " + i_GropIndex.ToString());
            return false;
        }

        if (!Enum.IsDefined(typeof(ePartyGroup), i_GropIndex))
            return false;

        Dictionary<ePartySlot, HeroInfo> partyList = GetPartyList(i_GropIndex);
        if (null == partyList)
            return false;

        if (!partyList.ContainsKey(ePartySlot.eLeader))
            return false;

        return true;
    }

    /// <summary>
    ///    대상 파티 아무도 없나?
    /// </summary>
    /// <param name="i_GropIndex"></param>
    /// <returns></returns>
    public bool IsPartyAllEmpty(ePartyGroup i_GropIndex)
    {
        if ((int)ePartyGroup.eGroup_Max <= (int)i_GropIndex)
        {
            Debug.Log("GropIndex error : " + i_GropIndex.ToString());
            return false;
        }

        if (!Enum.IsDefined(typeof(ePartyGroup), i_GropIndex))
            return false;

        Dictionary<ePartySlot, HeroInfo> partyList = GetPartyList(i_GropIndex);
        if (null == partyList)
            return false;

        // Returns false both for a non-empty party and for an invalid group or missing list, so
        // false does not mean the party has members.
        if (0 < partyList.Count)
            return false;

        return true;
    }

    /// <summary>
    ///    현재 파티 리더인가?
    /// </summary>
    /// <param name="i_heroInfo"></param>
    /// <returns></returns>
    public bool IsCurrentLeader(HeroInfo i_heroInfo)
    {
        if (null == i_heroInfo)
            return false;

        Dictionary<ePartySlot, HeroInfo> partyList = CurrentPartyList;
        if (null == partyList)
            return false;

        if (false == partyList.ContainsValue(i_heroInfo))
            return false;

        if (false == partyList.ContainsKey(ePartySlot.eLeader))
            return false;

        // After ContainsValue confirms the hero is somewhere in the list, the leader is matched by
        // char_no rather than by reference.
        if (partyList[ePartySlot.eLeader].char_no != i_heroInfo.char_no)
            return false;

        return true;
    }

    /// <summary>
    ///    현재 파티 리더인가?
    /// </summary>
    /// <param name="i_heroInfo"></param>
    /// <returns></returns>
    public bool IsCurrentModeLeader(HeroInfo i_heroInfo)
    {
        if (null == i_heroInfo)
            return false;

        Dictionary<ePartySlot, HeroInfo> partyList = ModePartyList;
        if (null == partyList)
            return false;

        if (false == partyList.ContainsValue(i_heroInfo))
            return false;

        if (false == partyList.ContainsKey(ePartySlot.eLeader))
            return false;

        if (partyList[ePartySlot.eLeader].char_no != i_heroInfo.char_no)
            return false;

        return true;
    }

    /// <summary>
    ///    파티슬롯을 찾는다
    /// </summary>
    /// <param name="i_GropIndex"></param>
    /// <param name="i_heroInfo"></param>
    /// <returns></returns>
    public int FindPartySlot(ePartyGroup i_GropIndex, HeroInfo i_heroInfo)
    {
        // Returns the slot as an int, or -1 when the group is invalid, the list is missing or the
        // hero is not in it.
        if ((int)ePartyGroup.eGroup_Max <= (int)i_GropIndex)
        {
            Debug.Log("GropIndex error : " + i_GropIndex.ToString());
            return -1;
        }

        if (!Enum.IsDefined(typeof(ePartyGroup), i_GropIndex))
            return -1;

        Dictionary<ePartySlot, HeroInfo> partyList = GetPartyList(i_GropIndex);
        if (null == partyList)
            return -1;

        if (false == partyList.ContainsValue(i_heroInfo))
            return -1;

        // Matches by char_no, so the first slot whose hero shares the char_no is returned, in the
        // dictionary's key enumeration order.
        foreach (ePartySlot key in partyList.Keys)
        {
            if (partyList[key].char_no == i_heroInfo.char_no)
                return (int)key;
        }
        return -1;
    }

    /// <summary>
    ///    현재 파티슬롯을 찾는다
    /// </summary>
    /// <param name="i_heroInfo"></param>
    /// <returns></returns>
    public int FindCurrentPartySlot(HeroInfo i_heroInfo)
    {
        return FindPartySlot(m_CurrentPartyGroup, i_heroInfo);
    }

    /// <summary>
    ///    현재 모드 파티슬롯을 찾는다
    /// </summary>
    /// <param name="i_heroInfo"></param>
    /// <returns></returns>
    public int FindCurrentModePartySlot(HeroInfo i_heroInfo)
    {
        return FindPartySlot(m_ModePartyGroup, i_heroInfo);
    }

    /// <summary>
    ///    i_GropIndex 그룹의 i_ePartySlot - 슬롯 정보를 찾는다 하지만 파티정보는 저장안됨.
    /// </summary>
    /// <param name="i_GropIndex"></param>
    /// <param name="i_ePartySlot"></param>
    /// <returns></returns>
    public HeroInfo FindParty(ePartyGroup i_GropIndex, ePartySlot i_ePartySlot)
    {
        // Unlike the other lookups, only the upper bound is checked here. Any other value goes
        // straight to GetPartyList, and a null list yields null.
        if ((int)ePartyGroup.eGroup_Max <= (int)i_GropIndex)
        {
            Debug.Log("GropIndex error : " + i_GropIndex.ToString());
            return null;
        }

        Dictionary<ePartySlot, HeroInfo> partyList = GetPartyList(i_GropIndex);
        if (null == partyList)
            return null;

        if (partyList.ContainsKey(i_ePartySlot))
            return partyList[i_ePartySlot];

        return null;
    }

    /// <summary>
    ///    현재 파티 리스트의 i_ePartySlot영웅
    /// </summary>
    /// <param name="i_ePartySlot"></param>
    /// <returns></returns>
    public HeroInfo FindCurrentParty(ePartySlot i_ePartySlot)
    {
        return FindParty(m_CurrentPartyGroup, i_ePartySlot);
    }

    /// <summary>
    ///    현재 모드 파티 리스트의 i_ePartySlot영웅
    /// </summary>
    /// <param name="i_ePartySlot"></param>
    /// <returns></returns>
    public HeroInfo FindCurrentModeParty(ePartySlot i_ePartySlot)
    {
        return FindParty(m_ModePartyGroup, i_ePartySlot);
    }

    /// <summary>
    ///    파티사용확인
    /// </summary>
    /// <param name="i_heroInfo"></param>
    /// <returns></returns>
    public int[] FindUsedParty(HeroInfo i_heroInfo)
    {
        // Returns fixed codes rather than enum values: 1 to 6 for the numbered lists and 11 to 18
        // for the named ones. Because Monster (11) is checked before list 6, a hero in both yields
        // [11, 6], so the array is not sorted. A hero in no list gives an empty array; only a null
        // hero gives null.
        if (null == i_heroInfo)
            return null;

        List<int> partyIndexList = new List<int>();

        if (m_PartyList_1.ContainsValue(i_heroInfo))
            partyIndexList.Add(1);
        if (m_PartyList_2.ContainsValue(i_heroInfo))
            partyIndexList.Add(2);
        if (m_PartyList_3.ContainsValue(i_heroInfo))
            partyIndexList.Add(3);
        if (m_PartyList_4.ContainsValue(i_heroInfo))
            partyIndexList.Add(4);
        if (m_PartyList_5.ContainsValue(i_heroInfo))
            partyIndexList.Add(5);
        if (m_PartyList_Monster.ContainsValue(i_heroInfo))
            partyIndexList.Add(11);
        if (m_PartyList_6.ContainsValue(i_heroInfo))
            partyIndexList.Add(6);
        if (m_PartyList_Arena.ContainsValue(i_heroInfo))
            partyIndexList.Add(13);
        if (m_PartyList_Guild.ContainsValue(i_heroInfo))
            partyIndexList.Add(12);
        if (m_PartyList_InfinityWave.ContainsValue(i_heroInfo))
            partyIndexList.Add(14);
        if (m_PartyList_Tower.ContainsValue(i_heroInfo))
            partyIndexList.Add(15);
        if (m_PartyList_Guild1.ContainsValue(i_heroInfo))
            partyIndexList.Add(16);
        if (m_PartyList_Guild2.ContainsValue(i_heroInfo))
            partyIndexList.Add(17);
        if (m_PartyList_ArenaNet.ContainsValue(i_heroInfo))
            partyIndexList.Add(18);

        return partyIndexList.ToArray();
    }

    /// <summary>
    ///    용병정보 - 추가
    /// </summary>
    /// <param name="i_char_no"></param>
    /// <param name="i_heroInfo"></param>
    public void InsertHeroList(long i_char_no, HeroInfo i_heroInfo)
    {
        // Overwrites any existing entry under the same char_no, the same effect as assigning
        // through the indexer. Party dictionaries are not changed by this method.
        if (m_HeroList.ContainsKey(i_char_no))
        {
            m_HeroList.Remove(i_char_no);
            m_HeroList.Add(i_char_no, i_heroInfo);
        }
        else
            m_HeroList.Add(i_char_no, i_heroInfo);
    }

    /// <summary>
    ///    용병정보 - 제거
    /// </summary>
    /// <param name="i_char_no"></param>
    public void RemoveHeroList(long i_char_no)
    {
        // A missing key is ignored. Party lists still referencing the hero are not touched.
        if (m_HeroList.ContainsKey(i_char_no))
            m_HeroList.Remove(i_char_no);
    }

    /// <summary>
    ///    팀덱 정보
    /// </summary>
    /// <returns></returns>
    public bool InitTeamDeckEffectInfo()
    {
        // Rebuilds both lookups from scratch on every call by scanning every record of
        // Table_TeamDeckEffect_Info. Records of another type are skipped, and the method always
        // returns true.
        m_TeamDeckEffectInfo_Type.Clear();
        m_TeamDeckEffectInfo_Hero.Clear();

        Record_TeamDeckEffect_Info recordData = null;
        TableBase tableBase = GameKernel.GameDatabase.FindTable("Table_TeamDeckEffect_Info");
        int valueCount = tableBase.Values.Count;
        for (int index = 0; index < valueCount; ++index)
        {
            recordData = tableBase.Values[index] as Record_TeamDeckEffect_Info;
            if (null == recordData)
                continue;

            if (Record_TeamDeckEffect_Info.eDeckType.type.Equals(recordData.DeckType))
            {
                // Type records only contribute their Index, once each. Their class type is read
                // later from Party_Value_1 in FindTeamDeckEffectIndex.
                if (false == m_TeamDeckEffectInfo_Type.Contains((int)recordData.Index))
                    m_TeamDeckEffectInfo_Type.Add((int)recordData.Index);
            }
            else if (Record_TeamDeckEffect_Info.eDeckType.hero.Equals(recordData.DeckType))
            {
                // Hero records list up to three party heroes. Zero or negative entries mean the
                // slot is unused and are skipped.
                int[] partyInfoList = new int[] { (int)recordData.Party_Value_1, (int)recordData.Party_Value_2, (int)recordData.Party_Value_3 };
                int partyInfo = 0;
                for (int index_Party = 0; index_Party < partyInfoList.Length; ++index_Party)
                {
                    int partyHero = partyInfoList[index_Party];
                    if (0 >= partyHero)
                        continue;

                    // Keeps the millions part and the last four digits, dropping the two digits in
                    // between. Example: 3015042 gives 5042 + 3000000 = 3005042, so values
                    // differing only in those middle digits share a key.
                    partyInfo = (partyHero % 10000) + ((partyHero / 1000000) * 1000000);    // clsssNo / 1000000 * 1000000 + charNo % 10000
                    // Each key maps to the effect indexes that include that hero, without repeats.
                    // Map order follows table order, which decides which match
                    // FindTeamDeckEffectIndex returns first.
                    if (false == m_TeamDeckEffectInfo_Hero.ContainsKey(partyInfo))
                    {
                        List<int> listEffect = new List<int>() ;
                        listEffect.Add((int)recordData.Index);
                        m_TeamDeckEffectInfo_Hero.Add(partyInfo, listEffect);
                    }
                    else if (false == m_TeamDeckEffectInfo_Hero[partyInfo].Contains((int)recordData.Index))
                        m_TeamDeckEffectInfo_Hero[partyInfo].Add((int)recordData.Index);
                }
            }
        }
        return true;
    }

    /// <summary>
    /// 팀덱 정보 초기화
    /// </summary>
    public void ReleaseTeamDeckEffectInfo()
    {
        m_TeamDeckEffectInfo_Type.Clear();
        // Each inner list is emptied before the map itself is cleared.
        foreach (KeyValuePair<int, List<int>> pair in m_TeamDeckEffectInfo_Hero)
        {
            pair.Value.Clear();
        }
        m_TeamDeckEffectInfo_Hero.Clear();
    }

    /// <summary>
    /// Returns 0 when no effect applies. The type path needs all three heroes found in
    /// Table_Hero_Info with the same class type. It then returns the first type effect whose
    /// Party_Value_1 equals that class.
    /// </summary>
    public int FindTeamDeckEffectIndex(Record_TeamDeckEffect_Info.eDeckType i_type, int i_value1, int i_value2, int i_value3)
    {
        Record_TeamDeckEffect_Info recordData = null;
        if (Record_TeamDeckEffect_Info.eDeckType.type.Equals(i_type))
        {
            //
            // 1.클래스형 검사
            //
            int ClassType_1 = -1;
            int ClassType_2 = -1;
            int ClassType_3 = -1;

            Record_Hero_Info record = GameDatabase.FindRecord("Table_Hero_Info", i_value1) as Record_Hero_Info;
            if (null != record)
                ClassType_1 = (int)record.HeroFormulaInfo.Type;

            record = GameDatabase.FindRecord("Table_Hero_Info", i_value2) as Record_Hero_Info;
            if (null != record)
                ClassType_2 = (int)record.HeroFormulaInfo.Type;

            record = GameDatabase.FindRecord("Table_Hero_Info", i_value3) as Record_Hero_Info;
            if (null != record)
                ClassType_3 = (int)record.HeroFormulaInfo.Type;

            // -1 marks a hero record that was not found. Any missing record gives 0 before the
            // class types are compared.
            if (-1 == ClassType_1 || -1 == ClassType_2 || -1 == ClassType_3)
                return 0;

            if (ClassType_1 == ClassType_2 && ClassType_1 == ClassType_3)
            {
                for (int index = 0; index < m_TeamDeckEffectInfo_Type.Count; ++index)
                {
                    recordData = GameDatabase.FindRecord("Table_TeamDeckEffect_Info", m_TeamDeckEffectInfo_Type[index]) as Record_TeamDeckEffect_Info;
                    if (null == recordData)
                        continue;

                    if ((int)recordData.Party_Value_1 == ClassType_1)
                        return m_TeamDeckEffectInfo_Type[index];
                }
            }
            return 0;
        }
        else if (Record_TeamDeckEffect_Info.eDeckType.hero.Equals(i_type))
        {
            // The hero path needs three positive values. They are normalized the same way as in
            // InitTeamDeckEffectInfo so the keys line up.
            if (0 >= i_value1 || 0 >= i_value2 || 0 >= i_value3)
                return 0;

            int[] partyInfoList = new int[] 
            { 
                (i_value1 % 10000) + ((i_value1 / 1000000) * 1000000), 
                (i_value2 % 10000) + ((i_value2 / 1000000) * 1000000),
                (i_value3 % 10000) + ((i_value3 / 1000000) * 1000000)
            };

            for (int index_Party = 0; index_Party < partyInfoList.Length; ++index_Party)
            {
                // Each of the three heroes must appear in at least one hero effect; otherwise
                // there can be no common index.
                if (false == m_TeamDeckEffectInfo_Hero.ContainsKey(partyInfoList[index_Party]))
                    return 0;
            }
                        
            // Returns the first index in the first hero's list that the other two lists also
            // contain. Example: lists {5, 9}, {9} and {9, 5} skip 5 and return 9.
            for (int index = 0; index < m_TeamDeckEffectInfo_Hero[partyInfoList[0]].Count; ++index)
            {
                int reference_value = m_TeamDeckEffectInfo_Hero[partyInfoList[0]][index];
                if (m_TeamDeckEffectInfo_Hero[partyInfoList[1]].Contains(reference_value) &&
                    m_TeamDeckEffectInfo_Hero[partyInfoList[2]].Contains(reference_value))
                {
                    return reference_value;
                }
            }
            return 0;
        }
        return 0;
    }

    /// <summary>
    /// 팀덱 스킬 인덱스
    /// </summary>
    /// <param name="i_type"></param>
    /// <param name="i_value1"></param>
    /// <param name="i_value2"></param>
    /// <param name="i_value3"></param>
    /// <returns></returns>
    public int FindTeamDeckEffect_SkillIndex(Record_TeamDeckEffect_Info.eDeckType i_type, int i_value1, int i_value2, int i_value3)
    {
        // An index of 0 means no effect, and so does a missing effect record. Both give a skill
        // index of 0.
        int resultIndex = FindTeamDeckEffectIndex(i_type, i_value1, i_value2, i_value3);
        if (0 != resultIndex)
        {
            Record_TeamDeckEffect_Info recordData = GameDatabase.FindRecord("Table_TeamDeckEffect_Info", resultIndex) as Record_TeamDeckEffect_Info;
            if (null == recordData)
                return 0;

            return (int)recordData.SkillIndex;
        }
        return 0;
    }

    /// <summary>
    ///    팀덱리스트 정보
    /// </summary>
    /// <param name="i_GropIndex"></param>
    /// <param name="i_TeamDeckEffectIndex"></param>
    public bool InsertTeamDeckList(ePartyGroup i_GropIndex, int i_TeamDeckEffectIndex)
    {
        // Groups with values 6 to 10 are rejected, the same range RemoveTeamDeckList rejects.
        if (5 < (int)i_GropIndex && 11 > (int)i_GropIndex)
        {
            Debug.Log("GropIndex error : " + i_GropIndex.ToString());
            return false;
        }

        // A null list from GetTeamDeckEffectList returns false. The index is added only if absent,
        // so true means the list changed.
        List<SecureInt> listTeamDeck = GetTeamDeckEffectList(i_GropIndex);
        if (null == listTeamDeck)
            return false;

        if (false == listTeamDeck.Contains(i_TeamDeckEffectIndex))
        {
            listTeamDeck.Add(i_TeamDeckEffectIndex);
            return true;
        }
        return false;
    }

    public bool RemoveTeamDeckList(ePartyGroup i_GropIndex, int i_TeamDeckEffectIndex)
    {
        // Rejects group values 6 to 10, the same range InsertTeamDeckList rejects.
        if (5 < (int)i_GropIndex && 11 > (int)i_GropIndex)
        {
            Debug.Log("GropIndex error : " + i_GropIndex.ToString());
            return false;
        }

        List<SecureInt> listTeamDeck = GetTeamDeckEffectList(i_GropIndex);
        if (null == listTeamDeck)
            return false;

        // Returns false when the index is not in the list; a single matching entry is removed.
        if (listTeamDeck.Contains(i_TeamDeckEffectIndex))
        {
            listTeamDeck.Remove(i_TeamDeckEffectIndex);
            return true;
        }
        return false;
    }

    public bool UpdateTeamDeckList(ePartyGroup i_GropIndex, int i_TeamDeckEffectIndex)
    {
        // Only the monster group is rejected here, unlike the 6 to 10 range checked by insert and
        // remove.
        if (ePartyGroup.eGroup_Monster == i_GropIndex)
        {
            Debug.Log("GropIndex error : " + i_GropIndex.ToString());
            return false;
        }

        List<SecureInt> listTeamDeck = GetTeamDeckEffectList(i_GropIndex);
        if (null == listTeamDeck)
            return false;

        // Replaces the whole list with the single given index, whatever it held before. This
        // returns true even if the index was already the only entry.
        listTeamDeck.Clear();
        listTeamDeck.Add(i_TeamDeckEffectIndex);
        return true;
    }
}
