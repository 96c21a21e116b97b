using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Swift.Infra.Network.Packet;
using SwiftProxy.Protocol;

/// <summary>
/// The arena's side of the match and play connections: the commands hand it their packets, and
/// the screens read the flow (UIFLOW) and the result (GAME_RESULT_STATE) it keeps.
/// </summary>
public class LevelArenaNetReceiver_Swift
{
	public const int MAX_RECONNECT_COUNT = 3;

	public enum UIFlow
	{
		None,
		Connecting,
		Online,
		Disconnected,
		MatchCanceling,
		MatchRetry,
		MatchComplete,
		MatchSyncTimeOut,
		CharacterSelect,
		MotionStart,
		BattleStart,
	}

	public enum GameResultState
	{
		None,
		Unknown,
		Win,
		Lose,
		Draw,
	}

	public class Arena_User_Info
	{
		public Avatar_NetUnit UserAvatar;

		public Arena_User_Info(Avatar_NetUnit userAvatar)
		{
			UserAvatar = userAvatar;
		}
	}

	public UIFlow UIFLOW = UIFlow.None;
	public GameResultState GAME_RESULT_STATE = GameResultState.None;
	public float PlayTime;
	public bool LocalPaused;
	public long PausedUserNo;
	public Dictionary<long, Arena_User_Info> ArenaPlayers = new Dictionary<long, Arena_User_Info>();

	static SwiftProxy.Entity<LevelArenaNetReceiver_Swift> Entity
	{
		get { return Swift.Infra.Manager.INSTANCE.Entity; }
	}

	public void ClearUserInfos()
	{
		ArenaPlayers.Clear();
	}

	public void OnOpen()
	{
		UIFLOW = UIFlow.Online;
	}

	/// <summary>
	/// A dropped play connection is opened again while the arena allows it, up to
	/// MAX_RECONNECT_COUNT times; otherwise the flow ends as Disconnected, and a battle in progress
	/// has no known result.
	/// </summary>
	public void OnDisconnect()
	{
		if (ArenaNetManager.instance.IsReconnectable && Entity != null)
		{
			if (Entity.ReconnectSuccessCount < MAX_RECONNECT_COUNT)
			{
				Entity.Reconnect();
				return;
			}
			ArenaNetManager.instance.IsLimitReconnect = true;
		}
		if (UIFLOW == UIFlow.BattleStart && GAME_RESULT_STATE == GameResultState.None)
		{
			GAME_RESULT_STATE = GameResultState.Unknown;
		}
		UIFLOW = UIFlow.Disconnected;
	}

	public void OnPause()
	{
		LocalPaused = true;
	}

	public void OnResume()
	{
		LocalPaused = false;
	}

	public void OnMatchStarting()
	{
		Debug.Log("[ArenaNet] match starting");
	}

	/// <summary>
	/// The server asks whether this client is still there: the answer is the ack.
	/// </summary>
	public void OnMatchSync()
	{
		Writer writer = new Writer(Code.Match.CN_MatchCompleteAck);
		writer.Write(Entity.UserId);
		Entity.Post(writer);
	}

	public void OnMatchSyncTimeout()
	{
		UIFLOW = UIFlow.MatchSyncTimeOut;
	}

	/// <summary>
	/// The match is made: the play server and the room to enter, and the opponent.
	/// </summary>
	public void OnMatchComplete(Reader reader)
	{
		string ip;
		ushort port;
		uint roomIndex;
		long enemyUserNo;
		reader.Read(out ip);
		reader.Read(out port);
		reader.Read(out roomIndex);
		reader.Read(out enemyUserNo);
		ArenaNetManager.instance.PlayServerIP = ip;
		ArenaNetManager.instance.PlayServerPort = port;
		ArenaNetManager.instance.RoomIndex = roomIndex;
		ArenaNetManager.instance.EnemyUserID = enemyUserNo;
		UIFLOW = UIFlow.MatchComplete;
	}

	public void OnMatchCancel()
	{
		UIFLOW = UIFlow.None;
		Swift.Infra.Manager.INSTANCE.ShutDown();
	}

	/// <summary>
	/// The room's users choose their heroes: the round starts, then the ready screen of the arena's
	/// mode opens in place of the match's waiting message.
	/// </summary>
	public void OnCharacterSelectStart()
	{
		UIFLOW = UIFlow.CharacterSelect;
		RootScript.StartRootCoroutine(Coroutine_CharacterSelectStart());
	}

	IEnumerator Coroutine_CharacterSelectStart()
	{
		if (ArenaNetManager.instance.Mode == ArenaNetManager.eMode.ArenaNetLeague)
		{
			yield return RootScript.StartRootCoroutine(ArenaNetManager.instance.Coroutine_P_ARENA_PVP_LEAGUE_ROUND_START());
			PanelRoot.Show<UIPanel_BattleArenaNetLeagueReady>();
		}
		else
		{
			yield return RootScript.StartRootCoroutine(ArenaNetManager.instance.Coroutine_P_ARENA_PVP_ROUND_START());
			PanelRoot.Show<UIPanel_BattleArenaNetReady>();
		}
		if (PanelRoot.Contains<UIPanel_Message_Wating>())
			PanelRoot.Hide<UIPanel_Message_Wating>();
	}

	/// <summary>
	/// Both sides picked: the round's picks are reported (the enemy's game number came with its
	/// picks), and the battle starts after the ready screen's countdown.
	/// </summary>
	public void OnCharacterSelectComplete()
	{
		RootScript.StartRootCoroutine(ArenaNetManager.instance.Mode == ArenaNetManager.eMode.ArenaNetLeague
			? ArenaNetManager.instance.Coroutine_P_ARENA_PVP_LEAGUE_ROUND_START_U() : ArenaNetManager.instance.Coroutine_P_ARENA_PVP_ROUND_START_U());
		ArenaNetManager.instance.PACKET_ACK_BATTLE_ARENA_NET_START();
	}

	/// <summary>
	/// The server's win or loss, which ends the round (win flag 1 a win, 2 a loss, as the level
	/// sends them); the level reports the round's end itself only when no result came.
	/// </summary>
	public void OnGameResult(GameResultState result, byte winFlag)
	{
		GAME_RESULT_STATE = result;
		RootScript.StartRootCoroutine(ArenaNetManager.instance.Coroutine_ArenaPvPEnd(winFlag, (int)StartLevel_Info.realPlayingTime));
	}

	/// <summary>
	/// What the other side's player reports: its actions and hits, played on this side's units.
	/// </summary>
	public void OnBroadcast(Reader reader)
	{
		Avatar_NetPlayer.ApplyReport(reader);
	}

	public void OnLeaveRoom(Reader reader)
	{
		long userNo;
		reader.Read(out userNo);
		if (userNo != Entity.UserId)
		{
			ArenaPlayers.Remove(userNo);
		}
	}

	public void OnBattleSyncTime(Reader reader)
	{
		float playTime;
		reader.Read(out playTime);
		PlayTime = playTime;
	}

	public void OnPaused(Reader reader, bool paused)
	{
		long userNo;
		reader.Read(out userNo);
		PausedUserNo = paused ? userNo : 0;
	}

	public void OnGameEndDamage(Reader reader)
	{
		long damage;
		reader.Read(out damage);
		ArenaNetManager.instance.EnemyTotalDamage = damage;
	}
}
