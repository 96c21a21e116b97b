/*
 * Runs the client side of a boss raid across two servers. On the match server players log in,
 * create, match into or join a room, and the room master starts the battle. On the room server the
 * raid is loaded, played and scored. Each request is a coroutine that checks the logic progress
 * state, sets a ResultCode field to WAITING, sends a BossRaidPacket call, then polls every frame
 * until the matching network callback overwrites that field or the connection drops; the final
 * ResultCode is yielded last. The expected order is match login, room entry and battle start
 * (which fills CMatchInfo), then room-server connect, room entry, loading complete and play until
 * game-end and reward messages arrive.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;


//------------------------------------------------------------------------------
// NetBossRaidGameMode
//------------------------------------------------------------------------------
public class NetBossRaidGameMode : NetGameMode
{

    /// <summary>
    /// Number of hero slots sent per user: GetMyInfo drops party slots at or above this value and
    /// pads with empty heroes up to it, because the UserInfo constructor takes exactly three
    /// heroes.
    /// </summary>
    private const int MaxHeros = 3;

    //--------------------------------------------------------------------------
    // Subclass CRoomInfo..

    public class CRoomInfo
    {
        // for create room
        uint CreateRoomKey = 0;
        /// <summary>
        /// Raid index chosen for the room; Room_OnRoomInfo compares the room server's raid index
        /// against this value and goes to Error on a mismatch.
        /// </summary>
        ushort RaidIndex = 0;
        /// <summary>
        /// Capacity sent in the room-entry request; rooms reported by the match server store 0
        /// here.
        /// </summary>
        byte MaxUserCount = 0;
        /// <summary>
        /// Time received with the room server's game-start message, kept until the next
        /// SetRoomInfo.
        /// </summary>
        uint GameTime = 0;

        /// <summary>
        /// Fields start at zero, so a new instance reports IsValid() false until SetRoomInfo is
        /// given a non-zero key.
        /// </summary>
        public CRoomInfo()
        {
        }

        public void SetRoomInfo(uint createRoomKey, ushort raidIndex, byte maxUserCount)
        {
            // Sets the key, index and capacity in one call and zeroes the game time so a new room
            // never shows the previous room's start time.
            CreateRoomKey = createRoomKey;
            RaidIndex = raidIndex;
            MaxUserCount = maxUserCount;
            GameTime = 0;
        }

        public void SetGameTime(uint time) { GameTime = time; }
        public uint GetGameTime() { return GameTime; }

        public void Clear()
        {
            // Zeroing the key is what makes IsValid() return false afterwards; GameTime is left as
            // it is.
            CreateRoomKey = 0;
            RaidIndex = 0;
            MaxUserCount = 0;
        }

        public bool IsValid()
        {
            // Validity rests only on the key, so a room with a key but raid index 0 still counts
            // as valid.
            if( CreateRoomKey == 0 )
                return false;

            return true;
        }

        public uint GetRoomKey() { return CreateRoomKey; }
        public ushort GetRaidIndex() { return RaidIndex; }
        public byte GetMaxUser() { return MaxUserCount; }
    }

    public NetBossRaidGameMode()
    {
        // Created once here and reused for the life of the mode; callers holding the reference
        // from GetRoomInfo see every later SetRoomInfo and Clear.
        RoomInfo = new CRoomInfo();
    }

    //--------------------------------------------------------------------------
    // Membery variables...

    private CRoomInfo RoomInfo;

    /// <summary>
    /// Created on first use by GetGame and kept across scene loads.
    /// </summary>
    private NetPlay_BossRaidGame bossRaidGame;


    //--------------------------------------------------------------------------
    // Match 관련 변수...

    public enum ResultCode : uint
    {
        /// <summary>
        /// The first four values are set locally by the polling coroutines; the rest come back from
        /// the servers, match-server codes in the 0x7xxxx range and room-server codes in the
        /// 0x8xxxx range. ShowErrorMessage turns any of them into a locale key.
        /// </summary>
        SUCCESS = 0,                  // 성공했을경우.
        WAITING = 1,                  // 응답이 안옴..
        DISCONNECTED = 2,             // 서버와 커넥션이 끊어진 경우..
        ALREDAY_MATCH_ACCEPT = 3,     // the match was already accepted: the room has gone on to battle.

        RADEMATCH_FAIL = 0x70001,                      // 실패.
        RADEMATCH_INVALID_ARGUMENT = 0x70002,                  // 잘못된 Packet 시퀀스 또는 파라미터.
        RADEMATCH_INVALID_STATE = 0x70003,                    // 준비가 되지 않았음.
        RADEMATCH_DUPLICATE_USER = 0x70004,                     // 이미 존재하는 userID
        RADEMATCH_NOT_FIND_ROOM = 0x70010,                    // 방 못찾음.
        RADEMATCH_NUMBER_ROOM_OVER = 0x70011,                    // room 수 초과.
        RADEMATCH_USER_MAX_ROOM = 0x70012,                  // 한 user가 만들 수 있는 room수가 높음.
        RADEMATCH_NOT_MASTER = 0x70013,                  // master
        RADEMATCH_NOT_FIND_USER_IN_ROOM = 0x70014,                  // room 안에 user없음.
        RADEMATCH_ENTER_DENIED_USER = 0x70015,                   // 이미 게임 진행중인 user.
        RADEMATCH_ATTACK_POWER_ERROR = 0x70016,                  // 공격력값 하드한계 초과.
        RADEMATCH_NOT_GAMESTART_LEAK_PERSON = 0x70017,                   // 게임 시작 못함. 인원수 채워지지 않음.
        RADEMATCH_PROHIBITEHERO = 0x70018,                   // 출전 금지.

        RADEMATCH_NOT_FIND_BATTLE_SERVER = 0x70021,                   // 게임 서버 할당 실패
        

        RADEBATTLE_FAIL = 0x80001,                     // 실패.
        RADEBATTLE_DUPLICATE_USER = 0x80002,                     // room 안 user 중복.
        RADEBATTLE_NOT_SAME_RAID_INDEX = 0x80003,                     // raid index 찾지 못함.
        RADEBATTLE_NOT_COLLECT_RAID_INDEX = 0x80004,                     // raid index 정보가 맞지 않음.
        RADEBATTLE_ROOM_FULL_USER = 0x80005,                     // room 인원 초과.
        RADEBATTLE_NOT_COLLECT_DATA = 0x80006,                     // no data
        RADEBATTLE_NOT_COLLECT_ROOM_STATE = 0x80007,                     // room 의 상태가 적당하지 않음.
        RADEBATTLE_HERO_DEAD = 0x80008,                     // 죽은 영웅
        RADEBATTLE_HERO_DATA_ERROR = 0x80009,                     // 영웅 정보 에러

        RADEBATTLE_ROOM_ENTER_FAIL = 0x80080,                     // 이미 게임 진행중이어서 입장 불가능.
        RADEBATTLE_ALL_USER_NOT_CONNECT = 0x80081,                     // 모든 유저가 접속 하지 않음..
        RADEBATTLE_ALL_USER_NOT_LOADING = 0x80082,                     // 모든 유저가 로딩 완료 하지 않음...
    };

    // Round-end flag sent to the web service: 1 win and 2 loss (Level.eResult), 3 an abnormal end.
    public enum GameResult
    {
        /// <summary>
        /// Room_OnGameStart stores this value, so a session that never receives Room_OnGameEnd
        /// keeps the abnormal-end flag.
        /// </summary>
        Result_Late = 3,
    };

    /// <summary>
    /// Chooses which match packet Match_CoroutineEnterRoom sends: CraeteRoom and Matching send the
    /// raid index, RoomEnter sends the room key.
    /// </summary>
    public enum EnterRoomType
    {
        CraeteRoom = 0,
        Matching = 1,
        RoomEnter = 2,
    };

    /// <summary>
    /// Battle-server address and room handed out by the match server when the master starts the
    /// battle. Because this is a struct, GetMatchInfo returns a copy, and later Clear calls on the
    /// field do not change copies already taken.
    /// </summary>
    public struct CMatchInfo
    {
        /// <summary>
        /// Validity depends only on this address being non-empty, not on the port or room key.
        /// </summary>
        string PublicIP;
        ushort Port;
        uint RoomKey;
        byte UserCount;
        bool isValid;

        public void SetMatchInfo(string inPublicIP, ushort inPort, uint inRoomKey, byte inUserCount)
        {
            // A null or empty address marks the info invalid, but the other fields are still
            // stored.
            if (string.IsNullOrEmpty(inPublicIP))
                isValid = false;
            else
                isValid = true;

            PublicIP = inPublicIP;
            Port = inPort;
            RoomKey = inRoomKey;
            UserCount = inUserCount;
        }

        /// <summary>
        /// Only the flag and room key are reset; the address, port and user count keep their last
        /// values.
        /// </summary>
        public void Clear()
        {
            isValid = false;
            RoomKey = 0;
        }

        public bool IsValid()
        {
            return isValid;
        }

        public uint GetRoomKey() { return RoomKey; }
        public string GetPublicIP() { return PublicIP; }
        public ushort GetPort() { return Port; }
        public byte GetUserCount() { return UserCount; }
    };

    /// <summary>
    /// These request-result fields start at a failure code, so a read before any request has run
    /// reports failure rather than success. Each is set to WAITING by its coroutine and overwritten
    /// by the matching callback.
    /// </summary>
    protected ResultCode enterRoomState = ResultCode.RADEMATCH_FAIL;
    protected ResultCode matchingCancelState = ResultCode.RADEMATCH_FAIL;
    protected ResultCode battleStartState = ResultCode.RADEMATCH_FAIL;
    /// <summary>
    /// Shared by both the search-start and search-stop requests, so a reply to either one ends
    /// whichever of the two coroutines is polling.
    /// </summary>
    ResultCode userSearchState = ResultCode.RADEMATCH_FAIL;
    ResultCode leaveUserState = ResultCode.RADEMATCH_FAIL;
    ResultCode userKickState = ResultCode.RADEMATCH_FAIL;

    /// <summary>
    /// Room-server counterparts of the fields above, written by Room_OnEnterRoom and by the
    /// game-start and game-start-fail callbacks.
    /// </summary>
    protected ResultCode battle_EnterRoomState = ResultCode.RADEBATTLE_FAIL;
    protected ResultCode battle_GameStartState = ResultCode.RADEBATTLE_FAIL;

    /// <summary>
    /// Filled only by the data form of Match_OnBattleStart and cleared at the start of every enter,
    /// cancel and battle-start coroutine, on room destroy and on disconnect.
    /// </summary>
    CMatchInfo MatchInfo = new CMatchInfo();


    // 결과값 message 보여 줌..
    public bool ShowErrorMessage(ResultCode code)
    {
        // SUCCESS and WAITING show nothing and return true; every other code shows a confirm popup
        // and returns false.
        if (code == ResultCode.SUCCESS || code == ResultCode.WAITING) 
            return true;

        // The key uses the code in uppercase hex without prefix: RADEMATCH_NOT_FIND_ROOM (0x70010)
        // looks up "Error.Server.70010", and DISCONNECTED (2) looks up "Error.Server.2".
        string message = string.Format(LocaleString.Find("Error.Server." + ((uint)code).ToString("X")));
        PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage( message, null );

        return false;
    }

    //--------------------------------------------------------------------------
    // NetBossRaidGameMode custom functions..

    // Room에서 받은 정보 리턴해 줌..
    public CRoomInfo GetRoomInfo()
    {
        // Returns the live object, not a copy, so changes made by the mode are visible to the
        // caller.
        return RoomInfo;
    }

    //--------------------------------------------------------------------------

    #region funcs
    public override void Init()
    {
        // Server records are built after base initialisation: the room server uses the raid battle
        // type and the match server uses the raid match type.
        base.Init();

        RoomServerInfo = new CServerInfo(EGameServerType.Raid_Battle);
        MatchServerInfo = new CServerInfo(EGameServerType.Raid_Match);
    }


    public override void OpenGameModeUI()
    {
        base.OpenGameModeUI();
    }


    public override void OnOnline()
    {
        base.OnOnline();
    }


    // NOTE> Override it
    public override void OnDisconnect()
    {
        // Room and match records are wiped after the base handling, so a later session cannot
        // reuse a stale room key or battle address.
        base.OnDisconnect();

        RoomInfo.Clear();
        MatchInfo.Clear();
    }


    // user info
    static public BossRaidPacket.UserInfo GetMyInfo()
    {
        // Builds the hero list from the current party. Each slot's runes, stats and equipment are
        // packed into a HeroBase.
        List<BossRaidPacket.UserInfo.HeroBase> HeroInfo = new List<BossRaidPacket.UserInfo.HeroBase>();
        foreach (KeyValuePair<Player_Info.ePartySlot, HeroInfo> pair in Player_Info.instance.CurrentPartyList)
        {
            // Slots numbered 3 or higher are skipped. For example, slots 0, 1 and 3 give two
            // heroes here.
            if ((int)pair.Key >= MaxHeros)
                continue;
            List<NetGameHeroInfo.BaseRune> runeInfo = new List<NetGameHeroInfo.BaseRune>();
            foreach( KeyValuePair<int, RuneInfo> pairs in pair.Value.runeInfoList ) 
            {
                // Each rune is keyed by its rune-list key and carries the record index of its rune
                // data.
                NetGameHeroInfo.BaseRune rune = new BossRaidPacket.UserInfo.HeroBase.Rune(pairs.Key, pairs.Value.recordRuneInfo.Index.Value);
                if( rune != null ) 
                    runeInfo.Add(rune);
            }

            HeroInfo.Add(new BossRaidPacket.UserInfo.HeroBase(
                (byte)pair.Key, pair.Value.char_no, (uint)pair.Value.HpMax, pair.Value.index, pair.Value.lv, 
                pair.Value.enchant_lv, pair.Value.transcend_Step, runeInfo, pair.Value.ultimate_dataField, pair.Value.EquipItemInfoList));            
        }     
        // With no hero in slots 0 to 2 the user cannot be described, so null is returned; both
        // login coroutines treat null as Error.
        if( HeroInfo.Count <= 0 ) 
        {
            Debug.LogError("NetBossRaidGameMode::GetMyInfo() : No Hero!");
            return null;
        }
        // Pads the list to three entries with empty heroes numbered from the current count. With
        // one real hero, placeholders get slot bytes 1 and 2.
        for( int i = HeroInfo.Count; i < MaxHeros; i++ ) 
            HeroInfo.Add(new BossRaidPacket.UserInfo.HeroBase(
                (byte)i, 0L, 0, 0, 0, 0, 0, null, null, null));

        // Copies every user-level extension status by name so the server receives the player's
        // current bonus stats.
        List<NetGameUserInfo.BaseExtensionStatus> extensionStatus = new List<NetGameUserInfo.BaseExtensionStatus>();
        foreach (string name in Player_Info.instance.UserLvExtensionInfo.CurrentStatus.Keys)
            extensionStatus.Add(new BossRaidPacket.UserInfo.ExtensionStatus(name, Player_Info.instance.UserLvExtensionInfo.CurrentStatus[name]));
        // The first three list entries become the three hero arguments; the padding above
        // guarantees indexes 0 to 2 exist.
        BossRaidPacket.UserInfo Userinfo = new BossRaidPacket.UserInfo(Player_Info.instance.Lv, NetPlayManager.GetNetUserID(), Player_Info.instance.NicName, 
            extensionStatus, HeroInfo[0], HeroInfo[1], HeroInfo[2],
            (uint)Player_Info.instance.Raid_Best_Point.Value, (int)Player_Info.instance.Raid_Best_Index);
        // Play-hero data is built from the team deck effects before the HP step below, because
        // that step reads it through GetPlayHeroInfo.
        Userinfo.CreatePlayHeroInfos(Player_Info.instance.CurrentTeamDeckEffectList_SkillIndex);

        // set fixed point to base hero ...
        if (0 < HeroInfo[0].GetNo())
            HeroInfo[0].SetMaxHP(NetRaidFormula.GetHeroMaxHP(Userinfo.GetPlayHeroInfo(HeroInfo[0].GetNo())));
        // Same HP recalculation for the second slot, skipped when its hero number is not positive.
        if (0 < HeroInfo[1].GetNo())
            HeroInfo[1].SetMaxHP(NetRaidFormula.GetHeroMaxHP(Userinfo.GetPlayHeroInfo(HeroInfo[1].GetNo())));
        // Same for the third slot.
        if (0 < HeroInfo[2].GetNo())
            HeroInfo[2].SetMaxHP(NetRaidFormula.GetHeroMaxHP(Userinfo.GetPlayHeroInfo(HeroInfo[2].GetNo())));

        // The returned object is registered by the caller with AddMyUserInfo before the login
        // packet is sent.
        return Userinfo;
    }


    // on hero tag
    public void OnTagHero(Avatar_NetRaid avatar, Play_Hero_Info playHeroInfo)
    {
        // Forwards a tag to the registered listener; any exception it throws is logged here so the
        // caller keeps running.
        if (EventCallbackList != null)
        {
            try
            {
                EventCallbackList.OnTagHero(avatar, playHeroInfo);
            }
            catch (System.Exception ex)
            {
                Debug.LogError("EventCallbackList.OnTagHero() catch! : " + EventCallbackList.ToString() + " - " + ex.ToString());
            }
        }
    }
    #endregion


    //--------------------------------------------------------------------------
    // cleanup

    public override void ClearAll()
    {
        base.ClearAll();
    }



    #region game


    //--------------------------------------------------------------------------
    // Game

    public NetPlay_BossRaidGame GetGame() 
    {
        // Lazily creates the game object. Unity's overloaded null test also treats a destroyed
        // component as null, so a destroyed instance is replaced on the next call.
        if (bossRaidGame == null) 
        {
            bossRaidGame = (new GameObject("NetPlay_BossRaidGame").AddComponent<NetPlay_BossRaidGame>());
            // Kept across scene loads so the raid game object survives the move from lobby to
            // battle scene.
            UnityEngine.Object.DontDestroyOnLoad(bossRaidGame.gameObject);
        }

        return bossRaidGame;
    }

    #endregion

    //--------------------------------------------------------------------------
    // Match

    // match info
    public CMatchInfo GetMatchInfo()
    {
        // An invalid record is logged but still returned, so callers must check IsValid()
        // themselves.
        if (!MatchInfo.IsValid())
        {
            Debug.LogError("GetMatchInfo() : invalid match info");
        }

        return MatchInfo;
    }

    // MatchServer
    // 1. 접속
    public void Match_OnLogin(int error)
    {
        // Reply to the match login. The error is passed to the shared handler first; then zero
        // moves the state to Match_Login, which is the exit signal CoroutineMatchLoginStart waits
        // for, and any other value moves it to Error.
        OnNetGameError(error);

        if (error != 0)
            SetLogicProgressState(ELogicProgressState.Error);
        else
            SetLogicProgressState(ELogicProgressState.Match_Login);
    }


    protected virtual IEnumerator CoroutineMatchLoginStart()
    {
        // Login may only start right after a successful ConnectTo; any other state ends in Error
        // without sending anything.
        if (!IsOnline() || !IsProgressState(ELogicProgressState.Connected) )
        {
            SetLogicProgressState(ELogicProgressState.Error);
            yield break;
        }

        BossRaidPacket.UserInfo myInfo = GetMyInfo();
        if (myInfo == null)
        {
            SetLogicProgressState(ELogicProgressState.Error);
            yield break;
        }

        // Own info is registered locally before the login packet goes out, so it is already in the
        // user list when the server replies.
        AddMyUserInfo(myInfo);

        BossRaidPacket.MatchStatics.LoginStart(myInfo);

        // Set after the packet is sent; the loop below treats only this state as still waiting.
        SetLogicProgressState(ELogicProgressState.Match_LoginStart);

        // Exits cleanly only when Match_OnLogin sets Match_Login. Going offline, a false network
        // state or any other progress state breaks out to the Error line at the end.
        for( ; ; )
        {
            if( !IsOnline() ) 
            {
                PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage(LocaleString.Find("System.Patch.State.Disconnected"), null, true);
                break;
            }

            bool netResult = NetPlayManager.instance.GetNetState();
            if( false == netResult ) 
                break;

            if( logicProgressState == ELogicProgressState.Match_Login )
                yield break;

            if( logicProgressState != ELogicProgressState.Match_LoginStart )
                break;

            yield return new WaitForEndOfFrame();
        }
        
        // Reached only through a break, so every non-success path ends in Error.
        SetLogicProgressState(ELogicProgressState.Error);
    }


    // 1. 접속
    public IEnumerator Match_ConnectToServer(string serverIP, ushort serverPort)
    {
        // The user list is emptied before connecting so users from a previous room do not carry
        // over.
        ClearUserInfo();        

        MatchServerInfo.SetServerInfo(serverIP, serverPort);

        // Runs the connection as a root coroutine and waits for it; the progress state afterwards
        // tells whether it connected.
        yield return RootScript.StartRootCoroutine(ConnectTo(MatchServerInfo));            

        if (IsProgressState(ELogicProgressState.Connected))
        {
            // Match command handling is set up only after a successful connection and before the
            // login packet.
            BossRaidPacket.MatchStatics.SetCommand();
            yield return RootScript.StartRootCoroutine(CoroutineMatchLoginStart());
        }
        else
        {
            SetLogicProgressState(ELogicProgressState.Error);            
        }

        // Yields no ResultCode; callers check Match_IsConnectedToServer afterwards.
        yield break;
    }


    // match서버에 정상적으로 접속됨..
    public bool Match_IsConnectedToServer()
    {
        // True only once login has completed and no later step has moved the state on. After a
        // room is entered this returns false even though the connection is still up.
        if( IsProgressState(ELogicProgressState.Match_Login) )
            return true;

        return false;
    }

    // 2. 방 들어가기 (방 생성 or 매칭)

    public void Match_OnMatching( int error )
    {
        // The three room-entry replies write the same field, so whichever request
        // Match_CoroutineEnterRoom sent, its loop ends on the first reply.
        enterRoomState = (ResultCode)error;

        OnNetGameError(error);
    }

    public void Match_OnCreateRoom( int error )
    {
        enterRoomState = (ResultCode)error;

        OnNetGameError(error);
    }

    public void Match_OnRoomEnter( int error )
    {
        enterRoomState = (ResultCode)error;

        OnNetGameError(error);
    }



    public void Match_OnRoomInfo( ushort raidIndex, uint roomRandomKey, byte userSearch )
    {        
        // The match server gives no capacity here, so 0 is stored. The room-random key becomes the
        // key sent later when entering the room.
        RoomInfo.SetRoomInfo( roomRandomKey, raidIndex, 0 );

        // Moving to Match_EnterRoom is what the master-only search and battle-start coroutines and
        // the leave and kick coroutines require.
        SetLogicProgressState(ELogicProgressState.Match_EnterRoom);
    }


    public IEnumerator Match_CoroutineEnterRoom( EnterRoomType roomType, ushort raidIndex, uint roomKey )
    {
        
        // Stale battle info is dropped before a new room is requested.
        MatchInfo.Clear();

        // Room entry requires a completed match login; otherwise the coroutine yields
        // RADEMATCH_FAIL as its only value.
        if (!IsOnline() || !IsProgressState(ELogicProgressState.Match_Login) )
        {
            SetLogicProgressState(ELogicProgressState.Error);            
            enterRoomState = ResultCode.RADEMATCH_FAIL;
            yield return enterRoomState;
            yield break;
        }

        // While in Match_EnterRoomStart the request can still be cancelled with
        // Match_CoroutineMatchingCancel.
        SetLogicProgressState(ELogicProgressState.Match_EnterRoomStart);

        enterRoomState = ResultCode.WAITING;


        // Only one packet is sent. Create and match use the raid index, direct entry uses the room
        // key, and the unused argument is ignored.
        if (roomType == EnterRoomType.CraeteRoom)
            BossRaidPacket.MatchStatics.CreateRoom( raidIndex );
        else if (roomType == EnterRoomType.Matching)
            BossRaidPacket.MatchStatics.Matching( raidIndex );
        else if (roomType == EnterRoomType.RoomEnter)
            BossRaidPacket.MatchStatics.RoomEnter(roomKey);
    

        for( ; ; )
        {
            if( !IsOnline() ) 
            {
                PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage(LocaleString.Find("System.Patch.State.Disconnected"), null, true);
                SetLogicProgressState(ELogicProgressState.Error);
                enterRoomState = ResultCode.DISCONNECTED;
                break;
            }

            // Any value other than WAITING means the reply arrived. Only SUCCESS leaves the state
            // unchanged, so the Match_EnterRoom state set by Match_OnRoomInfo is kept.
            if (false == (enterRoomState == ResultCode.WAITING))
            {
                if (enterRoomState != ResultCode.SUCCESS)
                    SetLogicProgressState(ELogicProgressState.Error);

                break;
            }

            yield return new WaitForEndOfFrame();
        }

        // The last yielded value is the result; a caller reads it from the enumerator's Current
        // after the coroutine finishes.
        yield return enterRoomState;
    }

    // 3. 방 나가기 (매칭 등록 취소)
    public void Match_OnMatchingCancel( int error )
    {
        // A successful cancel returns the state to Match_Login, so the player can try entering a
        // room again without logging in again.
        matchingCancelState = (ResultCode)error;

        OnNetGameError(error);

        if( error == 0 )
            SetLogicProgressState(ELogicProgressState.Match_Login);
    }


    public IEnumerator Match_CoroutineMatchingCancel()
    {
        MatchInfo.Clear();

        // Cancel is accepted only while the entry request is still pending in
        // Match_EnterRoomStart; once Match_OnRoomInfo has moved to Match_EnterRoom it fails.
        if (!IsOnline() || !IsProgressState(ELogicProgressState.Match_EnterRoomStart) )
        {
            SetLogicProgressState(ELogicProgressState.Error);
            matchingCancelState = ResultCode.RADEMATCH_FAIL;
            yield return matchingCancelState;
            yield break;
        }

        matchingCancelState = ResultCode.WAITING;

        BossRaidPacket.MatchStatics.MatchingCancel();

       
        for( ; ; )
        {
            if( !IsOnline() ) 
            {
                PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage(LocaleString.Find("System.Patch.State.Disconnected"), null, true);
                SetLogicProgressState(ELogicProgressState.Error);
                matchingCancelState = ResultCode.DISCONNECTED;
                break;
            }

            // Same completion rule as the other request loops: SUCCESS keeps the state set by the
            // callback, anything else moves to Error.
            if (!(matchingCancelState == ResultCode.WAITING))
            {
                if (matchingCancelState != ResultCode.SUCCESS)
                    SetLogicProgressState(ELogicProgressState.Error);

                break;
            }

            yield return new WaitForEndOfFrame();
        }

        yield return matchingCancelState;
    }


    // 4. 유저정보(방마스터)
    public void Match_OnUserInfo( BossRaidPacket.UserInfo userInfo )
    {
        // A null user is treated as a protocol failure and moves the state to Error. Otherwise the
        // user is added before the enter-user event fires, so listeners can already find them.
        if (userInfo != null)
        {
            AddUserInfo(userInfo);

            EventLogicProgressState(ELogicProgressState.Match_EnterUser, userInfo.GetNetID());
        }
        else
        {
            SetLogicProgressState(ELogicProgressState.Error);
        }
    }


    public void Match_OnUserMasterInfo(NetInfo.NetID masterNetUserID , bool isMaster, uint userSequence)
    {
        // Only a message with the master flag set changes anything; the master is recorded and the
        // waiting-room panel, if present, refreshes its master display and buttons.
        if (isMaster == true)
        {
            SetMasterNetUserID(masterNetUserID);
            if (PanelRoot.Contains<UIPanel_NetPlayWaitRoom>())
            {
                PanelRoot.Get<UIPanel_NetPlayWaitRoom>().UpdateMasterInfo();
                PanelRoot.Get<UIPanel_NetPlayWaitRoom>().InitButtonForMaster();
            }
        }
    }


    public void Match_OnUserInfoEnd()
    {
        
    }


    // 5. 게임 시작
    public void Match_OnBattleStart( int error )
    {
        // Error reply to the battle-start request; it ends the polling in
        // Match_CoroutineBattleStart.
        battleStartState = (ResultCode)error;
        OnNetGameError(error);
    }


    public void Match_OnBattleStart(string publicIP, ushort port, uint roomIndex, byte userCount)
    {
        // The battle address arrives in its own message. The info stays invalid when the address
        // is empty.
        MatchInfo.SetMatchInfo(publicIP, port, roomIndex, userCount);

        SetLogicProgressState(ELogicProgressState.Match_BattleStart);
    }


    public IEnumerator Match_CoroutineBattleStart()
    {
        // Cleared first so a caller can tell this start's battle info from an earlier one.
        MatchInfo.Clear();

        // Only the room master may start; others get RADEMATCH_NOT_MASTER as the coroutine's only
        // value.
        if (!IsMaster())
        {
            SetLogicProgressState(ELogicProgressState.Error);
            yield return ResultCode.RADEMATCH_NOT_MASTER;
            yield break;
        }

        // Starting is allowed from a plain room or while a user search is running.
        if (!IsProgressState(ELogicProgressState.Match_EnterRoom) && !IsProgressState(ELogicProgressState.Match_UserSearching) )
        {
            SetLogicProgressState(ELogicProgressState.Error);
            yield return ResultCode.RADEMATCH_FAIL;
            yield break;
        }

        battleStartState = ResultCode.WAITING;

        BossRaidPacket.MatchStatics.BattleStart();

        
        for( ; ; )
        {
            if( !IsOnline() ) 
            {
                PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage(LocaleString.Find("System.Patch.State.Disconnected"), null, true);
                SetLogicProgressState(ELogicProgressState.Error);
                battleStartState = ResultCode.DISCONNECTED;
                break;
            }

            // The loop waits for the error-code reply, not for the address message; the two can
            // arrive in either order.
            if (battleStartState != ResultCode.WAITING)
            {
                if (battleStartState != ResultCode.SUCCESS)
                    SetLogicProgressState(ELogicProgressState.Error);

                break;
            }

            yield return new WaitForEndOfFrame();
        }

        yield return battleStartState;
    }


    // 6. 방터짐
    public void Match_OnRoomDestroy()
    {
        // State is reset to None before the destroy event fires and the connection is closed, so
        // listeners see the room as gone.
        MatchInfo.Clear();
        SetLogicProgressState(ELogicProgressState.None);

        // The event carries an all-zero NetID because it concerns the whole room, not one user.
        EventLogicProgressState(ELogicProgressState.Match_RoomDestroy, new NetInfo.NetID(0, 0, 0));

        Disconnect();
    }


    // 7. 유저검색 시작(방마스터)
    public void Match_OnMatchingUserSearchStart( int error )
    {
        // Shares userSearchState with the stop reply, as noted at the field.
        userSearchState = (ResultCode)error;

        OnNetGameError(error);
    }

    public void Match_OnMatchingUserSearchStart()
    {
        // Entering the searching state allows the battle-start and kick coroutines to run and
        // makes search-stop possible.
        SetLogicProgressState(ELogicProgressState.Match_UserSearching);
    }


    public IEnumerator Match_CoroutineMatchingUserSearchStart()
    {
        // Search start requires the master and a room in the plain Match_EnterRoom state.
        if (!IsMaster())
        {
            SetLogicProgressState(ELogicProgressState.Error);
            yield return ResultCode.RADEMATCH_NOT_MASTER;
            yield break;
        }

        if (!IsProgressState(ELogicProgressState.Match_EnterRoom) )
        {
            SetLogicProgressState(ELogicProgressState.Error);
            yield return ResultCode.RADEMATCH_FAIL;
            yield break;
        }

        // Until a reply arrives, a stop reply would also end this wait because both use this
        // field.
        userSearchState = ResultCode.WAITING;

        BossRaidPacket.MatchStatics.MatchingUserSearchStart();


        for( ; ; )
        {
            if( !IsOnline() ) 
            {
                PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage(LocaleString.Find("System.Patch.State.Disconnected"), null, true);
                SetLogicProgressState(ELogicProgressState.Error);
                userSearchState = ResultCode.DISCONNECTED;
                break;
            }

            if (!(userSearchState == ResultCode.WAITING))
            {
                if (userSearchState != ResultCode.SUCCESS)
                    SetLogicProgressState(ELogicProgressState.Error);

                break;
            }

            yield return new WaitForEndOfFrame();
        }

        yield return userSearchState;
    }


    // 8. 유저검색 중지(방마스터)
    public void Match_OnMatchingUserSearchStop( int error )
    {
        userSearchState = (ResultCode)error;

        OnNetGameError(error);
    }

    public void Match_OnMatchingUserSearchStop()
    {
        // Stopping the search returns to Match_EnterRoom, the state search-start and leave
        // require.
        SetLogicProgressState(ELogicProgressState.Match_EnterRoom);
    }


    public IEnumerator Match_CoroutineMatchingUserSearchStop()
    {
        // Search stop requires the master and an active search.
        if (!IsMaster())
        {
            SetLogicProgressState(ELogicProgressState.Error);
            yield return ResultCode.RADEMATCH_NOT_MASTER;
            yield break;
        }

        if (!IsProgressState(ELogicProgressState.Match_UserSearching) )
        {
            SetLogicProgressState(ELogicProgressState.Error);
            yield return ResultCode.RADEMATCH_FAIL;
            yield break;
        }

        userSearchState = ResultCode.WAITING;

        BossRaidPacket.MatchStatics.MatchingUserSearchStop();


        for( ; ; )
        {
            if( !IsOnline() ) 
            {
                PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage(LocaleString.Find("System.Patch.State.Disconnected"), null, true);
                SetLogicProgressState(ELogicProgressState.Error);
                userSearchState = ResultCode.DISCONNECTED;
                break;
            }

            if (userSearchState != ResultCode.WAITING)
            {
                if (userSearchState != ResultCode.SUCCESS)
                    SetLogicProgressState(ELogicProgressState.Error);

                break;
            }

            yield return new WaitForEndOfFrame();
        }

        yield return userSearchState;
    }


    // 9. 방 나가지기(비정 상적으로)
    public void Match_OnLeaveUser( int error )
    {
        // Error reply to this client's own leave request.
        leaveUserState = (ResultCode)error;

        OnNetGameError(error);
    }

    public void Match_OnLeaveUser(NetInfo.NetID netID)
    {
        // Another user left. Invalid IDs are ignored; otherwise the user is removed before the
        // leave event fires, so listeners no longer find them.
        if (netID.IsValid())
        {
            RemoveUserInfo(netID);

            EventLogicProgressState(ELogicProgressState.Match_LeaveUser, netID);
        }
    }

    public IEnumerator Match_CoroutineLeaveUser()
    {        
        // Leaving is accepted only in Match_EnterRoom; during a user search it fails.
        if (!IsProgressState(ELogicProgressState.Match_EnterRoom))
        {
            SetLogicProgressState(ELogicProgressState.Error);
            yield return ResultCode.RADEMATCH_FAIL;
            yield break;
        }

        leaveUserState = ResultCode.WAITING;

        BossRaidPacket.MatchStatics.LeaveUser();

        
        for( ; ; )
        {
            if( !IsOnline() ) 
            {
                PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage(LocaleString.Find("System.Patch.State.Disconnected"), null, true);
                SetLogicProgressState(ELogicProgressState.Error);
                leaveUserState = ResultCode.DISCONNECTED;
                break;
            }

            if (leaveUserState != ResultCode.WAITING)
            {
                if (leaveUserState != ResultCode.SUCCESS)
                    SetLogicProgressState(ELogicProgressState.Error);

                break;
            }

            yield return new WaitForEndOfFrame();
        }
        
        yield return leaveUserState;
    }


    // 10. 유저 추방))
    public void Match_OnUserKick(int error)
    {
        userKickState = (ResultCode)error;

        OnNetGameError(error);
    }

    public void Match_OnUserKick(NetInfo.NetID netID)
    {
        // A kicked user is removed and announced the same way as a user who left, with the kick
        // event instead.
        if (netID.IsValid())
        {
            RemoveUserInfo(netID);

            EventLogicProgressState(ELogicProgressState.Match_UserKick, netID);
        }
    }

    public IEnumerator Match_CoroutineUserKick(NetInfo.NetID netID)
    {        
        // Accepts a plain room or an active search; unlike search and battle start, master status
        // is not checked here.
        if (!IsProgressState(ELogicProgressState.Match_EnterRoom) && !IsProgressState(ELogicProgressState.Match_UserSearching) )
        {
            SetLogicProgressState(ELogicProgressState.Error);
            yield return ResultCode.RADEMATCH_FAIL;
            yield break;
        }

        userKickState = ResultCode.WAITING;

        BossRaidPacket.MatchStatics.UserKick(netID);


        for( ; ; )
        {
            if( !IsOnline() ) 
            {
                PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage(LocaleString.Find("System.Patch.State.Disconnected"), null, true);
                SetLogicProgressState(ELogicProgressState.Error);
                userKickState = ResultCode.DISCONNECTED;
                break;
            }

            if (userKickState != ResultCode.WAITING)
            {
                if (userKickState != ResultCode.SUCCESS)
                    SetLogicProgressState(ELogicProgressState.Error);

                break;
            }

            yield return new WaitForEndOfFrame();
        }

        yield return userKickState;
    }


    // 11. chat
    public void Match_SendChat( string message )
    {
        // Sent without waiting for a reply; received chat comes back through Match_OnChat.
        BossRaidPacket.MatchStatics.SendChat( message );
    }


    public void Match_OnChat( NetInfo.NetID netID, string message )
    {
        // event
        if (EventCallbackList != null)
        {
            try
            {
                // Listener exceptions are caught and logged so a failing chat display cannot break
                // packet handling.
                EventCallbackList.OnChat(netID, message);
            }
            catch (System.Exception ex)
            {
                Debug.LogError("EventCallbackList.OnChat() catch! : " + EventCallbackList.ToString() + " - " + ex.ToString());
            }
        }
    }


    //--------------------------------------------------------------------------
    // Room

    // 1. 접속


    // roomserver
    public void Room_OnLogin(int error)
    {
        // Room-server login reply. Success sets Room_Login, the exit signal for
        // CoroutineRoomLoginStart; any error sets Error.
        OnNetGameError(error);

        if (error != 0)
            SetLogicProgressState(ELogicProgressState.Error);
        else
            SetLogicProgressState(ELogicProgressState.Room_Login);
    }


    public virtual IEnumerator CoroutineRoomLoginStart()
    {
        // Same precondition as the match login: a fresh connection in the Connected state.
        if( false == IsOnline() || false == IsProgressState(ELogicProgressState.Connected) )
        {
            SetLogicProgressState(ELogicProgressState.Error);
            yield break;
        }

        BossRaidPacket.UserInfo myInfo = GetMyInfo();
        if( myInfo == null ) 
        {
            SetLogicProgressState(ELogicProgressState.Error);
            yield break;
        }

        // Unlike the match login, the state moves to Room_LoginStart before own info is added and
        // the packet is sent.
        SetLogicProgressState(ELogicProgressState.Room_LoginStart);

        AddMyUserInfo(myInfo);

        BossRaidPacket.RoomStatics.LoginStart(myInfo);

        // No online check here: the loop ends on a false network state, on the login reply, or on
        // any other state change, and every path but the reply leads to Error.
        for( ; ; ) 
        {
            bool netResult = NetPlayManager.instance.GetNetState();
            if( false == netResult ) 
                break;

            if( logicProgressState == ELogicProgressState.Room_Login )
                yield break;

            if( logicProgressState != ELogicProgressState.Room_LoginStart )
                break;

            yield return new WaitForEndOfFrame();
        }

        SetLogicProgressState(ELogicProgressState.Error);
    }


    public IEnumerator Room_ConnectToServer(string serverIP, ushort serverPort, uint createRoomKey, ushort raidIndex, byte maxUserCount)
    {
        // The user list is emptied so match-server users are not kept; the room server sends its
        // own list.
        ClearUserInfo();

        RoomServerInfo.SetServerInfo(serverIP, serverPort);
        // The key, raid index and capacity given here are sent by Room_CoroutineEnterRoom, and the
        // index is checked again by Room_OnRoomInfo.
        RoomInfo.SetRoomInfo(createRoomKey, raidIndex, maxUserCount);

        yield return RootScript.StartRootCoroutine(ConnectTo(RoomServerInfo));
        if (IsProgressState(ELogicProgressState.Connected) )
        {
            BossRaidPacket.RoomStatics.SetCommand();
            yield return RootScript.StartRootCoroutine(CoroutineRoomLoginStart());
        }
        else
        {
            SetLogicProgressState(ELogicProgressState.Error);
        }
        yield break;
    }


    // room서버에 정상적으로 접속됨..
    public bool Room_IsConnectedToServer()
    {
        // True only while the state is still Room_Login, that is after login and before room entry
        // starts.
        if( IsProgressState(ELogicProgressState.Room_Login) )
            return true;
        return false;
    }

    // 2. 방 들어가기 (으로부터 raid index, player count 정보 받음)

    public void Room_OnEnterRoom(int error)
    {
        // Error-code reply to the room-entry request; it ends the wait in Room_CoroutineEnterRoom.
        battle_EnterRoomState = (ResultCode)error;
        OnNetGameError(error);
    }

    public void Room_OnRoomInfo(ushort raidIndex)
    {
        // The server's raid index must equal the one stored by Room_ConnectToServer. For example,
        // a stored 5 and a received 6 moves to Error instead of Room_EnteredRoom.
        if (RoomInfo.GetRaidIndex() != raidIndex)
        {
            SetLogicProgressState(ELogicProgressState.Error);
            // 잘못된 레이드 정보임..
        }
        else
        {
            SetLogicProgressState(ELogicProgressState.Room_EnteredRoom);
        }
    }

    public void Room_OnLoadingComplete(NetInfo.NetID userNo)
    {
        // Only users in the local list produce an event; completion reports for unknown IDs are
        // ignored.
        NetGameUserInfo userInfo = FindUserInfo(userNo);

        if (userInfo != null)
        {
            // 유저 로딩 완료
            if (EventCallbackList != null)
            {
                try
                {
                    EventCallbackList.OnEvent(ELogicProgressState.Room_UserLoadingComplete, userNo);
                }
                catch (System.Exception ex)
                {
                    Debug.LogError("EventCallbackList.OnEvent() catch! : " + EventCallbackList.ToString() + " - " + ex.ToString());
                }
            }
        }
    }


    // 게임시작 (방장이 요청.. 리턴값으로 게임 시작 신호 주면 됨)
    public void Room_OnLoadingStart(NetInfo.NetID masterNetUserID)
    {
        // The master is recorded before the checks, so it is kept even when the checks below fail.
        SetMasterNetUserID(masterNetUserID);

        NetGameUserInfo userInfo = FindUserInfo(masterNetUserID);

        // Loading may begin only if the master is a known user and the room was entered with a
        // matching raid index.
        if (userInfo != null && IsProgressState(ELogicProgressState.Room_EnteredRoom) )
        {
            SetLogicProgressState(ELogicProgressState.Room_LoadingStart);
        }
        else
        {
            SetLogicProgressState(ELogicProgressState.Error);
        }
    }


    public virtual IEnumerator Room_CoroutineEnterRoom()
    {
        // Room entry requires a finished room login; otherwise RADEBATTLE_FAIL is the only yielded
        // value.
        if (!IsOnline() || !IsProgressState(ELogicProgressState.Room_Login) )
        {
            SetLogicProgressState(ELogicProgressState.Error);
            battle_EnterRoomState = ResultCode.RADEBATTLE_FAIL;
            yield return battle_EnterRoomState;
            yield break;
        }

        battle_EnterRoomState = ResultCode.WAITING;

        SetLogicProgressState(ELogicProgressState.Room_EnterRoomStart);

        // Sends the values stored by Room_ConnectToServer.
        BossRaidPacket.RoomStatics.EnterRoomStart(RoomInfo.GetRoomKey(), RoomInfo.GetRaidIndex(), RoomInfo.GetMaxUser());

        
        for( ; ; )
        {
            if( !IsOnline() ) 
            {
                PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage(LocaleString.Find("System.Patch.State.Disconnected"), null, true);
                SetLogicProgressState(ELogicProgressState.Error);
                battle_EnterRoomState = ResultCode.DISCONNECTED;
                break;
            }

            // The wait ends on the entry reply; SUCCESS keeps whatever state the room callbacks
            // have set by then.
            if (battle_EnterRoomState != ResultCode.WAITING)
            {
                if (battle_EnterRoomState != ResultCode.SUCCESS)
                    SetLogicProgressState(ELogicProgressState.Error);

                break;
            }

            yield return new WaitForEndOfFrame();
        }

        yield return battle_EnterRoomState;
    }


    public void Room_OnGameStart(uint time)
    {
        // The server's start time is stored and the coroutine waiting in Room_CoroutineGameStart
        // is released with SUCCESS.
        SetLogicProgressState(ELogicProgressState.Room_GameStart);
        RoomInfo.SetGameTime(time);
        // Preset to the abnormal-end flag; Room_OnGameEnd later replaces it with 1 or 2.
        GameEndResult = 3;
        battle_GameStartState = ResultCode.SUCCESS;
    }


    public void Room_OnGameStartFail(int error)
    {
        // Stores the loss flag. The state only moves to Error for a non-zero code, but the field
        // below is always set to failure, so the waiting coroutine moves to Error anyway.
        GameEndResult = 2;
        OnNetGameError(error);

        if (error != 0)
        {
            SetLogicProgressState(ELogicProgressState.Error);
        }

        battle_GameStartState = ResultCode.RADEBATTLE_FAIL;
    }


    public virtual IEnumerator Room_CoroutineGameStart( bool success )
    {
        // Game start requires the room to be in Room_LoadingStart, set by Room_OnLoadingStart.
        if (!IsOnline() || !IsProgressState(ELogicProgressState.Room_LoadingStart) )
        {
            SetLogicProgressState(ELogicProgressState.Error);
            battle_GameStartState = ResultCode.RADEBATTLE_FAIL;
            yield return battle_GameStartState;
            yield break;
        }
        SetLogicProgressState(ELogicProgressState.Room_LoadingComplete);
        battle_GameStartState = ResultCode.WAITING;

        // The server receives 0 when local loading succeeded and 1 when it failed.
        int error = (success ? 0 : 1);
        BossRaidPacket.RoomStatics.LoadingComplete( error );

        
        for( ; ; )
        {
            if( !IsOnline() ) 
            {
                PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage(LocaleString.Find("System.Patch.State.Disconnected"), null, true);
                SetLogicProgressState(ELogicProgressState.Error);
                battle_GameStartState = ResultCode.DISCONNECTED;
                break;
            }

            // Ended by Room_OnGameStart (SUCCESS) or Room_OnGameStartFail (RADEBATTLE_FAIL); no
            // other callback writes this field.
            if (battle_GameStartState != ResultCode.WAITING)
            {
                if (battle_GameStartState != ResultCode.SUCCESS)
                    SetLogicProgressState(ELogicProgressState.Error);

                break;
            }

            yield return new WaitForEndOfFrame();
        }

        yield return battle_GameStartState;
    }


    //--------------------------------------------------------------------------
    // Avatar

    public override Avatar CreateMyAvata()
    {
        // Uses the base avatar unchanged.
        Avatar avatar = base.CreateMyAvata();

        

        return avatar;
    }


    public override void CreateFriendsAvata()
    {
        base.CreateFriendsAvata();
    }


    //--------------------------------------------------------------------------
    // Avatar

    public override Swift.Infra.Network.Packet.Writer NewAvatarPacket(NetInfo netInfo)
    {
        // Players and their servants share the hero action packet; AI units use the AI packet. Any
        // other type gets null, so callers must handle a missing writer.
        if (netInfo.GetNetType() == NetInfo.Type.Player || netInfo.GetNetType() == NetInfo.Type.AIServant)
            return BossRaidPacket.RoomStatics.NewHeroAction(netInfo.GetNetID());
        else if (netInfo.GetNetType() == NetInfo.Type.AIUnit)
            return BossRaidPacket.RoomStatics.NewAIHeroAction(netInfo.GetNetID());

        return null;
    }

    public override Swift.Infra.Network.Packet.Writer NewChangeHeroPacket(NetInfo netInfo, long tagCharNo, bool castTagSkill)
    {
        // Only a player can tag heroes; any other type gets null.
        if (netInfo.GetNetType() == NetInfo.Type.Player)
            return BossRaidPacket.RoomStatics.NewChangeHeroPacket(netInfo.GetNetID(), tagCharNo, castTagSkill);

        return null;
    }

    public override void SpawnServantPacket(NetInfo netInfo, uint avatarIndex, byte group, float avatarDuration, float startDelayTime, uint maxHP, int level, int upgradeLevel, Vector3 position, int avatarType, float yRotationAngle, float zDistance, string remoteName)
    {
        // Only a player's spawn is sent; the group argument is not forwarded.
        if (netInfo.GetNetType() == NetInfo.Type.Player)
            BossRaidPacket.RoomStatics.SpawnServantPacket(avatarIndex, maxHP, level, upgradeLevel, avatarDuration, startDelayTime, position, avatarType, yRotationAngle, zDistance, remoteName);
    }

    public override void DestoryServantPacket(NetInfo netInfo)
    {
        // Only servant destruction is sent, keyed by the servant's own NetID.
        if (netInfo.GetNetType() == NetInfo.Type.AIServant)
            BossRaidPacket.RoomStatics.DestoryServantPacket(netInfo.GetNetID());
    }

    public override void DamagePacket(NetInfo netInfo, long heroIndex, NetInfo casterInfo, float damage, bool critical, int formulaValue)
    {
        BossRaidPacket.RoomStatics.DamagePacket(netInfo, heroIndex, casterInfo, damage, critical, formulaValue);
    }

    public override void HealPacket(NetInfo netInfo, long heroIndex, NetInfo casterInfo, float heal)
    {
        BossRaidPacket.RoomStatics.HealPacket(netInfo, heroIndex, casterInfo, heal);
    }

    public override void MetamorphosisPacket(NetInfo netInfo, int fromHeroIndex, int toHeroIndex)
    {
        BossRaidPacket.RoomStatics.MetamorphosisPacket(netInfo, fromHeroIndex, toHeroIndex);
    }


    // userinfo
    public void Room_OnUserInfo( BossRaidPacket.UserInfo userInfo )
    {
        // Room-server user entry: a null user moves to Error, otherwise the user joins the local
        // list without an event.
        if (userInfo != null)
        {
            AddUserInfo(userInfo);
        }
        else
        {
            SetLogicProgressState(ELogicProgressState.Error);
        }
    }


    public void Room_OnUserInfoEnd()
    {
        
    }


    // aiinfo
    public void Room_OnAIEnemyInfo(NetGameAIUnitInfo aiUnitInfo)
    {
        // Enemy AI units are added the same way; a null unit moves the state to Error.
        if (aiUnitInfo != null)
        {
            AddAIUnitInfo(aiUnitInfo);
        }
        else
        {
            SetLogicProgressState(ELogicProgressState.Error);
        }
    }


    public void Room_OnAIEnemyInfoEnd()
    {
        
    }


    // 7. 게임 정보 받기
    public void Room_OnGameEnd( byte isWin )
    {
        // State moves to Room_GameEnd and the connection is closed before the result is stored.
        // Only a byte of exactly 1 counts as a win: 0 or 2 both store 2, the loss flag.
        SetLogicProgressState(ELogicProgressState.Room_GameEnd);
        Disconnect();
        GameEndResult = (isWin == 1) ? 1 : 2;
    }


    public void Room_OnBaseReward(NetInfo.NetID netUserID, int rewardType1, uint rewardIndex1, uint amount1, int rewardType2, uint rewardIndex2, uint amount2)
    {
        // Each call appends two reward entries, so repeated messages add to the list instead of
        // replacing it. Users not in the list, or without a reward list, are skipped.
        NetGameUserInfo user = FindUserInfo(netUserID);
        if ((user != null) && (user.GetBaseRewardInfo() != null))
        {
            NetGameUserInfo.RewardInfo rewardInfo1 = new NetGameUserInfo.RewardInfo();

            rewardInfo1.rewardType = rewardType1;
            rewardInfo1.rewardIndex = (long)rewardIndex1;
            // In the default unchecked context, amounts above 2147483647 become negative after
            // this cast.
            rewardInfo1.amount = (int)amount1;

			NetGameUserInfo.RewardInfo rewardInfo2 = new NetGameUserInfo.RewardInfo();
			
			rewardInfo2.rewardType = rewardType2;
			rewardInfo2.rewardIndex = (long)rewardIndex2;
			rewardInfo2.amount = (int)amount2;

			user.GetBaseRewardInfo().Add(rewardInfo1);
			user.GetBaseRewardInfo().Add(rewardInfo2);
        }
    }


    public void Room_OnRankReward(NetInfo.NetID netUserID, int rewardType, uint rewardIndex, uint amount)
    {
        NetGameUserInfo user = FindUserInfo(netUserID);
        if ((user != null) && (user.GetRankRewardInfo() != null))
        {
            // The single rank reward is overwritten in place each time this arrives.
            user.GetRankRewardInfo().rewardType = rewardType;
            user.GetRankRewardInfo().rewardIndex = (long)rewardIndex;
            user.GetRankRewardInfo().amount = (int)amount;
        }
    }


    public void Room_OnContribute(NetInfo.NetID netUserID, uint totalHP, uint damageHP, uint rankingPoint, int playTime)
    {
        NetGameUserInfo user = FindUserInfo(netUserID);
        if ((user != null) && (user.GetContributeInfo() != null))
        {
            // Contribution fields are overwritten, and isValid is set to 1 last to mark the record
            // as received.
            user.GetContributeInfo().totalHP = (long)totalHP;
            user.GetContributeInfo().damageHP = (long)damageHP;
            user.GetContributeInfo().rankingPoint = (long)rankingPoint;
            user.GetContributeInfo().playTime = playTime;
            user.GetContributeInfo().isValid = 1;
        }
    }
     

    // 8. 방 나가지기(비정 상적으로)
    public void Room_OnLeaveUser(NetInfo.NetID netUserID)
    {
        // Unknown IDs are ignored.
        NetGameUserInfo user = FindUserInfo(netUserID);

        if (user != null)
        {
            Avatar_NetRaid avatar = user.GetAvatarNetUnit();
            // The avatar is handled before RemoveUserInfo because it is reached through the user
            // record.
            if ((avatar != null) && avatar.IsNetLocal())
            {
                // If the camera follows the leaving avatar, it is switched to this client's own
                // avatar before that avatar is told the user left.
                if( SceneState_Level.instance.mainCameraController.targetAvatar == avatar ) 
                    SceneState_Level.instance.mainCameraController.targetAvatar = NetGameMode.GetGameModet<NetBossRaidGameMode>().MyAvatarNet();
                avatar.RecvLeaveUser();
            }                

            // self user remove..
            RemoveUserInfo(netUserID);

            // The leave event fires after removal, so listeners no longer find the user.
            NetGameMode.GetGameModet<NetBossRaidGameMode>().EventLogicProgressState(ELogicProgressState.Room_LeaveUser, netUserID);
        }
    }


    // 10. 방장교체
    public void Room_OnChangeMaster( NetInfo.NetID masterNetUserID )
    {
        SetMasterNetUserID(masterNetUserID);
    }


    // 11. 움직임(공격포함)
    public void Room_OnHeroAction(NetInfo.NetID netUserID, Swift.Infra.Network.Packet.Reader reader)
    {
        Avatar_NetRaid avatarNetUnit = null;
        // Servant IDs are looked up among servants and all others among players, so a servant's
        // actions reach the servant avatar rather than its owner.
        if (!netUserID.IsServant())
        {
            avatarNetUnit = FindAvatarNet(NetInfo.Type.Player, netUserID);
        }
        else
        {
            avatarNetUnit = FindAvatarNet(NetInfo.Type.AIServant, netUserID);
        }

        if (avatarNetUnit == null)
        {
            // Packets for avatars not created locally are logged and dropped without reading the
            // reader.
            Debug.LogError("Room_OnHeroAction : invalid user : " + netUserID.ToString());
            return;
        }
        
        avatarNetUnit.RecvUnitPacket( reader );
    }

    public void Room_OnPlayerChangeHero(int error, long heroIndex, bool castTagSkill, Swift.Infra.Network.Packet.Reader reader)
    {
        // Reply to this client's own tag request; a non-zero error is reported and the tag is not
        // applied.
        if (error != 0)
        {
            OnNetGameError(error);
            return;
        }

        Avatar_NetRaid avatarNetUnit = MyAvatarNet();

        if (avatarNetUnit != null)
        {
            avatarNetUnit.RecvTagHero(reader, heroIndex, castTagSkill);
        }
        else
        {
            Debug.LogError("OnPlayerChangeHero() : invalid user");
        }
    }

    public void Room_OnChangeHero(NetInfo.NetID netUserID, long tagCharNo, bool castTagSkill, Swift.Infra.Network.Packet.Reader reader)
    {
        // Tags by other players; unknown IDs are ignored silently.
        Avatar_NetRaid avatarNetUnit = FindAvatarNet(NetInfo.Type.Player, netUserID);
        if (avatarNetUnit != null)
        {
            avatarNetUnit.RecvTagHero(reader, tagCharNo, castTagSkill);
        }
    }

    // AI Enemy Action
    public void Room_OnAIHeroAction(NetInfo.NetID netID, Swift.Infra.Network.Packet.Reader reader)
    {
        Avatar_NetRaid avatarNetUnit = FindAvatarNet(NetInfo.Type.AIUnit, netID);
        if (avatarNetUnit != null)
        {
            avatarNetUnit.RecvUnitPacket(reader);
        }
    }

    // 13. 공격당함.
    public void Room_OnDamage(NetInfo.Type receiverType, NetInfo.NetID receiverID, NetInfo.Type casterType, NetInfo.NetID CasterID, float damage, uint totalHP, bool critical, Formula.eValue formulaValue)
    {
        // The caster lookup may return null, for example when the caster has already been removed;
        // it is passed on as is. A total HP above int range turns negative after the cast.
        Avatar_NetRaid avatarNetUnit = FindAvatarNet(receiverType, receiverID);
        if (avatarNetUnit != null)
        {
            Avatar_NetRaid caster = FindAvatarNet(casterType, CasterID);
            avatarNetUnit.RecvDamage(caster, damage, (int)totalHP, critical, formulaValue);
        }
    }

    // 14. HP정보
    public void Room_OnHeal(NetInfo.Type receiverType, NetInfo.NetID receiverID, long heroIndex, float heal, uint totalHP)
    {
        // The heal carries the hero index so the avatar can apply it to the right hero, and the
        // server's total HP replaces the local value.
        Avatar_NetRaid avatarNetUnit = FindAvatarNet(receiverType, receiverID);
        if (avatarNetUnit != null)
        {
            avatarNetUnit.RecvHeal(heroIndex, heal, (int)totalHP);
        }
    }

    // 15. 소환수
    public void Room_OnSpawnServant(NetGameAIUnitInfo unitInfo)
    {
        // Only servant units are handled. The owner's player avatar is found by rebuilding the
        // NetID from the user id with zero sub-ids; for user 42 that is NetID(42, 0, 0).
        if (unitInfo.GetNetType() == NetInfo.Type.AIServant)
        {
			Avatar_NetRaid avatarNetUnit = FindAvatarNet(NetInfo.Type.Player, new NetInfo.NetID(unitInfo.GetNetID().GetUserID(), 0, 0));
            if (avatarNetUnit != null)
                avatarNetUnit.RecvSpawnAvatar(unitInfo);
        }
    }

    public void Room_OnSpawnServant(int error)
    {
        OnNetGameError(error);
    }


    public void Room_OnDestroyServant(NetInfo.NetID netID, long charNo)
    {
        // The servant avatar is found by its own NetID; the char number is not used.
        Avatar_NetRaid avatarNetUnit = FindAvatarNet(NetInfo.Type.AIServant, netID);
        if (avatarNetUnit != null)
        {
            avatarNetUnit.RecvDestroyServant();
        }
    }

    public void Room_OnDestroyServant(int error)
    {
        OnNetGameError(error);
    }

    public void Room_OnHeroTransform(int error)
    {
        OnNetGameError(error);
    }

    public void Room_OnHeroTransform(NetInfo.NetID netID, int fromHeroIndex, int toHeroIndex)
    {
        // Transforms for unknown players are ignored.
        Avatar_NetRaid avatarNetUnit = FindAvatarNet(NetInfo.Type.Player, netID);
        if (null == avatarNetUnit)
        {
            return;
        }
        else
            avatarNetUnit.RecvMetamorphosisHero(fromHeroIndex, toHeroIndex);
    }

    // avatar position
    public void Room_OnUserPosition(NetInfo.NetID netID, Vector3 positioin, Quaternion rotation)
    {
        // The spawn position is stored on the user record, so it matters only if it arrives before
        // that user's avatar is placed.
        NetGameUserInfo userInfo = FindUserInfo( netID );
        if (userInfo != null) 
        {
            userInfo.SetSpawnPosition(positioin, rotation);
        }
    }

    // chat
    public void Room_SendChat(string message)
    {
        // Sent without waiting for a reply; room chat returns through Room_OnChat.
        BossRaidPacket.RoomStatics.SendChat(message);
    }

    public void Room_OnChat(NetInfo.NetID netID, string message)
    {
        // event
        if (EventCallbackList != null)
        {
            try
            {
                EventCallbackList.OnChat(netID, message);
            }
            catch (System.Exception ex)
            {
                Debug.LogError("EventCallbackList.OnChat() catch! : " + EventCallbackList.ToString() + " - " + ex.ToString());
            }
        }
    }

    public override void SettingMaxHP(long charNo, int maxHp, int currentHp)
    {
        // Sends this client's own HP change; other players' changes arrive through
        // Room_SettingMaxHP.
        BossRaidPacket.RoomStatics.SettingMaxHP(charNo, maxHp, currentHp);
    }

    public void Room_SettingMaxHP(NetInfo.NetID netID, long charNo, int maxHp, int currentHp)
    {
        // Applies another player's HP change to their avatar; unknown IDs are ignored.
        Avatar_NetRaid avatarNetUnit = FindAvatarNet(NetInfo.Type.Player, netID);
        if (avatarNetUnit != null)
        {
            avatarNetUnit.SettingMaxHP(charNo, maxHp, currentHp);
        }
    }


    public override void ForceDisconnect()
    {
        // The state is reset first, then the disconnect packet is sent while the connection is
        // still open, and only then is the connection closed.
        SetLogicProgressState(ELogicProgressState.None);
        // send disconnect packet..
        BossRaidPacket.RoomStatics.ForceDisconnectPacket();
        NetGameMode.GetGameModet<NetBossRaidGameMode>().Disconnect();
    }


}
