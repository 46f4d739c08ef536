/*
 * Session to the balance server that only fetches the game server address, sending
 * GetGameServerIPReq as soon as the join completes. Connect sets the BalanceServer flag on
 * KServerNetwork, and Disconnect or the response clears it. A leave while the flag is still set
 * means the lookup never finished, so the player is sent back to title.
 */
using UnityEngine;
using Nettention.Proud;
using System.Runtime.CompilerServices;

namespace Net
{
	public class BalanceServerSession : ServerSessionTemplate<BalanceServerSession>
	{
		public BalanceServerSession() : base()
		{
			AddServerEvent(BalanceServerEvent.SharedInstance());
		}

		public override bool Connect(string IPAddress, ushort Port, bool UseIPv6)
		{
			if (IsConnection)
			{
				return true;
			}

			KSingleton<KServerNetwork>.ins.AddConnectServerFlag(EConnectServerFlags.BalanceServer);
			return base.Connect(IPAddress, Port, UseIPv6);
		}

		public override void Disconnect()
		{
			// Cleared before base.Disconnect, which calls OnLeaveServer when connected, so a
			// deliberate disconnect does not reset to title.
			KSingleton<KServerNetwork>.ins.RemoveConnectServerFlag(EConnectServerFlags.BalanceServer);
			base.Disconnect();
		}

		protected override void OnJoinServerComplete(ErrorInfo ErrorInfo, ByteArray ReplyFromServer)
		{
			base.OnJoinServerComplete(ErrorInfo, ReplyFromServer);

			// GetGameServerIPReq 요청대기
			BalanceServerEvent.Ins.GetGameServerIPReq();
		}

		protected override void OnLeaveServer(ErrorInfo ErrorInfo)
		{
			base.OnLeaveServer(ErrorInfo);

			if (KSingleton<KServerNetwork>.ins.ContainsConnectServerFlag(EConnectServerFlags.BalanceServer))
			{
				// 게임에 접속 중 게임서버 연결 실패시
				KSingleton<KServerNetwork>.ins.To_Title_ResetAndPlay();
			}
		}
	}
}
