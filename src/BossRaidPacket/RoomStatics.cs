/*
 * Builds the client side of a boss-raid room protocol on top of NetPlayManager. The send methods
 * each ask NetPlayManager.NewPacketWriter for a writer tagged with a fixed code, write fields in a
 * fixed order and hand the writer to NetPlayManager.Post. A few of them return the writer unposted
 * instead. The nested NetCommand classes each report one code through GetCode and, in Execute,
 * read that packet's fields in wire order before forwarding them to a Room_ method on
 * NetBossRaidGameMode. SetCommand registers one instance of every such class. The ping path ties
 * both halves together: SQ_Ping.Execute answers through the private SendPing.
 */
using System;

using Swift.Infra.Network.Packet;
using BossRaidPacket;

namespace BossRaidPacket
{
    /// <summary>
    /// Holds no state of its own; every member is static, or is a nested command class that reads
    /// one packet type.
    /// </summary>
    static class RoomStatics
    {
        #region UserCommand
	    /// <summary>
	    /// Command Id 네트워크 메니저에 등록하기
	    /// </summary>
        public static void SetCommand()
        {
            // Registration starts with ClearCommand and then inserts a new instance of each
            // receive class, including SQ_Ping, which the ping reply depends on.
            NetPlayManager.instance.ClearCommand();

			//Server->Client, Snmd
            NetPlayManager.instance.InsertCommand(new SA_Login());
			NetPlayManager.instance.InsertCommand(new SA_EnterRoom());
			NetPlayManager.instance.InsertCommand(new SN_GameStartFail());
            NetPlayManager.instance.InsertCommand(new SN_RoomInfo());
            NetPlayManager.instance.InsertCommand(new SN_UserInfo());
            NetPlayManager.instance.InsertCommand(new SN_UserInfoEnd());
            NetPlayManager.instance.InsertCommand(new SN_MonsterInfo());
            NetPlayManager.instance.InsertCommand(new SN_MonsterInfoEnd());
            NetPlayManager.instance.InsertCommand(new SN_UserPosition());
            NetPlayManager.instance.InsertCommand(new SN_LoadingStart());
            NetPlayManager.instance.InsertCommand(new SN_LoadingComplete());
            NetPlayManager.instance.InsertCommand(new SN_GameStart());
            NetPlayManager.instance.InsertCommand(new SN_GameEnd());
            NetPlayManager.instance.InsertCommand(new SN_LeaveUser());
            NetPlayManager.instance.InsertCommand(new SN_ChangeMaster());
            NetPlayManager.instance.InsertCommand(new SN_BaseReward());
            NetPlayManager.instance.InsertCommand(new SN_RankReward());
            NetPlayManager.instance.InsertCommand(new SN_Contribute());
            NetPlayManager.instance.InsertCommand(new SN_SettingMaxHP());

            NetPlayManager.instance.InsertCommand(new SN_HeroAction());
			NetPlayManager.instance.InsertCommand(new SA_ChangeHero());
			NetPlayManager.instance.InsertCommand(new SN_ChangeHero());

            NetPlayManager.instance.InsertCommand(new SN_MonsterAction());

            NetPlayManager.instance.InsertCommand(new SN_MonsterHitToUser());
            NetPlayManager.instance.InsertCommand(new SN_HeroHitToMonster());

            NetPlayManager.instance.InsertCommand(new SN_HealToHero());
            NetPlayManager.instance.InsertCommand(new SN_HealToServant());

            NetPlayManager.instance.InsertCommand(new SA_CreateServant());
            NetPlayManager.instance.InsertCommand(new SN_CreateServant());

			NetPlayManager.instance.InsertCommand(new SA_DestroyServant());
            NetPlayManager.instance.InsertCommand(new SN_DestroyServant());

			NetPlayManager.instance.InsertCommand(new SA_HeroTransform());
            NetPlayManager.instance.InsertCommand(new SN_HeroTransform());

            NetPlayManager.instance.InsertCommand(new SN_Chat());

            NetPlayManager.instance.InsertCommand(new SQ_Ping());
		}
		#endregion

        #region Send Packet

        #region Send Packet - Client To Server

        /// <summary>
        /// The payload is whatever UserInfo.Write puts on the writer, and SN_UserInfo rebuilds a
        /// UserInfo from a reader the same way.
        /// </summary>
        public static void LoginStart(UserInfo userInfo)
        {
            // Every send method follows this shape. It gets a writer for the code, silently skips
            // the send when the writer is null, writes fields and posts. The write order must
            // match the order the server reads, because fields carry no names on the wire.
            Writer w = NetPlayManager.NewPacketWriter(524289u);
            if (w != null)
            {
                userInfo.Write(w);
                NetPlayManager.Post(w);
            }
        }

