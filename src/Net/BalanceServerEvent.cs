using UnityEngine;
using Nettention.Proud;
using System.Runtime.CompilerServices;

namespace Net
{
	using BalanceRmiStub = LoginS2C.Stub;
	using BalanceRmiProxy = LoginC2S.Proxy;

	public class BalanceServerEvent : TemplateServerEvent<BalanceServerEvent, BalanceRmiStub, BalanceRmiProxy>
	{
		/// <summary>
		/// 생성자
		/// </summary>
		public BalanceServerEvent() : base()
		{
			Stub.GetGameServerIPRes = GetGameServerIPRes;
		}

		public void GetGameServerIPReq()
		{
			Debug.Log(string.Format("[{0}:{1}] GetGameServerIPReq", BalanceServerSession.Ins.LastConnectedIP, BalanceServerSession.Ins.LastConnectedPort));
			Proxy.GetGameServerIPReq(ServerHostID, ReliableSend);
		}

		bool GetGameServerIPRes(HostID RemoteHostID, RmiContext RmiContext, string IPAddress, ushort Port)
		{
			// Cleared first, so that when the balance link drops after this point,
			// BalanceServerSession.OnLeaveServer no longer resets to title.
			KSingleton<KServerNetwork>.ins.RemoveConnectServerFlag(EConnectServerFlags.BalanceServer);

			Debug.Log(string.Format("[{0}:{1}] GetGameServerIPRes", BalanceServerSession.Ins.LastConnectedIP, BalanceServerSession.Ins.LastConnectedPort));
			if (string.IsNullOrEmpty(IPAddress) || IPAddress == "0.0.0.0" || Port == 0)
			{
				KSingleton<KServerNetwork>.ins.To_Title_ResetAndPlay(EToTitleToastDisplay.GetGameServerIPResFailed);
				return true;
			}

			GameServerSession.Ins.Connect(IPAddress, Port, true);
			return true;
		}
	}
}
