/*
 * Drives the boss-raid match lobby over the network. The static methods build request packets and
 * post them, and the nested NetCommand classes decode incoming packets and forward their values to
 * callbacks on NetBossRaidGameMode. SetCommand must run before those packets arrive, because it
 * puts one instance of each handler class into NetPlayManager. Each request helper asks
 * NetPlayManager for a writer tagged with a packet code, writes its arguments in order and posts
 * it. Every SA handler reads a single int result, while SN handlers read room, user or chat data,
 * or nothing at all.
 */
using UDebug=UnityEngine.Debug;
using Swift.Infra.Network.Packet;

namespace BossRaidPacket
{
	internal static class MatchStatics
	{
		/// <summary>
		/// Clears the command list first, so a repeated call starts over rather than adding a
		/// second copy. Each of the 21 handler classes defined below is then inserted once, SN_Chat
		/// included.
		/// </summary>
		public static void SetCommand()
		{
			NetPlayManager.instance.ClearCommand();
			NetPlayManager.instance.InsertCommand(new SA_Login());
			NetPlayManager.instance.InsertCommand(new SA_CreateRoom());
			NetPlayManager.instance.InsertCommand(new SA_Matching());
			NetPlayManager.instance.InsertCommand(new SA_RoomEnter());
			NetPlayManager.instance.InsertCommand(new SA_MatchingCancel());
			NetPlayManager.instance.InsertCommand(new SN_RoomInfo());
			NetPlayManager.instance.InsertCommand(new SN_UserInfo());
			NetPlayManager.instance.InsertCommand(new SN_UserMasterInfo());
			NetPlayManager.instance.InsertCommand(new SN_UserInfoEnd());
			NetPlayManager.instance.InsertCommand(new SA_Start());
			NetPlayManager.instance.InsertCommand(new SN_Start());
			NetPlayManager.instance.InsertCommand(new SN_RoomDestroy());
			NetPlayManager.instance.InsertCommand(new SA_MatchingUserSearchStart());
			NetPlayManager.instance.InsertCommand(new SN_MatchingUserSearchStart());
			NetPlayManager.instance.InsertCommand(new SA_MatchingUserSearchStop());
			NetPlayManager.instance.InsertCommand(new SN_MatchingUserSearchStop());
			NetPlayManager.instance.InsertCommand(new SA_LeaveUser());
			NetPlayManager.instance.InsertCommand(new SN_LeaveUser());
			NetPlayManager.instance.InsertCommand(new SA_UserKick());
			NetPlayManager.instance.InsertCommand(new SN_UserKick());
			NetPlayManager.instance.InsertCommand(new SN_Chat());
		}

		//----------
		public static void LoginStart( UserInfo userInfo )
		{
			// The body is UserInfo.Write's output, whose field order matches the UserInfo reader
			// constructor that SN_UserInfo uses for incoming users.
			Writer writer = NetPlayManager.NewPacketWriter( 458753u );
			// NewPacketWriter may return null, and the request is then dropped with no log and no
			// retry. Every request helper here follows the same pattern.
			if( writer != null )
			{
				userInfo.Write( writer );
				NetPlayManager.Post( writer );
			}
		}

		//----------
		public static void CreateRoom( ushort raidIndex )
		{
			Writer writer = NetPlayManager.NewPacketWriter( 458785u );
			if( writer != null )
			{
				// Only the raid index, as a ushort, goes into the body. Matching writes the same
				// single field.
				writer.Write( raidIndex );
				NetPlayManager.Post( writer );
			}
		}

		//----------
		public static void Matching( ushort raidIndex )
		{
			Writer writer = NetPlayManager.NewPacketWriter( 458769u );
			if( writer != null )
			{
				writer.Write( raidIndex );
				NetPlayManager.Post( writer );
			}
		}

		//----------
		public static void RoomEnter( uint roomKey )
		{
			Writer writer = NetPlayManager.NewPacketWriter( 458787u );
			if( writer != null )
			{
				// The room key is written as a uint, the same width SN_RoomInfo and SN_Start read
				// it with.
				writer.Write( roomKey );
				NetPlayManager.Post( writer );
			}
		}

