/*
 * Connects to the chat server, reusing an open connection. Once the join completes, it at once
 * asks to enter a channel with the user's account UID; the reply reaches ChatServerEvent, which
 * stores the channel.
 */
using UnityEngine;
using Shared;
using Nettention.Proud;

namespace Net
{
	public class ChatServerSession : ServerSessionTemplate<ChatServerSession>
	{
		public ChatServerSession() : base()
		{
			AddServerEvent(TemplateServerEvent<ChatServerEvent, ChattingS2C.Stub, ChattingC2S.Proxy>.SharedInstance());
		}

		/// <summary>
		/// Connect
		/// </summary>
		/// <param name="IPAddress"></param>
		/// <param name="Port"></param>
		/// <param name="UseIPv6"></param>
		/// <returns></returns>
		public override bool Connect(string IPAddress, ushort Port, bool UseIPv6)
		{
			// When already connected, it returns true and does not reconnect.
			if(IsConnection)
			{
				return true;
			}

			return base.Connect(IPAddress, Port, UseIPv6);
		}

		/// <summary>
		/// Disconncet
		/// </summary>
		public override void Disconnect()
		{
			base.Disconnect();
		}

		protected override void OnJoinServerComplete(ErrorInfo ErrorInfo, ByteArray ReplyFromServer)
		{
			base.OnJoinServerComplete(ErrorInfo, ReplyFromServer);

			var proxy = TemplateServerEvent<ChatServerEvent, ChattingS2C.Stub, ChattingC2S.Proxy>.Ins.Proxy;
			// The channel request uses the account UID from global user data.
			proxy.EnterChannelReq(HostID.HostID_Server, RmiContext.ReliableSend, KGlobalData.Ins.MyUserData.AccountUID);
		}
	}
}
