/*
 * Routes arena packets to handlers. Each PlayCommand pairs a packet code with a delegate, and
 * Execute passes the entity's receiver and the packet reader to that delegate. Static holds one
 * instance per room and battle code. Some delegates parse the reader in a receiver method, some
 * forward it to ArenaNetManager.instance, and some only set a receiver field without reading the
 * packet.
 */
using System;
using Swift.Infra.Network.Packet;
using SwiftProxy.Protocol;

namespace SwiftProxy.Command.Play
{
	/// <summary>
	/// A command that hands its packet to one handler of the arena receiver.
	/// </summary>
	public class PlayCommand : ICommand<LevelArenaNetReceiver_Swift>
	{
		/// <summary>
		/// Fixed at construction and returned unchanged by Code.
		/// </summary>
		readonly uint code;
		/// <summary>
		/// Called with the entity's receiver and the packet reader; each delegate decides whether
		/// to read the packet at all.
		/// </summary>
		readonly Action<LevelArenaNetReceiver_Swift, Reader> handler;

		public PlayCommand(uint code, Action<LevelArenaNetReceiver_Swift, Reader> handler)
		{
			this.code = code;
			this.handler = handler;
		}

		public uint Code
		{
			get { return code; }
		}

		/// <summary>
		/// When the entity has no receiver, the handler is not called and the reader is left
		/// unread, so no delegate ever gets a null receiver.
		/// </summary>
		public void Execute(Entity<LevelArenaNetReceiver_Swift> entity, Reader reader)
		{
			LevelArenaNetReceiver_Swift receiverRef = entity.Logic;
			if (null == receiverRef)
				return;

			handler(receiverRef, reader);
		}
	}

	/// <summary>
	/// The room and battle commands that the Lobby state registers.
	/// </summary>
	public static class Static
	{
		/// <summary>
		/// Both broadcast codes share OnBroadcast, so the receiver cannot tell which of the two
		/// arrived.
		/// </summary>
		public static ICommand<LevelArenaNetReceiver_Swift> NN_Broadcast = new PlayCommand(Code.Play.NN_Broadcast, (l, r) => l.OnBroadcast(r));
		public static ICommand<LevelArenaNetReceiver_Swift> NN_BroadcastExceptMe = new PlayCommand(Code.Play.NN_BroadcastExceptMe, (l, r) => l.OnBroadcast(r));
		/// <summary>
		/// These skip the receiver and hand the reader to ArenaNetManager.instance, yet they still
		/// run only when the entity has a receiver, because Execute checks that first.
		/// </summary>
		public static ICommand<LevelArenaNetReceiver_Swift> NN_CharacterInfos = new PlayCommand(Code.Play.NN_CharacterInfos, (l, r) => ArenaNetManager.instance.PACKET_ACK_SELECTED_HEROINFO(r));
		public static ICommand<LevelArenaNetReceiver_Swift> NN_EnterRoom = new PlayCommand(Code.Play.NN_EnterRoom, (l, r) => ArenaNetManager.instance.PACKET_ACK_ENTER_ROOM(r));
		public static ICommand<LevelArenaNetReceiver_Swift> NN_LeaveRoom = new PlayCommand(Code.Play.NN_LeaveRoom, (l, r) => l.OnLeaveRoom(r));
		public static ICommand<LevelArenaNetReceiver_Swift> NN_BanPick = new PlayCommand(Code.Play.NN_BanPick, (l, r) => ArenaNetManager.instance.PACKET_ACK_BAN_PICK(r));
		/// <summary>
		/// Only sets UIFLOW; the packet body is not read.
		/// </summary>
		public static ICommand<LevelArenaNetReceiver_Swift> SN_BattleStart = new PlayCommand(Code.Play.SN_BattleStart, (l, r) => l.UIFLOW = LevelArenaNetReceiver_Swift.UIFlow.BattleStart);
		public static ICommand<LevelArenaNetReceiver_Swift> SN_BattleSyncTime = new PlayCommand(Code.Play.SN_BattleSyncTime, (l, r) => l.OnBattleSyncTime(r));
		public static ICommand<LevelArenaNetReceiver_Swift> SN_CharacterSelectComplete = new PlayCommand(Code.Play.SN_CharacterSelectComplete, (l, r) => l.OnCharacterSelectComplete());
		public static ICommand<LevelArenaNetReceiver_Swift> SN_CharacterSelectStart = new PlayCommand(Code.Play.SN_CharacterSelectStart, (l, r) => l.OnCharacterSelectStart());
		public static ICommand<LevelArenaNetReceiver_Swift> SN_RegistRetry = new PlayCommand(Code.Play.SN_RegistRetry, (l, r) => l.UIFLOW = LevelArenaNetReceiver_Swift.UIFlow.MatchRetry);
		/// <summary>
		/// Does nothing when this code arrives.
		/// </summary>
		public static ICommand<LevelArenaNetReceiver_Swift> SN_Loading = new PlayCommand(Code.Play.SN_Loading, (l, r) => { });
		/// <summary>
		/// Overwrites any Win, Draw or Lose that an earlier result command left in
		/// GAME_RESULT_STATE.
		/// </summary>
		public static ICommand<LevelArenaNetReceiver_Swift> SN_LoadingStart = new PlayCommand(Code.Play.SN_LoadingStart, (l, r) => l.GAME_RESULT_STATE = LevelArenaNetReceiver_Swift.GameResultState.Unknown);
		public static ICommand<LevelArenaNetReceiver_Swift> SN_MotionStart = new PlayCommand(Code.Play.SN_MotionStart, (l, r) => l.UIFLOW = LevelArenaNetReceiver_Swift.UIFlow.MotionStart);
		/// <summary>
		/// Pause and resume share OnPaused; the bool tells it which one arrived.
		/// </summary>
		public static ICommand<LevelArenaNetReceiver_Swift> SN_Paused = new PlayCommand(Code.Play.SN_Paused, (l, r) => l.OnPaused(r, true));
		public static ICommand<LevelArenaNetReceiver_Swift> SN_Resumed = new PlayCommand(Code.Play.SN_Resumed, (l, r) => l.OnPaused(r, false));
		/// <summary>
		/// Win and Lose go through OnGameResult with 1 and 2 as the second argument. Draw only sets
		/// GAME_RESULT_STATE and never calls OnGameResult.
		/// </summary>
		public static ICommand<LevelArenaNetReceiver_Swift> SN_Win = new PlayCommand(Code.Play.SN_Win, (l, r) => l.OnGameResult(LevelArenaNetReceiver_Swift.GameResultState.Win, 1));
		public static ICommand<LevelArenaNetReceiver_Swift> SN_Draw = new PlayCommand(Code.Play.SN_Draw, (l, r) => l.GAME_RESULT_STATE = LevelArenaNetReceiver_Swift.GameResultState.Draw);
		public static ICommand<LevelArenaNetReceiver_Swift> SN_Lose = new PlayCommand(Code.Play.SN_Lose, (l, r) => l.OnGameResult(LevelArenaNetReceiver_Swift.GameResultState.Lose, 2));
		public static ICommand<LevelArenaNetReceiver_Swift> SN_GameEndDamage = new PlayCommand(Code.Play.SN_GameEndDamage, (l, r) => l.OnGameEndDamage(r));
	}
}