		//----------
		public static void MatchingCancel()
		{
			Writer writer = NetPlayManager.NewPacketWriter( 458771u );
			if( writer != null )
			{
				// No body is written, so the packet code alone carries the request. BattleStart,
				// both user-search helpers and LeaveUser are also body-less.
				NetPlayManager.Post( writer );
			}
		}

		//----------
		public static void BattleStart()
		{
			Writer writer = NetPlayManager.NewPacketWriter( 458808u );
			if( writer != null )
			{
				NetPlayManager.Post( writer );
			}
		}

		//----------
		public static void MatchingUserSearchStart()
		{
			Writer writer = NetPlayManager.NewPacketWriter( 458793u );
			if( writer != null )
			{
				NetPlayManager.Post( writer );
			}
		}
		
		//----------
		public static void MatchingUserSearchStop()
		{
			Writer writer = NetPlayManager.NewPacketWriter( 458796u );
			if( writer != null )
			{
				NetPlayManager.Post( writer );
			}
		}

		//----------
		public static void LeaveUser()
		{
			Writer writer = NetPlayManager.NewPacketWriter( 458833u );
			if( writer != null )
			{
				NetPlayManager.Post( writer );
			}
		}

		//----------
		public static void UserKick( NetInfo.NetID netID )
		{
			Writer writer = NetPlayManager.NewPacketWriter( 458836u );
			if( writer != null )
			{
				// Only the user ID part of the net ID is sent. The SN handlers rebuild a NetID
				// from a single long, with its other two parts zero.
				writer.Write( netID.GetUserID() );
				NetPlayManager.Post( writer );
			}
		}

		public static void SendChat(string message)
		{
			// Rejects null, empty and over-long messages before any writer is taken, so nothing is
			// posted for them. A 900-character message passes, while a 901-character one is logged
			// and dropped. The limit counts string characters.
			if(string.IsNullOrEmpty(message) || message.Length > 900)
			{
				UDebug.LogError("SendChat : null or message overflow! MAX:900");
				return;
			}
			Writer writer = NetPlayManager.NewPacketWriter(458811u);
			if(writer != null)
			{
				writer.Write(message);
				NetPlayManager.Post(writer);
			}
		}

		//----------
		// Match 메시지
		//----------
		//----------
		public class SA_Login : NetCommand< NetBossRaidGameMode >
		{
			public SA_Login(){}
			public override uint GetCode(){ return( 458754u ); }
			/// <summary>
			/// Each handler reads its body in the sender's field order and hands the values to the
			/// matching Match_ callback. GetCode gives the code of the packet that the class
			/// decodes.
			/// </summary>
			public override void Execute( NetBossRaidGameMode gameMode, Reader reader )
			{
				int successful;
				reader.Read( out successful );
				// The login outcome is passed on as the raw int, and Match_OnLogin decides what it
				// means.
				gameMode.Match_OnLogin( successful );
			}
		};


		//----------
		public class SA_CreateRoom : NetCommand< NetBossRaidGameMode >
		{
			public SA_CreateRoom(){}
			public override uint GetCode(){ return( 458786u ); }
			public override void Execute( NetBossRaidGameMode gameMode, Reader reader )
			{
				int result;
				reader.Read( out result );
				gameMode.Match_OnCreateRoom( result );
			}
		};

		//----------
		public class SA_Matching : NetCommand< NetBossRaidGameMode >
		{
			public SA_Matching(){}
			public override uint GetCode(){ return( 458770u ); }
			public override void Execute( NetBossRaidGameMode gameMode, Reader reader )
			{
				int result;
				reader.Read( out result );
				gameMode.Match_OnMatching( result );
			}
		};

		//----------
		public class SA_RoomEnter : NetCommand< NetBossRaidGameMode >
		{
			public SA_RoomEnter(){}
			public override uint GetCode(){ return( 458788u ); }
			public override void Execute( NetBossRaidGameMode gameMode, Reader reader )
			{
				int result;
				reader.Read( out result );
				gameMode.Match_OnRoomEnter( result );
			}
		};