        public static void EnterRoomStart(uint createRoomKey, ushort raidIndex, byte maxUserCount)
        {
            Writer w = NetPlayManager.NewPacketWriter(524292u);
            if (w != null)
            {
                // Written as uint, ushort and byte in that order, matching the parameter types
                // exactly, so changing a parameter type changes the wire layout.
                w.Write(createRoomKey);
                w.Write(raidIndex);
                w.Write(maxUserCount);
                NetPlayManager.Post(w);
            }
        }

        /// <summary>
        /// 로딩이 완료되면 전송
        /// </summary>
        public static void LoadingComplete(int success)
        {
            Writer w = NetPlayManager.NewPacketWriter(524305u);
            if (w != null)
            {
                // The result goes out as a full int, not as a bool or byte.
                w.Write(success);
                NetPlayManager.Post(w);
            }
        }

        public static void SettingMaxHP(long charNo, int maxHp, int currentHp)
        {
            Writer w = NetPlayManager.NewPacketWriter(524346u);
            if (w != null)
            {
                // A constant leading byte of 1 precedes the character number. The matching
                // notification SN_SettingMaxHP instead starts with a long user ID before charNo.
                w.Write((byte)1);
                w.Write(charNo);
                w.Write(maxHp);
                w.Write(currentHp);
                NetPlayManager.Post(w);
            }
        }

        /// <summary>
        /// 유저와 서번트의 모든 시점의 이벤트는 NetInfo.NetID를 공통적으로 사용한다.
        /// </summary>
        public static Writer NewHeroAction(NetInfo.NetID netUserID)
        {
            // The three parts of the ID are written as user, servant, character, which is the
            // order SN_HeroAction reads them back. The writer is returned without being posted, so
            // the caller must append the action data and post it. Callers must also handle a null
            // writer.
            var w = NetPlayManager.NewPacketWriter(524337u);
            if (w != null)
            {
                w.Write(netUserID.GetUserID());
                w.Write(netUserID.GetServantID());
                w.Write(netUserID.GetCharacterID());
            }
            return w;
        }

        public static Writer NewChangeHeroPacket(NetInfo.NetID netUserID, long tagCharNo, bool castTagSkill)
        {
            // Only the tag character number and the skill flag are written here. The server's
            // SA_ChangeHero reply reads the flag back as a byte, where any nonzero value means
            // true. The writer is returned unposted, as in NewHeroAction.
            Writer w = NetPlayManager.NewPacketWriter(524341u);
            if (w != null)
            {
                w.Write(tagCharNo);
                w.Write(castTagSkill);
            }
            return w;
        }

        public static void SpawnServantPacket(
            uint avatarIndex,
            uint maxHP,
            int level,
            int upgradeLevel,
            float avatarDuration,
            float startDelayTime,
            UnityEngine.Vector3 position,
            int avatarType,
            float yRotationAngle,
            float zDistance,
            string remoteName)
        {
            // The write order differs from the parameter order. Position goes right after maxHP,
            // the duration and start delay come next, and level, upgradeLevel, avatarType,
            // yRotationAngle, zDistance and remoteName follow.
            Writer w = NetPlayManager.NewPacketWriter(524369u);
            if (w != null)
            {
                w.Write(avatarIndex);
                w.Write(maxHP);
                w.Write(position.x);
                w.Write(position.y);
                w.Write(position.z);
                w.Write(0f); // 이전 소스의 값, 지금은 사용 하지 않는다.
                // The duration is truncated to a whole uint, so 7.8 goes out as 7.
                w.Write((uint)avatarDuration);
                w.Write(startDelayTime);
                w.Write(level);
                w.Write(upgradeLevel);
                w.Write(avatarType);
                w.Write(yRotationAngle);
                w.Write(zDistance);
                w.Write(remoteName);

                NetPlayManager.Post(w);
            }
        }

        /// <summary>
        /// 토템을 삭제할 때 패킷을 보낸다.
        /// </summary>
        public static void DestoryServantPacket(NetInfo.NetID netID)
        {
            if (netID.GetServantID() == 0) return; // 서번트일 경우만 처리한다.
            // The packet identifies the servant by servant ID and character ID only; the user ID
            // part of netID is not sent.
            Writer w = NetPlayManager.NewPacketWriter(524372u);
            if (w != null)
            {
                w.Write(netID.GetServantID());
                w.Write(netID.GetCharacterID());

                NetPlayManager.Post(w);
            }
        }

