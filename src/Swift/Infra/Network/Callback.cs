/*
 * Static completion handlers for the channel's asynchronous socket calls: each takes the Channel
 * from AsyncState, ends the operation and reports the outcome to that channel. A successful
 * connect records the channel with the current tick count in Static.ConnectedList and posts the
 * first receive. Each receive that returns bytes posts the next one, so the loop runs until zero
 * bytes or an exception closes the channel. The two disconnect handlers differ only in whether
 * they call OnClose or OnPingTimeoutClose.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using UnityEngine;

namespace Swift.Infra.Network
{
	/// <summary>
	/// IOS 환경은 modern socket을 지원하지 않음
	/// http://stackoverflow.com/questions/22238093/unable-to-open-sockets-on-ios
	/// 가능한 방법 : Socket.Connect에서 BeginConnect를 호출해서 마치 modern socket처럼 wrapping 해버리는 방법(귀찮음, 물론 가능함)
	/// --> 차라리 리눅스네이티브 asio lib사용하고 c-cli로 래핑해버리는게 나음...
	/// IOS는 modern socket 미지원. 강제로 legacy socket으로 동작해야함... 해결 방안이 과연??
	/// </summary>
	internal static class Callback
	{
		public static void OnConnect(IAsyncResult result)
		{
			// The cast is outside the try, so AsyncState must be the Channel that began the
			// connect.
			Channel channel = (Channel)result.AsyncState;
			Socket socket = channel.socket;
			try
			{
				socket.EndConnect(result);

				lock (Static.ConnectedList)
				{
					Static.ConnectedList.Add(channel, Environment.TickCount);
				}

				channel.OnCallbackConnectSocket();
				channel.TryReceive();
			}
			catch(Exception e)
			{
				Debug.Log("Callback.OnConnect() " + e.ToString());
				
				if(socket != null)
				{
					socket.Close();
					socket = null;
				}

				// On failure the channel leaves the connecting list before OnError(3) is raised.
				lock (Static.ConnectingList)
				{
					if(Static.ConnectingList.ContainsKey(channel))
					{
						Static.ConnectingList.Remove(channel);
					}
				}
				
				((IChannel)channel).OnError(3);
			}
		}

		public static void OnDisconnect(IAsyncResult result)
		{
			IChannel iChannel = (IChannel)result.AsyncState;
			Channel channel = (Channel)result.AsyncState;
			
			Socket socket = channel.socket;
			// A channel whose socket is already null gets no close notification.
			if(socket == null)
				return;
			
			try
			{
				socket.EndDisconnect(result);
			}
			catch (Exception ex)
			{
				Debug.Log("Callback.OnDisconnect() " + ex.ToString());
			}
			
			// Runs whether EndDisconnect succeeded or threw; the exception is only logged.
			iChannel.OnClose();
		}

		public static void OnPingTimeoutDisconnect(IAsyncResult result)
		{
			IChannel iChannel = (IChannel)result.AsyncState;
			Channel channel = (Channel)result.AsyncState;
			
			Socket socket = channel.socket;
			if(socket == null)
				return;
			
			try
			{
				socket.EndDisconnect(result);
			}
			catch (Exception ex)
			{
				Debug.Log("Callback.OnPingTimeoutDisconnect() " + ex.ToString());
			}
			
			iChannel.OnPingTimeoutClose();
		}

		public static void OnReceive(IAsyncResult result)
		{
			Channel channel = (Channel)result.AsyncState;
			Socket socket = channel.socket;
			if (socket == null)
				return;
			
			if (socket.Connected == false)
			{
				((IChannel)channel).OnClose();
				return;
			}
			
			try
			{
				/// 송신 크기 < 계약된 수신크기 : 성공적으로 수신 완료, 송신 크기 == 0 : 서버 종료
				/// Edit-Plya 모드(윈도우) : 서버에서 종료하니 socket.Connected == true로 수신처리가 넘어옴. 버그?
				SocketError error;
				int ret = socket.EndReceive(result, out error);
				// For example, a read of 512 bytes passes 512 to OnCallbackReceive and then posts
				// the next receive, while a read of 0 means the peer closed.
				if (ret > 0)
				{
					channel.OnCallbackReceive(ret);
					channel.TryReceive();
				}
				else
				{
					((IChannel)channel).OnClose();
				}
			}
			catch (Exception ex)
			{
				Debug.Log("Callback.OnReceive() " + ex.ToString());
				((IChannel)channel).OnClose();
			}
		}

		public static void OnSend(IAsyncResult result)
		{
			Channel channel = (Channel)result.AsyncState;
			try
			{
				SocketError error;
				int ret = channel.socket.EndSend(result, out error);
				if (ret == 0)
				{
					((IChannel)channel).OnClose();
					return;
				}

				// Socket errors other than WouldBlock, IOPending and Success are only logged after
				// OnCallbackSend and do not close the channel.
				channel.OnCallbackSend();

				if (error != SocketError.WouldBlock && error != SocketError.IOPending && error != SocketError.Success)
				{
					Debug.Log(string.Format("--ArenaNet-- EndSend Socket Error {0}", error));
				}
			}
			catch(Exception)
			{
				((IChannel)channel).OnClose();
			}
		}
	}
}
