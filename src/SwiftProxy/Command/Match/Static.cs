/*
 * Holds one shared command object per match packet code. Most are separate command classes; the
 * last two are PlayCommand instances that ignore the packet body and call one receiver handler, so
 * a notification with no body needs only a code and a lambda.
 */
using Swift.Infra.Network.Packet;

namespace SwiftProxy.Command.Match
{
	/// <summary>
	/// The match commands, one instance each, that the Lobby state registers.
	/// </summary>
	public static class Static
	{
		public static ICommand<LevelArenaNetReceiver_Swift> SA_MatchCancel = new SA_MatchCancel();
		public static ICommand<LevelArenaNetReceiver_Swift> SA_MatchStartNormal = new SA_MatchStartNormal();
		public static ICommand<LevelArenaNetReceiver_Swift> SA_MatchStartFriend = new SA_MatchStartFriend();
		public static ICommand<LevelArenaNetReceiver_Swift> SA_MatchStartRanking = new SA_MatchStartRanking();
		public static ICommand<LevelArenaNetReceiver_Swift> SN_MatchComplete = new SN_MatchComplete();
		public static ICommand<LevelArenaNetReceiver_Swift> SN_MatchCompleteSyn = new SN_MatchCompleteSyn();
		/// <summary>
		/// The reader goes unused here; the arrival of the code alone triggers the handler.
		/// </summary>
		public static ICommand<LevelArenaNetReceiver_Swift> SN_MatchStart = new Play.PlayCommand(Protocol.Code.Match.SN_MatchStart, (logic, reader) => logic.OnMatchStarting());
		public static ICommand<LevelArenaNetReceiver_Swift> SN_MatchSyncTimeout = new Play.PlayCommand(Protocol.Code.Match.SN_MatchSyncTimeout, (logic, reader) => logic.OnMatchSyncTimeout());
	}
}
