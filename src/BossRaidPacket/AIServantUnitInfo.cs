/*
 * Builds a party-side AI servant from a server packet by reading its fields in a fixed order into
 * the inherited NetGameAIUnitInfo fields. Each Read advances the reader, so the reads must stay in
 * the sender's order. At the end, the character number, servant index and servant number form the
 * net ID, and the unit is typed as an AI servant.
 */
using System;

namespace BossRaidPacket
{
    public class AIServantUnitInfo : NetGameAIUnitInfo
    {
		/// <summary>
		/// Holds the HP read from the packet. GetCurrentHP returns it, and MaxHP starts equal to
		/// it, so a servant spawns at full health.
		/// </summary>
		uint CurrentHP;

        public AIServantUnitInfo( Swift.Infra.Network.Packet.Reader reader )
		: base()
        {
            avatarGroup    = Avatar.eGroup.Party;

			// 캐릭터 별 유닉 번호
            long llCharacterNo;
			reader.Read( out llCharacterNo );

			// servant no
            long llServantNo;
			reader.Read( out llServantNo );

			// servant index
			uint dwIndex;
			reader.Read( out dwIndex );

			// AIServantUnitScriptableObject.cs -> ServantIndex 참조
			uint AI_Target_Unit_Index;
			reader.Read( out AI_Target_Unit_Index );
			AvatarIndex = ( int )AI_Target_Unit_Index;

			// 현재 체력
            reader.Read(out CurrentHP);
			MaxHP = CurrentHP;

            reader.Read(out SpawnPosition.x);
            reader.Read(out SpawnPosition.y);
            reader.Read(out SpawnPosition.z);

            float fRotY;
            reader.Read(out fRotY);
            // Only a yaw angle is sent, and it becomes a rotation about the world up axis. For
            // example, 90 turns the unit from facing +Z to facing +X.
            SpawnRotation = UnityEngine.Quaternion.AngleAxis(fRotY, UnityEngine.Vector3.up);

			// SERVANTSCR_ALIVE_TIME
			uint    aliveTime;
			reader.Read(out aliveTime);
			duration    = ( float )aliveTime;

			// SERVANTSCR_START_DELAY_TIME
			float scriptStartDelayTime;
			reader.Read( out scriptStartDelayTime );
			startDelayTime	= scriptStartDelayTime;

            reader.Read(out Level);
            reader.Read(out UpgradeLevel);

			int    avatarType;
			reader.Read(out avatarType);
			// The value is read as an int but narrowed through byte, so only its low 8 bits pick
			// the avatar type; 257 becomes 1.
			this.avatarType = ( Remote_Spawn.eAvatarType )( byte )avatarType;

			// SERVANTSCR_ROTATION_ANGLE
			reader.Read(out yRotationAngle);

			// SERVANTSCR_DISTANCE
			reader.Read(out zDistance);

			// APPEARANCE_EFFECT
			reader.Read(out remoteName);

			NetPlayID.SetNetID( llCharacterNo, dwIndex, llServantNo );
			SetNetType( NetInfo.Type.AIServant );
        }

		public override int GetCurrentHP()
		{
			return( int )CurrentHP;
		}
    }
};