		//----------
		public class SA_MatchingCancel : NetCommand< NetBossRaidGameMode >
		{
			public SA_MatchingCancel(){}
			public override uint GetCode(){ return( 458772u ); }
			public override void Execute( NetBossRaidGameMode gameMode, Reader reader )
			{
				int result;
				reader.Read( out result );
				gameMode.Match_OnMatchingCancel( result );
			}
		};

		//----------
		public class SN_RoomInfo : NetCommand< NetBossRaidGameMode >
		{
			public SN_RoomInfo(){}
			public override uint GetCode(){ return( 458789u ); }
			public override void Execute( NetBossRaidGameMode gameMode, Reader reader )
			{
				ushort raidIndex;
				reader.Read( out raidIndex );
				uint roomKey;
				reader.Read( out roomKey );
				byte state;
				reader.Read( out state );
				// The body order is raid index (ushort), room key (uint), then state (byte).
				// Reading any of these with a different width would misalign every later read in
				// the packet.
				gameMode.Match_OnRoomInfo( raidIndex, roomKey, state );
			}
		};

		//----------
		public class SN_UserInfo : NetCommand< NetBossRaidGameMode >
		{
			public SN_UserInfo(){}
			public override uint GetCode(){ return( 458790u ); }
			public override void Execute( NetBossRaidGameMode gameMode, Reader reader )
			{
				// The UserInfo constructor consumes the rest of the body, including all three hero
				// records.
				UserInfo userInfo = new UserInfo( reader );
				gameMode.Match_OnUserInfo( userInfo );
			}
		};

		//----------
		public class SN_UserMasterInfo : NetCommand< NetBossRaidGameMode >
		{
			public SN_UserMasterInfo(){}
			public override uint GetCode(){ return( 458791u ); }
			public override void Execute( NetBossRaidGameMode gameMode, Reader reader )
			{
				long cno;
				reader.Read( out cno );
				byte readyState;
				reader.Read( out readyState );
				uint rankPoint;
				reader.Read( out rankPoint );
				// Only the character number is sent, so the NetID's other two parts are zero. Any
				// nonzero ready byte counts as ready.
				gameMode.Match_OnUserMasterInfo( new NetInfo.NetID(cno, 0, 0), ( readyState > 0 ), rankPoint );
			}
		};

		//----------
		public class SN_UserInfoEnd : NetCommand< NetBossRaidGameMode >
		{
			public SN_UserInfoEnd(){}
			public override uint GetCode(){ return( 458792u ); }
			public override void Execute( NetBossRaidGameMode gameMode, Reader reader )
			{
				// Has no body, so only the packet's arrival reaches the game mode.
				gameMode.Match_OnUserInfoEnd();
			}
		};

		//----------
		public class SA_Start : NetCommand< NetBossRaidGameMode >
		{
			public SA_Start(){}
			public override uint GetCode(){ return( 458809u ); }
			public override void Execute( NetBossRaidGameMode gameMode, Reader reader )
			{
				int result;
				reader.Read( out result );
				// SA_Start and SN_Start both call Match_OnBattleStart and are told apart by
				// overload: this one passes a bare result code, while SN_Start passes a key and
				// room data.
				gameMode.Match_OnBattleStart( result );
			}
		};

		//----------
		public class SN_Start : NetCommand< NetBossRaidGameMode >
		{
			public SN_Start(){}
			public override uint GetCode(){ return( 458810u ); }
			public override void Execute( NetBossRaidGameMode gameMode, Reader reader )
			{
				string key;
				// A string key comes first, followed by the same raid index, room key and state
				// triple that SN_RoomInfo reads.
				reader.Read( out key );
				ushort raidIndex;
				reader.Read( out raidIndex );
				uint roomKey;
				reader.Read( out roomKey );
				byte state;
				reader.Read( out state );

				gameMode.Match_OnBattleStart( key, raidIndex, roomKey, state );
			}
		};

		//----------
		public class SN_RoomDestroy : NetCommand< NetBossRaidGameMode >
		{
			public SN_RoomDestroy(){}
			public override uint GetCode(){ return( 458840u ); }
			public override void Execute( NetBossRaidGameMode gameMode, Reader reader )
			{
				gameMode.Match_OnRoomDestroy();
			}
		};

