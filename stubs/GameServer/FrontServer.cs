// Stand-in for the game's servers: the front (login) server, which knows accounts by their sign-in ID and lists the game servers.
using System.Collections.Generic;
using Nettention.Proud;
using Shared;

namespace GameServer
{
	public class FrontServer
	{
		public const byte ServerNo = 1;

		readonly GameServerHost m_host;
		readonly FrontC2S.Stub m_stub = new FrontC2S.Stub();
		readonly FrontS2C.Proxy m_proxy = new FrontS2C.Proxy();

		public NetServer Server { get; private set; }

		public FrontServer(GameServerHost host)
		{
			m_host = host;
			Server = new NetServer();
			Server.AttachStub(m_stub);
			Server.AttachProxy(m_proxy);

			m_stub.UserLoginReq = UserLoginReq;
			m_stub.ServerListReq = ServerListReq;
		}

		/// <summary>
		/// Logs in by sign-in ID and type; an ID seen for the first time opens a new account. The
		/// server number is 0 until the account has been on a game server.
		/// </summary>
		bool UserLoginReq(HostID remote, RmiContext rmiContext, string snsId, byte loginType, byte osType, string deviceID)
		{
			if (string.IsNullOrEmpty(snsId))
			{
				m_proxy.UserLoginRet(remote, RmiContext.ReliableSend, (int)ErrorCode.InvalidSnsId, 0, 0, string.Empty);
				return true;
			}

			Account account = m_host.Users.Find((Account) => Account.SnsId == snsId && Account.LoginType == loginType);
			if (account == null)
			{
				account = m_host.Users.Create();
				account.SnsId = snsId;
				account.LoginType = loginType;
			}

			m_proxy.UserLoginRet(remote, RmiContext.ReliableSend, (int)ErrorCode.Success, account.AccountUID, account.ServerNo, account.AccountUID.ToString());
			return true;
		}

		/// <summary>
		/// One server, whose address is the balance server's.
		/// </summary>
		bool ServerListReq(HostID remote, RmiContext rmiContext)
		{
			ServerInfo info = new ServerInfo();
			info.ServerNo = ServerNo;
			info.ServerIP = m_host.Host;
			info.ServerPort = (ushort)m_host.BalancePort;
			info.Connections = m_host.Game.Server.GetClientHostIDs().Length;
			info.MaxLimiteConnections = 1000;

			m_proxy.ServerListRet(remote, RmiContext.ReliableSend, new List<ServerInfo>() { info });
			return true;
		}
	}
}
