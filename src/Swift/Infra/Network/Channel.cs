using System;
using System.Collections.Generic;
using System.Net.Sockets;
using Swift.Infra.Network.Packet;

namespace Swift.Infra.Network
{
	/// <summary>
	/// What the socket callbacks report to a channel, from the socket's threads.
	/// </summary>
	public interface IChannel
	{
		void OnError(int code);
		void OnClose();
		void OnPingTimeoutClose();
	}

	/// <summary>
	/// Channels waiting for their connect (with the tick it began) and the connected ones.
	/// </summary>
	internal static class Static
	{
		public static Dictionary<Channel, int> ConnectingList = new Dictionary<Channel, int>();
		public static Dictionary<Channel, int> ConnectedList = new Dictionary<Channel, int>();
	}

	/// <summary>
	/// One TCP connection. The socket callbacks queue what happens (opened, a whole packet, closed);
	/// the owner takes the queue on its own thread with Poll.
	/// </summary>
	public class Channel : IChannel
	{
		public enum EventKind { Open, Error, Packet, Close }

		public struct Event
		{
			public EventKind Kind;
			public byte[] Packet;
		}

		internal Socket socket;
		byte[] buffer = new byte[64 * 1024];
		int received;
		bool closed;
		readonly Queue<Event> events = new Queue<Event>();

		public void Connect(string ip, ushort port)
		{
			socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
			socket.NoDelay = true;
			lock (Static.ConnectingList)
			{
				Static.ConnectingList[this] = Environment.TickCount;
			}
			socket.BeginConnect(ip, port, Callback.OnConnect, this);
		}

		public void Send(Writer writer)
		{
			if (socket == null || closed)
				return;
			byte[] packet = writer.ToArray();
			try
			{
				socket.BeginSend(packet, 0, packet.Length, SocketFlags.None, Callback.OnSend, this);
			}
			catch (Exception)
			{
				((IChannel)this).OnClose();
			}
		}

		public void Disconnect()
		{
			Socket s = socket;
			if (s == null)
				return;
			lock (Static.ConnectedList)
			{
				Static.ConnectedList.Remove(this);
			}
			try
			{
				s.Shutdown(SocketShutdown.Both);
			}
			catch (Exception)
			{
			}
			s.Close();
			((IChannel)this).OnClose();
			socket = null;
		}

		/// <summary>
		/// The events queued since the last call, oldest first.
		/// </summary>
		public List<Event> Poll()
		{
			lock (events)
			{
				List<Event> list = new List<Event>(events);
				events.Clear();
				return list;
			}
		}

		void Push(EventKind kind, byte[] packet)
		{
			lock (events)
			{
				events.Enqueue(new Event { Kind = kind, Packet = packet });
			}
		}

		internal void OnCallbackConnectSocket()
		{
			lock (Static.ConnectingList)
			{
				Static.ConnectingList.Remove(this);
			}
			Push(EventKind.Open, null);
		}

		internal void TryReceive()
		{
			if (received == buffer.Length)
				Array.Resize(ref buffer, buffer.Length * 2);
			socket.BeginReceive(buffer, received, buffer.Length - received, SocketFlags.None, Callback.OnReceive, this);
		}

		internal void OnCallbackReceive(int count)
		{
			received += count;
			int length;
			while ((length = Frame.Complete(buffer, received)) > 0)
			{
				byte[] packet = new byte[length];
				Buffer.BlockCopy(buffer, 0, packet, 0, length);
				Buffer.BlockCopy(buffer, length, buffer, 0, received - length);
				received -= length;
				Push(EventKind.Packet, packet);
			}
		}

		internal void OnCallbackSend()
		{
		}

		void IChannel.OnError(int code)
		{
			Push(EventKind.Error, null);
		}

		void IChannel.OnClose()
		{
			lock (events)
			{
				if (closed)
					return;
				closed = true;
			}
			lock (Static.ConnectedList)
			{
				Static.ConnectedList.Remove(this);
			}
			Push(EventKind.Close, null);
		}

		void IChannel.OnPingTimeoutClose()
		{
			((IChannel)this).OnClose();
		}
	}

	/// <summary>
	/// The facade stepped by hand each frame: gives up the connects that take too long.
	/// </summary>
	public class ManualFacade : IFacade
	{
		public const int ConnectTimeoutMs = 10000;

		public void Update()
		{
			List<Channel> late = new List<Channel>();
			lock (Static.ConnectingList)
			{
				foreach (KeyValuePair<Channel, int> pair in Static.ConnectingList)
				{
					if (Environment.TickCount - pair.Value > ConnectTimeoutMs)
						late.Add(pair.Key);
				}
				foreach (Channel channel in late)
					Static.ConnectingList.Remove(channel);
			}
			foreach (Channel channel in late)
			{
				if (channel.socket != null)
					channel.socket.Close();
				((IChannel)channel).OnError(2);
			}
		}
	}
}
