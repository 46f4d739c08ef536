// Stand-in for the game's servers: the chat server, with numbered channels, whispers and guild talk.
using System.Collections.Generic;
using Nettention.Proud;
using Shared;

namespace GameServer
{
	public class ChatServer
	{
		readonly GameServerHost m_host;
		readonly ChatStub m_stub = new ChatStub();
		readonly ChattingS2C.Proxy m_proxy = new ChattingS2C.Proxy();
		readonly Dictionary<HostID, Account> m_members = new Dictionary<HostID, Account>();

		public NetServer Server { get; private set; }

		public ChatServer(GameServerHost host)
		{
			m_host = host;
			Server = new NetServer();
			Server.AttachStub(m_stub);
			Server.AttachProxy(m_proxy);
			Server.ClientLeaveHandler = (NetClientInfo Info, ErrorInfo Error) =>
			{
				Account account;
				if (m_members.TryGetValue(Info.hostID, out account))
				{
					account.ChatHostID = HostID.HostID_None;
					m_members.Remove(Info.hostID);
				}
			};

			m_stub.EnterChannelReq = EnterChannelReq;
			m_stub.ChangeChannelReq = ChangeChannelReq;
			m_stub.SendChattingMsgReq = SendChattingMsgReq;
		}

		bool EnterChannelReq(HostID remote, RmiContext rmiContext, int accountUID)
		{
			Account account = m_host.Users.Get(accountUID);
			if (account == null)
			{
				Server.CloseConnection(remote);
				return true;
			}

			account.ChatHostID = remote;
			m_members[remote] = account;
			m_proxy.EnterChannelRet(remote, RmiContext.ReliableSend, account.ChatChannel);
			return true;
		}

		bool ChangeChannelReq(HostID remote, RmiContext rmiContext, int channel)
		{
			Account account;
			if (!m_members.TryGetValue(remote, out account) || channel <= 0)
			{
				m_proxy.ChangeChannelRet(remote, RmiContext.ReliableSend, (int)ErrorCode.CannotChangeChannel, channel);
				return true;
			}

			account.ChatChannel = channel;
			m_proxy.ChangeChannelRet(remote, RmiContext.ReliableSend, (int)ErrorCode.Success, channel);
			return true;
		}

		/// <summary>
		/// Normal talk goes to the sender's channel, a whisper to its receiver and the sender,
		/// guild talk to the members of the sender's guild who are on the chat server.
		/// </summary>
		bool SendChattingMsgReq(HostID remote, RmiContext rmiContext, ChattingMsg msg)
		{
			Account sender;
			if (!m_members.TryGetValue(remote, out sender))
			{
				m_proxy.SendChattingMsgRet(remote, RmiContext.ReliableSend, (int)ErrorCode.NotExistsUser, msg.ChattingType);
				return true;
			}

			msg.SenderName = sender.NickName;
			msg.GuildName = sender.GuildName;
			msg.SendTime = System.DateTime.UtcNow.Ticks;

			List<HostID> targets = new List<HostID>();
			switch ((E_CHATTING_TYPE)msg.ChattingType)
			{
				case E_CHATTING_TYPE.Whisper:
					{
						Account receiver = m_host.Users.FindByNickName(msg.ReceiverName);
						if (receiver == null || receiver.ChatHostID == HostID.HostID_None)
						{
							m_proxy.SendChattingMsgRet(remote, RmiContext.ReliableSend, (int)ErrorCode.OffLineUser, msg.ChattingType);
							return true;
						}
						targets.Add(receiver.ChatHostID);
						if (receiver != sender)
						{
							targets.Add(remote);
						}
						break;
					}
				case E_CHATTING_TYPE.Guild:
					{
						if (string.IsNullOrEmpty(sender.GuildName))
						{
							m_proxy.SendChattingMsgRet(remote, RmiContext.ReliableSend, (int)ErrorCode.NotExistsGuild, msg.ChattingType);
							return true;
						}
						foreach (KeyValuePair<HostID, Account> member in m_members)
						{
							if (member.Value.GuildName == sender.GuildName)
							{
								targets.Add(member.Key);
							}
						}
						break;
					}
				default:
					foreach (KeyValuePair<HostID, Account> member in m_members)
					{
						if (member.Value.ChatChannel == sender.ChatChannel)
						{
							targets.Add(member.Key);
						}
					}
					break;
			}

			m_proxy.SendChattingMsgRet(remote, RmiContext.ReliableSend, (int)ErrorCode.Success, msg.ChattingType);
			m_proxy.NotifyChattingMsgRet(targets.ToArray(), RmiContext.ReliableSend, msg);
			return true;
		}
	}

