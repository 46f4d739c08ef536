/*
 * Wraps one Proud NetClient connection for a subclass session. The constructor creates the client
 * and registers its callbacks. Connect hooks UpdateEvent into KServerNetwork's UpdateEventHandler
 * and starts connecting. IsConnection turns true only when the join callback reports ErrorType_Ok;
 * the leave callback or Disconnect turns it false and calls OnLeaveServer. UpdateEvent pumps
 * NetClient.FrameMove and, while connected, a timed alive hook.
 */
using System;
using UnityEngine;
using Nettention.Proud;
using System.Runtime.CompilerServices;

namespace Net
{
	public class ServerSession
	{
		public ServerSession()
		{
			LastConnectedIP = string.Empty;
			LastConnectedPort = 0;

			AliveEnable = false;
			IsOffline = false;

			AliveDeltaTime = 0f;
			AliveCoolTime = 0f;

			NetClient = new NetClient();
			NetConnectionParam = new NetConnectionParam();
			// Must come after NetClient is created, since it assigns the client's handlers.
			RegisterEvent();
		}

		public string LastConnectedIP { get; private set; }

		public ushort LastConnectedPort { get; private set; }

		public bool IsConnection { get; protected set; }

		public bool AliveEnable { get; protected set; }

		public float AliveCoolTime { get; protected set; }

		public float AliveDeltaTime { get; protected set; }

		public NetClient NetClient { get; protected set; }

		public NetConnectionParam NetConnectionParam { get; private set; }

		public HostID LocalHostID
		{
			get
			{
				if (NetClient != null)
				{
					return NetClient.LocalHostID;
				}

				return 0;
			}
		}

		public bool IsOffline { get; private set; }

		public void SetEnableAutoConnectionRecovery(bool Enable)
		{
			// Connect carries this setting over to the parameters it builds.
			NetConnectionParam.enableAutoConnectionRecovery = Enable;
		}

		public void RegisterEvent()
		{
			// A failed join only logs: IsConnection stays false, and neither OnJoinServerComplete
			// nor OnLeaveServer is called.
			NetClient.JoinServerCompleteHandler = (ErrorInfo ErrorInfo, ByteArray ReplyFromServer) =>
			{
				ServerSessionLog("JoinServerCompleteHandler - ErrorType : {0}, DetailType : {1}, Comment : {2}", ErrorInfo.errorType, ErrorInfo.detailType, ErrorInfo.comment);
				if (ErrorInfo.errorType == ErrorType.ErrorType_Ok)
				{
					IsConnection = true;
					IsOffline = false;
					OnJoinServerComplete(ErrorInfo, ReplyFromServer);
				}
			};

			NetClient.LeaveServerHandler = (ErrorInfo ErrorInfo) =>
			{
				if (KSingleton<KServerNetwork>.IsExist)
				{
					// Hands this session to KServerNetwork's DisconnectNextFrame coroutine,
					// started by name, only while that singleton exists.
					KSingleton<KServerNetwork>.ins.StartCoroutine("DisconnectNextFrame", this);
				}

				IsConnection = false;
				IsOffline = false;

				OnLeaveServer(ErrorInfo);
			};

			NetClient.P2PMemberJoinHandler = (HostID MemberHostID, HostID GroupHostID, int MemberCount, ByteArray CustomField) =>
			{
				OnP2PMemberJoin(MemberHostID, GroupHostID, MemberCount, CustomField);
			};

			NetClient.P2PMemberLeaveHandler = (HostID MemberHostID, HostID GroupHostID, int MemberCount) =>
			{
				OnP2PMemberLeave(MemberHostID, GroupHostID, MemberCount);
			};

			NetClient.ServerOfflineHandler = (RemoteOfflineEventArgs RemoteOfflineEventArgs) =>
			{
				Debug.Log(string.Format("[{0}:{1}] ServerOfflineHandler", LastConnectedIP, LastConnectedPort));
				// Offline and online mark a temporary loss of the server and leave IsConnection as
				// it is.
				IsOffline = true;
			};

			NetClient.ServerOnlineHandler = (RemoteOnlineEventArgs RemoteOnlineEventArgs) =>
			{
				Debug.Log(string.Format("[{0}:{1}] ServerOnlineHandler", LastConnectedIP, LastConnectedPort));
				IsOffline = false;
			};
		}

		public void Dispose()
		{
			NetClient.Dispose();
		}

		public virtual void UpdateEvent(float DeltaTime)
		{
			// FrameMove runs before the connection check, so it keeps running while a join is
			// still pending.
			NetClient.FrameMove();

			if (!IsConnection)
			{
				return;
			}

			if (AliveEnable)
			{
				// AliveEnable starts false, and only subclasses can set it. With AliveCoolTime 5
				// and DeltaTime 0.02, UpdateAliveEvent fires after about 250 updates and the timer
				// restarts from 0, dropping any overshoot. The hook receives only the last frame's
				// DeltaTime.
				AliveDeltaTime += DeltaTime;
				if (AliveDeltaTime >= AliveCoolTime)
				{
					UpdateAliveEvent(DeltaTime);
					AliveDeltaTime = 0f;
				}
			}
		}

