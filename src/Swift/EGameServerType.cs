using SwiftProxy.Protocol;

/// <summary>
/// The raid's servers, named by the packet a connection to each one starts with.
/// </summary>
public static class EGameServerType
{
	public const uint Raid_Match = Code.NetRaidCode.RaidMatch_CQ_Login;
	public const uint Raid_Battle = Code.NetRaidCode.RaidBattle_CQ_Login;
}
