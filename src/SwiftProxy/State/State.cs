/*
 * Defines the connection states an Entity runs network events through, for two kinds of logic:
 * LevelArenaNetReceiver_Swift on the arena side and NetPlayManager on the raid side. Static holds
 * one shared instance of each state. Only Lobby and RaidLobby act on events. Lobby looks each
 * packet code up in a command table built in its constructor and runs the command it finds, while
 * RaidLobby hands every packet to the entity's Logic. Both map open, close, pause and resume onto
 * the matching Logic calls. Every handler in this file returns null.
 */
using System;
using System.Collections.Generic;

using Swift.Infra;
using Swift.Infra.Network;
using Swift.Infra.Network.Packet;

using SwiftProxy.Protocol;

namespace SwiftProxy.State
{
	/// <summary>
	/// Each field is created once, when the class is first used, and is shared by every entity put
	/// in that state, so a state object must not keep per-entity data. Lobby's command table is
	/// built here once and read by all arena entities.
	/// </summary>
	static class Static
	{
		public static IState<LevelArenaNetReceiver_Swift> MATCHING = new Matching();
		public static IState<LevelArenaNetReceiver_Swift> LOBBY = new Lobby();
		public static IState<LevelArenaNetReceiver_Swift> BATTLE = new Battle();

		public static IState<NetPlayManager> RAID_MATCHING = new RaidMatching();
		public static IState<NetPlayManager> RAID_LOBBY = new RaidLobby();
		public static IState<NetPlayManager> RAID_BATTLE = new RaidBattle();
	}

	/// <summary>
	/// Accepts every event without acting on it or touching the entity.
	/// </summary>
	public class Matching : IState<LevelArenaNetReceiver_Swift>
	{
		public override String GetName()
		{
			return "Battle";
		}

		// New connection established.
		public override IState<LevelArenaNetReceiver_Swift> OnOpen(Entity<LevelArenaNetReceiver_Swift> entity, bool success)
		{
			return null;
		}

		// On Packet
		public override IState<LevelArenaNetReceiver_Swift> OnPacket(Entity<LevelArenaNetReceiver_Swift> entity, Reader reader)
		{
			return null;
		}

		// Connection is closed.
		public override IState<LevelArenaNetReceiver_Swift> OnClose(Entity<LevelArenaNetReceiver_Swift> entity)
		{
			return null;
		}
	}

	#region ArenaNet
	public class Lobby : IState<LevelArenaNetReceiver_Swift>
	{
		/// <summary>
		/// Maps a packet code to the command that handles it. It is filled only by the constructor
		/// and read only by OnPacket.
		/// </summary>
		private Dictionary<UInt32, ICommand<LevelArenaNetReceiver_Swift>> commands = new Dictionary<uint, ICommand<LevelArenaNetReceiver_Swift>>();
		/// <summary>
		/// Registers the match replies and notices plus the shared play packets. Each command is
		/// keyed by its own Code, so two commands that report the same code cannot both be
		/// registered.
		/// </summary>
		public Lobby()
		{
			// SA(Send Arena NetServer)
			insert(Command.Match.Static.SA_MatchCancel);
			insert(Command.Match.Static.SA_MatchStartNormal);
			insert(Command.Match.Static.SA_MatchStartFriend);
			insert(Command.Match.Static.SA_MatchStartRanking);		//179 Arena NetServer Start Packet

			// from A
			insert(Command.Match.Static.SN_MatchComplete);
			insert(Command.Match.Static.SN_MatchCompleteSyn);
			insert(Command.Match.Static.SN_MatchStart);
			insert(Command.Match.Static.SN_MatchSyncTimeout);

			// Common
			insert(Command.Play.Static.NN_Broadcast);
			insert(Command.Play.Static.NN_BroadcastExceptMe);
			insert(Command.Play.Static.NN_CharacterInfos);
			insert(Command.Play.Static.NN_EnterRoom);
			insert(Command.Play.Static.NN_LeaveRoom);
			insert(Command.Play.Static.NN_BanPick);

			insert(Command.Play.Static.SN_BattleStart);
			insert(Command.Play.Static.SN_BattleSyncTime);
			insert(Command.Play.Static.SN_CharacterSelectComplete);
			insert(Command.Play.Static.SN_CharacterSelectStart);
			insert(Command.Play.Static.SN_RegistRetry);
			insert(Command.Play.Static.SN_Loading);
			insert(Command.Play.Static.SN_LoadingStart);
			insert(Command.Play.Static.SN_MotionStart);
			insert(Command.Play.Static.SN_Paused);
			insert(Command.Play.Static.SN_Resumed);
			insert(Command.Play.Static.SN_Win);
			insert(Command.Play.Static.SN_Draw);
			insert(Command.Play.Static.SN_Lose);
			insert(Command.Play.Static.SN_GameEndDamage);
		}

		/// <summary>
		/// A repeated code is reported through Trace.Fail and the command registered first is kept,
		/// since Dictionary.Add would throw on a duplicate key. The X format prints a code of
		/// 0x0005000A as 5000A.
		/// </summary>
		private void insert(ICommand<LevelArenaNetReceiver_Swift> command)
		{
			if (commands.ContainsKey(command.Code))
			{
				Trace.Fail("Exist Packet Code : " + command.Code.ToString("X"));
				return;
			}

			commands.Add(command.Code, command);
		}

