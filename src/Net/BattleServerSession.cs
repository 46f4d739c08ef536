/*
 * Keeps the client's connection to the battle server and remembers which battle server type it
 * joined until Disconnect resets it to None. The constructor registers two shared events: a PvP
 * server event and a client-to-client event. Keep-alive timing is tuned at three points: after the
 * join, on every update, and on every alive tick, which sends a reliable keep-alive through the
 * PvP proxy. If the server is lost during play, it resumes a single game, returns to the lobby, or
 * reconnects to the lobby.
 */
using UnityEngine;
using Shared;
using Nettention.Proud;
using Network;

namespace Net
{
	public class BattleServerSession : ServerSessionTemplate<BattleServerSession>
	{
		public EBattleServerType BattleServerType { get; private set; }

		public BattleServerSession() : base()
		{
			// Turns keep-alive on for this session; the Alive values set in the later overrides
			// tune it.
			AliveEnable = true;

			// The PvP server event's Proxy is the one UpdateAliveEvent later uses for the
			// keep-alive call.
			AddServerEvent(TemplateServerEvent<BattleServerEvent, PvPS2C.Stub, PvPC2S.Proxy>.SharedInstance());
			AddServerEvent(TemplateServerEvent<BattleServerClientEvent, ClientC2C.Stub, ClientC2C.Proxy>.SharedInstance());

			// ŔĚşĄĆ® ĂĘ±âČ­
			BattleServerType = EBattleServerType.None;
		}

		/// <summary>
		/// Connect
		/// </summary>
		/// <param name="IPAddress"></param>
		/// <param name="Port"></param>
		/// <param name="ServerType"></param>
		/// <returns></returns>
		public bool Connect(string IPAddress, ushort Port, EBattleServerType ServerType)
		{
			// An existing connection returns true without changing BattleServerType, so a repeat
			// call with another type keeps the earlier type.
			if(IsConnection)
			{
				return true;
			}

			// ŔćľîľßÇŐ´Ď´Ů ...
			BattleServerType = ServerType;
			// The type is stored before connecting, and true is passed as the IPv6 flag (the base
			// Connect's third parameter).
			return base.Connect(IPAddress, Port, true);		
		}

		/// <summary>
		/// Disconnect
		/// </summary>
		public override void Disconnect()
		{
			// The type goes back to None only after the base has disconnected.
			base.Disconnect();

			// ŔĚşĄĆ® ĂĘ±âČ­
			BattleServerType = EBattleServerType.None;
		}

		/// <summary>
		/// Event - CBattleEntry Á˘¼Ó żŻ
		/// </summary>
		/// <param name="ErrorInfo"></param>
		/// <param name="ReplyFromServer"></param>
		protected override void OnJoinServerComplete(ErrorInfo ErrorInfo, ByteArray ReplyFromServer)
		{
			// Once the base has handled the join, AliveDeltaTime is fixed at 25 for the rest of
			// this connection.
			base.OnJoinServerComplete(ErrorInfo, ReplyFromServer);

			// ŔüĹő Ĺ˝»ö°Ą˝şÇŃ łĘą«ą«...
			AliveDeltaTime = 25.0f;
		}

		/// <summary>
		/// On Update Event
		/// </summary>
		/// <param name="DeltaTime"></param>
		public override void UpdateEvent(float DeltaTime)
		{
			base.UpdateEvent(DeltaTime);

			// This runs on every update, so a change in in-game load state switches AliveCoolTime
			// between 18 and 25 on the next frame.
			if(KClientData.isIngameLoaded)
			{
				AliveCoolTime = 18f;
			}
			else
			{
				AliveCoolTime = 25f;
			}
		}

		/// <summary>
		/// On Update Event
		/// </summary>
		/// <param name="DeltaTime"></param>
		public override void UpdateAliveEvent(float DeltaTime)
		{
			base.UpdateAliveEvent(DeltaTime);

			// ÇŃąř¸¸ ş¸ł˝´Ů °áąú°č»ę...
			var proxy = TemplateServerEvent<BattleServerEvent, PvPS2C.Stub, PvPC2S.Proxy>.Ins.Proxy;
			// The keep-alive goes reliably to the server host, not to P2P members.
			proxy.NotifyKeepAlive(HostID.HostID_Server, RmiContext.ReliableSend);
		}

		protected override void OnP2PMemberJoin(HostID MemberHostID, HostID GroupHostID, int MemberCount, ByteArray CustomField)
		{
			base.OnP2PMemberJoin(MemberHostID, GroupHostID, MemberCount, CustomField);

			// RoomInfo is created here if it is missing, so the P2P group host ID can be kept even
			// before any room data arrives.
			if(KGlobalData.Ins.RoomInfo == null)
			{
				KGlobalData.Ins.RoomInfo = new Shared.RoomInfo();
			}

			KGlobalData.Ins.RoomInfo.P2PGroupHostID = GroupHostID;
		}

		protected override void OnP2PMemberLeave(HostID MemberHostID, HostID GroupHostID, int MemberCount)
		{
			base.OnP2PMemberLeave(MemberHostID, GroupHostID, MemberCount);
		}

		protected override void OnLeaveServer(ErrorInfo ErrorInfo)
		{
			base.OnLeaveServer(ErrorInfo);

			// °÷ŔÎ ÇĂ·ąŔĚ ÁßŔÎ °ćżěżˇ¸¸ 
			if (KGlobalData.Ins.IngamePlaying)
			{
				// While playing, a single game reconnects and resumes. Otherwise a still-connected
				// game server means a move to the lobby, and no game server means a full reconnect
				// to the lobby.
				if(KGlobalData.Ins.isSingle == true)
				{
					KSingleton<KServerNetwork>.ins.Reconnect_To_ContinueIngame_ResetAndPlay();
				}
				else if(ServerSessionTemplate<GameServerSession>.Ins.IsConnection == true)
				{
					KSingleton<KServerNetwork>.ins.MoveToLobby();
				}
				else
				{
					KSingleton<KServerNetwork>.ins.Reconnect_To_Lobby_ResetAndPlay();
				}
			}
		}
	}
}
