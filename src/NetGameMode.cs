/*
 * Holds the client-side state of one networked raid session: connection progress, the server
 * endpoints, and the registries of human users, AI enemy units and spawned servant units, all
 * keyed by network ID. Constructing a mode registers it as the shared instance. The protected Add
 * methods fill the registries, SetMasterNetUserID decides which client drives the AI, and the
 * Create methods then build avatars from those registries. ConnectTo runs the connection as a
 * coroutine and reports each progress change to the single registered INetGameModeCallBack.
 * ClearAll and OnDisconnect reset state between sessions, and the packet methods near the end are
 * empty virtual hooks.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using GameKernel;

public class NetGameMode  
{

    /// <summary>
    /// Set in the constructor, so each new NetGameMode or subclass replaces the previous one and
    /// the most recently constructed mode is the shared one.
    /// </summary>
    private static NetGameMode _instance;
    /// <summary>
    /// Only OnOnline turns this on, and only OnDisconnect and ClearAll turn it off; ConnectTo
    /// reaching Connected does not set it.
    /// </summary>
    private bool isOnline = false;

    /// <summary>
    /// Endpoint for one server plus a packet code fixed at construction; the endpoint can be set
    /// and cleared repeatedly while StartPacketCode stays for the object's lifetime.
    /// </summary>
    public class CServerInfo
    {
        private string ServerIP = string.Empty;
        private ushort ServerPort = 0;
        private uint StartPacketCode;     // TCP PacketNetID가 ServerInfo안에 들어가는 이유는 : Room(TCP)접속하면서 단초값을 받아야 되는데.... 이걸 하기위해서는.. 별도의 조금더 복잡한 일이 필요.. 귀찮다!
        public CServerInfo(uint inStartPacketCode)
        {
            StartPacketCode = inStartPacketCode;
        }

        public string GetServerIP() { return this.ServerIP; }
        public ushort GetServerPort() { return this.ServerPort; }
        public uint GetStartPacketCode() { return this.StartPacketCode;}

        /// <summary>
        /// Stores the values as given with no checks; an empty IP leaves IsValid false, and a port
        /// of 0 is kept.
        /// </summary>
        public void SetServerInfo(string inServerIP, ushort inServerPort)
        {
            this.ServerIP = inServerIP;
            this.ServerPort = inServerPort;
        }

        /// <summary>
        /// Only the IP decides validity, so a non-empty IP with port 0 still counts as valid.
        /// </summary>
        public bool IsValid()
        {
            if (string.IsNullOrEmpty(this.ServerIP))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Resets the endpoint only; StartPacketCode survives, so the same object can be reused by
        /// calling SetServerInfo again.
        /// </summary>
        public void Clear()
        {
            this.ServerIP = string.Empty;
            this.ServerPort = 0;
        }
    }

    /// <summary>
    /// Either may be null, which is why OnDisconnect checks each before clearing it.
    /// </summary>
    protected NetGameMode.CServerInfo MatchServerInfo;
    protected NetGameMode.CServerInfo RoomServerInfo;

    /// <summary>
    /// Disconnect and ClearAll restore None, and ConnectTo sets Connected; no other value is
    /// assigned anywhere in this class.
    /// </summary>
    public enum ELogicProgressState
    {
        None = 0,
        Connected,
        Error,
        
        Match_LoginStart,
        Match_Login,
        Match_EnterRoomStart,
        Match_EnterRoom,
        Match_BattleStart,

        Match_UserSearching,
        Match_LeaveUser,
        Match_EnterUser,
        Match_RoomDestroy,
        Match_UserKick,

        Room_LoginStart,
        Room_Login,
        Room_EnterRoomStart,
        Room_EnteredRoom,
        Room_LoadingStart,

        Room_LoadingComplete,
        Room_GameStart,
        Room_GameEnd,
        Room_LeaveUser,
        Room_UserLoadingComplete,
    };

    /// <summary>
    /// Only SetLogicProgressState writes this, so every stored change also reaches the callback;
    /// IsProgressState compares for exact equality with no ordering among states.
    /// </summary>
    protected ELogicProgressState logicProgressState = ELogicProgressState.None;

    /// <summary>
    /// GetGameResultState casts the stored GameEndResult integer to this enum, so the stored number
    /// must use these values.
    /// </summary>
    public enum NetGameResult
    {
        None = 0,
        Win = 1,
        Fail = 2,
        Playing = 3,

    }

    /// <summary>
    /// Read back through a cast: a stored 1 reads as Win and 3 as Playing, while a number outside 0
    /// to 3 comes back as an unnamed enum value. ClearUserInfo resets it to 0, which is None.
    /// </summary>
    protected SecureInt GameEndResult = 0;

	/// <summary>
	/// Registers itself before calling the virtual Init, so a subclass's Init override runs before
	/// that subclass's own constructor body and cannot rely on fields that body assigns.
	/// </summary>
	public NetGameMode()
	{
        _instance = this;

        this.Init();
		
	}
    /// <summary>
    /// Creates a T only when no mode exists yet; the constructor stores the new object in
    /// _instance. If a mode of a different type is already registered, the as cast yields null and
    /// no T is created.
    /// </summary>
    public static T GetGameModet<T>() where T : NetGameMode, new()
    {
        if(_instance == null)
            new T(); //생성자에서 자신을 등록

        return _instance as T;
    }

    public enum EFormulaTargettingRule
    {
        None = 0,
        AllFriendGroup,
        MyGroup,
    }

    /// <summary>
    /// The base rule is AllFriendGroup; the method is virtual so a mode can return a narrower rule.
    /// </summary>
    public virtual NetGameMode.EFormulaTargettingRule GetFormulaTargettingRule()
    {
        return NetGameMode.EFormulaTargettingRule.AllFriendGroup;
    }

    public bool IsProgressState(ELogicProgressState state)
    { 
        return this.logicProgressState == state? true : false; 
    }

    /// <summary>
    /// Stores the state first, then notifies the callback with the NetID (0,0,0). An exception from
    /// the callback is logged and swallowed, so the new state stands even when the listener fails.
    /// </summary>
    public void SetLogicProgressState(ELogicProgressState state)
    {
        // Only the Error state is logged here; all other transitions are silent.
        if(state == ELogicProgressState.Error)
            Debug.Log("Net state : error - " + state.ToString());

        this.logicProgressState = state;

        if(this.EventCallbackList != null)
        {
            try
            {
                EventCallbackList.OnEvent(this.logicProgressState, new NetInfo.NetID(0, 0, 0));
            }
            catch(System.Exception ex)
            {
                Debug.LogError("EventCallbackList.OnEvent() catch! : " + EventCallbackList.ToString() + " - " + ex.ToString());
            }
        }
    }

    /// <summary>
    /// Notifies without storing anything: logicProgressState is left unchanged, and the given netID
    /// is forwarded to the listener instead of (0,0,0).
    /// </summary>
    public void EventLogicProgressState(ELogicProgressState state, NetInfo.NetID netID)
    {
        if(this.EventCallbackList != null)
        {
            try
            {
                EventCallbackList.OnEvent(state, netID);
            }
            catch(System.Exception ex)
            {
                Debug.LogError("EventCallbackList.OnEvent() catch! : " + EventCallbackList.ToString() + " - " + ex.ToString());
            }
        }
    }

    /// <summary>
    /// Holds a single listener; a later SetEventCallBack replaces the earlier one, and passing null
    /// turns notifications off.
    /// </summary>
    protected INetGameModeCallBack EventCallbackList;
    public void SetEventCallBack(INetGameModeCallBack eventCallback)
    {
        EventCallbackList = eventCallback;
    }

    public bool IsOnline()
    { 
        return isOnline; 
    }

    public NetGameResult GetGameResultState()
    {
        return (NetGameResult)GameEndResult.Value;
    }

    public virtual void OnOnline() 
    {
        this.isOnline = true;
    }

    /// <summary>
    /// Clears only IP and port of each server info, so their start packet codes remain. It also
    /// calls NetPlayManager.ClearCommand and goes offline, but leaves logicProgressState unchanged.
    /// </summary>
    public virtual void OnDisconnect()
    {
        if (MatchServerInfo != null)
        {
            MatchServerInfo.Clear();
        }

        if (RoomServerInfo != null)
        {
            RoomServerInfo.Clear();
        }

        NetPlayManager.instance.ClearCommand();
        this.isOnline = false;
    }

    /// <summary>
    /// Called from the base constructor; the base version is empty.
    /// </summary>
    public virtual void Init() 
    {
    }

    public virtual void OpenGameModeUI()
    {
    }

    /// <summary>
    /// Coroutine: it resets the old session, starts a connection through NetPlayManager, then polls
    /// the connection state once per frame until it reaches a final result.
    /// </summary>
    public virtual IEnumerator ConnectTo(NetGameMode.CServerInfo serverInfo)
    {
        // 이전 Connection이 근자하게 남아있는것을 제거한다.
        this.ClearAll();
        // Disconnect shuts the manager down and sets None again, which notifies the listener once
        // more before the new attempt starts.
        this.Disconnect();

        // A false result ends the coroutine after logging, with no message shown and the state
        // left at None; otherwise the outcome is read from GetConnectionState below.
        bool result = NetPlayManager.instance.ConnectToServer(serverInfo, this);
        if (result == false)
        {
            Debug.LogError("NetPlay::Connect fail!" + serverInfo.GetServerIP() + serverInfo.GetServerPort());
            yield break;
        }

        bool endLoop = false;
        // Waiting, and any state not listed in the switch, keeps the loop going. The coroutine
        // only ends on Connected, CantConnectToServer or Disconnected.
        while(endLoop == false)
        {
            NetPlayManager.EConnectionState state = NetPlayManager.instance.GetConnectionState();
            switch(state)
            {
                case NetPlayManager.EConnectionState.Waiting :
                    break;

                // Both failure states shut down, show a localized message and leave the progress
                // state at None, which Disconnect sets.
                case NetPlayManager.EConnectionState.CantConnectToServer :
                    this.Disconnect();
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("System.Patch.State.CannotConnectServer"), null);
                    endLoop = true;
                    break;

                case NetPlayManager.EConnectionState.Disconnected :
                    this.Disconnect();
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("System.Patch.State.Disconnected"), null);
                    endLoop = true;
                    break;

                // Connected sets the progress state, notifying the listener, and ends at once
                // without waiting for the end of the frame.
                case NetPlayManager.EConnectionState.Connected :
                    this.SetLogicProgressState(ELogicProgressState.Connected);
                    yield break;
            }

            yield return new WaitForEndOfFrame();
        }

        yield break;
    }

    /// <summary>
    /// Every call notifies the listener with None, even when nothing was connected.
    /// </summary>
    public virtual void Disconnect()
    {
        NetPlayManager.instance.ShutDown();
        this.SetLogicProgressState(ELogicProgressState.None);
    }

    /// <summary>
    /// The base join finishes immediately; it is virtual for modes that need a join sequence.
    /// </summary>
    public virtual IEnumerator Join()
    {
        yield break;
    }

    #region UserInfo
    /// <summary>
    /// The three dictionaries hold NetInfo values keyed by NetID. The Add methods store
    /// NetGameUserInfo in the first and NetGameAIUnitInfo in the other two, and the as casts and
    /// typed foreach loops below depend on that.
    /// </summary>
    private Dictionary<NetInfo.NetID, NetInfo> netGameUserInfos = new Dictionary<NetInfo.NetID, NetInfo>();
    private Dictionary<NetInfo.NetID, NetInfo> netGameAIUnitInfos = new Dictionary<NetInfo.NetID, NetInfo>();
    private Dictionary<NetInfo.NetID, NetInfo> netGameSpawnAIUnitInfos = new Dictionary<NetInfo.NetID, NetInfo>();
    /// <summary>
    /// Net IDs of every user except this client, kept in the order they were added;
    /// CreateFriendsAvata and SetStartLevelInfo walk this list.
    /// </summary>
    private List<NetInfo.NetID> netGameFriendInfos = new List<NetInfo.NetID>();
    /// <summary>
    /// The AI unit that GetFinalBossAvatar checks; AddAIUnitInfo sets it to the first unit added
    /// while this ID is not valid.
    /// </summary>
    private NetInfo.NetID cutsceneAvatarNetID = new NetInfo.NetID(0, 0, 0);

    /// <summary>
    /// Set only by AddMyUserInfo; until then MyUserInfo and MyAvatarNet return null and IsMaster
    /// returns false.
    /// </summary>
    private NetInfo.NetID MyNetID = new NetInfo.NetID(0, 0, 0);
    private NetInfo.NetID MasterNetUserID = new NetInfo.NetID(0, 0, 0);

    /// <summary>
    /// True only when both IDs are valid and equal, so a client counts as non-master until both its
    /// own ID and the master's are known.
    /// </summary>
    public bool IsMaster()
    {
        if (MyNetID.IsValid() && MasterNetUserID.IsValid() && MyNetID == MasterNetUserID)
            return true;

        return false;
    }

    public NetInfo.NetID GetMasterNetUserID() { return MasterNetUserID; }
    /// <summary>
    /// The master must already be registered as a user, because an unknown ID sets MasterNetUserID
    /// to (0,0,0) and IsMaster then returns false. Afterwards every AI unit's local flag is
    /// rewritten to false on the master and true elsewhere, the same values CreateAIEnemyAvata
    /// gives AI avatars.
    /// </summary>
    protected void SetMasterNetUserID(NetInfo.NetID netUserID)
    {
        NetInfo foundNetUserInfo = this.FindUserInfo(netUserID);
        if (foundNetUserInfo != null)
        {
            MasterNetUserID = foundNetUserInfo.GetNetID();
        }
        else
        {
            MasterNetUserID = new NetInfo.NetID(0, 0, 0);
        }

        //남은 ai유닛은 우두머리 유전에 따라 움직이도록 설정하자
        //마스터이면 스스로 움직이고 아니면 우두머리한테 명령을 받으면서 움직이자.
        foreach (NetGameAIUnitInfo netUnitInfo in netGameAIUnitInfos.Values)
        {
            // Null entries are skipped with a log. The foreach casts each value to
            // NetGameAIUnitInfo, so any other type stored in netGameAIUnitInfos would throw.
            if(netUnitInfo == null)
            {
                Debug.LogError("SetMasterNetUserID() error : invalid unitInfo!");
                continue;
            }

            if(this.IsMaster() == true)
            {
                netUnitInfo.SetLocal(false);
            }
            else
            {
                netUnitInfo.SetLocal(true);
            }               
        }
    }

    /// <summary>
    /// Empties every registry and resets MyNetID, the master, the cutscene ID and GameEndResult,
    /// but leaves logicProgressState and isOnline alone; ClearAll resets those as well.
    /// </summary>
    protected void ClearUserInfo()
    {
        netGameUserInfos.Clear();
        netGameAIUnitInfos.Clear();
        netGameFriendInfos.Clear();
        netGameSpawnAIUnitInfos.Clear();

        MyNetID = new NetInfo.NetID(0, 0, 0);
        MasterNetUserID = new NetInfo.NetID(0, 0, 0);
        cutsceneAvatarNetID = new NetInfo.NetID(0, 0, 0);
        GameEndResult = 0;
    }

    // Net 유저
    protected void AddMyUserInfo(NetGameUserInfo userInfo)
    {
        // Adds the user without putting it in the friend list, then takes MyNetID from it. If the
        // ID was already registered, the earlier entry is kept and MyNetID points at that entry.
        this.AddUserInfo(userInfo, true);
        MyNetID = userInfo.GetNetID();
    }

    /// <summary>
    /// Duplicate IDs are ignored, so the first registration wins and no user appears twice in the
    /// friend list.
    /// </summary>
    protected void AddUserInfo(NetGameUserInfo userInfo, bool myUnit = false)
    {
        if (netGameUserInfos.ContainsKey(userInfo.GetNetID()) == false)
        {
            netGameUserInfos.Add(userInfo.GetNetID(), userInfo);

            if(myUnit == false)
            {
                netGameFriendInfos.Add(userInfo.GetNetID());
            }
        }
    }

    /// <summary>
    /// Removes the user from both the dictionary and the friend list, and an unknown ID does
    /// nothing. Removing this client's own user leaves MyNetID set, so MyUserInfo returns null
    /// afterwards.
    /// </summary>
    protected void RemoveUserInfo(NetInfo.NetID netUserID)
    {
        if (netGameUserInfos.ContainsKey(netUserID) == true)
        {
            netGameUserInfos.Remove(netUserID);

            int findIndex = netGameFriendInfos.IndexOf(netUserID);
            if(findIndex >= 0)
            {
                netGameFriendInfos.RemoveAt(findIndex);
            }
        }
    }

    // ref getter
    protected NetGameUserInfo FindUserInfo(NetInfo.NetID netID)
    {
        // Returns the stored object itself, so changes made through it affect the registry.
        if (netGameUserInfos.ContainsKey(netID) == true)
        {
            return netGameUserInfos[netID] as NetGameUserInfo;
        }

        return null;
    }

    // value copy getter
    public List<NetInfo> GetUserInfos()
    {
        // The list is a new container, so users added or removed later do not change it, but its
        // elements are the same objects held in the registry.
        List<NetInfo> netUserInfos = new List<NetInfo>(netGameUserInfos.Values);
        return netUserInfos;
    }

    // AI 유닛
    protected void AddAIUnitInfo(NetGameAIUnitInfo netAIUnitInfo)
    {
        // Duplicate IDs are ignored without a log, and CreatePlayHeroInfos runs only for a newly
        // added unit.
        if (netGameAIUnitInfos.ContainsKey(netAIUnitInfo.GetNetID()) == false)
        {
            netAIUnitInfo.CreatePlayHeroInfos();
            netGameAIUnitInfos.Add(netAIUnitInfo.GetNetID(), netAIUnitInfo);
            // The first AI unit added after a reset becomes the cutscene unit; later units never
            // replace it.
            if (cutsceneAvatarNetID.IsValid() == false)
                cutsceneAvatarNetID = netAIUnitInfo.GetNetID();
        }
    }

    protected void RemoveAIUnitInfo(NetInfo.NetID netID)
    {
        if (netGameAIUnitInfos.ContainsKey(netID) == true)
        {
            netGameAIUnitInfos.Remove(netID);
        }
    }

    protected NetGameAIUnitInfo FindAIUnitInfo(NetInfo.NetID netID)
    {
        if (netGameAIUnitInfos.ContainsKey(netID) == true)
        {
            return netGameAIUnitInfos[netID] as NetGameAIUnitInfo;
        }

        return null;
    }

    //Remote Spawn AI

	protected void AddSpawnAIUnitInfo(NetGameAIUnitInfo netUnitInfo)
	{
		// Unlike AddAIUnitInfo, a duplicate here is logged as an error; hero infos are built only
		// for a new entry.
		if (netGameSpawnAIUnitInfos.ContainsKey(netUnitInfo.GetNetID()) == false)
		{
			netUnitInfo.CreatePlayHeroInfos();
			netGameSpawnAIUnitInfos.Add(netUnitInfo.GetNetID(), netUnitInfo);
		}
		else
		{
			Debug.LogError("AddSpawnAIUnitInfo() : contained ai unit!");
		}
	}

	public void RemoveSpawnAIUnitInfo(NetInfo.NetID netID)
	{
		if (netGameSpawnAIUnitInfos.ContainsKey(netID) == true)
		{
			netGameSpawnAIUnitInfos.Remove(netID);
		}
	}

	protected NetGameAIUnitInfo FindSpawnAIUnitInfo(NetInfo.NetID netID)
	{
		if (netGameSpawnAIUnitInfos.ContainsKey(netID) == true)
		{
			return netGameSpawnAIUnitInfos[netID] as NetGameAIUnitInfo;
		}

		return null;
	}

    public Avatar_NetRaid GetFinalBossAvatar()
    {
        // Returns the cutscene unit's avatar only when that unit is flagged as final boss.
        // Otherwise it returns null, and also when there are no AI units.
        if (this.netGameAIUnitInfos != null && 0 < this.netGameAIUnitInfos.Count)
        {
            NetInfo foundCutsceneInfo;
            if (this.netGameAIUnitInfos.TryGetValue(this.cutsceneAvatarNetID, out foundCutsceneInfo))
            { 
                NetGameAIUnitInfo netGameAIUnitInfo = foundCutsceneInfo as NetGameAIUnitInfo;
                if ((netGameAIUnitInfo != null) && (netGameAIUnitInfo.IsFinalBoss()))
                {
                    return netGameAIUnitInfo.GetAvatarNetUnit();
                }
            }
        }

        return null;
    }


    // smart pointer getter
    public List<Avatar_NetRaid> FindSpawnAIUnitsOf(NetInfo ownerNetInfo)
    {
        // Servant owners, invalid IDs and an empty spawn registry give null rather than an empty
        // list. Otherwise the result is a list, possibly empty, of existing avatars whose spawn
        // entries share the owner's user ID.
        if (ownerNetInfo.GetNetID().IsValid() == false || ownerNetInfo.GetNetID().IsServant() == true)
        {
            return null;
        }

        if (this.netGameSpawnAIUnitInfos.Count == 0)
        {
            return null;
        }

        List<Avatar_NetRaid> avatarNetList = new List<Avatar_NetRaid>();

        foreach (NetInfo netInfo in netGameSpawnAIUnitInfos.Values)
        {
            if (netInfo.GetNetID().IsValid() == true) //NPC 유닛이 소환한 유닛
            {
                // Matching uses GetUserID only, so every spawned unit carrying the owner's user ID
                // is included.
                if (netInfo.GetNetID().GetUserID() == ownerNetInfo.GetNetID().GetUserID() &&
                    netInfo.GetAvatarNetUnit() != null)
                {  
                    avatarNetList.Add(netInfo.GetAvatarNetUnit());
                }
            }
        }

        return avatarNetList;
    }


    /// <summary>
    /// Chooses the registry by type: Player searches users, AIUnit searches AI enemies, AIServant
    /// searches spawned units. Any other type, an unknown ID, or an entry without an avatar gives
    /// null.
    /// </summary>
    public Avatar_NetRaid FindAvatarNet(NetInfo.Type type, NetInfo.NetID netID)
    {
        Avatar_NetRaid avatarNetUnit = null;
        switch(type)
        {
            case NetInfo.Type.Player :
            {
                NetInfo foundNetInfo = this.FindUserInfo(netID);
                if(foundNetInfo != null)
                {
                    avatarNetUnit = foundNetInfo.GetAvatarNetUnit();
                }
            }
            break;

            case NetInfo.Type.AIUnit :
            {
                NetInfo foundNetInfo = this.FindAIUnitInfo(netID);
                if (foundNetInfo != null)
                {
                    avatarNetUnit = foundNetInfo.GetAvatarNetUnit();
                }
            }
            break;

            case NetInfo.Type.AIServant:
            {
                NetInfo foundNetInfo = this.FindSpawnAIUnitInfo(netID);
                if (foundNetInfo != null)
                {
                    avatarNetUnit = foundNetInfo.GetAvatarNetUnit();
                }
            }
            break;
        }

        return avatarNetUnit;
    }


    // ref getter
    protected NetGameUserInfo MyUserInfo()
    {
        if (MyNetID.IsValid())
        {
            NetInfo foundNetInfo = this.FindUserInfo(MyNetID);
            if(foundNetInfo != null)
            {
                return foundNetInfo as NetGameUserInfo;
            }
        }

        return null;
    }

    public Avatar_NetRaid MyAvatarNet()
    {
        NetGameUserInfo foundMyInfo = this.MyUserInfo();
        if (foundMyInfo != null)
        {
            return foundMyInfo.GetAvatarNetUnit();
        }

        return null;
    }

    // ref getter
    protected List<NetInfo.NetID> FriendUsersInfo()
    {
        // Returns the live list, not a copy, so a caller that changes it changes the friend
        // registry.
        return netGameFriendInfos;
    }
    #endregion // UserInfo

    /// <summary>
    /// The AIFriend branch and the fallback return the same path, so every net type loads the same
    /// prefab.
    /// </summary>
    private string GetAvatarPrefabForNetType(AvatarNetType avatarNetType)
    {
        switch(avatarNetType)
        {
            case AvatarNetType.AIFriend :
            {
                return "Prefabs/Avatar/Units/NetUnitRaid";
            }
        }

        return "Prefabs/Avatar/Units/NetUnitRaid";  
    }

    public Stage_Info GetStageInfoFromRaidIndex(ushort raidIndex)
    {
        // Looks up the Table_Level_Info record with key 110 and scans its stage list in order,
        // returning the first stage whose BossRaidIndex equals raidIndex. A missing record or no
        // match gives null.
        Record_Level_Info record = GameKernel.GameDatabase.FindRecord("Table_Level_Info", 110) as Record_Level_Info;
        if (record == null)
        {
            return null;
        }

        foreach (Stage_Info info in record.StageList)
        {
            if (info.BossRaidIndex == raidIndex)
            {
                return info;
            }
        }

        return null;

    }

    /// <summary>
    /// Slot 0 is an empty placeholder so raid indices map directly to keys: 1 gives Wave.Normal and
    /// 4 gives Wave.FinalityHard. For example raidIndex 2 looks up Wave.Hard, while 0, negative
    /// values and 5 or more return the Common.NoHave text.
    /// </summary>
    public static string GetDifficultyString(int raidIndex)
    {
        string[] difficultyString = new string[] {
            string.Empty,
            "Wave.Normal",
            "Wave.Hard",
            "Wave.VeryHard",
            "Wave.FinalityHard",
        };


        if (raidIndex <= 0 || difficultyString.Length <= raidIndex)
            return LocaleString.Find("Common.NoHave");

        return LocaleString.Find(difficultyString[raidIndex]);
    }

    /// <summary>
    /// Builds a new controller for each avatar, and unlisted types return null. The AIEnemy choice
    /// reads IsMaster at creation time, so SetMasterNetUserID must run before AI enemy avatars are
    /// built.
    /// </summary>
    private AvatarController GetAvatarControllerForNetType(AvatarNetType avatarNetType)
    {
        switch (avatarNetType)
        {
            case AvatarNetType.Player:
                return new AvatarController_Player_AutoBattle();

            case AvatarNetType.Unit:
                return new AvatarController_NetUnit();

            // The master's boss fights by itself; the others' copies play the actions it sends.
            case AvatarNetType.AIEnemy:
                return IsMaster() ? (AvatarController)new AvatarController_AI() : new AvatarController_NetUnit();

            case AvatarNetType.AIFriend:
                return new AvatarController_Friend();
        }
        return null;
    }

	public enum AvatarNetType
	{
        Player,
        Unit,
        AIEnemy,
        AIFriend,
	}

    /// <summary>
    /// Creates the avatar through AvatarManager under Level's object root; the final flag is true
    /// only for Player. A result that is not an Avatar_NetRaid is logged and returned as null, so
    /// callers must check.
    /// </summary>
    protected Avatar_NetRaid CreateNetAvata(Play_Hero_Info[] playHeroInfos, AvatarNetType avatarNetType, Avatar.eGroup avatarGroup)
    {
        Avatar avatar = AvatarManager.instance.CreateNetAvatar(
            playHeroInfos,                                      // 캐릭터
            this.GetAvatarPrefabForNetType(avatarNetType),      // 프리팹
            avatarGroup,                                        // 그룹
            GetAvatarControllerForNetType(avatarNetType),       // 컨트롤러
            Level.instance.levelObjectRoot.transform,           // 부모
            avatarNetType == AvatarNetType.Player               // 손이펙트
            );
        
        Avatar_NetRaid avatarNetUnit = avatar as Avatar_NetRaid;
        if(avatarNetUnit == null)
        {
            Debug.LogError("CreateNetAvata() invalid avatar type");
        }            
        return avatarNetUnit;
    }

	/// <summary>
	/// Wraps the single hero in a one-element array, then sets net info, local flag, position and
	/// rotation. The status is refreshed before max HP is set, and hp is filled to that maximum.
	/// Returns null when playHeroInfo is null or creation fails.
	/// </summary>
	public Avatar_NetRaid CreateSpawnAIAvata(NetGameAIUnitInfo unitInfo, Play_Hero_Info playHeroInfo, AvatarNetType avatarNetType, Avatar.eGroup avatarGroup, Vector3 position, Quaternion rotation, bool isNetLocal)
	{
		if (playHeroInfo == null)
		{
			Debug.LogError("CreateSpawnAIAvatar playHeroInfo is null");
			return null;
		}

		Play_Hero_Info[] playHeroInfos = new Play_Hero_Info[] {playHeroInfo};

		Avatar_NetRaid netAvatar = CreateNetAvata(playHeroInfos,	avatarNetType, avatarGroup);
		if (netAvatar != null)
		{
            netAvatar.SetNetInfo(unitInfo);
            netAvatar.SetNetLocal(isNetLocal);
			netAvatar.transform.position = position;
			netAvatar.transform.rotation = rotation;
			netAvatar.formula.currentStatus.Refresh();
            netAvatar.formula.currentStatus.SetMaxHP(unitInfo.GetMaxHP());
            netAvatar.formula.currentStatus.hp = unitInfo.GetMaxHP();
		}

		return netAvatar;
	}

    // 하위클래스에서 return하는데... base에서 null체크를 해서 처리를하지 못하고 있다
    public virtual Avatar CreateMyAvata()
    {
        // Needs MyNetID set by AddMyUserInfo. The avatar is a Player-type Party member with
        // net-local false, placed at the spawn point and made the audio target. Each hero status
        // is refreshed, then its max and current HP are taken from that hero's char_no, so a
        // two-hero party yields two statuses, each with its own HP.
        NetGameUserInfo myInfo = this.MyUserInfo();
        if (myInfo == null)
        {
            Debug.LogError("CreateMyAvata() error : invalid userInfo!");
            return null;
        }

        Avatar_NetRaid myAvatarNetUnit = this.CreateNetAvata(
            myInfo.GetPlayHeroInfos().ToArray(),                // 캐릭터  
            AvatarNetType.Player,                               // 스킬버튼에 얽힌 컨트롤러가 붙을 것이냐
            Avatar.eGroup.Party                                 // 우리팀 AI가 붙을 것이냐
            );

        if (myAvatarNetUnit != null)
        {
            myAvatarNetUnit.SetNetInfo(myInfo);
            myAvatarNetUnit.SetNetLocal(false);
            myAvatarNetUnit.transform.position = myInfo.GetSpawnPosition();
            myAvatarNetUnit.transform.rotation = myInfo.GetSpawnRotation();

            AudioManager.instance.targetObject = myAvatarNetUnit.gameObject;

            List<Formula_Status> statusList = myAvatarNetUnit.formula.statusList;
            if (statusList != null)
            {
                for (int i = 0; i < statusList.Count; i++)
                {
                    statusList[i].Refresh();
                    statusList[i].SetMaxHP(myInfo.GetMaxHP(statusList[i].playHeroInfo.char_no));
                    statusList[i].hp = myInfo.GetMaxHP(statusList[i].playHeroInfo.char_no);
                }
            }
        }
        else
        {
            Debug.LogError("CreateMyAvata() error : avatar is null!");
        }

        return myAvatarNetUnit;
    }

    public virtual void CreateFriendsAvata()
    {
        // Walks the friend list in join order; a missing user is logged and skipped while the rest
        // continue. Friends use the Unit controller and net-local true, the opposite of this
        // client's own avatar.
        List<NetInfo.NetID> friendUsers = this.FriendUsersInfo();
        for (int i = 0; i < friendUsers.Count; i++)
        {
            NetGameUserInfo foundFriendInfo = this.FindUserInfo(friendUsers[i]);
            if (foundFriendInfo == null)
            {
                Debug.LogError("CreateFriendsAvata() error : invalid userInfo!");
                continue;
            }

            Avatar_NetRaid friendAvataNetUnit = this.CreateNetAvata(
                foundFriendInfo.GetPlayHeroInfos().ToArray(),   // 캐릭터
                AvatarNetType.Unit,                                 // 스킬버튼에 얽힌 컨트롤러가 붙을 것이냐
                Avatar.eGroup.Party                                 // 우리팀 AI가 붙을 것이냐
            );

            if (friendAvataNetUnit != null)
            {
                friendAvataNetUnit.SetNetInfo(foundFriendInfo);
                friendAvataNetUnit.SetNetLocal(true);
                friendAvataNetUnit.transform.position = foundFriendInfo.GetSpawnPosition();
                friendAvataNetUnit.transform.rotation = foundFriendInfo.GetSpawnRotation();

                List<Formula_Status> statusList = friendAvataNetUnit.formula.statusList;
                if (statusList != null)
                {
                    for (int j = 0; j < statusList.Count; j++)
                    {
                        statusList[j].Refresh();
                        statusList[j].SetMaxHP(foundFriendInfo.GetMaxHP(statusList[j].playHeroInfo.char_no));
                        statusList[j].hp = foundFriendInfo.GetMaxHP(statusList[j].playHeroInfo.char_no);
                    }
                }
            }
            else
            {
                Debug.LogError("CreateFriendsAvata() error : friendAvata is null!");
            }
        }
    }

    public virtual void CreateAIEnemyAvata()
    {
        // Each AI unit becomes an Enemy-group avatar. Its local flag follows the same master rule
        // as SetMasterNetUserID, and the spawn skill effect is applied before the status is
        // refreshed and HP is filled to the unit's maximum.
        foreach (NetGameAIUnitInfo unitInfo in netGameAIUnitInfos.Values)
        {
            if (unitInfo == null)
            {
                Debug.LogError("CreateAIEnemyAvata() error : invalid unitInfo!");
                continue;
            }

            Avatar_NetRaid aiAvataNetUnit = this.CreateNetAvata(
                unitInfo.GetPlayHeroInfos(),                        // 캐릭터
                AvatarNetType.AIEnemy,                              // 스킬버튼에 얽힌 컨트롤러가 붙을 것이냐
                Avatar.eGroup.Enemy                                 // 우리팀 AI가 붙을 것이냐
            );

            if (aiAvataNetUnit != null)
            {
                aiAvataNetUnit.SetNetInfo(unitInfo);
                if (IsMaster() == true)
                {
                    aiAvataNetUnit.SetNetLocal(false);
                }
                else
                {
                    aiAvataNetUnit.SetNetLocal(true);
                }
                
                //Passive skill 적용부
                aiAvataNetUnit.netFormula.CreateSpawnSkillEffect((List<int>)null);

                aiAvataNetUnit.netFormula.currentStatus.Refresh();
                aiAvataNetUnit.netFormula.currentStatus.SetMaxHP(unitInfo.GetMaxHP());
                aiAvataNetUnit.netFormula.currentStatus.hp = unitInfo.GetMaxHP();
                aiAvataNetUnit.transform.position = unitInfo.GetSpawnPosition();
                aiAvataNetUnit.transform.rotation = unitInfo.GetSpawnRotation();
            }
            else
            {
                Debug.LogError("CreateAIEnemyAvata() error : AIEnemyAvata is null!");
            }
        }
    }

	/// <summary>
	/// Spawns a servant for a caster. The unit inherits the caster's local flag and is registered
	/// in the spawn registry before its avatar is built. The avatar is created by whichever mode
	/// NetPlayManager reports as current, and that mode must be non-null.
	/// </summary>
	public Avatar_NetRaid SpawnNetAvatar(Avatar_NetRaid casterAvatarNetUnit, NetGameAIUnitInfo unitInfo)
	{
		if (NetPlayManager.instance.GetCurrentNetGameMode() == null)
		{
			Debug.LogError("SpawnNetAvatar() error : invalid GetCurrentNetGameMode!");
			return null;
		}

		if (casterAvatarNetUnit == null || casterAvatarNetUnit.formula == null || unitInfo == null)
		{
			Debug.LogError("SpawnNetAvatar() error : invalid parameter!");
			return null;
		}
		unitInfo.SetLocal(casterAvatarNetUnit.GetNetInfo().IsLocal());
		this.AddSpawnAIUnitInfo(unitInfo);

		Play_Hero_Info unitPlayHeroInfo = unitInfo.GetPlayHeroInfos()[0];

		if(unitPlayHeroInfo == null)
		{
			Debug.LogError("SpawnNetAvatar playHeroInfo is null");
			return null;
		}
		
		// A local unit gets the Unit controller and any other unit gets AIFriend. Turrets take the
		// caster's rotation instead of the unit's spawn rotation.
		Avatar_NetRaid netAvatar = NetPlayManager.instance.GetCurrentNetGameMode().CreateSpawnAIAvata(
			unitInfo, 
			unitPlayHeroInfo, 
			unitInfo.IsLocal() ? AvatarNetType.Unit : AvatarNetType.AIFriend,
			unitInfo.GetAvatarGroup(), 
			unitInfo.GetSpawnPosition(), 
			unitInfo.GetAvatarType() != Remote_Spawn.eAvatarType.TurretAvatar ? unitInfo.GetSpawnRotation() : casterAvatarNetUnit.transform.rotation, 
			unitInfo.IsLocal());

		// Copies the caster's rune and equipment values so the servant's stats derive from its
		// caster. HP is then reset to the unit's current HP rather than the full HP
		// CreateSpawnAIAvata gave, so a unit with max 1000 and current 600 starts at 600.
		netAvatar.formula.currentStatus.formulaValueRune.CopyValue(casterAvatarNetUnit.formula.currentStatus.formulaValueRune, false);
		netAvatar.formula.currentStatus.formulaValueEquipment.CopyValue(casterAvatarNetUnit.formula.currentStatus.formulaValueEquipment, true);

		netAvatar.formula.currentStatus.Refresh();
        netAvatar.formula.currentStatus.SetMaxHP(unitInfo.GetMaxHP());
        netAvatar.formula.currentStatus.hp = unitInfo.GetCurrentHP();

		// Runs only when the caster's info has IsLocal false, the same flag value this client's
		// own avatar and the master's AI get.
		if(casterAvatarNetUnit.GetNetInfo().IsLocal() == false)
		{
			switch(unitInfo.GetAvatarType())
			{
				case Remote_Spawn.eAvatarType.BombAvatar :
				{
					// 에임 설정
					GameObject trans = new GameObject("SpawnPoint");
					// A helper object starts at the caster's origin, is turned GetYRotateAngle
					// degrees and moved GetZDistance along its new forward. For example, angle 0
					// and distance 5 put the bomb 5 units ahead of the caster. It stays parented
					// to the caster and is kept in spawnAvatarPoint.
					trans.transform.parent = casterAvatarNetUnit.gameObject.transform;
					trans.transform.localPosition = Vector3.zero;
					trans.transform.localRotation = Quaternion.identity;
					trans.transform.Rotate(trans.transform.up, unitInfo.GetYRotateAngle());

					trans.transform.position += trans.transform.forward * unitInfo.GetZDistance();
					netAvatar.gameObject.transform.position = trans.transform.position;
					netAvatar.gameObject.transform.rotation = casterAvatarNetUnit.transform.rotation;
					netAvatar.spawnAvatarPoint = trans;
                    netAvatar.startAvatarDelayTime = unitInfo.GetStartDelayTime();

					//폭탄 아바타 구현
					BombAvatarFindRemoteComponent bombFindRemoteComponent = netAvatar.gameObject.AddComponent("BombAvatarFindRemoteComponent") as BombAvatarFindRemoteComponent;
					// The added component receives the unit's remote name.
					bombFindRemoteComponent.remotePrefabName = unitInfo.GetRemoteName();
				}
				break;

                // Turrets only get their start delay and flag here; their rotation was already
                // taken from the caster at creation.
                case Remote_Spawn.eAvatarType.TurretAvatar:
				{
					netAvatar.startAvatarDelayTime = unitInfo.GetStartDelayTime();
                    netAvatar.isTurretAvatar = true;
                }
                break;
			}

            //유닛의 아바타 시간을 제어하자.
            if (unitInfo.GetDuration() > 0)
            {
                // Only a positive duration adds a timer; 0 or less adds none.
                AvatarTimerComponent avatarTimer = netAvatar.gameObject.AddComponent("AvatarTimerComponent") as AvatarTimerComponent;
                avatarTimer.avatarDuration = unitInfo.GetDuration();
            }

            // 아군 유닛
            if (unitInfo.GetAvatarGroup() == Avatar.eGroup.Party)
            {
                //몹이 플레이어 따라오는 문제
                AvatarFollowPlayerComponent findCasterComponent = netAvatar.gameObject.AddComponent<AvatarFollowPlayerComponent>();
                // Party servants get a follow component with a teleport base distance of 12 and a
                // check term of 1.0.
                if (null != findCasterComponent)
                {
                    findCasterComponent.teleportBaseDistance = 12.0f;
                    findCasterComponent.checkTerm = 1.0f;
                }
            }
		}

        // Applied to every spawned servant, whether or not the caster block above ran.
        netAvatar.formula.CreateSpawnSkillEffect(null);

		return netAvatar;
	}

    //게임 서버통신
	public bool SetStartLevelInfo(int levelIndex)
    {
        // Cleared first, so the start-level data and reward list are empty even when this returns
        // false.
        StartLevel_Info.Clear();
        Reward_Info.instance.RewardItemList.Clear();

        NetGameUserInfo myInfo = MyUserInfo();
        if (myInfo == null)
        {
            Debug.LogError("SetStartLevelInfo() error : invalid userInfo!");
            return false;
        }
        else
        {
            // Rebuilds hero infos, with this client's using the current deck effect skill list and
            // each friend's using null. A missing friend aborts with false after the earlier infos
            // were already rebuilt.
            if (null != MyUserInfo().GetPlayHeroInfos())
            {
                myInfo.CreatePlayHeroInfos(Player_Info.instance.CurrentTeamDeckEffectList_SkillIndex);

                List<NetInfo.NetID> friendUsers = this.FriendUsersInfo();
                for (int i = 0; i < friendUsers.Count; i++)
                {
                    NetGameUserInfo foundFriendInfo = this.FindUserInfo(friendUsers[i]);
                    if (foundFriendInfo == null)
                    {
                        Debug.LogError("SetStartLevelInfo() error : invalid friendUserInfo!");
                        return false;
                    }

                    foundFriendInfo.CreatePlayHeroInfos(null);
                }

                StartLevel_Info.playerNickName = Player_Info.instance.NicName;
                StartLevel_Info.partyList = myInfo.GetPlayHeroInfos().ToArray();
            }
            else
            {
                return false;
            }
        }

        // A missing stage record returns false, leaving the nickname and party already written to
        // StartLevel_Info.
        Stage_Info recordStageInfo = WorldMapManager.instance.FindRecordStageInfo(levelIndex);
        if (recordStageInfo == null)
            return false;

		StartLevel_Info.recordStageInfo = recordStageInfo;
 
        return true;
    }

    /// <summary>
    /// A null avatar is logged, and the camera keeps its previous target.
    /// </summary>
    public void SetTargetCamera(Avatar avatar)
    {
        if (avatar != null)
        {
            SceneState_Level.instance.mainCameraController.targetAvatar = avatar;
        }
        else
        {
            Debug.LogError("SetTargetCamera() error : invalid player avatar!");
        }
    }

    /// <summary>
    /// Full reset: registries, progress state None with the listener notified, and offline. Server
    /// infos are not cleared here.
    /// </summary>
    public virtual void ClearAll()
    {
        ClearUserInfo();
        this.SetLogicProgressState(ELogicProgressState.None);
        isOnline = false;
    }

    //===============================================================
    public virtual Swift.Infra.Network.Packet.Writer NewAvatarPacket(NetInfo netInfo)
    {
        // The base packet builders return null and the base send methods below are empty, so
        // callers must handle null when a mode does not override them.
        return null;
    }

    public virtual Swift.Infra.Network.Packet.Writer NewChangeHeroPacket(NetInfo netInfo, long tagCharNo, bool castTagSkill)
    {
        return null;
    }

    public virtual void SpawnServantPacket(NetInfo netInfo, uint avatarIndex, byte group, float avatarDuration, float startDelayTime, uint maxHP, int level, int upgradeLevel, Vector3 position, int avatarType, float yRotationAngle, float zDistance, string remoteName)
    {
    }

    public virtual void DestoryServantPacket(NetInfo netInfo)
    {
    }

	/// <summary>
	/// Removes only the registry entry for the info's type and leaves the avatar alone; unlisted
	/// types are ignored.
	/// </summary>
	public void RemoveNetUnitInfo(NetInfo netInfo)
	{
		switch(netInfo.GetNetType())
		{
			case NetInfo.Type.Player :
                this.RemoveUserInfo(netInfo.GetNetID());
				break;

			case NetInfo.Type.AIUnit :
                this.RemoveAIUnitInfo(netInfo.GetNetID());
				break;

			case NetInfo.Type.AIServant :
                this.RemoveSpawnAIUnitInfo(netInfo.GetNetID());
				break;
		}
	}

    public virtual void DamagePacket(NetInfo netInfo, long heroIndex, NetInfo casterInfo, float damage, bool critical, int formulaValue)
    {
    }

    public virtual void HealPacket(NetInfo netInfo, long heroIndex, NetInfo casterInfo, float damage)
    {
    }


    public  virtual void SettingMaxHP(long charNo, int maxHp, int currentHp)
    {

    }

    public virtual void MetamorphosisPacket(NetInfo netInfo, int fromHeroIndex, int toHeroIndex)
    {
    }
    public virtual void ForceDisconnect()
    {
    }
    /// <summary>
    /// Codes 0 and 0x00080008 show nothing. Any other code becomes the key Error.Server plus its
    /// unsigned uppercase hex without padding, so 0x00010002 gives Error.Server.10002 and -1 gives
    /// Error.Server.FFFFFFFF.
    /// </summary>
    protected void OnNetGameError(int errorCode)
    {
        switch(errorCode)
        {
            case 0 :
            case 0x00080008 :
            {
                return;
            }
        }

        string errorKey = string.Format("Error.Server.{0}", ((uint)errorCode).ToString("X"));
        string msg = string.Format(LocaleString.Find(errorKey));
        PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(msg, null);
    }

    /// <summary>
    /// Coroutine that preloads one hero per frame: first each AI unit's avatar index, then each
    /// user's heroes, skipping null slots and index 0.
    /// </summary>
    public IEnumerator PreloadData()
    {
        foreach (NetGameAIUnitInfo unitInfo in netGameAIUnitInfos.Values)
        {
            SceneState_Level.instance.Preload_Hero(unitInfo.GetAvatarIndex());
            yield return new WaitForEndOfFrame();
        }

        foreach (NetGameUserInfo unitInfo in netGameUserInfos.Values)
        {
            for (int i = 0; i < unitInfo.NumNetHeroInfo(); i++)
            {
                NetGameHeroInfo heroInfo = unitInfo.GetHero(i);
                if (heroInfo != null && heroInfo.GetIndex() != 0)
                {
                    SceneState_Level.instance.Preload_Hero(heroInfo.GetIndex());
                    yield return new WaitForEndOfFrame();
                }
            }
        }
    }
}