	/// <summary>
	/// The receiving side of ChattingC2S, which the client's files only hold as a proxy: reads each
	/// request in the order ChattingC2S.Proxy writes it.
	/// </summary>
	public class ChatStub : RmiStub
	{
		public delegate bool EnterChannelReqDelegate(HostID remote, RmiContext rmiContext, int accountUID);
		public delegate bool ChangeChannelReqDelegate(HostID remote, RmiContext rmiContext, int tarChannel);
		public delegate bool SendChattingMsgReqDelegate(HostID remote, RmiContext rmiContext, ChattingMsg msg);

		public EnterChannelReqDelegate EnterChannelReq = delegate(HostID remote, RmiContext rmiContext, int accountUID) { return false; };
		public ChangeChannelReqDelegate ChangeChannelReq = delegate(HostID remote, RmiContext rmiContext, int tarChannel) { return false; };
		public SendChattingMsgReqDelegate SendChattingMsgReq = delegate(HostID remote, RmiContext rmiContext, ChattingMsg msg) { return false; };

		public override RmiID[] GetRmiIDList
		{
			get { return ChattingC2S.Common.RmiIDList; }
		}

		public override bool ProcessReceivedMessage(ReceivedMessage pa, object hostTag)
		{
			Message msg = pa.ReadOnlyMessage;
			int readOffset = msg.ReadOffset;
			RmiID rmiID;
			if (!msg.Read(out rmiID))
			{
				msg.ReadOffset = readOffset;
				return false;
			}

			RmiContext rmiContext = new RmiContext();
			rmiContext.sentFrom = pa.RemoteHostID;
			rmiContext.relayed = pa.IsRelayed;
			rmiContext.hostTag = hostTag;

			int value;
			ChattingMsg chattingMsg;
			bool handled;
			switch (rmiID)
			{
				case ChattingC2S.Common.EnterChannelReq:
					if (!Marshaler.Read(msg, out value)) { break; }
					core.PostCheckReadMessage(msg, "EnterChannelReq");
					handled = EnterChannelReq(pa.RemoteHostID, rmiContext, value);
					if (!handled) { core.ShowNotImplementedRmiWarning("EnterChannelReq"); }
					return true;
				case ChattingC2S.Common.ChangeChannelReq:
					if (!Marshaler.Read(msg, out value)) { break; }
					core.PostCheckReadMessage(msg, "ChangeChannelReq");
					handled = ChangeChannelReq(pa.RemoteHostID, rmiContext, value);
					if (!handled) { core.ShowNotImplementedRmiWarning("ChangeChannelReq"); }
					return true;
				case ChattingC2S.Common.SendChattingMsgReq:
					if (!DataMarshaler.Read(msg, out chattingMsg)) { break; }
					core.PostCheckReadMessage(msg, "SendChattingMsgReq");
					handled = SendChattingMsgReq(pa.RemoteHostID, rmiContext, chattingMsg);
					if (!handled) { core.ShowNotImplementedRmiWarning("SendChattingMsgReq"); }
					return true;
			}
			msg.ReadOffset = readOffset;
			return false;
		}
	}
}