        public static void MetamorphosisPacket(NetInfo netInfo, int fromHeroIndex, int toHeroIndex)
        {
            Writer w = NetPlayManager.NewPacketWriter(524375u);
            // Returns early on a null writer rather than wrapping the writes in an if block, with
            // the same effect as the other methods.
            if (w == null) return;

            // Both indices are sent as uint. SN_HeroTransform reads them as uint and casts them
            // back to int.
            w.Write((uint)fromHeroIndex);
            w.Write((uint)toHeroIndex);

            NetPlayManager.Post(w);
        }


        public static Writer NewAIHeroAction(NetInfo.NetID netID)
        {
            // Only the user ID part of the ID is written, which is the single long
            // SN_MonsterAction reads before passing the reader on. The writer is returned unposted
            // for the caller to finish.
            Writer w = NetPlayManager.NewPacketWriter(524321u);
            if (w != null)
            {
                w.Write(netID.GetUserID());
            }
            return w;
        }


        public static void DamagePacket(NetInfo netReceiver, long heroIndex, NetInfo netCaster, float damage, bool critical, int formulaValue)
        {
            // Nothing is sent when caster and receiver share a type, when either type's value is
            // 0, or when damage is zero or positive. Damage therefore arrives as a negative
            // number, and only hits between different sides produce a packet.
            if (netReceiver.GetNetType() == netCaster.GetNetType() ||
				(int)netReceiver.GetNetType() == 0 || (int)netCaster.GetNetType() == 0 || damage >= 0)
                return;

            // The packet code and layout are chosen by the caster's type alone. A Player or
            // AIServant caster uses the hero-hits-monster layout, and an AIUnit caster uses the
            // monster-hits-user layout. Any other caster type sends nothing.
            if (netCaster.GetNetType() == NetInfo.Type.Player || netCaster.GetNetType() == NetInfo.Type.AIServant)
            {
                // Player -> Monster Called
                Writer w = NetPlayManager.NewPacketWriter(524339u);
                if (w != null)
                {
                    w.Write(netCaster.GetNetID().GetUserID()); // MKEY
                    // The receiver's user ID is narrowed to uint here. SN_HeroHitToMonster
                    // likewise carries the monster ID as a uint.
                    w.Write((uint)netReceiver.GetNetID().GetUserID());
                    w.Write(netReceiver.GetNetID().GetServantID());
                    // The sign is flipped and the value truncated, so a damage of -35.7 goes out
                    // as 35. SN_HeroHitToMonster turns the received 35 back into -35f.
                    w.Write((uint)(damage * -1f));
                    // The critical flag goes out as one byte, 1 or 0. The receive side treats only
                    // exactly 1 as critical.
                    w.Write((byte)(critical == true ? 1 : 0));
                    w.Write((int)formulaValue);
                    NetPlayManager.Post(w);
                }
            }
            else if (netCaster.GetNetType() == NetInfo.Type.AIUnit)
            {
                // Monster -> Player Called
                Writer w = NetPlayManager.NewPacketWriter(524323u);
                if (w != null)
                {
                    // In this layout the receiver is identified by its servant ID and heroIndex;
                    // no receiver user ID is written.
                    w.Write((uint)netCaster.GetNetID().GetUserID()); // user -1 타겟 몬스터가 입힌 데미지 (몬스터 -> 유저)
                    w.Write(netReceiver.GetNetID().GetServantID());
                    w.Write(heroIndex);
                    w.Write((uint)(damage * -1f));
                    w.Write((byte)(critical == true ? 1 : 0));
                    w.Write((int)formulaValue);
                    NetPlayManager.Post(w);
                }
            }
        }

