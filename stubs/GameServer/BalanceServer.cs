// Stand-in for the game's servers: the balance server, which hands out the game server's address.
using Nettention.Proud;

namespace GameServer
{
	public class BalanceServer
	{
		readonly GameServerHost m_host;
		readonly LoginC2S.Stub m_stub = new LoginC2S.Stub();
		readonly LoginS2C.Proxy m_proxy = new LoginS2C.Proxy();

		public NetServer Server { get; private set; }

		public BalanceServer(GameServerHost host)
		{
			m_host = host;
			Server = new NetServer();
			Server.AttachStub(m_stub);
			Server.AttachProxy(m_proxy);

			m_stub.GetGameServerIPReq = GetGameServerIPReq;
		}

		bool GetGameServerIPReq(HostID remote, RmiContext rmiContext)
		{
			m_proxy.GetGameServerIPRes(remote, RmiContext.ReliableSend, m_host.Host, (ushort)m_host.GamePort);
			return true;
		}
	}
}