		public virtual void UpdateAliveEvent(float DeltaTime)
		{
		}

		public void ClearServerEvent()
		{
		}

		public void AddServerEvent(ServerEvent Event)
		{
			Type GenericType = GetType();
			Debug.Log(string.Format("[{0}] AddServerEvent(Proxy,Stub)", GenericType.Name));
			// Subclass constructors call this, as BalanceServerSession does, so the pair is
			// attached before any Connect.
			NetClient.AttachProxy(Event.RmiProxy);
			NetClient.AttachStub(Event.RmiStub);
		}

		public void RemoveServerEvent(ServerEvent Event)
		{
		}

		public virtual bool Connect(string IPAddress, ushort Port, bool UseIPv6)
		{
			if (!KServerNetwork.IsInternetAvailable())
			{
				return false;
			}

			if (IsConnection)
			{
				// An existing connection returns true without checking whether the address
				// differs.
				return true;
			}

			if (UseIPv6)
			{
				IPAddress = IPv4ToIPv6(IPAddress);
			}

			AliveDeltaTime = 0f;
			// Taken off first, so a failed attempt before this one leaves no second handler.
			KSingleton<KServerNetwork>.ins.UpdateEventHandler -= this.UpdateEvent;
			KSingleton<KServerNetwork>.ins.UpdateEventHandler += this.UpdateEvent;

			bool EnableAutoConnectionRecovery = NetConnectionParam.enableAutoConnectionRecovery;
			// Parameters are rebuilt on every attempt, so no other field from an earlier attempt
			// survives.
			NetConnectionParam = new NetConnectionParam();
			NetConnectionParam.enableAutoConnectionRecovery = EnableAutoConnectionRecovery;
			NetConnectionParam.protocolVersion = new Guid();
			NetConnectionParam.protocolVersion.Set(new System.Guid("{0x1da8b75d,0xffbb,0x4963,{0x8e,0x63,0x93,0x4a,0xdb,0x85,0xe0,0x20}}"));
			// Recorded before the attempt, so logs and Reconnect use this address even if it
			// fails; with UseIPv6 the mapped form is stored.
			NetConnectionParam.serverIP = LastConnectedIP = IPAddress;
			NetConnectionParam.serverPort = LastConnectedPort = Port;

			try
			{
				bool ConnectionState = NetClient.HasServerConnection();
				// IsConnection is not set here; it waits for the join callback.
				if (NetClient.Connect(NetConnectionParam))
				{
					ServerSessionLog("Connect");
					return true;
				}

				ServerSessionLog("Connect Failed");
				return false;
			}
			catch (Exception)
			{
				return false;
			}
		}

		public virtual bool Reconnect()
		{
			// Passes false for UseIPv6 because LastConnectedIP already holds the mapped form when
			// IPv6 was used.
			return Connect(LastConnectedIP, LastConnectedPort, false);
		}

		public virtual void Disconnect()
		{
			try
			{
				ServerSessionLog("Disconnect");
				if (KSingleton<KServerNetwork>.IsExist)
				{
					KSingleton<KServerNetwork>.ins.UpdateEventHandler -= this.UpdateEvent;
				}

				// OnLeaveServer gets a null ErrorInfo when the session was connected, so overrides
				// must accept null. Exceptions are swallowed, and IsConnection is forced false
				// either way.
				NetClient.Disconnect();
				if (IsConnection)
				{
					OnLeaveServer(null);
				}
			}
			catch (Exception) { }

			IsConnection = false;
		}

		public static string IPv4ToIPv6(string Host)
		{
			return string.Format("::ffff:{0}", Host);
		}

		public string ServerSessionLog(string Format, params object[] Args)
		{
			string ReturnValue = string.Format(Format, Args);
			string LogFormat = string.Format("[{0}:{1}] {2}", LastConnectedIP, LastConnectedPort, ReturnValue);
			Debug.Log(LogFormat);
			return LogFormat;
		}

		protected virtual void OnJoinServerComplete(ErrorInfo ErrorInfo, ByteArray ReplyFromServer)
		{
		}

		protected virtual void OnLeaveServer(ErrorInfo ErrorInfo)
		{
			ServerSessionLog("LeaveServerHandler");
		}

		protected virtual void OnP2PMemberJoin(HostID MemberHostID, HostID GroupHostID, int MemberCount, ByteArray CustomField)
		{
		}

		protected virtual void OnP2PMemberLeave(HostID MemberHostID, HostID GroupHostID, int MemberCount)
		{
		}
	}
}