        public static void HealPacket(NetInfo netReceiver, long heroIndex, NetInfo netCaster, float heal)
        {
            // Only a positive heal is sent, and both types must be nonzero. Unlike DamagePacket,
            // caster and receiver may share a type.
            if ((int)netReceiver.GetNetType() == 0 || (int)netCaster.GetNetType() == 0 || heal <= 0f)
                return;

            if (netCaster.GetNetType() == NetInfo.Type.Player || netCaster.GetNetType() == NetInfo.Type.AIServant)
            {
                // Both branches use the same code and layout. They differ only in the two flag
                // bytes, 1 for a Player or AIServant caster and 0 for an AIUnit caster.
                Writer w = NetPlayManager.NewPacketWriter(524344u);
                if (w != null)
                {
                    w.Write((byte)1);
                    w.Write(heroIndex); // HP를 증가 받을 대상, 몬스터가 아닌 유저는 CharNo를 사용하면 된다.
                    w.Write((byte)1);
                    // The heal is truncated to a whole uint, so 12.9 goes out as 12.
                    w.Write((uint)heal);
                    NetPlayManager.Post(w);
                }
            }
            else if (netCaster.GetNetType() == NetInfo.Type.AIUnit)
            {
                Writer w = NetPlayManager.NewPacketWriter(524344u);
                if (w != null)
                {
                    w.Write((byte)0);
                    w.Write(heroIndex); // HP를 증가 받을 대상, 몬스터가 아닌 유저는 CharNo를 사용하면 된다.
                    w.Write((byte)0);
                    w.Write((uint)heal);
                    NetPlayManager.Post(w);
                }
            }
        }

        public static void ForceDisconnectPacket()
        {
            // The packet has an empty payload; the code alone carries the meaning.
            Writer w = NetPlayManager.NewPacketWriter(524314u);
            if (w != null)
            {
                NetPlayManager.Post(w);
            }
        }

        public static void SendChat(string message)
        {
            // The 900 limit is checked against string.Length, which counts UTF-16 characters
            // rather than encoded bytes. An empty or null message is rejected and logged the same
            // way as an overlong one.
            if (string.IsNullOrEmpty(message) ||
                message.Length > 900)
            {
                UnityEngine.Debug.LogError("SendChat : null or message overflow! MAX:900");
                return;
            }

            Writer writer = NetPlayManager.NewPacketWriter(524315u);
            if (writer != null)
            {
                writer.Write(message);
                NetPlayManager.Post(writer);
            }
        }


        /// <summary>
        /// Private, and called only from SQ_Ping.Execute. It sends back the tick value the server
        /// sent, unchanged, under its own code.
        /// </summary>
        static void SendPing(long serverTick)
        {
            Writer writer = NetPlayManager.NewPacketWriter(524386u);
            if (writer != null)
            {
                writer.Write(serverTick);
                NetPlayManager.Post(writer);
            }
        }

        #endregion
        #endregion

        #region Receive Packet - Server To Client

        /// <summary>
        /// Every receive class follows this shape. GetCode gives the code it answers, and Execute
        /// reads the fields in the order the server wrote them. Adding, dropping or retyping one
        /// read shifts every field after it.
        /// </summary>
        public class SA_Login : NetCommand<NetBossRaidGameMode>
        {
            public override uint GetCode() { return 524290u; }

            public override void Execute(NetBossRaidGameMode gameMode, Reader reader)
            {
                // The result is passed through as a raw int; interpreting it is left to
                // Room_OnLogin.
                int result;
                reader.Read(out result);
                gameMode.Room_OnLogin(result);
            }
        }

        public class SA_EnterRoom : NetCommand<NetBossRaidGameMode>
        {
            public override uint GetCode() { return 524293u; }

            public override void Execute(NetBossRaidGameMode gameMode, Reader reader)
            {
                int enterType;
                reader.Read(out enterType);
                gameMode.Room_OnEnterRoom(enterType);
            }
        }

        public class SN_RoomInfo : NetCommand<NetBossRaidGameMode>
        {
            public override uint GetCode() { return 524294u; }

            public override void Execute(NetBossRaidGameMode gameMode, Reader reader)
            {
                ushort roomInfo;
                // A single ushort is the whole payload.
                reader.Read(out roomInfo);
                gameMode.Room_OnRoomInfo(roomInfo);
            }
        }

        public class SN_GameStartFail : NetCommand<NetBossRaidGameMode>
        {
            public override uint GetCode() { return 524291u; }

            public override void Execute(NetBossRaidGameMode gameMode, Reader reader)
            {
                int errorCode;
                reader.Read(out errorCode);
                gameMode.Room_OnGameStartFail(errorCode);
            }
        }

        public class SN_GameStart : NetCommand<NetBossRaidGameMode>
        {
            public override uint GetCode() { return 524306u; }

            public override void Execute(NetBossRaidGameMode gameMode, Reader reader)
            {
                uint startInfo;
                reader.Read(out startInfo);
                gameMode.Room_OnGameStart(startInfo);
            }
        }

