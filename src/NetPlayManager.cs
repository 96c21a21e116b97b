/*
 * Wraps the Swift RaidManager connection behind a lazily created singleton. It starts a
 * connection, reports its state, forwards pause, resume and quit to the entity, and pumps updates
 * only while a game mode is set. Incoming packets are routed by code through a dictionary of
 * registered commands, and NetCommand<T> runs a handler only when the current game mode is a T.
 * Gameplay packet helpers forward to the current NetGameMode and do nothing, or return null, when
 * no mode is set. OnDisconnect empties the command table, so commands have to be inserted again
 * before packets on a later connection can be handled.
 */
using Swift;
using System.Collections.Generic;
using UnityEngine;

public class NetPlayManager
{
    /// <summary>
    /// The instance getter discards the result of new, so the singleton works only because this
    /// constructor assigns _instance itself, before loading the latency setting.
    /// </summary>
    public NetPlayManager()
    {
        _instance = this;
        EnvironmentInfoSetting();
    }

    /// <summary>
    /// Returns false and shows a localized message when there is no entity or its logic reports
    /// Disconnected; Connecting, Online and Waiting all count as usable.
    /// </summary>
    public bool GetNetState()
    {
        if (Swift.Infra.RaidManager.INSTANCE.Entity == null)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("System.Patch.State.CannotConnectServer"), null);
            return false;
        }
        var ret = Swift.Infra.RaidManager.INSTANCE.Entity.Logic.ProgressState;
        
        switch (ret)
        {
            case EProgressState.Disconnected:
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("System.Patch.State.Disconnected"), null);
                return false;                
        }
        return true;
    }

    public void ApplicationPause(bool isPause)
    {
        // Without an entity there is no connection to pause or resume, so the call is ignored.
        if (Swift.Infra.RaidManager.INSTANCE.Entity == null)
        {
            return;
        }
        if (isPause) Swift.Infra.RaidManager.INSTANCE.Entity.ApplicationPause();
        else Swift.Infra.RaidManager.INSTANCE.Entity.ApplicationResume();
    }

    public void ApplicationQuit()
    {
        if (Swift.Infra.RaidManager.INSTANCE.Entity == null) return;
        Swift.Infra.RaidManager.INSTANCE.Entity.Disconnect(false);
    }

	static private NetPlayManager				_instance = null;
	/// <summary>
	/// The first read builds the manager, and with it the latency lookup; later reads reuse that
	/// object.
	/// </summary>
	static public  NetPlayManager				instance{ get { if ( _instance == null ) new NetPlayManager(); return _instance; } }
	
	public NetGameMode							GetCurrentNetGameMode() { return currentNetGameMode; }
	private NetGameMode							currentNetGameMode = null;

    /// <summary>
    /// Default used unless EnvironmentInfoSetting finds a network-play level and a matching table
    /// record.
    /// </summary>
    private float                               NetLatency = 0.2f;

    public float GetNetLatency()
    {
        return NetLatency;
    }

    /// <summary>
    /// Runs once, from the constructor; any failed guard leaves NetLatency at 0.2. The value comes
    /// from the record with key 1 and applies only when the current level is a Level_NetworkPlay.
    /// </summary>
    private void EnvironmentInfoSetting()
    {
        GameKernel.TableBase NetworkEnvironmentTabel = GameKernel.GameDatabase.FindTable("Table_Networkplay_Environment_Info");
        if (NetworkEnvironmentTabel == null) return;
        if (Level.instance == null) return;
        if (!(Level.instance is Level_NetworkPlay)) return;

        Record_Networkplay_Environment_Info envInfoRec = NetworkEnvironmentTabel.Find(1) as Record_Networkplay_Environment_Info;
        if (envInfoRec == null) return;
        NetLatency = envInfoRec.NetPlayerSendLatency.Value;
    }

	/// <summary>
	/// Result type of GetConnectionState; CantConnectToServer means no RaidManager entity exists.
	/// </summary>
	public enum EConnectionState
	{
		Waiting,
		Connected,
		Disconnected,
        CantConnectToServer,
	}
	
	/// <summary>
	/// Starts as Disconnected. ConnectToServer sets Connecting, OnOpen sets Online and OnDisconnect
	/// sets Disconnected.
	/// </summary>
	public EProgressState	ProgressState  = EProgressState.Disconnected;

	public enum EProgressState
	{
		Connecting,
		Online,
		Disconnected,
        Waiting,
	}
	
	public void	OnOpen()
	{
		ProgressState = EProgressState.Online;
		if ( currentNetGameMode != null ) currentNetGameMode.OnOnline();
	}
	
	public void	OnDisconnect()
	{
		ProgressState = EProgressState.Disconnected;
		// Commands are cleared before the game mode is told about the disconnect, so packets
		// arriving afterwards are traced as unhandled.
		ClearCommand();
		if ( currentNetGameMode != null ) currentNetGameMode.OnDisconnect();
	}
	
	public void	OnPause()
	{
	}
	
	public void	OnResume()
	{
	}
	
	public void	SetGameMode( NetGameMode netGameMode )
	{
		currentNetGameMode = netGameMode;
	}

    public void NetUpdate()
    {
        // No RaidManager update runs until SetGameMode has supplied a mode, even if a connection
        // was started.
        if (currentNetGameMode == null) return;

        Swift.Infra.RaidManager.INSTANCE.Update();
    }
	
	/// <summary>
	/// Returns false for null server info or when starting the connection throws. The mode is
	/// passed to RaidManager but not stored here, so SetGameMode is still needed for NetUpdate and
	/// the packet helpers.
	/// </summary>
	public bool ConnectToServer( NetGameMode.CServerInfo MatchServerInfo, NetGameMode Logic )
	{
		if( MatchServerInfo == null )
			return false;
		
		try
		{
            Swift.Infra.RaidManager.INSTANCE.Start(MatchServerInfo.GetServerIP(), MatchServerInfo.GetServerPort(),  (ulong)Player_Info.instance.User_no, MatchServerInfo.GetStartPacketCode(), Logic);
            Swift.Infra.RaidManager.INSTANCE.Entity.UserId = Player_Info.instance.User_no;
            // Reached only after Start and the UserId assignment succeed, so a failed attempt
            // leaves the previous state in place.
            ProgressState = EProgressState.Connecting;
		}
		catch
		{
			return false;
		}
		return true;
	}

    public void ShutDown()
    {
        // With no entity it returns before clearing the game mode, so the mode stays set.
        if (Swift.Infra.RaidManager.INSTANCE.Entity == null) return;
        Swift.Infra.RaidManager.INSTANCE.ShutDown();
        currentNetGameMode = null;
    }

    public EConnectionState GetConnectionState()
    {
        if (Swift.Infra.RaidManager.INSTANCE.Entity == null)
        {
            return EConnectionState.CantConnectToServer;
        }

        // Connecting and Waiting both map to Waiting; only Online counts as Connected.
        switch (Swift.Infra.RaidManager.INSTANCE.Entity.Logic.ProgressState)
        {
            case EProgressState.Disconnected: return EConnectionState.Disconnected;
            case EProgressState.Online: return EConnectionState.Connected;
            default: return EConnectionState.Waiting;
        }
    }
	
	public static Swift.Infra.Network.Packet.Writer	NewPacketWriter(uint code)
	{
		return new Swift.Infra.Network.Packet.Writer(code);
	}
	
	/// <summary>
	/// With no entity the packet is dropped silently.
	/// </summary>
	public static void	Post( Swift.Infra.Network.Packet.Writer packet )
	{
		if ( Swift.Infra.RaidManager.INSTANCE.Entity != null )
            Swift.Infra.RaidManager.INSTANCE.Entity.Post(packet);
	}

    public Swift.Infra.Network.Packet.Writer NewAvatarPacket(NetInfo netInfo)
    {
        if (currentNetGameMode != null) return currentNetGameMode.NewAvatarPacket(netInfo);
        return null;
    }

    public Swift.Infra.Network.Packet.Writer NewChangeHeroPacket(NetInfo netInfo, long tagCharNo, bool castTagSkill)
    {
        if (currentNetGameMode != null) return currentNetGameMode.NewChangeHeroPacket(netInfo, tagCharNo, castTagSkill);
        return null;
    }

    public void SpawnServantPacket(NetInfo netInfo, int avatarIndex, Avatar.eGroup group, float avatarDuration,
                                    float startDelayTime, int maxHP, int level, int upgradeLevel, Vector3 position, Remote_Spawn.eAvatarType AvatarType,
                                    float yRotationAngle, float zDistance, string remoteName)
    {
        // Casts use unchecked conversion: an avatarIndex of -1 becomes 4294967295 as uint, and
        // group and AvatarType keep only their low byte.
        if (currentNetGameMode != null) currentNetGameMode.SpawnServantPacket(netInfo, (uint)avatarIndex, (byte)group, avatarDuration, startDelayTime, (uint)maxHP, level, upgradeLevel, position, (byte)AvatarType, yRotationAngle, zDistance, remoteName);
    }

    public void DestoryServantPacket(NetInfo netInfo)
    {
        if (currentNetGameMode != null) currentNetGameMode.DestoryServantPacket(netInfo);
    }

    public void RemoveNetUnitInfo(NetInfo netInfo)
    {
        if (currentNetGameMode != null) currentNetGameMode.RemoveNetUnitInfo(netInfo);
    }

    public void DamagePacket(NetInfo netInfo, long heroIndex, NetInfo casterInfo, float damage, bool critical, int formulaValue)
    {
        if (currentNetGameMode != null) currentNetGameMode.DamagePacket(netInfo, heroIndex, casterInfo, damage, critical, formulaValue);
    }

    public void HealPacket(NetInfo netInfo, long heroIndex, NetInfo casterInfo, float heal)
    {
        if (currentNetGameMode != null) currentNetGameMode.HealPacket(netInfo, heroIndex, casterInfo, heal);
    }

    public void SettingMaxHP(long charNo, int maxHp, int currentHp)
    {
        if (currentNetGameMode != null) currentNetGameMode.SettingMaxHP(charNo, maxHp, currentHp);
    }

    public void MetamorphosisPacket(NetInfo netInfo, int fromHeroIndex, int toHeroIndex)
    {
        if (currentNetGameMode == null) return;
        currentNetGameMode.MetamorphosisPacket(netInfo, fromHeroIndex, toHeroIndex);
    }

    /// <summary>
    /// Returns 0 until a connection has created an entity; ConnectToServer copies the player's user
    /// number into UserId.
    /// </summary>
    public static long GetNetUserID()
    {
        if (Swift.Infra.RaidManager.INSTANCE.Entity != null) return Swift.Infra.RaidManager.INSTANCE.Entity.UserId;
        return 0;
    }

    /// <summary>
    /// Handlers keyed by packet code, with at most one handler per code.
    /// </summary>
    private Dictionary<uint, SwiftProxy.ICommand<NetPlayManager>> Commands = new Dictionary<uint, SwiftProxy.ICommand<NetPlayManager>>();
    
    public void InsertCommand(SwiftProxy.ICommand<NetPlayManager> command)
    {
        // A duplicate code keeps the first handler and reports the clash in hex, so code 418 is
        // traced as 1A2.
        if (Commands.ContainsKey(command.Code))
        {
            Swift.Infra.Trace.Fail("Exist Packet Code : " + command.Code.ToString("X"));
            return;
        }

        Commands.Add(command.Code, command);
    }
    
    public void ClearCommand()
    {
        Commands.Clear();
    }

    public void OnPacket(SwiftProxy.Entity<NetPlayManager> entity, Swift.Infra.Network.Packet.Reader reader)
    {
        SwiftProxy.ICommand<NetPlayManager> command;
        // Each packet runs at most one command, chosen by its code; an unknown code is only
        // traced.
        bool isExist = Commands.TryGetValue(reader.Code, out command);
        if (isExist)    command.Execute(entity, reader);
        else            Swift.Infra.Trace.Fail("UnHandled Packet Code : " + reader.Code.ToString("X"));
    }
}

/// <summary>
/// Base for packet handlers: subclasses override GetCode to choose the code they are registered
/// under (0 by default) and the typed Execute to handle it.
/// </summary>
public class NetCommand<T> : SwiftProxy.ICommand<NetPlayManager> where T : NetGameMode
{
    public uint Code { get { return GetCode(); } }
    public virtual uint GetCode() { return 0; }

    public void Execute(SwiftProxy.Entity<NetPlayManager> entity, Swift.Infra.Network.Packet.Reader reader)
    {
        NetPlayManager logic = entity.Logic;
        if (logic == null) return;

        // The as cast yields null when the active mode is some other NetGameMode type, so the
        // packet is skipped without an error.
        T gameMode = logic.GetCurrentNetGameMode() as T;
        if (gameMode == null) return;

        // Any exception thrown by the typed handler is swallowed, so one bad packet doesn't stop
        // packet dispatch.
        try
        {
            Execute(gameMode, reader);
        }
        catch
        {
        }
    }

    public virtual void Execute(T gameMode, Swift.Infra.Network.Packet.Reader reader)
    {
    }
}
