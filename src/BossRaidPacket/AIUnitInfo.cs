/*
 * Builds an enemy AI monster from a server packet by reading its ID, table index, max HP, level,
 * spawn pose and boss flag in order. Upgrade level and duration are fixed at zero, and the net ID
 * carries only the character number, with its other two parts zero.
 */
using System;

namespace BossRaidPacket
{
    public class AIUnitInfo : NetGameAIUnitInfo
    {
        //----------
        public AIUnitInfo(Swift.Infra.Network.Packet.Reader reader)
		:base()
        {
			avatarGroup		= Avatar.eGroup.Enemy;
			UpgradeLevel	= 0;
			duration		= 0;

			// 캐릭터 별 유닉 번호
            uint dwCharacterNo;
			reader.Read( out dwCharacterNo );

			// AI 몬스터 테이블 no
			uint dwIndex;
			reader.Read( out dwIndex );
			AvatarIndex		= ( int )dwIndex;

			// 총 HP
            reader.Read(out MaxHP);

			ushort  unLevel;
            reader.Read(out unLevel);
			this.Level		= unLevel;

			// spawn positioin
            reader.Read(out SpawnPosition.x);
            reader.Read(out SpawnPosition.y);
            reader.Read(out SpawnPosition.z);

			// Rotation Y
            float fRotY;
            reader.Read(out fRotY);
			SpawnRotation	= UnityEngine.Quaternion.AngleAxis( fRotY, UnityEngine.Vector3.up );

			// Boss Monster
			byte final_boss;
			reader.Read( out final_boss );
			// Any nonzero byte marks the final boss; only 0 leaves FinalBoss false.
			FinalBoss		= ( final_boss > 0 ) ? true : false;

			NetPlayID.SetNetID( dwCharacterNo, 0, 0 );
			SetNetType( NetInfo.Type.AIUnit );
        }
    };
};