        public class SN_GameEnd : NetCommand<NetBossRaidGameMode>
        {
            public override uint GetCode() { return 524307u; }

            public override void Execute(NetBossRaidGameMode gameMode, Reader reader)
            {
                // Read as a byte here, while the other result packets carry an int.
                byte result;
                reader.Read(out result);
                gameMode.Room_OnGameEnd(result);
            }
        }

        public class SN_BaseReward : NetCommand<NetBossRaidGameMode>
        {
            public override uint GetCode() { return 524310u; }

            public override void Execute(NetBossRaidGameMode gameMode, Reader reader)
            {
                long userID;
                reader.Read(out userID);
                int value1;
                reader.Read(out value1);
                uint value2;
                reader.Read(out value2);
                uint value3;
                reader.Read(out value3);
                int value4;
                reader.Read(out value4);
                uint value5;
                reader.Read(out value5);
                uint value6;
                reader.Read(out value6);
                // The user ID becomes a NetID with servant and character set to 0, as in most room
                // notifications here. The six values are forwarded in wire order without
                // interpretation.
                gameMode.Room_OnBaseReward(new NetInfo.NetID(userID, 0, 0), value1, value2, value3, value4, value5, value6);
            }
        }

        public class SN_RankReward : NetCommand<NetBossRaidGameMode>
        {
            public override uint GetCode() { return 524311u; }

            public override void Execute(NetBossRaidGameMode gameMode, Reader reader)
            {
                long userID;
                reader.Read(out userID);
                int rank;
                // The rank is an int between the user ID and two uint values.
                reader.Read(out rank);
                uint value1;
                reader.Read(out value1);
                uint value2;
                reader.Read(out value2);
                gameMode.Room_OnRankReward(new NetInfo.NetID(userID, 0, 0), rank, value1, value2);
            }
        }

        public class SN_Contribute : NetCommand<NetBossRaidGameMode>
        {
            public override uint GetCode() { return 524317u; }

            public override void Execute(NetBossRaidGameMode gameMode, Reader reader)
            {
                long userID;
                reader.Read(out userID);
                uint value1;
                reader.Read(out value1);
                uint value2;
                reader.Read(out value2);
                uint value3;
                reader.Read(out value3);
                int value4;
                reader.Read(out value4);
                // Four values follow the user ID: three uint and one int.
                gameMode.Room_OnContribute(new NetInfo.NetID(userID, 0, 0), value1, value2, value3, value4);
            }
        }

        public class SN_LoadingComplete : NetCommand<NetBossRaidGameMode>
        {
            public override uint GetCode() { return 524318u; }

            public override void Execute(NetBossRaidGameMode gameMode, Reader reader)
            {
                long userID;
                reader.Read(out userID);
                // Carries only the user ID of the player who finished loading.
                gameMode.Room_OnLoadingComplete(new NetInfo.NetID(userID, 0, 0));
            }
        }

        public class SN_LoadingStart : NetCommand<NetBossRaidGameMode>
        {
            public override uint GetCode() { return 524304u; }

            public override void Execute(NetBossRaidGameMode gameMode, Reader reader)
            {
                long userID;
                reader.Read(out userID);
                gameMode.Room_OnLoadingStart(new NetInfo.NetID(userID, 0, 0));
            }
        }

        public class SN_UserInfo : NetCommand<NetBossRaidGameMode>
        {
            public override uint GetCode() { return 524295u; }

            public override void Execute(NetBossRaidGameMode gameMode, Reader reader)
            {
                // UserInfo reads its own fields from the reader, so the layout of this packet is
                // defined by that constructor.
                UserInfo userInfo = new UserInfo(reader);
                gameMode.Room_OnUserInfo(userInfo);
            }
        }

        public class SN_UserInfoEnd : NetCommand<NetBossRaidGameMode>
        {
            public override uint GetCode() { return 524297u; }

            public override void Execute(NetBossRaidGameMode gameMode, Reader reader)
            {
                // The packet has no payload. It marks the end of a run of SN_UserInfo packets, and
                // SN_MonsterInfoEnd does the same for monster info.
                gameMode.Room_OnUserInfoEnd();
            }
        }

        public class SN_UserPosition : NetCommand<NetBossRaidGameMode>
        {
            public override uint GetCode() { return 524296u; }