		public override String GetName()
		{
			return "Battle";
		}
		// New connection established.
		public override IState<LevelArenaNetReceiver_Swift> OnOpen(Entity<LevelArenaNetReceiver_Swift> entity, bool success)
		{
			// A failed connect reaches the logic as OnDisconnect, the same call OnClose makes, so
			// the logic handles a lost link and a link that was never made along one path.
			if (true == success)
			{
				entity.Logic.OnOpen();
			}
			else
			{
				entity.Logic.OnDisconnect();
			}
			return null;
		}

		// On Packet
		public override IState<LevelArenaNetReceiver_Swift> OnPacket(Entity<LevelArenaNetReceiver_Swift> entity, Reader reader)
		{
			ICommand<LevelArenaNetReceiver_Swift> command;
			// A packet whose code has no command is reported through Trace.Fail and dropped, and
			// the entity's logic never sees it.
			if (true == commands.TryGetValue(reader.Code, out command))
			{
				command.Execute(entity, reader);
				return null;
			}
			Trace.Fail("UnHandled Packet Code : " + reader.Code.ToString("X"));
			return null;
		}

		// Connection is closed.
		public override IState<LevelArenaNetReceiver_Swift> OnClose(Entity<LevelArenaNetReceiver_Swift> entity)
		{
			entity.Logic.OnDisconnect();
			return null;
		}
		/// <summary>
		/// Pause and resume pass straight through to the logic.
		/// </summary>
		public override IState<LevelArenaNetReceiver_Swift> OnPause(Entity<LevelArenaNetReceiver_Swift> entity)
		{
			entity.Logic.OnPause();

			return null;
		}

		public override IState<LevelArenaNetReceiver_Swift> OnResume(Entity<LevelArenaNetReceiver_Swift> entity)
		{
			entity.Logic.OnResume();
			return null;
		}
	}

	public class Battle : IState<LevelArenaNetReceiver_Swift>
	{
		public override String GetName()
		{
			return "Battle";
		}

		// New connection established.
		public override IState<LevelArenaNetReceiver_Swift> OnOpen(Entity<LevelArenaNetReceiver_Swift> entity, bool success)
		{
			return null;
		}

		// On Packet
		public override IState<LevelArenaNetReceiver_Swift> OnPacket(Entity<LevelArenaNetReceiver_Swift> entity, Reader reader)
		{
			return null;
		}

		// Connection is closed.
		public override IState<LevelArenaNetReceiver_Swift> OnClose(Entity<LevelArenaNetReceiver_Swift> entity)
		{
			return null;
		}
	}
	#endregion

	#region RaidBattle
	/// <summary>
	/// Like Matching, each handler here ignores its event. On the raid side only RaidLobby forwards
	/// anything.
	/// </summary>
	public class RaidMatching : IState<NetPlayManager>
	{
		public override String GetName()
		{
			return "Matching";
		}

		// New connection established.
		public override IState<NetPlayManager> OnOpen(Entity<NetPlayManager> entity, bool success)
		{
			return null;
		}

		// On Packet
		public override IState<NetPlayManager> OnPacket(Entity<NetPlayManager> entity, Reader reader)
		{
			return null;
		}

		// Connection is closed.
		public override IState<NetPlayManager> OnClose(Entity<NetPlayManager> entity)
		{
			return null;
		}
	}

	/// <summary>
	/// Unlike Lobby, this state keeps no command table. Every packet, whatever its code, goes to
	/// the logic's own OnPacket together with the entity.
	/// </summary>
	public class RaidLobby : IState<NetPlayManager>
	{
		public override String GetName()
		{
			return "Lobby";
		}

		// New connection established.
		public override IState<NetPlayManager> OnOpen(Entity<NetPlayManager> entity, bool success)
		{
			// As in Lobby, a failed connect reaches the logic as OnDisconnect.
			if (true == success)
			{
				entity.Logic.OnOpen();
			}
			else
			{
				entity.Logic.OnDisconnect();
			}

			return null;
		}

		// On Packet
		public override IState<NetPlayManager> OnPacket(Entity<NetPlayManager> entity, Reader reader)
		{
			// The null checks let an entity that has no Logic receive events without a
			// NullReferenceException. The event is then dropped.
			if (null != entity && null != entity.Logic)
			{
				entity.Logic.OnPacket(entity, reader);
			}
			return null;
		}

		// Connection is closed.
		public override IState<NetPlayManager> OnClose(Entity<NetPlayManager> entity)
		{
			if (null != entity && null != entity.Logic)
			{
				entity.Logic.OnDisconnect();
			}
			return null;
		}

		public override IState<NetPlayManager> OnPause(Entity<NetPlayManager> entity)
		{
			if (null != entity && null != entity.Logic)
			{
				entity.Logic.OnPause();
			}
			return null;
		}

		public override IState<NetPlayManager> OnResume(Entity<NetPlayManager> entity)
		{
			if (null != entity && null != entity.Logic)
			{
				entity.Logic.OnResume();
			}
			return null;
		}
	}

	public class RaidBattle : IState<NetPlayManager>
	{
		public override String GetName()
		{
			return "Battle";
		}

		// New connection established.
		public override IState<NetPlayManager> OnOpen(Entity<NetPlayManager> entity, bool success)
		{
			return null;
		}

		// On Packet
		public override IState<NetPlayManager> OnPacket(Entity<NetPlayManager> entity, Reader reader)
		{
			return null;
		}

		// Connection is closed.
		public override IState<NetPlayManager> OnClose(Entity<NetPlayManager> entity)
		{
			return null;
		}
	}
	#endregion
}
