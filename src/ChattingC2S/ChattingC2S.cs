/*
 * Sends the client's chat requests to the chat server as ProudNet remote calls: entering the
 * channel, changing it, and sending a chat line. Each message is the ID and then the arguments in
 * order; the chat server reads them back in the same order.
 */
using System;
using Nettention.Proud;

namespace ChattingC2S
{
	public class Common
	{
		public const RmiID EnterChannelReq = (RmiID)5201;
		public const RmiID ChangeChannelReq = (RmiID)5202;
		public const RmiID SendChattingMsgReq = (RmiID)5203;

		public static RmiID[] RmiIDList = new RmiID[] { EnterChannelReq, ChangeChannelReq, SendChattingMsgReq };
	}

	public class Proxy : RmiProxy
	{
		private const string RmiName_EnterChannelReq	= "EnterChannelReq";
		private const string RmiName_ChangeChannelReq	= "ChangeChannelReq";
		private const string RmiName_SendChattingMsgReq	= "SendChattingMsgReq";

		public bool EnterChannelReq(HostID remote, RmiContext rmiContext, int accountUID)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID __msgID = Common.EnterChannelReq;
			__msg.Write(__msgID);
			Marshaler.Write(__msg, accountUID);

			HostID[] remotes = new HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, __msg, RmiName_EnterChannelReq, Common.EnterChannelReq);
		}

		public bool ChangeChannelReq(HostID remote, RmiContext rmiContext, int tarChannel)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID __msgID = Common.ChangeChannelReq;
			__msg.Write(__msgID);
			Marshaler.Write(__msg, tarChannel);

			HostID[] remotes = new HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, __msg, RmiName_ChangeChannelReq, Common.ChangeChannelReq);
		}

		public bool SendChattingMsgReq(HostID remote, RmiContext rmiContext, Shared.ChattingMsg msg)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID __msgID = Common.SendChattingMsgReq;
			__msg.Write(__msgID);
			Shared.DataMarshaler.Write(__msg, msg);

			HostID[] remotes = new HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, __msg, RmiName_SendChattingMsgReq, Common.SendChattingMsgReq);
		}

		public override RmiID[] GetRmiIDList()
		{
			return Common.RmiIDList;
		}
	}
}