            public override void Execute(NetBossRaidGameMode gameMode, Reader reader)
            {
                long userID;
                reader.Read(out userID);
                UnityEngine.Vector3 position = UnityEngine.Vector3.zero;
                reader.Read(out position.x);
                reader.Read(out position.y);
                reader.Read(out position.z);
                float angle;
                reader.Read(out angle);
                // Only a yaw angle in degrees is sent, so the rotation is rebuilt around the up
                // axis. An angle of 90 therefore faces the unit a quarter turn about Y.
                UnityEngine.Quaternion rotation = UnityEngine.Quaternion.AngleAxis(angle, UnityEngine.Vector3.up);
                gameMode.Room_OnUserPosition(new NetInfo.NetID(userID, 0, 0), position, rotation);
            }
        }

        public class SN_LeaveUser : NetCommand<NetBossRaidGameMode>
        {
            public override uint GetCode() { return 524308u; }

            public override void Execute(NetBossRaidGameMode gameMode, Reader reader)
            {
                long userID;
                reader.Read(out userID);
                // Only the leaving user's ID is sent.
                gameMode.Room_OnLeaveUser(new NetInfo.NetID(userID, 0, 0));
            }
        }

        public class SN_ChangeMaster : NetCommand<NetBossRaidGameMode>
        {
            public override uint GetCode() { return 524309u; }

            public override void Execute(NetBossRaidGameMode gameMode, Reader reader)
            {
                long masterID;
                reader.Read(out masterID);
                // The new master's ID is wrapped in a NetID the same way as other user IDs.
                gameMode.Room_OnChangeMaster(new NetInfo.NetID(masterID, 0, 0));
            }
        }

        public class SN_MonsterInfo : NetCommand<NetBossRaidGameMode>
        {
            public override uint GetCode() { return 524298u; }

            public override void Execute(NetBossRaidGameMode gameMode, Reader reader)
            {
                // AIUnitInfo reads its own fields from the reader, in the same way as UserInfo.
                AIUnitInfo unitInfo = new AIUnitInfo(reader);
                gameMode.Room_OnAIEnemyInfo(unitInfo);
            }
        }

        public class SN_MonsterInfoEnd : NetCommand<NetBossRaidGameMode>
        {
            public override uint GetCode() { return 524299u; }

            public override void Execute(NetBossRaidGameMode gameMode, Reader reader)
            {
                gameMode.Room_OnAIEnemyInfoEnd();
            }
        }

        public class SN_SettingMaxHP : NetCommand<NetBossRaidGameMode>
        {
            public override uint GetCode() { return 524347u; }

            public override void Execute(NetBossRaidGameMode gameMode, Reader reader)
            {
                long userID;
                reader.Read(out userID);
                long charNo;
                reader.Read(out charNo);
                int maxHp;
                reader.Read(out maxHp);
                int currentHp;
                reader.Read(out currentHp);
                // Unlike the outgoing SettingMaxHP, this layout begins with the user ID and has no
                // leading flag byte.
                gameMode.Room_SettingMaxHP(new NetInfo.NetID(userID, 0, 0), charNo, maxHp, currentHp);
            }
        }

        public class SN_HeroAction : NetCommand<NetBossRaidGameMode>
        {
            public override uint GetCode() { return 524338u; }

            public override void Execute(NetBossRaidGameMode gameMode, Reader reader)
            {
                long userID;
                reader.Read(out userID);
                uint servantID;
                reader.Read(out servantID);
                long characterID;
                reader.Read(out characterID);
                // The reader is handed on positioned just after the three ID parts, so
                // Room_OnHeroAction reads the rest of the action from it.
                gameMode.Room_OnHeroAction(new NetInfo.NetID(userID, servantID, characterID), reader);
            }
        }

        public class SA_ChangeHero : NetCommand<NetBossRaidGameMode>
        {
            public override uint GetCode() { return 524342u; }

            public override void Execute(NetBossRaidGameMode gameMode, Reader reader)
            {
                int result;
                reader.Read(out result);
                long tagCharNo;
                reader.Read(out tagCharNo);
                byte castTagSkill;
                reader.Read(out castTagSkill);
                // The flag byte becomes a bool that is true for any nonzero value, and the reader
                // is passed on for any further data.
                gameMode.Room_OnPlayerChangeHero(result, tagCharNo, castTagSkill != 0, reader);
            }
        }

        public class SN_ChangeHero : NetCommand<NetBossRaidGameMode>
        {
            public override uint GetCode() { return 524343u; }

