/*
 * Lazily created singleton that owns a facade and a network entity: Start builds both and connects
 * the entity in lobby state, Update advances whichever of them exists, and ShutDown disconnects
 * and releases only the entity.
 */
using UnityEngine;
using Swift;
using Swift.Application;
using Swift.Application.Scene;
using Swift.Infra.Network;
using SwiftProxy;

namespace Swift.Infra
{
	public class Manager
	{
		static Manager _instance = null;
		public static Manager INSTANCE
		{
			get
			{
				// Created on first access and reused afterwards.
				if (_instance == null) {
					_instance = new Manager ();
				}
				return _instance;
			}
		}

		// 간략화 전용 facade
		IFacade facade = null;

		public SwiftProxy.Entity<LevelArenaNetReceiver_Swift> Entity { get; private set; }

		public void Start(string ip, ushort port, ulong userID, uint startPacketCode)
		{
			// 간략화 전용 facade
			this.facade = new ManualFacade();

			this.Entity = new SwiftProxy.Entity<LevelArenaNetReceiver_Swift>(new LevelArenaNetReceiver_Swift());

			this.Entity.Connect(ip, port, userID, SwiftProxy.State.Static.LOBBY, startPacketCode);
		}

		public void ShutDown()
		{
			// Returns early before Start or on a second call, since the entity is cleared after
			// disconnecting.
			if (this.Entity == null) return;

			this.Entity.Disconnect(true);
			this.Entity = null;
		}

		public void Update()
		{
			if (this.facade != null) {
				this.facade.Update ();
			}
			if (this.Entity != null) {
				this.Entity.Update();
			}
		}
	}
}
