// Small working replacement for ProudNet: the server, which accepts clients, hands out HostIDs, dispatches RMI and relays P2P group messages.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Nettention.Proud
{
	// Received messages and client events are handled on the server's own connection threads, one
	// at a time under one lock, so server code needs no FrameMove loop and no locking of its own.
	public class NetServer : RmiHost, IDisposable
	{
		class Client
		{
			public NetClientInfo info;
			public FrameLink link;
		}

		public Action<NetClientInfo> ClientJoinHandler;
		public Action<NetClientInfo, ErrorInfo> ClientLeaveHandler;

		readonly object m_lock = new object();
		readonly Dictionary<HostID, Client> m_clients = new Dictionary<HostID, Client>();
		readonly Dictionary<HostID, List<HostID>> m_groups = new Dictionary<HostID, List<HostID>>();
		TcpListener m_listener;
		Guid m_protocolVersion;
		int m_nextHostID = (int)HostID.HostID_Last;
		volatile bool m_stopped;

		// The port actually listened on, also when the parameter asked for port 0.
		public int ListenPort { get; private set; }

		public void Start(StartServerParameter param)
		{
			m_protocolVersion = param.protocolVersion;
			m_listener = new TcpListener(IPAddress.Parse(param.localNicAddr), param.tcpPort);
			m_listener.Start();
			ListenPort = ((IPEndPoint)m_listener.LocalEndpoint).Port;
			m_stopped = false;
			Thread thread = new Thread(AcceptLoop);
			thread.IsBackground = true;
			thread.Name = "NetServer accept " + ListenPort;
			thread.Start();
		}

		public void Stop()
		{
			lock (m_lock)
			{
				if (m_stopped || m_listener == null)
				{
					return;
				}
				m_stopped = true;
				m_listener.Stop();
				foreach (Client client in m_clients.Values)
				{
					client.link.Close();
				}
				m_clients.Clear();
				m_groups.Clear();
			}
		}

		public void Dispose()
		{
			Stop();
		}

		public HostID[] GetClientHostIDs()
		{
			lock (m_lock)
			{
				return new List<HostID>(m_clients.Keys).ToArray();
			}
		}

		public bool CloseConnection(HostID clientHostID)
		{
			lock (m_lock)
			{
				Client client;
				if (!m_clients.TryGetValue(clientHostID, out client))
				{
					return false;
				}
				client.link.Close();
				return true;
			}
		}

		public HostID CreateP2PGroup(HostID[] members, ByteArray customField)
		{
			lock (m_lock)
			{
				HostID group = (HostID)m_nextHostID++;
				m_groups.Add(group, new List<HostID>());
				foreach (HostID member in members)
				{
					JoinP2PGroup(member, group, customField);
				}
				return group;
			}
		}

		// Tells every member of the group, the new one too, of the new member, and the new one of each member.
		public bool JoinP2PGroup(HostID memberHostID, HostID groupHostID, ByteArray customField)
		{
			lock (m_lock)
			{
				List<HostID> members;
				if (!m_groups.TryGetValue(groupHostID, out members) || !m_clients.ContainsKey(memberHostID) || members.Contains(memberHostID))
				{
					return false;
				}
				members.Add(memberHostID);
				Message note = new Message();
				note.Write(members.Count);
				note.Write(customField);
				byte[] data = note.ToArray();
				foreach (HostID other in members)
				{
					SendFrame(other, FrameLink.MemberJoin, (int)memberHostID, (int)groupHostID, data);
					if (other != memberHostID)
					{
						SendFrame(memberHostID, FrameLink.MemberJoin, (int)other, (int)groupHostID, data);
					}
				}
				return true;
			}
		}

		public bool LeaveP2PGroup(HostID memberHostID, HostID groupHostID)
		{
			lock (m_lock)
			{
				List<HostID> members;
				if (!m_groups.TryGetValue(groupHostID, out members) || !members.Remove(memberHostID))
				{
					return false;
				}
				Message note = new Message();
				note.Write(members.Count);
				byte[] data = note.ToArray();
				foreach (HostID other in members)
				{
					SendFrame(other, FrameLink.MemberLeave, (int)memberHostID, (int)groupHostID, data);
					SendFrame(memberHostID, FrameLink.MemberLeave, (int)other, (int)groupHostID, data);
				}
				SendFrame(memberHostID, FrameLink.MemberLeave, (int)memberHostID, (int)groupHostID, data);
				return true;
			}
		}

		public bool DestroyP2PGroup(HostID groupHostID)
		{
			lock (m_lock)
			{
				List<HostID> members;
				if (!m_groups.TryGetValue(groupHostID, out members))
				{
					return false;
				}
				foreach (HostID member in members.ToArray())
				{
					LeaveP2PGroup(member, groupHostID);
				}
				return m_groups.Remove(groupHostID);
			}
		}

		/// <summary>
		/// The rmiContext is ignored: every message goes reliably over TCP, where ProudNet can also
		/// send unreliably.
		/// </summary>
		internal override bool Send(HostID[] remotes, RmiContext rmiContext, Message msg)
		{
			byte[] data = msg.ToArray();
			bool sent = true;
			lock (m_lock)
			{
				foreach (HostID remote in remotes)
				{
					sent &= Route(HostID.HostID_Server, remote, data);
				}
			}
			return sent;
		}

		// Delivers one message to a client, or to each member of a group, its sender too (the
		// loopback the receivers' own-sender checks expect).
		bool Route(HostID sender, HostID target, byte[] data)
		{
			List<HostID> members;
			if (m_groups.TryGetValue(target, out members))
			{
				bool sent = true;
				foreach (HostID member in members)
				{
					sent &= SendFrame(member, FrameLink.Rmi, (int)sender, (int)target, data);
				}
				return sent;
			}
			return SendFrame(target, FrameLink.Rmi, (int)sender, (int)target, data);
		}

		bool SendFrame(HostID target, byte kind, int a, int b, byte[] payload)
		{
			Client client;
			return m_clients.TryGetValue(target, out client) && client.link.Send(kind, a, b, payload);
		}

		void AcceptLoop()
		{
			while (!m_stopped)
			{
				TcpClient tcp;
				try
				{
					tcp = m_listener.AcceptTcpClient();
				}
				catch (Exception)
				{
					return;
				}
				Thread thread = new Thread(() => Serve(tcp));
				thread.IsBackground = true;
				thread.Start();
			}
		}

		void Serve(TcpClient tcp)
		{
			FrameLink link = new FrameLink(tcp);
			byte kind;
			int a, b;
			byte[] payload;
			Guid version;
			if (!link.Receive(out kind, out a, out b, out payload) || kind != FrameLink.JoinRequest || !new Message(payload).Read(out version))
			{
				link.Close();
				return;
			}
			if (version != m_protocolVersion)
			{
				link.Send(FrameLink.JoinReply, (int)ErrorType.ErrorType_ProtocolVersionMismatch, 0, new byte[0]);
				link.Close();
				return;
			}

			Client client = new Client();
			client.link = link;
			client.info = new NetClientInfo();
			client.info.tcpAddrFromServer = tcp.Client.RemoteEndPoint.ToString();
			lock (m_lock)
			{
				if (m_stopped)
				{
					link.Close();
					return;
				}
				client.info.hostID = (HostID)m_nextHostID++;
				m_clients.Add(client.info.hostID, client);
				link.Send(FrameLink.JoinReply, (int)ErrorType.ErrorType_Ok, (int)client.info.hostID, new byte[0]);
				if (ClientJoinHandler != null)
				{
					ClientJoinHandler(client.info);
				}
			}

			while (link.Receive(out kind, out a, out b, out payload))
			{
				if (kind != FrameLink.Rmi)
				{
					continue;
				}
				lock (m_lock)
				{
					HostID target = (HostID)b;
					if (target == HostID.HostID_Server)
					{
						Dispatch(client.info.hostID, false, payload, client.info.hostTag);
					}
					else
					{
						Route(client.info.hostID, target, payload);
					}
				}
			}
			link.Close();

			lock (m_lock)
			{
				if (m_stopped || !m_clients.ContainsKey(client.info.hostID))
				{
					return;
				}
				foreach (KeyValuePair<HostID, List<HostID>> group in new List<KeyValuePair<HostID, List<HostID>>>(m_groups))
				{
					LeaveP2PGroup(client.info.hostID, group.Key);
				}
				m_clients.Remove(client.info.hostID);
				if (ClientLeaveHandler != null)
				{
					ClientLeaveHandler(client.info, new ErrorInfo(ErrorType.ErrorType_DisconnectFromRemote, "the client closed the connection"));
				}
			}
		}
	}
}