            public override void Execute(NetBossRaidGameMode gameMode, Reader reader)
            {
                long userID;
                reader.Read(out userID);
                long tagCharNo;
                reader.Read(out tagCharNo);
                byte castTagSkill;
                reader.Read(out castTagSkill);
                // Same layout as SA_ChangeHero, except that a user ID stands in place of the
                // result code.
                gameMode.Room_OnChangeHero(new NetInfo.NetID(userID, 0, 0), tagCharNo, castTagSkill != 0, reader);
            }
        }

        public class SA_CreateServant : NetCommand<NetBossRaidGameMode>
        {
            public override uint GetCode() { return 524370u; }

            public override void Execute(NetBossRaidGameMode gameMode, Reader reader)
            {
                int result;
                reader.Read(out result);
                // Calls the Room_OnSpawnServant overload that takes an int result;
                // SN_CreateServant calls the overload that takes unit info.
                gameMode.Room_OnSpawnServant(result);
            }
        }

        public class SN_CreateServant : NetCommand<NetBossRaidGameMode>
        {
            public override uint GetCode() { return 524371u; }

            public override void Execute(NetBossRaidGameMode gameMode, Reader reader)
            {
                // The local is declared as NetGameAIUnitInfo but built as AIServantUnitInfo, which
                // reads its own fields from the reader.
                NetGameAIUnitInfo servantInfo = new AIServantUnitInfo(reader);
                gameMode.Room_OnSpawnServant(servantInfo);
            }
        }

        public class SA_DestroyServant : NetCommand<NetBossRaidGameMode>
        {
            public override uint GetCode() { return 524373u; }

            public override void Execute(NetBossRaidGameMode gameMode, Reader reader)
            {
                int result;
                reader.Read(out result);
                gameMode.Room_OnDestroyServant(result);
            }
        }

        public class SN_DestroyServant : NetCommand<NetBossRaidGameMode>
        {
            public override uint GetCode() { return 524374u; }

            public override void Execute(NetBossRaidGameMode gameMode, Reader reader)
            {
                long userID;
                reader.Read(out userID);
                long characterID;
                reader.Read(out characterID);
                uint servantID;
                reader.Read(out servantID);
                // The wire order is user, character, servant, while the NetID constructor takes
                // servant before character. The reads are therefore reordered here, and
                // characterID is also passed separately.
                NetInfo.NetID netID = new NetInfo.NetID(userID, servantID, characterID);
                gameMode.Room_OnDestroyServant(netID, characterID);
            }
        }

        public class SA_HeroTransform : NetCommand<NetBossRaidGameMode>
        {
            public override uint GetCode() { return 524376u; }

            public override void Execute(NetBossRaidGameMode gameMode, Reader reader)
            {
                int result;
                reader.Read(out result);
                gameMode.Room_OnHeroTransform(result);
            }
        }

        public class SN_HeroTransform : NetCommand<NetBossRaidGameMode>
        {
            public override uint GetCode() { return 524377u; }

            public override void Execute(NetBossRaidGameMode gameMode, Reader reader)
            {
                // The zero initializers are overwritten by the reads that follow.
                long userID = 0;
                reader.Read(out userID);
                uint fromHeroIndex = 0;
                reader.Read(out fromHeroIndex);
                uint toHeroIndex;
                reader.Read(out toHeroIndex);
                // Both indices arrive as uint and are cast to int for Room_OnHeroTransform.
                gameMode.Room_OnHeroTransform(new NetInfo.NetID(userID, 0, 0), (int)fromHeroIndex, (int)toHeroIndex);
            }
        }

        public class SN_MonsterAction : NetCommand<NetBossRaidGameMode>
        {
            public override uint GetCode() { return 524322u; }

            public override void Execute(NetBossRaidGameMode gameMode, Reader reader)
            {
                long monsterID;
                reader.Read(out monsterID);
                // Only a long monster ID is read, and the rest of the packet is left on the reader
                // for Room_OnAIHeroAction.
                gameMode.Room_OnAIHeroAction(new NetInfo.NetID(monsterID, 0, 0), reader);
            }
        }

        public class SN_MonsterHitToUser : NetCommand<NetBossRaidGameMode>
        {
            public override uint GetCode() { return 524324u; }

