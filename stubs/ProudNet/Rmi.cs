// Small working replacement for ProudNet: the RMI proxy and stub bases and the host core they call.
using System;
using System.Collections.Generic;

namespace Nettention.Proud
{
	// The side a proxy sends through and a stub receives from: NetClient or NetServer.
	public abstract class RmiHost
	{
		protected readonly List<RmiProxy> m_proxies = new List<RmiProxy>();
		protected readonly List<RmiStub> m_stubs = new List<RmiStub>();

		public void AttachProxy(RmiProxy proxy)
		{
			proxy.core = this;
			if (!m_proxies.Contains(proxy))
			{
				m_proxies.Add(proxy);
			}
		}

		public void AttachStub(RmiStub stub)
		{
			stub.core = this;
			lock (m_stubs)
			{
				if (!m_stubs.Contains(stub))
				{
					m_stubs.Add(stub);
				}
			}
		}

		public bool IsSimplePacketMode()
		{
			return false;
		}

		// Called by a stub after it read every argument: bytes left over mean the two sides disagree.
		public void PostCheckReadMessage(Message msg, string rmiName)
		{
			if (msg.ReadOffset != msg.Length)
			{
				Warn(string.Format("{0}: {1} bytes left unread", rmiName, msg.Length - msg.ReadOffset));
			}
		}

		public void ShowNotImplementedRmiWarning(string rmiName)
		{
			Warn(rmiName + ": RMI is not implemented");
		}

		internal abstract bool Send(HostID[] remotes, RmiContext rmiContext, Message msg);

		// Offers one received message to each attached stub until one knows its RmiID.
		protected bool Dispatch(HostID sender, bool relayed, byte[] data, object hostTag)
		{
			RmiStub[] stubs;
			lock (m_stubs)
			{
				stubs = m_stubs.ToArray();
			}
			ReceivedMessage received = new ReceivedMessage();
			received.RemoteHostID = sender;
			received.IsRelayed = relayed;
			received.ReadOnlyMessage = new Message(data);
			foreach (RmiStub stub in stubs)
			{
				received.ReadOnlyMessage.ReadOffset = 0;
				if (stub.ProcessReceivedMessage(received, hostTag))
				{
					return true;
				}
			}
			RmiID rmiID;
			received.ReadOnlyMessage.ReadOffset = 0;
			received.ReadOnlyMessage.Read(out rmiID);
			Warn(string.Format("no stub for RmiID {0} from host {1}", (int)rmiID, (int)sender));
			return false;
		}

		internal static void Warn(string text)
		{
			Console.Error.WriteLine("[ProudNet] " + text);
		}
	}

	public abstract class RmiProxy
	{
		public RmiHost core;

		public virtual RmiID[] GetRmiIDList()
		{
			return new RmiID[0];
		}

		public virtual bool RmiSend(HostID[] remotes, RmiContext rmiContext, Message msg, string rmiName, RmiID rmiID)
		{
			if (core == null)
			{
				RmiHost.Warn(rmiName + ": proxy is not attached");
				return false;
			}
			return core.Send(remotes, rmiContext ?? RmiContext.ReliableSend, msg);
		}
	}

	public abstract class RmiStub
	{
		public delegate void BeforeRmiInvocationDelegate(BeforeRmiSummary summary);
		public delegate void AfterRmiInvocationDelegate(AfterRmiSummary summary);

		public RmiHost core;
		public bool enableNotifyCallFromStub;
		public bool enableStubProfiling;

		public virtual RmiID[] GetRmiIDList
		{
			get { return new RmiID[0]; }
		}

		// Reads the RmiID and calls the matching handler; false when the ID is not this stub's.
		public abstract bool ProcessReceivedMessage(ReceivedMessage pa, object hostTag);

		public virtual void NotifyCallFromStub(RmiID rmiID, string methodName, string parameters)
		{
			Console.WriteLine(string.Format("[ProudNet] {0}({1}) {2}", methodName, (int)rmiID, parameters));
		}

		public virtual void ShowUnknownHostIDWarning(HostID remoteHostID)
		{
			RmiHost.Warn(string.Format("message from unknown host {0}", (int)remoteHostID));
		}
	}
}
