// Small working replacement for ProudNet: the client, one TCP connection to the server, which relays its peer messages.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Nettention.Proud
{
	// Connect returns at once; a background thread connects and reads frames, and FrameMove runs
	// the received messages and events on the caller's thread.
	public class NetClient : RmiHost, IDisposable
	{
		class Session
		{
			public FrameLink link;
			public volatile bool joined;
			public volatile bool closed;
		}

		public Action<ErrorInfo, ByteArray> JoinServerCompleteHandler;
		public Action<ErrorInfo> LeaveServerHandler;
		public Action<HostID, HostID, int, ByteArray> P2PMemberJoinHandler;
		public Action<HostID, HostID, int> P2PMemberLeaveHandler;
		public Action<RemoteOfflineEventArgs> ServerOfflineHandler;
		public Action<RemoteOnlineEventArgs> ServerOnlineHandler;

		readonly ConcurrentQueue<Action> m_events = new ConcurrentQueue<Action>();
		readonly Dictionary<HostID, HashSet<HostID>> m_groups = new Dictionary<HostID, HashSet<HostID>>();
		Session m_session;

		public HostID LocalHostID { get; private set; }

		public bool Connect(NetConnectionParam param)
		{
			if (m_session != null)
			{
				return false;
			}
			Session session = new Session();
			m_session = session;
			Thread thread = new Thread(() => Run(session, param));
			thread.IsBackground = true;
			thread.Name = "NetClient " + param.serverIP + ":" + param.serverPort;
			thread.Start();
			return true;
		}

		public bool HasServerConnection()
		{
			Session session = m_session;
			return session != null && session.joined;
		}

		// Closes the connection; no LeaveServer event follows a local disconnect.
		public void Disconnect()
		{
			Session session = m_session;
			m_session = null;
			LocalHostID = HostID.HostID_None;
			m_groups.Clear();
			if (session != null)
			{
				lock (session)
				{
					session.closed = true;
					if (session.link != null)
					{
						session.link.Close();
					}
				}
			}
		}

		public void Dispose()
		{
			Disconnect();
		}

		// The link breaks as a lost network breaks it: the server sees the client gone, and
		// LeaveServer follows here as after a server lost. The start's "cut" line calls it.
		public void BreakLink()
		{
			Session session = m_session;
			if (session != null && session.link != null)
			{
				session.link.Close();
			}
		}

		public void FrameMove()
		{
			Action action;
			while (m_events.TryDequeue(out action))
			{
				action();
			}
		}

		public NetClientStats GetStats()
		{
			NetClientStats stats = new NetClientStats();
			Session session = m_session;
			if (session != null && session.link != null)
			{
				stats.totalTcpSendBytes = session.link.SentBytes;
				stats.totalTcpReceiveBytes = session.link.ReceivedBytes;
			}
			HashSet<HostID> peers = new HashSet<HostID>();
			foreach (HashSet<HostID> members in m_groups.Values)
			{
				peers.UnionWith(members);
			}
			peers.Remove(LocalHostID);
			stats.remotePeerCount = peers.Count;
			return stats;
		}

		/// <summary>
		/// The rmiContext is ignored, and every message, to a peer too, goes reliably over the one
		/// TCP link through the server, where ProudNet can send unreliably and directly between
		/// peers.
		/// </summary>
		internal override bool Send(HostID[] remotes, RmiContext rmiContext, Message msg)
		{
			Session session = m_session;
			if (session == null || !session.joined)
			{
				return false;
			}
			byte[] data = msg.ToArray();
			bool sent = true;
			foreach (HostID remote in remotes)
			{
				sent &= session.link.Send(FrameLink.Rmi, (int)LocalHostID, (int)remote, data);
			}
			return sent;
		}

		// Queues an event for FrameMove; it is dropped if its connection is no longer the current one.
		void Post(Session session, Action action)
		{
			m_events.Enqueue(() =>
			{
				if (m_session == session)
				{
					action();
				}
			});
		}

		void Run(Session session, NetConnectionParam param)
		{
			TcpClient tcp = null;
			try
			{
				IPAddress address;
				if (IPAddress.TryParse(param.serverIP, out address))
				{
					if (address.IsIPv4MappedToIPv6)
					{
						address = address.MapToIPv4();
					}
					tcp = new TcpClient(address.AddressFamily);
					tcp.Connect(address, param.serverPort);
				}
				else
				{
					tcp = new TcpClient();
					tcp.Connect(param.serverIP, param.serverPort);
				}
			}
			catch (Exception e)
			{
				if (tcp != null)
				{
					tcp.Close();
				}
				Post(session, () =>
				{
					m_session = null;
					if (JoinServerCompleteHandler != null)
					{
						JoinServerCompleteHandler(new ErrorInfo(ErrorType.ErrorType_TCPConnectFailure, e.Message), new ByteArray());
					}
				});
				return;
			}

			FrameLink link = new FrameLink(tcp);
			lock (session)
			{
				if (session.closed)
				{
					link.Close();
					return;
				}
				session.link = link;
			}

			Message request = new Message();
			request.Write(param.protocolVersion);
			link.Send(FrameLink.JoinRequest, 0, 0, request.ToArray());

			byte kind;
			int a, b;
			byte[] payload;
			while (link.Receive(out kind, out a, out b, out payload))
			{
				int first = a, second = b;
				byte[] data = payload;
				switch (kind)
				{
				case FrameLink.JoinReply:
					Post(session, () => OnJoinReply(session, (ErrorType)first, (HostID)second, data));
					break;
				case FrameLink.Rmi:
					Post(session, () => Dispatch((HostID)first, first != (int)HostID.HostID_Server, data, null));
					break;
				case FrameLink.MemberJoin:
					Post(session, () => OnMemberJoin((HostID)first, (HostID)second, data));
					break;
				case FrameLink.MemberLeave:
					Post(session, () => OnMemberLeave((HostID)first, (HostID)second, data));
					break;
				}
			}
			link.Close();

			Post(session, () =>
			{
				bool joined = session.joined;
				Disconnect();
				ErrorInfo error = new ErrorInfo(ErrorType.ErrorType_DisconnectFromRemote, "the server closed the connection");
				if (joined)
				{
					if (LeaveServerHandler != null)
					{
						LeaveServerHandler(error);
					}
				}
				else if (JoinServerCompleteHandler != null)
				{
					JoinServerCompleteHandler(error, new ByteArray());
				}
			});
		}

		void OnJoinReply(Session session, ErrorType result, HostID hostID, byte[] reply)
		{
			ErrorInfo info = new ErrorInfo(result, string.Empty);
			if (result == ErrorType.ErrorType_Ok)
			{
				LocalHostID = hostID;
				session.joined = true;
			}
			else
			{
				Disconnect();
			}
			if (JoinServerCompleteHandler != null)
			{
				JoinServerCompleteHandler(info, new ByteArray(reply));
			}
		}

		void OnMemberJoin(HostID member, HostID group, byte[] data)
		{
			Message msg = new Message(data);
			int count;
			ByteArray customField;
			msg.Read(out count);
			msg.Read(out customField);
			HashSet<HostID> members;
			if (!m_groups.TryGetValue(group, out members))
			{
				members = new HashSet<HostID>();
				m_groups.Add(group, members);
			}
			members.Add(member);
			if (P2PMemberJoinHandler != null)
			{
				P2PMemberJoinHandler(member, group, count, customField);
			}
		}

		void OnMemberLeave(HostID member, HostID group, byte[] data)
		{
			Message msg = new Message(data);
			int count;
			msg.Read(out count);
			HashSet<HostID> members;
			if (m_groups.TryGetValue(group, out members))
			{
				members.Remove(member);
				if (member == LocalHostID)
				{
					m_groups.Remove(group);
				}
			}
			if (P2PMemberLeaveHandler != null)
			{
				P2PMemberLeaveHandler(member, group, count);
			}
		}
	}
}