            public override void Execute(NetBossRaidGameMode gameMode, Reader reader)
            {
                uint monsterID;
                reader.Read(out monsterID);
                long userID;
                reader.Read(out userID);
                uint servantID;
                reader.Read(out servantID);
                long heroIndex;
                reader.Read(out heroIndex);
                uint damage;
                reader.Read(out damage);
                uint remainHP;
                reader.Read(out remainHP);
                byte critical;
                reader.Read(out critical);
                int formulaValue;
                reader.Read(out formulaValue);

                // A servant ID of 0 marks the hit target as the player's hero; any other value
                // marks it as one of that player's servants. The character part of the NetID is
                // always 0.
                NetInfo.Type receiverType = servantID == 0 ? NetInfo.Type.Player : NetInfo.Type.AIServant;
                gameMode.Room_OnDamage(receiverType, new NetInfo.NetID(userID, servantID, 0),
                    NetInfo.Type.AIUnit, new NetInfo.NetID(monsterID, 0, 0),
                    (float)damage * -1f, remainHP, critical == 1, (Formula.eValue)formulaValue);
            }
        }

        public class SN_HeroHitToMonster : NetCommand<NetBossRaidGameMode>
        {
            public override uint GetCode() { return 524340u; }

            public override void Execute(NetBossRaidGameMode gameMode, Reader reader)
            {
                long userID;
                reader.Read(out userID);
                uint servantID;
                reader.Read(out servantID);
                uint monsterID;
                reader.Read(out monsterID);
                uint damage;
                reader.Read(out damage);
                uint remainHP;
                reader.Read(out remainHP);
                byte critical;
                reader.Read(out critical);
                int formulaValue;
                reader.Read(out formulaValue);

                // The caster is chosen by the same servant ID rule as in SN_MonsterHitToUser. The
                // monster is always the receiver, with type AIUnit.
                NetInfo.Type casterType = servantID == 0 ? NetInfo.Type.Player : NetInfo.Type.AIServant;
                gameMode.Room_OnDamage(NetInfo.Type.AIUnit, new NetInfo.NetID(monsterID, 0, 0),
                    casterType, new NetInfo.NetID(userID, servantID, 0),
                    (float)damage * -1f, remainHP, critical == 1, (Formula.eValue)formulaValue);
            }
        }

        public class SN_HealToHero : NetCommand<NetBossRaidGameMode>
        {
            public override uint GetCode() { return 524345u; }

            public override void Execute(NetBossRaidGameMode gameMode, Reader reader)
            {
                long userID;
                reader.Read(out userID);
                byte count;
                reader.Read(out count);
                // A byte count allows 0 to 255 entries, and each entry triggers its own
                // Room_OnHeal call. A count of 0 reads nothing further and makes no call.
                for (int i = 0; i < count; i++)
                {
                    long charNo;
                    reader.Read(out charNo);
                    uint heal;
                    reader.Read(out heal);
                    uint currentHP;
                    reader.Read(out currentHP);
                    gameMode.Room_OnHeal(NetInfo.Type.Player, new NetInfo.NetID(userID, 0, 0), charNo, (float)heal, currentHP);
                }
            }
        }

        public class SN_HealToServant : NetCommand<NetBossRaidGameMode>
        {
            public override uint GetCode() { return 524350u; }

            public override void Execute(NetBossRaidGameMode gameMode, Reader reader)
            {
                long userID;
                reader.Read(out userID);
                long charNo;
                reader.Read(out charNo);
                byte count;
                reader.Read(out count);
                // Every entry shares the user ID and charNo read before the loop; only servantID,
                // heal and currentHP change per entry.
                for (int i = 0; i < count; i++)
                {
                    uint servantID;
                    reader.Read(out servantID);
                    uint heal;
                    reader.Read(out heal);
                    uint currentHP;
                    reader.Read(out currentHP);
                    gameMode.Room_OnHeal(NetInfo.Type.AIServant, new NetInfo.NetID(userID, servantID, 0), charNo, (float)heal, currentHP);
                }
            }
        }

        public class SN_Chat : NetCommand<NetBossRaidGameMode>
        {
            public override uint GetCode() { return 524316u; }

            public override void Execute(NetBossRaidGameMode gameMode, Reader reader)
            {
                long userID;
                reader.Read(out userID);
                string message;
                reader.Read(out message);
                // The message string is forwarded without checking its length or content.
                gameMode.Room_OnChat(new NetInfo.NetID(userID, 0, 0), message);
            }
        }

        public class SQ_Ping : NetCommand<NetBossRaidGameMode>
        {
            public override uint GetCode() { return 524385u; }

            public override void Execute(NetBossRaidGameMode gameMode, Reader reader)
            {
                long ticks;
                reader.Read(out ticks);
                // The server's tick is echoed back at once, so the round trip can be measured on
                // the server side.
                RoomStatics.SendPing(ticks);
            }
        }

        #endregion
    }
}
