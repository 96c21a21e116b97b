/// <summary>
/// A screen that follows a net game: told of the game's progress, of heroes tagged in and of chat.
/// </summary>
public interface INetGameModeCallBack
{
	void OnEvent(NetGameMode.ELogicProgressState state, NetInfo.NetID netID);
	void OnTagHero(Avatar_NetRaid avatar, Play_Hero_Info playHeroInfo);
	void OnChat(NetInfo.NetID netID, string message);
}