		//----------
		public class SA_MatchingUserSearchStart : NetCommand< NetBossRaidGameMode >
		{
			public SA_MatchingUserSearchStart(){}
			public override uint GetCode(){ return( 458794u ); }
			public override void Execute( NetBossRaidGameMode gameMode, Reader reader )
			{
				int result;
				reader.Read( out result );
				gameMode.Match_OnMatchingUserSearchStart( result );
			}
		};
		
		//----------
		public class SN_MatchingUserSearchStart : NetCommand< NetBossRaidGameMode >
		{
			public SN_MatchingUserSearchStart(){}
			public override uint GetCode(){ return( 458795u ); }
			public override void Execute( NetBossRaidGameMode gameMode, Reader reader )
			{
				// The search notifications call the parameterless overloads, while the SA search
				// replies call the overloads that take a result code.
				gameMode.Match_OnMatchingUserSearchStart();
			}
		};

		//----------
		public class SA_MatchingUserSearchStop : NetCommand< NetBossRaidGameMode >
		{
			public SA_MatchingUserSearchStop(){}
			public override uint GetCode(){ return( 458797u ); }
			public override void Execute( NetBossRaidGameMode gameMode, Reader reader )
			{
				int result;
				reader.Read( out result );
				gameMode.Match_OnMatchingUserSearchStop( result );
			}
		};
		
		//----------
		public class SN_MatchingUserSearchStop : NetCommand< NetBossRaidGameMode >
		{
			public SN_MatchingUserSearchStop(){}
			public override uint GetCode(){ return( 458798u ); }
			public override void Execute( NetBossRaidGameMode gameMode, Reader reader )
			{
				gameMode.Match_OnMatchingUserSearchStop();
			}
		};

		//----------
		public class SA_LeaveUser : NetCommand< NetBossRaidGameMode >
		{
			public SA_LeaveUser(){}
			public override uint GetCode(){ return( 458834u ); }
			public override void Execute( NetBossRaidGameMode gameMode, Reader reader )
			{
				int result;
				reader.Read( out result );
				gameMode.Match_OnLeaveUser( result );
			}
		};

		//----------
		public class SN_LeaveUser : NetCommand< NetBossRaidGameMode >
		{
			public SN_LeaveUser(){}
			public override uint GetCode(){ return( 458835u ); }
			public override void Execute( NetBossRaidGameMode gameMode, Reader reader )
			{
				long cno;
				reader.Read( out cno );
				// Leave and kick follow the same split: SA passes a result code, and SN passes the
				// affected user's NetID built from one long.
				gameMode.Match_OnLeaveUser( new NetInfo.NetID(cno, 0, 0) );
			}
		};

		//----------
		public class SA_UserKick : NetCommand< NetBossRaidGameMode >
		{
			public SA_UserKick(){}
			public override uint GetCode(){ return( 458837u ); }
			public override void Execute( NetBossRaidGameMode gameMode, Reader reader )
			{
				int result;
				reader.Read( out result );
				gameMode.Match_OnUserKick( result );
			}
		};

		//----------
		public class SN_UserKick : NetCommand< NetBossRaidGameMode >
		{
			public SN_UserKick(){}
			public override uint GetCode(){ return( 458838u ); }
			public override void Execute( NetBossRaidGameMode gameMode, Reader reader )
			{
				long cno;
				reader.Read( out cno );
				gameMode.Match_OnUserKick( new NetInfo.NetID(cno, 0, 0) );
			}
		};

		public class SN_Chat : NetCommand<NetBossRaidGameMode>
		{
			public SN_Chat(){}
			public override uint GetCode()
			{
				return 458812u;
			}
			public override void Execute(NetBossRaidGameMode gameMode, Reader reader)
			{
				// The sender is read as a long user ID before the message text. The name netID
				// refers to that long, not to a NetInfo.NetID.
				long netID;
				reader.Read(out netID);
				string msg;
				reader.Read(out msg);
				gameMode.Match_OnChat(new NetInfo.NetID(netID, 0, 0), msg);
			}
		}
	};
};
