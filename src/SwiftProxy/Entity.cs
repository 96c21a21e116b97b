using System;
using System.Collections.Generic;
using Swift.Infra.Network;
using Swift.Infra.Network.Packet;
using SwiftProxy.Protocol;

namespace SwiftProxy
{
	/// <summary>
	/// A state of an entity's connection. Each handler returns the next state, or null to stay.
	/// </summary>
	public abstract class IState<T> where T : class
	{
		public abstract String GetName();
		public abstract IState<T> OnOpen(Entity<T> entity, bool success);
		public abstract IState<T> OnPacket(Entity<T> entity, Reader reader);
		public abstract IState<T> OnClose(Entity<T> entity);

		public virtual IState<T> OnPause(Entity<T> entity)
		{
			return null;
		}

		public virtual IState<T> OnResume(Entity<T> entity)
		{
			return null;
		}
	}

	/// <summary>
	/// The handler of one packet code.
	/// </summary>
	public interface ICommand<T> where T : class
	{
		uint Code { get; }
		void Execute(Entity<T> entity, Reader reader);
	}

	/// <summary>
	/// One user's connection to a match, play or raid server, with the logic its packets go to.
	/// The socket's events are taken on the main thread by Update and handed to the current state.
	/// </summary>
	public class Entity<T> where T : class
	{
		Channel channel;
		IState<T> state;
		string ip;
		ushort port;
		uint startPacketCode;
		bool stopped;
		int opened;

		public T Logic { get; private set; }
		public long UserId { get; set; }
		public int StartPosition { get; set; }

		/// <summary>
		/// Connections opened again after the first one (Reconnect).
		/// </summary>
		public int ReconnectSuccessCount { get; private set; }

		public Entity(T logic)
		{
			Logic = logic;
		}

		public void Connect(string ip, ushort port, ulong userID, IState<T> state, uint startPacketCode)
		{
			this.ip = ip;
			this.port = port;
			this.UserId = (long)userID;
			this.state = state;
			this.startPacketCode = startPacketCode;
			stopped = false;
			channel = new Channel();
			channel.Connect(ip, port);
		}

		/// <summary>
		/// Connects again to the same server after the connection dropped.
		/// </summary>
		public void Reconnect()
		{
			if (channel != null)
				channel.Disconnect();
			stopped = false;
			channel = new Channel();
			channel.Connect(ip, port);
		}

		/// <summary>
		/// Closes the connection; the logic hears no more of it.
		/// </summary>
		public void Disconnect(bool shutDown)
		{
			stopped = true;
			if (channel != null)
				channel.Disconnect();
			channel = null;
		}

		public void Post(Writer writer)
		{
			if (channel != null)
				channel.Send(writer);
		}

		public void Update()
		{
			if (channel == null || stopped)
				return;
			foreach (Channel.Event e in channel.Poll())
			{
				if (stopped)
					return;
				IState<T> next = null;
				switch (e.Kind)
				{
				case Channel.EventKind.Open:
					if (opened++ > 0)
						ReconnectSuccessCount++;
					next = state.OnOpen(this, true);
					break;
				case Channel.EventKind.Error:
					next = state.OnOpen(this, false);
					break;
				case Channel.EventKind.Packet:
					next = state.OnPacket(this, new Reader(e.Packet));
					break;
				case Channel.EventKind.Close:
					next = state.OnClose(this);
					break;
				}
				if (next != null)
					state = next;
			}
		}

		public void ApplicationPause()
		{
			IState<T> next = state == null ? null : state.OnPause(this);
			if (next != null)
				state = next;
		}

		public void ApplicationResume()
		{
			IState<T> next = state == null ? null : state.OnResume(this);
			if (next != null)
				state = next;
		}

		Writer NewPacket(uint code)
		{
			Writer writer = new Writer(code);
			writer.Write(UserId);
			return writer;
		}

		void Send(uint code)
		{
			Post(NewPacket(code));
		}

		// The arena's requests: each carries the user number first.
		public void SendMatchStart() { Send(startPacketCode); }
		public void SendMatchCancel() { Send(Code.Match.CQ_MatchCancel); }
		public void SendEnterRoom() { ArenaNetManager.instance.PACKET_ENTER_ROOM(true, (byte)ArenaNetManager.instance.Mode); }
		public void SendCharacterInfos() { ArenaNetManager.instance.PACKET_SYN_SELECTED_HEROINFO(); }
		public void SendLeaveRoom() { Send(Code.Play.NN_LeaveRoom); }
		public void SendMotionComplete() { Send(Code.Play.CN_MotionComplete); }
		public void SendLose() { Send(Code.Play.CN_Lose); }

		public void SendLoading(int percent)
		{
			Writer writer = NewPacket(Code.Play.CN_Loading);
			writer.Write(percent);
			Post(writer);
		}

		public void SendDamage(long damage)
		{
			Writer writer = NewPacket(Code.Play.CN_GameEndDamage);
			writer.Write(damage);
			Post(writer);
		}
	}
}
