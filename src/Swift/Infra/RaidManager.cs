/*
 * Runs one network session at a time through a single lazily created instance. Start builds a
 * fresh facade, sets the game mode on NetPlayManager.instance, and wraps that manager in an Entity
 * that connects straight into the raid lobby state. The host must call Update every frame. Update
 * steps the facade and then the Entity. ShutDown clears the game mode, then disconnects and drops
 * the Entity.
 */
using UnityEngine;

namespace Swift.Infra
{
    public class RaidManager
    {
        //--------------------------------------------------
        //
        // Singleton
        //

        private static RaidManager _instance = null;

        public static RaidManager INSTANCE
        {
            get
            {
                // The instance is created on first access, and every later access returns that
                // same object.
                if (_instance == null)
                {
                    _instance = new RaidManager();
                }
                return _instance;
            }
        }

        //--------------------------------------------------
        //
        // Fields
        //

        private IFacade facade;

        //--------------------------------------------------
        //
        // Properties
        //

        /// <summary>
        /// 프록시 엔티티
        /// </summary>
        public SwiftProxy.Entity<NetPlayManager> Entity
        {
            get;
            private set;
        }

        //--------------------------------------------------
        //
        // Functions
        //
        
        /// <summary>
        /// 서버에 접속하고 로비에 들어간다
        /// </summary>
        /// <param name="ip">IP</param>
        /// <param name="port">PORT</param>
        /// <param name="userID">사용자 고유 ID</param>
        /// <param name="startPacketCode">시작 패킷 코드</param>
        public void Start(string ip, ushort port, ulong userID, uint startPacketCode, NetGameMode netGameMode)
        {
            // Each call to Start builds a new facade and replaces any earlier one.
            facade = new Swift.Infra.Network.ManualFacade();

            // The game mode is set before the Entity is built, so it is already in place when the
            // connection starts.
            NetPlayManager.instance.SetGameMode(netGameMode);

            Entity = new SwiftProxy.Entity<NetPlayManager>(NetPlayManager.instance);
            // The connection begins in the RAID_LOBBY state, with the caller's start packet code.
            Entity.Connect(ip, port, userID, SwiftProxy.State.Static.RAID_LOBBY, startPacketCode);
        }

        /// <summary>
        /// 레이드 매니저를 종료한다
        /// </summary>
        public void ShutDown()
        {
            // The game mode is cleared before the null check, so ShutDown resets it even when
            // Start was never called.
            NetPlayManager.instance.SetGameMode(null);

            if(Entity == null)
                return;
            Entity.Disconnect(false);
            // Clearing the Entity makes a repeated ShutDown return early and stops Update from
            // stepping a disconnected Entity.
            Entity = null;
        }

        /// <summary>
        /// 프레임 업데이트
        /// </summary>
        public void Update()
        {
            // Both null checks make Update a no-op before the first Start, so it is safe to call
            // every frame.
            if (facade != null)
                facade.Update();

            if (Entity != null)
                Entity.Update();
        }
    }
}
