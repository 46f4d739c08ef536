// Small working replacement for ProudNet: host and message identifiers, errors, contexts and event arguments.
using System;
using System.Diagnostics;

namespace Nettention.Proud
{
	public enum HostID
	{
		HostID_None = 0,
		HostID_Server = 1,
		HostID_Last = 2,
	}

	public enum RmiID : ushort
	{
		RmiID_None = 0,
	}

	public enum ErrorType
	{
		ErrorType_Ok = 0,
		ErrorType_Unexpected,
		ErrorType_TCPConnectFailure,
		ErrorType_ProtocolVersionMismatch,
		ErrorType_DisconnectFromRemote,
		ErrorType_DisconnectFromLocal,
	}

	public enum EncryptMode
	{
		EM_None = 0,
		EM_Secure,
		EM_Fast,
	}

	public enum CompressMode
	{
		CM_None = 0,
		CM_Zip,
	}

	public enum MessageReliability
	{
		MessageReliability_Reliable = 0,
		MessageReliability_Unreliable,
	}

	public class ErrorInfo
	{
		public ErrorType errorType = ErrorType.ErrorType_Ok;
		public ErrorType detailType = ErrorType.ErrorType_Ok;
		public string comment = string.Empty;

		public ErrorInfo()
		{
		}

		public ErrorInfo(ErrorType errorType, string comment)
		{
			this.errorType = errorType;
			this.comment = comment;
		}

		public override string ToString()
		{
			return string.Format("{0} ({1}) {2}", errorType, detailType, comment);
		}
	}

	public class ByteArray
	{
		byte[] m_data;

		public ByteArray()
		{
			m_data = new byte[0];
		}

		public ByteArray(byte[] data)
		{
			m_data = data != null ? (byte[])data.Clone() : new byte[0];
		}

		public int Count
		{
			get { return m_data.Length; }
		}

		public byte[] ToArray()
		{
			return (byte[])m_data.Clone();
		}
	}

	public static class PreciseCurrentTime
	{
		static readonly Stopwatch s_watch = Stopwatch.StartNew();

		public static long GetTimeMs()
		{
			return s_watch.ElapsedMilliseconds;
		}
	}

	// Sending options for one call, and on receipt how the call arrived.
	public class RmiContext
	{
		public static readonly RmiContext ReliableSend = new RmiContext(MessageReliability.MessageReliability_Reliable);
		public static readonly RmiContext UnreliableSend = new RmiContext(MessageReliability.MessageReliability_Unreliable);

		public MessageReliability reliability = MessageReliability.MessageReliability_Reliable;
		public HostID sentFrom = HostID.HostID_None;
		public bool relayed;
		public object hostTag;
		public EncryptMode encryptMode = EncryptMode.EM_None;
		public CompressMode compressMode = CompressMode.CM_None;

		public RmiContext()
		{
		}

		public RmiContext(MessageReliability reliability)
		{
			this.reliability = reliability;
		}

		public RmiContext Clone()
		{
			return (RmiContext)MemberwiseClone();
		}
	}

	public class BeforeRmiSummary
	{
		public RmiID rmiID;
		public string rmiName;
		public HostID hostID;
		public object hostTag;
	}

	public class AfterRmiSummary
	{
		public RmiID rmiID;
		public string rmiName;
		public HostID hostID;
		public object hostTag;
		public long elapsedTime;
	}

	// A message as it came in: who sent it, how, and its bytes to read.
	public class ReceivedMessage
	{
		public HostID RemoteHostID;
		public bool IsRelayed;
		public EncryptMode EncryptMode = EncryptMode.EM_None;
		public CompressMode CompressMode = CompressMode.CM_None;
		public Message ReadOnlyMessage;
	}

	public class NetConnectionParam
	{
		public Guid protocolVersion;
		public string serverIP = string.Empty;
		public ushort serverPort;
		public bool enableAutoConnectionRecovery;
	}

	public static class GuidExtensions
	{
		// Lets a protocol version field be set in place: param.protocolVersion.Set(guid).
		public static void Set(this ref Guid target, Guid value)
		{
			target = value;
		}
	}

	public class NetClientStats
	{
		public int remotePeerCount;
		public int directP2PEnabledPeerCount;
		public bool serverUdpEnabled;
		public long totalTcpReceiveBytes;
		public long totalTcpSendBytes;
		public long totalUdpReceiveBytes;
		public long totalUdpReceiveCount;
		public long totalUdpSendBytes;
		public long totalUdpSendCount;
	}

	public class RemoteOfflineEventArgs
	{
		public HostID remoteHostID;
		public ErrorInfo errorInfo;
	}

	public class RemoteOnlineEventArgs
	{
		public HostID remoteHostID;
	}

	// What the server knows of one connected client.
	public class NetClientInfo
	{
		public HostID hostID;
		public string tcpAddrFromServer;
		public object hostTag;
	}

	public class StartServerParameter
	{
		public Guid protocolVersion;
		public string localNicAddr = "127.0.0.1";
		public int tcpPort;
	}
}
